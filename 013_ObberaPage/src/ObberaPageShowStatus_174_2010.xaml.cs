/*
 * A WPF status view for one device family. It takes a view model as its data context and keeps a
 * presenter, which its reread button asks to read the model again. It reports a fixed family name,
 * and setting ResManager stores the resource manager and fills the control's texts from it through
 * Localize.
 */
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using SydaTia;

namespace Obbera.Page
{
    /// <summary>
    /// Status page of the obbera 174-2010
    /// </summary>
    public partial class ObberaPageShowStatus_174_2010 : UserControl, IObberaPageShowStatus
    {
        private IPresenterDeviceSettings _presenter;
        private ResourceManager _resManager;

        public ObberaPageShowStatus_174_2010()
        {
            InitializeComponent();
        }

        private void ObberaButtonReread_Click(object sender, RoutedEventArgs e)
        {
            // _presenter stays null until SetPresenter runs, so a click before then throws
            // NullReferenceException.
            _presenter.ReadModel();
        }

        public void SetModel(IViewModel model)
        {
            DataContext = model;
        }

        public void SetPresenter(IPresenter presenter)
        {
            // The cast throws InvalidCastException for a presenter that does not implement
            // IPresenterDeviceSettings.
            _presenter = (IPresenterDeviceSettings)presenter;
        }

        public string DeviceFamilyType
        {
            // This string has to match the family name the connected ModelLogger reports, because
            // views are chosen by that name.
            get { return "obbera 174-2010"; }
        }

        public ResourceManager ResManager
        {
            get { return _resManager; }
            set
            {
                _resManager = value;
                Localize.FillWPFControls(this, _resManager);
            }
        }
    }
}
