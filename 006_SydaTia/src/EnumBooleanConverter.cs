using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SydaTia
{
    /// <summary>
    /// Converts Radio buttons bool state to enum value.
    /// Each Radio button must have EnumBooleanConverter with 
    /// appropriate ConverterParameter 
    /// </summary>
    public class EnumBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Returns true when the bound enum equals the member named by ConverterParameter; without
        /// a string parameter the binding is left unset.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string parameterString = parameter as string;
            if (parameterString == null)
                return DependencyProperty.UnsetValue;

            if (value == null)
                return false;

            if (!Enum.IsDefined(value.GetType(), value))
                return DependencyProperty.UnsetValue;

            // The parameter must name a member of the bound enum; otherwise Enum.Parse throws
            // ArgumentException.
            object paramvalue = Enum.Parse(value.GetType(), parameterString);
            if (paramvalue.Equals(value))
                return true;
            else
                return false;
        }

        /// <summary>
        /// A false bool leaves the source as is; otherwise yields the parameter's member of targetType, or
        /// unset without a string parameter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && !(bool)value)
                return Binding.DoNothing;

            string parameterString = parameter as string;
            if (parameterString == null)
                return DependencyProperty.UnsetValue;

            return Enum.Parse(targetType, parameterString);
        }
    }
}
