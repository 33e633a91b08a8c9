/*
 * Fills a landscape report from one ReportData object: header labels get its text, a picture box
 * gets its chart image, and a detail table repeats once per logger record. The constructor builds
 * the bands and controls, so CreateDataBindings must run afterwards, before the report is
 * rendered. Each of the four channel columns is shown and bound only when that channel is enabled.
 * Disabled channels are hidden in both the data table and the header table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obbera.Page.Reports
{
    /// <summary>
    /// This class reperesents the report, which contains table and chart.
    /// </summary>
    public partial class ReportTableAndChartJa : DevExpress.XtraReports.UI.XtraReport, IObberaReport
    {
        /// <summary>
        /// Creates every band, table and label through the designer code, so all fields used by
        /// CreateDataBindings exist once this returns.
        /// </summary>
        public ReportTableAndChartJa()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the data bindings.
        /// </summary>
        /// <param name="data">The report data.</param>
        public void CreateDataBindings(
            ReportData data)
        {
            // The detail band is repeated for each record of LoggerData, which is also the source
            // for the cell bindings below.
            this.DataSource = data.LoggerData;

            var actualTableWidth = xrTable1.WidthF;
            lbDeviceName.Text = data.DeviceName;
            lbConditions.Text = data.Conditions;
            // Print time comes from the local clock in the current culture's general format, not
            // from the report data.
            lbActualDate.Text = DateTime.Now.ToString("G");
            // The same page text goes to two labels: lbPage sits in the report header and lbPage1
            // in the page header band.
            lbPage.Text = data.Page;
            lbPage1.Text = data.Page;
            lbStartTime.Text = data.StartTime;
            lbEndTime.Text = data.EndTime;
            lbChannelsInfo.Text = data.ChannelsInfo;
            lbMeasuringPoints.Text = data.MeasuringPoints;
            lbDeviceSerialNumber.Text = data.DeviceSerialNumber;
            lbChannel1Info.Text = data.Channel1Info;
            lbChannel2Info.Text = data.Channel2Info;
            lbChannel3Info.Text = data.Channel3Info;
            lbChannel4Info.Text = data.Channel4Info;
            lbChannelMinInfo.Text = data.ChannelMinInfo;
            lbChannelMaxInfo.Text = data.ChannelMaxInfo;
            lbChannelAverageInfo.Text = data.ChannelAverageInfo;
            lbChannel1MinInfo.Text = data.Channel1MinInfo;
            lbChannel1MaxInfo.Text = data.Channel1MaxInfo;
            lbChannel1AverageInfo.Text = data.Channel1AverageInfo;
            lbChannel2MinInfo.Text = data.Channel2MinInfo;
            lbChannel2MaxInfo.Text = data.Channel2MaxInfo;
            lbChannel2AverageInfo.Text = data.Channel2AverageInfo;
            lbChannel3MinInfo.Text = data.Channel3MinInfo;
            lbChannel3MaxInfo.Text = data.Channel3MaxInfo;
            lbChannel3AverageInfo.Text = data.Channel3AverageInfo;
            lbChannel4MinInfo.Text = data.Channel4MinInfo;
            lbChannel4MaxInfo.Text = data.Channel4MaxInfo;
            lbChannel4AverageInfo.Text = data.Channel4AverageInfo;
            lbDateCreated.Text = data.DateCreated;
            headerCellID.Text = data.HeaderCellID;
            headerCellDate.Text = data.HeaderCellDate;
            headerCellTime.Text = data.HeaderCellTime;
            headerCellChannel1.Text = data.HeaderCellChannel1;
            headerCellChannel2.Text = data.HeaderCellChannel2;
            headerCellChannel3.Text = data.HeaderCellChannel3;
            headerCellChannel4.Text = data.HeaderCellChannel4;
            // With a null chart, the picture box keeps the state set in InitializeComponent, where
            // no image is assigned.
            if (data.Chart != null)
            {
                xrChart.Image = data.Chart;
            }

            cellID.DataBindings.Add("Text", data.LoggerData, "ID");
            // The single Date field feeds two columns: "{0:d}" gives the short date and "{0:T}"
            // the long time.
            cellDate.DataBindings.Add("Text", data.LoggerData, "Date", "{0:d}");
            cellTime.DataBindings.Add("Text", data.LoggerData, "Date", "{0:T}");
            if (data.Channel1Enabled)
            {
                // The precision is appended after "N0", so precision 2 gives "{0:N02}". That means
                // two decimals, and 1234.5 prints as "1,234.50" with culture-dependent separators.
                var channel1PrecisionFormat = "{0:N0" + data.Channel1Precision.ToString() + "}";
                cellChannel1.DataBindings.Add("Text", data.LoggerData, "Channel1", channel1PrecisionFormat);
            }
            if (data.Channel2Enabled)
            {
                var channel2PrecisionFormat = "{0:N0" + data.Channel2Precision.ToString() + "}";
                cellChannel2.DataBindings.Add("Text", data.LoggerData, "Channel2", channel2PrecisionFormat);
            }
            if (data.Channel3Enabled)
            {
                var channel3PrecisionFormat = "{0:N0" + data.Channel3Precision.ToString() + "}";
                cellChannel3.DataBindings.Add("Text", data.LoggerData, "Channel3", channel3PrecisionFormat);
            }
            if (data.Channel4Enabled)
            {
                var channel4PrecisionFormat = "{0:N0" + data.Channel4Precision.ToString() + "}";
                cellChannel4.DataBindings.Add("Text", data.LoggerData, "Channel4", channel4PrecisionFormat);
            }
            var factorDate = cellDate.WidthF;
            var factorTime = cellTime.WidthF;
            var factorId = cellID.WidthF;
            // Both tables are put into init state so the cell changes below are applied as one
            // batch. They are closed in reverse order.
            this.xrTable1.BeginInit();
            this.xrTable2.BeginInit();
            // A disabled channel gets no binding above, so its cell would otherwise print the
            // designer's placeholder text. The header cell is hidden and zeroed with it, so the
            // two tables' columns stay matched.
            if (!data.Channel1Enabled)
            {
                cellChannel1.Visible = false;
                cellChannel1.WidthF = 0;
                headerCellChannel1.Visible = false;
                headerCellChannel1.WidthF = 0;
            }
            if (!data.Channel2Enabled)
            {
                cellChannel2.Visible = false;
                cellChannel2.WidthF = 0;
                headerCellChannel2.Visible = false;
                headerCellChannel2.WidthF = 0;
            }
            if (!data.Channel3Enabled)
            {
                cellChannel3.Visible = false;
                cellChannel3.WidthF = 0;
                headerCellChannel3.Visible = false;
                headerCellChannel3.WidthF = 0;
            }
            if (!data.Channel4Enabled)
            {
                cellChannel4.Visible = false;
                cellChannel4.WidthF = 0;
                headerCellChannel4.Visible = false;
                headerCellChannel4.WidthF = 0;
            }
            this.xrTable2.EndInit();
            this.xrTable1.EndInit();
        }
    }
}
