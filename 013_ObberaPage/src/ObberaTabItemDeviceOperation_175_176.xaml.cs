/*
 * Implements a WPF device-settings view that holds no settings logic of its own: most user actions
 * on it are passed straight to a presenter supplied through SetPresenter, while the view model
 * from SetModel becomes the DataContext for the bindings. The constructor seeds the four date and
 * time pickers with the current moment and culture. When the control is Loaded, it localizes the
 * temperature and pressure unit labels, applies the current temperature unit once by hand, and
 * only then wires the measuring-interval combo boxes. Mouse enter and leave handlers swap the
 * background brush of the matching information border to give a hover highlight.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using log4net;
using SydaTia;
using GalteDor;

namespace Obbera.Page
{
    public partial class ObberaTabItemDeviceOperation_175_176 : UserControl, IObberaTabItemDeviceOperation
    {
        #region Private Variables

        /// <summary>
        /// Named after the runtime type's full name, so log output is grouped under the concrete
        /// class.
        /// </summary>
        private readonly ILog Logger;

        /// <summary>
        /// Stays null until SetPresenter runs; handlers that dereference it without a check need
        /// SetPresenter to have been called first.
        /// </summary>
        private IPresenterDeviceSettings _Presenter = null;

        #endregion Private Variables

        #region Public Functions

        public ObberaTabItemDeviceOperation_175_176()
        {
            Logger = LogManager.GetLogger(GetType().FullName);

            InitializeComponent();

            InitControls();
        }

        /// <summary>
        /// Each picker starts at the moment the control is built; its formatting uses the current
        /// culture, but its language uses the current UI culture, and the two can differ.
        /// </summary>
        private void InitControls()
        {
            DateStart.Value = DateTime.Now;
            DateStart.FormatProvider = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            DateStart.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);

            TimeStart.Value = DateTime.Now;
            TimeStart.FormatProvider = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            TimeStart.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);

            DateStop.Value = DateTime.Now;
            DateStop.FormatProvider = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            DateStop.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);

            TimeStop.Value = DateTime.Now;
            TimeStop.FormatProvider = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            TimeStop.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
        }

        /// <summary>
        /// Shared by the hour, minute and seconds combo boxes; it is attached only in
        /// AttachComboEventhandlers.
        /// </summary>
        private void MeasIntervalChanged(object sender, SelectionChangedEventArgs e)
        {
            _Presenter.OnMeasIntervalChanged();
        }

        private void ObberaButtonStopMeasuring_Click(object sender, RoutedEventArgs e)
        {
            _Presenter.StopMeasuring();
        }

        private void ObberaBorderStartStopCondition_MouseEnter(object sender, MouseEventArgs e)
        {
            // TryFindResource returns null when the key is not found, and the cast then sets a
            // null background instead of throwing.
            ObberaBorderAdditionalInformationStartStopCondition.Background = (Brush)TryFindResource("TabItemBackgroundSelected");
        }

        private void ObberaBorderStartStopCondition_MouseLeave(object sender, MouseEventArgs e)
        {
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
            if (_Presenter != null)
                _Presenter.StopCondition_Checked();
        }

        private void RadioButtonStartCondition_Checked(object sender, RoutedEventArgs e)
        {
            if (_Presenter != null)
                _Presenter.StartCondition_Checked();
        }

        /// <summary>
        /// Expects the presenter to be set, because the call is made without a null check.
        /// </summary>
        private void ButtonEditFormula_Click(object sender, RoutedEventArgs e)
        {
            _Presenter.EditForumula();
        }

        public bool IsAbstract { get { return false; } }

        private void StoreAsTemplate_Click(object sender, RoutedEventArgs e)
        {
            if (_Presenter != null)
                _Presenter.StoreTemplate();
        }

        private void DeleteTemplate_Click(object sender, RoutedEventArgs e)
        {
            if (_Presenter != null)
                _Presenter.DeleteTemplate();
        }

        private void ComboBoxSelectTemplate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_Presenter != null)
                _Presenter.TemplateSelectionChanged();
        }

        private void ObberaDoubleRadioButtonGroupTemperatureUnit_CheckedIndexChanged(object sender, RoutedPropertyChangedEventArgs<int> e)
        {
            if (_Presenter != null)
            {
                // CheckedIndex 0 picks one humidity label set and every other index picks the
                // other; the two sets differ only in their second label.
                if (((ObberaDoubleRadioButtonGroup)sender).CheckedIndex == 0)
                {
                    string[] humidityUnitLabels = new string[] { Localize.GetText("unit_3"), Localize.GetText("unit_7"), Localize.GetText("g_per_sqm") };
                    this.ObberaTripleRadioButtonGroupHumUnit.RadioButtonLabels = humidityUnitLabels;
                }
                else
                {
                    string[] humidityUnitLabels = new string[] { Localize.GetText("unit_3"), Localize.GetText("unit_8"), Localize.GetText("g_per_sqm") };
                    this.ObberaTripleRadioButtonGroupHumUnit.RadioButtonLabels = humidityUnitLabels;
                }
                // The presenter gets the raw temperature-unit index, after the humidity labels
                // have been updated.
                _Presenter.RecalculateTemperatureLimits(((ObberaDoubleRadioButtonGroup)sender).CheckedIndex);
            }
        }

        private void ObberaTripleRadioButtonGroupHumUnit_CheckedIndexChanged(object sender, RoutedPropertyChangedEventArgs<int> e)
        {
            // Passes the selected humidity index together with a constant true.
            if (_Presenter != null)
                _Presenter.UpdateHumUnits(((ObberaTripleRadioButtonGroup)sender).CheckedIndex, true);
        }

        private void ObberaTabItemDeviceOperation_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeUnitStrings();
            // Calls the temperature handler directly, using the current CheckedIndex as both the
            // old and the new value, so the humidity labels and the presenter's temperature limits
            // follow the initial selection without waiting for a change; if no presenter is set
            // yet, nothing happens.
            ObberaDoubleRadioButtonGroupTemperatureUnit_CheckedIndexChanged(ObberaDoubleRadioButtonGroupTemperatureUnit, new RoutedPropertyChangedEventArgs<int>(ObberaDoubleRadioButtonGroupTemperatureUnit.CheckedIndex, ObberaDoubleRadioButtonGroupTemperatureUnit.CheckedIndex));
            // Runs last, after the labels are set, so the interval combo boxes reach the presenter
            // only once the control has loaded.
            AttachComboEventhandlers();
        }

        #region Localize

        private void InitializeUnitStrings()
        {
            // The order of these labels must match the index order that the temperature handler
            // relies on, where index 0 selects the first humidity label set.
            string[] temperatureUnitLabels = new string[] { Localize.GetText("unit_1"), Localize.GetText("unit_2") };
            this.ObberaDoubleRadioButtonGroupTemperatureUnit.RadioButtonLabels = temperatureUnitLabels;

            // Sets four labels for the quad group, one for each radio button.
            string[] pressureUnitLabels = new string[] { Localize.GetText("unit_23"), Localize.GetText("unit_24"), Localize.GetText("unit_25"), Localize.GetText("unit_79") };
            this.ObberaQuadRadioButtonGroupPresUnit.RadioButtonLabels = pressureUnitLabels;
        }

        private void AttachComboEventhandlers()
        {
            ComboMeasIntervalHours.SelectionChanged += MeasIntervalChanged;
            ComboMeasIntervalMinutes.SelectionChanged += MeasIntervalChanged;
            ComboMeasIntervalSeconds.SelectionChanged += MeasIntervalChanged;
        }

        #endregion Localize

        #region Obbera utilities

        /// <summary>
        /// The model becomes the DataContext that the XAML bindings of this control resolve
        /// against.
        /// </summary>
        public void SetModel(IViewModel model)
        {
            DataContext = model;
        }

        public void SetPresenter(IPresenter presenter)
        {
            // A direct cast, so a presenter that does not implement IPresenterDeviceSettings
            // throws InvalidCastException here, while null is stored unchanged.
            _Presenter = (IPresenterDeviceSettings)presenter;
        }

        #endregion Obbera utilities

        #endregion Public Functions
    }
}
