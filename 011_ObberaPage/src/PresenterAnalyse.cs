/*
 * Coordinates an analysis page and an import page. The analysis page has measurement tabs, chart
 * settings and x-axis settings, and the import page reads logged data from a device into a file.
 * Each view is given a view model and this presenter, and is kept in one dictionary keyed by its
 * ID, so later calls can go from a view-model ID back to its view. Chart styling is seeded from
 * the saved Charts array of the program configuration, and RefreshChart writes the current choices
 * back into it. An import goes through StartImport, then Progress callbacks that restart a
 * 6-second timeout, and then either the completion handler, which writes the file and shows the
 * analysis page, or the timer tick, which reports an error.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.IO;
using SydaTia;
using Obbera.Model;
using TeldaNor;
using Microsoft.Win32;
using Obbera.Page.Graph;
using System.Windows.Input;
using System.Diagnostics;

using System.Windows.Shapes;
using System.Threading;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using GalteDor;

namespace Obbera.Page
{
    /// <summary>
    /// This is the main presenter class in the Model/View/Presenter pattern implementation for the logger_andViewer package.
    /// There is one presenter instance in the logger_andViewer package. All views/delegates are owned by this instance.
    /// </summary>
    public class PresenterAnalyse : IPresenterAnalyse, IPresenter
    {
        /// <summary>
        /// The logger_andViewer's model - aggregated.
        /// </summary>
        private ModelBase _model;
        /// <summary>
        /// The view in page_Analyse.
        /// </summary>
        private IObsaRa _viewAnalyse;
        /// <summary>
        /// The view in page_Import.
        /// </summary>
        private IObberaPageImport _viewImport;
        /// <summary>
        /// The viewModel in page_Analyse.
        /// </summary>
        private VMAnalyse _vmAnalyse;
        /// <summary>
        /// The viewModel in page_Import.
        /// </summary>
        private VMImport _vmImport;
        /// <summary>
        /// id of currently imported HistoryItem
        /// </summary>
        private Guid _currentHistoryItemID;
        /// <summary>
        /// importModel for currently imported HistoryItem
        /// </summary>
        private ModelIEBase _currentHistoryItemImportModel;
        /// <summary>
        /// All logger_andViewer views.
        /// </summary>
        private Dictionary<Guid, IView> _allViews;
        /// <summary>
        /// timeout timer for import of measured values
        /// </summary>
        private DispatcherTimer _timeoutTimer;
        /// <summary>
        /// Target file of the import in progress, set by StartImport or through the property;
        /// SendMail falls back to it when no file name is given.
        /// </summary>
        private string _currentHistoryItemFileName;
        /// <summary>
        /// Starts true so that any refresh raised before the constructor finishes does nothing; the
        /// settings-view setup methods set it again while they fill their models.
        /// </summary>
        private bool _stopRefresh = true;

        /// <summary>
        /// Only a setter is public, so outside code can choose the file but can't read it back
        /// through this property.
        /// </summary>
        public string CurrentHistoryItemFileName
        {
            private get { return _currentHistoryItemFileName; }
            set { _currentHistoryItemFileName = value; }
        }

        /// <summary>
        /// The constructor of the presenter class.
        /// </summary>
        /// <param name="viewAnalyse">The view in page_Analyse.</param>
        /// <param name="viewImport">The view in page_Import.</param>
        /// <param name="model">The logger_andViewer's model - aggregated.</param>
        public PresenterAnalyse(IObsaRa viewAnalyse, IObberaPageImport viewImport, ModelBase model)
        {
            // The model is used as a ModelLogger during import; StartImport and the completion
            // handler cast it, so an import needs that concrete type.
            _model = model;
            // Init View page_Analyse, view model _vmAnalyse, presenter
            _viewAnalyse = viewAnalyse;
            // Each page gets its own new view model here; the import tab views added later share
            // this _vmImport instead of getting their own.
            _vmAnalyse = new VMAnalyse();
            _viewAnalyse.SetModel(_vmAnalyse);
            _viewAnalyse.SetPresenter(this);

            // Init View page_Import, view model 
            _viewImport = viewImport;
            _vmImport = new VMImport();
            _viewImport.SetModel(_vmImport);
            _viewImport.SetPresenter(this);

            // views
            _allViews = new Dictionary<Guid, IView>();
            // Dictionary.Add throws ArgumentException on a key that is already present, so every
            // registered view must carry a distinct ID.
            _allViews.Add(_viewAnalyse.ID, _viewAnalyse);
            _allViews.Add(_viewImport.ID, _viewImport);

            // Keeps the device fields on the import page in step with the current device whenever
            // the device model changes.
            ContextInfo.GetInstance().DeviceModelChangedEvent += new EventHandler<System.EventArgs>(PresenterAnalyse_DeviceModelChangedEvent);

            // create timeout Timer
            _timeoutTimer = new DispatcherTimer();
            // If neither a progress callback nor the completion event arrives within 6 seconds of
            // the last start of this timer, _timeoutTimer_Tick marks the import as failed.
            _timeoutTimer.Interval = TimeSpan.FromSeconds(6.0);
            _timeoutTimer.Tick += new System.EventHandler(_timeoutTimer_Tick);

            // Chart refreshes take effect only from here on.
            _stopRefresh = false;
        }

        #region IObsaRa

        /// <summary>
        /// Creates a VMMesurement under the tab's ID in both _vmAnalyse.Mesurements and _allViews;
        /// the other handlers later look tabs up by that ID, and a second registration of the same
        /// ID throws.
        /// </summary>
        public void AddObberaTabMeasurementView(IObberaTabMeasurement view)
        {
            view.SetPresenter(this);

            VMMesurement vmMesurement = new VMMesurement(view.ID);
            _vmAnalyse.Mesurements.Add(view.ID, vmMesurement);

            view.SetModel(vmMesurement);

            _allViews.Add(view.ID, view);

            // True means the measurand table is shown, so the button label offers the alarm data;
            // ShowTableOrAlarms flips this flag and the label together.
            vmMesurement.VisibleTableOrAlarms = true;
            vmMesurement.TableOrAlarmsName = Localize.GetText("ShowAlarmData");
            vmMesurement.CopyToClipboardName = Localize.GetText("ButtonCopyToClipboard");
            vmMesurement.SendMailName = Localize.GetText("ButtonSendMail");
            vmMesurement.CopyProtocolName = Localize.GetText("ButtonCopyProtocol");
            vmMesurement.DescriptionCopyProtocol = Localize.GetText("DescriptionCopyProtocol");
            vmMesurement.DescriptionCopyToClipboard = Localize.GetText("DescriptionCopyToClipboard");            
            // The view is bound already: an empty name makes it read every property again.
            vmMesurement.OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Dictionary.Remove returns false for an unknown id, so removing a view twice or one never
        /// added does nothing.
        /// </summary>
        public void RemoveView(Guid id)
        {
            _allViews.Remove(id);
        }

        /// <summary>
        /// parentView must already be registered through AddObberaTabMeasurementView, and
        /// actualIndex must address an item in data, because both are read without checks.
        /// </summary>
        public void AddObberaGraphSettingsView(IObberaTabMeasurement parentView, ITGraphSettings view, TGraphItems data, int actualIndex)
        {
            // While _stopRefresh is true, RefreshChart(IObberaTabMeasurement) does nothing.
            // Property changes raised while the settings model is filled in therefore do not
            // redraw or overwrite the saved chart config with half-set values. The finally block
            // re-enables refresh even if setup throws.
            try
            {
                // Set inside the try so the finally block restores refresh even when a lookup
                // below throws.
                _stopRefresh = true;

                view.SetPresenter(this);

                VMGraphSettings vmGraphSettings = new VMGraphSettings(view.ID);
                vmGraphSettings.Presenter = this;
                vmGraphSettings.Index = actualIndex;
                
                // Settings views hang under their measurement tab, which lets
                // RefreshChart(ITGraphSettings) find the owning tab by scanning GraphSettings.
                VMMesurement vmParentView = _vmAnalyse.Mesurements[parentView.ID];
                vmParentView.GraphSettings.Add(view.ID, vmGraphSettings);

                view.SetModel(vmGraphSettings);

                _allViews.Add(view.ID, view);

                ProgrammConfig config = ProgrammConfigManager.Instance.Data;
                
                // pos stays -1 unless the configuration holds a saved chart at actualIndex; for
                // example, with Charts.Length 2, index 1 loads the saved style while index 2 takes
                // its colors from data.
                int pos = -1;
                if (config.Charts.Length > actualIndex)
                {
                    pos = actualIndex;
                }

                // The "-" entry comes first, so the channel list always has one more entry than
                // data has items.
                vmGraphSettings.Channels.Add("-");

                foreach (TGraphItem item in data)
                {
                    vmGraphSettings.Channels.Add(item.Unit);
                    // Each pass overwrites the range, so after the loop MinValue and MaxValue hold
                    // the values of the last item in data, not those of the selected channel.
                    vmGraphSettings.MinValue = item.MinValue;
                    vmGraphSettings.MaxValue = item.MaxValue;
                }

                // The selected channel, the legend and the title all start as the unit of the item
                // at actualIndex.
                vmGraphSettings.SelectedChannel = data[actualIndex].Unit;
                vmGraphSettings.Legend = vmGraphSettings.SelectedChannel;

                // Charts
                if (pos >= 0)
                {
                    vmGraphSettings.ChartColor = config.Charts[actualIndex].ChartColor;
                    vmGraphSettings.C1ChartColor = config.Charts[actualIndex].C1ChartColor;
                }
                else
                {
                    vmGraphSettings.ChartColor = data[actualIndex].Color;
                    vmGraphSettings.C1ChartColor = data[actualIndex].C1Color;
                }
                // The view receives the series color directly as well as through its model.
                view.C1ChartColor = vmGraphSettings.C1ChartColor;

                // Five solid styles of thickness 1 to 5; SelectedLineWidthIndex indexes this list,
                // so a saved LineWidthIndex of 2 means 3 pt.
                vmGraphSettings.LinesWidth.Add(AddLineStyle(1, 1, 0));
                vmGraphSettings.LinesWidth.Add(AddLineStyle(2, 1, 0));
                vmGraphSettings.LinesWidth.Add(AddLineStyle(3, 1, 0));
                vmGraphSettings.LinesWidth.Add(AddLineStyle(4, 1, 0));
                vmGraphSettings.LinesWidth.Add(AddLineStyle(5, 1, 0));

                if (pos >= 0)
                {
                    // The saved index is used as it stands, so it must lie in 0..4 to match an
                    // entry of LinesWidth.
                    vmGraphSettings.SelectedLineWidthIndex = config.Charts[actualIndex].LineWidthIndex;
                }
                else
                {
                    vmGraphSettings.SelectedLineWidthIndex = 0; // Tick:1 pt
                }

                // LinesArt
                vmGraphSettings.LinesArt.Add(AddLineStyle(1, 1, 0));
                // Dash values are in multiples of the stroke thickness: (1,0) draws a solid line,
                // (4,2) draws 4 on and 2 off, and (1,2) draws 1 on and 2 off; a saved LineArtIndex
                // must lie in 0..2.
                vmGraphSettings.LinesArt.Add(AddLineStyle(1, 4, 2));// array0, array1
                vmGraphSettings.LinesArt.Add(AddLineStyle(1, 1, 2));

                if (pos >= 0)
                {
                    vmGraphSettings.SelectedLineArtIndex = config.Charts[actualIndex].LineArtIndex;
                }
                else
                {
                    vmGraphSettings.SelectedLineArtIndex = 0; // durchgezogen
                }

                // The marker starts at the first entry whether or not a saved chart exists, though
                // RefreshChart stores MarkerIndex.
                vmGraphSettings.SelectedMarkerIndex = 0;

                vmGraphSettings.Titel = vmGraphSettings.SelectedChannel;
                vmGraphSettings.Activated = Localize.GetText("Activated");
                vmGraphSettings.TitelLegend = Localize.GetText("Legend");
                vmGraphSettings.TitelMarker = Localize.GetText("Marker");
                vmGraphSettings.TitelCheckbox = Localize.GetText("CheckboxLimits");
                vmGraphSettings.YAxis = Localize.GetText("YAxis");
                vmGraphSettings.AutomaticScaling = Localize.GetText("AutomaticScaling");
                vmGraphSettings.MinValueText = Localize.GetText("MinValueText");
                vmGraphSettings.MaxValueText = Localize.GetText("MaxValueText");
                // Raised while _stopRefresh is still true, so the full re-read cannot trigger a
                // chart refresh.
                vmGraphSettings.OnPropertyChanged(string.Empty);
            }
            finally
            {
                _stopRefresh = false;
            }
        }

        /// <summary>
        /// Registers an x-axis settings view under its measurement tab; its channel list is left
        /// empty here and filled later through SetChannels.
        /// </summary>
        public void AddXAxisSettingsView(IObberaTabMeasurement parentView, IXScaleSettings view, TGraphItems data)
        {
            try
            {
                _stopRefresh = true;

                view.SetPresenter(this);

                VMXScaleSettings vmXAxisSettings = new VMXScaleSettings();
                vmXAxisSettings.Presenter = this;
                // bind data context
                view.SetModel(vmXAxisSettings);

                VMMesurement vmParentView = _vmAnalyse.Mesurements[parentView.ID];
                // RefreshChart(IXScaleSettings) and ResetZoom find the owning tab by comparing
                // IDVMSettingsXScale with the settings view's ID.
                vmParentView.SetVMSettingsXScale(vmXAxisSettings, view.ID);

                _allViews.Add(view.ID, view);

                vmXAxisSettings.Title = Localize.GetText("XAxis");
                vmXAxisSettings.MinValueText = Localize.GetText("From");
                vmXAxisSettings.MaxValueText = Localize.GetText("To");
                vmXAxisSettings.Cursor = Localize.GetText("Cursor");
                vmXAxisSettings.Crosshair = Localize.GetText("Crosshair");
                vmXAxisSettings.ResetZoom = Localize.GetText("ResetZoom");

                // The channel list starts empty, and SetChannels must be called before any channel
                // can be chosen.
                vmXAxisSettings.Channels.Clear();
            }
            finally
            {
                _stopRefresh = false;
            }
        }

        public void SetChannels(IObberaTabMeasurement parentView, IXScaleSettings view, TGraphItems data)
        {
            // The view must be a UserControl whose DataContext is the VMXScaleSettings bound by
            // AddXAxisSettingsView, or this cast throws.
            VMXScaleSettings vmXAxisSettings = (VMXScaleSettings)((UserControl)view).DataContext;
            // Clearing first makes each call replace the list; with two items in data the result
            // is exactly their two units, in order.
            vmXAxisSettings.Channels.Clear();
            foreach (TGraphItem item in data)
            {
                vmXAxisSettings.Channels.Add(item.Unit);
            }
        }

        #endregion IObsaRa

        #region IObberaPageImport

        /// <summary>
        /// Every import tab binds to the shared _vmImport, so adding one resets the import button
        /// to disabled with a hint until a file name is chosen.
        /// </summary>
        public void AddObberaTabItemImportView(IObberaTabItemImport view)
        {
            view.SetPresenter(this);

            view.SetModel(_vmImport);

            _vmImport.ImportButtonToolTipEnabled = true;
            _vmImport.ImportButtonToolTip        = Localize.GetText(view.ResManager, "SelectFileNameFirst");
            _vmImport.ImportButtonEnabled = false;

            _vmImport.DeviceName = ContextInfo.GetInstance().DeviceName;
            _vmImport.DeviceID = ContextInfo.GetInstance().DeviceID;
            _vmImport.MeasuringLocation = ContextInfo.GetInstance().MeasuringLocation;
            _vmImport.NumberRecords = ContextInfo.GetInstance().NumberRecords;
            // Collapsed removes the record-count field from the layout when the device does not
            // support it.
            _vmImport.NumberMeasurementSupported = (ContextInfo.GetInstance().NumberMeasurementSupported) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the same device fields as AddObberaTabItemImportView, so the import page follows a
        /// device change without being rebuilt.
        /// </summary>
        private void PresenterAnalyse_DeviceModelChangedEvent(object sender, EventArgs e)
        {
            _vmImport.DeviceName = ContextInfo.GetInstance().DeviceName;
            _vmImport.DeviceID = ContextInfo.GetInstance().DeviceID;
            _vmImport.MeasuringLocation = ContextInfo.GetInstance().MeasuringLocation;
            _vmImport.NumberMeasurementSupported = (ContextInfo.GetInstance().NumberMeasurementSupported) ? Visibility.Visible : Visibility.Collapsed;
            _vmImport.NumberRecords = ContextInfo.GetInstance().NumberRecords;
        }

        /// <summary>
        /// init filename for export
        /// </summary>
        public void InitExportFileName()
        {
            // Builds the default target as folder, backslash, device name, device ID and time
            // stamp; with folder C:\Data, name D and ID 7 it gives
            // C:\Data\D_7_yyyy_MM_dd_HH_mm_ss.vi2.
            ProgrammConfig config = ProgrammConfigManager.Instance.Data;
            string path = config.RecentFilePath;
            // With no remembered folder, the default is the application directory.
            if (path == null || path == string.Empty)
            {
                 path = ProgrammConfig.ApplicationDirectory;
            }
            string start = _vmImport.DeviceName + "_" + _vmImport.DeviceID + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".vi2";
            start = path + "\\" + start;
            // Every slash in the whole string, including any in the device name or ID, becomes a
            // hyphen.
            _vmImport.ImportFileName = start.Replace('/', '-');
            // The device picture is a pack URI into the resources of ObberaModelLogger, chosen by
            // the device type.
            _vmImport.DeviceImage = @"pack://application:,,,/ObberaModelLogger;component/Resources/" + Base.ContextInfo.GetInstance().DeviceType + ".png";

        }

        /// <summary>
        /// save FileName for export
        /// </summary>
        public bool EnterExportFileName()
        {
            // True only when the user confirmed the save dialog, after which ImportFileName holds
            // the chosen path.
            return ShowSaveFileDialog(_vmImport.ImportFileName);
        }


        /// <summary>
        /// zeigt den SaveDialog an und liefert den vollqualifizierten Filenamen, 
        /// wenn vom Benutzer ein Name eingegeben und der Dialog mit OK geschlossen wird. 
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool ShowSaveFileDialog(string fileName)
        {
           // Stays false when the dialog is cancelled or closed, and the import button and
           // remembered folder are then left unchanged.
           bool ret = false;
            ProgrammConfig config = ProgrammConfigManager.Instance.Data;

            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.CheckFileExists = false;
            // The target file need not exist yet, but its folder must.
            saveFileDlg.CheckPathExists = true;
            saveFileDlg.Filter = Base.Localize.GetText(_viewImport.ResManager, "FileNameFilter");
            // The file name and directory are split at the last backslash of fileName, while the
            // text is taken from ImportFileName. Both are the same string when called from
            // EnterExportFileName. A name with no backslash leaves the initial directory empty.
            saveFileDlg.FileName = _vmImport.ImportFileName.Substring(fileName.LastIndexOf('\\') + 1);
            // With C:\Data\x.vi2 the dialog opens in C:\Data with x.vi2 filled in; Math.Max turns
            // the -1 from a missing backslash into an empty folder instead of an exception.
            saveFileDlg.InitialDirectory = _vmImport.ImportFileName.Substring(0, Math.Max(0, fileName.LastIndexOf('\\')));

            // ShowDialog returns a nullable bool, and comparing with true treats both false and
            // null as cancel.
            if (saveFileDlg.ShowDialog() == true)
            {
                // The confirmed path replaces the default name and enables the import button.
                _vmImport.ImportFileName = saveFileDlg.FileName ;
                _vmImport.ImportButtonToolTipEnabled = false;
                _vmImport.ImportButtonEnabled = true;

                FileInfo fileInfo = new FileInfo(saveFileDlg.FileName);
                // Remembers the folder, so the next InitExportFileName starts there.
                config.RecentFilePath = fileInfo.DirectoryName;
                ret = true;
            }
            return ret;
        }

        public void StartNewImport()
        {
            // The view receives the extension and the chosen path; the import itself is driven
            // from there.
            _viewImport.StartNewImport("vi2", _vmImport.ImportFileName);
        }

        /// <summary>
        /// Called when the file name text changes; a null or empty name disables the import button
        /// and shows the hint again.
        /// </summary>
        public void EnterExportFileNameChanged()
        {
            if (String.IsNullOrEmpty(_vmImport.ImportFileName))
            {
                _vmImport.ImportButtonToolTipEnabled = true;
                _vmImport.ImportButtonEnabled = false;
            }
            else
            {
                _vmImport.ImportButtonToolTipEnabled = false;
                _vmImport.ImportButtonEnabled = true;
            }
        }

        /// <summary>
        /// Adds a history entry keyed by the view's ID; StartImport later finds it through that ID,
        /// so the view must be added before its import starts.
        /// </summary>
        public void AddImportHistoryItemView(IImportHistoryItem view)
        {
            view.SetPresenter(this);

            VMImportHistoryItem vmImportHistoryItem = new VMImportHistoryItem(view.ID);            
            vmImportHistoryItem.DeviceID = ContextInfo.GetInstance().DeviceID;
            // Holds the current local time in the default culture format.
            vmImportHistoryItem.ImportDat = System.DateTime.Now.ToString();
            vmImportHistoryItem.DeviceImage = @"pack://application:,,,/ObberaModelLogger;component/Resources/" + Base.ContextInfo.GetInstance().DeviceType + ".png";

            _vmImport.HistoryItems.Add(vmImportHistoryItem.ID, vmImportHistoryItem);
            view.SetModel(vmImportHistoryItem);
        }

        #endregion IObberaPageImport

        /// <summary>
        /// Builds a sample line for the style lists; the dash array pairs dash and gap lengths in
        /// multiples of StrokeThickness.
        /// </summary>
        private Line AddLineStyle(int thickness, int array0, int array1)
        {
            Line line = new Line();
            line.StrokeThickness = thickness;
            line.StrokeDashArray = new DoubleCollection(new double[] { array0, array1 });
            return line;
        }

        /// <summary>
        /// Same as the two-value version, with two dash-and-gap pairs.
        /// </summary>
        private Line AddLineStyle(int thickness, int array0, int array1, int array2, int array3)
        {
            Line line = new Line();
            line.StrokeThickness = thickness;
            line.StrokeDashArray = new DoubleCollection(new double[] { array0, array1, array2, array3 });
            return line;
        }

        /// <summary>
        /// Same again, with three dash-and-gap pairs.
        /// </summary>
        private Line AddLineStyle(int thickness, int array0, int array1, int array2, int array3, int array4, int array5)
        {
            Line line = new Line();
            line.StrokeThickness = thickness;
            line.StrokeDashArray = new DoubleCollection(new double[] { array0, array1, array2, array3, array4, array5 });
            return line;
        }

        /// <summary>
        /// Property changes from a chart settings view go on to the refresh of their owning tab.
        /// </summary>
        public void AddObberaGraphSettingsView_PropertyChanged(ITGraphSettings view)
        {
           RefreshChart(view);
        }

        /// <summary>
        /// The model's ID must be a key of _allViews that maps to an ITGraphSettings, or the lookup
        /// or the cast throws.
        /// </summary>
        public void AddObberaGraphSettingsView_PropertyChanged(VMGraphSettings model)
        {
            RefreshChart((ITGraphSettings)_allViews[model.ID]);
        }

        /// <summary>
        /// Redraws the tab and then saves each of its graph settings into config.Charts at that
        /// setting's Index, replacing the whole entry; an Index at or past the array length is
        /// skipped, so with three saved charts Index 3 is not saved.
        /// </summary>
        public void RefreshChart(IObberaTabMeasurement view)
        {
            if (!_stopRefresh)
            {
                // The redraw comes before the save, and both are skipped while a settings view is
                // being set up.
                view.RefreshChart();
                ProgrammConfig config = ProgrammConfigManager.Instance.Data;
                // view.ID must be a key of Mesurements, meaning the view was registered through
                // AddObberaTabMeasurementView.
                VMMesurement vmParentView = _vmAnalyse.Mesurements[view.ID];
                foreach (VMGraphSettings vmGraphSettings in vmParentView.GraphSettings.Values)
                {
                    Chart item = new Chart();
                    item.ChartColor = vmGraphSettings.ChartColor;
                    item.C1ChartColor = vmGraphSettings.C1ChartColor;
                    item.LineArtIndex = vmGraphSettings.SelectedLineArtIndex;
                    item.LineWidthIndex = vmGraphSettings.SelectedLineWidthIndex;
                    item.MarkerIndex = vmGraphSettings.SelectedMarkerIndex;
                    if (config.Charts.Length > vmGraphSettings.Index)
                    {
                        config.Charts[vmGraphSettings.Index] = item;
                    }
                }
            }
        }

        /// <summary>
        /// Scans every tab for a graph setting with this view's ID and refreshes the tab that owns
        /// it; if nothing matches, nothing happens.
        /// </summary>
        public void RefreshChart(ITGraphSettings view)
        {
            foreach (VMMesurement vmMesurement in _vmAnalyse.Mesurements.Values)
            {
                foreach (VMGraphSettings vmGraphSettings in vmMesurement.GraphSettings.Values)
                {
                    if (vmGraphSettings.ID == view.ID)
                    {
                        // The as-cast yields null for a view of another type, which is then
                        // skipped, but a tab ID missing from _allViews throws in the lookup.
                        IObberaTabMeasurement itabMeasurement = _allViews[vmMesurement.ID] as IObberaTabMeasurement;
                        if (itabMeasurement != null)
                        {
                            RefreshChart(itabMeasurement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds every tab whose x-axis settings carry this view's ID and refreshes it.
        /// </summary>
        public void RefreshChart(IXScaleSettings view)
        {
            foreach (VMMesurement vmMesurement in _vmAnalyse.Mesurements.Values)
            {
                if (vmMesurement.IDVMSettingsXScale == view.ID)
                {
                    IObberaTabMeasurement itabMeasurement = _allViews[vmMesurement.ID] as IObberaTabMeasurement;
                    if (itabMeasurement != null)
                    {
                        RefreshChart(itabMeasurement);
                    }
                }
            }
        }

        /// <summary>
        /// Flips between the measurand table and the alarm table; the label always names the view
        /// the next click will show.
        /// </summary>
        public void ShowTableOrAlarms(Guid id)
        {
            VMMesurement vmMesurement = _vmAnalyse.Mesurements[id];
            vmMesurement.VisibleTableOrAlarms = !vmMesurement.VisibleTableOrAlarms;

            IObberaTabMeasurement view = (IObberaTabMeasurement)_allViews[id];
            if (vmMesurement.VisibleTableOrAlarms)
            {
                vmMesurement.TableOrAlarmsName = Localize.GetText("ShowAlarmData");
                view.ShowMeasurandData();
            }
            else
            {
                vmMesurement.TableOrAlarmsName = Localize.GetText("ShowMeasurementData");
                view.ShowAlarmData();
            }
        }

        /// <summary>
        /// Prints whichever table is currently shown, judged by the same flag ShowTableOrAlarms
        /// flips.
        /// </summary>
        public void PrintTableReport(Guid id)
        {
            VMMesurement vmMesurement = _vmAnalyse.Mesurements[id];
            IObberaTabMeasurement view = (IObberaTabMeasurement)_allViews[id];

            if (vmMesurement.VisibleTableOrAlarms)
            {
                view.PrintMeasurandTable();
            }
            else
            {
                view.PrintAlarmTable();               
            }
        }

        /// <summary>
        /// The ID must be registered both as a measurement view model and as a view, or a lookup
        /// throws.
        /// </summary>
        public void StartExport(Guid ID)
        {
            VMMesurement vmMesurement = _vmAnalyse.Mesurements[ID];
            IObberaTabMeasurement view = (IObberaTabMeasurement)_allViews[ID];
            view.StartExport(vmMesurement);
        }
        
        /// <summary>
        /// Shows the default cursor and enables the main window.
        /// </summary>
        private static void EnableMainWindowAndShowDefaultCursor()
        {
            // A null Cursor returns the window to its default cursor.
            Application.Current.MainWindow.Cursor = null;
            ((UIElement)Application.Current.MainWindow.Content).IsEnabled = true;
        }

        /// <summary>
        /// Shows the wait cursor and disables the main window.
        /// </summary>
        private static void DisableMainWindowAndShowWaitCursor()
        {
            ((UIElement)Application.Current.MainWindow.Content).IsEnabled = false;
            // Input is disabled first, so no click lands while the wait cursor appears.
            Application.Current.MainWindow.Cursor = Cursors.Wait;
        }

        /// <summary>
        /// Imports data from the logger.
        /// </summary>
        /// <param name="importModel">The importing model.</param>
        /// <param name="fileName">New file name for export.</param>
        /// <param name="id">Guid of HistoryItem.</param>
        public void StartImport(ModelIEBase importModel, string fileName, Guid id)
        {
            // The current item's state is saved before anything starts, because the completion
            // handler, Progress and the timer all read these fields.
            try
            {
                _currentHistoryItemID = id;
                _currentHistoryItemFileName = fileName;
                _currentHistoryItemImportModel = importModel;
                // id must already be a key of HistoryItems, which AddImportHistoryItemView
                // creates.
                _vmImport.HistoryItems[id].PercentageCompleted = 0;
                _vmImport.HistoryItems[id].StatusMessage       = Localize.GetText("ImportInProgress");
                _vmImport.HistoryItems[id].ImportProceeding    = true;
                // show importing state
                DisableMainWindowAndShowWaitCursor();

                ((ModelLogger)_model).ImportDataCompletedEvent += new EventHandler<EventArgs>(PresenterAnalyse_ImportDataCompletedEvent);
                ((ModelLogger)_model).ImportDataFromLogger(Progress);
                // The handler is subscribed before the import call, so a completion raised during
                // that call is caught; the timer is then started to watch for a stall.
                _timeoutTimer.Start();
                // When the model cannot report progress, no completion event is expected, so the
                // handler runs at once and stops the timer it just started.
                if (!((ModelLogger)_model).CanImportDataWithProgress())
                {
                    PresenterAnalyse_ImportDataCompletedEvent(this, new EventArgs());
                }
            }
            catch (HAL_LoggerChangedException e)
            {
                // The device behind the data differs from the connected one; the message shows the
                // current and previous serial numbers.
                Application.Current.MainWindow.Cursor = null;
                _vmImport.HistoryItems[id].StatusMessage    = Localize.GetText("ImportError");
                _vmImport.HistoryItems[id].ImportProceeding = false;
                EnableMainWindowAndShowDefaultCursor();

                // Die Daten im Import sind nicht passendfür den angeschlossenen LOGGER. 
                // Bitte erstellen Sie einen erneuten Import für den angeschlossen LOGGER.
                string message = string.Format( "{0}\n{1}: {2}\n{3}: {4}", 
                                                Localize.GetText("DeviceChanged"), 
                                                Localize.GetText("SnActual"), 
                                                e.SerialAct, 
                                                Localize.GetText("SnOld"), 
                                                e.SerialOld);
                // The user must confirm this message before the method returns.
                MessageBox.Show(message);
            }
            catch (NoMeasurementDataException)
            {                
                //import canceled
                ((ModelLogger)_model).ImportDataCompletedEvent -= new EventHandler<EventArgs>(PresenterAnalyse_ImportDataCompletedEvent);

                // The handler removed above is matched by target and method, so removing it with a
                // new delegate instance detaches the one added earlier.
                _vmImport.HistoryItems[id].StatusMessage    = Localize.GetText("NoDataAvailable");
                _vmImport.HistoryItems[id].ImportProceeding = false;
                EnableMainWindowAndShowDefaultCursor();
            }
            catch (Exception)
            {
                //Import error
                ((ModelLogger)_model).ImportDataCompletedEvent -= new EventHandler<EventArgs>(PresenterAnalyse_ImportDataCompletedEvent);

                _vmImport.HistoryItems[id].StatusMessage    = Localize.GetText("ImportError");
                _vmImport.HistoryItems[id].ImportProceeding = false;
                EnableMainWindowAndShowDefaultCursor();
            }
        }

        /// <summary>
        /// Ignores the call until an import has set a history ID; UI updates go through the import
        /// page's Dispatcher, so they run on its thread whatever thread raises the event.
        /// </summary>
        private void PresenterAnalyse_ImportDataCompletedEvent(object sender, EventArgs e)
        {
            if (_currentHistoryItemID != Guid.Empty)
            {
                try
                {
                    // The timer is stopped first, so a tick during the file export cannot report
                    // the import as failed.
                    _timeoutTimer.Stop();
                    ((System.Windows.Controls.Page)_viewImport).Dispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart)delegate() { _vmImport.HistoryItems[_currentHistoryItemID].PercentageCompleted = 100; } );
                    // update measured max break
                    if (((ModelLogger)_model).Measurement is IRefreshable)
                    {
                        ((IRefreshable)((ModelLogger)_model).Measurement).Refresh();
                    }

                    // Writes the measurement, refreshed just above when it supports that, to the
                    // chosen file using the import model given to StartImport.
                    _currentHistoryItemImportModel.ExportTo(_currentHistoryItemFileName, ((ModelLogger)_model).Measurement);
                    ((ModelLogger)_model).ImportDataCompletedEvent -= new EventHandler<EventArgs>(PresenterAnalyse_ImportDataCompletedEvent);

                    ((System.Windows.Controls.Page)_viewImport).Dispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart)delegate()
                    {
                        // On success the window is re-enabled, the entry is marked done and the
                        // analysis page is shown.
                        EnableMainWindowAndShowDefaultCursor();
                        _vmImport.HistoryItems[_currentHistoryItemID].StatusMessage = Localize.GetText("ImportSuccess");
                        _vmImport.HistoryItems[_currentHistoryItemID].ImportProceeding = false;
                        ((WeltaVia)_viewAnalyse).Show();
                    });
                }
                catch (NoMeasurementDataException)
                {
                    ((ModelLogger)_model).ImportDataCompletedEvent -= new EventHandler<EventArgs>(PresenterAnalyse_ImportDataCompletedEvent);

                    // The status is set on the calling thread, while the window is re-enabled
                    // through the dispatcher.
                    _vmImport.HistoryItems[_currentHistoryItemID].StatusMessage = Localize.GetText("NoDataAvailable");
                    ((System.Windows.Controls.Page)_viewImport).Dispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart)delegate()
                    {
                        EnableMainWindowAndShowDefaultCursor();
                    });
                }
                catch (Exception)
                {
                    _vmImport.HistoryItems[_currentHistoryItemID].StatusMessage = Localize.GetText("ImportError");
                    ((ModelLogger)_model).ImportDataCompletedEvent -= new EventHandler<EventArgs>(PresenterAnalyse_ImportDataCompletedEvent);

                    ((System.Windows.Controls.Page)_viewImport).Dispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart)delegate()
                    {
                        EnableMainWindowAndShowDefaultCursor();
                    });
                }
            }
        }

        /// <summary>
        /// Each callback restarts the 6-second timeout, so only a gap between callbacks counts as a
        /// stall.
        /// </summary>
        private void Progress(short item, short max)
        {
            _timeoutTimer.Stop();
            // Skipping max 0 avoids a division by zero; the percentage uses integer math, so item
            // 3 of 8 gives 300 / 8 = 37.
            if (max > 0)
            {
                if (_currentHistoryItemID != Guid.Empty)
                {
                    ((System.Windows.Controls.Page)_viewImport).Dispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart)delegate() { _vmImport.HistoryItems[_currentHistoryItemID].PercentageCompleted = item * 100 / max; } );
                }
            }
            _timeoutTimer.Start();
        }

        /// <summary>
        /// Reached only when 6 seconds pass without progress or completion; it ends the import as
        /// an error and detaches the completion handler, so a late completion is not handled.
        /// </summary>
        private void _timeoutTimer_Tick(object sender, EventArgs e)
        {
            _timeoutTimer.Stop();
            _vmImport.HistoryItems[_currentHistoryItemID].StatusMessage = Localize.GetText("ImportError");
            ((ModelLogger)_model).ImportDataCompletedEvent -= new EventHandler<EventArgs>(PresenterAnalyse_ImportDataCompletedEvent);
            ((System.Windows.Controls.Page)_viewImport).Dispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart)delegate()
            {
                EnableMainWindowAndShowDefaultCursor();
            });
        }

        /// <summary>
        /// Win32 call that triggers a breakpoint in an attached debugger.
        /// </summary>
        [DllImport( "kernel32.dll", SetLastError = true )]
        internal static extern void DebugBreak();

        /// <summary>
        /// Because of Conditional, calls to this method are compiled only when TOOLBOX_DIAG is
        /// defined; elsewhere they are removed.
        /// </summary>
        [Conditional( "TOOLBOX_DIAG" )]
        private void ToolboxDiagBreak( string message )
        {
            DebugBreak();
            throw new Exception( message );
        }

        /// <summary>
        /// Opens a mail window through MAPI; a recipient is added only when the address is not
        /// empty.
        /// </summary>
        public void SendMail(string _deliveryAdress, string filename)
        {
            MapiService mapiService = new MapiService();

            if ("" != _deliveryAdress)
            {
                mapiService.AddRecipientTo(_deliveryAdress);
            }

            // A given file name wins; otherwise the file of the current import is attached, and
            // with neither no attachment is added.
            if (!string.IsNullOrEmpty(filename))
            {
                mapiService.AddAttachment(filename);
            }
            else if (_currentHistoryItemFileName != null)
            {
                mapiService.AddAttachment(_currentHistoryItemFileName);
            }

            mapiService.SendMailPopup("", "");
        }

        /// <summary>
        /// Property changes from an x-axis settings view refresh the tab that owns it.
        /// </summary>
        public void AddXAxisSettingsView_PropertyChanged(IXScaleSettings view)
        {
            RefreshChart(view);
        }

        /// <summary>
        /// create a copy of the measurement data in the range from -to (seconds from start)
        /// </summary>
        /// <param name="itabMeasurement"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public void CopyMeasurementProtocol(IObberaTabMeasurement itabMeasurement, int from, int to)
        {
            // The tab must be a ObberaTabMeasurement holding a ProtocolMeasurement, or the next
            // lines dereference null. from and to are seconds from the start of the recording.
            ObberaTabMeasurement obberaTabMeasurement = itabMeasurement as ObberaTabMeasurement;
            ProtocolMeasurement protocolMeasurement = obberaTabMeasurement.Measurement as ProtocolMeasurement;

            // The copy covers only the seconds from "from" to "to" and is built before the dialog,
            // so a cancel discards it.
            ProtocolMeasurement res = protocolMeasurement.Copy(from, to);
            ObberaTabItem obberaTabItem = new ObberaTabItem();
            ObsaRa obsaRa = _viewAnalyse as ObsaRa;

            // File name
            ProgrammConfig config = ProgrammConfigManager.Instance.Data;
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.CheckFileExists = false;
            saveFileDlg.CheckPathExists = true;
            saveFileDlg.Filter = Base.Localize.GetText(_viewImport.ResManager, "FileNameFilter");
            // RestoreDirectory false keeps the folder the user browsed to as the process's current
            // directory.
            saveFileDlg.RestoreDirectory = false;

            if (saveFileDlg.ShowDialog() != true)
            {
                return;
            }

            // Remembers the chosen folder, as ShowSaveFileDialog does.
            config.RecentFilePath = System.IO.Path.GetDirectoryName(saveFileDlg.FileName);

            ModelIEVI2 modelIEVI2 = new ModelIEVI2();
            // The copy is written as a vi2 file, and the same ModelIEVI2 instance is handed to the
            // new tab.
            modelIEVI2.ExportTo(saveFileDlg.FileName, (IMeasurement)res);

            string fileNameWithExtensionOnly = System.IO.Path.GetFileName(saveFileDlg.FileName);

            // tabItem
            ObberaTabMeasurement newObberaTabMeasurement = new ObberaTabMeasurement(obsaRa, obberaTabItem, res, obberaTabMeasurement.ResManager, fileNameWithExtensionOnly, modelIEVI2, Guid.NewGuid());
            obberaTabItem.Content = newObberaTabMeasurement;
            // The tab header shows only the file name and extension, not the folder.
            obberaTabItem.Header = fileNameWithExtensionOnly;

            obsaRa.ObberaTabControlPageAnalyse.Items.Add(obberaTabItem);
            // The new tab is selected, so it opens in front.
            obsaRa.ObberaTabControlPageAnalyse.SelectedItem = obberaTabItem;

            // Registration comes after the tab is built, so the new tab gets its view model and
            // labels like any other measurement tab.
            this.AddObberaTabMeasurementView(newObberaTabMeasurement);
        }

        /// <summary>
        /// Finds every tab whose x-axis settings carry this view's ID and resets its zoom, without
        /// a chart refresh or a config save.
        /// </summary>
        public void ResetZoom(IXScaleSettings view)
        {
            foreach (VMMesurement vmMesurement in _vmAnalyse.Mesurements.Values)
            {
                if (vmMesurement.IDVMSettingsXScale == view.ID)
                {
                    IObberaTabMeasurement itabMeasurement = _allViews[vmMesurement.ID] as IObberaTabMeasurement;
                    if (itabMeasurement != null)
                    {
                        itabMeasurement.ResetZoom();
                    }
                }
            }
        }
    }
}
