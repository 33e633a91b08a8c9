/*
 * Hosts the operation and configuration tabs for the device family and acts as the shared entry
 * point for them. SetModel and SetPresenter pass the same configuration view-model and the same
 * presenter to both tabs. Each button handler calls the presenter directly, so SetPresenter must
 * run before any click. Assigning ResManager localizes the controls and supplies the texts for the
 * logger-overwrite confirmation.
 */
using System.Windows;

using System.Windows.Controls;

using SydaTia;

using System.Windows.Input;

namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for ObberaPageConfiguration.xaml
    /// </summary>
    public partial class ObberaPageConfiguration_580 : UserControl, IObberaPageConfiguration
    {
        IPresenterDeviceSettings _presenter;
        ObberaTabItemDeviceOperation_580 obberaTabItemDeviceOperation;
        ObberaTabItemDeviceConfiguration_580 obberaTabItemDeviceConfiguration;

        public ObberaPageConfiguration_580()
        {
            InitializeComponent();
            // The tab controls are created here because SetModel and SetPresenter dereference
            // these fields, and either call would fail if it ran before construction.
            obberaTabItemDeviceOperation = new ObberaTabItemDeviceOperation_580();
            ObberaTabItemOperation.Content = obberaTabItemDeviceOperation;
            obberaTabItemDeviceConfiguration = new ObberaTabItemDeviceConfiguration_580();
            ObberaTabItemConfiguration.Content = obberaTabItemDeviceConfiguration;
        }

        private void ObberaButtonStoreDataToLogger_Click(object sender, RoutedEventArgs e)
        {
            // Both texts are looked up through ResManager, so it has to be assigned before this
            // button can show a meaningful dialog.
            string question = Localize.GetText(ResManager, "WarningLoggerOverride");
            string caption = Localize.GetText(ResManager, "LoggerProgramming");
            MessageBoxButton button = MessageBoxButton.OKCancel;
            MessageBoxImage icon = MessageBoxImage.Warning;
            // The wait cursor stays on the main window while the dialog is open and during the
            // save, and the line after the switch restores it.
            System.Windows.Application.Current.MainWindow.Cursor = Cursors.Wait;
            MessageBoxResult result = MessageBox.Show(question, caption, button, icon);
            switch (result)
            {
                // Only OK writes to the logger. Cancel or closing the dialog leaves the switch
                // without any action.
                case MessageBoxResult.OK:
                    SaveLoggerData();
                    break;
            }
            System.Windows.Application.Current.MainWindow.Cursor = Cursors.Arrow;
        }

        private void ObberaButtonStopMeasuring_Click(object sender, RoutedEventArgs e)
        {
            _presenter.StopMeasuring();
        }

        /// <summary>
        /// start measuring
        /// </summary>
        private void ObberaButtonStartMeasuring_Click(object sender, RoutedEventArgs e)
        {
            _presenter.StartMeasuring();
        }

        private void ObberaButtonLoadFromDevice_Click(object sender, RoutedEventArgs e)
        {
            _presenter.ReadModel();
        }

        private void SaveLoggerData()
        {
            _presenter.SaveLoggerData();
        }

        #region IObberaPageConfiguration Members

       public void SetModel(IViewModel model)
        {
            DataContext = model;
            // The cast needs a VMDeviceSettings and throws InvalidCastException for any other
            // view-model. Both tabs receive the same Configuration instance, so a change made in
            // one tab is visible in the other.
            obberaTabItemDeviceOperation.SetModel(((VMDeviceSettings)model).Configuration);
            obberaTabItemDeviceConfiguration.SetModel(((VMDeviceSettings)model).Configuration);
        }

        /// <summary>
        /// presenter setter
        /// </summary>
        public void SetPresenter(IPresenter presenter)
        {
            // The cast throws if the presenter does not implement IPresenterDeviceSettings. The
            // same instance is shared with both tabs.
            _presenter = (IPresenterDeviceSettings)presenter;
            obberaTabItemDeviceOperation.SetPresenter(_presenter);
            obberaTabItemDeviceConfiguration.SetPresenter(_presenter);
        }

        public string DeviceFamilyType
        {
            get
            {
                // This is a fixed identifier of the device family that this page serves.
                return "obbera 580";
            }
        }
        #endregion

        System.Resources.ResourceManager _resManager;

        public System.Resources.ResourceManager ResManager
        {
            get { return _resManager; }
            set
            {
                _resManager = value;
                // Each assignment re-applies the localized texts to this control's tree straight
                // away.
                Localize.FillWPFControls(this, _resManager);
            }
        }
    }
}
