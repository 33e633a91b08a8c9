/*
 * Fills a DevExpress report with one logger run: CreateDataBindings points the report at
 * data.LoggerData, copies header, summary and column-title texts from ReportData into fixed
 * labels, binds each detail-row cell to a LoggerData field, and hides the columns of disabled
 * channels. The controls it touches exist only after the constructor's InitializeComponent call,
 * so CreateDataBindings has to run after construction and before the report is rendered. Dispose
 * frees the designer container before the base report.
 */
using System;
using DevExpress.XtraReports.UI;
using Obbera.Page.Reports;

namespace Obbera.Page
{
    /// <summary>
    /// Report that lists the logged measurement values as a table.
    /// </summary>
    public partial class ReportTable : XtraReport, IObberaReport, IDisposable
    {
        /// <summary>
        /// Constructor Initializes the components
        /// </summary>
        public ReportTable()
        {
            // Creates every band, label and table cell that CreateDataBindings later writes to.
            InitializeComponent();
        }

        public void CreateDataBindings(ReportData data)
        {
            DataSource          = data.LoggerData;

            float tableWidth = xrTable1.WidthF;
            lbDeviceName.Text                   = data.DeviceName;
            lbConditions.Text                   = data.Conditions;
            // Stamped when the bindings are made, not when the page prints, and formatted as the
            // current culture's general date and long time.
            lbActualDate.Text                   = DateTime.Now.ToString("G");
            // The same page text goes into the report-header label and the page-header label, so
            // the page caption shows on the first page and on each following page.
            lbPage.Text                         = data.Page;
            lbPage1.Text                        = data.Page;
            lbStartTime.Text                    = data.StartTime;
            lbEndTime.Text                      = data.EndTime;
            lbChannelsInfo.Text                 = data.ChannelsInfo;
            lbMeasuringPoints.Text              = data.MeasuringPoints;
            lbDeviceSerialNumber.Text           = data.DeviceSerialNumber;
            lbChannel1Info.Text                 = data.Channel1Info;
            lbChannel2Info.Text                 = data.Channel2Info;
            lbChannel3Info.Text                 = data.Channel3Info;
            lbChannel4Info.Text                 = data.Channel4Info;
            lbChannelMinInfo.Text               = data.ChannelMinInfo;
            lbChannelMaxInfo.Text               = data.ChannelMaxInfo;
            lbChannelAverageInfo.Text           = data.ChannelAverageInfo;
            lbChannel1MinInfo.Text              = data.Channel1MinInfo;
            lbChannel1MaxInfo.Text              = data.Channel1MaxInfo;
            lbChannel1AverageInfo.Text          = data.Channel1AverageInfo;
            lbChannel2MinInfo.Text              = data.Channel2MinInfo;
            lbChannel2MaxInfo.Text              = data.Channel2MaxInfo;
            lbChannel2AverageInfo.Text          = data.Channel2AverageInfo;
            lbChannel3MinInfo.Text              = data.Channel3MinInfo;
            lbChannel3MaxInfo.Text              = data.Channel3MaxInfo;
            lbChannel3AverageInfo.Text          = data.Channel3AverageInfo;
            lbChannel4MinInfo.Text              = data.Channel4MinInfo;
            lbChannel4MaxInfo.Text              = data.Channel4MaxInfo;
            lbChannel4AverageInfo.Text          = data.Channel4AverageInfo;
            lbDateCreated.Text                  = data.DateCreated;

            headerCellID.Text                   = data.HeaderCellID;
            headerCellDate.Text                 = data.HeaderCellDate;
            headerCellTime.Text                 = data.HeaderCellTime;
            headerCellChannel1.Text             = data.HeaderCellChannel1;
            headerCellChannel2.Text             = data.HeaderCellChannel2;
            headerCellChannel3.Text             = data.HeaderCellChannel3;
            headerCellChannel4.Text             = data.HeaderCellChannel4;

            // The detail cells take their text from the LoggerData row being printed. The Date
            // field is bound twice below, once as a short date ("{0:d}") and once as a long time
            // ("{0:T}").
            cellID.DataBindings.Add                 ("Text", data.LoggerData, "ID");
            cellDate.DataBindings.Add               ("Text", data.LoggerData, "Date", "{0:d}");
            cellTime.DataBindings.Add               ("Text", data.LoggerData, "Date", "{0:T}");
            if (data.Channel1Enabled)
            {
                // The precision is appended to "N0", so a precision of 2 gives "{0:N02}", which
                // shows 1234.567 as "1,234.57" in an en-US culture. A disabled channel gets no
                // binding at all.
                string precision = "{0:N0" + data.Channel1Precision + "}";
                cellChannel1.DataBindings.Add       ("Text", data.LoggerData, "Channel1", precision);
            }
            if (data.Channel2Enabled)
            {
                string precision = "{0:N0" + data.Channel2Precision + "}";
                cellChannel2.DataBindings.Add       ("Text", data.LoggerData, "Channel2", precision);
            }
            if (data.Channel3Enabled)
            {
                string precision = "{0:N0" + data.Channel3Precision + "}";
                cellChannel3.DataBindings.Add       ("Text", data.LoggerData, "Channel3", precision);
            }
            if (data.Channel4Enabled)
            {
                string precision = "{0:N0" + data.Channel4Precision + "}";
                cellChannel4.DataBindings.Add       ("Text", data.LoggerData, "Channel4", precision);
            }
            
            float tableSumDefinedWidthOld = cellDate.WidthF + cellTime.WidthF + cellID.WidthF;
            // Both tables are held in initialization while the cell widths change, so each table
            // takes up all the new widths together at EndInit.
            xrTable1.BeginInit();
            xrTable2.BeginInit();
            if (data.Channel1Enabled == false)
            {
                // Without a binding the cell would still print its placeholder text from the
                // designer, so a disabled channel is hidden and given zero width. Its header cell
                // gets the same treatment, which keeps the header row and the detail row lined up
                // column for column.
                cellChannel1.Visible = false;
                cellChannel1.WidthF = 0F;
                headerCellChannel1.Visible = false;
                headerCellChannel1.WidthF = 0F;
            }
            if (data.Channel2Enabled == false)
            {
                cellChannel2.Visible = false;
                cellChannel2.WidthF = 0F;
                headerCellChannel2.Visible = false;
                headerCellChannel2.WidthF = 0F;
            }
            
            if (data.Channel3Enabled == false)
            {
                cellChannel3.Visible = false;
                cellChannel3.WidthF = 0F;
                headerCellChannel3.Visible = false;
                headerCellChannel3.WidthF = 0F;
            }

            if (data.Channel4Enabled == false)
            {
                cellChannel4.Visible = false;
                cellChannel4.WidthF = 0F;
                headerCellChannel4.Visible = false;
                headerCellChannel4.WidthF = 0F;
            }
            xrTable2.EndInit();

            xrTable1.EndInit();

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is set to null in the designer code, so this guard skips the container
            // unless something has assigned one.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
