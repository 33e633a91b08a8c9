/*
 * Configuration page for the 175/176 device family that hosts an operation tab and a configuration
 * tab and forwards its model and presenter to both. Call SetModel and SetPresenter before the
 * buttons are used, because every click handler goes through the stored presenter. Setting
 * ResManager re-localizes the page, and the logger-save warning reads its texts from that manager.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SydaTia;

namespace Obbera.Page
{
    public partial class ObberaPageConfiguration_175_176 : IObberaPageConfiguration
    {
        /// <summary>
        /// This is null until SetPresenter runs.
        /// </summary>
        IPresenterDeviceSettings _presenter;
        ObberaTabItemDeviceOperation_175_176 obberaTabItemDeviceOperation;
        ObberaTabItemDeviceConfiguration_175_176 obberaTabItemDeviceConfiguration;

        public ObberaPageConfiguration_175_176()
        {
            InitializeComponent();

            // The tab contents are created here so that SetModel and SetPresenter can reach both
            // of them.
            obberaTabItemDeviceOperation = new ObberaTabItemDeviceOperation_175_176();
            this.ObberaTabItemOperation.Content = obberaTabItemDeviceOperation;

            obberaTabItemDeviceConfiguration = new ObberaTabItemDeviceConfiguration_175_176();
            this.ObberaTabItemConfiguration.Content = obberaTabItemDeviceConfiguration;
        }

        void ObberaButtonStoreDataToLogger_Click(object sender, RoutedEventArgs e)
        {
            const string messageKey = "WarningLoggerOverride";
            const string captionKey = "LoggerProgramming";
            const MessageBoxButton options = MessageBoxButton.OKCancel;
            const MessageBoxImage icon = MessageBoxImage.Exclamation;
            var message = Localize.GetText(ResManager, messageKey);
            var caption = Localize.GetText(ResManager, captionKey);
            // The wait cursor is set before the confirmation box and restored afterwards whatever
            // the answer. Only OK saves the logger data.
            Application.Current.MainWindow.Cursor = Cursors.Wait;
            var result = MessageBox.Show(message, caption, options, icon);
            switch (result)
            {
                case MessageBoxResult.OK:
                    SaveLoggerData();
                    break;
            }
            Application.Current.MainWindow.Cursor = Cursors.Arrow;
        }
        void ObberaButtonStopMeasuring_Click(object sender, RoutedEventArgs e)
        {
            _presenter.StopMeasuring();
        }
        void ObberaButtonStartMeasuring_Click(object sender, RoutedEventArgs e)
        {
            _presenter.StartMeasuring();
        }
        void ObberaButtonLoadFromDevice_Click(object sender, RoutedEventArgs e)
        {
            _presenter.ReadModel();
        }

        void SaveLoggerData()
        {
            _presenter.SaveLoggerData();
        }

        public void SetModel(IViewModel model)
        {
            this.DataContext = model;
            // The model must be a VMDeviceSettings. Both tabs receive its Configuration, while the
            // page itself binds to the whole model.
            obberaTabItemDeviceOperation.SetModel(((VMDeviceSettings)model).Configuration);
            obberaTabItemDeviceConfiguration.SetModel(((VMDeviceSettings)model).Configuration);
        }

        public void SetPresenter(IPresenter presenter)
        {
            // The cast requires an IPresenterDeviceSettings, and the same instance is shared with
            // both tabs.
            _presenter = (IPresenterDeviceSettings)presenter;
            obberaTabItemDeviceOperation.SetPresenter(_presenter);
            obberaTabItemDeviceConfiguration.SetPresenter(_presenter);
        }

        public string DeviceFamilyType
        {
            get { return "obbera 175/176"; }
        }

        System.Resources.ResourceManager _resManager;
        public System.Resources.ResourceManager ResManager
        {
            get
            {
                return _resManager;
            }
            set
            {
                _resManager = value;
                // Each new manager re-applies localized texts to this page's controls.
                Localize.FillWPFControls(this, _resManager);
            }
        }
    }
}
