/*
 * Code-behind for a device operation tab with start and stop date and time pickers, temperature
 * and humidity unit choices, template handling and a stop-measuring button. SetModel sets the
 * DataContext for bindings, and SetPresenter stores the presenter that the event handlers call.
 * Most handlers do nothing while no presenter is set. The stop button calls the presenter without
 * that check, so SetPresenter must come first. The hover handlers highlight the
 * additional-information border that belongs to the hovered section and restore it on leave.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using log4net;
using SydaTia;
using GalteDor;

namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for ObberaTabItemDeviceOperation_174_2010.xaml
    /// </summary>
    public partial class ObberaTabItemDeviceOperation_174_2010 : UserControl, IObberaTabItemDeviceOperation, IView
    {
        /// <summary>
        /// The logger is named after the runtime type's full name, so a subclass would log under
        /// its own name.
        /// </summary>
        private ILog Logger;
        

        /// <summary>
        /// Stays null until SetPresenter runs; the guarded handlers use this to ignore events
        /// raised before then.
        /// </summary>
        private IPresenterDeviceSettings _presenter;

        public ObberaTabItemDeviceOperation_174_2010()
        {
            Logger = LogManager.GetLogger(GetType().FullName);  
            InitializeComponent();
            // Must follow InitializeComponent, because the pickers it configures are created
            // there.
            InitControls();
        }

        private void InitControls()
        {
            // Each of the four pickers starts at the current local time. Number and date
            // formatting follow CurrentCulture, while the control language follows
            // CurrentUICulture, and the two can differ.
            DateStart.Value = DateTime.Now;
            DateStart.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            DateStart.Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
            TimeStart.Value = DateTime.Now;
            TimeStart.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            TimeStart.Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
            DateStop.Value = DateTime.Now;
            DateStop.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            DateStop.Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
            TimeStop.Value = DateTime.Now;
            TimeStop.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            TimeStop.Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
        }

        private void ObberaTabItemDeviceOperation_Loaded(object sender, RoutedEventArgs e)
        {
            Localize.GetText("Activated");
            Localize.GetText("Deactivated");
            // The order of these labels fixes the radio indexes: 0 is Celsius and 1 is Fahrenheit,
            // the index later passed to RecalculateTemperatureLimits.
            string[] temperatureUnitLabels = new[] { Unit.DegreeCelsius.ToString(), Unit.DegreeFahrenheit.ToString() };
            // Likewise, index 0 shows "%rH" and index 1 shows "%rF".
            string[] humidityUnitLabels = new[] { "%rH", "%rF" };
            ObberaDoubleRadioButtonGroupTemperatureUnit.RadioButtonLabels = temperatureUnitLabels;
            ObberaDoubleRadioButtonGroupHumRForRH.RadioButtonLabels = humidityUnitLabels;         
        }

        private void ObberaButtonStopMeasuring_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other handlers there is no null check, so clicking before SetPresenter
            // throws NullReferenceException.
            _presenter.StopMeasuring();
        }

        private void ObberaBorderStartStopCondition_MouseEnter(object sender, MouseEventArgs e)
        {
            // TryFindResource returns null when the key is missing; the cast then yields a null
            // brush and the border loses its background.
            ObberaBorderAdditionalInformationStartStopCondition.Background = (Brush)TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderStartStopCondition_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving restores the border to the page border brush. The three hover pairs below
            // follow the same pattern, each for its own section border.
            ObberaBorderAdditionalInformationStartStopCondition.Background = (Brush)TryFindResource("BorderPageColor");
        }

        private void ObberaBorderChannelSettings_MouseEnter(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationChannelConfiguration.Background = (Brush)TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderChannelSettings_MouseLeave(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationChannelConfiguration.Background = (Brush)TryFindResource("BorderPageColor");
        }

        private void ObberaBorderMeasuringInterval_MouseEnter(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationMeasuringInterval.Background = (Brush)TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderMeasuringInterval_MouseLeave(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationMeasuringInterval.Background = (Brush)TryFindResource("BorderPageColor");
        }

        private void ObberaBorderTemperatureUnit_MouseEnter(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationTemperatureUnit.Background = (Brush)TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderTemperatureUnit_MouseLeave(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationTemperatureUnit.Background = (Brush)TryFindResource("BorderPageColor");
        }

        private void RadioButtonStopCondition_Checked(object sender, RoutedEventArgs e)
        {
            // The guard turns Checked events raised before SetPresenter into no-ops.
            if (_presenter != null)
            {
                _presenter.StopCondition_Checked();
            }
        }

        private void RadioButtonStartCondition_Checked(object sender, RoutedEventArgs e)
        {
            if (_presenter != null)
            {
                _presenter.StartCondition_Checked();
            }
        }

        public bool IsAbstract
        {
            get { return false; }
        }

        private void StoreAsTemplate_Click(object sender, RoutedEventArgs e)
        {
            if (_presenter != null)
            {
                _presenter.StoreTemplate();
            }
        }

        private void DeleteTemplate_Click(object sender, RoutedEventArgs e)
        {
            if (_presenter != null)
            {
                _presenter.DeleteTemplate();
            }
        }

        private void ComboBoxSelectTemplate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_presenter != null)
            {
                _presenter.TemplateSelectionChanged();
            }
        }

        private void ObberaDoubleRadioButtonGroupTemperatureUnit_CheckedIndexChanged(object sender, RoutedPropertyChangedEventArgs<int> e)
        {
            if(_presenter != null)
            {
                // Passes the group's CheckedIndex; with the labels from Loaded, switching to
                // Fahrenheit sends 1 and switching back to Celsius sends 0.
                _presenter.RecalculateTemperatureLimits(((ObberaDoubleRadioButtonGroup)sender).CheckedIndex);
            }
        }

        public void SetModel(IViewModel model)
        {
            // The model becomes the DataContext, so XAML bindings resolve against it.
            DataContext = model;
        }

        public void SetPresenter(IPresenter presenter)
        {
            // A presenter that is not an IPresenterDeviceSettings throws InvalidCastException
            // here.
            _presenter = (IPresenterDeviceSettings)presenter;
        }     
    }
}
