/*
 * Maps a DisplayActiveTriState to a radio-group index and back, in the order On=0, On5Sec=1,
 * Off=2, with On as the fallback both ways.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SydaTia;

namespace SydaTia.Converter
{
    /// <summary>
    /// Converts current selection of DisplayStateEnum in radio 
    /// buttons group to int.
    /// </summary>
    public class DisplayStateIntConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DisplayActiveTriState)
            {
                DisplayActiveTriState displayState = (DisplayActiveTriState)value;
                if (displayState == DisplayActiveTriState.On)
                    return 0;
                else if (displayState == DisplayActiveTriState.On5Sec)
                    return 1;
                else if (displayState == DisplayActiveTriState.Off)
                    return 2;
            }

            // Reached for null, a value of another type, or an enum member outside the three
            // listed, so such sources select index 0.
            return 0; // Normal On
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxes directly, so the bound value must be a boxed int; an index such as 5 falls
            // through to On.
            int intValue = (int)value;
            if (intValue == 0)
                return DisplayActiveTriState.On;
            else if (intValue == 1)
                return DisplayActiveTriState.On5Sec;
            else if (intValue == 2)
                return DisplayActiveTriState.Off;
            else
                return DisplayActiveTriState.On;
        }

        #endregion
    }
}
