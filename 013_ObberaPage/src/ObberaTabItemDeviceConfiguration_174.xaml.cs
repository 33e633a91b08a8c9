#pragma warning disable 1591

namespace Obbera.Page {
    
    
    /// <summary>
    /// ObberaTabItemDeviceConfiguration_174
    /// </summary>
    public partial class ObberaTabItemDeviceConfiguration_174 : System.Windows.Controls.UserControl, Obbera.Page.IObberaTabItemDeviceConfiguration, SydaTia.IView {
        private log4net.ILog Logger;
        private IPresenterDeviceSettings _presenter;
        

        public ObberaTabItemDeviceConfiguration_174() {
            // InitializeComponent must run before anything else touches the named fields, since
            // Connect only assigns them while the XAML loads; until then they are null.
            this.InitializeComponent();
            // The logger is named after the runtime type, so a subclass logs under its own name
            // and not under this class.
            Logger = log4net.LogManager.GetLogger(this.GetType().FullName);
            // InitControls has an empty body, so the constructor does nothing beyond loading the
            // XAML and creating the logger.
            InitControls();
        }

        /// <summary>
        /// This is a fixed false for this concrete page and is never computed.
        /// </summary>
        public bool IsAbstract {
            get {
                return false;
            }
        }

        /// <summary>
        /// Save logger data; this page has nothing to save.
        /// </summary>
        internal void SaveLoggerData() {
        }

        /// <summary>
        /// The page was loaded
        /// </summary>
        private void ObberaTabItemDeviceConfiguration_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            // The On and Off labels are set on every Loaded event. The control can load again when
            // its tab is shown again, so the labels pick up the current language each time.
            LocalizeTexts();
        }

        /// <summary>
        /// Localize texts when language change
        /// </summary>
        private void LocalizeTexts()
        {
            // The same array instance is given to all three groups, so the On and Off labels are
            // identical everywhere. Index 0 is On and index 1 is Off, which is the order
            // DisplayRadioButtonFromLED relies on.
            string[] radioButtonLabels = { SydaTia.Localize.GetText("On"), SydaTia.Localize.GetText("Off") };
            this.DoubleRadioButtonGroupShowDisplay.RadioButtonLabels = radioButtonLabels;
            this.DoubleRadioButtonGroupShowDisplayAlarmLED.RadioButtonLabels = radioButtonLabels;
            this.DoubleRadioButtonGroupShowDisplayStatusLED.RadioButtonLabels = radioButtonLabels;
        }

        /// <summary>
        /// stop measuring
        /// </summary>
        private void ObberaButtonStopMeasuring_Click(object sender, System.Windows.RoutedEventArgs e) {
            // _presenter is only set in SetPresenter, so a click before SetPresenter has run
            // throws a NullReferenceException. The cast there also means that a presenter not
            // implementing IPresenterDeviceSettings fails already at SetPresenter.
            _presenter.StopMeasuring();
        }

        /// <summary>
        /// mouse enter of device settings: highlight the matching help text
        /// </summary>
        private void ObberaBorderDeviceSettings_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // TryFindResource returns null when the key is not found, and casting null to Brush
            // succeeds, so a missing key clears the background rather than throwing.
            ObberaBorderAdditionalInformationContentDeviceSettings.Background = (System.Windows.Media.Brush)this.TryFindResource("TabItemBackgroundSelected");
        }

        /// <summary>
        /// mouse leave event
        /// </summary>
        private void ObberaBorderDeviceSettings_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // This resets the help panel that MouseEnter highlighted. It uses the same
            // null-tolerant lookup, so a missing BorderPageColor key also leaves the background
            // empty.
            ObberaBorderAdditionalInformationContentDeviceSettings.Background = (System.Windows.Media.Brush)this.TryFindResource("BorderPageColor");
        }

        /// <summary>
        /// mouse enter of display settings: highlight the matching help text
        /// </summary>
        private void ObberaBorderDisplaySettings_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // This highlights the display-settings help panel. The device-settings panel stays as
            // it was, so each section only ever changes its own help panel.
            ObberaBorderAdditionalInformationContentDisplaySettings.Background = (System.Windows.Media.Brush)this.TryFindResource("TabItemBackgroundSelected");
        }

        /// <summary>
        /// mouse leave of display settings: turn the help text background back to default
        /// </summary>
        private void ObberaBorderDisplaySettings_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // This reverts the display-settings help panel to the page colour. It pairs with the
            // MouseEnter above, which is hooked up in Connect case 14.
            ObberaBorderAdditionalInformationContentDisplaySettings.Background = (System.Windows.Media.Brush)this.TryFindResource("BorderPageColor");
        }

        /// <summary>
        /// initialize controls
        /// </summary>
        private void InitControls()
        {
        }



        #region Device Settings Page
        /// <summary>
        /// fill data in device settings control
        /// </summary>
        private void LoadControls() {
            InitDeviceSettings();
        }

        /// <summary>
        /// display settings like logger_174
        /// </summary>
        private void InitDeviceSettings()
        {
            // This repeats LocalizeTexts line for line. LoadControls, which calls it, has no
            // caller here, so labels set on Loaded come from LocalizeTexts only.
            string[] radioButtonLabels = { SydaTia.Localize.GetText("On"), SydaTia.Localize.GetText("Off") };
            this.DoubleRadioButtonGroupShowDisplay.RadioButtonLabels = radioButtonLabels;
            this.DoubleRadioButtonGroupShowDisplayAlarmLED.RadioButtonLabels = radioButtonLabels;
            this.DoubleRadioButtonGroupShowDisplayStatusLED.RadioButtonLabels = radioButtonLabels;
        }

        /// <summary>
        /// convert value in radio button
        /// </summary>
        /// <param name="inputValue">value</param>
        /// <param name="buttonGroup">radios button group to fill input value</param>
        void DisplayRadioButtonFromLED(bool inputValue,GalteDor.ObberaDoubleRadioButtonGroup buttonGroup)
        {
            // True maps to CheckedIndex 0 (On) and false to 1 (Off), matching the label order
            // given to the groups. For example, an LED value of true checks the first button,
            // labelled "On".
            if (inputValue)
            {
                buttonGroup.CheckedIndex = 0;
            }
            else
            {
                buttonGroup.CheckedIndex = 1;
            }

        }


        #endregion Device Settings Page

        /// <summary>
        /// set Model
        /// </summary>
        /// <param name="model">Model</param>
        public void SetModel( SydaTia.IViewModel model) {
            // The model becomes the DataContext, so XAML bindings resolve against it. Replacing it
            // rebinds the whole page.
            this.DataContext = model;
        }
        
        /// <summary>
        /// set Presenter
        /// </summary>
        /// <param name="presenter">Presenter</param>
        public void SetPresenter( SydaTia.IPresenter presenter) {
            // The direct cast throws InvalidCastException if the presenter does not implement
            // IPresenterDeviceSettings, while a null presenter passes and leaves the stop button
            // without a target.
            _presenter = (IPresenterDeviceSettings)presenter;
        }
    }
}
#pragma warning restore 1591
