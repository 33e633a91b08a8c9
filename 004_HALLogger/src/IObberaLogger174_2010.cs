namespace HAL_Logger
{
    /// <summary>
    /// Interface to describe the common methods and properties of a obbera 174 or 2010 logger.
    /// </summary>
    public interface IObberaLogger174_2010 : IObberaLogger
    {
        /// <summary>
        /// Gets or sets the serial number of the logger on USB, which Connect opens.
        /// </summary>
        string USBSerialNumber { get; set; }

        #region public methods

        /// <summary>
        /// Determines whether the passord is correct or not.
        /// </summary>
        /// <param name="password">The given password.</param>
        /// <returns>true if the password is correct, false if not.</returns>
        bool IsCorrectPassword(string password);

        #endregion
    }
}
