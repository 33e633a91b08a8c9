// Stands in for the Infragistics WPF controls: the formatting shared by the editors and the
// grid's cells.
using System;

namespace Infragistics.Windows
{
    /// <summary>
    /// Turns an editor's or a cell's value into the text it shows.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Formats the value with the format and provider when it can be formatted, otherwise
        /// with its own ToString; null gives an empty text.
        /// </summary>
        public static string FormatValue(object value, string format, IFormatProvider provider)
        {
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }

            IFormattable formattable = value as IFormattable;
            if (formattable != null)
            {
                return formattable.ToString(string.IsNullOrEmpty(format) ? null : format, provider);
            }

            return value.ToString();
        }
    }
}
