#pragma warning disable 1591

namespace Obbera.Page {
    
    
    public class ObberaTabItemDeviceConfiguration_175_177 : System.Windows.Controls.UserControl, IObberaTabItemDeviceConfiguration, SydaTia.IView, System.Windows.Markup.IComponentConnector {
        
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
        
        /// <summary>
        /// ObberaTabItemDeviceConfiguration_175_177
        /// </summary>
        public ObberaTabItemDeviceConfiguration_175_177() {
            this.InitializeComponent();
            this.Logger = log4net.LogManager.GetLogger(this.GetType().FullName);
            this.InitControls();
        }

        public bool IsAbstract
        {
            get { return false; }
        }

        internal void SaveLoggerData()
        {
        }

        private void ObberaTabItemDeviceConfiguration_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            LocalizeTexts();
        }

        #region Display Settings
        private void LocalizeTexts()
        {
            string[] strOnOff = { SydaTia.Localize.GetText("On"), SydaTia.Localize.GetText("Off") };
            DoubleRadioButtonGroupShowDisplay.RadioButtonLabels = strOnOff;
            DoubleRadioButtonGroupShowDisplayAlarmLED.RadioButtonLabels = strOnOff;
            DoubleRadioButtonGroupShowDisplayStatusLED.RadioButtonLabels = strOnOff;
        }

        #endregion

        #region control events

        private void ObberaButtonStopMeasuring_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _presenter.StopMeasuring();
        }

        
        private void ObberaBorderDeviceSettings_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationContentDeviceSettings.Background = (System.Windows.Media.Brush)TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderDeviceSettings_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationContentDeviceSettings.Background = (System.Windows.Media.Brush)TryFindResource("BorderPageColor");
        }

        private void ObberaBorderDisplaySettings_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationContentDisplaySettings.Background = (System.Windows.Media.Brush)TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderDisplaySettings_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationContentDisplaySettings.Background = (System.Windows.Media.Brush)TryFindResource("BorderPageColor");
        }

        #endregion

        #region Control

        private void InitControls()
        {
        }

        private void LoadControls()
        {
            InitDeviceSettings();            
        }

        #endregion

        #region Device Settings

        private void InitDeviceSettings()
        {
            string[] strOnOff = { SydaTia.Localize.GetText("On"), SydaTia.Localize.GetText("Off") };
            DoubleRadioButtonGroupShowDisplay.RadioButtonLabels = strOnOff;
            DoubleRadioButtonGroupShowDisplayAlarmLED.RadioButtonLabels = strOnOff;
            DoubleRadioButtonGroupShowDisplayStatusLED.RadioButtonLabels = strOnOff;
        }

        private void DisplayRadioButtonFromLED(bool inputValue, GalteDor.ObberaDoubleRadioButtonGroup buttonGroup)
        {
            if (inputValue == true)
            {
                buttonGroup.CheckedIndex = 0;
            }
            else
            {
                buttonGroup.CheckedIndex = 1;
            }
        }

        #endregion


        #region Public Methods

        public void SetModel(SydaTia.IViewModel model)
        {
            this.DataContext = model;
        }

        public void SetPresenter(SydaTia.IPresenter presenter)
        {
            _presenter = (IPresenterDeviceSettings)presenter;
        }

        #endregion

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "3.0.5.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/FenvoVex;component/view/logger175_177/testotabitemdeviceconfigurati" +
                    "on_175_177.xaml", System.UriKind.Relative);
            
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "3.0.5.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            ((Obbera.Page.ObberaTabItemDeviceConfiguration_175_177)(target)).Loaded += new System.Windows.RoutedEventHandler(this.ObberaTabItemDeviceConfiguration_Loaded);
            return;
            case 2:
            this.GridConfigurationOperationPage = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.GridLeftColumnSettingsRecordingAndChannel = ((System.Windows.Controls.Grid)(target));
            return;
            case 4:
            this.ObberaBorderDeviceSettings = ((GalteDor.ObberaBorder)(target));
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
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
