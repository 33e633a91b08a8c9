#pragma warning disable 1591

namespace Obbera.Page {
    
    
    public partial class ObberaTabItemDeviceConfiguration_175_177 : System.Windows.Controls.UserControl, IObberaTabItemDeviceConfiguration, SydaTia.IView {
        
        private log4net.ILog Logger;
        
        private IPresenterDeviceSettings _presenter;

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
    }
}

#pragma warning restore 1591
