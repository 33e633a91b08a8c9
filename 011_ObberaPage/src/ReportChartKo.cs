/*
 * Fills a landscape chart report from a ReportData object. The designer part lays out a header
 * grid and a picture box for the chart. The grid holds device, time-range and condition cells,
 * plus a min/max/average row for each of four channels. CreateDataBindings copies each ReportData
 * string into its matching label and binds LoggerData as the report's DataSource. It relies on
 * InitializeComponent having created those labels, so it must run after construction.
 */
using System;
using System.Drawing;
using DevExpress.XtraReports.UI;
using Obbera.Page.Reports;

namespace Obbera.Page
{
    public partial class ReportChartKo : DevExpress.XtraReports.UI.XtraReport, IObberaReport
    {
        public ReportChartKo()
        {
            InitializeComponent();
        }

        public void CreateDataBindings(ReportData data)
        {
            DataSource = data.LoggerData;

            lbDeviceName.Text = data.DeviceName;
            lbConditions.Text = data.Conditions;
            // Stamped with the current local time at binding, formatted "G" in the current
            // culture, rather than taken from data.
            lbActualDate.Text = DateTime.Now.ToString("G");
            lbPage.Text = data.Page;
            // The same page text is shown in both the report header and the page header.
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
            // When Chart is null, xrChart is left without an image.
            if (data.Chart != null)
            {
                xrChart.Image = data.Chart;
            }
        }
    }
}
