/*
 * Builds a landscape DevExpress report for logger data. A report header holds a grid of bordered
 * labels showing device details, the time range, and per-channel minimum, maximum and average
 * texts. A page header carries a page label, the page number, the creation date and a horizontal
 * line. The detail band shows one stretched chart image. The constructor creates and positions
 * every band and control through InitializeComponent. CreateDataBindings then sets the data source
 * and copies the strings and chart from a ReportData object onto those controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.Utils;

namespace Obbera.Page
{
    /// <summary>
    /// Every field is created and placed only in InitializeComponent. xrLabel29 is given no text,
    /// so it draws only its right and bottom borders as the empty cell at the top of the channel
    /// column, beside the min, max and average headings.
    /// </summary>
    public class ReportChartJa : DevExpress.XtraReports.UI.XtraReport, Obbera.Page.Reports.IObberaReport
    {
        #region Fields

        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private XRLabel lbPage;
        private XRLabel lbActualDate;
        private XRLabel lbConditions;
        private XRLabel lbDeviceName;
        private XRLabel lbChannel3MinInfo;
        private XRLabel lbChannel2MinInfo;
        private XRLabel lbChannel1MinInfo;
        private XRLabel lbChannelAverageInfo;
        private XRLabel lbChannelMaxInfo;
        private XRLabel lbChannelMinInfo;
        private XRLabel lbChannel4Info;
        private XRLabel lbChannel3Info;
        private XRLabel lbChannel2Info;
        private XRLabel lbDeviceSerialNumber;
        private XRLabel lbChannel1Info;
        private XRLabel lbMeasuringPoints;
        private XRLabel lbChannelsInfo;
        private XRLabel lbEndTime;
        private XRLabel lbStartTime;
        private XRPageInfo xrPageInfo1;
        private XRLabel lbChannel4AverageInfo;
        private XRLabel lbChannel3AverageInfo;
        private XRLabel lbChannel2AverageInfo;
        private XRLabel lbChannel1AverageInfo;
        private XRLabel lbChannel4MaxInfo;
        private XRLabel lbChannel3MaxInfo;
        private XRLabel lbChannel2MaxInfo;
        private XRLabel lbChannel1MaxInfo;
        private XRLabel lbChannel4MinInfo;
        private XRLabel xrLabel29;
        private PageHeaderBand PageHeader;
        private XRPageInfo xrPageInfo2;
        private XRLabel lbPage1;
        private XRLabel lbDateCreated;
        private XRLine xrLine1;
        private XRPictureBox xrChart;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ReportChartJa class.
        /// </summary>
        public ReportChartJa()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the data bindings.
        /// </summary>
        /// <param name="data">The data.</param>
        public void CreateDataBindings(ReportData data)
        {            
            // Detail bands repeat per data-source row, so the chart prints once for each
            // LoggerData record.
            DataSource = data.LoggerData;

            lbDeviceName.Text = data.DeviceName;
            lbConditions.Text = data.Conditions;
            // Uses the local clock in the current culture's "G" format, so it shows when the
            // bindings were created rather than data.DateCreated.
            lbActualDate.Text = DateTime.Now.ToString("G");
            // The same page text goes to both lbPage in the report header and lbPage1 in the page
            // header.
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

            if (data.Chart != null)
            {
                // When Chart is null the picture box keeps whatever image it already had.
                xrChart.Image = data.Chart;
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit Dispose call, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Landscape width 1100 minus margins of 100 and 99 leaves 901 units, enough for the
        /// 900-wide chart and header grid. The grid's columns start at x = 0, 200, 385, 555 and
        /// 730, and end at 900. Its six 20-high rows run from y = 0 to 120 inside the 149-high
        /// header band. There is no report footer band, so the NotWithReportFooter setting never
        /// suppresses the page header.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DetailBand();
            this.xrChart = new XRPictureBox();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.ReportHeader = new ReportHeaderBand();
            this.xrLabel29 = new XRLabel();
            this.lbChannel4AverageInfo = new XRLabel();
            this.lbChannel3AverageInfo = new XRLabel();
            this.lbChannel2AverageInfo = new XRLabel();
            this.lbChannel1AverageInfo = new XRLabel();
            this.lbChannel4MaxInfo = new XRLabel();
            this.lbChannel3MaxInfo = new XRLabel();
            this.lbChannel2MaxInfo = new XRLabel();
            this.lbChannel1MaxInfo = new XRLabel();
            this.lbChannel4MinInfo = new XRLabel();
            this.lbChannel3MinInfo = new XRLabel();
            this.lbChannel2MinInfo = new XRLabel();
            this.lbChannel1MinInfo = new XRLabel();
            this.lbChannelAverageInfo = new XRLabel();
            this.lbChannelMaxInfo = new XRLabel();
            this.lbChannelMinInfo = new XRLabel();
            this.lbChannel4Info = new XRLabel();
            this.lbChannel3Info = new XRLabel();
            this.lbChannel2Info = new XRLabel();
            this.lbDeviceSerialNumber = new XRLabel();
            this.lbChannel1Info = new XRLabel();
            this.lbMeasuringPoints = new XRLabel();
            this.lbChannelsInfo = new XRLabel();
            this.lbEndTime = new XRLabel();
            this.lbStartTime = new XRLabel();
            this.lbPage = new XRLabel();
            this.lbActualDate = new XRLabel();
            this.lbConditions = new XRLabel();
            this.lbDeviceName = new XRLabel();
            this.xrPageInfo1 = new XRPageInfo();
            this.PageHeader = new PageHeaderBand();
            this.lbPage1 = new XRLabel();
            this.xrPageInfo2 = new XRPageInfo();
            this.lbDateCreated = new XRLabel();
            this.xrLine1 = new XRLine();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] {
                this.xrChart});
            this.Detail.Font = new Font("MS UI Gothic", 9F);
            this.Detail.HeightF = 488F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StylePriority.UseFont = false;
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrChart
            // 
            this.xrChart.BackColor = Color.Transparent;
            this.xrChart.LocationFloat = new PointFloat(0F, 0F);
            this.xrChart.Name = "xrChart";
            this.xrChart.SizeF = new SizeF(900F, 485F);
            this.xrChart.Sizing = ImageSizeMode.StretchImage;
            this.xrChart.StylePriority.UseBackColor = false;
            // 
            // TopMargin
            // 
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new XRControl[] {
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
            this.ReportHeader.Font = new Font("MS UI Gothic", 9.75F);
            this.ReportHeader.HeightF = 149F;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.StylePriority.UseFont = false;
            // 
            // xrLabel29
            // 
            this.xrLabel29.Borders = BorderSide.Right | BorderSide.Bottom;
            this.xrLabel29.CanGrow = false;
            this.xrLabel29.LocationFloat = new PointFloat(200F, 20F);
            this.xrLabel29.Name = "xrLabel29";
            this.xrLabel29.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel29.SizeF = new SizeF(185F, 20F);
            this.xrLabel29.StylePriority.UseBorders = false;
            // 
            // lbChannel4AverageInfo
            // 
            this.lbChannel4AverageInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel4AverageInfo.CanGrow = false;
            this.lbChannel4AverageInfo.LocationFloat = new PointFloat(730.0001F, 100F);
            this.lbChannel4AverageInfo.Name = "lbChannel4AverageInfo";
            this.lbChannel4AverageInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel4AverageInfo.SizeF = new SizeF(169.9999F, 20.00002F);
            this.lbChannel4AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel4AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel4AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel4AverageInfo.Text = "Channel4AverageInfo";
            this.lbChannel4AverageInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel4AverageInfo.WordWrap = false;
            // 
            // lbChannel3AverageInfo
            // 
            this.lbChannel3AverageInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel3AverageInfo.CanGrow = false;
            this.lbChannel3AverageInfo.LocationFloat = new PointFloat(730.0001F, 79.99998F);
            this.lbChannel3AverageInfo.Name = "lbChannel3AverageInfo";
            this.lbChannel3AverageInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel3AverageInfo.SizeF = new SizeF(169.9999F, 20.00002F);
            this.lbChannel3AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel3AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel3AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel3AverageInfo.Text = "Channel3AverageInfo";
            this.lbChannel3AverageInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel3AverageInfo.WordWrap = false;
            // 
            // lbChannel2AverageInfo
            // 
            this.lbChannel2AverageInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel2AverageInfo.CanGrow = false;
            this.lbChannel2AverageInfo.LocationFloat = new PointFloat(730.0001F, 60.00001F);
            this.lbChannel2AverageInfo.Name = "lbChannel2AverageInfo";
            this.lbChannel2AverageInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel2AverageInfo.SizeF = new SizeF(169.9999F, 19.99998F);
            this.lbChannel2AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel2AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel2AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel2AverageInfo.Text = "Channel2AverageInfo";
            this.lbChannel2AverageInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel2AverageInfo.WordWrap = false;
            // 
            // lbChannel1AverageInfo
            // 
            this.lbChannel1AverageInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel1AverageInfo.CanGrow = false;
            this.lbChannel1AverageInfo.LocationFloat = new PointFloat(730.0001F, 39.99999F);
            this.lbChannel1AverageInfo.Name = "lbChannel1AverageInfo";
            this.lbChannel1AverageInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel1AverageInfo.SizeF = new SizeF(169.9999F, 20.00002F);
            this.lbChannel1AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel1AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel1AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel1AverageInfo.Text = "Channel1AverageInfo";
            this.lbChannel1AverageInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel1AverageInfo.WordWrap = false;
            // 
            // lbChannel4MaxInfo
            // 
            this.lbChannel4MaxInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel4MaxInfo.CanGrow = false;
            this.lbChannel4MaxInfo.LocationFloat = new PointFloat(555.0001F, 100F);
            this.lbChannel4MaxInfo.Name = "lbChannel4MaxInfo";
            this.lbChannel4MaxInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel4MaxInfo.SizeF = new SizeF(174.9999F, 20.00002F);
            this.lbChannel4MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel4MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel4MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel4MaxInfo.Text = "Channel4MaxInfo";
            this.lbChannel4MaxInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel4MaxInfo.WordWrap = false;
            // 
            // lbChannel3MaxInfo
            // 
            this.lbChannel3MaxInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel3MaxInfo.CanGrow = false;
            this.lbChannel3MaxInfo.LocationFloat = new PointFloat(555.0001F, 79.99998F);
            this.lbChannel3MaxInfo.Name = "lbChannel3MaxInfo";
            this.lbChannel3MaxInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel3MaxInfo.SizeF = new SizeF(174.9999F, 20.00002F);
            this.lbChannel3MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel3MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel3MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel3MaxInfo.Text = "Channel3MaxInfo";
            this.lbChannel3MaxInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel3MaxInfo.WordWrap = false;
            // 
            // lbChannel2MaxInfo
            // 
            this.lbChannel2MaxInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel2MaxInfo.CanGrow = false;
            this.lbChannel2MaxInfo.LocationFloat = new PointFloat(555.0001F, 60.00001F);
            this.lbChannel2MaxInfo.Name = "lbChannel2MaxInfo";
            this.lbChannel2MaxInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel2MaxInfo.SizeF = new SizeF(174.9999F, 19.99998F);
            this.lbChannel2MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel2MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel2MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel2MaxInfo.Text = "Channel2MaxInfo";
            this.lbChannel2MaxInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel2MaxInfo.WordWrap = false;
            // 
            // lbChannel1MaxInfo
            // 
            this.lbChannel1MaxInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel1MaxInfo.CanGrow = false;
            this.lbChannel1MaxInfo.LocationFloat = new PointFloat(555.0001F, 39.99999F);
            this.lbChannel1MaxInfo.Name = "lbChannel1MaxInfo";
            this.lbChannel1MaxInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel1MaxInfo.SizeF = new SizeF(174.9999F, 20.00002F);
            this.lbChannel1MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel1MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel1MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel1MaxInfo.Text = "Channel1MaxInfo";
            this.lbChannel1MaxInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel1MaxInfo.WordWrap = false;
            // 
            // lbChannel4MinInfo
            // 
            this.lbChannel4MinInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel4MinInfo.CanGrow = false;
            this.lbChannel4MinInfo.LocationFloat = new PointFloat(385F, 100F);
            this.lbChannel4MinInfo.Name = "lbChannel4MinInfo";
            this.lbChannel4MinInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel4MinInfo.SizeF = new SizeF(170.0001F, 20.00002F);
            this.lbChannel4MinInfo.StylePriority.UseBorders = false;
            this.lbChannel4MinInfo.StylePriority.UsePadding = false;
            this.lbChannel4MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel4MinInfo.Text = "Channel4MinInfo";
            this.lbChannel4MinInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel4MinInfo.WordWrap = false;
            // 
            // lbChannel3MinInfo
            // 
            this.lbChannel3MinInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel3MinInfo.CanGrow = false;
            this.lbChannel3MinInfo.LocationFloat = new PointFloat(385F, 79.99998F);
            this.lbChannel3MinInfo.Name = "lbChannel3MinInfo";
            this.lbChannel3MinInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel3MinInfo.SizeF = new SizeF(170.0001F, 20.00002F);
            this.lbChannel3MinInfo.StylePriority.UseBorders = false;
            this.lbChannel3MinInfo.StylePriority.UsePadding = false;
            this.lbChannel3MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel3MinInfo.Text = "Channel3MinInfo";
            this.lbChannel3MinInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel3MinInfo.WordWrap = false;
            // 
            // lbChannel2MinInfo
            // 
            this.lbChannel2MinInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel2MinInfo.CanGrow = false;
            this.lbChannel2MinInfo.LocationFloat = new PointFloat(385F, 60.00001F);
            this.lbChannel2MinInfo.Name = "lbChannel2MinInfo";
            this.lbChannel2MinInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel2MinInfo.SizeF = new SizeF(170.0001F, 19.99998F);
            this.lbChannel2MinInfo.StylePriority.UseBorders = false;
            this.lbChannel2MinInfo.StylePriority.UsePadding = false;
            this.lbChannel2MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel2MinInfo.Text = "lbChannel2MinInfo";
            this.lbChannel2MinInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel2MinInfo.WordWrap = false;
            // 
            // lbChannel1MinInfo
            // 
            this.lbChannel1MinInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel1MinInfo.CanGrow = false;
            this.lbChannel1MinInfo.LocationFloat = new PointFloat(385F, 39.99999F);
            this.lbChannel1MinInfo.Name = "lbChannel1MinInfo";
            this.lbChannel1MinInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel1MinInfo.SizeF = new SizeF(170.0001F, 20.00002F);
            this.lbChannel1MinInfo.StylePriority.UseBorders = false;
            this.lbChannel1MinInfo.StylePriority.UsePadding = false;
            this.lbChannel1MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel1MinInfo.Text = "Channel1MinInfo";
            this.lbChannel1MinInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannel1MinInfo.WordWrap = false;
            // 
            // lbChannelAverageInfo
            // 
            this.lbChannelAverageInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannelAverageInfo.CanGrow = false;
            this.lbChannelAverageInfo.LocationFloat = new PointFloat(730.0001F, 20.00001F);
            this.lbChannelAverageInfo.Name = "lbChannelAverageInfo";
            this.lbChannelAverageInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannelAverageInfo.SizeF = new SizeF(169.9999F, 20.00001F);
            this.lbChannelAverageInfo.StylePriority.UseBorders = false;
            this.lbChannelAverageInfo.StylePriority.UsePadding = false;
            this.lbChannelAverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannelAverageInfo.Text = "ChannelAverageInfo";
            this.lbChannelAverageInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannelAverageInfo.WordWrap = false;
            // 
            // lbChannelMaxInfo
            // 
            this.lbChannelMaxInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannelMaxInfo.CanGrow = false;
            this.lbChannelMaxInfo.LocationFloat = new PointFloat(555.0001F, 20.00001F);
            this.lbChannelMaxInfo.Name = "lbChannelMaxInfo";
            this.lbChannelMaxInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannelMaxInfo.SizeF = new SizeF(174.9999F, 20.00001F);
            this.lbChannelMaxInfo.StylePriority.UseBorders = false;
            this.lbChannelMaxInfo.StylePriority.UsePadding = false;
            this.lbChannelMaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannelMaxInfo.Text = "ChannelMaxInfo";
            this.lbChannelMaxInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannelMaxInfo.WordWrap = false;
            // 
            // lbChannelMinInfo
            // 
            this.lbChannelMinInfo.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannelMinInfo.CanGrow = false;
            this.lbChannelMinInfo.LocationFloat = new PointFloat(385F, 20.00001F);
            this.lbChannelMinInfo.Name = "lbChannelMinInfo";
            this.lbChannelMinInfo.Padding = new PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannelMinInfo.SizeF = new SizeF(170.0001F, 20.00001F);
            this.lbChannelMinInfo.StylePriority.UseBorders = false;
            this.lbChannelMinInfo.StylePriority.UsePadding = false;
            this.lbChannelMinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannelMinInfo.Text = "ChannelMinInfo";
            this.lbChannelMinInfo.TextAlignment = TextAlignment.TopRight;
            this.lbChannelMinInfo.WordWrap = false;
            // 
            // lbChannel4Info
            // 
            this.lbChannel4Info.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel4Info.CanGrow = false;
            this.lbChannel4Info.LocationFloat = new PointFloat(200F, 100F);
            this.lbChannel4Info.Name = "lbChannel4Info";
            this.lbChannel4Info.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel4Info.SizeF = new SizeF(185F, 20F);
            this.lbChannel4Info.StylePriority.UseBorders = false;
            this.lbChannel4Info.Text = "lbChannel4Info";
            this.lbChannel4Info.WordWrap = false;
            // 
            // lbChannel3Info
            // 
            this.lbChannel3Info.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel3Info.CanGrow = false;
            this.lbChannel3Info.LocationFloat = new PointFloat(200F, 80F);
            this.lbChannel3Info.Name = "lbChannel3Info";
            this.lbChannel3Info.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel3Info.SizeF = new SizeF(185F, 20F);
            this.lbChannel3Info.StylePriority.UseBorders = false;
            this.lbChannel3Info.Text = "Channel3Info";
            this.lbChannel3Info.WordWrap = false;
            // 
            // lbChannel2Info
            // 
            this.lbChannel2Info.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel2Info.CanGrow = false;
            this.lbChannel2Info.LocationFloat = new PointFloat(200F, 60F);
            this.lbChannel2Info.Name = "lbChannel2Info";
            this.lbChannel2Info.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel2Info.SizeF = new SizeF(185F, 20F);
            this.lbChannel2Info.StylePriority.UseBorders = false;
            this.lbChannel2Info.Text = "Channel2Info";
            this.lbChannel2Info.WordWrap = false;
            // 
            // lbDeviceSerialNumber
            // 
            this.lbDeviceSerialNumber.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.lbDeviceSerialNumber.CanGrow = false;
            this.lbDeviceSerialNumber.LocationFloat = new PointFloat(0F, 100F);
            this.lbDeviceSerialNumber.Name = "lbDeviceSerialNumber";
            this.lbDeviceSerialNumber.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbDeviceSerialNumber.SizeF = new SizeF(200F, 20F);
            this.lbDeviceSerialNumber.StylePriority.UseBorders = false;
            this.lbDeviceSerialNumber.Text = "DeviceSerialNumber";
            // 
            // lbChannel1Info
            // 
            this.lbChannel1Info.Borders = BorderSide.Right | BorderSide.Bottom;
            this.lbChannel1Info.CanGrow = false;
            this.lbChannel1Info.LocationFloat = new PointFloat(200F, 40F);
            this.lbChannel1Info.Name = "lbChannel1Info";
            this.lbChannel1Info.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel1Info.SizeF = new SizeF(185F, 20F);
            this.lbChannel1Info.StylePriority.UseBorders = false;
            this.lbChannel1Info.Text = "Channel1Info";
            this.lbChannel1Info.WordWrap = false;
            // 
            // lbMeasuringPoints
            // 
            this.lbMeasuringPoints.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.lbMeasuringPoints.CanGrow = false;
            this.lbMeasuringPoints.LocationFloat = new PointFloat(0F, 79.99998F);
            this.lbMeasuringPoints.Name = "lbMeasuringPoints";
            this.lbMeasuringPoints.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbMeasuringPoints.SizeF = new SizeF(200F, 20F);
            this.lbMeasuringPoints.StylePriority.UseBorders = false;
            this.lbMeasuringPoints.Text = "MeasuringPoints";
            this.lbMeasuringPoints.WordWrap = false;
            // 
            // lbChannelsInfo
            // 
            this.lbChannelsInfo.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.lbChannelsInfo.CanGrow = false;
            this.lbChannelsInfo.LocationFloat = new PointFloat(0F, 60.00001F);
            this.lbChannelsInfo.Name = "lbChannelsInfo";
            this.lbChannelsInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannelsInfo.SizeF = new SizeF(200F, 20F);
            this.lbChannelsInfo.StylePriority.UseBorders = false;
            this.lbChannelsInfo.Text = "ChannelsInfo";
            this.lbChannelsInfo.WordWrap = false;
            // 
            // lbEndTime
            // 
            this.lbEndTime.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.lbEndTime.CanGrow = false;
            this.lbEndTime.LocationFloat = new PointFloat(0F, 39.99999F);
            this.lbEndTime.Name = "lbEndTime";
            this.lbEndTime.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbEndTime.SizeF = new SizeF(200F, 20F);
            this.lbEndTime.StylePriority.UseBorders = false;
            this.lbEndTime.Text = "EndTime";
            this.lbEndTime.WordWrap = false;
            // 
            // lbStartTime
            // 
            this.lbStartTime.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.lbStartTime.CanGrow = false;
            this.lbStartTime.LocationFloat = new PointFloat(0F, 20.00001F);
            this.lbStartTime.Multiline = true;
            this.lbStartTime.Name = "lbStartTime";
            this.lbStartTime.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbStartTime.SizeF = new SizeF(200F, 20F);
            this.lbStartTime.StylePriority.UseBorders = false;
            this.lbStartTime.Text = "StartTime";
            this.lbStartTime.WordWrap = false;
            // 
            // lbPage
            // 
            this.lbPage.Borders = BorderSide.Top | BorderSide.Bottom;
            this.lbPage.CanGrow = false;
            this.lbPage.LocationFloat = new PointFloat(770F, 0F);
            this.lbPage.Name = "lbPage";
            this.lbPage.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbPage.SizeF = new SizeF(65.00006F, 20.00001F);
            this.lbPage.StylePriority.UseBorders = false;
            this.lbPage.Text = "Page";
            this.lbPage.WordWrap = false;
            // 
            // lbActualDate
            // 
            this.lbActualDate.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
            this.lbActualDate.CanGrow = false;
            this.lbActualDate.LocationFloat = new PointFloat(385F, 0F);
            this.lbActualDate.Name = "lbActualDate";
            this.lbActualDate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbActualDate.SizeF = new SizeF(385F, 20.00001F);
            this.lbActualDate.StylePriority.UseBorders = false;
            this.lbActualDate.Text = "ActualDate";
            this.lbActualDate.WordWrap = false;
            // 
            // lbConditions
            // 
            this.lbConditions.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
            this.lbConditions.CanGrow = false;
            this.lbConditions.LocationFloat = new PointFloat(200F, 0F);
            this.lbConditions.Name = "lbConditions";
            this.lbConditions.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbConditions.SizeF = new SizeF(185F, 20F);
            this.lbConditions.StylePriority.UseBorders = false;
            this.lbConditions.StylePriority.UseTextAlignment = false;
            this.lbConditions.Text = "Conditions";
            this.lbConditions.TextAlignment = TextAlignment.TopLeft;
            this.lbConditions.WordWrap = false;
            // 
            // lbDeviceName
            // 
            this.lbDeviceName.Borders = BorderSide.All;
            this.lbDeviceName.CanGrow = false;
            this.lbDeviceName.LocationFloat = new PointFloat(0F, 0F);
            this.lbDeviceName.Name = "lbDeviceName";
            this.lbDeviceName.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbDeviceName.SizeF = new SizeF(200F, 20F);
            this.lbDeviceName.StylePriority.UseBorders = false;
            this.lbDeviceName.Text = "DeviceName";
            this.lbDeviceName.WordWrap = false;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
            this.xrPageInfo1.LocationFloat = new PointFloat(835.0001F, 0F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new SizeF(64.99994F, 20.00001F);
            this.xrPageInfo1.StylePriority.UseBorders = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.TopRight;
            this.xrPageInfo1.WordWrap = false;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] {
                this.lbPage1,
                this.xrPageInfo2,
                this.lbDateCreated,
                this.xrLine1});
            this.PageHeader.Font = new Font("MS UI Gothic", 9.75F);
            this.PageHeader.HeightF = 75F;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.PrintOn = PrintOnPages.NotWithReportFooter;
            this.PageHeader.StylePriority.UseFont = false;
            // 
            // lbPage1
            // 
            this.lbPage1.CanGrow = false;
            this.lbPage1.LocationFloat = new PointFloat(795F, 5.960464E-05F);
            this.lbPage1.Name = "lbPage1";
            this.lbPage1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbPage1.SizeF = new SizeF(49.99994F, 20F);
            this.lbPage1.Text = "Page";
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.LocationFloat = new PointFloat(845F, 5.960464E-05F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.SizeF = new SizeF(55F, 19.99996F);
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = TextAlignment.TopRight;
            // 
            // lbDateCreated
            // 
            this.lbDateCreated.CanGrow = false;
            this.lbDateCreated.LocationFloat = new PointFloat(645F, 24.99999F);
            this.lbDateCreated.Name = "lbDateCreated";
            this.lbDateCreated.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lbDateCreated.SizeF = new SizeF(254.9999F, 20F);
            this.lbDateCreated.StylePriority.UseTextAlignment = false;
            this.lbDateCreated.Text = "DateCreated";
            this.lbDateCreated.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLine1
            // 
            this.xrLine1.LocationFloat = new PointFloat(0F, 45.00001F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new SizeF(900F, 4.999989F);
            // 
            // ReportChartJa
            // 
            this.Bands.AddRange(new Band[] {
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
            this.SnappingMode = SnappingMode.SnapLines;
            this.Version = "10.1";
            ((ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
