/*
 * Shows the device family's status from the bound view-model and asks the presenter to reread it
 * on request. After the user confirms a delete, the device memory is cleared and the model is
 * reread, so the display shows the emptied memory. Assigning ResManager localizes the controls and
 * supplies the texts for the delete dialog.
 */
using SydaTia;
using Obbera.Model;
using System.Windows;
using System.Windows.Controls;
using GalteDor;

namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for ObberaPageShowStatus.xaml
    /// </summary>
    public partial class ObberaPageShowStatus_580 : UserControl, IObberaPageShowStatus
    {
        IPresenterDeviceSettings _presenter;

        public ObberaPageShowStatus_580()
        {
            InitializeComponent();
        }

        private void ObberaButtonReread_Click(object sender, RoutedEventArgs e)
        {
            _presenter.ReadModel();
        }

        #region IObberaPageShowStatus Members

        public void SetModel(IViewModel model)
        {
            DataContext = model;
        }

        public void SetPresenter(IPresenter presenter)
        {
            // The cast throws if the presenter does not implement IPresenterDeviceSettings. Both
            // button handlers depend on this field being set first.
            _presenter = (IPresenterDeviceSettings)presenter;
        }

        public string DeviceFamilyType
        {
            get
            {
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
                Localize.FillWPFControls(this, _resManager);
            }
        }

        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            string question = Localize.GetText(ResManager, "WarningLoggerDelete");
            string caption = Localize.GetText(ResManager, "LoggerDelete");
            MessageBoxButton button = MessageBoxButton.OKCancel;
            MessageBoxImage icon = MessageBoxImage.Warning;
            MessageBoxResult result = MessageBox.Show(question, caption, button, icon);
            switch (result)
            {
                // Only OK deletes, and Cancel leaves the memory untouched. The reread has to
                // follow ClearMem, otherwise the page would keep showing the data from before the
                // delete.
                case MessageBoxResult.OK:
                    _presenter.ClearMem();
                    _presenter.ReadModel();
                    break;
            }
        }
    }

}
