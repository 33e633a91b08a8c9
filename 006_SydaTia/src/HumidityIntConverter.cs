/*
 * Maps HumidityUnit to a radio index: percent RH to 0, both dew point units to 1, mg_per_m3 to 2,
 * anything else to 0.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SydaTia
{
    /// <summary>
    /// Converts current selection of HumidityUnit in radio 
    /// buttons group to int.
    /// </summary>
    public class HumidityIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is HumidityUnit)
            {
                HumidityUnit unit = (HumidityUnit)value;
                // DewPointC and DewPointF share index 1, and ConvertBack turns 1 into DewPointC,
                // so a Fahrenheit dew point selection comes back as Celsius.
                if (unit == HumidityUnit.PerCentRH)
                    return 0;
                else if (unit == HumidityUnit.DewPointC || unit == HumidityUnit.DewPointF)
                    return 1;
                else if (unit == HumidityUnit.mg_per_m3)
                    return 2;
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Needs a boxed int; indexes outside 0 to 2 fall back to PerCentRH.
            int intValue = (int)value;
            if (intValue == 0)
                return HumidityUnit.PerCentRH;
            else if (intValue == 1)
                return HumidityUnit.DewPointC;
            else if (intValue == 2)
                return HumidityUnit.mg_per_m3;
            else
                return HumidityUnit.PerCentRH;
        }
    }
}
