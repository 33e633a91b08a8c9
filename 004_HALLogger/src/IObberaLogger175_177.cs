using System;
using System.Collections.Generic;

namespace HAL_Logger
{
    /// <summary>
    /// Interface to describe the common methods and properties of a logger.
    /// </summary>
    public interface IObberaLogger175_177 : IObberaLogger
    {
        #region properties

        /// <summary>
        /// Gets or sets the measurement interval for doorcontact by obbera 177-T3
        /// </summary>
        /// <value>
        /// The measurement interval for doorcontact.
        /// </value>
        int IntervalDoorContact {get;set;}

        #endregion
                
        #region public methods

        /// <summary>
        /// Determines whether the battery is changed.
        /// </summary>
        /// <returns>true if the battery is changed, otherwise false</returns>
        bool BatIsChanged();

        /// <summary>
        /// Gets the temperature ranges supported by the logger.
        /// </summary>
        /// <returns>A collection of avaliable temperature ranges</returns>
        List<string> TempRanges();

        /// <summary>
        /// Sets the temperature range if supported.
        /// </summary>
        /// <param name="tempRange">The temperature range.</param>
        /// <param name="changeDate">The temperature change date.</param>
        void SetTempRange(string tempRange, DateTime changeDate);

        /// <summary>
        /// Determines whether the passord is correct or not.
        /// </summary>
        /// <param name="password">The given password.</param>
        /// <returns>
        /// true if the password is correct, otherowise false
        /// </returns>
        bool IsCorrectPassword(string password);

        #endregion

    }
}
