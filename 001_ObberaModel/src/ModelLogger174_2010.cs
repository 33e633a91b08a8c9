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

        public override Base.LoggerSettingsBase ReadConfigurationDataFromLogger()
        {
            var result = HALLogger.ReadConfigurationDataFromLogger();
            result.BatRemainingUnit = Base.Unit.Percent.ToString();
            return result;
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
