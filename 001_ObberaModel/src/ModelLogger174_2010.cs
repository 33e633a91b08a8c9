using System;
using System.Collections.Generic;

namespace Obbera.Model
{
    /// <summary>
    /// Model for the 174-2010 family on USB (port 0 and the logger's serial number). Same mode
    /// rules as the 174, with a progress import and a password.
    /// </summary>
    public class ModelLogger174_2010 : ModelLoggerSerial
    {
        private HAL_Logger.IObberaLogger174_2010 _logger;
        private HAL_Logger.IObberaLogger174_2010 HALLogger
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

        protected override HAL_Logger.IObberaLogger HALLoggerBase
        {
            get { return HALLogger; }
        }

        internal override Base.LoggerMode LoggerMode
        {
            get { return HALLogger.Mode; }
        }

        public ModelLogger174_2010()
            : this(new HAL_Logger.ObberaLogger174_2010())
        {
        }

        public ModelLogger174_2010(HAL_Logger.IObberaLogger174_2010 logger)
        {
            if (logger == null)
                throw new Base.HAL_LoggerModeException("logger HAL not connected");
            else
                HALLogger = logger;
        }

        /// <summary>
        /// The logger is found by its USB serial number.
        /// </summary>
        public override bool Connect()
        {
            HALLogger.USBSerialNumber = USBSerialNumber;
            return HALLogger.Connect(ComPort);
        }

        public override void Disconnect()
        {
            HALLogger.Disconnect();
        }

        public override Base.LoggerSettingsBase ReadConfigurationDataFromLogger()
        {
            var result = HALLogger.ReadConfigurationDataFromLogger();
            result.BatRemainingUnit = Base.Unit.Percent.ToString();
            return result;
        }

        public override bool StoreConfigurationDataToLogger(Base.LoggerSettingsBase settings)
        {
            if (settings != null)
            {
                if (CanWriteData())
                {
                    HALLogger.StoreConfigurationDataToLogger(settings);
                    return true;
                }
            }
            return false;
        }

        public override void StopMeasuring()
        {
            if (SydaTia.LoggerMode.RECORD == HALLogger.Mode)
                HALLogger.StopMeasuring();
            else
                throw new Base.HAL_LoggerModeException("Should be RECORD to stop the measuring");
        }

        public override void StartMeasuring()
        {
            if (SydaTia.LoggerMode.WAIT == HALLogger.Mode)
                HALLogger.StartMeasuring();
            else
                throw new Base.HAL_LoggerModeException("Should be WAIT to start the measuring");
        }

        internal override List<Base.StopConditionValue> GetStopEvents()
        {
            List<Base.StopConditionValue> result = new List<Base.StopConditionValue>();
            result.Add(SydaTia.StopConditionValue.Key);
            result.Add(SydaTia.StopConditionValue.DateTime);
            result.Add(SydaTia.StopConditionValue.NrOfReadings);
            return result;
        }

        /// <summary>
        /// The hardware layer reports the read-out's progress and its completion.
        /// </summary>
        public override bool CanImportDataWithProgress()
        {
            return true;
        }

        public override string LoggerFamilyDisplayName
        {
            get { return "obbera174-2010"; }
        }

        public override string DeviceFamilyType
        {
            get { return "obbera 174-2010"; }
        }

        public override Base.LoggerSettingsBase CreateEmptyLoggerSettings()
        {
            return HALLogger.CreateEmptyLoggerSettings();
        }

        public override bool CanWriteData()
        {
            // Only Record blocks writing. Unlisted modes also return false.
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

        public override bool CanLoadData()
        {
            return Base.LoggerMode.LOW_BATTERY != HALLogger.Mode;
        }

        public override bool CanStartMeasuring()
        {
            return SydaTia.LoggerMode.WAIT == HALLogger.Mode;
        }

        public override bool CanStopMeasuring()
        {
            return SydaTia.LoggerMode.RECORD == HALLogger.Mode;
        }

        /// <summary>
        /// Returns a new empty Template for this specific Logger
        /// </summary>
        /// <returns></returns>
        public override Base.LoggerTemplateBase GetLoggerTemplate()
        {
            return new Base.LoggerTemplate174_2010();
        }

        public override bool IsCorrectPassword(string password)
        {
            return HALLogger.IsCorrectPassword(password);
        }
    }
}
