/*
 * Device-operation settings view: the constructor sets the start and stop date and time pickers to
 * the current moment and culture, and the Loaded handler fills the temperature unit labels. Mouse
 * enter and leave handlers switch the background brush of the matching information border. Button,
 * radio, combo box and unit-selection events are forwarded to a presenter injected through
 * SetPresenter, while SetModel makes the view model the binding source. Most handlers do nothing
 * until SetPresenter has run, so the host is expected to call SetModel and SetPresenter after
 * construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalteDor;
using System.Windows.Media;
using SydaTia;
using log4net;

namespace Obbera.Page
{
	/// <summary>
	/// Interaction logic for ObberaTabItemDeviceOperation_580.xaml
	/// </summary>
	public partial class ObberaTabItemDeviceOperation_580 : UserControl, IObberaTabItemDeviceOperation
	{
        private ILog Logger;
    
		private IPresenterDeviceSettings _presenter;
        
        public ObberaTabItemDeviceOperation_580()
        {            
            // Uses the runtime type's full name, so a subclass would log under its own name rather
            // than this class's.
            this.Logger = LogManager.GetLogger(this.GetType().FullName);
            this.InitializeComponent();
			// Must follow InitializeComponent, because the named pickers are only created by it.
			InitControls();
        }

		private void InitControls()
		{
			// Each picker gets the same pattern: current time as value, number and date formatting
			// from CurrentCulture, and XAML language from CurrentUICulture, which can be a
			// different culture.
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

		private void ObberaTabItemDeviceOperation_Loaded(object sender, RoutedEventArgs e)
		{
         
			Localize.GetText("Activated");
			Localize.GetText("Deactivated");

			// The order fixes the index mapping: index 0 is Celsius and index 1 is Fahrenheit,
			// matching the CheckedIndex passed on to RecalculateTemperatureLimits.
			string[] temperatureUnitLabels = new string[] { Unit.DegreeCelsius.ToString(), Unit.DegreeFahrenheit.ToString() };
			ObberaDoubleRadioButtonGroupTemperatureUnit.RadioButtonLabels = temperatureUnitLabels;
            
		}

		private void ObberaButtonStopMeasuring_Click(object sender, RoutedEventArgs e)
		{
			_presenter.StopMeasuring();
		}

		private void ObberaBorderStartStopCondition_MouseEnter(object sender, MouseEventArgs e)
		{
			// TryFindResource returns null for a missing key and the cast passes null through, so
			// an absent resource leaves the border without a background instead of throwing.
			this.ObberaBorderAdditionalInformationStartStopCondition.Background = (Brush)this.TryFindResource("TabItemBackgroundSelected");
		}

		private void ObberaBorderStartStopCondition_MouseLeave(object sender, MouseEventArgs e)
		{
			this.ObberaBorderAdditionalInformationStartStopCondition.Background = (Brush)this.TryFindResource("BorderPageColor");
		}

		private void ObberaBorderChannelSettings_MouseEnter(object sender, MouseEventArgs e)
		{
			this.ObberaBorderAdditionalInformationChannelConfiguration.Background = (Brush)this.TryFindResource("TabItemBackgroundSelected");			
		}

		private void ObberaBorderChannelSettings_MouseLeave(object sender, MouseEventArgs e)
		{
			this.ObberaBorderAdditionalInformationChannelConfiguration.Background = (Brush)this.TryFindResource("BorderPageColor");						
		}

		private void ObberaBorderMeasuringInterval_MouseEnter(object sender, MouseEventArgs e)
		{
			this.ObberaBorderAdditionalInformationMeasuringInterval.Background = (Brush)this.TryFindResource("TabItemBackgroundSelected");
		}

		private void ObberaBorderMeasuringInterval_MouseLeave(object sender, MouseEventArgs e)
		{
			this.ObberaBorderAdditionalInformationMeasuringInterval.Background = (Brush)this.TryFindResource("BorderPageColor");
		}

		private void ObberaBorderTemperatureUnit_MouseEnter(object sender, MouseEventArgs e)
		{
			this.ObberaBorderAdditionalInformationTemperatureUnit.Background = (Brush)this.TryFindResource("TabItemBackgroundSelected");
		}

		private void ObberaBorderTemperatureUnit_MouseLeave(object sender, MouseEventArgs e)
		{
			this.ObberaBorderAdditionalInformationTemperatureUnit.Background = (Brush)this.TryFindResource("BorderPageColor");
		}
        
		private void RadioButtonStopCondition_Checked(object sender, RoutedEventArgs e)
		{
			// The presenter can still be null if Checked fires before SetPresenter, for example
			// while the XAML initializes the radio buttons.
			if (this._presenter != null)
			{
				this._presenter.StopCondition_Checked();
			}			
		}

		private void RadioButtonStartCondition_Checked(object sender, RoutedEventArgs e)
		{			
		  if (this._presenter != null)
		  {
			  this._presenter.StartCondition_Checked();
		  }		  
		}

        /// <summary>
        /// Reports this view as a concrete implementation of IObberaTabItemDeviceOperation.
        /// </summary>
        public bool IsAbstract { get { return false; } }

        private void StoreAsTemplate_Click(object sender, RoutedEventArgs e)
		{
			if (this._presenter != null)
			{
				this._presenter.StoreTemplate();
			}

        }

        private void DeleteTemplate_Click(object sender, RoutedEventArgs e)
		{
			if (this._presenter != null)
			{
				this._presenter.DeleteTemplate();
			}
		}

        private void ComboBoxSelectTemplate_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (this._presenter != null)
			{
				this._presenter.TemplateSelectionChanged();
			}
        }

		private void ObberaDoubleRadioButtonGroupTemperatureUnit_CheckedIndexChanged(object sender, RoutedPropertyChangedEventArgs<int> e)
		{
			if (this._presenter != null)
            {
				// The sender is assumed to be the unit radio group; with Fahrenheit checked, index
				// 1 is passed.
				this._presenter.RecalculateTemperatureLimits(((ObberaDoubleRadioButtonGroup)sender).CheckedIndex);
			}
		}

		public void SetModel(IViewModel model)
		{
			// All XAML bindings in this control resolve against the supplied model from this point
			// on.
			this.DataContext = model;
		}

		public void SetPresenter(IPresenter presenter)
		{
			// The cast throws InvalidCastException if the presenter does not implement
			// IPresenterDeviceSettings.
			this._presenter = (IPresenterDeviceSettings)presenter;
		}
		
	}
}
