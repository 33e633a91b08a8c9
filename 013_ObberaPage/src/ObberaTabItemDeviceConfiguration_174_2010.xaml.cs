/*
 * Code-behind for a WPF device-configuration tab. When the control loads, it gives three
 * two-option radio groups localized On/Off labels. Hovering over the device or display settings
 * borders swaps the background brush of the matching information panel. The stop button passes the
 * request to the presenter, so SetPresenter must be called before that button can act. SetModel
 * makes the model the binding source for the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Obbera.Page;
using GalteDor;
using log4net;
using Infragistics.Windows;
using SydaTia;


namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for ObberaTabItemDeviceConfiguration_174_2010.xaml
    /// </summary>
    public partial class ObberaTabItemDeviceConfiguration_174_2010 : UserControl, IObberaTabItemDeviceConfiguration
    {
        public bool IsAbstract { get { return false; } }

        private ILog Logger;

        private Obbera.Page.IPresenterDeviceSettings _presenter;

        public ObberaTabItemDeviceConfiguration_174_2010()
        {
            InitializeComponent();
            // The logger is named after the runtime type's full name, so a derived control would
            // log under its own name.
            Logger = LogManager.GetLogger(this.GetType().FullName);
            
            InitControls();
        }

        #region logger

        internal void SaveLoggerData()
        {

        }

        #endregion

        private void ObberaTabItemDeviceConfiguration_Loaded(object sender, RoutedEventArgs e)
        {
            // Labels are set on Loaded, when the named controls from the XAML exist and the
            // localizer can answer.
            LocalizeTexts();
        }

        #region helper methods

        private void LocalizeTexts()
        {
            // One array is shared by all three groups: index 0 is "On" and index 1 is "Off", the
            // order that DisplayRadioButtonFromLED relies on.
            string[] radioButtonLabels = new string[] { SydaTia.Localize.GetText("On"), SydaTia.Localize.GetText("Off") };
            DoubleRadioButtonGroupShowDisplay.RadioButtonLabels = radioButtonLabels;
            DoubleRadioButtonGroupShowDisplayAlarmLED.RadioButtonLabels = radioButtonLabels;
            DoubleRadioButtonGroupShowDisplayStatusLED.RadioButtonLabels = radioButtonLabels;
        }
        
        
        #endregion

        #region Stop Measure
        private void ObberaButtonStopMeasuring_Click(object sender, RoutedEventArgs e)
        {
            // _presenter is only assigned in SetPresenter.
            _presenter.StopMeasuring();
        }
        #endregion

        private void ObberaBorderDeviceSettings_MouseEnter(object sender, MouseEventArgs e)
        {
            // TryFindResource returns null when the key is not found, so the cast then yields a
            // null background instead of throwing.
            this.ObberaBorderAdditionalInformationContentDeviceSettings.Background = (Brush)this.TryFindResource("TabItemBackgroundSelected"); 
        }

        private void ObberaBorderDeviceSettings_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ObberaBorderAdditionalInformationContentDeviceSettings.Background = (Brush)this.TryFindResource("BorderPageColor");
        }

        private void ObberaBorderDisplaySettings_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ObberaBorderAdditionalInformationContentDisplaySettings.Background = (Brush)this.TryFindResource("TabItemBackgroundSelected"); 
        }
        
        private void ObberaBorderDisplaySettings_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ObberaBorderAdditionalInformationContentDisplaySettings.Background = (Brush)this.TryFindResource("BorderPageColor");
        }

        #region SMART INIT
        private void InitControls()
        {
        }
        /// <summary>
        /// Sets the same shared On/Off labels as LocalizeTexts; it runs when LoadControls is
        /// called.
        /// </summary>
        private void InitDeviceSettings()
        {
            string[] radioButtonLabels = new string[] { SydaTia.Localize.GetText("On"), SydaTia.Localize.GetText("Off") };
            DoubleRadioButtonGroupShowDisplay.RadioButtonLabels = radioButtonLabels;
            DoubleRadioButtonGroupShowDisplayAlarmLED.RadioButtonLabels = radioButtonLabels;
            DoubleRadioButtonGroupShowDisplayStatusLED.RadioButtonLabels = radioButtonLabels;
        }
        private void LoadControls()
        {
            InitDeviceSettings();
        }
        #endregion

        /// <summary>
        /// Maps a flag to the label order: true selects index 0 ("On"), false selects index 1
        /// ("Off").
        /// </summary>
        private void DisplayRadioButtonFromLED(bool inputValue, ObberaDoubleRadioButtonGroup buttonGroup)
        {
            if(inputValue == true)
                buttonGroup.CheckedIndex = 0;
            else
                buttonGroup.CheckedIndex = 1;
        }       
        


        #region IObberaTab

        public void SetModel(SydaTia.IViewModel model)
        {
            // Bindings declared in the XAML resolve against this model.
            this.DataContext = model;
        }

        public void SetPresenter(SydaTia.IPresenter presenter)
        {
            // A direct cast throws InvalidCastException if the presenter does not implement
            // IPresenterDeviceSettings.
            _presenter = (IPresenterDeviceSettings)presenter;
        }

        #endregion

    }
}
