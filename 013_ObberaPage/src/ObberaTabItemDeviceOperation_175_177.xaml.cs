/*
 * Lets the user edit a device's settings: it shows a view model through data binding and passes
 * each user action on to a presenter. The constructor creates the logger, builds the XAML tree and
 * then presets the four date and time pickers. The Loaded handler fills the temperature unit
 * labels. The mouse handlers switch the background of each matching information border between two
 * theme brushes. The presenter arrives later through SetPresenter, and most handlers skip their
 * call while it is still null.
 */
using System;
using System.Threading;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using SydaTia;
using GalteDor;
using System.Windows.Markup;
using log4net;

namespace Obbera.Page
{
    /// <summary>
    /// View-Klasse für die Geräteeinstellungen
    /// </summary>
    public partial class ObberaTabItemDeviceOperation_175_177 : UserControl, IObberaTabItemDeviceOperation
    {
        
        /// <summary>
        /// Named after the concrete runtime type, so log output can be filtered per view class.
        /// </summary>
        private ILog Logger = null;

        /// <summary>
        /// Stays null until SetPresenter runs. Handlers that check for null ignore events raised
        /// before then.
        /// </summary>
        IPresenterDeviceSettings _presenter;

        /// <summary>
        /// Konstruktor der View-Klasse, ein View wird erzeugt.
        /// </summary>
        public ObberaTabItemDeviceOperation_175_177()
        {
            Logger = LogManager.GetLogger(this.GetType().FullName);
            // Must run before InitControls, because it creates the named pickers that InitControls
            // writes to.
            InitializeComponent();
            InitControls();
        }

        private void InitControls()
        {
            // Each of the start and stop pickers defaults to the current moment. Date format comes
            // from CurrentCulture, while the display language comes from CurrentUICulture, so the
            // two can differ.
            this.DateStart.Value = DateTime.Now;
            this.DateStart.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            this.DateStart.Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);

            this.TimeStart.Value = DateTime.Now;
            this.TimeStart.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            this.TimeStart.Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);

            this.DateStop.Value = DateTime.Now;
            this.DateStop.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            this.DateStop.Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);

            this.TimeStop.Value = DateTime.Now;
            this.TimeStop.FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
            this.TimeStop.Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
        }

        /// <summary>
        /// Loaded handler for control initialization after all elements are created
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ObberaTabItemDeviceOperation_Loaded(object sender, RoutedEventArgs e)
        {   
            Localize.GetText("Activated");
            Localize.GetText("Deactivated");
            // Show temperature unit
            string[] temperatureUnitLabels  = new string[2];
            // The label order decides the CheckedIndex that RecalculateTemperatureLimits later
            // receives: 0 means the first label (Celsius) and 1 means Fahrenheit.
            temperatureUnitLabels[0] = Unit.DegreeCelsius.ToString();
            temperatureUnitLabels[1] = Unit.DegreeFahrenheit.ToString();
            this.ObberaDoubleRadioButtonGroupTemperatureUnit.RadioButtonLabels = temperatureUnitLabels;
        }

        private void ObberaButtonStopMeasuring_Click(object sender, RoutedEventArgs e)
        {
            _presenter.StopMeasuring();
        }

        private void ObberaBorderStartStopCondition_MouseEnter(object sender, MouseEventArgs e)
        {
            // If the key is missing, TryFindResource returns null instead of throwing, and the
            // cast leaves the background cleared.
            this.ObberaBorderAdditionalInformationStartStopCondition.Background = (System.Windows.Media.Brush)TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderStartStopCondition_MouseLeave(object sender, MouseEventArgs e)
        {
            // Each MouseLeave restores the page colour that its MouseEnter replaced, so every
            // section is highlighted only while hovered.
            this.ObberaBorderAdditionalInformationStartStopCondition.Background = (System.Windows.Media.Brush)TryFindResource("BorderPageColor");
        }

        private void ObberaBorderChannelSettings_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ObberaBorderAdditionalInformationChannelConfiguration.Background = (System.Windows.Media.Brush)TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderChannelSettings_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ObberaBorderAdditionalInformationChannelConfiguration.Background = (System.Windows.Media.Brush)TryFindResource("BorderPageColor");
        }

        private void ObberaBorderMeasuringInterval_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ObberaBorderAdditionalInformationMeasuringInterval.Background = (System.Windows.Media.Brush)TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderMeasuringInterval_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ObberaBorderAdditionalInformationMeasuringInterval.Background = (System.Windows.Media.Brush)TryFindResource("BorderPageColor");
        }

        private void ObberaBorderTemperatureUnit_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ObberaBorderAdditionalInformationTemperatureUnit.Background = (System.Windows.Media.Brush)TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderTemperatureUnit_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ObberaBorderAdditionalInformationTemperatureUnit.Background = (System.Windows.Media.Brush)TryFindResource("BorderPageColor");
        }

        private void RadioButtonStopCondition_Checked(object sender, RoutedEventArgs e)
        {
           // Checked can fire while the XAML loads radio buttons that are preset as checked, which
           // happens before any presenter is attached.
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
        /// Bool IsAbstract
        /// </summary>
        public bool IsAbstract
        {
            get
            {
                // This view is a concrete device page, so the value is fixed.
                return false;
            }
        }

        #region TemplateBox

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
            // SelectionChanged can also fire when bound template names fill the combo box, not
            // only when the user picks one.
            if (_presenter != null)
            {
                _presenter.TemplateSelectionChanged();
            }
        }

        #endregion

        private void ObberaDoubleRadioButtonGroupTemperatureUnit_CheckedIndexChanged(object sender, RoutedPropertyChangedEventArgs<int> e)
        {
            if (_presenter != null)
            {
                // Reads the new index from the sending group itself rather than from the event
                // args, giving 0 for Celsius and 1 for Fahrenheit.
                _presenter.RecalculateTemperatureLimits(((ObberaDoubleRadioButtonGroup)sender).CheckedIndex);
            }
        }
        #region IView Members

        public void SetModel(SydaTia.IViewModel model)
        {
            // Every XAML binding on this control then resolves against the model, so replacing it
            // rebinds the whole page.
            this.DataContext = model;
        }

        public void SetPresenter(IPresenter presenter)
        {
            // A direct cast: a presenter that does not implement IPresenterDeviceSettings throws
            // InvalidCastException here, not later in a handler.
            _presenter = (IPresenterDeviceSettings)presenter;
        }

        #endregion

    }
}
