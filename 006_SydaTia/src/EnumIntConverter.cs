/*
 * Maps TemperatureUnit to a radio index, Celsius to 0 and every other defined value to 1, and maps
 * index 0 back to Celsius and any other int to Fahrenheit.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SydaTia.Converter;

namespace SydaTia
{
    /// <summary>
    /// Converts current selection of TemperatureUnit in radio 
    /// buttons group to int.
    /// </summary>
    public class EnumIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null source yields the bool false rather than an index; an undefined enum value
            // yields UnsetValue.
            if (value == null)
                return false;

            if (!Enum.IsDefined(value.GetType(), value))
                return DependencyProperty.UnsetValue;

            if ((TemperatureUnit)value == TemperatureUnit.Celsius)
                return 0;
            else
                return 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((int)value == 0)
                return TemperatureUnit.Celsius;
            else
                return TemperatureUnit.Fahrenheit;
        }
    }
}
