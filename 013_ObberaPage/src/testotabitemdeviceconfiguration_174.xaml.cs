#pragma warning disable 1591

namespace Obbera.Page {
    
    
    /// <summary>
    /// ObberaTabItemDeviceConfiguration_174
    /// </summary>
    public class ObberaTabItemDeviceConfiguration_174 : System.Windows.Controls.UserControl, Obbera.Page.IObberaTabItemDeviceConfiguration, SydaTia.IView, System.Windows.Markup.IComponentConnector {
        private log4net.ILog Logger;
        private IPresenterDeviceSettings _presenter;
        internal System.Windows.Controls.Grid GridConfigurationOperationPage;
        internal System.Windows.Controls.Grid GridLeftColumnSettingsRecordingAndChannel;
        internal GalteDor.ObberaBorder ObberaBorderDeviceSettings;
        internal System.Windows.Controls.Grid GridDeviceSettings;
        internal System.Windows.Controls.Label LabelDeviceSettings;
        internal GalteDor.ObberaBorder ObberaBorderDeviceSettingsControl;
        internal System.Windows.Controls.Grid GridDeviceSettingsDetail;
        internal System.Windows.Controls.StackPanel StackPanelDeviceName;
        internal Infragistics.Windows.Editors.XamTextEditor TextBoxDeviceName;
        internal System.Windows.Controls.StackPanel StackPanelDeviceComments;
        internal Infragistics.Windows.Editors.XamTextEditor TextBoxDeviceComments;
        internal System.Windows.Controls.TextBox TextBoxDeliveryAdress;
        internal GalteDor.ObberaBorder ObberaBorderDisplaySettings;
        internal System.Windows.Controls.Grid GridDisplay;
        internal System.Windows.Controls.Label LabelDisplay;
        internal GalteDor.ObberaBorder ObberaBorderDisplaySettingsControl;
        internal System.Windows.Controls.Grid GridRecordinigPeriodDetail;
        internal System.Windows.Controls.Grid GridOnOff;
        internal System.Windows.Controls.StackPanel StackPanelOnOff;
        internal GalteDor.ObberaDoubleRadioButtonGroup DoubleRadioButtonGroupShowDisplay;
        internal System.Windows.Controls.Grid GridAlarmLED;
        internal System.Windows.Controls.StackPanel StackPanelAlarmLED;
        internal GalteDor.ObberaDoubleRadioButtonGroup DoubleRadioButtonGroupShowDisplayAlarmLED;
        internal System.Windows.Controls.Grid GridOperationLED;
        internal System.Windows.Controls.StackPanel StackPanelOperationLED;
        internal GalteDor.ObberaDoubleRadioButtonGroup DoubleRadioButtonGroupShowDisplayStatusLED;
        internal System.Windows.Controls.StackPanel StackPanelPageButtons;
        internal System.Windows.Controls.Grid GridRightColumnSelectTemplateAndAdditionalInformation;
        internal GalteDor.ObberaBorder ObberaBorderAdditionalInformation;
        internal System.Windows.Controls.StackPanel StackPanelAdditionalInformation;
        internal System.Windows.Controls.Label AdditionalInformation;
        internal GalteDor.ObberaBorder ObberaBorderAdditionalInformationContentDeviceSettings;
        internal System.Windows.Controls.StackPanel StackPanelHelpStartCondition;
        internal System.Windows.Controls.Label LabelHeaderStartCodition;
        internal System.Windows.Controls.TextBlock LabelHelpStartCodition;
        internal GalteDor.ObberaBorder ObberaBorderAdditionalInformationContentDisplaySettings;
        internal System.Windows.Controls.StackPanel StackPanelHelpChannelConfiguration;
        internal System.Windows.Controls.Label LabelHeaderChannelConfiguration;
        internal System.Windows.Controls.TextBlock LabelHelpChannelConfiguration;
        
        private bool _contentLoaded;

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
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/FenvoVex;component/view/logger174/testotabitemdeviceconfiguration_174.x" +
                    "aml", System.UriKind.Relative);
            
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            // Each id matches one element or event hookup in the XAML, in order, so adding or
            // reordering elements there changes which case wires which field; an unknown id falls
            // through and only sets the loaded flag.
            switch (connectionId)
            {
            // Connection 1 is the root control itself, so this case wires the page's Loaded
            // handler rather than assigning a field.
            case 1:
            ((ObberaTabItemDeviceConfiguration_174)(target)).Loaded += new System.Windows.RoutedEventHandler(this.ObberaTabItemDeviceConfiguration_Loaded);
            return;
            case 2:
            this.GridConfigurationOperationPage = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.GridLeftColumnSettingsRecordingAndChannel = ((System.Windows.Controls.Grid)(target));
            return;
            case 4:
            this.ObberaBorderDeviceSettings = ((GalteDor.ObberaBorder)(target));
            // The enter and leave handlers are attached in pairs. If only one of them were
            // removed, the help panel would stay highlighted or never light up.
            this.ObberaBorderDeviceSettings.MouseEnter += new System.Windows.Input.MouseEventHandler(this.ObberaBorderDeviceSettings_MouseEnter);
            this.ObberaBorderDeviceSettings.MouseLeave += new System.Windows.Input.MouseEventHandler(this.ObberaBorderDeviceSettings_MouseLeave);
            return;
            case 5:
            this.GridDeviceSettings = ((System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.LabelDeviceSettings = ((System.Windows.Controls.Label)(target));
            return;
            case 7:
            this.ObberaBorderDeviceSettingsControl = ((GalteDor.ObberaBorder)(target));
            return;
            case 8:
            this.GridDeviceSettingsDetail = ((System.Windows.Controls.Grid)(target));
            return;
            case 9:
            this.StackPanelDeviceName = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 10:
            this.TextBoxDeviceName = ((Infragistics.Windows.Editors.XamTextEditor)(target));
            return;
            case 11:
            this.StackPanelDeviceComments = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 12:
            this.TextBoxDeviceComments = ((Infragistics.Windows.Editors.XamTextEditor)(target));
            return;
            case 13:
            this.TextBoxDeliveryAdress = ((System.Windows.Controls.TextBox)(target));
            return;
            case 14:
            this.ObberaBorderDisplaySettings = ((GalteDor.ObberaBorder)(target));
            this.ObberaBorderDisplaySettings.MouseEnter += new System.Windows.Input.MouseEventHandler(this.ObberaBorderDisplaySettings_MouseEnter);
            this.ObberaBorderDisplaySettings.MouseLeave += new System.Windows.Input.MouseEventHandler(this.ObberaBorderDisplaySettings_MouseLeave);
            return;
            case 15:
            this.GridDisplay = ((System.Windows.Controls.Grid)(target));
            return;
            case 16:
            this.LabelDisplay = ((System.Windows.Controls.Label)(target));
            return;
            case 17:
            this.ObberaBorderDisplaySettingsControl = ((GalteDor.ObberaBorder)(target));
            return;
            case 18:
            this.GridRecordinigPeriodDetail = ((System.Windows.Controls.Grid)(target));
            return;
            case 19:
            this.GridOnOff = ((System.Windows.Controls.Grid)(target));
            return;
            case 20:
            this.StackPanelOnOff = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 21:
            this.DoubleRadioButtonGroupShowDisplay = ((GalteDor.ObberaDoubleRadioButtonGroup)(target));
            return;
            case 22:
            this.GridAlarmLED = ((System.Windows.Controls.Grid)(target));
            return;
            case 23:
            this.StackPanelAlarmLED = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 24:
            this.DoubleRadioButtonGroupShowDisplayAlarmLED = ((GalteDor.ObberaDoubleRadioButtonGroup)(target));
            return;
            case 25:
            this.GridOperationLED = ((System.Windows.Controls.Grid)(target));
            return;
            case 26:
            this.StackPanelOperationLED = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 27:
            this.DoubleRadioButtonGroupShowDisplayStatusLED = ((GalteDor.ObberaDoubleRadioButtonGroup)(target));
            return;
            case 28:
            this.StackPanelPageButtons = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 29:
            this.GridRightColumnSelectTemplateAndAdditionalInformation = ((System.Windows.Controls.Grid)(target));
            return;
            case 30:
            this.ObberaBorderAdditionalInformation = ((GalteDor.ObberaBorder)(target));
            return;
            case 31:
            this.StackPanelAdditionalInformation = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 32:
            this.AdditionalInformation = ((System.Windows.Controls.Label)(target));
            return;
            case 33:
            this.ObberaBorderAdditionalInformationContentDeviceSettings = ((GalteDor.ObberaBorder)(target));
            return;
            case 34:
            this.StackPanelHelpStartCondition = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 35:
            this.LabelHeaderStartCodition = ((System.Windows.Controls.Label)(target));
            return;
            case 36:
            this.LabelHelpStartCodition = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 37:
            this.ObberaBorderAdditionalInformationContentDisplaySettings = ((GalteDor.ObberaBorder)(target));
            return;
            case 38:
            this.StackPanelHelpChannelConfiguration = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 39:
            this.LabelHeaderChannelConfiguration = ((System.Windows.Controls.Label)(target));
            return;
            case 40:
            this.LabelHelpChannelConfiguration = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            // Only an id with no case reaches this line, because every case returns first; it
            // marks the content as loaded so that a later InitializeComponent call does nothing.
            this._contentLoaded = true;
        }
    }
}
#pragma warning restore 1591
