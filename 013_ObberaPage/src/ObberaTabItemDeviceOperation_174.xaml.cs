/*
 * Code-behind for a WPF tab that sets up start and stop date and time pickers and passes user
 * actions on to a presenter. The presenter arrives through SetPresenter and the view model through
 * SetModel, which makes the model the DataContext for the XAML bindings. Most event handlers check
 * the presenter for null and do nothing until SetPresenter has run. The stop-measuring click
 * expects the presenter to be set already. The hover handlers only swap border brushes and never
 * reach the presenter.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using log4net;
using SydaTia;

namespace Obbera.Page
{
    public partial class ObberaTabItemDeviceOperation_174 : UserControl,IObberaTabItemDeviceOperation, IView
    {
        /// <summary>
        /// Named after the runtime type in the constructor, so a subclass logs under its own name.
        /// </summary>
        private ILog Logger;
        /// <summary>
        /// Stays null until SetPresenter runs; every presenter call below depends on it.
        /// </summary>
        private IPresenterDeviceSettings _presenter;

        #region Constructor / Load

        public ObberaTabItemDeviceOperation_174()
        {
            Logger = LogManager.GetLogger(GetType().FullName);
            // Must run before InitControls, because the named picker controls exist only once the
            // XAML has been loaded.
            InitializeComponent();
            InitControls();
        }

        private void InitControls()
        {
            //Time
            DateStart.Value = DateTime.Now;
            // Formatting comes from CurrentCulture, while the Language below comes from
            // CurrentUICulture. Both are read from the current thread once, at construction.
            DateStart.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            DateStart.Language = System.Windows.Markup.XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
            TimeStart.Value = DateTime.Now;
            TimeStart.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            TimeStart.Language = System.Windows.Markup.XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);

            DateStop.Value = DateTime.Now;
            DateStop.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            DateStop.Language = System.Windows.Markup.XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
            TimeStop.Value = DateTime.Now;
            TimeStop.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            TimeStop.Language = System.Windows.Markup.XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
        }


        void ObberaTabItemDeviceOperation_Loaded(object sender, RoutedEventArgs e)
        {
            Localize.GetText("Activated");
            Localize.GetText("Deactivated");
            // The order of these labels sets the group's index mapping: 0 is Celsius and 1 is
            // Fahrenheit.
            String[] temperatureUnitLabels = { Unit.DegreeCelsius.ToString(), Unit.DegreeFahrenheit.ToString() };
            ObberaDoubleRadioButtonGroupTemperatureUnit.RadioButtonLabels = temperatureUnitLabels;
        }
        #endregion

        private void ObberaButtonStopMeasuring_Click(object sender, RoutedEventArgs e)
        {
            _presenter.StopMeasuring();
        }

        #region MouseEnterLeaveIf
        
        /// <summary>
        /// Entering a border paints its matching information border with the selected brush, and
        /// leaving paints it with the page colour. If a resource key is missing or is not a Brush,
        /// the `as` cast gives null and the background is cleared.
        /// </summary>
        private void ObberaBorderStartStopCondition_MouseEnter(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationStartStopCondition.Background =TryFindResource("TabItemBackgroundSelected") as Brush;
        }

        private void ObberaBorderStartStopCondition_MouseLeave(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationStartStopCondition.Background = TryFindResource("BorderPageColor") as Brush;
        }

        private void ObberaBorderChannelSettings_MouseEnter(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationChannelConfiguration.Background = TryFindResource("TabItemBackgroundSelected") as Brush;
        }

        private void ObberaBorderChannelSettings_MouseLeave(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationChannelConfiguration.Background = TryFindResource("BorderPageColor") as Brush;
        }

        private void ObberaBorderMeasuringInterval_MouseEnter(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationMeasuringInterval.Background = TryFindResource("TabItemBackgroundSelected") as Brush;
        }

        private void ObberaBorderMeasuringInterval_MouseLeave(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationMeasuringInterval.Background = TryFindResource("BorderPageColor") as Brush;
        }

        private void ObberaBorderTemperatureUnit_MouseEnter(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationTemperatureUnit.Background = TryFindResource("TabItemBackgroundSelected") as Brush;
        }

        private void ObberaBorderTemperatureUnit_MouseLeave(object sender, MouseEventArgs e)
        {
            ObberaBorderAdditionalInformationTemperatureUnit.Background = TryFindResource("BorderPageColor") as Brush;
        }
        #endregion

        /// <summary>
        /// The null check lets this event fire before SetPresenter has run without calling
        /// anything.
        /// </summary>
        private void RadioButtonStopCondition_Checked(object sender, RoutedEventArgs e)
        {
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

        /// <summary>
        /// Always false for this concrete view.
        /// </summary>
        public bool IsAbstract
        {
            get
            {
                return false;
            }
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

        /// <summary>
        /// Passes no selection data on; the presenter only gets a notice that the selection
        /// changed.
        /// </summary>
        private void ComboBoxSelectTemplate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_presenter != null)
            {
                _presenter.TemplateSelectionChanged();
            }
        }

        private void ObberaDoubleRadioButtonGroupTemperatureUnit_CheckedIndexChanged(object sender, RoutedPropertyChangedEventArgs<int> e)
        {
            if (_presenter != null)
            {
                // The sender is cast to the radio group type, so any other sender throws. For
                // example, if Fahrenheit is checked, index 1 is passed, following the label order
                // set in the Loaded handler.
                _presenter.RecalculateTemperatureLimits(((GalteDor.ObberaDoubleRadioButtonGroup)sender).CheckedIndex);
            }
        }

        #region Interface Implementieren
        public void SetModel(IViewModel model)
        {
            // Setting the DataContext makes the XAML bindings resolve against this model.
            DataContext = model;
        }

        public void SetPresenter(IPresenter presenter)
        {
            // This is a hard cast, so a presenter that does not implement IPresenterDeviceSettings
            // throws InvalidCastException here. A null argument stays null, and the guarded
            // handlers keep ignoring events.
            _presenter = (IPresenterDeviceSettings)presenter;
        }
        #endregion
    }
}
