/*
 * Shows one time-stamped measurement both as a grid table and as a C1 chart with one y axis per
 * unit, and turns it into DevExpress reports for preview and file export. The constructor wraps
 * the measurement in a MeasurementTable: column 0 holds the row ID, column 1 the timestamp, and
 * each later column one channel. Everything else reads from that table. The first Loaded event
 * formats the grid, builds the shared time axis, the TGraph items and the settings views, and then
 * asks the presenter to redraw the chart. The presenter later calls RefreshChart, the print and
 * export methods and the table/alarm switch through this view. The mouse handlers share the
 * crosshair flags, and closing the tab releases the tables, graph, presenter views and file
 * resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using DevExpress.XtraReports.UI;

using C1.WPF.C1Chart;

using Obbera.Page.Reports;
using SydaTia;
using Obbera.Model;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using System.IO;
using C1.WPF.C1Chart.Extended;
using Microsoft.Win32;

namespace Obbera.Page
{
	/// <summary>
	/// Zeigt zeitabhängige Messdaten graphisch und in Tabellenform an
	/// </summary>
	public partial class ObberaTabMeasurement : ObberaPageTabItem, IObberaTabMeasurement, IView
	{
		#region Member
		/// <summary>
		/// One TGraph item per plotted channel; DisplayChart and RefreshChart clear and refill it,
		/// and InitExpanders builds one settings view for each item.
		/// </summary>
		private Graph.TGraph m_graph = new Obbera.Page.Graph.TGraph();

		/// <summary>
		/// Columns 0 and 1 of mTable hold the row ID and the timestamp, so channel n is column n +
		/// 2 and every per-channel array is sized Columns.Count - 2.
		/// </summary>
		private const int firstDataCol = 2;

		/// <summary>
		/// Set by the constructor and cleared by CleanupResourcesOnClosing; FillReportHeaderData
		/// and RefreshChart read channel metadata from it.
		/// </summary>
		private TeldaNor.IMeasurement mMeasurement;
		/// <summary>
		/// Built from the measurement in the constructor and disposed on close; all chart,
		/// statistics, alarm and export code reads values from this table.
		/// </summary>
		private DataTable mTable;
		/// <summary>
		/// Built by FillAlarmTableAndReportData and kept for the alarm view, with an ID column, a
		/// date column and then a value and a deviation column per channel.
		/// </summary>
		private DataTable AlarmTable;				// Tabelle für Alarmdaten (einschl. Messwert)


		private bool _firstTimeLoaded = true;
		/// <summary>
		/// Holds the ID range of the current grid selection, updated on every selection change and
		/// read by the copy-protocol button.
		/// </summary>
		private GridSelectionInfo _GridSelectionInfo = new GridSelectionInfo();

		protected log4net.ILog Logger;

		private ResourceManager resourceManager;
		public ModelIEBase IEModel;
		/// <summary>
		/// Per-channel statistics indexed by channel number (column minus firstDataCol);
		/// double.MinValue and double.MaxValue mark a value as not yet computed for
		/// CalculateMinMaxMeanValues.
		/// </summary>
		private double[] MinValue;			// Array für min. Messwert in einer Spalte 
		private double[] MaxValue;			// Array für max. Messwert in einer Spalte 
		private double[] MeanValue;			// Array für Meanwert in einer Spalte 

		#region C1ChartAndTableVariables

		private IPresenterAnalyse _presenter;		// Presenter
		private Guid _id;							// Indentifikator
		/// <summary>
		/// Set on mouse down and cleared on mouse up; while set, SetCrosshair_OnMousePos does not
		/// move the crosshair.
		/// </summary>
		private bool mousePressed = false;      //Maustaste wird noch gedrückt.
		/// <summary>
		/// Set by a double-click so that the next mouse-down does not clear the crosshair that was
		/// just fixed.
		/// </summary>
		private bool mouseDoubleClicked = false;//Ist die Maustaste doppelt gedrückt worden?
		/// <summary>
		/// While set, the crosshair keeps its position when the mouse moves or leaves the chart;
		/// delCrosshair clears it.
		/// </summary>
		private bool fixCrosshair = false;		//Fadenkreuz wird fixiert
		/// <summary>
		/// Next free slot in serie; RefreshChart resets it to 0 and raises it once per matched
		/// channel, and the limit lines of that channel use slots 2 * counter and 2 * counter + 1.
		/// </summary>
		private int ChartValuesCounter = 0;		//Zählt auf die aktuelle Zählposition.
		/// <summary>
		/// Sizes the series arrays, so at most 10 channel curves and their 20 limit lines fit.
		/// </summary>
		private static int maxValues = 10;
		private XYDataSeries[] serie = new XYDataSeries[maxValues];
		private XYDataSeries[] serieLimitLines = new XYDataSeries[2 * maxValues];
		private string CrosshairString; //beinhaltet den aktuellen Text des Tooltips
		private DoubleCollection aStrichLine = new DoubleCollection();
		private DoubleCollection aPointLine = new DoubleCollection();
		/// <summary>
		/// Achsen Settings.
		/// </summary>
		private XScaleSettings ViewXScaleSettings = null;
		/// <summary>
		/// Range of the first channel column's axis; the DependentAxisConverter of each further y
		/// axis reads these fields when it maps values.
		/// </summary>
		private double Axis1Min = 0;
		private double Axis1Max = 0;


		/// <summary>
		/// Chart x values are days since this date, the OLE Automation date origin; a time 36 hours
		/// after it maps to 1.5.
		/// </summary>
		DateTime ReferenceDate = new DateTime(1899, 12, 30);
		/// <summary>
		/// If more than this many samples fall in the visible x range, DisplayMarkers draws no
		/// markers and sets ExceededMaxCountMarkers; DisplayMarkersResult then shows the message
		/// once.
		/// </summary>
		private int MarkerPointCountMax = 200;
		private bool ExceededMaxCountMarkers;
		/// <summary>
		/// Keyed by unit text: the first channel of a unit stores its y range here, and later
		/// channels with that unit start from it, so curves sharing an axis share one range.
		/// </summary>
		private Dictionary<string, CurveAttribute> CurveAttributes = new Dictionary<string, CurveAttribute>();
		/// <summary>
		/// Units that already own a y axis, in order of first use; it is never cleared, so each
		/// unit's axis is created only once per tab, and the count picks the side of the next new
		/// axis.
		/// </summary>
		private List<string> UnitAxes = new List<string>();

		/// <summary>
		/// Shared x source of every curve, set once by InitTimeAxis; it is a RSTDTCollection, so
		/// the chart and DisplayMarkers can enumerate it again and again.
		/// </summary>
		private IEnumerable XTime;

		/// <summary>
		/// First and last timestamp of the table, set by InitTimeAxis; RefreshChart replaces
		/// dateStart with the manual start date when x scaling is not automatic.
		/// </summary>
		private DateTime dateStart = DateTime.MinValue;
		private DateTime dateEnd = DateTime.MaxValue;

		/// <summary>
		/// Y range of one unit axis, stored in CurveAttributes.
		/// </summary>
		private struct CurveAttribute
		{
			public double MinValue;
			public double MaxValue;
		}

		/// <summary>
		/// A mutable struct held in a field, so calling Update on the field changes the stored
		/// value in place.
		/// </summary>
		private struct GridSelectionInfo
		{
			public int min { get; set; }
			public int max { get; set; }
			public int NumberOfSelectedValues { get; set; }

			/// <summary>
			/// For IDs 4, 5 and 6 this sets min 4, max 6 and a count of 3; an empty selection
			/// resets all three to 0.
			/// </summary>
			public void Update(IEnumerable<int> vals)
			{
				if (!vals.Any())
				{
					min = 0;
					max = 0;
					NumberOfSelectedValues = 0;
					return;
				}
				min = vals.Min();
				max = vals.Max();
				NumberOfSelectedValues = vals.Count();
			}

			/// <summary>
			/// True when the selected IDs form one gap-free run: IDs 4, 5, 6 give 6 - 4 == 3 - 1,
			/// while 4 and 6 give 2 against 1; an empty selection gives 0 against -1 and so is
			/// false.
			/// </summary>
			public bool SelectedRangeIsContiguous()
			{
				return max - min == NumberOfSelectedValues - 1;
			}
		}

		/// <summary>
		/// Picks the report class in CreateReportObject; it is separate from
		/// VMMesurement.ReportType, which holds the user's selection.
		/// </summary>
		private enum ReportType
		{
			Alarm = 0,
			Chart = 1,
			Table = 2,
			TableAndChart = 3
		}

		#endregion
		#endregion

		#region Properties
		/// <summary>
		/// Eigentliches Datenmodel mit den Messwerten
		/// </summary>
		public TeldaNor.IMeasurement Measurement
		{
			get
			{
				return mMeasurement;
			}
			private set
			{
				mMeasurement = value;
			}
		}

		/// <summary>
		/// Dateiname
		/// </summary>
		public string FileName { get; private set; }
		#endregion //Properties

		/// <summary>
		/// The order matters: the XAML controls must exist before the captions are set, and mTable
		/// is built before the chart and grid code can read it. Logger is only assigned after the
		/// table is built.
		/// </summary>
		public ObberaTabMeasurement(WeltaVia page, GalteDor.ObberaTabItem tabItem, TeldaNor.IMeasurement measurement, ResourceManager rm, string fileName, Obbera.Model.ModelIEBase modelIE, Guid id)
			: base(page, tabItem, rm)
		{
			resourceManager = rm;
			FileName = fileName;
			_id = id;

			InitializeComponent();
			InitChart();

			ObberaButtonPrintReport.Content = SydaTia.Localize.GetText("PrintReport");
			ExpanderChannelOptions.Header = SydaTia.Localize.GetText("MeasuringChannels");
			ExpanderXAxis.Header = SydaTia.Localize.GetText("GraphSettings");
			ExpanderReport.Header = SydaTia.Localize.GetText("Report");
			ExpanderExportTableItems.Header = SydaTia.Localize.GetText("ExportTableItems");
			ObberaButtonStartExport.Content = SydaTia.Localize.GetText("StartExport");
			ObberaButtonChartSettingsApply.Content = SydaTia.Localize.GetText("OK");

			this.Measurement = measurement;
			// Every later method reads values from this table, not from the measurement directly.
			mTable = new TeldaNor.MeasurementTable(this.Measurement);


			Logger = log4net.LogManager.GetLogger(this.GetType().FullName); ;

			IEModel = modelIE;

			// The width of GridComlumnBindingButtons follows the ActualWidth of the page's
			// DockPanelButtons element, so the two columns stay aligned.
			Binding widthBinding = new Binding("ActualWidth");
			widthBinding.Source = ContainingPage.FindName("DockPanelButtons");
			widthBinding.Mode = BindingMode.Default;
			GridComlumnBindingButtons.SetBinding(ColumnDefinition.WidthProperty, widthBinding);
			InitC1Chart();
		}

		/// <summary>
		/// Always false for this view.
		/// </summary>
		public bool IsAbstract
		{
			get { return false; }
		}

		/// <summary>
		/// Replaces the Infragistics date editor's today-button caption; {0:d} shows the current
		/// date in the short date pattern.
		/// </summary>
		public void InitChart()
		{
			InitializeComponent();

			//Datagrid Sprache ändern
			Infragistics.Windows.Editors.Resources.Customizer.SetCustomizedString("TodayButtonCaption", "Heute: {0:d}");   // Datum in Aktuelle Sprache Editor 

		}

		/// <summary>
		/// For each channel column, collects pairs of minutes since the first row and value for the
		/// TGraph item, tracks the column's min and max, and writes the table's date range into the
		/// x-scale view model. A row 30 minutes after the first with value 4.2 adds 30.0 and then
		/// 4.2 to the list.
		/// </summary>
		private void DisplayChart()
		{
			m_graph.Items.Clear();

			// These locals hide the fields of the same name, so this method does not change the
			// shared date range.
			DateTime dateStart = DateTime.MinValue;
			DateTime dateEnd = DateTime.MaxValue;
			List<YScale> achsen = new List<YScale>();
			TimeSpan t;
			// DataContext must already hold a VMMesurement, set through SetModel, before Loaded
			// calls this method.
			VMMesurement vm = (VMMesurement)DataContext;
			for (int i = firstDataCol; i < mTable.Columns.Count; i++)
			{

				double dMin = double.MaxValue;
				double dMax = double.MinValue;
				ArrayList dGraph = new ArrayList();

				DataColumn col = mTable.Columns[i];
				int pos;
				for (pos = 0; pos < mTable.Rows.Count; pos++)
				{
					DataRow row = mTable.Rows[pos];
					// Any exception in a row, such as a failed cast, is logged and that row is
					// left out; the loop goes on with the next row.
					try
					{
						DateTime time = (DateTime)row[1];
						if (pos == 0)
						{
							dateStart = time;
						}
						if (pos == (mTable.Rows.Count - 1))
						{
							dateEnd = time;
						}
						TimeSpan dt = time - dateStart;
						double val = (ObberaDouble)row[i];

						if (val < dMin)
						{
							dMin = val;
						}

						if (val > dMax)
						{
							dMax = val;
						}

						// Only positive values are plotted. Zero and negative values still count
						// toward min and max, while NaN fails every comparison and is left out of
						// both.
						if (val > 0)
						{

							// The list alternates x and y: minutes since the first row, then the
							// value.
							dGraph.Add(dt.TotalMinutes);
							dGraph.Add(val);
						}
					}
					catch (Exception ex)
					{
						Logger.Error(SydaTia.Format.Exception(ex));
					}
				}

				string tmpTitle = mTable.Columns[i].Caption;
				string[] tmpCol = mTable.Columns[i].ColumnName.Split('$');
				string tmpCh = tmpCol[0];

				// .. fill timespan for overview
				t = dateEnd - dateStart;

				// MaxValueDate becomes dateStart + (dateEnd - dateStart), which is dateEnd; every
				// column pass writes the same values.
				vm.VMSettingsXScale.MinValueDate = dateStart;
				vm.VMSettingsXScale.MaxValueDate = dateStart + t;
				vm.VMSettingsXScale.AutomaticScaling = Localize.GetText("AutomaticScaling");
				vm.VMSettingsXScale.OK = Localize.GetText("OK");
				// The texts above and the presenter's have no change notice of their own.
				vm.VMSettingsXScale.OnPropertyChanged(string.Empty);


				TeldaNor.Channel channel = mMeasurement.GetChannel(i - firstDataCol) as TeldaNor.Channel;

				// When the channel's limits are not valid, NaN is passed for both limits, and
				// InitExpanders later disables the limits check box for that item.
				Graph.TGraphItem item = m_graph.Items.Add(dGraph, tmpTitle, channel.LimitsAreValid ? channel.LowerLimit : double.NaN, channel.LimitsAreValid ? channel.UpperLimit : double.NaN);

				// Passed to SetYScale only when the item scales automatically.
				double dPrecision = 0.1;

				if (item.Autoscale)
				{
					item.SetYScale(dMin, dMax, dPrecision);
				}
			}
		}

		private void FormatTable(DataTable dataTable)
		{
			FormatTable(dataTable, false);
		}

		/// <summary>
		/// Rebinds the grid to the given table and styles its fields. The grid is unbound and its
		/// layouts are cleared first, so that setting DataSource with AutoGenerateFields on builds
		/// a fresh FieldLayouts[0] from the new table's columns. Every later line depends on that
		/// layout.
		/// </summary>
		private void FormatTable(DataTable dataTable, bool isAlarmTable)
		{
			m_dataGrid.AutoFit = true;
			m_dataGrid.Theme = "Aero";

			// .. alle Features aktivieren?
			m_dataGrid.FieldLayoutSettings.AutoGenerateFields = false;
			m_dataGrid.GroupByAreaLocation = GroupByAreaLocation.None;
			// The complement of None turns on every clipboard flag, copying and pasting alike.
			m_dataGrid.FieldLayoutSettings.AllowClipboardOperations = ~AllowClipboardOperations.None;   //Alles kopieren und einfügen erlauben
			m_dataGrid.FieldLayoutSettings.CopyFieldLabelsToClipboard = true;							 // Zusätzlich Kopfzeile mit kopieren

			// .. alten This.DataTable enterfernen
			m_dataGrid.DataSource = null;
			// Old layouts would otherwise be reused for a table with different columns, such as
			// when switching between the measurand table and the alarm table.
			if (m_dataGrid.FieldLayouts.Count > 0)
			{
				m_dataGrid.FieldLayouts.Clear();
			}


			// .. Spalten erzeugen?
			m_dataGrid.FieldLayoutSettings.AutoGenerateFields = true;

			// .. Daten aktualisieren
			m_dataGrid.FieldLayoutSettings.DataRecordSizingMode = DataRecordSizingMode.Fixed;
			// Binding the DataView makes the grid generate fields for each column; FieldLayouts[0]
			// exists only after this line.
			m_dataGrid.DataSource = dataTable.DefaultView;


			// .. Anpassungen
			m_dataGrid.FieldLayouts[0].FieldSettings.AllowEdit = false;
			// Editing and filtering are off, and a click selects a single cell, which feeds the
			// ID-based selection in m_dataGrid_SelectedItemsChanged.
			m_dataGrid.FieldLayouts[0].FieldSettings.AllowRecordFiltering = false;
			m_dataGrid.FieldLayouts[0].FieldSettings.CellClickAction = CellClickAction.SelectCell;
			// Field 0 is the ID column.
			m_dataGrid.FieldLayouts[0].Fields[0].Width = new FieldLength(30);

			// .. Datumsspalte

			// .. Einstellen Datum-Anzeigestil (kurz)
			Style styleDate = new Style();
			// Field 1 shows the timestamp as the current culture's short date pattern followed by
			// its long time pattern.
			styleDate.TargetType = typeof(XamDateTimeEditor);
			styleDate.Setters.Add(
				new Setter(Infragistics.Windows.Editors.ValueEditor.FormatProperty,
					DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " +
					DateTimeFormatInfo.CurrentInfo.LongTimePattern
				)
			);
			styleDate.Setters.Add(
					new Setter(Infragistics.Windows.Editors.ValueEditor.FormatProviderProperty,
						CultureInfo.CurrentCulture
					)
				);
			m_dataGrid.FieldLayouts[0].Fields[1].Settings.EditorStyle = styleDate;

			// .. Spalten bearbeiten
			for (int i = firstDataCol; i < m_dataGrid.FieldLayouts[0].Fields.Count; i++)
			{
				// .. Messwertspalten Zelleninhalt rechtsbündig
				Style style = new Style();
				// Each value column gets its own style, right-aligned and, for the alarm table,
				// coloured.
				style.TargetType = typeof(CellValuePresenter);
				style.Setters.Add(new Setter(CellValuePresenter.HorizontalContentAlignmentProperty, HorizontalAlignment.Right));
				// In the alarm table, columns 3, 5, 7 and so on hold deviations. The first row's
				// deviation colours the whole column: red when it is positive, so above the upper
				// limit, and blue when it is negative, so below the lower limit. DBNull cells get
				// no colour.
				if (isAlarmTable && i % 2 != 0 && dataTable.Rows.Count > 0)
				{
					DataRow row = dataTable.Rows[0];
					if (row[i].GetType() != typeof(DBNull))
					{
						double val = (ObberaDouble)row[i];
						if (val > 0)
						{
							style.Setters.Add(new Setter(CellValuePresenter.ForegroundProperty, new SolidColorBrush(Color.FromRgb(255, 0, 0))));
						}
						else if (val < 0)
						{
							style.Setters.Add(new Setter(CellValuePresenter.ForegroundProperty, new SolidColorBrush(Color.FromRgb(0, 0, 255))));
						}
					}
				}
				m_dataGrid.FieldLayouts[0].Fields[i].Settings.CellValuePresenterStyle = style;
				m_dataGrid.FieldLayouts[0].Fields[i].Settings.AllowResize = true;
				m_dataGrid.FieldLayouts[0].Fields[i].Settings.CellMaxWidth = 200;
				m_dataGrid.FieldLayouts[0].Fields[i].Settings.CellMinWidth = 20;
				m_dataGrid.FieldLayouts[0].Fields[i].Settings.CellWidth = 100;
				m_dataGrid.FieldLayouts[0].Fields[i].Settings.LabelWidth = 100;

				// Each column name from firstDataCol on, including those in the alarm table, must
				// have at least three '$'-separated parts with an integer third part, or this
				// throws.
				String colName = dataTable.Columns[i].ColumnName;
				String[] tmp = colName.Split('$');

				// The negated third part is the number of decimals: a third part of -2 gives "N2",
				// which shows 3.14159 as 3.14 with the culture's separators.
				int iLen = -int.Parse(tmp[2]);

				// Anz. Kommastellen einstellen
				string strFormat = "N" + iLen.ToString();

				Style style1 = new Style();
				style1.TargetType = typeof(XamTextEditor);

				style1.Setters.Add(
					new Setter(Infragistics.Windows.Editors.ValueEditor.FormatProperty,
						strFormat
					)
				);

				style1.Setters.Add(
					new Setter(Infragistics.Windows.Editors.ValueEditor.FormatProviderProperty,
						CultureInfo.CurrentCulture
					)
				);

				m_dataGrid.FieldLayouts[0].Fields[i].Settings.EditorStyle = style1;
			}
			// Alternate rows are shaded.
			m_dataGrid.FieldLayouts[0].Settings.HighlightAlternateRecords = true;
		}

		/// <summary>
		/// Builds one TGraphSettings view per m_graph item and registers it with the presenter,
		/// then redraws the chart through the presenter. It needs DisplayChart to have filled
		/// m_graph and InitGraphSettings to have created ViewXScaleSettings, which is why Loaded
		/// calls those first.
		/// </summary>
		public void InitExpanders()
		{
			ChannelInfoContainer.Children.Clear();

			for (int idx = 0; idx < m_graph.Items.Count; idx++)
			{
				Obbera.Page.Graph.TGraphSettings graphSettings = new Graph.TGraphSettings();

				// Items whose channel has no valid limits carry NaN limits, so the user cannot
				// switch their limit lines on.
				if (!m_graph.Items[idx].LimitsAreValid)
				{
					graphSettings.DisableLimitsCheckBox();
				}

				ChannelInfoContainer.Children.Add(graphSettings);
				// SetChannels runs on each pass with the same arguments, so the presenter always
				// ends up with the full item list.
				_presenter.AddObberaGraphSettingsView(this, graphSettings, m_graph.Items, idx);
				_presenter.SetChannels(this, ViewXScaleSettings, m_graph.Items);
			}


			_presenter.RefreshChart(this);
		}

		/// <summary>
		/// Creates the x-axis settings view and registers it with the presenter; InitExpanders and
		/// CleanupResourcesOnClosing rely on ViewXScaleSettings being set here.
		/// </summary>
		private void InitGraphSettings()
		{
			XAxisSettingsContainer.Children.Clear();
			ViewXScaleSettings = new XScaleSettings();
			XAxisSettingsContainer.Children.Add(ViewXScaleSettings);
			_presenter.AddXAxisSettingsView(this, ViewXScaleSettings, m_graph.Items);
		}

		/// <summary>
		/// Opens the report chosen in the view model as a modal DevExpress preview. The chart
		/// report gets only header data and the chart image. The table+chart report also gets the
		/// table rows through ReportData(mTable), and the table report is left to the presenter.
		/// Any other index does nothing.
		/// </summary>
		private void PrintReport()
		{
			VMMesurement viewModel = (VMMesurement)DataContext;
			switch ((VMMesurement.ReportType)viewModel.ReportTypeSelectedIndex)
			{
				case VMMesurement.ReportType.Chart:
					// The report data is disposed only after PrintChartReport returns, that is,
					// once the modal preview has closed.
					using (ReportData reportData = new ReportData())
					{
						CreateChartReportData(reportData);
						PrintChartReport(reportData);
					}

					break;
				case VMMesurement.ReportType.Table:
					_presenter.PrintTableReport(ID);
					break;
				case VMMesurement.ReportType.TableAndChart:
					using (ReportData reportData = new ReportData(mTable))
					{
						CreateChartAndTableReportData(reportData);
						PrintTableAndChartReport(reportData);
					}

					break;
			}
		}

		/// <summary>
		/// Undoes the busy state of the main window: the default cursor comes back and its content
		/// is enabled again. That content must be a UIElement.
		/// </summary>
		private static void EnableMainWindowAndShowDefaultCursor()
		{
			Application.Current.MainWindow.Cursor = null;
			((UIElement)Application.Current.MainWindow.Content).IsEnabled = true;
		}

		#region <<< Eventhandler

		/// <summary>
		/// Loaded fires again each time the tab is shown again, so the one-time set-up is guarded
		/// by _firstTimeLoaded.
		/// </summary>
		void ObberaTabMeasurement_Loaded(object sender, RoutedEventArgs e)
		{
			// Do not load twice
			if (_firstTimeLoaded)
			{
				// InitTimeAxis must come first because the curves use XTime and dateStart.
				// DisplayChart must fill m_graph and InitGraphSettings must create
				// ViewXScaleSettings before InitExpanders, which ends in the presenter's chart
				// refresh.
				InitTimeAxis();
				FormatTable(mTable);
				InitGraphSettings();
				DisplayChart();
				InitExpanders();	// e.g. bottom left
				AddCloseHandler();
				_firstTimeLoaded = false;
				EnableMainWindowAndShowDefaultCursor();
			}
		}

		/// <summary>
		/// Looks up the close button in the tab item's template; if the template has none, no
		/// handler is added and closing the tab skips CleanupResourcesOnClosing.
		/// </summary>
		private void AddCloseHandler()
		{
			// The template must be applied by now, which Loaded ensures.
			Button closeTab = (Button)ContainingTabItem.Template.FindName("CloseButton", ContainingTabItem);
			if (closeTab != null)
			{
				closeTab.Click += new RoutedEventHandler(ObberaButtonCloseTabItem_Click);
			}
		}

		/// <summary>
		/// Cleanup runs only when the event came from a Button.
		/// </summary>
		private void ObberaButtonCloseTabItem_Click(object sender, RoutedEventArgs e)
		{
			var btn = sender as Button;

			if (btn != null)
			{
				CleanupResourcesOnClosing();
			}
		}

		/// <summary>
		/// Releases everything the tab holds; afterwards mTable, Measurement and m_graph are null,
		/// so the report methods throw NotSupportedException and the chart methods can no longer
		/// run. Measurement must be a ProtocolMeasurement, or the first cast throws.
		/// </summary>
		private void CleanupResourcesOnClosing()
		{
			((ProtocolMeasurement)this.Measurement).DeleteProtocol();

			#region Tables
			// Both tables are disposed and dropped; AlarmTable may still be null if the alarm view
			// was never opened.
			if (mTable != null)
			{
				mTable.Dispose();
				mTable = null;
			}

			if (AlarmTable != null)
			{
				AlarmTable.Dispose();
				AlarmTable = null;
			}
			#endregion //Tables

			this.Measurement = null;

			#region Graph
			m_graph.Dispose();
			m_graph = null;
			#endregion //Graph

			#region Views

			// Views are removed from the presenter by ID; ViewXScaleSettings must exist, which the
			// first Loaded ensures.
			_presenter.RemoveView(ID);
			_presenter.RemoveView(ViewXScaleSettings.ID);

			// Handle all channels
			foreach (object o in ChannelInfoContainer.Children)
			{
				// Only children that are settings views are removed from the presenter; anything
				// else in the container is just cleared.
				if (o is IXScaleSettings)
				{
					_presenter.RemoveView(((IXScaleSettings)o).ID);
				}
				else if (o is ITGraphSettings)
				{
					_presenter.RemoveView(((ITGraphSettings)o).ID);
				}
			}
			ChannelInfoContainer.Children.Clear();

			#endregion

			#region Events
			// .. unregister events
			c1chart.ActionEnter -= new EventHandler(Actions_Enter);
			// The chart action handlers hooked in InitC1Chart are unhooked so that the chart no
			// longer calls back into this instance.
			c1chart.ActionLeave -= new EventHandler(Actions_Leave);
			#endregion

			// Without a file name, the tab header text is used as the key for the model's file
			// resources.
			string fileName = string.IsNullOrEmpty(FileName)
					? ContainingTabItem.Header as string
					: FileName;

			if (!string.IsNullOrEmpty(fileName))
			{
				IEModel.DisposeFileResources(fileName);
				Logger.Debug("TabItem closed: " + ContainingTabItem + ", complete file path: " + fileName);
			}

			// This must happen before ContainingTabItem is set to null below.
			Button closeTab = (Button)ContainingTabItem.Template.FindName("CloseButton", ContainingTabItem);
			if (closeTab != null)
			{
				closeTab.Click -= new RoutedEventHandler(ObberaButtonCloseTabItem_Click);
			}

			// remove content (we need GarbageCollection for full release?)
			ContainingTabItem.Content = null;
			// From here on ContainingTabItem is null, so nothing after this line may use it.
			ContainingTabItem = null;

			// The grid is cleared last, after its DataTable has already been disposed above.
			m_dataGrid.DataItems.Clear();
			m_dataGrid.DataSource = null;
		}

		/// <summary>
		/// Settings Ok action method / re-draws chart
		/// </summary>
		private void ObberaButtonChartSettingsApply_Click(object sender, RoutedEventArgs e)
		{
			// Applying the chart settings redraws through the presenter, which reads the current
			// view-model settings.
			_presenter.RefreshChart(this);
		}

		/// <summary>
		/// The report type comes from the view model; see PrintReport.
		/// </summary>
		private void ObberaButtonPrintReport_Click(object sender, RoutedEventArgs e)
		{
			PrintReport();
		}

		/// <summary>
		/// The report class matches the UI culture (see CreateReportObject) and is disposed once
		/// the modal preview closes.
		/// </summary>
		private void PrintChartReport(ReportData data)
		{
			using (IObberaReport report = CreateReportObject(ReportType.Chart))
			{
				report.CreateDataBindings(data);
				((XtraReport)report).ShowPreviewDialog();
			}
		}

		private void PrintTableAndChartReport(ReportData data)
		{
			using (IObberaReport report = CreateReportObject(ReportType.TableAndChart))
			{
				report.CreateDataBindings(data);
				((XtraReport)report).ShowPreviewDialog();
			}
		}

		/// <summary>
		/// Fills the header, the statistics and the chart image. It throws NotSupportedException
		/// once the tab has been closed and mTable is null. CreateChartAndTableReportData does the
		/// same work; the difference lies in the ReportData the caller passes.
		/// </summary>
		private void CreateChartReportData(ReportData reportData)
		{
			if (mTable == null)
			{
				throw new NotSupportedException();
			}

			FillReportHeaderData(reportData);
			FillBitmapData(reportData);
		}

		private void CreateChartAndTableReportData(ReportData reportData)
		{
			if (mTable == null)
			{
				throw new NotSupportedException();
			}

			FillReportHeaderData(reportData);
			FillBitmapData(reportData);
		}

		/// <summary>
		/// Depth-first walk that tests the start element itself before its children and adds every
		/// element of type T that meets the predicate, parents before children.
		/// </summary>
		private void WalkVisualChildren<T>(DependencyObject dep, List<T> elements, Predicate<T> pred) where T : class
		{
			// A leaf has a count of 0, so the recursion stops there.
			var count = VisualTreeHelper.GetChildrenCount(dep);
			if (dep is T && pred((dep as T)))
			{
				elements.Add(dep as T);
			}
			for (int i = 0; i < count; ++i)
			{
				WalkVisualChildren(VisualTreeHelper.GetChild(dep, i), elements, pred);
			}
		}

		/// <summary>
		/// Renders the chart to PNG for the report. Scroll bars that are visible are hidden for the
		/// capture and shown again afterwards; bars that were already hidden stay hidden.
		/// </summary>
		private void FillBitmapData(ReportData reportData)
		{
			List<AxisScrollBar> aScrollbars = new List<AxisScrollBar>();
			//Axes Scrollbar Ausblenden vor dem Drucken.
			WalkVisualChildren<AxisScrollBar>(c1chart, aScrollbars, (AxisScrollBar a) => a.IsVisible);
			// Only the bars collected above are touched, so the restore step below brings back
			// exactly these.
			aScrollbars.ForEach(a => a.Visibility = Visibility.Hidden);

			using (var ms = new MemoryStream())
			{
				// 192 dpi is twice the WPF default of 96, so the image has twice as many pixels on
				// each side as the chart on screen.
				Export.SaveImage(c1chart, ms, ImageFormat.Png, 192, 192);
				aScrollbars.ForEach(a => a.Visibility = Visibility.Visible);
				// The scroll bars are already visible again before the bitmap is decoded.
				reportData.Chart = new System.Drawing.Bitmap(ms);
				ms.Close();
			}
		}

		/// <summary>
		/// The presenter gathers the export settings and calls back StartExport.
		/// </summary>
		private void ObberaButtonStartExport_Click(object sender, RoutedEventArgs e)
		{
			_presenter.StartExport(ID);
		}
		#endregion <<< Eventhandler

		#region DataGridSelection

		/// <summary>
		/// Reads the "ID" cell of each selected record and enables the copy-protocol button only
		/// for a gap-free ID range: IDs 3 to 7 enable it, 3 and 5 do not, and an empty selection
		/// does not.
		/// </summary>
		private void m_dataGrid_SelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
		{
			var selectedItems = m_dataGrid.SelectedItems;
			// The query is deferred and is evaluated by each Min, Max and Count call in Update.
			var vals = from DataRecord rec in selectedItems.Records select (int)rec.Cells["ID"].Value;
			_GridSelectionInfo.Update(vals);

			ObberaButtonCopyProtocol.IsEnabled = _GridSelectionInfo.SelectedRangeIsContiguous();
		}

		#endregion

		/// <summary>
		/// The copy includes the field labels, because FormatTable turns on
		/// CopyFieldLabelsToClipboard.
		/// </summary>
		private void ObberaButtonCopyToClipboard_Click(object sender, RoutedEventArgs e)
		{
			// The grid copies the selected cells, with the field labels as FormatTable allows.
			ApplicationCommands.Copy.Execute(null, m_dataGrid);
		}

		private void ObberaButtonCopyProtocol_Click(object sender, RoutedEventArgs e)
		{
			// IDs become zero-based row positions by subtracting 1, in line with the crosshair
			// tooltip, which shows row index + 1 as the ID; selecting IDs 3 to 7 passes 2 and 6.
			_presenter.CopyMeasurementProtocol(this, _GridSelectionInfo.min - 1, _GridSelectionInfo.max - 1);
		}

		/// <summary>
		/// to be printed
		/// </summary>
		public void PrintMeasurandTable()
		{
			// Builds the table report data with header and statistics, then shows the modal
			// preview.
			PrintTableReport(CreateTableReportData());
		}

		public void PrintAlarmTable()
		{
			// Rebuilds the alarm data on each call, which also replaces AlarmTable.
			PrintAlarmReport(CreateTableAlarmData());
		}

		// .. to wechseln der Tabelle
		private void ObberaButtonShowTableOrAlarms_Click(object sender, RoutedEventArgs e)
		{
			// The presenter decides whether the table or the alarms are shown and calls
			// ShowMeasurandData or ShowAlarmData.
			_presenter.ShowTableOrAlarms(ID);
		}

		/// <summary>
		/// Format ausgewählter messdaten
		/// </summary>
		public void ShowMeasurandData()
		{
			// Rebinds the grid to the measurand table, with column styles and no alarm colouring.
			FormatTable(mTable);
		}

		public void ShowAlarmData()
		{
			// AlarmTable is built on the first request only; the returned report data is not used
			// here, only the table it fills.
			if (AlarmTable == null)
			{
				CreateTableAlarmData();
			}
			FormatTable(AlarmTable, true);
		}
		#region Mthods
		/// <summary>
		/// Chooses the localized report class by the exact UI culture name "ja", "zh" or "ko"; any
		/// other name, such as one that includes a region, falls through to the default classes.
		/// Null is returned only for a value outside the enum.
		/// </summary>
		private IObberaReport CreateReportObject(ReportType reportType)
		{
			switch (Thread.CurrentThread.CurrentUICulture.Name)
			{
				case "ja":
					switch (reportType)
					{
						case ReportType.Alarm:
							return new ReportAlarmJa().RemoveUnwantedItems();
						case ReportType.Chart:
							return new ReportChartJa().RemoveUnwantedItems();
						case ReportType.Table:
							return new ReportTableJa().RemoveUnwantedItems();
						case ReportType.TableAndChart:
							return new ReportTableAndChartJa().RemoveUnwantedItems();
					}
					break;
				case "zh":
					switch (reportType)
					{
						case ReportType.Alarm:
							return new ReportAlarmCn().RemoveUnwantedItems();
						case ReportType.Chart:
							return new ReportChartCn().RemoveUnwantedItems();
						case ReportType.Table:
							return new ReportTableCn().RemoveUnwantedItems();
						case ReportType.TableAndChart:
							return new ReportTableAndChartCn().RemoveUnwantedItems();
					}
					break;
				case "ko":
					switch (reportType)
					{
						case ReportType.Alarm:
							return new ReportAlarmKo().RemoveUnwantedItems();
						case ReportType.Chart:
							return new ReportChartKo().RemoveUnwantedItems();
						case ReportType.Table:
							return new ReportTableKo().RemoveUnwantedItems();
						case ReportType.TableAndChart:
							return new ReportTableAndChartKo().RemoveUnwantedItems();
					}
					break;
			}

			switch (reportType)
			{
				case ReportType.Alarm:
					return new ReportAlarm().RemoveUnwantedItems();
				case ReportType.Chart:
					return new ReportChart().RemoveUnwantedItems();
				case ReportType.Table:
					return new ReportTable().RemoveUnwantedItems();
				case ReportType.TableAndChart:
					return new ReportTableAndChart().RemoveUnwantedItems();
			}
			return null;
		}

		/// <summary>
		/// Builds report data for the selected report type and hands the bound report to
		/// ExportToFormats. For the table type, VisibleTableOrAlarms decides between the measurand
		/// table and the alarm list. Any exception is shown in a message box instead of being
		/// passed on.
		/// </summary>
		public void StartExport(VMMesurement vmMesurement)
		{
			try
			{
				// The outer data object is only filled for the chart report; the other types build
				// their own.
				using (ReportData reportData = new ReportData())
				{
					switch ((VMMesurement.ReportType)vmMesurement.ReportTypeSelectedIndex)
					{
						case VMMesurement.ReportType.Chart:
							CreateChartReportData(reportData);
							using (IObberaReport report = CreateReportObject(ReportType.Chart))
							{
								report.CreateDataBindings(reportData);
								ExportToFormats((XtraReport)report, vmMesurement);
							}
							break;
						case VMMesurement.ReportType.Table:
							// True means the measurand table is shown; otherwise the alarm report
							// is exported, which also rebuilds AlarmTable.
							if (vmMesurement.VisibleTableOrAlarms)
							{
								using (ReportData tableReportData = CreateTableReportData())
								{
									using (IObberaReport report = CreateReportObject(ReportType.Table))
									{
										report.CreateDataBindings(tableReportData);
										ExportToFormats((XtraReport)report, vmMesurement);
									}
								}
							}
							else
							{
								using (ReportAlarmData alarmReportData = CreateTableAlarmData())
								{
									using (IObberaReport report = CreateReportObject(ReportType.Alarm))
									{
										report.CreateDataBindings(alarmReportData);
										ExportToFormats((XtraReport)report, vmMesurement);
									}
								}
							}
							break;
						case VMMesurement.ReportType.TableAndChart:
							// Passing mTable gives the report its table rows in addition to the
							// header and chart image.
							using (ReportData chartAndTableReportData = new ReportData(mTable))
							{
								CreateChartAndTableReportData(chartAndTableReportData);
								using (IObberaReport report = CreateReportObject(ReportType.TableAndChart))
								{
									report.CreateDataBindings(chartAndTableReportData);
									ExportToFormats((XtraReport)report, vmMesurement);
								}
							}

							break;
					}
				}
			}
			catch (Exception ex)
			{
				// Two collect-and-wait rounds also reclaim objects whose finalizers only ran in
				// the first round, before the message is shown.
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.Collect();
				GC.WaitForPendingFinalizers();
				MessageBox.Show(ex.Message);
			}
		}

		//the CSV Export Filter and XSL Export Filter has a Limit with Rows. Excel has only a Limit with Rows.
		//its Possible to Export with the next Smallest Rowvalue still that this Case is prove.
		private bool CheckForOversizeAndShowWarning(VMMesurement vmMesurement)
		{
			// Returns true, and shows a warning, when a table export to XLS or CSV has more rows
			// than allowed; the caller then cancels the export. With 60000 rows, CSV (limit 50000)
			// is refused and XLS (limit 65000) is allowed.
			bool oversizeCheckResult = false;

			// Chart reports and other formats are never checked.
			if (vmMesurement.ReportTypeSelectedIndex == (int)VMMesurement.ReportType.Table) //nur bei Table Or Alarm relevant
			{
				if (vmMesurement.ExportFormatSelectedIndex == (int)VMMesurement.ExportFormat.XLS || vmMesurement.ExportFormatSelectedIndex == (int)VMMesurement.ExportFormat.CSV) //XLS = 2 CSV = 3
				{
					int baseoversizeCount = ((vmMesurement.ExportFormatSelectedIndex == (int)VMMesurement.ExportFormat.CSV) ? 50000 : 65000); //CSV rowCount is Test Results 50.000;
					// The row count is taken from whichever table is exported; for the alarm list
					// this reads AlarmTable.
					if (vmMesurement.VisibleTableOrAlarms)
					{
						if (mTable.Rows.Count > baseoversizeCount)
						{
							oversizeCheckResult = true;
						}
					}
					else
					{
						if (AlarmTable.Rows.Count > baseoversizeCount)
						{
							oversizeCheckResult = true;
						}
					}
				}

			}

			if (oversizeCheckResult)
			{
				MessageBox.Show(Localize.GetText("OversizedTableWarning"));
			}

			return oversizeCheckResult;
		}

		/// <summary>
		/// Asks for a target file and writes the report in the selected format. The suggested name
		/// is the localized word for report, an underscore and the report type, for example
		/// Report_Table. Cancelling the dialog returns without exporting and without updating
		/// RecentFilePath.
		/// </summary>
		private void ExportToFormats(DevExpress.XtraReports.UI.XtraReport report, VMMesurement vmMesurement)
		{
			// The dialog does not check that the file or folder exists, and it adds the extension
			// from the chosen filter.
			SaveFileDialog fileDialog = new SaveFileDialog();
			fileDialog.CheckFileExists = false;
			fileDialog.CheckPathExists = false;
			fileDialog.AddExtension = true;
			fileDialog.RestoreDirectory = false;
			fileDialog.FileName = Localize.GetText("Report") + "_";
			// The shared program configuration; only its RecentFilePath is written, at the end.
			ProgrammConfig configData = ProgrammConfigManager.Instance.Data;

			//Disable Oversize Warning[environment variable]
			string disableOversizewarning = Environment.GetEnvironmentVariable("RALVALIX_DISABLE_OVERSIZEDTABLEWARNING");

			// When the variable is exactly "1", the size check is skipped by short-circuit
			// evaluation, so no warning is shown.
			if (disableOversizewarning != "1" && CheckForOversizeAndShowWarning(vmMesurement))
			{
				return;
			}


			// Report types not listed here leave the suggested name ending with the underscore.
			switch ((VMMesurement.ReportType)vmMesurement.ReportTypeSelectedIndex)
			{
				case VMMesurement.ReportType.Chart:
					fileDialog.FileName += Localize.GetText("Chart");
					break;
				case VMMesurement.ReportType.Table:
					fileDialog.FileName += Localize.GetText("Table");
					break;
				case VMMesurement.ReportType.TableAndChart:
					fileDialog.FileName += Localize.GetText("TableAndChart");
					break;
			}

			// Every case shows the dialog only after its filter is set, and exports only when the
			// dialog returns true.
			switch ((VMMesurement.ExportFormat)vmMesurement.ExportFormatSelectedIndex)
			{
				case VMMesurement.ExportFormat.PDF:
					fileDialog.Filter = Localize.GetText("FileNameFilterPDF");
					// GetValueOrDefault treats a null dialog result like cancel.
					if (!fileDialog.ShowDialog().GetValueOrDefault())
					{
						return;
					}
					report.ExportToPdf(fileDialog.FileName);
					break;
				case VMMesurement.ExportFormat.HTML:
					fileDialog.Filter = Localize.GetText("FileNameFilterHTML");
					if (!fileDialog.ShowDialog().GetValueOrDefault())
					{
						return;
					}
					report.ExportToHtml(fileDialog.FileName);
					break;
				case VMMesurement.ExportFormat.XLS:
					fileDialog.Filter = Localize.GetText("FileNameFilterXLS");
					if (!fileDialog.ShowDialog().GetValueOrDefault())
					{
						return;
					}
					report.ExportToXls(fileDialog.FileName);
					break;
				case VMMesurement.ExportFormat.CSV:
					fileDialog.Filter = Localize.GetText("FileNameFilterCSV");
					if (!fileDialog.ShowDialog().GetValueOrDefault())
					{
						return;
					}

					// The same choice as in StartExport decides between the measurand CSV writer
					// and the alarm CSV writer.
					if (vmMesurement.VisibleTableOrAlarms)
					{
						report.ExportToObberaCSV(fileDialog.FileName);
					}
					else
					{
						report.ExportToObberaAlarmCSV(fileDialog.FileName);
					}
					break;
			}

			// The folder of the chosen file is kept as the recent path.
			configData.RecentFilePath = Path.GetDirectoryName(fileDialog.FileName);
		}

		/// <summary>
		/// Uses the ACE OLE DB 12.0 provider; ExportExcel appends the data source and the extended
		/// properties.
		/// </summary>
		string mExcelCon = "Provider=Microsoft.ACE.OLEDB.12.0;";

		/// <summary>
		/// Writes mTable into a new workbook sheet named Report, one INSERT per row, and shows the
		/// elapsed milliseconds. The ID written is the zero-based row position, not the table's ID
		/// column. It needs at least four channel columns, because it reads val[0] to val[3].
		/// </summary>
		private void ExportExcel(string outfile)
		{
			// Convert.ToChar(34) is a double quote, so the extended properties become a quoted
			// value; HDR=Yes makes the first row hold the column names.
			string con = mExcelCon
						 + "Data Source=" + outfile
						 + ";Extended Properties="
						 + Convert.ToChar(34).ToString()
						 + "Excel 12.0 XML;HDR=Yes"
						 + Convert.ToChar(34).ToString();

			// Any existing file is deleted first, so CREATE TABLE starts from an empty workbook.
			System.IO.File.Delete(outfile);

			Stopwatch sw = new Stopwatch();
			sw.Start();

			using (OleDbConnection oleConnection = new OleDbConnection())
			{
				oleConnection.ConnectionString = con;
				oleConnection.Open();
				OleDbCommand cmd = new OleDbCommand();
				cmd.Connection = oleConnection;

				// .. neue Tabelle in Datei erstellen
				cmd.CommandText = "CREATE TABLE [Report] ([ID] INTEGER, [DATUM] TEXT, [Value1] TEXT, [Value2] TEXT, [Value3] TEXT, [Value4] TEXT)";
				cmd.ExecuteNonQuery();

				// Each row reuses the same command with its parameters cleared.
				for (int idx = 0; idx < mTable.Rows.Count; idx++)
				{
					DateTime actTime = (System.DateTime)mTable.Rows[idx][1];

					int dataCols = mTable.Columns.Count - firstDataCol;  //immer 2 drin => ID + Datum
					double[] val = new double[dataCols];
					for (int iCol = 0; iCol < dataCols; iCol++)
					{
						DataRow row = mTable.Rows[idx];
						val[iCol] = (ObberaDouble)row[iCol + firstDataCol];
					}

					// .. Datensatz einfuegen

					// .. set Number separator in Excel (? or bug in stringComparison of signs)
					cmd.CommandText = "INSERT INTO [Report] " +
									  "(ID, DATUM, Value1, Value2, Value3, Value4) " +
									  "values (?, ?, ?, ?, ?, ?)";
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("@ID", idx);
					// The date is written as text in the current culture's default format.
					cmd.Parameters.AddWithValue("@DATUM", actTime.ToString());
					// The invariant culture always writes a point as the decimal separator,
					// whatever the user's locale.
					cmd.Parameters.AddWithValue("@Value1", val[0].ToString(NumberFormatInfo.InvariantInfo));
					cmd.Parameters.AddWithValue("@Value2", val[1].ToString(NumberFormatInfo.InvariantInfo));
					cmd.Parameters.AddWithValue("@Value3", val[2].ToString(NumberFormatInfo.InvariantInfo));
					cmd.Parameters.AddWithValue("@Value4", val[3].ToString(NumberFormatInfo.InvariantInfo));
					cmd.ExecuteNonQuery();
				}
			}

			MessageBox.Show(sw.ElapsedMilliseconds.ToString());
		}

		/// <summary>
		/// Same pattern as PrintChartReport, with the table report class.
		/// </summary>
		private void PrintTableReport(ReportData data)
		{
			using (IObberaReport report = CreateReportObject(ReportType.Table))
			{
				report.CreateDataBindings(data);
				((XtraReport)report).ShowPreviewDialog();
			}
		}

		/// <summary>
		/// Same pattern, with the alarm report class and ReportAlarmData.
		/// </summary>
		private void PrintAlarmReport(ReportAlarmData data)
		{
			using (IObberaReport report = CreateReportObject(ReportType.Alarm))
			{
				report.CreateDataBindings(data);
				((XtraReport)report).ShowPreviewDialog();
			}
		}

		/// <summary>
		/// The caller owns the returned data and must dispose it, as StartExport does with using.
		/// It throws NotSupportedException once the tab has been closed.
		/// </summary>
		private ReportData CreateTableReportData()
		{
			if (mTable == null)
			{
				throw new NotSupportedException();
			}
			// Passing mTable gives the report its rows.
			ReportData reportData = new ReportData(mTable);
			FillReportHeaderData(reportData);
			return reportData;
		}

		/// <summary>
		/// Fills the header and statistics, then the alarm rows; as a side effect it replaces
		/// AlarmTable with a freshly built one.
		/// </summary>
		private ReportAlarmData CreateTableAlarmData()
		{
			if (mTable == null)
			{
				throw new NotSupportedException();
			}

			ReportAlarmData reportData = new ReportAlarmData();
			FillReportHeaderData(reportData);
			FillAlarmTableAndReportData(reportData);
			return reportData;
		}

		/// <summary>
		/// Fills the report's captions, measurement metadata and per-channel statistics. Only
		/// columns 2 to 5, that is the first four channels, map to the Channel1 to Channel4 fields;
		/// further channels are computed but do not appear in the report.
		/// </summary>
		private void FillReportHeaderData(ReportData reportData)
		{
			Logger.Debug("Starting ObberaTabMeasurement.FillReportHeaderData");

			// Dates and times use the current culture's default formats.
			reportData.DateCreated = DateTime.Now.ToString();
			reportData.Page = Localize.GetText("Page");
			reportData.DeviceName = Localize.GetText("DeviceName") + ": " + mMeasurement.Name;
			reportData.StartTime = Localize.GetText("DateStart") + ": " + mMeasurement.StartTime.ToLocalTime().ToString();
			reportData.EndTime = Localize.GetText("DateStop") + ": " + mMeasurement.EndTime.ToLocalTime().ToString();
			reportData.ChannelsInfo = Localize.GetText("MeasuringChannels") + ": " + mMeasurement.NumberOfChannels.ToString();
			reportData.MeasuringPoints = Localize.GetText("Measurands") + ": " + mMeasurement.NumberOfRows.ToString();
			// For ProtocolMeasurement, mMeasurement.Device.SerialNumber is empty
			reportData.DeviceSerialNumber = mMeasurement.SerialNumber.ToString();

			reportData.ChannelMinInfo = Localize.GetText("Min");
			reportData.ChannelMaxInfo = Localize.GetText("Max");
			reportData.ChannelAverageInfo = Localize.GetText("Mean");
			reportData.HeaderCellID = Localize.GetText("LineID");
			reportData.HeaderCellDate = Localize.GetText("Date");
			reportData.HeaderCellTime = Localize.GetText("Time");

			// The statistics arrays are created anew on each call, so every report computes its
			// values again.
			MinValue = new double[mTable.Columns.Count - firstDataCol];
			MaxValue = new double[mTable.Columns.Count - firstDataCol];
			MeanValue = new double[mTable.Columns.Count - firstDataCol];

			for (int i = firstDataCol; i < mTable.Columns.Count; i++)
			{
				// Setting the not-yet-computed markers means CalculateMinMaxMeanValues takes its
				// early return on none of these calls.
				MinValue[i - firstDataCol] = double.MinValue;
				MaxValue[i - firstDataCol] = double.MaxValue;
				MeanValue[i - firstDataCol] = double.MinValue;
				CalculateMinMaxMeanValues(i - firstDataCol);

				// "F02" gives two decimals, so 3.14159 shows as 3.14.
				switch (i)
				{
					case 2:
						reportData.Channel1Info = mTable.Columns[i].Caption;
						reportData.HeaderCellChannel1 = mTable.Columns[i].Caption;
						reportData.Channel1Enabled = true;
						reportData.Channel1Precision = 1;
						reportData.Channel1MinInfo = GetMinValue(i - firstDataCol).ToString("F02");
						reportData.Channel1MaxInfo = GetMaxValue(i - firstDataCol).ToString("F02");
						reportData.Channel1AverageInfo = GetMeanValue(i - firstDataCol).ToString("F02");
						break;
					case 3:
						reportData.Channel2Info = mTable.Columns[i].Caption;
						reportData.HeaderCellChannel2 = mTable.Columns[i].Caption;
						reportData.Channel2Enabled = true;
						reportData.Channel2Precision = 1;
						reportData.Channel2MinInfo = GetMinValue(i - firstDataCol).ToString("F02");
						reportData.Channel2MaxInfo = GetMaxValue(i - firstDataCol).ToString("F02");
						reportData.Channel2AverageInfo = GetMeanValue(i - firstDataCol).ToString("F02");
						break;
					case 4:
						reportData.Channel3Info = mTable.Columns[i].Caption;
						reportData.HeaderCellChannel3 = mTable.Columns[i].Caption;
						reportData.Channel3Enabled = true;
						reportData.Channel3Precision = 1;
						reportData.Channel3MinInfo = GetMinValue(i - firstDataCol).ToString("F02");
						reportData.Channel3MaxInfo = GetMaxValue(i - firstDataCol).ToString("F02");
						reportData.Channel3AverageInfo = GetMeanValue(i - firstDataCol).ToString("F02");
						break;
					case 5:
						reportData.Channel4Info = mTable.Columns[i].Caption;
						reportData.HeaderCellChannel4 = mTable.Columns[i].Caption;
						reportData.Channel4Enabled = true;
						reportData.Channel4Precision = 1;
						reportData.Channel4MinInfo = GetMinValue(i - firstDataCol).ToString("F02");
						reportData.Channel4MaxInfo = GetMaxValue(i - firstDataCol).ToString("F02");
						reportData.Channel4AverageInfo = GetMeanValue(i - firstDataCol).ToString("F02");
						break;
				}
			}

			Logger.Debug("Finished ObberaTabMeasurement.FillReportHeaderData");
		}

		/// <summary>
		/// Skips NaN cells and returns early when all three values for the channel are already
		/// computed. Values 2, NaN and 4 give min 2, max 4, errCount 1, cnt 2 and mean 3.00. A
		/// column with no rows or only NaN gives 0 for all three. The arrays must exist, which
		/// FillReportHeaderData ensures.
		/// </summary>
		public void CalculateMinMaxMeanValues(int channelID)
		{
			Logger.Debug(string.Format("Starting ObberaTabMeasurement.CalculateMinMaxMeanValues({0})", channelID));

			// A value still equal to its marker means the channel must be computed.
			if (MinValue[channelID] > double.MinValue && MaxValue[channelID] < double.MaxValue && MeanValue[channelID] > double.MinValue)
			{
				return;
			}

			double min = double.MaxValue;
			double max = double.MinValue;
			double mean = 0.0;
			int errCount = 0;
			double obberaDoubleValue;

			for (int i = 0; i < mTable.Rows.Count; i++)
			{
				var row = mTable.Rows[i];
				obberaDoubleValue = (ObberaDouble)row[channelID + firstDataCol];
				// NaN cells count as errors and do not enter the sum or the divisor.
				if (Double.IsNaN(obberaDoubleValue))
				{
					errCount++;
				}
				else
				{
					mean += obberaDoubleValue;
					if (obberaDoubleValue < min)
					{
						min = obberaDoubleValue;
					}
					if (obberaDoubleValue > max)
					{
						max = obberaDoubleValue;
					}
				}
			}

			// These are overwritten with 0 below when no valid cell was found.
			MinValue[channelID] = min;
			MaxValue[channelID] = max;
			var cnt = mTable.Rows.Count - errCount;
			// Dividing only by the count of valid cells keeps NaN cells out of the mean.
			if (cnt > 0)
			{
				mean = mean / cnt;
			}
			else
			{
				MinValue[channelID] = 0.0;
				MaxValue[channelID] = 0.0;
				mean = 0.0;
			}
			// Only the mean is rounded, to two decimals; min and max keep full precision.
			MeanValue[channelID] = Math.Round(mean, 2);
			Logger.Debug(string.Format("Finished ObberaTabMeasurement.CalculateMinMaxMeanValues({0})", channelID));
		}

		/// <summary>
		/// These getters compute nothing; call CalculateMinMaxMeanValues for the channel first, or
		/// they return the markers.
		/// </summary>
		public double GetMinValue(int channelID)
		{
			return MinValue[channelID];
		}

		public double GetMaxValue(int channelID)
		{
			return MaxValue[channelID];
		}

		public double GetMeanValue(int channelID)
		{
			return MeanValue[channelID];
		}



		/// <summary>
		/// Scans every row of mTable against each channel's limits and collects rows that break at
		/// least one limit. Each such row becomes a ReportAlarmItem and a row of the new
		/// AlarmTable. Channels without valid limits never raise an alarm, and NaN values fail both
		/// comparisons, so their deviation stays 0.
		/// </summary>
		private void FillAlarmTableAndReportData(ReportAlarmData reportData)
		{
			Logger.Debug("Starting ObberaTabMeasurement.FillAlarmTableData");
			bool[] limitsAreValid = new bool[mTable.Columns.Count - firstDataCol];
			double[] lowerLimit = new double[mTable.Columns.Count - firstDataCol];
			double[] upperLimit = new double[mTable.Columns.Count - firstDataCol];
			ReportAlarmItem reportAlarmItem = new ReportAlarmItem();
			// The AlarmTable row holds ID and date plus a value and a deviation per channel: with
			// 3 channels that is 3 * 2 + 2 = 8 entries.
			object[] tableRow = new object[(mTable.Columns.Count - 2) * 2 + 2];
			AlarmTable = new TeldaNor.AlarmTable(this.Measurement);


			// Limits are read once per channel here instead of once per row.
			for (int i = firstDataCol; i < mTable.Columns.Count; i++)
			{
				TeldaNor.Channel channel = mMeasurement.GetChannel(i - firstDataCol) as TeldaNor.Channel;
				limitsAreValid[i - firstDataCol] = channel.LimitsAreValid;
				lowerLimit[i - firstDataCol] = channel.LowerLimit;
				upperLimit[i - firstDataCol] = channel.UpperLimit;

				string value = Localize.GetText("Value");
				string diff = Localize.GetText("Diff");
				switch (i)
				{
					case 2:
						reportData.Channel1ValueHeader = value;
						reportData.Channel1DiffHeader = diff;
						break;
					case 3:
						reportData.Channel2ValueHeader = value;
						reportData.Channel2DiffHeader = diff;
						break;
					case 4:
						reportData.Channel3ValueHeader = value;
						reportData.Channel3DiffHeader = diff;
						break;
					case 5:
						reportData.Channel4ValueHeader = value;
						reportData.Channel4DiffHeader = diff;
						break;
				}
			}

			// Both reportAlarmItem and tableRow live across rows and are renewed only after a row
			// with an alarm.
			for (int i = 0; i < mTable.Rows.Count; i++)
			{
				bool rowContainsAlarm = false;
				DataRow row = mTable.Rows[i];
				for (int j = firstDataCol; j < mTable.Columns.Count; j++)
				{
					double deviation = 0;
					double value = (ObberaDouble)row[j];
					// A value above the upper limit gives a positive deviation (value - upper) and
					// a value below the lower limit a negative one (value - lower).
					if (limitsAreValid[j - firstDataCol])
					{
						if (value > upperLimit[j - firstDataCol])
						{
							deviation = value - upperLimit[j - firstDataCol];
						}
						else if (value < lowerLimit[j - firstDataCol])
						{
							deviation = value - lowerLimit[j - firstDataCol];
						}
						// Rounding comes before the zero test: with upper limit 30, value 31.237
						// gives 1.24 and is an alarm, while with lower limit 10, value 9.996 gives
						// -0.004, which rounds to 0 and is not.
						deviation = Math.Round(deviation, 2);

						if (deviation != 0)
						{
							rowContainsAlarm = true;

							// After an alarm row both objects are set to null, so the next alarm
							// row gets new ones here.
							if (reportAlarmItem == null)
							{
								reportAlarmItem = new ReportAlarmItem();
							}
							reportAlarmItem.ID = (int)row[0];
							reportAlarmItem.Date = (DateTime)row[1];

							if (tableRow == null)
							{
								tableRow = new object[(mTable.Columns.Count - 2) * 2 + 2];
							}
							if (tableRow != null)
							{
								tableRow[0] = row[0];
								tableRow[1] = reportAlarmItem.Date;
							}

							// Channel column j stores its value at (j - 2) * 2 + 2 and its
							// deviation right after it: column 3 uses slots 4 and 5. Channels
							// without an alarm in this row leave their slots null.
							tableRow[(j - 2) * 2 + 2] = new ObberaDouble(value);
							tableRow[(j - 2) * 2 + 2 + 1] = new ObberaDouble(deviation);

							// Only the first four channels have fields in ReportAlarmItem; later
							// channels appear only in AlarmTable.
							switch (j)
							{
								case 2:
									reportAlarmItem.Channel1Value = value;
									reportAlarmItem.Channel1DeviationFromLimit = deviation;
									break;
								case 3:
									reportAlarmItem.Channel2Value = value;
									reportAlarmItem.Channel2DeviationFromLimit = deviation;
									break;
								case 4:
									reportAlarmItem.Channel3Value = value;
									reportAlarmItem.Channel3DeviationFromLimit = deviation;
									break;
								case 5:
									reportAlarmItem.Channel4Value = value;
									reportAlarmItem.Channel4DeviationFromLimit = deviation;
									break;
							}
						}
					}
				} // for each column
				// Rows without an alarm add nothing, and the objects from the row-start allocation
				// stay for the next row.
				if (rowContainsAlarm)
				{
					reportData.AlarmData.Add(reportAlarmItem);
					reportAlarmItem = null;
					AlarmTable.Rows.Add(tableRow);
					tableRow = null;
				} // if (rowContainsAlarm)
			} // for each row

			Logger.Debug("Finished ObberaTabMeasurement.FillAlarmTableData");
		}

		#endregion
		#region Menupunkte durchlaufen

		/// <summary>
		/// The presenter receives the measurement's DeliveryAdress and the tab's file name.
		/// </summary>
		private void ObberaButtonSendMail_Click(object sender, RoutedEventArgs e)
		{
			_presenter.SendMail(this.Measurement.DeliveryAdress, this.FileName);
		}

		#endregion //Eventhandler
		#region C1ChartAndTable
		/// <summary>
		/// Action left down
		/// </summary>
		private void Actions_Leave(object sender, EventArgs e)
		{
			// Runs when a chart mouse action ends: scroll bars follow the new zoom, and a pending
			// marker-limit message is shown.
			UpdateSrcollbarSichtbarkeit();
			DisplayMarkersResult();
		}

		/// <summary>
		/// Shows the message at most once per flagged event and clears the flag.
		/// </summary>
		private void DisplayMarkersResult()
		{
			if (ExceededMaxCountMarkers)
			{
				ExceededMaxCountMarkers = false;
				MessageBox.Show(Localize.GetText("MaximumMarkersExceeded") + " " + MarkerPointCountMax.ToString(), Localize.GetText("Error"), MessageBoxButton.OK, MessageBoxImage.Information);
			}
		}

		/// <summary>
		/// Action left up
		/// </summary>
		private void Actions_Enter(object sender, EventArgs e)
		{
			// The cursor shows the current action: a vertical resize for scaling, and a move
			// cursor for panning only while zoomed (Scale not 1), otherwise an arrow.
			if (sender is ScaleAction)
			{
				c1chart.Cursor = Cursors.SizeNS;
			}
			else if (sender is TranslateAction)
			{
				if (c1chart.View.AxisX.Scale != 1)
				{

					c1chart.Cursor = Cursors.SizeAll;
				}

				else
				{
					c1chart.Cursor = Cursors.Arrow;
				}
			}

			// Zooming and scaling change how many samples are visible, so the marker limit is
			// checked again.
			if (sender is ZoomAction || sender is ScaleAction)
			{
				RecalcAllMarkers();
			}
		}
		/// <summary>
		/// For each active channel in the graph settings, the marker of the series whose column
		/// caption matches the selected channel is computed again through DisplayMarkers.
		/// </summary>
		private void RecalcAllMarkers()
		{

			VMMesurement viewModel = (VMMesurement)DataContext;
			foreach (VMGraphSettings itemModel in viewModel.GraphSettings.Values)
			{
				for (int idx = firstDataCol; idx < mTable.Columns.Count; idx++)
				{
					// A channel matches by its column caption, not by its position.
					if (mTable.Columns[idx].Caption == itemModel.SelectedChannel && itemModel.ChannelIsActivated)
					{
						Marker marker = DisplayMarkers(serie[idx - firstDataCol].XValuesSource, itemModel.SelectedMarkerIndex);
						serie[idx - firstDataCol].SymbolMarker = marker;
					}
				}
			}
		}

		/// <summary>
		/// Removes the markers of every matched channel, active or not; ResetZoom calls it before
		/// resetting the scales.
		/// </summary>
		private void ResetAllMarkers()
		{

			VMMesurement viewModel = (VMMesurement)DataContext;
			foreach (VMGraphSettings itemModel in viewModel.GraphSettings.Values)
			{
				for (int idx = firstDataCol; idx < mTable.Columns.Count; idx++)
				{
					if (mTable.Columns[idx].Caption == itemModel.SelectedChannel)
					{
						serie[idx - firstDataCol].SymbolMarker = Marker.None;
					}
				}
			}
		}

		private void GridMeasurement_MouseButtonDown(object sender, MouseButtonEventArgs e)
		{

			// A mouse-down right after a double-click keeps the crosshair that was just fixed; any
			// other mouse-down unfixes and clears it.
			if (mouseDoubleClicked == false)
			{
				fixCrosshair = false;
				delCrosshair();
			}
			mouseDoubleClicked = false;

			// While the button is held, SetCrosshair_OnMousePos only refreshes the tooltip.
			mousePressed = true;
			System.Console.WriteLine("LeftMouseDown");
		}

		private void GridMeasurement_MouseButtonUp(object sender, MouseButtonEventArgs e)
		{
			mousePressed = false;
			System.Console.WriteLine("LeftMouseUp");
		}

		/// <summary>
		/// Löscht Fadenkreuz
		/// </summary>
		private void c1chart_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			// A right click clears and unfixes the crosshair.
			delCrosshair();
		}

		/// <summary>
		/// Löscht das Fadenkreuz
		/// </summary>
		private void ZoomInMouseWheel(object sender, MouseWheelEventArgs e)
		{
			// Zooming with the wheel moves the data under the crosshair, so it is cleared.
			delCrosshair();
		}

		/// <summary>
		/// Fadenkreuz auf Mausposition
		/// </summary>
		private void SetCrosshair_OnMousePos(object sender, MouseEventArgs e)
		{

			// With no button held, the arrow cursor returns after a pan or scale cursor.
			if (e.LeftButton == MouseButtonState.Released && e.RightButton == MouseButtonState.Released)
			{
				c1chart.Cursor = Cursors.Arrow;
			}

			Point mousePosition = e.GetPosition(c1chart);

			// When the crosshair is switched off in the x-scale settings, only the tooltip is
			// closed.
			if (((VMMesurement)DataContext).VMSettingsXScale.CrosshairEnabled)
			{

				// A fixed crosshair or a held button keeps the lines where they are; only the
				// tooltip text is shown again.
				if ((c1chart == null) || (fixCrosshair) || (mousePressed == true))  //Fadenkreuz wird nicht gezeichnet wenn die Maustaste gedrückt ist.            
				{
					SetToolTipText();
					return;
				}
			}
			else
			{
				if (c1chart.ToolTip != null)
				{
					((ToolTip)c1chart.ToolTip).IsOpen = false;
				}
				return;
			}
			// The tooltip shows the text CalcCrosshairPosition just built.
			CalcCrosshairPosition(mousePosition.X, mousePosition.Y);
			SetToolTipText();
		}

		/// <summary>
		/// Stellt das Fadenkreuz fest
		/// </summary>
		private void FixCrosshair_DoubleClick(object sender, MouseButtonEventArgs e)
		{
			mouseDoubleClicked = true; //Actions_Leave(sender.e) will Crosshair delete clear with the next following mouseup command. Therefore The next following mouseup command should be locked.
			// Each double-click toggles the fixed state; the double-click flag is read and cleared
			// by GridMeasurement_MouseButtonDown.
			if (fixCrosshair)
			{
				fixCrosshair = false;
			}
			else
			{
				fixCrosshair = true;
			}
			System.Console.WriteLine("MouseDoubleClick");
		}

		/// <summary>
		/// Fadenkreuz wird gelöscht, sobald die Maus das Triggergebiet verlässt
		/// </summary>
		private void DeleteCrosshair_IfMouseLeave(Object sender, MouseEventArgs e)
		{

			// A fixed crosshair stays when the mouse leaves the chart.
			if (fixCrosshair == true)
			{
				return;
			}
			delCrosshair();
		}
		#endregion

		#region IView NOSONAR
		/// <summary>
		/// Many methods cast DataContext to VMMesurement, so the model passed here must be of that
		/// type.
		/// </summary>
		public void SetModel(IViewModel model)
		{
			this.DataContext = model;
		}

		/// <summary>
		/// A presenter that is not an IPresenterAnalyse makes this cast throw InvalidCastException.
		/// </summary>
		public void SetPresenter(IPresenter presenter)
		{
			this._presenter = (IPresenterAnalyse)presenter;
		}

		/// <summary>
		/// Key under which the presenter registers and later removes this view.
		/// </summary>
		public Guid ID
		{
			get { return _id; }
		}
		#endregion

		#region Chart
		/// <summary>
		///Zoom-Einstellungen zurücksetzen
		/// </summary>
		public void ResetZoom()
		{
			// Markers are cleared before the scales are reset, because DisplayMarkers would count
			// the samples in the zoomed range.
			ResetAllMarkers();
			c1chart.BeginUpdate();
			// A scale of 1 shows the full range on both axes, so UpdateSrcollbarSichtbarkeit then
			// hides both scroll bars.
			c1chart.View.AxisX.Scale = 1;
			c1chart.View.AxisY.Scale = 1;
			UpdateSrcollbarSichtbarkeit();
			delCrosshair();
			fixCrosshair = false;
			c1chart.EndUpdate();
		}
		#endregion

		#region Grafik
		/// <summary>
		/// Wraps a lazy sequence so that the chart can enumerate it as often as it needs: each
		/// GetEnumerator call starts a new pass over the source.
		/// </summary>
		private class RSTDoubleCollection : IEnumerable
		{
			/// <summary>
			/// The sequence from DoubleValues, read again from mTable on each pass.
			/// </summary>
			private IEnumerable<double> _enum;
			public RSTDoubleCollection(IEnumerable<double> en)
			{
				this._enum = en;
			}
			/// <summary>
			/// The source enumerator is wrapped so that Reset does not throw.
			/// </summary>
			public IEnumerator GetEnumerator()
			{
				return new ResetableEnumerator<double>() { Enumerator = _enum.GetEnumerator() };
			}
		}

		private class RSTDTCollection : IEnumerable
		{
			private IEnumerable<System.DateTime> _enum;
			public RSTDTCollection(IEnumerable<System.DateTime> en)
			{
				this._enum = en;
			}
			public IEnumerator GetEnumerator()
			{
				return new ResetableEnumerator<System.DateTime>() { Enumerator = _enum.GetEnumerator() };
			}
		}

		/// <summary>
		/// Passes everything to the wrapped enumerator except Reset.
		/// </summary>
		private class ResetableEnumerator<T> : IEnumerator<T>
		{
			public IEnumerator<T> Enumerator { get; set; }
			public T Current
			{
				get { return Enumerator.Current; }
			}

			public void Dispose()
			{
				Enumerator.Dispose();
			}

			object System.Collections.IEnumerator.Current
			{
				get { return this.Current; }
			}

			public bool MoveNext()
			{
				return Enumerator.MoveNext();
			}

			/// <summary>
			/// Enumerators from yield-return methods throw NotSupportedException on Reset; this one
			/// does nothing instead and does not move back, because a new pass comes from
			/// GetEnumerator.
			/// </summary>
			public void Reset()
			{
			}
		}

		/// <summary>
		/// Lazy: each pass reads the current rows of mTable and converts each cell through
		/// ObberaDouble.
		/// </summary>
		private IEnumerable<double> DoubleValues(int iCol)
		{
			foreach (System.Data.DataRow row in mTable.Rows)
			{
				yield return (ObberaDouble)row[iCol];
			}
		}

		/// <summary>
		/// Lazy timestamps from column 1, one per row, in row order.
		/// </summary>
		private IEnumerable<System.DateTime> TimeValues()
		{
			foreach (System.Data.DataRow row in mTable.Rows)
			{
				yield return (System.DateTime)row[1];
			}
		}

		/// <summary>
		/// Time axis contains resetable enumerator (C1Chart will be difficult with normal IEnumeration).
		/// </summary>
		private void InitTimeAxis()
		{
			// All curves share this x source, so their samples line up by row.
			XTime = new RSTDTCollection(TimeValues());

			int numRows = mTable.Rows.Count;

			// Keep first & last date for x scaling
			this.dateStart = (DateTime)mTable.Rows[0][1];
			// The table needs at least one row; the first and last rows give the full date range.
			this.dateEnd = (DateTime)mTable.Rows[numRows - 1][1];
		}

		/// <summary>
		/// Erzeugt das Kurvendiagramm mit allen aktiven Kanälen
		/// </summary>
		public void RefreshChart()
		{
			// Builds every curve, limit line, axis range and TGraph item again from the graph
			// settings. BeginUpdate and EndUpdate bracket the work so that the chart redraws once
			// at the end.
			c1chart.BeginUpdate();

			#region Remove JIC
			// The chart series, TGraph items, unit ranges and slot counter start from scratch;
			// UnitAxes and the y axes already added stay.
			m_graph.Items.Clear();
			c1chart.Data.Children.Clear();
			CurveAttributes.Clear();

			// Series slots are handed out again from 0 in graph-settings order.
			ChartValuesCounter = 0;


			// Bei Initialisierung erhalten alle Achsen die gleichen Einstellungen
			TeldaNor.Channel currentChannel = mMeasurement.GetChannel(0) as TeldaNor.Channel;

			double dMin = Double.MaxValue;
			double dMax = Double.MinValue;
			#endregion

			// One VMGraphSettings entry per channel settings view; each entry names its channel by
			// caption.
			VMMesurement viewModel = (VMMesurement)DataContext;

			// Each entry is matched against the column captions, and the break at the end stops at
			// the first matching column.
			foreach (VMGraphSettings itemModel in viewModel.GraphSettings.Values)
			{
				for (int idx = firstDataCol; idx < mTable.Columns.Count; idx++)
				{
					if (mTable.Columns[idx].Caption == itemModel.SelectedChannel)
					{

						// .. Größten bzw. kleinsten Wert auf 1. bzw. 69. Achse zwischenspeichern
						dMin = Double.MaxValue;
						// Start from the empty markers; for a unit seen earlier in this refresh,
						// the stored range replaces them below.
						dMax = Double.MinValue;
						Axis axis = null; //Axis.

						bool UnitIsOne = false;
						currentChannel = mMeasurement.GetChannel(idx - firstDataCol) as TeldaNor.Channel;

						// The axis name keeps only ASCII letters of the unit: "m/s" becomes "ms".
						var axisName = Regex.Replace(Convert.ToString(currentChannel.Unit), "[^a-zA-Z]", "");

						// UnitIsOne marks the first channel of its unit in this refresh; it stores
						// its final range in CurveAttributes below.
						if (CurveAttributes.ContainsKey(currentChannel.Unit.ToString()))
						{
							dMin = CurveAttributes[currentChannel.Unit.ToString()].MinValue;
							dMax = CurveAttributes[currentChannel.Unit.ToString()].MaxValue;
						}
						else
						{
							UnitIsOne = true;
						}

						// .. Abfrage ob Abszisse schon vorhanden
						axis = AddAxes(currentChannel, idx, axis, axisName);

						// Minimum und Maximum in Spalte finden 
						double tmp_dMin = double.MaxValue;
						// Filled by CalculateRowData with the column's own min and max; NaN cells
						// leave them unchanged.
						double tmp_dMax = double.MinValue;

						ArrayList dGraph = new ArrayList();

						DataColumn col = mTable.Columns[idx];

						// A fresh wrapper over the live column, so the chart reads the values
						// lazily.
						var Y = new RSTDoubleCollection(DoubleValues(idx));

						// Precondition: dateStart must be set, since CalculateRowData reads it for
						// each row.
						CalculateRowData(idx, ref tmp_dMin, ref tmp_dMax);

						//Wenn die Spalte komplett mit NaN ist, bleiben tmp_dMax/min unverändert, sodass es unten zu Fehlern beim Skalieren kommt
						if (tmp_dMin == double.MaxValue || tmp_dMax == double.MinValue)
						{
							tmp_dMin = -10;
							tmp_dMax = 10;
						}

						// The legend text from the settings becomes the series label.
						string strInfo = itemModel.Legend;

						// Index 1 gives dashes, index 2 dots, and anything else a solid line; see
						// LineStyle.
						var tmp_LineStyle = LineStyle(itemModel.SelectedLineArtIndex);

						#region Unit

						// Fills serie[ChartValuesCounter], so this must run before the counter is
						// raised.
						GenerateCurves(itemModel, axisName, Y, strInfo, tmp_LineStyle);

						// The limit lines also use the current counter for their slots.
						if (itemModel.ShowLimits) DisplayLimitLines(dateStart, dateEnd, currentChannel, itemModel, tmp_LineStyle, axisName);
						#endregion
						// Raised only after the curve and its limit lines have taken their slots.
						ChartValuesCounter++;

						// .. Skalierung aktivieren
						TimeSpan t = dateEnd - dateStart;

						// avoid min and max the same
						if (t.TotalMinutes == 0)
						{
							t = new TimeSpan(0, 1, 0);              // prevent zero scaling if there is only one time sample
						}

						// Automatic mode lets the chart pick the x range; otherwise the manual
						// dates are applied when start is before end, and an error message is
						// shown if not.
						if (viewModel.VMSettingsXScale.Automatic == true)
						{
							SetC1AutoScaleX(true);
						}
						else
						{
							// This writes the field, so the limit lines of later channels in this
							// loop, and of later refreshes, start at the manual start date.
							dateStart = viewModel.VMSettingsXScale.MinValueDate;
							t = viewModel.VMSettingsXScale.MaxValueDate - viewModel.VMSettingsXScale.MinValueDate;   // übergebe Zeitunterschied für korrektes Hintergrundgitter
							if (viewModel.VMSettingsXScale.MaxValueDate > viewModel.VMSettingsXScale.MinValueDate)
							{
								SetC1ScaleX(viewModel.VMSettingsXScale.MinValueDate, viewModel.VMSettingsXScale.MaxValueDate);
							}
							else
							{
								MessageBox.Show(Localize.GetText("StartStopDateError"), Localize.GetText("Error"), MessageBoxButton.OK, MessageBoxImage.Error);
							}
						}
						#region Unit
						// stelle Graph wieder her (wie bei DisplayChart). Achtung: RefreshOldGraph bewirkt auch, 
						// dass vorhandene Cursor oder Overlay entfernt werden (m_graph.Items.Add, ..).
						Graph.TGraphItem graph1;
						double dPrecision;
						// Adds the TGraph item for this channel with the style from the settings;
						// the span comes back unchanged and the precision is 0.1.
						t = RefreshOldGraph(dateStart, currentChannel, t, itemModel, idx, dGraph, strInfo, out graph1, out dPrecision);
						#endregion

						// Menüeinstellung Skalierung zu der entsprechenden Achse hinzufügen
						if (itemModel.Automatic == true)
						{
							#region Unit
							// Automatic range: start from the unit's range, widen by the limits if
							// shown, then by the data, padding by 5% each time. With data 12 to 18
							// and shown limits 10 to 20, the limits give 10 to 20 and then 9.5 to
							// 20.5; the data fits inside, and the second padding gives 8.95 to
							// 21.05.
							if (itemModel.ShowLimits)
							{
								SetLimits(currentChannel.LowerLimit, ref dMin, currentChannel.UpperLimit, ref dMax);
								AddOffSetLimts(ref dMin, ref dMax, 5); // Falls es einen Grenzwert gibt, überschreibe Messwert 
							}

							SetLimits(tmp_dMin, ref dMin, tmp_dMax, ref dMax);
							AddOffSetLimts(ref dMin, ref dMax, 5); //Vergroeßert den Graphen für ein etwas luftigeres Bild im Report
							#endregion
						}
						else
						{
							// Manual range: the settings' min and max, widened to include a range
							// already stored for this unit.
							SetLimits(itemModel.MinValue, ref dMin, itemModel.MaxValue, ref dMax);
						}
						// Writes the range used back into the settings, so the settings view shows
						// it.
						SetGraphSettingsMinMaxValues(dMin, dMax, itemModel);

						// Only the first channel of a unit stores its range; later channels with
						// that unit read it at the top of the loop.
						if (UnitIsOne)
						{
							CurveAttribute tmp_CurveAttribute = new CurveAttribute();
							tmp_CurveAttribute.MinValue = dMin;
							tmp_CurveAttribute.MaxValue = dMax;
							CurveAttributes.Add(currentChannel.Unit.ToString(), tmp_CurveAttribute);
						}

						graph1.SetYScale(dMin, dMax, dPrecision);
						#region Unit
						// AddAxes returns null when the unit already has an axis, so the axis is
						// looked up by name.
						if (axis == null)
						{
							axis = GetAchse(axisName);
						}

						// Fixes this axis to the computed range, with auto scaling off.
						SetC1ScaleY(dMin, dMax, axis);

						// The first data column's range becomes the reference that the dependent
						// axes map from.
						if (idx == firstDataCol)
						{
							Axis1Min = dMin;
							Axis1Max = dMax;
						}
						else if (idx > firstDataCol)
						{
							double AxisTmpMin = dMin;
							double AxisTmpMax = dMax;

							// A dependent axis shows the main y range converted linearly: with
							// axis 1 at 0 to 100 and this axis at 10 to 20, the value 50 maps to
							// 50 * (10 / 100) + 10 = 15.
							axis.IsDependent = true;
							// AxisTmpMin and AxisTmpMax are copied per pass for the lambda, while
							// Axis1Min and Axis1Max are read from the fields each time it is
							// called.
							axis.DependentAxisConverter = (double p) => (p - Axis1Min) * ((AxisTmpMax - AxisTmpMin) / (Axis1Max - Axis1Min)) + AxisTmpMin;

						}
						break;
						#endregion
					}
				}
			}
			c1chart.EndUpdate();
		}

		/// <summary>
		/// refreshed model view of graph settings (MinValue and MaxValue)
		/// </summary>
		/// <param name="minYVal">min value</param>
		/// <param name="maxYVal">max value</param>
		/// <param name="itemModel">item with MinValue and MaxValue</param>
		private static void SetGraphSettingsMinMaxValues(double minYVal, double maxYVal, VMGraphSettings itemModel)
		{
			// Writes the range into the view model, which the settings view shows.
			itemModel.MinValue = minYVal;
			itemModel.MaxValue = maxYVal;
		}

		/// <summary>
		/// Gives each new unit one y axis: the first data column takes the chart's main y axis.
		/// Other units get a new dependent axis, on the far side when the unit count is even and on
		/// the near side when it is odd. With units A, B and C appearing first in columns 2, 3 and
		/// 4, A takes the main axis, B goes far and C near. It returns the newAxis argument, here
		/// null, when the unit already has an axis.
		/// </summary>
		private Axis AddAxes(TeldaNor.Channel currentChannel, int iCol, Axis newAxis, String axisName)
		{
			// Units are compared by their full text, while axis names keep only letters.
			if (UnitAxes.Contains(currentChannel.Unit.ToString()) == false)
			{
				UnitAxes.Add(currentChannel.Unit.ToString());
				if (iCol == firstDataCol)
				{
					newAxis = c1chart.View.AxisY;

					CreateTitle(newAxis, currentChannel.Unit.ToString(), null, true);
					newAxis.Name = axisName;
				}

				else if (UnitAxes.Count % 2 == 0)
				{
					newAxis = AddAchse(axisName, currentChannel.Unit.ToString(), true, true, Colors.Black);
				}

				else
				{
					newAxis = AddAchse(axisName, currentChannel.Unit.ToString(), true, false, Colors.Black);
				}
			}
			return newAxis;
		}

		private void GenerateCurves(VMGraphSettings itemModel, String axisName, IEnumerable Y, String strInfo, DoubleCollection tmp_LineStyle)
		{
			// An inactive channel still gets a series, with transparent line and symbols, so the
			// slot and its axis stay in use.
			if (itemModel.ChannelIsActivated == true)
			{
				// The marker is checked against the sample limit, and the message is shown at once
				// if it was exceeded.
				Marker marker = DisplayMarkers(XTime, itemModel.SelectedMarkerIndex);
				DisplayMarkersResult();
				// Line and symbol width is the settings index plus one: index 0 draws 1 unit wide.
				serie[ChartValuesCounter] = new XYDataSeries()
				{
					XValuesSource = XTime,
					ValuesSource = Y,
					Label = strInfo,

					ConnectionFill = new SolidColorBrush(itemModel.C1ChartColor),
					ConnectionStrokeThickness = itemModel.SelectedLineWidthIndex + 1,
					ConnectionStrokeDashes = tmp_LineStyle,
					SymbolMarker = marker,

					AxisY = axisName,

					SymbolFill = new SolidColorBrush(itemModel.C1ChartColor),
					SymbolStroke = new SolidColorBrush(itemModel.C1ChartColor),
					SymbolStrokeThickness = itemModel.SelectedLineWidthIndex + 1
				};
			}
			else
			{
				serie[ChartValuesCounter] = new XYDataSeries()
				{
					XValuesSource = XTime,
					ValuesSource = Y,

					ConnectionFill = new SolidColorBrush(Colors.Transparent),
					ConnectionStrokeThickness = itemModel.SelectedLineWidthIndex + 1,
					ConnectionStrokeDashes = tmp_LineStyle,

					AxisY = axisName,

					SymbolFill = new SolidColorBrush(Colors.Transparent),
					SymbolStroke = new SolidColorBrush(Colors.Transparent),
					SymbolStrokeThickness = itemModel.SelectedLineWidthIndex + 1
				};
			}

			// ShowNaNGap breaks the line at NaN values instead of joining across them.
			serie[ChartValuesCounter].Display = SeriesDisplay.ShowNaNGap;
			c1chart.Data.Children.Add(serie[ChartValuesCounter]);
		}

		// stelle Graph wieder her (wie bei DisplayChart). Achtung: RefreshOldGraph bewirkt auch, 
		// dass vorhandene Cursor oder Overlays entfernt werden (m_graph.Items.Add, ..).
		private TimeSpan RefreshOldGraph(System.DateTime dateStart, TeldaNor.Channel currentChannel, TimeSpan timeSpan, VMGraphSettings itemModel, int iCol, ArrayList dGraph1, string strInfo, out Graph.TGraphItem graph1, out double dPrecision)
		{

			// RefreshChart passes an empty point list; the item carries the style and the limits.
			graph1 = m_graph.Items.Add(dGraph1, strInfo, currentChannel.LowerLimit, currentChannel.UpperLimit);

			graph1.Color = itemModel.ChartColor;
			graph1.C1Color = itemModel.C1ChartColor;
			graph1.Thickness = itemModel.SelectedLineWidth;
			graph1.DashStyle = itemModel.SelectedLineArt;
			graph1.MarkerType = itemModel.MarkerType;
			graph1.Autoscale = itemModel.Automatic;
			graph1.ShowLimits = itemModel.ShowLimits;

			// The limits are then replaced by those of the item at the channel's position in
			// m_graph.Items.
			graph1.LowerLimit = m_graph.Items[iCol - firstDataCol].LowerLimit;
			graph1.UpperLimit = m_graph.Items[iCol - firstDataCol].UpperLimit;
			dPrecision = 0.1;
			// The span is returned as it was given.
			return timeSpan;
		}
		/// <summary>
		/// Checks the main y axis name first in each pass, then the axes in the Axes collection,
		/// and throws when no axis has the name.
		/// </summary>
		private Axis GetAchse(String name)
		{
			foreach (Axis a in c1chart.View.Axes)
			{
				// The Axes collection always holds the date axis from InitC1Chart, so this check
				// runs at least once.
				if (c1chart.View.AxisY.Name == name)
					return c1chart.View.AxisY;
				if (a.Name == name)
					return a;
			}

			throw new Exception(String.Format("Axe not found: {0}", name));
		}
		/// <summary>
		/// Builds the dash pattern for a line-style index: 1 gives 6 on and 4 off, 2 gives 1 on and
		/// 2 off, and any other index an empty collection, which is a solid line.
		/// </summary>
		private DoubleCollection LineStyle(int select)
		{
			DoubleCollection Line_Dashes = new DoubleCollection();
			switch (select)
			{
				case 1:
					{
						Line_Dashes.Add(6);   //Strich
						Line_Dashes.Add(4);  //Auslassungen in Pixel
						break;
					}
				case 2:
					{
						Line_Dashes.Add(1);
						Line_Dashes.Add(2);
						break;
					}
			}
			return Line_Dashes;
		}

		/// <summary>
		/// Widens dMin and dMax with the column's values. NaN fails both comparisons and is
		/// skipped, and a row that throws is logged and skipped.
		/// </summary>
		private void CalculateRowData(int iCol, ref double dMin, ref double dMax)
		{
			for (int pos = 0; pos < mTable.Rows.Count; pos++)
			{
				System.Data.DataRow row = mTable.Rows[pos];
				try
				{
					System.DateTime time = (System.DateTime)row[1];
					System.TimeSpan dt = time - dateStart;

					// The conversion through ObberaDouble can throw for a cell of another type,
					// which the catch below logs.
					double val = (ObberaDouble)row[iCol];

					if (val < dMin)
					{
						dMin = val;
					}

					if (val > dMax)
					{
						dMax = val;
					}
				}
				catch (Exception ex)
				{
					Logger.Error(SydaTia.Format.Exception(ex));
				}
			}
		}

		/// <summary>
		/// Creates a y axis for one unit, with up to two decimals in its labels ("####.##"), puts
		/// its title on the matching side and adds it to the chart.
		/// </summary>
		private Axis AddAchse(
			string name,
			string einheit,
			bool depend,
			bool far,
			Color aColor)
		{
			AxisPosition position = AxisPosition.Near;
			if (far == true)
			{
				position = AxisPosition.Far;
			}

			Axis axis = new Axis
			{
				AxisType = AxisType.Y,
				IsDependent = depend,
				Foreground = new SolidColorBrush(aColor),
				Name = name,
				AnnoFormat = "####.##",
				Position = position
			};

			// Far-side titles are rotated by 270 degrees and near-side ones by 90, so the text
			// faces the plot.
			if (far)
			{
				CreateTitle(axis, einheit, new SolidColorBrush(aColor), false);
			}
			else
			{
				CreateTitle(axis, einheit, new SolidColorBrush(aColor), true);
			}

			c1chart.View.Axes.Add(axis);
			return axis;
		}

		private void CreateTitle(Axis ax, String text, SolidColorBrush aColor, bool near)
		{
			// A null brush keeps the default foreground of the title text.
			int iWinkel = 90;
			if (near == false)
			{
				iWinkel = 270;
			}

			TextBlock tb = new TextBlock
			{
				TextAlignment = TextAlignment.Right,
				Text = text,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Bottom,
				Width = 20,
				RenderTransform = new RotateTransform { Angle = iWinkel },
				RenderTransformOrigin = new Point(0.5, 0.5)
			};
			if (aColor != null)
			{
				tb.Foreground = aColor;
			}

			ax.Title = new Border { HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top, Child = tb };
		}

		/// <summary>
		/// Zeichnet die Grenzwertlinien in die Eigenschaften der Messung
		/// </summary>
		private void DisplayLimitLines(
			System.DateTime dateStart, System.DateTime dateEnd, TeldaNor.Channel currentChannel, VMGraphSettings itemModel, DoubleCollection tmp_LineStyle, String axisName)
		{

			// .. Grenzwerte (unterer Grenzwert) anzeigen
			System.DateTime[] time ={
					dateStart,
					dateEnd
				};

			// Each limit is a two-point series from dateStart to dateEnd on the channel's axis,
			// drawn in the curve's colour and style. With the counter at 1 the lower line takes
			// slot 2 and the upper line slot 3.
			double[] limit ={ currentChannel.LowerLimit,
								  currentChannel.LowerLimit
							  };

			// .. erzeuge item für die Linie des unteren Grenzwerts
			serieLimitLines[2 * ChartValuesCounter] = new XYDataSeries()
			{
				XValuesSource = time,
				ValuesSource = limit,
				ConnectionFill = new SolidColorBrush(itemModel.C1ChartColor),
				ConnectionStrokeThickness = itemModel.SelectedLineWidthIndex + 1,
				ConnectionStrokeDashes = tmp_LineStyle,
				AxisY = axisName
			};
			// The lower line is added before the upper one.
			c1chart.Data.Children.Add(serieLimitLines[2 * ChartValuesCounter]);

			// .. oberer Grenzwert
			double[] limit1 = { currentChannel.UpperLimit,
								   currentChannel.UpperLimit
							   };
			serieLimitLines[2 * ChartValuesCounter + 1] = new XYDataSeries()
			{
				XValuesSource = time,
				ValuesSource = limit1,
				ConnectionFill = new SolidColorBrush(itemModel.C1ChartColor),
				ConnectionStrokeThickness = itemModel.SelectedLineWidthIndex + 1,
				ConnectionStrokeDashes = tmp_LineStyle,

				AxisY = axisName
			};
			c1chart.Data.Children.Add(serieLimitLines[2 * ChartValuesCounter + 1]);
		}

		/// <summary>
		/// Maps the settings index 0 to 5 to a marker, and any other index to none. For a visible
		/// marker it counts the samples inside the plotted x range, converting each time to days
		/// since ReferenceDate. If more than MarkerPointCountMax fall inside, it sets
		/// ExceededMaxCountMarkers and returns none.
		/// </summary>
		private Marker DisplayMarkers(IEnumerable XTime, int selectedMarkerIndex)
		{
			Marker myMarker;
			switch (selectedMarkerIndex) //Index aus der Control-Liste
			{
				case 0:
					{
						myMarker = Marker.None;
						break;
					}
				case 1:
					{
						myMarker = Marker.Diamond;  //Index nicht in der Control-Liste
						break;
					}
				case 2:
					{
						myMarker = Marker.Box;
						break;
					}
				case 3:
					{
						myMarker = Marker.Triangle;
						break;
					}


				case 4:
					{
						myMarker = Marker.InvertedTriangle;
						break;
					}
				case 5:
					{
						myMarker = Marker.Dot;
						break;
					}
				default:
					{
						return Marker.None;
					}
			}

			if (myMarker != Marker.None)
			{
				int countMarkerPoint = 0;

				// Both ends of the plot rectangle are converted into data units, that is days
				// since ReferenceDate.
				Axis myXaxis = c1chart.View.AxisX;
				Rect rect1 = c1chart.View.PlotRect;           //Plotbereich
				Point PointMin = myXaxis.PointToData(new Point(rect1.Left + 10, 0.0));
				double dateMin = PointMin.X;
				double dateMax = c1chart.View.AxisX.PointToData(new Point(c1chart.View.PlotRect.Right + 10, 0.0)).X;

				// A sample 36 hours after ReferenceDate counts as 1.5 days and is counted when it
				// lies strictly between dateMin and dateMax.
				foreach (DateTime val in XTime)
				{
					TimeSpan span = val - ReferenceDate;
					if (span.TotalDays > dateMin)
					{
						if ((val - ReferenceDate).TotalDays < dateMax)
						{
							countMarkerPoint++;
						}
					}
				}

				if (countMarkerPoint > MarkerPointCountMax)
				{
					this.ExceededMaxCountMarkers = true;
					myMarker = Marker.None;
				}
			}
			return myMarker;
		}

		/// <summary>
		/// Widens the range to include the checked values and never narrows it: a range of 12 to 18
		/// checked against 10 and 16 becomes 10 to 18.
		/// </summary>
		private static void SetLimits(double checkMinVal, ref double minYVal, double checkMaxVal, ref double maxYVal)
		{
			if (checkMinVal < minYVal)
			{
				minYVal = checkMinVal;
			}

			if (checkMaxVal > maxYVal)
			{
				maxYVal = checkMaxVal;
			}
		}

		/// <summary>
		/// Pads both ends by a percentage of the span: 12 to 18 at 5% gives 11.7 to 18.3. When min
		/// and max are equal, a percentage of the value is used, so 20 to 20 gives 19 to 21, while
		/// 0 to 0 stays unpadded.
		/// </summary>
		private static void AddOffSetLimts(ref double minYVal, ref double maxYVal, int offsetInPerCent)
		{
			//um den Achsen-offset von 0 rauszuholen muss noch mehr richtig gerechnet werden
			double offset = (maxYVal - minYVal) * offsetInPerCent / 100; // Variable auslagern
			if (offset == 0)
			{
				offset = minYVal * offsetInPerCent / 100;
			}

			// An end still at its marker value is left as it is.
			if (maxYVal > double.MinValue)
			{
				maxYVal = maxYVal + offset;
			}

			if (minYVal < double.MaxValue)
			{
				minYVal = minYVal - offset;
			}
		}

		/// <summary>
		/// Skalierung der x-Achsenbeschriftung zuweisen
		/// </summary>
		private void SetC1AutoScaleX(bool value)
		{
			// The crosshair is cleared because its pixel position no longer matches the new scale.
			delCrosshair();
			c1chart.View.AxisX.AutoMin = value;
			c1chart.View.AxisX.AutoMax = value;
		}

		/// <summary>
		///  Skalierung der X-Achse
		/// </summary>
		private void SetC1ScaleX(System.DateTime xStart, System.DateTime xStop)
		{
			// Auto scaling is switched off before setting Min and Max, or the chart would pick its
			// own range.
			delCrosshair();
			c1chart.View.AxisX.AutoMin = false;
			c1chart.View.AxisX.AutoMax = false;

			// The time axis counts days since ReferenceDate, with the time of day as a fraction: 36
			// hours after it is 1.5.
			c1chart.View.AxisX.Min = (xStart - ReferenceDate).TotalDays;
			c1chart.View.AxisX.Max = (xStop - ReferenceDate).TotalDays;
		}

		/// <summary>
		/// Methode zum setzen der y-Achsenbeschriftung auf die jeweilige Logik(automatisch oder manuell).
		/// </summary>
		private void SetC1AutoScaleY(bool value)
		{
			delCrosshair();
			c1chart.View.AxisY.AutoMin = value;
			c1chart.View.AxisY.AutoMax = value;
		}
		/// <summary>
		/// Methode zum manuellen zuweisen der y-Achsenbeschriftung.
		/// </summary>
		/// <param name="dMin">Skalierung Minimal-Wert</param>
		/// <param name="dMax">Skalierung Maximal-Wert</param>
		private void SetC1ScaleY(double dMin, double dMax, Axis axis)
		{
			// Only the given axis is fixed; other y axes keep their settings.
			delCrosshair();
			axis.AutoMin = false;
			axis.AutoMax = false;
			axis.Min = dMin;
			axis.Max = dMax;
		}
		#region GraphInitialize
		/// <summary>
		/// Sets up the chart once: it hooks the action handlers (unhooked on close), adds
		/// mouse-wheel zooming, and sets up two time x axes. The main axis shows the time of day;
		/// an added dependent axis shows the date on the far side, with major grid lines.
		/// </summary>
		private void InitC1Chart()
		{

			InitializeComponent();

			// These handlers drive cursor shape, marker checks and scroll-bar visibility during
			// chart actions.
			c1chart.ActionEnter += new EventHandler(Actions_Enter);
			c1chart.ActionLeave += new EventHandler(Actions_Leave);
			// A line is drawn with fewer points than it has within a radius of 2, so the crosshair
			// position can be slightly off.
			c1chart.BeginUpdate();
			//Optimierung (wenn eine Linie gerendert wird werden ueberfluessige zwischenpunkte Weggekappt (Auf die verfuegbare Bildschirmaufloesung angepasst)  wodurch der Tooltip ein wenig ungenau wird.
			C1.WPF.C1Chart.LineAreaOptions.SetOptimizationRadius(c1chart, 2.0);

			//Zoom ist eine Standartmethode des C1Charts welcher wir hinzufuegen für die Benutzung des Mausrads für Zoom - steuerung.
			c1chart.Actions.Add(new ZoomAction());

			//Stellt den Text der X-Achse mit der Fromat und der Position ein
			Axis ax = c1chart.View.AxisX;
			// IsTime makes the axis read values as days since ReferenceDate.
			ax.IsTime = true;
			ax.AnnoFormat = "  HH:mm:ss";
			ax.Foreground = this.Foreground;

			// The date axis is dependent, so it follows the main x axis range.
			Axis dateAxis = new Axis
			{
				AxisType = AxisType.X,
				AnnoFormat = "d.MM.yyyy",
				AnnoPosition = AnnoPosition.Far,
				IsDependent = true,
				IsTime = true,
				MajorGridStroke = this.Foreground,
				MajorGridStrokeThickness = 1.5
			};
			c1chart.View.Axes.Add(dateAxis);

			//Ende Initialisieren der 2 Diagrammsachsen
			c1chart.EndUpdate();
		}
		#endregion
		/// <summary>
		/// Wenn der Anzeigebereich der x Achse kleiner als der gesamte Anzeigebereich, dann sollen auch die Rollbalken eingeblendet werden
		/// </summary>
		private void UpdateSrcollbarSichtbarkeit()
		{
			// A scale below 1 means the axis is zoomed in: 0.5 shows half the range, and its
			// scroll bar becomes visible; at 1 or above it is collapsed.
			double Skal_x = c1chart.View.AxisX.Scale;
			AxisScrollBar tmp_axisX = (AxisScrollBar)c1chart.View.AxisX.ScrollBar;

			if (Skal_x >= 1)
			{
				tmp_axisX.Visibility = Visibility.Collapsed;
			}
			else
			{
				tmp_axisX.Visibility = Visibility.Visible;
			}


			double Skal_y = c1chart.View.AxisY.Scale;
			AxisScrollBar tmp_axisY = (AxisScrollBar)c1chart.View.AxisY.ScrollBar;

			if (Skal_y >= 1)
			{
				tmp_axisY.Visibility = Visibility.Collapsed;
			}
			else
			{
				tmp_axisY.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		///Fadenkreuz löschen
		/// </summary>
		private void delCrosshair()
		{

			// Both crosshair lines collapse to a zero-length line at the origin.
			_crosshairX.X1 = 0;
			_crosshairX.X2 = 0;
			_crosshairX.Y1 = 0;
			_crosshairX.Y2 = 0;

			_crosshairY.X1 = 0;
			_crosshairY.X2 = 0;
			_crosshairY.Y1 = 0;
			_crosshairY.Y2 = 0;

			// Clearing the crosshair always unfixes it too.
			fixCrosshair = false;
			if (c1chart.ToolTip != null)
			{
				((ToolTip)c1chart.ToolTip).IsOpen = false;
			}
		}

		/// <summary>
		/// Fügt den String für den ToolTIP zum currentPosition Graph hinzu
		/// </summary>
		private void SetToolTipText()
		{
			// The first call only creates the tooltip without opening it; later calls update its
			// text and open it.
			if (c1chart.ToolTip == null)
			{ 			   // Tool has not been shown yet; create it 
				ToolTip tt = new System.Windows.Controls.ToolTip();
				tt.Content = CrosshairString;
				c1chart.ToolTip = tt;
			}
			else
			{ // tool has been shown once; just updates
				((ToolTip)c1chart.ToolTip).Content = CrosshairString;
				((ToolTip)c1chart.ToolTip).IsOpen = true;	// Show Tool Tipp
			}
		}

		/// <summary>
		/// Berechnet die Position des Fadenkreuzes .
		/// </summary>
		/// <param name="x1">Mouseposition auf Diagramm x</param>
		/// <param name="y1">Mouseposition auf Diagramm y</param>
		private void CalcCrosshairPosition(double x1, double y1)
		{
			// Finds the sample nearest to the mouse by x on the series chosen in the x-scale
			// settings. It draws a vertical line there across the plot and a horizontal line at
			// its y, and builds the tooltip text from the table row.
			Point currentMousePosition = new Point(x1, y1);


			// This index is used both as the series index in the chart and, plus 2, as the value
			// column in mTable.
			int indexCrosshairChannel = ((VMMesurement)DataContext).VMSettingsXScale.SelectedIndexCrosshairChannel;
			double yvalue;


			// The loop only decides whether the series uses the main y axis (i = -1) or another
			// one; i is later read only for that.
			int i = 0;
			foreach (Axis a in c1chart.View.Axes)
			{
				if (c1chart.View.AxisY.Name == serie[indexCrosshairChannel].AxisY)

				{
					i = -1;
					break;
				}
				if (a.Name == serie[indexCrosshairChannel].AxisY)
				{
					break;
				}
				++i;
			}
			// Searches by x distance only, and returns a negative index when no sample is found.
			int index = c1chart.View.DataIndexFromPoint(currentMousePosition, indexCrosshairChannel, MeasureOption.X, out yvalue);

			//Wenn der Punkt gefunden wurde dann stelle Fadenkreutz dar.
			if (index >= 0)
			{
				// Converting the index back to a point puts the crosshair on the sample, not at
				// the mouse.
				Point newCrosshairPoint = c1chart.View.DataIndexToPoint(indexCrosshairChannel, index);
				double xToolTip = newCrosshairPoint.X;
				double yToolTip = newCrosshairPoint.Y;
				// A NaN sample has no point to mark.
				if (double.IsNaN(xToolTip) || double.IsNaN(yToolTip))
				{
					return;
				}

				// A coordinate of exactly 0 on either axis draws nothing, and the old lines and
				// text stay.
				if (!(xToolTip == 0.0) && !(yToolTip == 0.0))
				{
					 //Stelle Linien auf die gemessenen null Grenz Punkte.
					_crosshairY.X1 = _crosshairY.X2 = xToolTip;
					// The vertical line spans the plot from its top to its bottom, both shifted by
					// 10.
					_crosshairY.Y1 = c1chart.View.PlotRect.Top + 10;
					_crosshairY.Y2 = c1chart.View.PlotRect.Bottom + 10;

					// For a series on a secondary y axis the horizontal line is moved down by 11.
					if (i != -1)
					{
						yToolTip = yToolTip + 11;
					}

					// The horizontal line spans the plot from its left to its right edge, both
					// shifted by 10.
					_crosshairX.X1 = c1chart.View.PlotRect.Left + 10;
					_crosshairX.X2 = c1chart.View.PlotRect.Right + 10;
					_crosshairX.Y1 = _crosshairX.Y2 = yToolTip;

					// Shows the row index + 1 as the ID, the timestamp from column 1 and the value
					// rounded to one decimal, so 12.46 shows as 12.5.
					CrosshairString = String.Format("ID = {0}\nDate/Time = {1}\nValue = {2}", index + 1, (mTable.Rows[index])[1], Math.Round((double)((ObberaDouble)(mTable.Rows[index])[indexCrosshairChannel + 2]), 1));
				}
			}
		}
		#endregion
	}
}
