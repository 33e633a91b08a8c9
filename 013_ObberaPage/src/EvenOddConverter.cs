/*
 * Turns an integer binding value into Visible or Collapsed by its parity, with the Even property
 * choosing which parity is shown. A "true" converter parameter, matched ignoring case, first maps
 * the value onto pairs so that two consecutive values share one result. The conversion works one
 * way only.
 */
using SydaTia;
using System;
using System.Windows;
using System.Windows.Data;

namespace Obbera.Page
{
    public class EvenOddConverter:IValueConverter
    {
        public bool Even { get; set; }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object useDoubleStep,
                              System.Globalization.CultureInfo culture)
        {
            int localValue = (int)value;
            if (useDoubleStep != null && useDoubleStep is string &&
                    ((string)useDoubleStep).Equals("true", StringComparison.InvariantCultureIgnoreCase))
            {
                // Integer division groups the values in pairs: 1→1, 2→1, 3→2, 4→2. With Even set,
                // values 3 and 4 are visible, while 1 and 2 are collapsed.
                localValue = ((int)value +1)/ 2;
            }
            if (Even)
            {
                if ((localValue % 2) == 0) return Visibility.Visible;
                else return Visibility.Collapsed;
            }
            else
            {
                if ((localValue % 2) > 0) return Visibility.Visible;
                else return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
