using System;

namespace HAL_Logger
{
    /// <summary>
    /// Interface to describe the common methods and properties of a obbera 580 logger.
    /// </summary>
    public interface IObberaLogger580 : IObberaLogger
    {
        #region public methods

        /// <summary>
        /// Gets the number of protocols.
        /// </summary>
        /// <returns>the number of protocls.</returns>
        int GetNumberOfProtocols();

        /// <summary>
        /// Clears the logger's memory.
        /// </summary>
        void ClearMem();
       
        /// <summary>
        /// Imports the data from logger.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="protocolIndex">Index of the protocol.</param>
        /// <returns>
        /// a collection of obbera protocol measurement values with obbera units.
        /// </returns>
        Obbera.Model.ProtocolMeasurement ImportDataFromLogger(Action<Int16, Int16> action, Int32 protocolIndex);

        #endregion
    }
}
