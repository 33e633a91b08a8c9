using System;
using System.Collections.Generic;

namespace Obbera.Model
{
    /// <summary>
    /// This interface defines the model level for logger-operations (read, write, start, stop meas)
    /// </summary>
    public interface IModelLoggerBase
    {
        /// <summary>
        /// Writes the settings.
        /// </summary>
        /// <returns></returns>
        bool StoreConfigurationDataToLogger(Base.LoggerSettingsBase settings);

        /// <summary>
        /// Creates the logger settings.
        /// </summary>
        /// <returns></returns>
        Base.LoggerSettingsBase CreateEmptyLoggerSettings();

        /// <summary>
        /// Reads the settings.
        /// </summary>
        /// <returns></returns>
        Base.LoggerSettingsBase ReadConfigurationDataFromLogger();

        /// <summary>
        /// Imports the data.
        /// </summary>
        /// <returns></returns>
        ProtocolMeasurement ImportDataFromLogger();

        /// <summary>
        /// Imports the data from logger.
        /// </summary>
        /// <param name="action">Action to report the import progress</param>
        /// <returns></returns>
        ProtocolMeasurement ImportDataFromLogger(Action<short, short> action);

        /// <summary>
        /// Tells whether the overload taking an Action&lt;short,short&gt; reports progress through
        /// it. The 175/177 model returns true and the 174 model false. ImportDataCompletedEvent is
        /// raised once per import, after which the models here detach their handler. StartMeasuring
        /// and StopMeasuring throw when the mode forbids them, so callers should ask
        /// CanStartMeasuring and CanStopMeasuring first. SetTempRange throws for loggers without a
        /// temperature range.
        /// </summary>
        bool CanImportDataWithProgress();

        /// <summary>
        /// Eventhandler for ImportDataComplete
        /// </summary>
        event EventHandler<EventArgs> ImportDataCompletedEvent;

        /// <summary>
        /// Starts the measuring.
        /// </summary>
        void StartMeasuring();

        /// <summary>
        /// Stops the measuring.
        /// </summary>
        void StopMeasuring();

        /// <summary>
        /// Determines whether this instance can write data.
        /// </summary>
        /// <returns></returns>
        bool CanWriteData();

        /// <summary>
        /// Determines whether this instance can load data.
        /// </summary>
        /// <returns></returns>
        bool CanLoadData();

        /// <summary>
        /// Determines whether this instance [can start measuring].
        /// </summary>
        /// <returns></returns>
        bool CanStartMeasuring();

        /// <summary>
        /// Determines whether this instance can stop measuring.
        /// </summary>
        /// <returns></returns>
        bool CanStopMeasuring();

        /// <summary>
        /// Deletes the memory.
        /// </summary>
        void ClearMem();

        /// <summary>
        /// Reads the settings data.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <returns></returns>
        Base.LoggerTemplateBase ReadSettingsData(string name, string deviceType);

        /// <summary>
        /// Stores the settings data.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="name">The name.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <returns></returns>
        bool StoreSettingsData(Base.LoggerTemplateBase settings, string name, string deviceType);

        /// <summary>
        /// Removes the settings data.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <returns></returns>
        bool RemoveSettingsData(string name, string deviceType);

        /// <summary>
        /// Gets the name of the settings.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        /// <returns></returns>
        List<string> GetTemplateNames(string deviceType);

        /// <summary>
        /// Returns a new empty Template for the specific Logger
        /// </summary>
        /// <returns></returns>
        Base.LoggerTemplateBase GetLoggerTemplate();

        /// <summary>
        /// Connects this instance.
        /// </summary>
        /// <returns></returns>
        bool Connect();

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Sets the userdefined temp range.
        /// </summary>
        /// <param name="tempRange">The temp range.</param>
        void SetTempRange(string tempRange);

        /// <summary>
        /// Determines whether [is correct password].
        /// </summary>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        bool IsCorrectPassword(string password);
    }
}
