/*
 * Fills the landscape report with one logger dataset. Header labels take their text from
 * ReportData, and the chart image is set when one is present. The detail table row is bound to
 * LoggerData, so it repeats once per record. CreateDataBindings must run after construction,
 * because InitializeComponent creates every control it writes to. A channel that is switched off
 * gets no binding, and its data and header cells are hidden with zero width.
 */
using System;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Obbera.Page.Reports
{
    public partial class ReportTableAndChart : DevExpress.XtraReports.UI.XtraReport, IObberaReport
    {
        public ReportTableAndChart()
        {
            // Creates and lays out all bands and controls; every field that CreateDataBindings
            // touches is null until this has run.
            InitializeComponent();
        }

        public void CreateDataBindings(ReportData data)
        {
            // With LoggerData as the data source, the Detail band that holds xrTable1 prints once
            // per item.
            this.DataSource = data.LoggerData;
            float tableWidth = this.xrTable1.WidthF;

            // These labels receive ReportData strings unchanged, so any number or date formatting
            // in them is already done before they arrive.
            this.lbDeviceName.Text = data.DeviceName;
            this.lbConditions.Text = data.Conditions;
            // The print time comes from the local clock at binding time, in the current culture's
            // general format, not from ReportData.
            this.lbActualDate.Text = DateTime.Now.ToString("G");
            this.lbPage.Text = data.Page;
            this.lbPage1.Text = data.Page;
            this.lbStartTime.Text = data.StartTime;
            this.lbEndTime.Text = data.EndTime;
            this.lbChannelsInfo.Text = data.ChannelsInfo;
            this.lbMeasuringPoints.Text = data.MeasuringPoints;
            this.lbDeviceSerialNumber.Text = data.DeviceSerialNumber;
            this.lbChannel1Info.Text = data.Channel1Info;
            this.lbChannel2Info.Text = data.Channel2Info;
            this.lbChannel3Info.Text = data.Channel3Info;
            this.lbChannel4Info.Text = data.Channel4Info;
            this.lbChannelMinInfo.Text = data.ChannelMinInfo;
            this.lbChannelMaxInfo.Text = data.ChannelMaxInfo;
            this.lbChannelAverageInfo.Text = data.ChannelAverageInfo;
            this.lbChannel1MinInfo.Text = data.Channel1MinInfo;
            this.lbChannel1MaxInfo.Text = data.Channel1MaxInfo;
            this.lbChannel1AverageInfo.Text = data.Channel1AverageInfo;
            this.lbChannel2MinInfo.Text = data.Channel2MinInfo;
            this.lbChannel2MaxInfo.Text = data.Channel2MaxInfo;
            this.lbChannel2AverageInfo.Text = data.Channel2AverageInfo;
            this.lbChannel3MinInfo.Text = data.Channel3MinInfo;
            this.lbChannel3MaxInfo.Text = data.Channel3MaxInfo;
            this.lbChannel3AverageInfo.Text = data.Channel3AverageInfo;
            this.lbChannel4MinInfo.Text = data.Channel4MinInfo;
            this.lbChannel4MaxInfo.Text = data.Channel4MaxInfo;
            this.lbChannel4AverageInfo.Text = data.Channel4AverageInfo;
            this.lbDateCreated.Text = data.DateCreated;

            this.headerCellID.Text = data.HeaderCellID;
            this.headerCellDate.Text = data.HeaderCellDate;
            this.headerCellTime.Text = data.HeaderCellTime;
            this.headerCellChannel1.Text = data.HeaderCellChannel1;
            this.headerCellChannel2.Text = data.HeaderCellChannel2;
            this.headerCellChannel3.Text = data.HeaderCellChannel3;
            this.headerCellChannel4.Text = data.HeaderCellChannel4;

            // Without a chart the picture box keeps its designer state, which has no image, so
            // that area stays blank.
            if (data.Chart != null)
            {
                this.xrChart.Image = data.Chart;
            }

            this.cellID.DataBindings.Add("Text", data.LoggerData, "ID");
            // The date and time columns both bind the same Date field; {0:d} prints the short date
            // and {0:T} prints the long time.
            this.cellDate.DataBindings.Add("Text", data.LoggerData, "Date", "{0:d}");
            this.cellTime.DataBindings.Add("Text", data.LoggerData, "Date", "{0:T}");

            if (data.Channel1Enabled)
            {
                // The precision is appended after N0, so precision 2 gives {0:N02}, which .NET
                // reads as N with two decimals; in an English culture 1234.5 prints as 1,234.50.
                string sPrecision1 = "{0:N0" + data.Channel1Precision.ToString() + "}";
                this.cellChannel1.DataBindings.Add("Text", data.LoggerData, "Channel1", sPrecision1);
            }
            if (data.Channel2Enabled)
            {
                string sPrecision2 = "{0:N0" + data.Channel2Precision.ToString() + "}";
                this.cellChannel2.DataBindings.Add("Text", data.LoggerData, "Channel2", sPrecision2);
            }
            if (data.Channel3Enabled)
            {
                string sPrecision3 = "{0:N0" + data.Channel3Precision.ToString() + "}";
                this.cellChannel3.DataBindings.Add("Text", data.LoggerData, "Channel3", sPrecision3);
            }
            if (data.Channel4Enabled)
            {
                string sPrecision4 = "{0:N0" + data.Channel4Precision.ToString() + "}";
                this.cellChannel4.DataBindings.Add("Text", data.LoggerData, "Channel4", sPrecision4);
            }

            float dateWidth = this.cellDate.WidthF;
            float timeWidth = this.cellTime.WidthF;
            float IDWidth = this.cellID.WidthF;

            // Both tables are opened for initialization so the header row in xrTable2 and the data
            // row in xrTable1 are resized together before EndInit.
            this.xrTable1.BeginInit();
            this.xrTable2.BeginInit();

            if (!data.Channel1Enabled)
            {
                // A disabled channel's data cell and header cell are both hidden and set to zero
                // width, which keeps the columns of the two rows matched; the same steps repeat
                // for channels 2 to 4.
                this.cellChannel1.Visible = false;
                this.cellChannel1.WidthF = 0;
                this.headerCellChannel1.Visible = false;
                this.headerCellChannel1.WidthF = 0;
            }

            if (!data.Channel2Enabled)
            {
                this.cellChannel2.Visible = false;
                this.cellChannel2.WidthF = 0;
                this.headerCellChannel2.Visible = false;
                this.headerCellChannel2.WidthF = 0;
            }

            if (!data.Channel3Enabled)
            {
                this.cellChannel3.Visible = false;
                this.cellChannel3.WidthF = 0;
                this.headerCellChannel3.Visible = false;
                this.headerCellChannel3.WidthF = 0;
            }
            
            if (!data.Channel4Enabled)
            {
                this.cellChannel4.Visible = false;
                this.cellChannel4.WidthF = 0;
                this.headerCellChannel4.Visible = false;
                this.headerCellChannel4.WidthF = 0;
            }
            this.xrTable2.EndInit();
            this.xrTable1.EndInit();

        }
    }
}
