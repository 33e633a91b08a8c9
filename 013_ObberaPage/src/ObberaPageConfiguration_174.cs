using SydaTia;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Resources;

namespace Obbera.Page
{
    /// <summary>
    /// Interaktionslogik für ObberaPageConfiguration_174.xaml
    /// </summary>
    public partial class ObberaPageConfiguration_174 : UserControl, IObberaPageConfiguration
    {
        private IPresenterDeviceSettings _presenter;
        private ObberaTabItemDeviceOperation_174 obberaTabItemDeviceOperation;
        private ObberaTabItemDeviceConfiguration_174 obberaTabItemDeviceConfiguration;
        private ResourceManager _resManager;

        /// <summary>
        /// Both tab views are created once here, so SetModel and SetPresenter only pass new data to
        /// these same instances and never replace them.
        /// </summary>
        public ObberaPageConfiguration_174()
        {
            InitializeComponent();

            obberaTabItemDeviceOperation = new ObberaTabItemDeviceOperation_174();
            ObberaTabItemOperation.Content = obberaTabItemDeviceOperation;

            obberaTabItemDeviceConfiguration = new ObberaTabItemDeviceConfiguration_174();
            ObberaTabItemConfiguration.Content = obberaTabItemDeviceConfiguration;
        }

        /// <summary>
        /// Event: Der Button zum Programmieren des Logger wurde gedrückt
        /// Vorhandene Messdaten im Logger überschreiben? Bestätigung abfragen und ggf. programmieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ObberaButtonStoreDataToLogger_Click(object sender, RoutedEventArgs e)
        {
            // ResManager must be set before this click, as both texts are looked up through it.
            string warning = Localize.GetText(ResManager, "WarningLoggerOverride");
            string message = Localize.GetText(ResManager, "LoggerProgramming");
            MessageBoxButton buttons = MessageBoxButton.OKCancel;
            MessageBoxImage icon = MessageBoxImage.Warning;

            // The wait cursor is set before the dialog opens and reset only after SaveLoggerData
            // returns, so it covers the whole programming run after OK.
            Application.Current.MainWindow.Cursor = Cursors.Wait;
            // Only OK programs the logger; Cancel or closing the dialog leaves the device as it
            // is.
            MessageBoxResult result = MessageBox.Show(warning, message, buttons, icon);
            switch (result)
            {
                case MessageBoxResult.OK:
                    SaveLoggerData();
                    break;

                default:
                    break;
            }
            Application.Current.MainWindow.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Stopp-Button zum Stoppen des Messvorganges gedrückt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ObberaButtonStopMeasuring_Click(object sender, RoutedEventArgs e)
        {
            _presenter.StopMeasuring();
        }

        /// <summary>
        /// Start-Button zum Starten des Messvorganges gedrückt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ObberaButtonStartMeasuring_Click(object sender, RoutedEventArgs e)
        {
            _presenter.StartMeasuring();
        }

        /// <summary>
        /// Der Button zum Auslesen der Konfiguration wurde gedrückt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ObberaButtonLoadFromDevice_Click(object sender, RoutedEventArgs e)
        {
            _presenter.ReadModel();
        }

        /// <summary>
        /// Führt das Programmieren des Logger in Abhängigkeit der im View eingestellten Konfiguration aus
        /// </summary>
        private void SaveLoggerData()
        {
            _presenter.SaveLoggerData();
        }

        #region IObberaPageConfiguration Members

        /// <summary>
        /// The model must be a VMDeviceSettings or the casts throw; both tabs get the same
        /// Configuration object, so edits in one tab show in the other.
        /// </summary>
        public void SetModel(IViewModel model)
        {
            DataContext = model;
            this.obberaTabItemDeviceOperation.SetModel(((VMDeviceSettings)model).Configuration);
            this.obberaTabItemDeviceConfiguration.SetModel(((VMDeviceSettings)model).Configuration);
        }

        /// <summary>
        /// Must be called before any button is used, since every handler calls _presenter without a
        /// null check; the cast requires an IPresenterDeviceSettings.
        /// </summary>
        public void SetPresenter(IPresenter presenter)
        {
            this._presenter = (IPresenterDeviceSettings)presenter;
            this.obberaTabItemDeviceOperation.SetPresenter(_presenter);
            this.obberaTabItemDeviceConfiguration.SetPresenter(_presenter);
        }

        public string DeviceFamilyType
        {
            // Fixed family name that identifies this page as the one for the 174 logger.
            get { return "obbera 174"; }
        }

        public ResourceManager ResManager
        {
            get { return _resManager; }
            // Setting the manager relabels all controls of this page at once, so assigning it
            // again switches the language of the visible page.
            set
            {
                _resManager = value;
                Localize.FillWPFControls(this, _resManager);
            }
        }
        #endregion
    }
}
