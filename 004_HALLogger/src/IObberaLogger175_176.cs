using System.Collections.Generic;

namespace HAL_Logger
{
    /// <summary>
    /// Interface to describe the common methods and properties of a obbera 175 or 176 logger.
    /// </summary>
    public interface IObberaLogger175_176 : IObberaLogger
    {
        #region properties

        /// <summary>
        /// Gets or sets the measurement interval.
        /// </summary>
        /// <value>
        /// The measurement interval.
        /// </value>
        int MeasInterval { get; set; }

        /// <summary>
        /// Gets or sets the USB serial number of the logger that Connect opens.
        /// </summary>
        /// <value>
        /// The USB serial number.
        /// </value>
        string USBSerialNumber { get; set; }

        #endregion

        #region public methods

        /// <summary>
        /// Determines whether the battery is changed.
        /// </summary>
        /// <returns>true if the battery is changed, false if not.</returns>
        bool BatIsChanged();

        /// <summary>
        /// Gets the temperature ranges supported by the logger.
        /// </summary>
        /// <value>The temperature ranges.</value>
        List<string> TempRanges();

        /// <summary>
        /// Sets the temperature range if supported.
        /// </summary>
        /// <param name="tempRange">The temperature range.</param>
        void SetTempRange(string tempRange);

        /// <summary>
        /// Determines whether the passord is correct or not.
        /// </summary>
        /// <param name="password">The given password.</param>
        /// <returns>true if the password is correct, false if not.</returns>
        bool IsCorrectPassword(string password);

        #endregion
    }
}
