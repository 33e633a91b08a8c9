using System;
using System.Linq;

using SydaTia;
using Obbera.Model;

namespace HAL_Logger
{
    /// <summary>
	/// Interface to describe the common methods and properties of a obbera logger.
	/// </summary>
	public interface IObberaLogger
	{
        #region properties

        /// <summary>
        /// Gets the obbera logger com port.
        /// </summary>
        /// <value>
        /// The obbera logger com port.
        /// </value>
        short ComPort { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        bool IsConnected { get; }

        /// <summary>
        /// Gets the type of the logger.
        /// </summary>
        /// <value>
        /// The type of the logger.
        /// </value>
        string DeviceType { get; }

        /// <summary>
        /// Gets or sets the name of the device stored on the logger.
        /// </summary>
        /// <value>
        /// The name of the logger.
        /// </value>
        string DeviceName { get; set; }

        /// <summary>
        /// Gets the current logger mode..
        /// </summary>
        /// <value>The logger mode.</value>
        LoggerMode Mode { get; }

        #endregion

        #region public methods

        /// <summary>
        /// Connects the logger to the given com port and ensures that
        /// the logger is of the serial this interface is implemented for.
        /// </summary>
        /// <param name="port">The logger's com port.</param>
        /// <returns>true if logger is connected, otherwise false.</returns>
        bool Connect(int port);

        /// <summary>
        /// Disconnects the logger.
        /// </summary>
        /// <returns>true if logger is disconnected, false if not.</returns>
        bool Disconnect();

        /// <summary>
        /// Stores the logger's configuration data.
        /// </summary>
        /// <param name="settings">The logger's configuration.</param>
        void StoreConfigurationDataToLogger(LoggerSettingsBase settings);

        /// <summary>
        /// Reads the logger's configuration data.
        /// </summary>
        /// <returns>an instance of the logger's configuration.</returns>
        LoggerSettingsBase ReadConfigurationDataFromLogger();

        /// <summary>
        /// Creates an instance of the empty logger settings.
        /// </summary>
        /// <returns>An instance of the logger settings.</returns>
        LoggerSettingsBase CreateEmptyLoggerSettings();        

        /// <summary>
        /// Stops measuring of data logger.
        /// </summary>
        void StopMeasuring();

        /// <summary>
        /// Starts measuring of data logger.
        /// </summary>
        void StartMeasuring();

        /// <summary>
        /// imports the measurement data from data logger.
        /// </summary>
        /// <returns>a collection of try measurements.</returns>
        ProtocolMeasurement ImportDataFromLogger();

        /// <summary>
        /// imports the measurement data from data logger.
        /// </summary>
        /// <param name="action">An action to call while import is progressing.</param>
        /// <returns>a collection of try measurements.</returns>
        ProtocolMeasurement ImportDataFromLogger(Action<Int16, Int16> action);

        #endregion

        #region events

        /// <summary>
        /// An event signals that import data is completed.
        /// </summary>
        event EventHandler<EventArgs> CompletedEvent;
        
        #endregion
    }
}
