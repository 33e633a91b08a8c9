using System;
using System.Collections.Generic;

namespace Obbera.Model
{
    /// <summary>
    /// Model for the 175/176 family on USB, which LoggerFactory creates for "obbera 175/176". Same
    /// mode rules as 175/177; after a battery change the first read asks for the battery type,
    /// which SetTempRange writes.
    /// </summary>
    public class ModelLogger175_176 : ModelLoggerSerial
    {
        public ModelLogger175_176()
            : this(new HAL_Logger.ObberaLogger175_176())
        {
        }

        public ModelLogger175_176(HAL_Logger.IObberaLogger175_176 logger)
        {
            if (logger == null)
                throw new Base.HAL_LoggerModeException("Logger HAL not connected");
            else
                HALLogger = logger;
        }

        private HAL_Logger.IObberaLogger175_176 _logger;
        private HAL_Logger.IObberaLogger175_176 HALLogger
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
        /// Set once the battery-change exception has been thrown, so the question comes only once
        /// per instance.
        /// </summary>
        private bool _BatChangedWarningShown;

        protected override HAL_Logger.IObberaLogger HALLoggerBase
        {
            get { return HALLogger; }
        }

        public override string LoggerFamilyDisplayName
        {
            get { return "obbera175-176-2010"; }
        }

        public override string DeviceFamilyType
        {
            get { return "obbera 175/176"; }
        }

        /// <summary>
        /// Connects to the logger with USBSerialNumber (ComPort is 0 on USB).
        /// </summary>
        public override bool Connect()
        {
            HALLogger.USBSerialNumber = USBSerialNumber;
            return HALLogger.Connect(ComPort);
        }

        /// <summary>
        /// After a battery change the first read throws instead of returning settings. The
        /// exception carries the battery types and no callback, so the page hands the chosen type
        /// to SetTempRange.
        /// </summary>
        public override Base.LoggerSettingsBase ReadConfigurationDataFromLogger()
        {
            if (HALLogger.BatIsChanged() && !_BatChangedWarningShown)
            {
                Base.LoggerBatIsChangedException ex = new Base.LoggerBatIsChangedException("LoggerBatIsChanged", false);
                ex.TempRangeList = HALLogger.TempRanges();
                _BatChangedWarningShown = true;
                throw ex;
            }
            Base.LoggerSettingsBase result = HALLogger.ReadConfigurationDataFromLogger();
            result.BatRemainingUnit = Base.Unit.Percent.ToString();
            return result;
        }

        /// <summary>
        /// The stop events of the 175/176 hardware layer.
        /// </summary>
        internal override List<Base.StopConditionValue> GetStopEvents()
        {
            List<Base.StopConditionValue> result = new List<Base.StopConditionValue>();
            result.Add(Base.StopConditionValue.NrOfReadings);
            result.Add(Base.StopConditionValue.Full);
            result.Add(Base.StopConditionValue.DataMissing);
            result.Add(Base.StopConditionValue.Key);
            return result;
        }

        public override bool CanImportDataWithProgress()
        {
            return true;
        }

        public override Base.LoggerTemplateBase GetLoggerTemplate()
        {
            return new Base.LoggerTemplate175_176();
        }

        /// <summary>
        /// Writes the battery type chosen after a battery change.
        /// </summary>
        public override void SetTempRange(string tempRange)
        {
            HALLogger.SetTempRange(tempRange);
        }

        public override bool IsCorrectPassword(string password)
        {
            return HALLogger.IsCorrectPassword(password);
        }
    }
}
