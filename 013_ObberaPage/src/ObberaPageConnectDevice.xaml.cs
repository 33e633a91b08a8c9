/*
 * This page lists devices and starts connections. Init runs the base initialization and then
 * registers this page as the view of the DeviceSettingsModule singleton. When the page loads, the
 * presenter refreshes the list of connected devices. Each connection button passes the
 * VMInfoLogger in its row to the presenter. SetPresenter must run before the page loads or any
 * button is clicked, because both paths use _presenter without a null check.
 */
using log4net;
using SydaTia;
using Obbera.Model;
using System.Windows.Controls;
using System.Windows.Input;
using System;
using GalteDor;
using System.Windows;

namespace Obbera.Page
{
    /// <summary>
    /// The obbera page where the user can connect to devices.
    /// </summary>
    public partial class ObberaPageConnectDevice : WeltaViaConnectDevice, IObberaPageConnectDevice
    {
        private string loggerType;
        private ModelLogger loggerModel;
        IPresenterDeviceSettings _presenter;

        public string LoggerType
        {
            get { return loggerType; }
            set { loggerType = value; }
        }

        public ModelLogger LoggerModel
        {
            get { return loggerModel; }
            set { loggerModel = value; }
        }

        protected override System.Type ModelType
        {
            get { return typeof(ModelLogger); }
        }

        public ObberaPageConnectDevice()
        {
            InitializeComponent();
        }

        public override bool Init()
        {
            Logger.Debug("entering Init()");
            // The result of base.Init is not checked, so this method reports true whatever the
            // base does.
            base.Init();

            // Registration happens after the base initialization, so the module only receives a
            // page that is already initialized.
            DeviceSettingsModule.GetInstance().SetView(this);
            return true;
        }

        public override bool IsAbstract
        {
            get { return false; }
        }


        /// <summary>
        /// This method control the IconView.
        /// </summary>
        protected override void IconView(bool enable)
        {
            // When enable is false the shadow is Hidden rather than Collapsed, so it keeps its
            // layout space and the surrounding layout does not shift.
            if (enable)
                PreviewShadow.Visibility = Visibility.Visible;
            else
                PreviewShadow.Visibility = Visibility.Hidden;
        }

        private void ConnectionButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The 'as' cast gives null when the button's DataContext is not a VMInfoLogger. In
                // that case no connection is attempted, but the cursor is still reset.
                VMInfoLogger vMInfoLogger = ((Button)sender).DataContext as VMInfoLogger;
                System.Windows.Application.Current.MainWindow.Cursor = Cursors.Wait;
                if (vMInfoLogger != null)
                {
                    _presenter.Connection(vMInfoLogger);
                }
                System.Windows.Application.Current.MainWindow.Cursor = Cursors.Arrow;
            }
            catch (System.InvalidCastException exc)
            {
                MessageBox.Show(Localize.GetText("ErrorDisconnect") + exc.Message, Localize.GetText("ErrorDisconnect"),
                                MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(Localize.GetText("ErrorDisconnect") + exc.Message, Localize.GetText("ErrorDisconnect"),
                                MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void ObberaPageConnectDevice_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // This runs on every Loaded event, so the device list is refreshed each time the page
            // enters the visual tree.
            _presenter.RefreshConnectedDevicesList();
        }

        #region IObberaPageConnectDevice Members

       public void SetModel(IViewModel model)
        {
            DataContext = model;
        }

        public void SetPresenter(IPresenter presenter)
        {
            _presenter = (IPresenterDeviceSettings)presenter;
        }

        #endregion
    }
}
