/*
 * Fills an alarm report layout from a ReportAlarmData object and colours the deviation cells as
 * rows print. The constructor builds the layout and then subscribes the four deviation cells to
 * one TextChanged handler. CreateDataBindings must be called once the report exists. It writes
 * fixed header texts, binds the detail row to the AlarmData records, and hides the columns of any
 * disabled channel. Dispose removes the handler subscriptions again.
 */
using System;



using System.Drawing;

using System.Drawing.Drawing2D;



using DevExpress.XtraReports.UI;



using Obbera.Page.Reports;



namespace Obbera.Page

{
    /// <summary>

    /// 记录报表(中文)

    /// </summary>

    public partial class ReportAlarmCn : XtraReport, IObberaReport, IDisposable

    {

        /// <summary>
        /// InitializeComponent must run before DoEvents, because the cell fields DoEvents
        /// subscribes to are null until the layout is built.
        /// </summary>
        public ReportAlarmCn()

        {

            InitializeComponent();

            DoEvents();

        }

        /// <summary>

        /// 进行事件处理

        /// </summary>

        public void DoEvents()

        {

            //超出范围的字体显示颜色

            this.cellChannel1Diff.TextChanged += new System.EventHandler(cellChannelDiff_TextChanged);

            this.cellChannel2Diff.TextChanged += new System.EventHandler(cellChannelDiff_TextChanged);

            this.cellChannel3Diff.TextChanged += new System.EventHandler(cellChannelDiff_TextChanged);

            this.cellChannel4Diff.TextChanged += new System.EventHandler(cellChannelDiff_TextChanged);

        }



        /// <summary>
        /// Recolours a deviation cell from the text it now shows. A positive number prints red,
        /// zero or a negative number prints blue, and text that does not parse prints black. For
        /// example "1.25" gives red, "-0.50" gives blue and "" gives black. double.TryParse uses
        /// the current culture and allows thousands separators, so text produced by the N format in
        /// the same culture parses back.
        /// </summary>
        void cellChannelDiff_TextChanged(object sender, EventArgs e)

        {

            // The cast holds because this handler is only attached to the four XRTableCell
            // deviation cells in DoEvents.
            XRTableCell control = (XRTableCell)sender;

            double val;

            if (double.TryParse(control.Text, out val))

            {

                if (val > 0)

                {

                    control.ForeColor = System.Drawing.Color.Red;

                }

                else

                {

                    control.ForeColor = System.Drawing.Color.Blue;

                }

            }

            else

            {

                control.ForeColor = System.Drawing.Color.Black;

            }

        }
        /// <summary>

        /// 数据绑定

        /// </summary>

        public void CreateDataBindings(ReportData rdata)

        {

            // The cast throws InvalidCastException if the caller passes any other ReportData type.
            ReportAlarmData ardata = (ReportAlarmData)rdata;

            // With the record collection as DataSource, the Detail band prints once per alarm
            // record.
            this.DataSource = ardata.AlarmData;

            float tableWidth = xrTable1.WidthF;



            this.lbDeviceName.Text = ardata.DeviceName;



            this.lbConditions.Text = ardata.Conditions;

            // The "G" format gives the current culture's short date plus long time. It is taken
            // when bindings are created, not when the report is printed.
            this.lbActualDate.Text = System.DateTime.Now.ToString("G");

            this.lbPage.Text = ardata.Page;

            // The page text is set on both headers: lbPage sits in the report header and lbPage1
            // in the page header.
            this.lbPage1.Text = ardata.Page;



            this.lbStartTime.Text = ardata.StartTime;

            this.lbEndTime.Text = ardata.EndTime;



            this.lbChannelsInfo.Text = ardata.ChannelsInfo;

            this.lbMeasuringPoints.Text = ardata.MeasuringPoints;

            this.lbDeviceSerialNumber.Text = ardata.DeviceSerialNumber;

            this.lbChannel1Info.Text = ardata.Channel1Info;

            this.lbChannel2Info.Text = ardata.Channel2Info;

            this.lbChannel3Info.Text = ardata.Channel3Info;

            this.lbChannel4Info.Text = ardata.Channel4Info;

            this.lbChannelMinInfo.Text = ardata.ChannelMinInfo;

            this.lbChannelMaxInfo.Text = ardata.ChannelMaxInfo;

            this.lbChannelAverageInfo.Text = ardata.ChannelAverageInfo;

            this.lbChannel1MinInfo.Text = ardata.Channel1MinInfo;

            this.lbChannel1MaxInfo.Text = ardata.Channel1MaxInfo;

            this.lbChannel1AverageInfo.Text = ardata.Channel1AverageInfo;

            this.lbChannel2MinInfo.Text = ardata.Channel2MinInfo;

            this.lbChannel2MaxInfo.Text = ardata.Channel2MaxInfo;

            this.lbChannel2AverageInfo.Text = ardata.Channel2AverageInfo;

            this.lbChannel3MinInfo.Text = ardata.Channel3MinInfo;

            this.lbChannel3MaxInfo.Text = ardata.Channel3MaxInfo;

            this.lbChannel3AverageInfo.Text = ardata.Channel3AverageInfo;

            this.lbChannel4MinInfo.Text = ardata.Channel4MinInfo;

            this.lbChannel4MaxInfo.Text = ardata.Channel4MaxInfo;

            this.lbChannel4AverageInfo.Text = ardata.Channel4AverageInfo;



            this.lbDateCreated.Text = ardata.DateCreated;



            this.headerCellID.Text = ardata.HeaderCellID;

            this.headerCellDate.Text = ardata.HeaderCellDate;

            this.headerCellTime.Text = ardata.HeaderCellTime;

            this.headerCellChannel1.Text = ardata.HeaderCellChannel1;

            this.headerCellChannel2.Text = ardata.HeaderCellChannel2;

            this.headerCellChannel3.Text = ardata.HeaderCellChannel3;

            this.headerCellChannel4.Text = ardata.HeaderCellChannel4;





            this.headerCellChannel1Value.Text = ardata.Channel1ValueHeader;

            this.headerCellChannel1Diff.Text = ardata.Channel1DiffHeader;

            this.headerCellChannel2Value.Text = ardata.Channel2ValueHeader;

            this.headerCellChannel2Diff.Text = ardata.Channel2DiffHeader;

            this.headerCellChannel3Value.Text = ardata.Channel3ValueHeader;

            this.headerCellChannel3Diff.Text = ardata.Channel3DiffHeader;

            this.headerCellChannel4Value.Text = ardata.Channel4ValueHeader;

            this.headerCellChannel4Diff.Text = ardata.Channel4DiffHeader;



            // Each binding reads the named property from the current AlarmData record when the row
            // prints.
            this.cellID.DataBindings.Add("Text", ardata.AlarmData, "ID");

            // The same Date property feeds two cells: "{0:d}" prints only the short date and
            // "{0:T}" only the long time. A record at 14:05:30 on 3 March thus shows the date in
            // one column and "14:05:30" in the next, in current-culture form.
            this.cellDate.DataBindings.Add("Text", ardata.AlarmData, "Date", "{0:d}");

            this.cellTime.DataBindings.Add("Text", ardata.AlarmData, "Date", "{0:T}");

            string cellFormat;

            if (ardata.Channel1Enabled)

            {

                // The precision is appended after "N0", so a precision of 2 builds "{0:N02}",
                // which formats 1234.5 as "1,234.50" in an English culture. The deviation cell
                // reuses this format, so the value and its deviation always show the same number
                // of decimals.
                cellFormat = "{0:N0" + ardata.Channel1Precision.ToString() + "}";

                this.cellChannel1Value.DataBindings.Add("Text", ardata.AlarmData, "Channel1Value", cellFormat);

                this.cellChannel1Diff.DataBindings.Add("Text", ardata.AlarmData, "Channel1DeviationFromLimit", cellFormat);

            }



            if (ardata.Channel2Enabled)

            {

                cellFormat = "{0:N0" + ardata.Channel2Precision.ToString() + "}";

                this.cellChannel2Value.DataBindings.Add("Text", ardata.AlarmData, "Channel2Value", cellFormat);

                this.cellChannel2Diff.DataBindings.Add("Text", ardata.AlarmData, "Channel2DeviationFromLimit", cellFormat);

            }



            if (ardata.Channel3Enabled)

            {

                cellFormat = "{0:N0" + ardata.Channel3Precision.ToString() + "}";

                this.cellChannel3Value.DataBindings.Add("Text", ardata.AlarmData, "Channel3Value", cellFormat);

                this.cellChannel3Diff.DataBindings.Add("Text", ardata.AlarmData, "Channel3DeviationFromLimit", cellFormat);

            }



            if (ardata.Channel4Enabled)

            {

                cellFormat = "{0:N0" + ardata.Channel4Precision.ToString() + "}";

                this.cellChannel4Value.DataBindings.Add("Text", ardata.AlarmData, "Channel4Value", cellFormat);

                this.cellChannel4Diff.DataBindings.Add("Text", ardata.AlarmData, "Channel4DeviationFromLimit", cellFormat);

            }



            float dateCellWidth = this.cellDate.WidthF;

            float timeCellWidth = this.cellTime.WidthF;

            float idCellWidth = this.cellID.WidthF;

            // Suspends layout of the detail table and both header tables while several cell widths
            // change, so each table is recalculated once at EndInit.
            this.xrTable1.BeginInit();

            this.xrTable2.BeginInit();

            this.xrTable3.BeginInit();

            // A disabled channel got no bindings above and would print its designer placeholder
            // text. Hiding it and setting width 0 removes the column from the detail row and from
            // both header rows, keeping them aligned.
            if (!ardata.Channel1Enabled)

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

            if (!ardata.Channel2Enabled)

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

            if (!ardata.Channel3Enabled)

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

            if (!ardata.Channel4Enabled)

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



            // The tables are ended in the reverse order of BeginInit.
            this.xrTable3.EndInit();

            this.xrTable2.EndInit();

            this.xrTable1.EndInit();

        }



        /// <summary>
        /// Unsubscribing with a new delegate works because delegates compare equal by target and
        /// method. It only happens when disposing is true and components is not null.
        /// </summary>
        protected override void Dispose(bool disposing)

        {

            if (disposing && (components != null))

            {

                components.Dispose();

                // remove subscription

                this.cellChannel1Diff.TextChanged -= new System.EventHandler(cellChannelDiff_TextChanged);

                this.cellChannel2Diff.TextChanged -= new System.EventHandler(cellChannelDiff_TextChanged);

                this.cellChannel3Diff.TextChanged -= new System.EventHandler(cellChannelDiff_TextChanged);

                this.cellChannel4Diff.TextChanged -= new System.EventHandler(cellChannelDiff_TextChanged);

            }

            // The base report is disposed whether or not the managed branch ran.
            base.Dispose(disposing);

        }

    }

}
