using System;

namespace TeldaNor
{
    /// <summary>
    /// One reading; Value holds the cell and Time is used as the row timestamp.
    /// </summary>
    public interface IMeasurand
    {
        DateTime Time { get; set; }
        object Value { get; set; }
        string NonNumericStringValue { get; } // for non numeric messages eg INIT
        /// <summary>
        /// When true the reading carries a message rather than a number.
        /// </summary>
        bool IsNonNumeric { get; }
        IChannel Channel { get; set; }
    }
}
