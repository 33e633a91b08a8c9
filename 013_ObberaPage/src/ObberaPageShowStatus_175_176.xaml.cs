using SydaTia;
using System.Windows.Controls;
using GalteDor;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Resources;
namespace Obbera.Page
{
    /// <summary>
    /// Implementierung der View für den Zustand und das Statusmenü der obbera 175/176
    /// </summary>
    public partial class ObberaPageShowStatus_175_176 : UserControl, IObberaPageShowStatus
    {
        #region Lokale Instanzvariablen
        IPresenterDeviceSettings _presenter;
        ResourceManager _resManager;
        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ObberaPageShowStatus_175_176()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Eventhandler für den Bestätigungsbutton für das Erneute Auslesen vom Datenlogger.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ObberaButtonReread_Click(object sender, RoutedEventArgs e)
        {
            // Re-reading depends on SetPresenter having been called first; with no presenter set,
            // _presenter is null and the click throws.
            _presenter.ReadModel();
        }

        #region Implementierung der IView-Schnittstelle
        /// <summary>
        /// Setzt das übergebene ViewModel als DataContext für dieses UserControl
        /// </summary>
        /// <param name="model">Referenz auf ein ViewModel</param>
        public void SetModel(IViewModel model)
        {
            // All displayed values come from bindings on this DataContext; the code-behind writes
            // no values into the controls itself.
            this.DataContext = model;
        }

        /// <summary>
        /// Speichert die Referenz auf den übergebenen Presenter lokal ab.
        /// </summary>
        /// <param name="presenter">Referenz auf einen Presenter</param>
        public void SetPresenter(IPresenter presenter)
        {
            // The cast requires an IPresenterDeviceSettings; any other presenter type throws
            // InvalidCastException here instead of failing later on the reread click.
            _presenter = (IPresenterDeviceSettings)presenter;
        }
        #endregion

        #region Implementierung der IObberaPageShowStatus-Schnittstelle
        /// <summary>
        /// Implementiert die IObberaPageShowStatus-Schnittstelle. Liefert die Bezeichnung
        /// der Gerätefamilie obbera 175/176.
        /// </summary>
        public string DeviceFamilyType
        {
            get
            {
                // This fixed text identifies the device family this page belongs to.
                return "obbera 175/176";
            }
        }
        /// <summary>
        /// Setzen und lesen des ResourceManager-Objekts, welches die Lokalisation beinhaltet.
        /// Zugehörigkeit zu 175/176
        /// </summary>
        public ResourceManager ResManager
        {
            get
            {
                return _resManager;
            }
            set
            {
                _resManager = value;
                // Setting the resource manager immediately fills all named WPF controls with
                // localized texts. Assign it after InitializeComponent has built the controls, or
                // the texts have no targets.
                Localize.FillWPFControls(this, _resManager);
            }
        } 
        #endregion
    }


    /// <summary>
    /// Interaction logic for ObberaTabItemDeviceConfiguration_175_176.xaml
    /// </summary>
    public partial class ObberaTabItemDeviceConfiguration_175_176 : UserControl, IObberaTabItemDeviceConfiguration
    {
        log4net.ILog Logger;
        private IPresenterDeviceSettings _presenter;
        /// <summary>
        /// Konstruktor für das für UserControl. Gleichzeitig bilden, die.
        /// InitializeComponets die XAML-Daten, die hinter diesem 
        /// Usercontrol sitzen.
        /// 
        /// </summary>
        public ObberaTabItemDeviceConfiguration_175_176()
        {
            // InitializeComponent must run before anything touches the named controls from the
            // XAML.
            InitializeComponent();
            //Logger holen
            Logger = log4net.LogManager.GetLogger(this.GetType().FullName);
        }

        /// <summary>
        /// Ist die Seite abstrakt
        /// 
        /// Hier: bedeutet, es hat den Wert false
        /// </summary>
        public bool IsAbstract
        {
            get
            {
                // This configuration tab is a concrete page for 175/176, so it always reports
                // false.
                return false;
            }
        }

        /// <summary>
        /// Logger-Daten an den Zentralen Logger übergeben.
        /// 
        /// Hier ist das NOP
        /// </summary>
        internal void SaveLoggerData()
        {
        }

        /// <summary>
        /// 
        /// Localisierung wird gesetzt
        /// 
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ObberaTabItemDeviceConfiguration_Loaded(object sender, RoutedEventArgs e)
        {
            // Localization runs on every Loaded event, not once in the constructor, so the radio
            // labels are set again each time the tab is loaded into the visual tree.
            LocalizeTexts();
        }

        /// <summary>
        /// 
        /// Läd die Texte in der View in die Ressourcen, aus denen die 
        /// Texte geholt werden
        /// </summary>
        private void LocalizeTexts()
        {
            //RadioButtons "Ein", "5 Sekunden", "Aus"
            string[] displayModeLabels = new string[] { Localize.GetText("On"), Localize.GetText("On5Sec"), Localize.GetText("Off") };
            TripleRadioButtonGroupShowDisplay.RadioButtonLabels = (string[])displayModeLabels.Clone();
        }

        #region Mouse-Over-Eventhandler

        private void ObberaBorderDeviceSettings_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Entering the device settings border highlights its matching help block on the right.
            // TryFindResource returns null if the key is missing, which clears the background
            // instead of throwing.
            ObberaBorderAdditionalInformationContentDeviceSettings.Background = (Brush)this.TryFindResource(@"TabItemBackgroundSelected");
        }

        private void ObberaBorderDeviceSettings_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Leaving restores the normal page colour, so exactly one help block stays highlighted
            // at a time.
            ObberaBorderAdditionalInformationContentDeviceSettings.Background = (Brush)this.TryFindResource(@"BorderPageColor");
        }

        private void ObberaBorderDisplaySettings_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationContentDisplaySettings.Background = (Brush)this.TryFindResource(@"TabItemBackgroundSelected");
        }


        private void ObberaBorderDisplaySettings_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationContentDisplaySettings.Background = (Brush)this.TryFindResource(@"BorderPageColor");
        }
        #endregion

        #region "Implementierung der Obbera PageDevicesettings - Controlintergface"


        /// <summary>
        /// 
        /// Modell für die View bekommen
        /// 
        /// </summary>
        /// <param name="model"></param>
        public void SetModel(IViewModel model)
        {
            //dataContext holen
            this.DataContext = model;
        }

        /// <summary>
        /// 
        /// 
        /// Setzen der Referenz auf den Presenter
        /// </summary>
        /// <param name="presenter">The presenter.</param>
        public void SetPresenter(IPresenter presenter)
        {
            // Same cast rule as on the status page: the presenter must implement
            // IPresenterDeviceSettings.
            _presenter = (IPresenterDeviceSettings)presenter;
        }
        #endregion
    }
}
