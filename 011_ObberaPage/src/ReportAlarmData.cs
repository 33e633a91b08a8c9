/*
 * Row and report types for alarm reports. ReportAlarmData extends ReportData with a list of
 * ReportAlarmItem rows and header texts for each channel's value and deviation columns. Each
 * ReportAlarmItem extends a measured ReportLoggerItem row with a plain double value and a
 * deviation from the limit for each of the four channels.
 */
using System;
using System.Collections.Generic;
using Obbera.Model;

namespace Obbera.Page
{
    public class ReportAlarmData : ReportData
    {
        /// <summary>
        /// Calls the parameterless base constructor, so the inherited LoggerData stays null and
        /// rows are kept only in AlarmData.
        /// </summary>
        public ReportAlarmData()
        {
            AlarmData = new List<ReportAlarmItem>();
        }

        /// <summary>
        /// The constructor fills this and the setter is private, so the list is never null; callers
        /// add rows to it rather than replacing it.
        /// </summary>
        public List<ReportAlarmItem> AlarmData { get; private set; }

        public String Channel1ValueHeader { get; set; }
        public String Channel1DiffHeader { get; set; }
        
        public String Channel2ValueHeader { get; set; }
        public String Channel2DiffHeader { get; set; }

        public String Channel3ValueHeader { get; set; }
        public String Channel3DiffHeader { get; set; }

        public String Channel4ValueHeader { get; set; }
        public String Channel4DiffHeader { get; set; }
    }

    /// <summary>
    /// One measured row. Each channel is a ObberaDouble rather than a plain double, so individual
    /// channels can hold their own representation.
    /// </summary>
    public class ReportLoggerItem
    {
        public ReportLoggerItem()
        {
        }

        public Int32 ID { get; set; }
        public DateTime Date { get; set; }
        public ObberaDouble Channel1 { get; set; }
        public ObberaDouble Channel2 { get; set; }
        public ObberaDouble Channel3 { get; set; }
        public ObberaDouble Channel4 { get; set; }
    }

    public class ReportAlarmItem : ReportLoggerItem
    {
        public ReportAlarmItem()
        {
        }

        /// <summary>
        /// Unlike the inherited ObberaDouble channels, these are plain doubles, paired as value and
        /// deviation for each channel.
        /// </summary>
        public Double Channel1Value { get; set; }
        public Double Channel1DeviationFromLimit { get; set; }

        public Double Channel2Value { get; set; }
        public Double Channel2DeviationFromLimit { get; set; }
        
        public Double Channel3Value { get; set; }
        public Double Channel3DeviationFromLimit { get; set; }
        
        public Double Channel4Value { get; set; }
        public Double Channel4DeviationFromLimit { get; set; }
    }
}
