/*
 * A WPF page that shows measurements in closable tabs, one per tab. A tab is added when a file is
 * opened through the dialog or the "+" tab button, or when the page loads with new data read from
 * the connected logger. OpenFile chooses an import model by file extension, with "vi2" as the
 * fallback. It builds an ObberaTabMeasurement and registers it with the presenter, so SetPresenter
 * must be called before any tab is opened. If the file is already open, the existing tab is
 * selected instead. Two buttons switch between connecting a device and importing its data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using SydaTia;
using TeldaNor;
using Obbera.Model;
using Obbera.Page;
using GalteDor;

namespace Obbera.Page
{
    /// <summary>
    /// Shows opened or imported measurements, each in its own tab.
    /// New Devices can be connected over the
    /// "connectDevice" link.
    /// </summary>
    public partial class ObsaRa : WeltaVia, IObsaRa
    {
        /// <summary>
        /// Both page references are looked up by name on every load and used by the connect and
        /// import buttons.
        /// </summary>
        WeltaViaConnectDevice mConnectPage;
        ObberaPageImport mImportPage;
        #region MVP

        PresenterAnalyse _presenter;
        Guid _id;

        #endregion MVP

        /// <summary>
        /// Static, so the count is shared by all instances. It goes up for every dialog open and
        /// every device read-out, and is used only for the fallback tab header.
        /// </summary>
        private static int mNumberOfMeasurements;
        private OpenFileDialog mOpenFileDialog;

        private IList<Obbera.Model.ModelIEBase> mIEModels;
        private ModelLogger mLoggerModel;
        /// <summary>
        /// Starts at DateTime.MinValue. A measurement is turned into a tab only when
        /// LoggerModel.LastDataImport is later than this value, so each read-out opens one tab.
        /// </summary>
        private DateTime mLastReadOut;

        public ObsaRa()
        {
            InitializeComponent();

            _id = Guid.NewGuid();

            // The control's add-page button and the open button both lead to AddNewFileTab.
            this.ObberaTabControlPageAnalyse.AddNewPagePressed
                +=
                new System.Windows.RoutedEventHandler(ObberaTabControlPageAnalyse_AddNewPagePressed);

            mOpenFileDialog = new Microsoft.Win32.OpenFileDialog();
            ProgrammConfig conf = ProgrammConfigManager.Instance.Data;
            string path = conf.RecentFilePath;
            // An empty or missing recent path falls back to LocalApplicationData plus
            // "\Obbera\ComSoftBasic".
            if (path == null || path == String.Empty)
            {
                path = Environment.GetFolderPath(
                                        System.Environment.SpecialFolder.LocalApplicationData);
                path += "\\Obbera\\ComSoftBasic";
            }
            mOpenFileDialog.InitialDirectory = path;
            this.ObberaTabControlPageAnalyse.HasClosableTabItems = true;

            // TryFindResource returns null when the resource key is missing, so these brushes are
            // then cleared rather than throwing.
            DockPanelButtons.Background = (System.Windows.Media.Brush)this.
                TryFindResource("TabButtonBackground");
            PolygonTriangularBackground.Stroke = (System.Windows.Media.Brush)this.
                TryFindResource("TabButtonBackground");
            PolygonTriangularBackground.Fill = (System.Windows.Media.Brush)this.
                TryFindResource("TabButtonBackground");
        }

        #region Interface
        public override CategoryName CategoryName
        {
            get { return CategoryName.Analyze; }
        }

        public override string PageName
        {
            get { return "Analyze"; }
        }

        /// <summary>
        /// Init casts Model to ModelLogger, which matches this type.
        /// </summary>
        protected override Type ModelType
        {
            get { return typeof(ModelLogger); }
        }
        
        public ModelLogger LoggerModel
        {
            get { return mLoggerModel; }
            private set { mLoggerModel = value; }
        }

        public IList<Obbera.Model.ModelIEBase> Models
        {
            get { return mIEModels; }
        }

        public override bool IsAbstract
        {
            get
            {
                return false;
            }
        }

        public override bool Init()
        {
            
            if (base.Init())
            {
                this.LoggerModel = (ModelLogger)Model;
                mIEModels = this.FindModels<ModelIEBase>();

                if (mIEModels.Count == 0)
                {
                    return false;
                }

                AnalyseModule.GetInstance().SetView(this);

                return true;
            }

            return false;
        }

        #endregion Interface

        private void AddNewFileTab()
        {
            ProgrammConfig conf = ProgrammConfigManager.Instance.Data;

            mNumberOfMeasurements++;
            mOpenFileDialog.Filter = ModelIEBase.BuildFilterString(mIEModels);
            // Adds a catch-all entry after the model filters; files picked through it fall back to
            // the "vi2" model in OpenFile.
            mOpenFileDialog.Filter += "|SD Card (*.*)|*.*";
            // The recent path is read again here because OpenFile may have changed it since the
            // constructor ran.
            string path = conf.RecentFilePath;
            if (path == null || path == String.Empty)
            {
                path = Environment.GetFolderPath(
                                        System.Environment.SpecialFolder.LocalApplicationData);
                path += "\\Obbera\\ComSoftBasic";
            }
            mOpenFileDialog.InitialDirectory = path;
            Nullable<bool> result = mOpenFileDialog.ShowDialog();

            if ((result == null) || (result == false)
                        || (mOpenFileDialog.FileName == String.Empty))
            {
                //nicht weiter machen, wenn der Dialog abgebrochen wird oder 
                //die Datei nicht gewählt wird
                return;
            }

            OpenFile(mOpenFileDialog.FileName);
        }

        public void OpenFile(string fileName)
        {
            ProgrammConfig conf = ProgrammConfigManager.Instance.Data;
            // The recent directory is stored before the import is tried, so it changes even when
            // the import fails.
            conf.RecentFilePath = Path.GetDirectoryName(fileName);

            try
            {
                // The extension is the text after the last dot. "C:\data\run.v2.csv" gives "csv";
                // a name with no dot gives the whole name, which matches no model and falls back
                // to "vi2".
                string[] separated = fileName.Split(new char[] { '.' });

                string extension;
                extension = separated[separated.Length - 1];

                ModelIEBase ieModel = ModelIEBase.GetModel(mIEModels, extension);
                if (null == ieModel)
                {
                    ieModel = ModelIEBase.GetModel(mIEModels, "vi2");
                }
                IMeasurement iMeasurement = ieModel.ImportFrom(fileName);
                var tmpItem = new ObberaTabItem();
                var tmpMeasurement = new ObberaTabMeasurement(this, tmpItem, iMeasurement,
                                                ResManager, fileName, ieModel, Guid.NewGuid());
                tmpItem.Content = tmpMeasurement;
                this.ObberaTabControlPageAnalyse.Items.Add(tmpItem);
                // The header is the text after the last backslash: "C:\m\a.vi2" gives "a.vi2".
                // With no backslash, LastIndexOf returns -1 and the whole name is used.
                if (fileName != "")
                {
                    int stringPosition = fileName.LastIndexOf("\\");
                    tmpItem.Header = fileName.Substring(stringPosition + 1);
                    _presenter.CurrentHistoryItemFileName = fileName;
                }
                else
                {
                    tmpItem.Header = "Measurement " + mNumberOfMeasurements;
                }
                this.ObberaTabControlPageAnalyse.SelectedItem = tmpItem;

                // Registered only after the tab is added and selected. An exception thrown earlier
                // leaves the presenter without this view.
                _presenter.AddObberaTabMeasurementView(tmpMeasurement);
            }
            catch (FileAlreadyOpenException)
            {
                int stringPosition = 0;
                // Finds the open tab by comparing its header with the file's name part, which is
                // the header OpenFile gives file tabs, and selects the first match.
                foreach (ObberaTabItem tab in this.ObberaTabControlPageAnalyse.Items)
                {
                    stringPosition = fileName.LastIndexOf("\\");
                    string openingFileName = fileName.Substring(stringPosition + 1);
                    if (openingFileName == tab.Header.ToString())
                    {
                        this.ObberaTabControlPageAnalyse.SelectedItem = tab;
                        break;
                    }
                }
                
                // Resets the main window's cursor and re-enables its content before returning.
                Application.Current.MainWindow.Cursor = null;
                ((UIElement)Application.Current.MainWindow.Content).IsEnabled = true;
            }
            catch (Exception ex)
            {
                // Any other failure is logged with the file name and exception details and shown
                // to the user; no tab is registered with the presenter.
                Logger.Error("creating new tab from " + fileName);
                Logger.Error(Format.Exception(ex));
                string message = Localize.GetText("Message.CouldntOpenFile") + ": '"
                  + fileName + "'\nError: " + ex.Message;
                MessageBox.Show(message, Localize.GetText("Error"));
            }
        }

        /// <summary>
        /// Shows only the connect button. SetNotImported below shows only the import button.
        /// </summary>
        public void SetNotConnected()
        {
            ObberaButtonConnectDevice.Visibility = Visibility.Visible;
            ObberaButtonImportDeviceData.Visibility = Visibility.Collapsed;
        }

        public void SetNotImported()
        {
            ObberaButtonConnectDevice.Visibility = Visibility.Collapsed;
            ObberaButtonImportDeviceData.Visibility = Visibility.Visible;
        }

        private void OpenVI2File_Click(object sender, EventArgs e)
        {
            AddNewFileTab();
        }

        private void ObberaTabControlPageAnalyse_AddNewPagePressed(object sender, RoutedEventArgs e)
        {
            AddNewFileTab();
        }

        private void AnalysePage_Loaded(object sender, RoutedEventArgs e)
        {
            mConnectPage = (WeltaViaConnectDevice)PageManager.Page("ConnectDevice");
            mImportPage = (ObberaPageImport)PageManager.Page("Import");
            // Not connected shows the connect button. Connected without a measurement shows the
            // import button. Connected with a measurement newer than the last read-out opens it in
            // a new tab.
            if (LoggerModel.Connected)
            {
                if (LoggerModel.Measurement != null)
                {
                    if (mLastReadOut < LoggerModel.LastDataImport)
                    {
                        var tmpItem = new ObberaTabItem();
                        // Device data has no file, so the tab gets an empty file name, a new
                        // ModelIEVI2 and the measurement's own name as header.
                        var tmpMeasurement = new ObberaTabMeasurement(this, tmpItem,
                               LoggerModel.Measurement, ResManager, string.Empty,
                               new ModelIEVI2(), Guid.NewGuid());
                        mNumberOfMeasurements++;
                        tmpItem.Content = tmpMeasurement;
                        tmpItem.Header = LoggerModel.Measurement.Name;
                        this.ObberaTabControlPageAnalyse.Items.Add(tmpItem);
                        this.ObberaTabControlPageAnalyse.SelectedItem = tmpItem;
                        mLastReadOut = LoggerModel.LastDataImport;
                        _presenter.AddObberaTabMeasurementView(tmpMeasurement);
                    }
                }
                else
                {
                    this.SetNotImported();
                }
            }
            else
            {
                this.SetNotConnected();
            }
        }

        private void ObberaButtonChartSettingsApply_Click(object sender, RoutedEventArgs e)
        {
            // Opens a separate window that shows this page's visual tree.
            VisualTreeDisplay displayWindow = new VisualTreeDisplay();
            displayWindow.ShowVisualTree(this);
            displayWindow.Show();
        }

        private void ConnectDevice_Click(object sender, RoutedEventArgs e)
        {
            // The import page is passed to the connect page's Show.
            mConnectPage.Show(mImportPage);
        }

        private void ImportDeviceData_Click(object sender, RoutedEventArgs e)
        {
            mImportPage.Show();
        }


        public void SetModel(IViewModel model)
        {
            this.DataContext = model;
        }

        public void SetPresenter(IPresenter presenter)
        {
            // The cast throws if the presenter is not a PresenterAnalyse.
            _presenter = (PresenterAnalyse)presenter;
        }

        public Guid ID
        {
            get { return _id; }
        }
    }
}
