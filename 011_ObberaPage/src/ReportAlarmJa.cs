/*
 * Fills and shapes an alarm report: CreateDataBindings takes a ReportData, casts it to
 * ReportAlarmData, copies its header strings into fixed labels, binds the detail row cells to
 * fields of AlarmData and collapses the columns of every disabled channel. The constructor builds
 * the layout and then hooks one shared TextChanged handler onto the four deviation cells, so each
 * printed deviation is coloured by its sign. CreateDataBindings is where the data source is set,
 * so it has to run before the report is generated.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;

namespace Obbera.Page
{
    // doDER reportu pro alarmy je trochu jiný, proto i zvláštní třída
    public partial class ReportAlarmJa : DevExpress.XtraReports.UI.XtraReport, Reports.IObberaReport
    {
        public ReportAlarmJa()
        {
            InitializeComponent();
            // The handlers are attached only after InitializeComponent, because the cells are
            // created there; called earlier, the cell fields would still be null and this would
            // throw.
            this.DoEvents();
        }

        /// <summary>
        /// Public, so a second call attaches the handler a second time; the handler then runs twice
        /// per change but sets the same colour.
        /// </summary>
        public void DoEvents()
        {
            cellChannel1Diff.TextChanged += new System.EventHandler(this.cellChannelDiff_TextChanged);
            cellChannel2Diff.TextChanged += new System.EventHandler(this.cellChannelDiff_TextChanged);
            cellChannel3Diff.TextChanged += new System.EventHandler(this.cellChannelDiff_TextChanged);
            cellChannel4Diff.TextChanged += new System.EventHandler(this.cellChannelDiff_TextChanged);
        }

        /// <summary>
        /// One handler serves all four deviation cells, and the sender tells which cell changed. A
        /// value above zero turns red, zero or below turns blue, and text that does not parse turns
        /// black. Examples: "1.5" gives red, "-0.30" gives blue, and the designer placeholder
        /// "Diff" or an empty string gives black.
        /// </summary>
        private void cellChannelDiff_TextChanged(object sender, System.EventArgs e)
        {
            DevExpress.XtraReports.UI.XRTableCell c = (DevExpress.XtraReports.UI.XRTableCell)sender;

            double dChannelDiff;
            // The two-argument TryParse uses the current culture and allows thousands separators,
            // so group separators written by the N format below still parse.
            if (double.TryParse(c.Text, out dChannelDiff))
            {
                if (dChannelDiff > 0)
                    c.ForeColor = Color.Red;
                else
                    c.ForeColor = Color.Blue;
            }
            else
                c.ForeColor = Color.Black;
        }

        public void CreateDataBindings(ReportData rdata)
        {
            // A direct cast: any other ReportData subtype throws InvalidCastException here instead
            // of producing an empty report.
            ReportAlarmData data = (ReportAlarmData)rdata;
            this.DataSource = data.AlarmData;

            float detailWidth = xrTable1.WidthF;

            lbDeviceName.Text = data.DeviceName;
            lbConditions.Text = data.Conditions;
            // Printed time comes from the local clock at binding time, in the culture's general
            // date and long time form, not from the data.
            lbActualDate.Text = System.DateTime.Now.ToString("G");
            lbPage.Text = data.Page;
            // The same page caption goes to both the report header label and the repeated page
            // header label.
            this.lbPage1.Text = data.Page;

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

            headerCellChannel1Value.Text = data.Channel1ValueHeader;
            headerCellChannel1Diff.Text = data.Channel1DiffHeader ;
            headerCellChannel2Value.Text = data.Channel2ValueHeader;
            headerCellChannel2Diff.Text = data.Channel2DiffHeader;
            headerCellChannel3Value.Text = data.Channel3ValueHeader;
            headerCellChannel3Diff.Text = data.Channel3DiffHeader;
            headerCellChannel4Value.Text = data.Channel4ValueHeader;
            headerCellChannel4Diff.Text = data.Channel4DiffHeader;

            // Field names must match members of the AlarmData items. Date is bound twice: "{0:d}"
            // gives the short date and "{0:T}" the long time of the same value.
            cellID.DataBindings.Add("Text", data.AlarmData, "ID");
            cellDate.DataBindings.Add("Text", data.AlarmData, "Date", "{0:d}");
            cellTime.DataBindings.Add("Text", data.AlarmData, "Date", "{0:T}");

            if (data.Channel1Enabled)
            {
                // The precision is appended to "N0". For a precision of 2 this gives "{0:N02}",
                // which is N with two decimals, so 1234.5 prints as 1,234.50 in an English
                // culture. For a precision of 12 it gives "{0:N012}". The value and its deviation
                // share this format.
                string sPrecisionString = "{0:N0" +
                                         data.Channel1Precision.ToString() + "}";
                cellChannel1Value.DataBindings.Add("Text", data.AlarmData, "Channel1Value", sPrecisionString);
                cellChannel1Diff.DataBindings.Add("Text", data.AlarmData, "Channel1DeviationFromLimit", sPrecisionString);
            }
            if (data.Channel2Enabled)
            {
                string sPrecisionString = "{0:N0" +
                                          data.Channel2Precision.ToString() + "}";
                cellChannel2Value.DataBindings.Add("Text", data.AlarmData, "Channel2Value", sPrecisionString);
                cellChannel2Diff.DataBindings.Add("Text", data.AlarmData, "Channel2DeviationFromLimit", sPrecisionString);
            }
            if (data.Channel3Enabled)
            {
                string sPrecisionString = "{0:N0" +
                                          data.Channel3Precision.ToString() + "}";
                cellChannel3Value.DataBindings.Add("Text", data.AlarmData, "Channel3Value", sPrecisionString);
                cellChannel3Diff.DataBindings.Add("Text", data.AlarmData, "Channel3DeviationFromLimit", sPrecisionString);
            }
            if (data.Channel4Enabled)
            {
                string sPrecisionString = "{0:N0" +
                                          data.Channel4Precision.ToString() + "}";
                cellChannel4Value.DataBindings.Add("Text", data.AlarmData, "Channel4Value", sPrecisionString);
                cellChannel4Diff.DataBindings.Add("Text", data.AlarmData, "Channel4DeviationFromLimit", sPrecisionString);
            }

            float f_w1 = cellDate.WidthF;
            float f_w2 = cellTime.WidthF;
            float f_w3 = cellID.WidthF;

            // Each table's layout updates are suspended while several cell widths change, and
            // EndInit applies them together.
            xrTable1.BeginInit();
            xrTable2.BeginInit();
            xrTable3.BeginInit();

            // A disabled channel is removed from all three tables at once: its value and deviation
            // cells in the detail row, its channel caption, and its value and deviation
            // subheaders. This keeps the columns of the three tables in line. These cells got no
            // bindings above, so without hiding them they would print their designer text.
            if (!data.Channel1Enabled)
            {
                cellChannel1Value.Visible = false;
                cellChannel1Value.WidthF = 0;
                cellChannel1Diff.Visible = false;
                cellChannel1Diff.WidthF = 0;
                headerCellChannel1.Visible = false;
                headerCellChannel1.WidthF = 0;

                headerCellChannel1Value.Visible = false;
                headerCellChannel1Value.WidthF = 0;
                headerCellChannel1Diff.Visible = false;
                headerCellChannel1Diff.WidthF = 0;
            }
            if (!data.Channel2Enabled)
            {
                cellChannel2Value.Visible = false;
                cellChannel2Value.WidthF = 0;
                cellChannel2Diff.Visible = false;
                cellChannel2Diff.WidthF = 0;
                headerCellChannel2.Visible = false;
                headerCellChannel2.WidthF = 0;

                headerCellChannel2Value.Visible = false;
                headerCellChannel2Value.WidthF = 0;
                headerCellChannel2Diff.Visible = false;
                headerCellChannel2Diff.WidthF = 0;
            }
            if (!data.Channel3Enabled)
            {
                cellChannel3Value.Visible = false;
                cellChannel3Value.WidthF = 0;
                cellChannel3Diff.Visible = false;
                cellChannel3Diff.WidthF = 0;
                headerCellChannel3.Visible = false;
                headerCellChannel3.WidthF = 0;

                headerCellChannel3Value.Visible = false;
                headerCellChannel3Value.WidthF = 0;
                headerCellChannel3Diff.Visible = false;
                headerCellChannel3Diff.WidthF = 0;
            }
            if (!data.Channel4Enabled)
            {
                cellChannel4Value.Visible = false;
                cellChannel4Value.WidthF = 0;
                cellChannel4Diff.Visible = false;
                cellChannel4Diff.WidthF = 0;
                headerCellChannel4.Visible = false;
                headerCellChannel4.WidthF = 0;

                headerCellChannel4Value.Visible = false;
                headerCellChannel4Value.WidthF = 0;
                headerCellChannel4Diff.Visible = false;
                headerCellChannel4Diff.WidthF = 0;
            }

            // EndInit runs in the reverse order of BeginInit, closing each table's suspended
            // update.
            xrTable3.EndInit();
            xrTable2.EndInit();
            xrTable1.EndInit();
        }
    }
}
