/*
 * Builds a DevExpress report that prints a table of alarm records for up to four channels, under a
 * report header of device details and per-channel min, max and average labels. The constructor
 * builds the layout and then attaches one colouring handler to the four deviation cells of the
 * detail row. The caller must then call CreateDataBindings with a ReportAlarmData. That call fills
 * the header texts, binds each detail row to one item of its AlarmData, and shrinks the columns of
 * disabled channels to zero width in all three tables.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Obbera.Page.Reports;


namespace Obbera.Page
{
    /// <summary>
    /// Holds one table in Detail and two header tables in GroupHeader1. All three keep the same
    /// column order: ID, date, time, then a value and deviation pair for each of channels 1 to 4.
    /// </summary>
    public class ReportAlarm : DevExpress.XtraReports.UI.XtraReport, IObberaReport
    {
        #region FIELDS
        /// <summary>
        /// Disposed in Dispose, where removing the deviation-cell handlers is also tied to this
        /// field being non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Repeats xrTable1 once per item of the DataSource that CreateDataBindings sets.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// Printed once, so its labels are set a single time in CreateDataBindings and never bound
        /// to rows.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        /// <summary>
        /// Carries the same text as lbPage1. PageHeader is set to NotWithReportHeader, so the first
        /// page shows this label and later pages show lbPage1.
        /// </summary>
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
        /// Has no text set anywhere in this class. It fills the bordered grid cell at x 200 on the
        /// row of the min, max and average captions.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel29;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel lbPage1;
        private DevExpress.XtraReports.UI.XRLabel lbDateCreated;
        /// <summary>
        /// Holds the single detail row. Its cell weights are scaled differently from the header
        /// tables, but the proportions match, as worked out above InitializeComponent.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell cellDate;
        private DevExpress.XtraReports.UI.XRTableCell cellTime;
        private DevExpress.XtraReports.UI.XRTableCell cellChannel1Value;
        private DevExpress.XtraReports.UI.XRTableCell cellChannel1Diff;
        private DevExpress.XtraReports.UI.XRTableCell cellChannel2Value;
        private DevExpress.XtraReports.UI.XRTableCell cellChannel2Diff;
        /// <summary>
        /// RepeatEveryPage reprints both header tables on each page above the detail rows.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        /// <summary>
        /// Upper header row. It has one cell per channel, weighted to span that channel's value and
        /// deviation cells in xrTable3.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell headerCellDate;
        private DevExpress.XtraReports.UI.XRTableCell headerCellTime;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel1;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel2;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel3;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel4;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        /// <summary>
        /// Lower header row, with a value caption and a deviation caption for each channel.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        /// <summary>
        /// xrTableCell3, xrTableCell1 and xrTableCell2 stay empty under the ID, date and time
        /// captions of xrTable2, so that the channel sub-captions line up with the detail columns.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel1Value;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel1Diff;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel2Value;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel2Diff;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel3Value;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel3Diff;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel4Value;
        private DevExpress.XtraReports.UI.XRTableCell headerCellChannel4Diff;
        private DevExpress.XtraReports.UI.XRTableCell cellChannel3Value;
        private DevExpress.XtraReports.UI.XRTableCell cellChannel3Diff;
        private DevExpress.XtraReports.UI.XRTableCell cellChannel4Value;
        private DevExpress.XtraReports.UI.XRTableCell cellChannel4Diff;
        private DevExpress.XtraReports.UI.XRTableCell cellID;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell headerCellID;
        #endregion

        #region CONSTRUKTOR
        public ReportAlarm()
        {
            // Creates every cell, so it must run before DoEvents, which subscribes to cell events.
            InitializeComponent();
            DoEvents();
        }
        #endregion

        #region PUBLIC

        /// <summary>
        /// Subscribes the four deviation cells to the same handler. A second call would subscribe
        /// it again; the result is unchanged, because the handler only sets a colour.
        /// </summary>
        public void DoEvents()
        {
            this.cellChannel1Diff.TextChanged += new EventHandler(cellChannelDiff_TextChanged);
            this.cellChannel2Diff.TextChanged += new EventHandler(cellChannelDiff_TextChanged);
            this.cellChannel3Diff.TextChanged += new EventHandler(cellChannelDiff_TextChanged);
            this.cellChannel4Diff.TextChanged += new EventHandler(cellChannelDiff_TextChanged);
        }

        /// <summary>
        /// Colours a deviation cell from its displayed text. Parsing uses double.TryParse with the
        /// current culture, which accepts the group separators that the N format adds. For example,
        /// "1,234.50" becomes red, "0.00" and "-3.10" become blue, and empty or non-numeric text
        /// such as the design-time "Diff" becomes black. Zero counts as not above the limit.
        /// </summary>
        private void cellChannelDiff_TextChanged(object sender, EventArgs e)
        {
            XRTableCell Diff = (XRTableCell)sender;
            double Value = 0;
            if (double.TryParse(Diff.Text, out Value))
            {
                if (Value > 0) Diff.ForeColor = Color.Red;
                else Diff.ForeColor = Color.Blue;
            }
            else Diff.ForeColor = Color.Black;
        }

        #region CreateDataBindings

        /// <summary>
        /// Must be called after construction and before the document is created. The cast throws if
        /// rdata is not a ReportAlarmData. Setting DataSource to AlarmData makes Detail print one
        /// row per item, and the cell bindings below read from that same list.
        /// </summary>
        public void CreateDataBindings(ReportData rdata)
        {
            ReportAlarmData reportdata = (ReportAlarmData)rdata;
            this.DataSource = reportdata.AlarmData;

            float cellWidth = xrTable1.WidthF;

            #region HEADER

            this.lbDeviceName.Text = reportdata.DeviceName;
            this.lbConditions.Text = reportdata.Conditions;
            // Stamps the time at which bindings are created, not the time of printing, using the
            // current culture's general date and long time pattern.
            this.lbActualDate.Text = DateTime.Now.ToString("G");
            this.lbPage.Text = reportdata.Page;
            this.lbPage1.Text = reportdata.Page;
            this.lbStartTime.Text = reportdata.StartTime;
            this.lbEndTime.Text = reportdata.EndTime;
            this.lbChannelsInfo.Text = reportdata.ChannelsInfo;
            this.lbMeasuringPoints.Text = reportdata.MeasuringPoints;
            this.lbDeviceSerialNumber.Text = reportdata.DeviceSerialNumber;
            this.lbChannel1Info.Text = reportdata.Channel1Info;
            this.lbChannel2Info.Text = reportdata.Channel2Info;
            this.lbChannel3Info.Text = reportdata.Channel3Info;
            this.lbChannel4Info.Text = reportdata.Channel4Info;
            this.lbChannelMinInfo.Text = reportdata.ChannelMinInfo;
            this.lbChannelMaxInfo.Text = reportdata.ChannelMaxInfo;
            this.lbChannelAverageInfo.Text = reportdata.ChannelAverageInfo;
            this.lbChannel1MinInfo.Text = reportdata.Channel1MinInfo;
            this.lbChannel1MaxInfo.Text = reportdata.Channel1MaxInfo;
            this.lbChannel1AverageInfo.Text = reportdata.Channel1AverageInfo;
            this.lbChannel2MinInfo.Text = reportdata.Channel2MinInfo;
            this.lbChannel2MaxInfo.Text = reportdata.Channel2MaxInfo;
            this.lbChannel2AverageInfo.Text = reportdata.Channel2AverageInfo;
            this.lbChannel3MinInfo.Text = reportdata.Channel3MinInfo;
            this.lbChannel3MaxInfo.Text = reportdata.Channel3MaxInfo;
            this.lbChannel3AverageInfo.Text = reportdata.Channel3AverageInfo;
            this.lbChannel4MinInfo.Text = reportdata.Channel4MinInfo;
            this.lbChannel4MaxInfo.Text = reportdata.Channel4MaxInfo;
            this.lbChannel4AverageInfo.Text = reportdata.Channel4AverageInfo;
            this.lbDateCreated.Text = reportdata.DateCreated;

            // Caption texts come from the data object, so the design-time names never reach the
            // printout once this runs.
            this.headerCellID.Text = reportdata.HeaderCellID;
            this.headerCellDate.Text = reportdata.HeaderCellDate;
            this.headerCellTime.Text = reportdata.HeaderCellTime;
            this.headerCellChannel1.Text = reportdata.HeaderCellChannel1;
            this.headerCellChannel2.Text = reportdata.HeaderCellChannel2;
            this.headerCellChannel3.Text = reportdata.HeaderCellChannel3;
            this.headerCellChannel4.Text = reportdata.HeaderCellChannel4;
            this.headerCellChannel1Value.Text = reportdata.Channel1ValueHeader;
            this.headerCellChannel1Diff.Text = reportdata.Channel1DiffHeader;
            this.headerCellChannel2Value.Text = reportdata.Channel2ValueHeader;
            this.headerCellChannel2Diff.Text = reportdata.Channel2DiffHeader;
            this.headerCellChannel3Value.Text = reportdata.Channel3ValueHeader;
            this.headerCellChannel3Diff.Text = reportdata.Channel3DiffHeader;
            this.headerCellChannel4Value.Text = reportdata.Channel4ValueHeader;
            this.headerCellChannel4Diff.Text = reportdata.Channel4DiffHeader;
            #endregion

            #region CELLS
            // The string arguments are property names on the AlarmData items and must match them
            // exactly.
            this.cellID.DataBindings.Add("Text", reportdata.AlarmData, "ID");
            // Date feeds two cells: {0:d} gives the short date here, and {0:T} gives the long time
            // in cellTime.
            this.cellDate.DataBindings.Add("Text", reportdata.AlarmData, "Date", "{0:d}");
            this.cellTime.DataBindings.Add("Text", reportdata.AlarmData, "Date", "{0:T}");

            string format;

            // A disabled channel gets no binding. Its cells are hidden and collapsed in the resize
            // step below.
            if (reportdata.Channel1Enabled)
            {
                // Appends the precision to an N format. Precision 2 gives "{0:N02}", so 1234.5
                // prints as "1,234.50" in an English culture. Precision 0 gives "{0:N00}", which
                // prints no decimals.
                format = "{0:N0" + reportdata.Channel1Precision.ToString() + "}";
                this.cellChannel1Value.DataBindings.Add("Text", reportdata.AlarmData, "Channel1Value", format);
                // The deviation uses the value's format, so its text stays parseable for
                // cellChannelDiff_TextChanged.
                this.cellChannel1Diff.DataBindings.Add("Text", reportdata.AlarmData, "Channel1DeviationFromLimit", format);
            }
            if (reportdata.Channel2Enabled)
            {
                format = "{0:N0" + reportdata.Channel2Precision.ToString() + "}";
                this.cellChannel2Value.DataBindings.Add("Text", reportdata.AlarmData, "Channel2Value", format);
                this.cellChannel2Diff.DataBindings.Add("Text", reportdata.AlarmData, "Channel2DeviationFromLimit", format);
            }
            if (reportdata.Channel3Enabled)
            {
                format = "{0:N0" + reportdata.Channel3Precision.ToString() + "}";
                this.cellChannel3Value.DataBindings.Add("Text", reportdata.AlarmData, "Channel3Value", format);
                this.cellChannel3Diff.DataBindings.Add("Text", reportdata.AlarmData, "Channel3DeviationFromLimit", format);
            }
            if (reportdata.Channel4Enabled)
            {
                format = "{0:N0" + reportdata.Channel4Precision.ToString() + "}";
                this.cellChannel4Value.DataBindings.Add("Text", reportdata.AlarmData, "Channel4Value", format);
                this.cellChannel4Diff.DataBindings.Add("Text", reportdata.AlarmData, "Channel4DeviationFromLimit", format);
            }
            #endregion

            #region RESIZE
            float cellDateWidth = cellDate.WidthF;
            float cellTimeWidth = cellTime.WidthF;
            float cellIDWidth = cellID.WidthF;

            // All three tables are put into initialization so that the width changes below are
            // applied together before the tables lay out their cells again. They are ended in
            // reverse order.
            xrTable1.BeginInit();
            xrTable2.BeginInit();
            xrTable3.BeginInit();

            // Each disabled channel hides and zeroes five cells: its two detail cells, its
            // spanning caption in xrTable2, and its two sub-captions in xrTable3. Changing only
            // one table would shift the columns out of line with the others.
            if (!reportdata.Channel1Enabled)
            {
                this.cellChannel1Value.Visible = false;
                this.cellChannel1Value.WidthF = 0;
                this.cellChannel1Diff.Visible = false;
                this.cellChannel1Diff.WidthF = 0;
                this.headerCellChannel1.Visible = false;
                this.headerCellChannel1.WidthF = 0;
                this.headerCellChannel1Value.Visible = false;
                this.headerCellChannel1Value.WidthF = 0;
                this.headerCellChannel1Diff.Visible = false;
                this.headerCellChannel1Diff.WidthF = 0;
            }
            if (!reportdata.Channel2Enabled)
            {
                this.cellChannel2Value.Visible = false;
                this.cellChannel2Value.WidthF = 0;
                this.cellChannel2Diff.Visible = false;
                this.cellChannel2Diff.WidthF = 0;
                this.headerCellChannel2.Visible = false;
                this.headerCellChannel2.WidthF = 0;
                this.headerCellChannel2Value.Visible = false;
                this.headerCellChannel2Value.WidthF = 0;
                this.headerCellChannel2Diff.Visible = false;
                this.headerCellChannel2Diff.WidthF = 0;

            }
            if (!reportdata.Channel3Enabled)
            {
                this.cellChannel3Value.Visible = false;
                this.cellChannel3Value.WidthF = 0;
                this.cellChannel3Diff.Visible = false;
                this.cellChannel3Diff.WidthF = 0;
                this.headerCellChannel3.Visible = false;
                this.headerCellChannel3.WidthF = 0;
                this.headerCellChannel3Value.Visible = false;
                this.headerCellChannel3Value.WidthF = 0;
                this.headerCellChannel3Diff.Visible = false;
                this.headerCellChannel3Diff.WidthF = 0;

            }
            if (!reportdata.Channel4Enabled)
            {
                this.cellChannel4Value.Visible = false;
                this.cellChannel4Value.WidthF = 0;
                this.cellChannel4Diff.Visible = false;
                this.cellChannel4Diff.WidthF = 0;
                this.headerCellChannel4.Visible = false;
                this.headerCellChannel4.WidthF = 0;
                this.headerCellChannel4Value.Visible = false;
                this.headerCellChannel4Value.WidthF = 0;
                this.headerCellChannel4Diff.Visible = false;
                this.headerCellChannel4Diff.WidthF = 0;

            }

            xrTable3.EndInit();
            xrTable2.EndInit();
            xrTable1.EndInit();
            #endregion

        }

        #endregion

        #endregion

        #region PROTECTED
        /// <summary>
        /// base.Dispose runs whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // Removes the handlers added in DoEvents. A new delegate to the same instance
                // method matches the one that was subscribed.
                this.cellChannel1Diff.TextChanged -= new EventHandler(cellChannelDiff_TextChanged);
                this.cellChannel2Diff.TextChanged -= new EventHandler(cellChannelDiff_TextChanged);
                this.cellChannel3Diff.TextChanged -= new EventHandler(cellChannelDiff_TextChanged);
                this.cellChannel4Diff.TextChanged -= new EventHandler(cellChannelDiff_TextChanged);

            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Designer layout. All three tables are 650.0001 wide, and cell widths come from weights
        /// relative to each row's total. xrTable3's weights sum to about 3.0 and xrTable1's to
        /// about 2.054, yet the shares agree: ID is 0.1846/3 and 0.1264/2.054, both about 0.0615,
        /// or 40 units. Date is 0.2769/3 and 0.1896/2.054, both about 0.0923, or 60 units. Each
        /// channel caption in xrTable2 weighs the sum of its pair, for example 0.3000 + 0.2769 =
        /// 0.5769.
        /// </summary>
        private void InitializeComponent() {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellID = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTime = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellChannel1Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellChannel1Diff = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellChannel2Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellChannel2Diff = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellChannel3Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellChannel3Diff = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellChannel4Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellChannel4Diff = new DevExpress.XtraReports.UI.XRTableCell();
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
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel1Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel1Diff = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel2Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel2Diff = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel3Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel3Diff = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel4Value = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel4Diff = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.headerCellID = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellTime = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCellChannel4 = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            this.Detail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Detail.HeightF = 15F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StylePriority.UseFont = false;
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrTable1
            // 
            this.xrTable1.BorderColor = System.Drawing.SystemColors.GrayText;
            this.xrTable1.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
            this.xrTable1.SizeF = new System.Drawing.SizeF(650.0001F, 15F);
            this.xrTable1.StylePriority.UseBorderColor = false;
            this.xrTable1.StylePriority.UseBorders = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellID,
            this.cellDate,
            this.cellTime,
            this.cellChannel1Value,
            this.cellChannel1Diff,
            this.cellChannel2Value,
            this.cellChannel2Diff,
            this.cellChannel3Value,
            this.cellChannel3Diff,
            this.cellChannel4Value,
            this.cellChannel4Diff});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1;
            // 
            // cellID
            // 
            this.cellID.CanGrow = false;
            this.cellID.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.cellID.Name = "cellID";
            this.cellID.StylePriority.UseFont = false;
            this.cellID.StylePriority.UseTextAlignment = false;
            this.cellID.Text = "CellID";
            this.cellID.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellID.Weight = 0.1263905067131234;
            // 
            // cellDate
            // 
            this.cellDate.CanGrow = false;
            this.cellDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.cellDate.Name = "cellDate";
            this.cellDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.cellDate.StylePriority.UseFont = false;
            this.cellDate.StylePriority.UsePadding = false;
            this.cellDate.StylePriority.UseTextAlignment = false;
            this.cellDate.Text = "CellDate";
            this.cellDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellDate.Weight = 0.1895857595170206;
            this.cellDate.WordWrap = false;
            // 
            // cellTime
            // 
            this.cellTime.CanGrow = false;
            this.cellTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.cellTime.Name = "cellTime";
            this.cellTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.cellTime.StylePriority.UseFont = false;
            this.cellTime.StylePriority.UsePadding = false;
            this.cellTime.StylePriority.UseTextAlignment = false;
            this.cellTime.Text = "CellTime";
            this.cellTime.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cellTime.Weight = 0.1895857586535707;
            this.cellTime.WordWrap = false;
            // 
            // cellChannel1Value
            // 
            this.cellChannel1Value.CanGrow = false;
            this.cellChannel1Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.cellChannel1Value.Name = "cellChannel1Value";
            this.cellChannel1Value.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.cellChannel1Value.StylePriority.UseFont = false;
            this.cellChannel1Value.StylePriority.UsePadding = false;
            this.cellChannel1Value.StylePriority.UseTextAlignment = false;
            this.cellChannel1Value.Text = "Value";
            this.cellChannel1Value.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellChannel1Value.Weight = 0.2053846081048477;
            this.cellChannel1Value.WordWrap = false;
            // 
            // cellChannel1Diff
            // 
            this.cellChannel1Diff.CanGrow = false;
            this.cellChannel1Diff.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.cellChannel1Diff.Name = "cellChannel1Diff";
            this.cellChannel1Diff.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.cellChannel1Diff.StylePriority.UseFont = false;
            this.cellChannel1Diff.StylePriority.UsePadding = false;
            this.cellChannel1Diff.StylePriority.UseTextAlignment = false;
            this.cellChannel1Diff.Text = "Diff";
            this.cellChannel1Diff.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellChannel1Diff.Weight = 0.18958571140639968;
            this.cellChannel1Diff.WordWrap = false;
            // 
            // cellChannel2Value
            // 
            this.cellChannel2Value.CanGrow = false;
            this.cellChannel2Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.cellChannel2Value.Name = "cellChannel2Value";
            this.cellChannel2Value.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.cellChannel2Value.StylePriority.UseBorderColor = false;
            this.cellChannel2Value.StylePriority.UseFont = false;
            this.cellChannel2Value.StylePriority.UsePadding = false;
            this.cellChannel2Value.StylePriority.UseTextAlignment = false;
            this.cellChannel2Value.Text = "Value";
            this.cellChannel2Value.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellChannel2Value.Weight = 0.1895857511301997;
            this.cellChannel2Value.WordWrap = false;
            // 
            // cellChannel2Diff
            // 
            this.cellChannel2Diff.CanGrow = false;
            this.cellChannel2Diff.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.cellChannel2Diff.Name = "cellChannel2Diff";
            this.cellChannel2Diff.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.cellChannel2Diff.StylePriority.UseFont = false;
            this.cellChannel2Diff.StylePriority.UsePadding = false;
            this.cellChannel2Diff.StylePriority.UseTextAlignment = false;
            this.cellChannel2Diff.Text = "Diff";
            this.cellChannel2Diff.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellChannel2Diff.Weight = 0.20538467571200147;
            this.cellChannel2Diff.WordWrap = false;
            // 
            // cellChannel3Value
            // 
            this.cellChannel3Value.CanGrow = false;
            this.cellChannel3Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.cellChannel3Value.Name = "cellChannel3Value";
            this.cellChannel3Value.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.cellChannel3Value.StylePriority.UseFont = false;
            this.cellChannel3Value.StylePriority.UsePadding = false;
            this.cellChannel3Value.StylePriority.UseTextAlignment = false;
            this.cellChannel3Value.Text = "Value";
            this.cellChannel3Value.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellChannel3Value.Weight = 0.20538457544818212;
            // 
            // cellChannel3Diff
            // 
            this.cellChannel3Diff.CanGrow = false;
            this.cellChannel3Diff.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.cellChannel3Diff.Name = "cellChannel3Diff";
            this.cellChannel3Diff.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.cellChannel3Diff.StylePriority.UseFont = false;
            this.cellChannel3Diff.StylePriority.UsePadding = false;
            this.cellChannel3Diff.StylePriority.UseTextAlignment = false;
            this.cellChannel3Diff.Text = "Diff";
            this.cellChannel3Diff.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellChannel3Diff.Weight = 0.17378685070017214;
            // 
            // cellChannel4Value
            // 
            this.cellChannel4Value.CanGrow = false;
            this.cellChannel4Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.cellChannel4Value.Name = "cellChannel4Value";
            this.cellChannel4Value.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.cellChannel4Value.StylePriority.UseFont = false;
            this.cellChannel4Value.StylePriority.UsePadding = false;
            this.cellChannel4Value.StylePriority.UseTextAlignment = false;
            this.cellChannel4Value.Text = "Value";
            this.cellChannel4Value.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellChannel4Value.Weight = 0.18958595222717708;
            // 
            // cellChannel4Diff
            // 
            this.cellChannel4Diff.CanGrow = false;
            this.cellChannel4Diff.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.cellChannel4Diff.Name = "cellChannel4Diff";
            this.cellChannel4Diff.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.cellChannel4Diff.StylePriority.UseFont = false;
            this.cellChannel4Diff.StylePriority.UsePadding = false;
            this.cellChannel4Diff.StylePriority.UseTextAlignment = false;
            this.cellChannel4Diff.Text = "Diff";
            this.cellChannel4Diff.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cellChannel4Diff.Weight = 0.18958595222717708;
            // 
            // TopMargin
            // 
            this.TopMargin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.StylePriority.UseFont = false;
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.StylePriority.UseFont = false;
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ReportHeader
            // 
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
            this.ReportHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReportHeader.HeightF = 149F;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.StylePriority.UseFont = false;
            // 
            // xrLabel29
            // 
            this.xrLabel29.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.xrLabel29.CanGrow = false;
            this.xrLabel29.LocationFloat = new DevExpress.Utils.PointFloat(200F, 19.99999F);
            this.xrLabel29.Name = "xrLabel29";
            this.xrLabel29.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel29.SizeF = new System.Drawing.SizeF(130F, 19.99999F);
            this.xrLabel29.StylePriority.UseBorders = false;
            // 
            // lbChannel4AverageInfo
            // 
            this.lbChannel4AverageInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel4AverageInfo.CanGrow = false;
            this.lbChannel4AverageInfo.LocationFloat = new DevExpress.Utils.PointFloat(540F, 99.99998F);
            this.lbChannel4AverageInfo.Name = "lbChannel4AverageInfo";
            this.lbChannel4AverageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel4AverageInfo.SizeF = new System.Drawing.SizeF(110.0001F, 20.00001F);
            this.lbChannel4AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel4AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel4AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel4AverageInfo.Text = "Channel4AverageInfo";
            this.lbChannel4AverageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel4AverageInfo.WordWrap = false;
            // 
            // lbChannel3AverageInfo
            // 
            this.lbChannel3AverageInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel3AverageInfo.CanGrow = false;
            this.lbChannel3AverageInfo.LocationFloat = new DevExpress.Utils.PointFloat(540F, 79.99998F);
            this.lbChannel3AverageInfo.Name = "lbChannel3AverageInfo";
            this.lbChannel3AverageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel3AverageInfo.SizeF = new System.Drawing.SizeF(110.0001F, 20.00004F);
            this.lbChannel3AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel3AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel3AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel3AverageInfo.Text = "Channel3AverageInfo";
            this.lbChannel3AverageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel3AverageInfo.WordWrap = false;
            // 
            // lbChannel2AverageInfo
            // 
            this.lbChannel2AverageInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel2AverageInfo.CanGrow = false;
            this.lbChannel2AverageInfo.LocationFloat = new DevExpress.Utils.PointFloat(540F, 60.00001F);
            this.lbChannel2AverageInfo.Name = "lbChannel2AverageInfo";
            this.lbChannel2AverageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel2AverageInfo.SizeF = new System.Drawing.SizeF(110.0001F, 19.99997F);
            this.lbChannel2AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel2AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel2AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel2AverageInfo.Text = "Channel2AverageInfo";
            this.lbChannel2AverageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel2AverageInfo.WordWrap = false;
            // 
            // lbChannel1AverageInfo
            // 
            this.lbChannel1AverageInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel1AverageInfo.CanGrow = false;
            this.lbChannel1AverageInfo.LocationFloat = new DevExpress.Utils.PointFloat(540F, 39.99999F);
            this.lbChannel1AverageInfo.Name = "lbChannel1AverageInfo";
            this.lbChannel1AverageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel1AverageInfo.SizeF = new System.Drawing.SizeF(110.0001F, 20.00002F);
            this.lbChannel1AverageInfo.StylePriority.UseBorders = false;
            this.lbChannel1AverageInfo.StylePriority.UsePadding = false;
            this.lbChannel1AverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel1AverageInfo.Text = "Channel1AverageInfo";
            this.lbChannel1AverageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel1AverageInfo.WordWrap = false;
            // 
            // lbChannel4MaxInfo
            // 
            this.lbChannel4MaxInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel4MaxInfo.CanGrow = false;
            this.lbChannel4MaxInfo.LocationFloat = new DevExpress.Utils.PointFloat(440F, 99.99998F);
            this.lbChannel4MaxInfo.Name = "lbChannel4MaxInfo";
            this.lbChannel4MaxInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel4MaxInfo.SizeF = new System.Drawing.SizeF(100F, 20.00001F);
            this.lbChannel4MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel4MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel4MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel4MaxInfo.Text = "Channel4MaxInfo";
            this.lbChannel4MaxInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel4MaxInfo.WordWrap = false;
            // 
            // lbChannel3MaxInfo
            // 
            this.lbChannel3MaxInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel3MaxInfo.CanGrow = false;
            this.lbChannel3MaxInfo.LocationFloat = new DevExpress.Utils.PointFloat(440F, 79.99998F);
            this.lbChannel3MaxInfo.Name = "lbChannel3MaxInfo";
            this.lbChannel3MaxInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel3MaxInfo.SizeF = new System.Drawing.SizeF(100F, 20.00004F);
            this.lbChannel3MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel3MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel3MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel3MaxInfo.Text = "Channel3MaxInfo";
            this.lbChannel3MaxInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel3MaxInfo.WordWrap = false;
            // 
            // lbChannel2MaxInfo
            // 
            this.lbChannel2MaxInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel2MaxInfo.CanGrow = false;
            this.lbChannel2MaxInfo.LocationFloat = new DevExpress.Utils.PointFloat(440F, 60.00001F);
            this.lbChannel2MaxInfo.Name = "lbChannel2MaxInfo";
            this.lbChannel2MaxInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel2MaxInfo.SizeF = new System.Drawing.SizeF(100F, 19.99997F);
            this.lbChannel2MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel2MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel2MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel2MaxInfo.Text = "Channel2MaxInfo";
            this.lbChannel2MaxInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel2MaxInfo.WordWrap = false;
            // 
            // lbChannel1MaxInfo
            // 
            this.lbChannel1MaxInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel1MaxInfo.CanGrow = false;
            this.lbChannel1MaxInfo.LocationFloat = new DevExpress.Utils.PointFloat(440F, 39.99999F);
            this.lbChannel1MaxInfo.Name = "lbChannel1MaxInfo";
            this.lbChannel1MaxInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel1MaxInfo.SizeF = new System.Drawing.SizeF(100F, 20.00002F);
            this.lbChannel1MaxInfo.StylePriority.UseBorders = false;
            this.lbChannel1MaxInfo.StylePriority.UsePadding = false;
            this.lbChannel1MaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel1MaxInfo.Text = "Channel1MaxInfo";
            this.lbChannel1MaxInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel1MaxInfo.WordWrap = false;
            // 
            // lbChannel4MinInfo
            // 
            this.lbChannel4MinInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel4MinInfo.CanGrow = false;
            this.lbChannel4MinInfo.LocationFloat = new DevExpress.Utils.PointFloat(330F, 99.99998F);
            this.lbChannel4MinInfo.Name = "lbChannel4MinInfo";
            this.lbChannel4MinInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel4MinInfo.SizeF = new System.Drawing.SizeF(110F, 20.00001F);
            this.lbChannel4MinInfo.StylePriority.UseBorders = false;
            this.lbChannel4MinInfo.StylePriority.UsePadding = false;
            this.lbChannel4MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel4MinInfo.Text = "Channel4MinInfo";
            this.lbChannel4MinInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel4MinInfo.WordWrap = false;
            // 
            // lbChannel3MinInfo
            // 
            this.lbChannel3MinInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel3MinInfo.CanGrow = false;
            this.lbChannel3MinInfo.LocationFloat = new DevExpress.Utils.PointFloat(330F, 79.99998F);
            this.lbChannel3MinInfo.Name = "lbChannel3MinInfo";
            this.lbChannel3MinInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel3MinInfo.SizeF = new System.Drawing.SizeF(110F, 20.00004F);
            this.lbChannel3MinInfo.StylePriority.UseBorders = false;
            this.lbChannel3MinInfo.StylePriority.UsePadding = false;
            this.lbChannel3MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel3MinInfo.Text = "Channel3MinInfo";
            this.lbChannel3MinInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel3MinInfo.WordWrap = false;
            // 
            // lbChannel2MinInfo
            // 
            this.lbChannel2MinInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel2MinInfo.CanGrow = false;
            this.lbChannel2MinInfo.LocationFloat = new DevExpress.Utils.PointFloat(330F, 60.00001F);
            this.lbChannel2MinInfo.Name = "lbChannel2MinInfo";
            this.lbChannel2MinInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel2MinInfo.SizeF = new System.Drawing.SizeF(110F, 19.99997F);
            this.lbChannel2MinInfo.StylePriority.UseBorders = false;
            this.lbChannel2MinInfo.StylePriority.UsePadding = false;
            this.lbChannel2MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel2MinInfo.Text = "lbChannel2MinInfo";
            this.lbChannel2MinInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel2MinInfo.WordWrap = false;
            // 
            // lbChannel1MinInfo
            // 
            this.lbChannel1MinInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel1MinInfo.CanGrow = false;
            this.lbChannel1MinInfo.LocationFloat = new DevExpress.Utils.PointFloat(330F, 39.99999F);
            this.lbChannel1MinInfo.Name = "lbChannel1MinInfo";
            this.lbChannel1MinInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannel1MinInfo.SizeF = new System.Drawing.SizeF(110F, 20.00002F);
            this.lbChannel1MinInfo.StylePriority.UseBorders = false;
            this.lbChannel1MinInfo.StylePriority.UsePadding = false;
            this.lbChannel1MinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannel1MinInfo.Text = "Channel1MinInfo";
            this.lbChannel1MinInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannel1MinInfo.WordWrap = false;
            // 
            // lbChannelAverageInfo
            // 
            this.lbChannelAverageInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannelAverageInfo.CanGrow = false;
            this.lbChannelAverageInfo.LocationFloat = new DevExpress.Utils.PointFloat(540F, 19.99999F);
            this.lbChannelAverageInfo.Name = "lbChannelAverageInfo";
            this.lbChannelAverageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannelAverageInfo.SizeF = new System.Drawing.SizeF(110.0001F, 19.99999F);
            this.lbChannelAverageInfo.StylePriority.UseBorders = false;
            this.lbChannelAverageInfo.StylePriority.UsePadding = false;
            this.lbChannelAverageInfo.StylePriority.UseTextAlignment = false;
            this.lbChannelAverageInfo.Text = "ChannelAverageInfo";
            this.lbChannelAverageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannelAverageInfo.WordWrap = false;
            // 
            // lbChannelMaxInfo
            // 
            this.lbChannelMaxInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannelMaxInfo.CanGrow = false;
            this.lbChannelMaxInfo.LocationFloat = new DevExpress.Utils.PointFloat(440F, 19.99999F);
            this.lbChannelMaxInfo.Name = "lbChannelMaxInfo";
            this.lbChannelMaxInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannelMaxInfo.SizeF = new System.Drawing.SizeF(100F, 19.99999F);
            this.lbChannelMaxInfo.StylePriority.UseBorders = false;
            this.lbChannelMaxInfo.StylePriority.UsePadding = false;
            this.lbChannelMaxInfo.StylePriority.UseTextAlignment = false;
            this.lbChannelMaxInfo.Text = "ChannelMaxInfo";
            this.lbChannelMaxInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannelMaxInfo.WordWrap = false;
            // 
            // lbChannelMinInfo
            // 
            this.lbChannelMinInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannelMinInfo.CanGrow = false;
            this.lbChannelMinInfo.LocationFloat = new DevExpress.Utils.PointFloat(330F, 19.99999F);
            this.lbChannelMinInfo.Name = "lbChannelMinInfo";
            this.lbChannelMinInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.lbChannelMinInfo.SizeF = new System.Drawing.SizeF(110F, 19.99999F);
            this.lbChannelMinInfo.StylePriority.UseBorders = false;
            this.lbChannelMinInfo.StylePriority.UsePadding = false;
            this.lbChannelMinInfo.StylePriority.UseTextAlignment = false;
            this.lbChannelMinInfo.Text = "ChannelMinInfo";
            this.lbChannelMinInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.lbChannelMinInfo.WordWrap = false;
            // 
            // lbChannel4Info
            // 
            this.lbChannel4Info.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel4Info.CanGrow = false;
            this.lbChannel4Info.LocationFloat = new DevExpress.Utils.PointFloat(200F, 99.99998F);
            this.lbChannel4Info.Name = "lbChannel4Info";
            this.lbChannel4Info.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel4Info.SizeF = new System.Drawing.SizeF(130F, 20.00001F);
            this.lbChannel4Info.StylePriority.UseBorders = false;
            this.lbChannel4Info.Text = "lbChannel4Info";
            this.lbChannel4Info.WordWrap = false;
            // 
            // lbChannel3Info
            // 
            this.lbChannel3Info.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel3Info.CanGrow = false;
            this.lbChannel3Info.LocationFloat = new DevExpress.Utils.PointFloat(200F, 79.99998F);
            this.lbChannel3Info.Name = "lbChannel3Info";
            this.lbChannel3Info.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel3Info.SizeF = new System.Drawing.SizeF(130F, 20.00004F);
            this.lbChannel3Info.StylePriority.UseBorders = false;
            this.lbChannel3Info.Text = "Channel3Info";
            this.lbChannel3Info.WordWrap = false;
            // 
            // lbChannel2Info
            // 
            this.lbChannel2Info.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel2Info.CanGrow = false;
            this.lbChannel2Info.LocationFloat = new DevExpress.Utils.PointFloat(200F, 60.00001F);
            this.lbChannel2Info.Name = "lbChannel2Info";
            this.lbChannel2Info.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel2Info.SizeF = new System.Drawing.SizeF(130F, 19.99997F);
            this.lbChannel2Info.StylePriority.UseBorders = false;
            this.lbChannel2Info.Text = "Channel2Info";
            this.lbChannel2Info.WordWrap = false;
            // 
            // lbDeviceSerialNumber
            // 
            this.lbDeviceSerialNumber.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lbDeviceSerialNumber.CanGrow = false;
            this.lbDeviceSerialNumber.LocationFloat = new DevExpress.Utils.PointFloat(0F, 99.99998F);
            this.lbDeviceSerialNumber.Name = "lbDeviceSerialNumber";
            this.lbDeviceSerialNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbDeviceSerialNumber.SizeF = new System.Drawing.SizeF(200F, 20.00001F);
            this.lbDeviceSerialNumber.StylePriority.UseBorders = false;
            this.lbDeviceSerialNumber.Text = "DeviceSerialNumber";
            // 
            // lbChannel1Info
            // 
            this.lbChannel1Info.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbChannel1Info.CanGrow = false;
            this.lbChannel1Info.LocationFloat = new DevExpress.Utils.PointFloat(200F, 39.99999F);
            this.lbChannel1Info.Name = "lbChannel1Info";
            this.lbChannel1Info.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannel1Info.SizeF = new System.Drawing.SizeF(130F, 20.00002F);
            this.lbChannel1Info.StylePriority.UseBorders = false;
            this.lbChannel1Info.Text = "Channel1Info";
            this.lbChannel1Info.WordWrap = false;
            // 
            // lbMeasuringPoints
            // 
            this.lbMeasuringPoints.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lbMeasuringPoints.CanGrow = false;
            this.lbMeasuringPoints.LocationFloat = new DevExpress.Utils.PointFloat(0F, 79.99998F);
            this.lbMeasuringPoints.Name = "lbMeasuringPoints";
            this.lbMeasuringPoints.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbMeasuringPoints.SizeF = new System.Drawing.SizeF(200F, 20.00004F);
            this.lbMeasuringPoints.StylePriority.UseBorders = false;
            this.lbMeasuringPoints.Text = "MeasuringPoints";
            this.lbMeasuringPoints.WordWrap = false;
            // 
            // lbChannelsInfo
            // 
            this.lbChannelsInfo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lbChannelsInfo.CanGrow = false;
            this.lbChannelsInfo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 60.00001F);
            this.lbChannelsInfo.Name = "lbChannelsInfo";
            this.lbChannelsInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbChannelsInfo.SizeF = new System.Drawing.SizeF(200F, 19.99997F);
            this.lbChannelsInfo.StylePriority.UseBorders = false;
            this.lbChannelsInfo.Text = "ChannelsInfo";
            this.lbChannelsInfo.WordWrap = false;
            // 
            // lbEndTime
            // 
            this.lbEndTime.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lbEndTime.CanGrow = false;
            this.lbEndTime.LocationFloat = new DevExpress.Utils.PointFloat(0F, 39.99999F);
            this.lbEndTime.Name = "lbEndTime";
            this.lbEndTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbEndTime.SizeF = new System.Drawing.SizeF(200F, 20.00002F);
            this.lbEndTime.StylePriority.UseBorders = false;
            this.lbEndTime.Text = "EndTime";
            this.lbEndTime.WordWrap = false;
            // 
            // lbStartTime
            // 
            this.lbStartTime.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lbStartTime.CanGrow = false;
            this.lbStartTime.LocationFloat = new DevExpress.Utils.PointFloat(0F, 19.99999F);
            this.lbStartTime.Multiline = true;
            this.lbStartTime.Name = "lbStartTime";
            this.lbStartTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbStartTime.SizeF = new System.Drawing.SizeF(200F, 19.99999F);
            this.lbStartTime.StylePriority.UseBorders = false;
            this.lbStartTime.Text = "StartTime";
            this.lbStartTime.WordWrap = false;
            // 
            // lbPage
            // 
            this.lbPage.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right)));
            this.lbPage.CanGrow = false;
            this.lbPage.LocationFloat = new DevExpress.Utils.PointFloat(540F, 0F);
            this.lbPage.Name = "lbPage";
            this.lbPage.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbPage.SizeF = new System.Drawing.SizeF(49.99982F, 19.99999F);
            this.lbPage.StylePriority.UseBorders = false;
            this.lbPage.Text = "Page";
            this.lbPage.WordWrap = false;
            // 
            // lbActualDate
            // 
            this.lbActualDate.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lbActualDate.CanGrow = false;
            this.lbActualDate.LocationFloat = new DevExpress.Utils.PointFloat(370F, 0F);
            this.lbActualDate.Name = "lbActualDate";
            this.lbActualDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbActualDate.SizeF = new System.Drawing.SizeF(170F, 19.99999F);
            this.lbActualDate.StylePriority.UseBorders = false;
            this.lbActualDate.Text = "ActualDate";
            this.lbActualDate.WordWrap = false;
            // 
            // lbConditions
            // 
            this.lbConditions.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.lbConditions.CanGrow = false;
            this.lbConditions.LocationFloat = new DevExpress.Utils.PointFloat(200F, 0F);
            this.lbConditions.Name = "lbConditions";
            this.lbConditions.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbConditions.SizeF = new System.Drawing.SizeF(170F, 19.99999F);
            this.lbConditions.StylePriority.UseBorders = false;
            this.lbConditions.Text = "Conditions";
            this.lbConditions.WordWrap = false;
            // 
            // lbDeviceName
            // 
            this.lbDeviceName.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)));
            this.lbDeviceName.CanGrow = false;
            this.lbDeviceName.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lbDeviceName.Name = "lbDeviceName";
            this.lbDeviceName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbDeviceName.SizeF = new System.Drawing.SizeF(200F, 19.99999F);
            this.lbDeviceName.StylePriority.UseBorders = false;
            this.lbDeviceName.Text = "DeviceName";
            this.lbDeviceName.WordWrap = false;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(590F, 0F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(59.99988F, 20F);
            this.xrPageInfo1.StylePriority.UseBorders = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrPageInfo1.WordWrap = false;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lbPage1,
            this.xrPageInfo2,
            this.lbDateCreated,
            this.xrLine1});
            this.PageHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.PageHeader.HeightF = 75F;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.PrintOn = DevExpress.XtraReports.UI.PrintOnPages.NotWithReportHeader;
            this.PageHeader.StylePriority.UseFont = false;
            // 
            // lbPage1
            // 
            this.lbPage1.CanShrink = true;
            this.lbPage1.LocationFloat = new DevExpress.Utils.PointFloat(545.0001F, 5.960464E-05F);
            this.lbPage1.Name = "lbPage1";
            this.lbPage1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbPage1.SizeF = new System.Drawing.SizeF(49.99994F, 20F);
            this.lbPage1.Text = "Page";
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(595F, 5.960464E-05F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.SizeF = new System.Drawing.SizeF(55F, 19.99996F);
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lbDateCreated
            // 
            this.lbDateCreated.LocationFloat = new DevExpress.Utils.PointFloat(395F, 24.99999F);
            this.lbDateCreated.Name = "lbDateCreated";
            this.lbDateCreated.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbDateCreated.SizeF = new System.Drawing.SizeF(254.9999F, 20F);
            this.lbDateCreated.StylePriority.UseTextAlignment = false;
            this.lbDateCreated.Text = "DateCreated";
            this.lbDateCreated.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLine1
            // 
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new System.Drawing.SizeF(650F, 5F);
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable3,
            this.xrTable2});
            this.GroupHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupHeader1.HeightF = 44.99999F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatEveryPage = true;
            this.GroupHeader1.StylePriority.UseFont = false;
            // 
            // xrTable3
            // 
            this.xrTable3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 24.99999F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3});
            this.xrTable3.SizeF = new System.Drawing.SizeF(650.0001F, 20F);
            this.xrTable3.StylePriority.UseBorders = false;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell3,
            this.xrTableCell1,
            this.xrTableCell2,
            this.headerCellChannel1Value,
            this.headerCellChannel1Diff,
            this.headerCellChannel2Value,
            this.headerCellChannel2Diff,
            this.headerCellChannel3Value,
            this.headerCellChannel3Diff,
            this.headerCellChannel4Value,
            this.headerCellChannel4Diff});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.CanGrow = false;
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell3.Weight = 0.18461535509098717;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.CanGrow = false;
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UsePadding = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;
            this.xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell1.Weight = 0.27692303006325375;
            this.xrTableCell1.WordWrap = false;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.CanGrow = false;
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 0.2769230308758453;
            this.xrTableCell2.WordWrap = false;
            // 
            // headerCellChannel1Value
            // 
            this.headerCellChannel1Value.CanGrow = false;
            this.headerCellChannel1Value.Name = "headerCellChannel1Value";
            this.headerCellChannel1Value.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel1Value.StylePriority.UsePadding = false;
            this.headerCellChannel1Value.StylePriority.UseTextAlignment = false;
            this.headerCellChannel1Value.Text = "Value";
            this.headerCellChannel1Value.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel1Value.Weight = 0.30000000216692263;
            this.headerCellChannel1Value.WordWrap = false;
            // 
            // headerCellChannel1Diff
            // 
            this.headerCellChannel1Diff.CanGrow = false;
            this.headerCellChannel1Diff.Name = "headerCellChannel1Diff";
            this.headerCellChannel1Diff.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel1Diff.StylePriority.UsePadding = false;
            this.headerCellChannel1Diff.StylePriority.UseTextAlignment = false;
            this.headerCellChannel1Diff.Text = "Diff";
            this.headerCellChannel1Diff.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel1Diff.Weight = 0.2769229404066136;
            this.headerCellChannel1Diff.WordWrap = false;
            // 
            // headerCellChannel2Value
            // 
            this.headerCellChannel2Value.CanGrow = false;
            this.headerCellChannel2Value.Name = "headerCellChannel2Value";
            this.headerCellChannel2Value.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel2Value.StylePriority.UsePadding = false;
            this.headerCellChannel2Value.StylePriority.UseTextAlignment = false;
            this.headerCellChannel2Value.Text = "Value";
            this.headerCellChannel2Value.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel2Value.Weight = 0.2769230308758519;
            this.headerCellChannel2Value.WordWrap = false;
            // 
            // headerCellChannel2Diff
            // 
            this.headerCellChannel2Diff.CanGrow = false;
            this.headerCellChannel2Diff.Name = "headerCellChannel2Diff";
            this.headerCellChannel2Diff.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel2Diff.StylePriority.UsePadding = false;
            this.headerCellChannel2Diff.StylePriority.UseTextAlignment = false;
            this.headerCellChannel2Diff.Text = "Diff";
            this.headerCellChannel2Diff.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel2Diff.Weight = 0.30000008640626247;
            this.headerCellChannel2Diff.WordWrap = false;
            // 
            // headerCellChannel3Value
            // 
            this.headerCellChannel3Value.CanGrow = false;
            this.headerCellChannel3Value.Name = "headerCellChannel3Value";
            this.headerCellChannel3Value.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel3Value.StylePriority.UsePadding = false;
            this.headerCellChannel3Value.StylePriority.UseTextAlignment = false;
            this.headerCellChannel3Value.Text = "Value";
            this.headerCellChannel3Value.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel3Value.Weight = 0.2999999446078974;
            // 
            // headerCellChannel3Diff
            // 
            this.headerCellChannel3Diff.CanGrow = false;
            this.headerCellChannel3Diff.Name = "headerCellChannel3Diff";
            this.headerCellChannel3Diff.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel3Diff.StylePriority.UsePadding = false;
            this.headerCellChannel3Diff.StylePriority.UseTextAlignment = false;
            this.headerCellChannel3Diff.Text = "Diff";
            this.headerCellChannel3Diff.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel3Diff.Weight = 0.2538459657974145;
            // 
            // headerCellChannel4Value
            // 
            this.headerCellChannel4Value.CanGrow = false;
            this.headerCellChannel4Value.Name = "headerCellChannel4Value";
            this.headerCellChannel4Value.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel4Value.StylePriority.UsePadding = false;
            this.headerCellChannel4Value.StylePriority.UseTextAlignment = false;
            this.headerCellChannel4Value.Text = "Value";
            this.headerCellChannel4Value.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel4Value.Weight = 0.2769233068544757;
            // 
            // headerCellChannel4Diff
            // 
            this.headerCellChannel4Diff.CanGrow = false;
            this.headerCellChannel4Diff.Name = "headerCellChannel4Diff";
            this.headerCellChannel4Diff.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel4Diff.StylePriority.UsePadding = false;
            this.headerCellChannel4Diff.StylePriority.UseTextAlignment = false;
            this.headerCellChannel4Diff.Text = "Diff";
            this.headerCellChannel4Diff.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel4Diff.Weight = 0.2769233068544757;
            // 
            // xrTable2
            // 
            this.xrTable2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 5.000008F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
            this.xrTable2.SizeF = new System.Drawing.SizeF(650.0001F, 20F);
            this.xrTable2.StylePriority.UseBorders = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.headerCellID,
            this.headerCellDate,
            this.headerCellTime,
            this.headerCellChannel1,
            this.headerCellChannel2,
            this.headerCellChannel3,
            this.headerCellChannel4});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1;
            // 
            // headerCellID
            // 
            this.headerCellID.CanGrow = false;
            this.headerCellID.Name = "headerCellID";
            this.headerCellID.StylePriority.UseTextAlignment = false;
            this.headerCellID.Text = "HeaderCellID";
            this.headerCellID.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerCellID.Weight = 0.18461535509098717;
            // 
            // headerCellDate
            // 
            this.headerCellDate.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.headerCellDate.CanGrow = false;
            this.headerCellDate.Name = "headerCellDate";
            this.headerCellDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.headerCellDate.StylePriority.UseBorders = false;
            this.headerCellDate.StylePriority.UsePadding = false;
            this.headerCellDate.StylePriority.UseTextAlignment = false;
            this.headerCellDate.Text = "HeaderCellDate";
            this.headerCellDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerCellDate.Weight = 0.27692303006325375;
            this.headerCellDate.WordWrap = false;
            // 
            // headerCellTime
            // 
            this.headerCellTime.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.headerCellTime.CanGrow = false;
            this.headerCellTime.Name = "headerCellTime";
            this.headerCellTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.headerCellTime.StylePriority.UseBorders = false;
            this.headerCellTime.StylePriority.UsePadding = false;
            this.headerCellTime.StylePriority.UseTextAlignment = false;
            this.headerCellTime.Text = "HeaderCellTime";
            this.headerCellTime.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerCellTime.Weight = 0.2769230308758453;
            this.headerCellTime.WordWrap = false;
            // 
            // headerCellChannel1
            // 
            this.headerCellChannel1.CanGrow = false;
            this.headerCellChannel1.Name = "headerCellChannel1";
            this.headerCellChannel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel1.StylePriority.UsePadding = false;
            this.headerCellChannel1.StylePriority.UseTextAlignment = false;
            this.headerCellChannel1.Text = "HeaderCellChannel1";
            this.headerCellChannel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel1.Weight = 0.5769230975088894;
            this.headerCellChannel1.WordWrap = false;
            // 
            // headerCellChannel2
            // 
            this.headerCellChannel2.CanGrow = false;
            this.headerCellChannel2.Name = "headerCellChannel2";
            this.headerCellChannel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel2.StylePriority.UsePadding = false;
            this.headerCellChannel2.StylePriority.UseTextAlignment = false;
            this.headerCellChannel2.Text = "HeaderCellChannel2";
            this.headerCellChannel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel2.Weight = 0.5769229544916471;
            this.headerCellChannel2.WordWrap = false;
            // 
            // headerCellChannel3
            // 
            this.headerCellChannel3.CanShrink = true;
            this.headerCellChannel3.Name = "headerCellChannel3";
            this.headerCellChannel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel3.StylePriority.UsePadding = false;
            this.headerCellChannel3.StylePriority.UseTextAlignment = false;
            this.headerCellChannel3.Text = "HeaderCellChannel3";
            this.headerCellChannel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel3.Weight = 0.5538459149423174;
            this.headerCellChannel3.WordWrap = false;
            // 
            // headerCellChannel4
            // 
            this.headerCellChannel4.CanGrow = false;
            this.headerCellChannel4.Name = "headerCellChannel4";
            this.headerCellChannel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            this.headerCellChannel4.StylePriority.UsePadding = false;
            this.headerCellChannel4.StylePriority.UseTextAlignment = false;
            this.headerCellChannel4.Text = "HeaderCellChannel4";
            this.headerCellChannel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCellChannel4.Weight = 0.55384661702706;
            this.headerCellChannel4.WordWrap = false;
            // 
            // ReportAlarm
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.PageHeader,
            this.GroupHeader1});
            this.Margins = new System.Drawing.Printing.Margins(100, 99, 100, 100);
            this.SnapGridSize = 5F;
            this.SnappingMode = DevExpress.XtraReports.UI.SnappingMode.SnapLines;
            this.Version = "10.1";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
