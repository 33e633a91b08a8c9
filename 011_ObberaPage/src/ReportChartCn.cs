/*
 * Fills and lays out a landscape DevExpress report that prints a device's logging summary and a
 * chart picture. The constructor builds every band and control. CreateDataBindings must then be
 * called before the report is rendered: it sets the report's data source and copies ReportData
 * strings into the header labels. The report header holds a bordered grid of device, time and
 * per-channel min, max and average cells, and prints once. The detail band holds the chart image,
 * and a slimmer page header repeats the page and creation-date text on even pages only.
 */
using System;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using Obbera.Page.Reports;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Drawing;

namespace Obbera.Page
{
    /// <summary>
    /// Implements IObberaReport, so callers can fill it through CreateDataBindings without knowing
    /// its layout.
    /// </summary>
    public class ReportChartCn : DevExpress.XtraReports.UI.XtraReport, IObberaReport
    {

        public ReportChartCn()
        {
            // Every label, band and the chart box exist only after this runs, so
            // CreateDataBindings would fail on null fields if called from an instance built
            // without it.
            InitializeComponent();
        }

        /// <summary>
        /// Copies each ReportData value onto its label one for one, so a null string just leaves
        /// that label empty.
        /// </summary>
        public void CreateDataBindings(ReportData data)
        {
            // The detail band, which holds the chart picture, is generated per record of this data
            // source.
            this.DataSource = data.LoggerData;
            lbDeviceName.Text = data.DeviceName;
            lbConditions.Text = data.Conditions;
            // Stamped when the data is bound, not when the page prints, using the current
            // culture's short date plus long time pattern.
            lbActualDate.Text = DateTime.Now.ToString("G");
            // The same text goes to both page labels: lbPage sits in the first-page header and
            // lbPage1 in the even-page header, each beside a page-number info control.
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

            // The first row of the min, max and average columns takes these three values, and
            // channels 1 to 4 fill the rows below at 20-unit steps.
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
            // When no chart is supplied, the picture box keeps no image and the 900 by 485 area
            // prints blank.
            if (data.Chart != null)
            {
                // The box uses AutoSize sizing, so the image's own size decides how much space it
                // takes.
                this.xrChart.Image = data.Chart;
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Component disposal runs only on the explicit dispose path, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrChart = new DevExpress.XtraReports.UI.XRPictureBox();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel4AverageInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel3AverageInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel2AverageInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel1AverageInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel4MaxInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel3MaxInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel2MaxInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel1MaxInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel4MinInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel3MinInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel2MinInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel1MinInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannelAverageInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannelMaxInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannelMinInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel4Info = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel3Info = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel2Info = new DevExpress.XtraReports.UI.XRLabel();
            this.lbDeviceSerialNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannel1Info = new DevExpress.XtraReports.UI.XRLabel();
            this.lbMeasuringPoints = new DevExpress.XtraReports.UI.XRLabel();
            this.lbChannelsInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lbEndTime = new DevExpress.XtraReports.UI.XRLabel();
            this.lbStartTime = new DevExpress.XtraReports.UI.XRLabel();
            this.lbPage = new DevExpress.XtraReports.UI.XRLabel();
            this.lbActualDate = new DevExpress.XtraReports.UI.XRLabel();
            this.lbConditions = new DevExpress.XtraReports.UI.XRLabel();
            this.lbDeviceName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.lbPage1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.lbDateCreated = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // Detail
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrChart});
            this.Detail.Font = new System.Drawing.Font("宋体", 9F);
            this.Detail.HeightF = 488F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StylePriority.UseFont = false;
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // xrChart
            this.xrChart.BackColor = System.Drawing.Color.Transparent;
            this.xrChart.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrChart.Name = "xrChart";
            this.xrChart.SizeF = new System.Drawing.SizeF(900F, 485F);
            this.xrChart.Sizing = DevExpress.XtraPrinting.ImageSizeMode.AutoSize;
            this.xrChart.StylePriority.UseBackColor = false;
            // TopMargin
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // BottomMargin
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // ReportHeader
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel29,
            this.lbChannel4AverageInfo,
            this.lbChannel3AverageInfo,
            this.lbChannel2AverageInfo,
            this.lbChannel1AverageInfo,
            this.lbChannel4MaxInfo,
            this.lbChannel3MaxInfo,
            this.lbChannel2MaxInfo,
            this.lbChannel1MaxInfo,
            this.lbChannel4MinInfo,
            this.lbChannel3MinInfo,
            this.lbChannel2MinInfo,
            this.lbChannel1MinInfo,
            this.lbChannelAverageInfo,
            this.lbChannelMaxInfo,
            this.lbChannelMinInfo,
            this.lbChannel4Info,
            this.lbChannel3Info,
            this.lbChannel2Info,
            this.lbDeviceSerialNumber,
            this.lbChannel1Info,
            this.lbMeasuringPoints,
            this.lbChannelsInfo,
            this.lbEndTime,
            this.lbStartTime,
            this.lbPage,
            this.lbActualDate,
            this.lbConditions,
            this.lbDeviceName,
            this.xrPageInfo1});
            this.ReportHeader.Font = new System.Drawing.Font("宋体", 9.75F);
            this.ReportHeader.HeightF = 149F;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.StylePriority.UseFont = false;
            // xrLabel29
            this.xrLabel29.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrLabel29.CanGrow = false;
            this.xrLabel29.LocationFloat = new DevExpress.Utils.PointFloat(200F, 20F);
            this.xrLabel29.Name = "xrLabel29";
            this.xrLabel29.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel29.SizeF = new System.Drawing.SizeF(185F, 20F);
            this.xrLabel29.StylePriority.UseBorders = false;
            // lbChannel4AverageInfo
            this.lbChannel4AverageInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel4AverageInfo.CanGrow = false;
            this.lbChannel4AverageInfo.LocationFloat = new DevExpress.Utils.PointFloat(730.0001F, 100F);
            this.lbChannel4AverageInfo.Name = "lbChannel4AverageInfo";
            this.lbChannel4AverageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel4AverageInfo.SizeF = new System.Drawing.SizeF(169.9999F, 20.00002F);
            this.lbChannel4AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel4AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel4AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel4AverageInfo.Text = "Channel4AverageInfo";
            this.lbChannel4AverageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel4AverageInfo.WordWrap = false;
            // lbChannel3AverageInfo
            this.lbChannel3AverageInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel3AverageInfo.CanGrow = false;
            this.lbChannel3AverageInfo.LocationFloat = new DevExpress.Utils.PointFloat(730.0001F, 79.99998F);
            this.lbChannel3AverageInfo.Name = "lbChannel3AverageInfo";
            this.lbChannel3AverageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel3AverageInfo.SizeF = new System.Drawing.SizeF(169.9999F, 20.00002F);
            this.lbChannel3AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel3AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel3AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel3AverageInfo.Text = "Channel3AverageInfo";
            this.lbChannel3AverageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel3AverageInfo.WordWrap = false;
            // lbChannel2AverageInfo
            this.lbChannel2AverageInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel2AverageInfo.CanGrow = false;
            this.lbChannel2AverageInfo.LocationFloat = new DevExpress.Utils.PointFloat(730.0001F, 60.00001F);
            this.lbChannel2AverageInfo.Name = "lbChannel2AverageInfo";
            this.lbChannel2AverageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel2AverageInfo.SizeF = new System.Drawing.SizeF(169.9999F, 19.99998F);
            this.lbChannel2AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel2AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel2AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel2AverageInfo.Text = "Channel2AverageInfo";
            this.lbChannel2AverageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel2AverageInfo.WordWrap = false;
            // lbChannel1AverageInfo
            this.lbChannel1AverageInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel1AverageInfo.CanGrow = false;
            this.lbChannel1AverageInfo.LocationFloat = new DevExpress.Utils.PointFloat(730.0001F, 39.99999F);
            this.lbChannel1AverageInfo.Name = "lbChannel1AverageInfo";
            this.lbChannel1AverageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel1AverageInfo.SizeF = new System.Drawing.SizeF(169.9999F, 20.00002F);
            this.lbChannel1AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel1AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel1AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel1AverageInfo.Text = "Channel1AverageInfo";
            this.lbChannel1AverageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel1AverageInfo.WordWrap = false;
            // lbChannel4MaxInfo
            this.lbChannel4MaxInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel4MaxInfo.CanGrow = false;
            this.lbChannel4MaxInfo.LocationFloat = new DevExpress.Utils.PointFloat(555.0001F, 100F);
            this.lbChannel4MaxInfo.Name = "lbChannel4MaxInfo";
            this.lbChannel4MaxInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel4MaxInfo.SizeF = new System.Drawing.SizeF(174.9999F, 20.00002F);
            this.lbChannel4MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel4MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel4MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel4MaxInfo.Text = "Channel4MaxInfo";
            this.lbChannel4MaxInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel4MaxInfo.WordWrap = false;
            // lbChannel3MaxInfo
            this.lbChannel3MaxInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel3MaxInfo.CanGrow = false;
            this.lbChannel3MaxInfo.LocationFloat = new DevExpress.Utils.PointFloat(555.0001F, 79.99998F);
            this.lbChannel3MaxInfo.Name = "lbChannel3MaxInfo";
            this.lbChannel3MaxInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel3MaxInfo.SizeF = new System.Drawing.SizeF(174.9999F, 20.00002F);
            this.lbChannel3MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel3MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel3MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel3MaxInfo.Text = "Channel3MaxInfo";
            this.lbChannel3MaxInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel3MaxInfo.WordWrap = false;
            // lbChannel2MaxInfo
            this.lbChannel2MaxInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel2MaxInfo.CanGrow = false;
            this.lbChannel2MaxInfo.LocationFloat = new DevExpress.Utils.PointFloat(555.0001F, 60.00001F);
            this.lbChannel2MaxInfo.Name = "lbChannel2MaxInfo";
            this.lbChannel2MaxInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel2MaxInfo.SizeF = new System.Drawing.SizeF(174.9999F, 19.99998F);
            this.lbChannel2MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel2MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel2MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel2MaxInfo.Text = "Channel2MaxInfo";
            this.lbChannel2MaxInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel2MaxInfo.WordWrap = false;
            // lbChannel1MaxInfo
            this.lbChannel1MaxInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel1MaxInfo.CanGrow = false;
            this.lbChannel1MaxInfo.LocationFloat = new DevExpress.Utils.PointFloat(555.0001F, 39.99999F);
            this.lbChannel1MaxInfo.Name = "lbChannel1MaxInfo";
            this.lbChannel1MaxInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel1MaxInfo.SizeF = new System.Drawing.SizeF(174.9999F, 20.00002F);
            this.lbChannel1MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel1MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel1MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel1MaxInfo.Text = "Channel1MaxInfo";
            this.lbChannel1MaxInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel1MaxInfo.WordWrap = false;
            // lbChannel4MinInfo
            this.lbChannel4MinInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel4MinInfo.CanGrow = false;
            this.lbChannel4MinInfo.LocationFloat = new DevExpress.Utils.PointFloat(385F, 100F);
            this.lbChannel4MinInfo.Name = "lbChannel4MinInfo";
            this.lbChannel4MinInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel4MinInfo.SizeF = new System.Drawing.SizeF(170.0001F, 20.00002F);
            this.lbChannel4MinInfo.StylePriority.UseBorders = false;
            this.lbChannel4MinInfo.StylePriority.UsePadding = false;
            this.lbChannel4MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel4MinInfo.Text = "Channel4MinInfo";
            this.lbChannel4MinInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel4MinInfo.WordWrap = false;
            // lbChannel3MinInfo
            this.lbChannel3MinInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel3MinInfo.CanGrow = false;
            this.lbChannel3MinInfo.LocationFloat = new DevExpress.Utils.PointFloat(385F, 79.99998F);
            this.lbChannel3MinInfo.Name = "lbChannel3MinInfo";
            this.lbChannel3MinInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel3MinInfo.SizeF = new System.Drawing.SizeF(170.0001F, 20.00002F);
            this.lbChannel3MinInfo.StylePriority.UseBorders = false;
            this.lbChannel3MinInfo.StylePriority.UsePadding = false;
            this.lbChannel3MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel3MinInfo.Text = "Channel3MinInfo";
            this.lbChannel3MinInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel3MinInfo.WordWrap = false;
            // lbChannel2MinInfo
            this.lbChannel2MinInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel2MinInfo.CanGrow = false;
            this.lbChannel2MinInfo.LocationFloat = new DevExpress.Utils.PointFloat(385F, 60.00001F);
            this.lbChannel2MinInfo.Name = "lbChannel2MinInfo";
            this.lbChannel2MinInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel2MinInfo.SizeF = new System.Drawing.SizeF(170.0001F, 19.99998F);
            this.lbChannel2MinInfo.StylePriority.UseBorders = false;
            this.lbChannel2MinInfo.StylePriority.UsePadding = false;
            this.lbChannel2MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel2MinInfo.Text = "lbChannel2MinInfo";
            this.lbChannel2MinInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel2MinInfo.WordWrap = false;
            // lbChannel1MinInfo
            this.lbChannel1MinInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel1MinInfo.CanGrow = false;
            this.lbChannel1MinInfo.LocationFloat = new DevExpress.Utils.PointFloat(385F, 39.99999F);
            this.lbChannel1MinInfo.Name = "lbChannel1MinInfo";
            this.lbChannel1MinInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel1MinInfo.SizeF = new System.Drawing.SizeF(170.0001F, 20.00002F);
            this.lbChannel1MinInfo.StylePriority.UseBorders = false;
            this.lbChannel1MinInfo.StylePriority.UsePadding = false;
            this.lbChannel1MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel1MinInfo.Text = "Channel1MinInfo";
            this.lbChannel1MinInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannel1MinInfo.WordWrap = false;
            // lbChannelAverageInfo
            this.lbChannelAverageInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannelAverageInfo.CanGrow = false;
            this.lbChannelAverageInfo.LocationFloat = new DevExpress.Utils.PointFloat(730.0001F, 20.00001F);
            this.lbChannelAverageInfo.Name = "lbChannelAverageInfo";
            this.lbChannelAverageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannelAverageInfo.SizeF = new System.Drawing.SizeF(169.9999F, 20.00001F);
            this.lbChannelAverageInfo.StylePriority.UseBorders = false;
            this.lbChannelAverageInfo.StylePriority.UsePadding = false;
            this.lbChannelAverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannelAverageInfo.Text = "ChannelAverageInfo";
            this.lbChannelAverageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannelAverageInfo.WordWrap = false;
            // lbChannelMaxInfo
            this.lbChannelMaxInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannelMaxInfo.CanGrow = false;
            this.lbChannelMaxInfo.LocationFloat = new DevExpress.Utils.PointFloat(555.0001F, 20.00001F);
            this.lbChannelMaxInfo.Name = "lbChannelMaxInfo";
            this.lbChannelMaxInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannelMaxInfo.SizeF = new System.Drawing.SizeF(174.9999F, 20.00001F);
            this.lbChannelMaxInfo.StylePriority.UseBorders = false;
            this.lbChannelMaxInfo.StylePriority.UsePadding = false;
            this.lbChannelMaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannelMaxInfo.Text = "ChannelMaxInfo";
            this.lbChannelMaxInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannelMaxInfo.WordWrap = false;
            // lbChannelMinInfo
            this.lbChannelMinInfo.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannelMinInfo.CanGrow = false;
            this.lbChannelMinInfo.LocationFloat = new DevExpress.Utils.PointFloat(385F, 20.00001F);
            this.lbChannelMinInfo.Name = "lbChannelMinInfo";
            this.lbChannelMinInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannelMinInfo.SizeF = new System.Drawing.SizeF(170.0001F, 20.00001F);
            this.lbChannelMinInfo.StylePriority.UseBorders = false;
            this.lbChannelMinInfo.StylePriority.UsePadding = false;
            this.lbChannelMinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannelMinInfo.Text = "ChannelMinInfo";
            this.lbChannelMinInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbChannelMinInfo.WordWrap = false;
            // lbChannel4Info
            this.lbChannel4Info.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel4Info.CanGrow = false;
            this.lbChannel4Info.LocationFloat = new DevExpress.Utils.PointFloat(200F, 100F);
            this.lbChannel4Info.Name = "lbChannel4Info";
            this.lbChannel4Info.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel4Info.SizeF = new System.Drawing.SizeF(185F, 20F);
            this.lbChannel4Info.StylePriority.UseBorders = false;
            this.lbChannel4Info.Text = "lbChannel4Info";
            this.lbChannel4Info.WordWrap = false;
            // lbChannel3Info
            this.lbChannel3Info.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel3Info.CanGrow = false;
            this.lbChannel3Info.LocationFloat = new DevExpress.Utils.PointFloat(200F, 80F);
            this.lbChannel3Info.Name = "lbChannel3Info";
            this.lbChannel3Info.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel3Info.SizeF = new System.Drawing.SizeF(185F, 20F);
            this.lbChannel3Info.StylePriority.UseBorders = false;
            this.lbChannel3Info.Text = "Channel3Info";
            this.lbChannel3Info.WordWrap = false;
            // lbChannel2Info
            this.lbChannel2Info.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel2Info.CanGrow = false;
            this.lbChannel2Info.LocationFloat = new DevExpress.Utils.PointFloat(200F, 60F);
            this.lbChannel2Info.Name = "lbChannel2Info";
            this.lbChannel2Info.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel2Info.SizeF = new System.Drawing.SizeF(185F, 20F);
            this.lbChannel2Info.StylePriority.UseBorders = false;
            this.lbChannel2Info.Text = "Channel2Info";
            this.lbChannel2Info.WordWrap = false;
            // lbDeviceSerialNumber
            this.lbDeviceSerialNumber.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbDeviceSerialNumber.CanGrow = false;
            this.lbDeviceSerialNumber.LocationFloat = new DevExpress.Utils.PointFloat(0F, 100F);
            this.lbDeviceSerialNumber.Name = "lbDeviceSerialNumber";
            this.lbDeviceSerialNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbDeviceSerialNumber.SizeF = new System.Drawing.SizeF(200F, 20F);
            this.lbDeviceSerialNumber.StylePriority.UseBorders = false;
            this.lbDeviceSerialNumber.Text = "DeviceSerialNumber";
            // lbChannel1Info
            this.lbChannel1Info.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannel1Info.CanGrow = false;
            this.lbChannel1Info.LocationFloat = new DevExpress.Utils.PointFloat(200F, 40F);
            this.lbChannel1Info.Name = "lbChannel1Info";
            this.lbChannel1Info.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel1Info.SizeF = new System.Drawing.SizeF(185F, 20F);
            this.lbChannel1Info.StylePriority.UseBorders = false;
            this.lbChannel1Info.Text = "Channel1Info";
            this.lbChannel1Info.WordWrap = false;
            // lbMeasuringPoints
            this.lbMeasuringPoints.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbMeasuringPoints.CanGrow = false;
            this.lbMeasuringPoints.LocationFloat = new DevExpress.Utils.PointFloat(0F, 79.99998F);
            this.lbMeasuringPoints.Name = "lbMeasuringPoints";
            this.lbMeasuringPoints.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbMeasuringPoints.SizeF = new System.Drawing.SizeF(200F, 20F);
            this.lbMeasuringPoints.StylePriority.UseBorders = false;
            this.lbMeasuringPoints.Text = "MeasuringPoints";
            this.lbMeasuringPoints.WordWrap = false;
            // lbChannelsInfo
            this.lbChannelsInfo.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbChannelsInfo.CanGrow = false;
            this.lbChannelsInfo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 60.00001F);
            this.lbChannelsInfo.Name = "lbChannelsInfo";
            this.lbChannelsInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannelsInfo.SizeF = new System.Drawing.SizeF(200F, 20F);
            this.lbChannelsInfo.StylePriority.UseBorders = false;
            this.lbChannelsInfo.Text = "ChannelsInfo";
            this.lbChannelsInfo.WordWrap = false;
            // lbEndTime
            this.lbEndTime.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbEndTime.CanGrow = false;
            this.lbEndTime.LocationFloat = new DevExpress.Utils.PointFloat(0F, 39.99999F);
            this.lbEndTime.Name = "lbEndTime";
            this.lbEndTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbEndTime.SizeF = new System.Drawing.SizeF(200F, 20F);
            this.lbEndTime.StylePriority.UseBorders = false;
            this.lbEndTime.Text = "EndTime";
            this.lbEndTime.WordWrap = false;
            // lbStartTime
            this.lbStartTime.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbStartTime.CanGrow = false;
            this.lbStartTime.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20.00001F);
            this.lbStartTime.Multiline = true;
            this.lbStartTime.Name = "lbStartTime";
            this.lbStartTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbStartTime.SizeF = new System.Drawing.SizeF(200F, 20F);
            this.lbStartTime.StylePriority.UseBorders = false;
            this.lbStartTime.Text = "StartTime";
            this.lbStartTime.WordWrap = false;
            // lbPage
            this.lbPage.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbPage.CanGrow = false;
            this.lbPage.LocationFloat = new DevExpress.Utils.PointFloat(770F, 0F);
            this.lbPage.Name = "lbPage";
            this.lbPage.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbPage.SizeF = new System.Drawing.SizeF(65.00006F, 20.00001F);
            this.lbPage.StylePriority.UseBorders = false;
            this.lbPage.Text = "Page";
            this.lbPage.WordWrap = false;
            // lbActualDate
            this.lbActualDate.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbActualDate.CanGrow = false;
            this.lbActualDate.LocationFloat = new DevExpress.Utils.PointFloat(385F, 0F);
            this.lbActualDate.Name = "lbActualDate";
            this.lbActualDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbActualDate.SizeF = new System.Drawing.SizeF(385F, 20.00001F);
            this.lbActualDate.StylePriority.UseBorders = false;
            this.lbActualDate.Text = "ActualDate";
            this.lbActualDate.WordWrap = false;
            // lbConditions
            this.lbConditions.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.lbConditions.CanGrow = false;
            this.lbConditions.LocationFloat = new DevExpress.Utils.PointFloat(200F, 0F);
            this.lbConditions.Name = "lbConditions";
            this.lbConditions.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbConditions.SizeF = new System.Drawing.SizeF(185F, 20F);
            this.lbConditions.StylePriority.UseBorders = false;
            this.lbConditions.StylePriority.UseTextAlignment = false;
            this.lbConditions.Text = "Conditions";
            this.lbConditions.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lbConditions.WordWrap = false;
            // lbDeviceName
            this.lbDeviceName.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top;
            this.lbDeviceName.CanGrow = false;
            this.lbDeviceName.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lbDeviceName.Name = "lbDeviceName";
            this.lbDeviceName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbDeviceName.SizeF = new System.Drawing.SizeF(200F, 20F);
            this.lbDeviceName.StylePriority.UseBorders = false;
            this.lbDeviceName.Text = "DeviceName";
            this.lbDeviceName.WordWrap = false;
            // xrPageInfo1
            this.xrPageInfo1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(835F, 3.773593E-05F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(64.99994F, 20.00001F);
            this.xrPageInfo1.StylePriority.UseBorders = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrPageInfo1.WordWrap = false;
            // PageHeader
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lbPage1,
            this.xrPageInfo2,
            this.lbDateCreated,
            this.xrLine1});
            this.PageHeader.Font = new System.Drawing.Font("宋体", 9.75F);
            this.PageHeader.HeightF = 75F;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.PrintOn = DevExpress.XtraReports.UI.PrintOnPages.EvenPage;
            this.PageHeader.StylePriority.UseFont = false;
            // lbPage1
            this.lbPage1.CanGrow = false;
            this.lbPage1.LocationFloat = new DevExpress.Utils.PointFloat(795F, 5.960464E-05F);
            this.lbPage1.Name = "lbPage1";
            this.lbPage1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbPage1.SizeF = new System.Drawing.SizeF(49.99994F, 20F);
            this.lbPage1.Text = "Page";
            // xrPageInfo2
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(845F, 5.960464E-05F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.SizeF = new System.Drawing.SizeF(55F, 19.99996F);
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // lbDateCreated
            this.lbDateCreated.CanGrow = false;
            this.lbDateCreated.LocationFloat = new DevExpress.Utils.PointFloat(645F, 24.99999F);
            this.lbDateCreated.Name = "lbDateCreated";
            this.lbDateCreated.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbDateCreated.SizeF = new System.Drawing.SizeF(254.9999F, 20F);
            this.lbDateCreated.StylePriority.UseTextAlignment = false;
            this.lbDateCreated.Text = "DateCreated";
            this.lbDateCreated.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // xrLine1
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45.00001F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new System.Drawing.SizeF(900F, 4.999989F);
            // ReportChartCn
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.PageHeader});
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(100, 99, 100, 100);
            this.PageHeight = 850;
            this.PageWidth = 1100;
            this.SnapGridSize = 5F;
            this.SnappingMode = DevExpress.XtraReports.UI.SnappingMode.SnapToGrid;
            this.Version = "10.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        /// <summary>
        /// Only touched by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// Header grid: five columns starting at x 0, 200, 385, 555 and 730, six 20-unit rows, 900
        /// wide.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel lbPage;
        private DevExpress.XtraReports.UI.XRLabel lbActualDate;
        private DevExpress.XtraReports.UI.XRLabel lbConditions;
        private DevExpress.XtraReports.UI.XRLabel lbDeviceName;
        private DevExpress.XtraReports.UI.XRLabel lbChannel3MinInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannel2MinInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannel1MinInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannelAverageInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannelMaxInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannelMinInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannel4Info;
        private DevExpress.XtraReports.UI.XRLabel lbChannel3Info;
        private DevExpress.XtraReports.UI.XRLabel lbChannel2Info;
        private DevExpress.XtraReports.UI.XRLabel lbDeviceSerialNumber;
        private DevExpress.XtraReports.UI.XRLabel lbChannel1Info;
        private DevExpress.XtraReports.UI.XRLabel lbMeasuringPoints;
        private DevExpress.XtraReports.UI.XRLabel lbChannelsInfo;
        private DevExpress.XtraReports.UI.XRLabel lbEndTime;
        private DevExpress.XtraReports.UI.XRLabel lbStartTime;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLabel lbChannel4AverageInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannel3AverageInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannel2AverageInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannel1AverageInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannel4MaxInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannel3MaxInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannel2MaxInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannel1MaxInfo;
        private DevExpress.XtraReports.UI.XRLabel lbChannel4MinInfo;
        /// <summary>
        /// Has no text and is never bound, so it prints as an empty bordered cell at (200, 20).
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel29;
        /// <summary>
        /// PrintOn is EvenPage, so pages 2, 4 and so on get this header, while page 1 shows the
        /// report header instead.
        /// </summary>
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel lbPage1;
        private DevExpress.XtraReports.UI.XRLabel lbDateCreated;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        /// <summary>
        /// 1100 page width minus margins 100 and 99 leaves 901 units, which fits this 900-wide
        /// picture and the header grid.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPictureBox xrChart;
    }

}
