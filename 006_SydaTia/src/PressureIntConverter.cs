/*
 * Maps PressureUnit to a radio index, mbar 0, hPa 1, psi 2, inw 3, and back, using index 0 and
 * mbar for anything unlisted.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SydaTia
{
    /// <summary>
    /// Converts current selection of PressureUnit in radio 
    /// buttons group to int.
    /// </summary>
    public class PressureIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is PressureUnit)
            {
                PressureUnit unit = (PressureUnit)value;
                if (unit == PressureUnit.mbar)
                    return 0;
                else if (unit == PressureUnit.hPa)
                    return 1;
                else if (unit == PressureUnit.psi)
                    return 2;
                else if (unit == PressureUnit.inw)
                    return 3;
            }

            // Reached for null, a non-PressureUnit value or a member outside the four, so the
            // first button is selected.
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Requires a boxed int; for example 3 gives inw and 7 gives mbar.
            int intValue = (int)value;
            if (intValue == 0)
                return PressureUnit.mbar;
            else if (intValue == 1)
                return PressureUnit.hPa;
            else if (intValue == 2)
                return PressureUnit.psi;
            else if (intValue == 3)
                return PressureUnit.inw;
            else
                return PressureUnit.mbar;
        }
    }
}
