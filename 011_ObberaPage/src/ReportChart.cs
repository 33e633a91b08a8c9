/*
 * Fills a landscape DevExpress report with one logger's summary: a header grid of device,
 * time-range and per-channel min/max/average text, plus a chart image in the detail band. The
 * constructor builds the layout from the designer half of the class, and CreateDataBindings then
 * copies the ReportData values into those controls, so it must run after construction and before
 * the report is shown.
 */
using System;
using System.Drawing;
using DevExpress.XtraReports.UI;
using Obbera.Page.Reports;

namespace Obbera.Page
{
    public partial class ReportChart : DevExpress.XtraReports.UI.XtraReport, IObberaReport
    {
        public ReportChart()
        {
            InitializeComponent();
        }

        public void CreateDataBindings(ReportData data)
        {
            // LoggerData becomes the report's data source, while every label below gets fixed text
            // rather than a binding.
            DataSource = data.LoggerData;

            lbDeviceName.Text = data.DeviceName;

            lbConditions.Text = data.Conditions;

            // Stamped at call time in the current culture's general date-time pattern, not taken
            // from data.
            lbActualDate.Text = DateTime.Now.ToString("G");

            lbPage.Text = data.Page;

            // The same page text goes into both the report header and the page header.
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

            // With a null Chart the picture box keeps its existing image, which after construction
            // is none.
            if (data.Chart != null)
            {
                xrChart.Image = data.Chart;
            }
        }
    }
}
