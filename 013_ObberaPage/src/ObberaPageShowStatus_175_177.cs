/*
 * A WPF user control shows the status of one device family, whose type string is fixed. A Reread
 * button asks the presenter to read the model again. Whatever view model SetModel receives becomes
 * the data context. Assigning a ResourceManager fills the control's texts from it.
 */
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using SydaTia;


namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for ObberaPageShowStatus_175_177.xaml
    /// </summary>
    public partial class ObberaPageShowStatus_175_177 : UserControl, IView, IObberaPageShowStatus
    {
        private IPresenterDeviceSettings _presenter;
        private System.Resources.ResourceManager _resManager;

        public ObberaPageShowStatus_175_177()
        {
            InitializeComponent();
        }

        private void ObberaButtonReread_Click(object sender, RoutedEventArgs e)
        {
            // SetPresenter must have run first; otherwise _presenter is null and the click throws.
            _presenter.ReadModel();
        }

        #region IView-Implementation

        public void SetModel(IViewModel model)
        {
            DataContext = model;
        }

        public void SetPresenter(IPresenter presenter)
        {
            // This is a hard cast, so a presenter that does not implement IPresenterDeviceSettings
            // throws InvalidCastException here.
            _presenter = (IPresenterDeviceSettings) presenter;
        }

        #endregion

        public string DeviceFamilyType
        {
            get { return "obbera 175/177"; }
        }

        #region IObberaPageShowStatus-Implementation

        /// <summary>
        /// get, set the ResourceManager which contains the text
        /// </summary>
        public ResourceManager ResManager
        {
            get { return _resManager; }
            set
            {
                _resManager = value;

                // Texts are filled only at assignment, so a new language needs the property set
                // again.
                Localize.FillWPFControls(this, _resManager);
            }
        }

        #endregion

      
    }
}
