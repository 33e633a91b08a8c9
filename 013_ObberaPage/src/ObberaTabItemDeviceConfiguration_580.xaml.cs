/*
 * Code-behind for a WPF device-settings tab that implements a view, to which a presenter and a
 * view model are attached from outside. The constructor builds the XAML controls and a logger.
 * Once the tab is loaded, the three on/off radio groups get localized labels. SetPresenter must
 * run before the stop-measuring button is clicked, since the click is forwarded to that presenter.
 * Mouse enter and leave handlers swap the background of two information borders between theme
 * brushes.
 */
using System.Windows;
using System.Windows.Controls;
using SydaTia;
using GalteDor;
using log4net;

// ReSharper disable CheckNamespace
namespace Obbera.Page
{
    /// <summary>
    /// Tab item device configuration
    /// </summary>
    // ReSharper restore CheckNamespace
    public partial class ObberaTabItemDeviceConfiguration_580 : IObberaTabItemDeviceConfiguration, IView
    {
        private readonly ILog Logger;

        /// <summary>
        /// Stays null until SetPresenter runs, and is only set through a cast to
        /// IPresenterDeviceSettings.
        /// </summary>
        private IPresenterDeviceSettings _presenter;

        /// <summary>
        /// Constructor
        /// </summary>
        public ObberaTabItemDeviceConfiguration_580()
        {
            InitializeComponent();
            // The logger is named by the runtime type's full name, so a derived class logs under
            // its own name.
            Logger = LogManager.GetLogger(GetType().FullName);
            InitControls();
        }

        /// <summary>
        /// IView
        /// </summary>
        public bool IsAbstract
        {
            get { return false; }
        }

        internal void SaveLoggerData()
        {
        }

        /// <summary>
        /// Loaded can fire each time the element enters the visual tree, so the labels are
        /// reassigned on every load.
        /// </summary>
        private void ObberaTabItemDeviceConfiguration_Loaded(object sender, RoutedEventArgs e)
        {
            LocalizeTexts();
        }

        /// <summary>
        /// Localize strings
        /// </summary>
        private void LocalizeTexts()
        {
            // One array instance is shared by all three groups; index 0 holds "On" and index 1
            // holds "Off", the order that DisplayRadioButtonFromLED relies on.
            string[] radioButtonGroupLabel = new[] { Localize.GetText("On"), Localize.GetText("Off") };
            DoubleRadioButtonGroupShowDisplay.RadioButtonLabels = radioButtonGroupLabel;
            DoubleRadioButtonGroupShowDisplayAlarmLED.RadioButtonLabels = radioButtonGroupLabel;
            DoubleRadioButtonGroupShowDisplayStatusLED.RadioButtonLabels = radioButtonGroupLabel;
        }

        private void ObberaButtonStopMeasuring_Click(object sender, RoutedEventArgs e)
        {
            // Throws NullReferenceException if SetPresenter has not been called yet.
            _presenter.StopMeasuring();
        }

        private void ObberaBorderDeviceSettings_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // TryFindResource returns null when the key is missing, and the cast passes null
            // through, leaving the border with no background.
            ObberaBorderAdditionalInformationContentDeviceSettings.Background = (System.Windows.Media.Brush)this.TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderDeviceSettings_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationContentDeviceSettings.Background = (System.Windows.Media.Brush)this.TryFindResource("BorderPageColor");
        }

        private void ObberaBorderDisplaySettings_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationContentDisplaySettings.Background = (System.Windows.Media.Brush)this.TryFindResource("TabItemBackgroundSelected");
        }
        private void ObberaBorderDisplaySettings_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationContentDisplaySettings.Background = (System.Windows.Media.Brush)this.TryFindResource("BorderPageColor");
        }

        #region Load data for controls

        private void InitControls()
        {
        }

        private void LoadControls()
        {
            InitDeviceSettings();
        }

        private void InitDeviceSettings()
        {
            string[] radioButtonGroupLabel = new[] { Localize.GetText("On"), Localize.GetText("Off") };
            DoubleRadioButtonGroupShowDisplay.RadioButtonLabels = radioButtonGroupLabel;
            DoubleRadioButtonGroupShowDisplayAlarmLED.RadioButtonLabels = radioButtonGroupLabel;
            DoubleRadioButtonGroupShowDisplayStatusLED.RadioButtonLabels = radioButtonGroupLabel;

        }


        /// <summary>
        /// Maps a flag to the group's selected index: true selects 0 (On) and false selects 1
        /// (Off).
        /// </summary>
        private void DisplayRadioButtonFromLED(bool inputValue, ObberaDoubleRadioButtonGroup buttonGroup)
        {
            if (inputValue)
            {
                buttonGroup.CheckedIndex = 0;
            }
            else
            {
                buttonGroup.CheckedIndex = 1;
            }
        }

        #endregion

        #region IView

        public void SetModel(IViewModel model)
        {
            // Bindings declared in the XAML resolve against this model.
            DataContext = model;
        }

        public void SetPresenter(IPresenter presenter)
        {
            // A presenter that is not an IPresenterDeviceSettings throws InvalidCastException
            // here.
            _presenter = (IPresenterDeviceSettings)presenter;
        }


        #endregion
    }
}
