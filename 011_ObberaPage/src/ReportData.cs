/*
 * Holds the data a report needs: header texts, per-channel descriptions and min, max and average
 * texts, enabled flags, integer precisions, column header labels, the measured rows and an
 * optional chart image. Rows come from a DataTable that the constructor wraps in a ReportItemList;
 * the caller sets every other property. Disposing releases only the chart bitmap.
 */
using System;
using System.Data;
using System.Drawing;
using Obbera.Model;

namespace Obbera.Page
{
    public class ReportData : IDisposable
    {
        /// <summary>
        /// Used only to build LoggerData; Dispose never touches it, so the table stays with whoever
        /// passed it in.
        /// </summary>
        private DataTable _table;

        /// <summary>
        /// Leaves LoggerData null; derived reports such as ReportAlarmData use this and keep their
        /// rows elsewhere.
        /// </summary>
        public ReportData()
        {
        }

        public ReportData(DataTable table)
        {
            _table = table;
            this.LoggerData = new ReportItemList(_table);
        }
        
        /// <summary>
        /// Only the table constructor sets this, so readers must allow for null.
        /// </summary>
        public ReportItemList LoggerData { get; private set; }
        public String ID { get; set; }
        public String DateCreated { get; set; }
        public String DeviceName { get; set; }
        public String Conditions { get; set; }
        public String Page { get; set; }
        
        public String StartTime { get; set; }
        public String EndTime { get; set; }
        
        public String ChannelsInfo { get; set; }
        public String MeasuringPoints { get; set; }
        public String DeviceSerialNumber { get; set; }

        public String Channel1Info { get; set; }
        public String Channel2Info { get; set; }
        public String Channel3Info { get; set; }
        public String Channel4Info { get; set; }
        
        public String ChannelMinInfo { get; set; }
        public String ChannelMaxInfo { get; set; }
        public String ChannelAverageInfo { get; set; }

        public String Channel1MinInfo { get; set; }
        public String Channel1MaxInfo { get; set; }
        public String Channel1AverageInfo { get; set; }
        
        public String Channel2MinInfo { get; set; }
        public String Channel2MaxInfo { get; set; }
        public String Channel2AverageInfo { get; set; }
        
        public String Channel3MinInfo { get; set; }
        public String Channel3MaxInfo { get; set; }
        public String Channel3AverageInfo { get; set; }
        
        public String Channel4MinInfo { get; set; }
        public String Channel4MaxInfo { get; set; }
        public String Channel4AverageInfo { get; set; }

        public bool Channel1Enabled { get; set; }
        public bool Channel2Enabled { get; set; }
        public bool Channel3Enabled { get; set; }
        public bool Channel4Enabled { get; set; }
        
        public String HeaderCellID { get; set; }
        public String HeaderCellDate { get; set; }
        public String HeaderCellTime { get; set; }
        public String HeaderCellChannel1 { get; set; }
        public String HeaderCellChannel2 { get; set; }
        public String HeaderCellChannel3 { get; set; }
        public String HeaderCellChannel4 { get; set; }

        public Int32 Channel1Precision { get; set; }
        public Int32 Channel2Precision { get; set; }
        public Int32 Channel3Precision { get; set; }
        public Int32 Channel4Precision { get; set; }

        /// <summary>
        /// Dispose releases this bitmap, so it must not be used once the report has been disposed.
        /// </summary>
        public Bitmap Chart { get; set; }

        public void Dispose()
        {
            // Chart is optional, so a report without one disposes without error; the reference is
            // not cleared afterwards.
            if (Chart != null)
            {
                Chart.Dispose();
            }
        }
    }
}
