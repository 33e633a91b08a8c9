using System;
using System.Collections.Generic;

namespace Obbera.Model
{
    //**********************************************************
    public class ModelLogger175_177 : ModelLoggerSerial
    // Ziel ist es den Logger zu konfigurieren. Messdaten von allen Loggern in einheitliche 
    // Struktur umzusetzen und ein Failure-Handling zur Verfügung zu stellen. 
    // Errormeldungen hier nicht behandeln, sondern in di die richtigen Messages anzeigen
    //**********************************************************
    {

        #region public project.ModelLogger175_177() + ModelLogger175_177(HAL_Logger.IObberaLogger logger)

        /// <summary>
        /// Builds the concrete 175/177 hardware layer. The second constructor takes another
        /// IObberaLogger175_177 instead.
        /// </summary>
        public ModelLogger175_177()
            : this(new HAL_Logger.ObberaLogger175_177())
        {
        }

        public ModelLogger175_177(HAL_Logger.IObberaLogger175_177 logger)
        {
            // A null layer is rejected here, so later HALLogger reads can rely on one being set. A
            // null layer raises HAL_LoggerModeException, not a NullReferenceException.
            if (logger == null)
                throw new Base.HAL_LoggerModeException("Logger HAL not connected");
            else
                HALLogger = logger;
        }

        #endregion public project.ModelLogger175_177() + ModelLogger175_177(HAL_Logger.IObberaLogger logger)

        #region private LoggerSettings LoggerSettings

        private Base.LoggerSettings175_177 _loggerSettings;
        /// <summary>
        /// The setter ignores null, so once set the settings can only be replaced, never cleared.
        /// </summary>
        private Base.LoggerSettings175_177 LoggerSettings
        {
            get
            {
                return _loggerSettings;
            }
            set
            {
                if (value != null)
                {
                    _loggerSettings = value;
                }
            }
        }

        #endregion private LoggerSettings LoggerSettings

        private HAL_Logger.IObberaLogger175_177 _logger;
        /// <summary>
        /// Every device call goes through this getter. It throws HAL_LoggerModeException when no
        /// layer is set.
        /// </summary>
        private HAL_Logger.IObberaLogger175_177 HALLogger
        {
            get
            {
                if (_logger == null)
                    throw new Base.HAL_LoggerModeException("no logger set");
                else
                    return _logger;
            }
            set
            {
                _logger = value;
            }
        }
        /// <summary>
        /// Set once the battery-change exception has been thrown, so the warning comes only once
        /// per instance. It is never reset here.
        /// </summary>
        private bool _BatChangedWarningShown;

        protected override HAL_Logger.IObberaLogger HALLoggerBase
        {
            get { return HALLogger; }
        }

        #region public override string LoggerFamilyDisplayName

        /// <summary>
        /// Gets the logger family display name.
        /// </summary>
        /// <value>the logger family display name</value>
        public override string LoggerFamilyDisplayName
        {
            get { return "obbera175-177"; }
        }
        public override string DeviceFamilyType
        {
            get { return "obbera 175/177"; }
        }
        #endregion public override string LoggerFamilyDisplayName

        #region public override LoggerMode LoggerMode
        /// <summary>
        /// Read live from the hardware layer on each access, never cached.
        /// </summary>
        internal override Base.LoggerMode LoggerMode
        {
            get { return HALLogger.Mode; }
        }
        #endregion public override LoggerMode LoggerMode

        #region public override bool Connect()

        public override bool Connect()
        {
            return HALLogger.Connect(ComPort);
        }
        #endregion public override bool Connect()

        /// <summary>
        /// Reads the actual logger settings out of the logger.
        /// </summary>
        /// <returns></returns>
        public override SydaTia.LoggerSettingsBase ReadConfigurationDataFromLogger()
        {
            // After a battery change the first read throws instead of returning settings. The
            // exception carries the available temperature ranges and a callback to set a range and
            // date. Later reads on this instance skip the warning and read normally, even while
            // the device still reports the change.
            if (HALLogger.BatIsChanged() && !_BatChangedWarningShown)
            {
                SydaTia.LoggerBatIsChangedException ex = new Base.LoggerBatIsChangedException("LoggerBatIsChanged", true);
                ex.TempRangeList = this.HALLogger.TempRanges();
                // The callback goes straight to the hardware layer, so the caller picks both range
                // and date. SetTempRange below always uses today's date instead.
                ex.SetBatteryChangedDateAndTempRange = (a, b) => this.HALLogger.SetTempRange(a, b);
                // The flag is set before throwing, so the next call after catching the exception
                // reaches the normal read.
                _BatChangedWarningShown = true;
                throw ex;
            }
            else
            {
                Base.LoggerSettingsBase result = HALLogger.ReadConfigurationDataFromLogger();
                // Battery remaining is always reported in percent for this family, whatever unit
                // the hardware layer set.
                result.BatRemainingUnit = Base.Unit.Percent.ToString();
                return result;
            }
        }


        /// <summary>
        /// Writes the configuration to logger.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns>true if exact exectuted, false if not</returns>
        public override bool StoreConfigurationDataToLogger(Base.LoggerSettingsBase settings)
        {
            // Null settings and a non-writable mode both return false without touching the device.
            // True means the store call returned without throwing.
            if (settings != null)
            {
                if (CheckData(settings))
                {
                    HALLogger.StoreConfigurationDataToLogger(settings);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stops the measuring
        /// </summary>
        public override void StopMeasuring()
        {
            // Stopping is only allowed in Record. Any other mode throws instead of returning
            // false, so callers should ask CanStopMeasuring first.
            if (SydaTia.LoggerMode.RECORD == HALLogger.Mode)
                HALLogger.StopMeasuring();
            else
                throw new Base.HAL_LoggerModeException("Should be RECORD to stop the measuring");
        }

        /// <summary>
        /// Starts the measuring
        /// </summary>
        public override void StartMeasuring()
        {
            // Starting is only allowed in Wait. Other modes throw, so check CanStartMeasuring
            // first.
            if (SydaTia.LoggerMode.WAIT == HALLogger.Mode)
                HALLogger.StartMeasuring();
            else
                throw new Base.HAL_LoggerModeException("Should be WAIT to start the measuring");
        }

        /// <summary>
        /// Get all available stop events for this logger
        /// </summary>
        /// <returns></returns>
        internal override List<Base.StopConditionValue> GetStopEvents()
        {
            // Unlike the 174 family, this list also offers PC. A new list is built on each
            // call, so callers may change it.
            List<Base.StopConditionValue> result = new List<Base.StopConditionValue>();
            result.Add(Base.StopConditionValue.Key);

            result.Add(SydaTia.StopConditionValue.DateTime);
            result.Add(SydaTia.StopConditionValue.NrOfReadings);
            result.Add(SydaTia.StopConditionValue.PC);
            return result;
        }


        #region public override bool Disconnect()

        public override void Disconnect()
        {
            HALLogger.Disconnect();
        }
        #endregion public override bool Disconnect()

        /// <summary>
        /// Imports the data from logger.
        /// </summary>
        /// <returns>the read out measurement</returns>
        public override ProtocolMeasurement ImportDataFromLogger()
        {
            // Subscribe before importing so a completion raised during the import is not missed.
            // The handler detaches itself after one completion.
            HALLogger.CompletedEvent += HALLogger_CompletedEvent;
            return HALLogger.ImportDataFromLogger();
        }


        /// <summary>
        /// Imports the data from logger.
        /// </summary>
        /// <param name="action">Action to report the progress to the ModelLogger and than to the Dialog</param>
        /// <returns>the read out measurement</returns>
        public override ProtocolMeasurement ImportDataFromLogger(Action<short,short> action)
        {
            HALLogger.CompletedEvent += HALLogger_CompletedEvent;
            return HALLogger.ImportDataFromLogger(action);
        }

        /// <summary>
        /// Always true here, so callers can use the overload that reports progress.
        /// </summary>
        public override bool CanImportDataWithProgress()
        {
            return true;
        }

        void HALLogger_CompletedEvent(object sender, EventArgs e)
        {
            // Forward to the base class first, then detach, so each import subscription yields
            // exactly one completion.
            CallCompletedEvent();
            HALLogger.CompletedEvent -= HALLogger_CompletedEvent;
        }

        /// <summary>
        /// Creates the logger settings.
        /// </summary>
        /// <returns>empty settings for the logger</returns>
        public override Base.LoggerSettingsBase CreateEmptyLoggerSettings()
        {
            return HALLogger.CreateEmptyLoggerSettings();
        }

        /// <summary>
        /// Determines whether this instance can write data.
        /// </summary>
        /// <returns></returns>
        public override bool CanWriteData()
        {
            // Only Record blocks writing. A mode not listed falls through to false.
            switch (HALLogger.Mode)
            {
                case Base.LoggerMode.RECORD:
                    return false;
                case Base.LoggerMode.WAIT:
                    return true;
                case Base.LoggerMode.END:
                    return true;
                case Base.LoggerMode.THERMOMETER:
                    return true;
                case Base.LoggerMode.RESET:
                    return true;
                case Base.LoggerMode.LOW_BATTERY:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether this instance can load data.
        /// </summary>
        /// <returns></returns>
        public override bool CanLoadData()
        {
            // Data can be loaded in every mode except LOW_BATTERY.
            if (Base.LoggerMode.LOW_BATTERY != HALLogger.Mode)
                return true;

            return false;
        }

        /// <summary>
        /// Determines whether this instance can start measuring.
        /// </summary>
        /// <returns></returns>
        public override bool CanStartMeasuring()
        {
            if (SydaTia.LoggerMode.WAIT == HALLogger.Mode)
                return true;

            return false;
        }

        /// <summary>
        /// Determines whether this instance can stop measuring.
        /// </summary>
        /// <returns></returns>
        public override bool CanStopMeasuring()
        {
            if (SydaTia.LoggerMode.RECORD == HALLogger.Mode)
                return true;

            return false;
        }


        #region private bool CheckData(Base.LoggerSettingsBase settings)

        /// <summary>
        /// The decision rests only on the current mode via CanWriteData.
        /// </summary>
        private bool CheckData(Base.LoggerSettingsBase settings)
        {
            if (!CanWriteData())
                return false;
            return true;
        }
        #endregion private bool CheckData(Base.LoggerSettingBase settings)


        public override Base.LoggerTemplateBase ReadSettingsData(string name, string deviceType)
        {
            // The template type is fixed per family, so read, remove and list see only 175/177
            // templates.
            return _irepository.ReadSettingsData(typeof(Base.LoggerTemplate175_177), name, deviceType);
        }

        public override bool StoreSettingsData(Base.LoggerTemplateBase settings, string name, string deviceType)
        {
            return _irepository.StoreSettingsData(settings, name, deviceType);
        }

        public override bool RemoveSettingsData(string name, string deviceType)
        {
            return _irepository.RemoveSettingsData(typeof(Base.LoggerTemplate175_177), name, deviceType);
        }

        public override List<string> GetTemplateNames(string deviceType)
        {
            return _irepository.GetTemplateNames(typeof(Base.LoggerTemplate175_177), deviceType);
        }

        /// <summary>
        /// Returns a new empty Template for this specific Logger
        /// </summary>
        /// <returns></returns>
        public override Base.LoggerTemplateBase GetLoggerTemplate()
        {
            return new Base.LoggerTemplate175_177();
        }


        public override void SetTempRange(string tempRange)
        {
            // The date is always today with the time cut off, e.g. a call at 14:30 stores midnight
            // of that day.
            HALLogger.SetTempRange(tempRange, DateTime.Now.Date);
        }

        public override bool IsCorrectPassword(string password)
        {
            return HALLogger.IsCorrectPassword(password);
        }
    }
}
