/*
 * Adapts the obbera 580's hardware layer to the family model on a com port. Every operation goes
 * to HALLogger, which the constructors fill and never leave null. The Can* answers are fixed
 * rather than taken from the logger's mode. An import subscribes to the layer's completion before
 * it starts, and the handler passes it on once as ImportDataCompletedEvent and then unsubscribes.
 */
using System;
using System.Collections.Generic;

namespace Obbera.Model
{
    /// <summary>
    /// Model for the obbera 580 on a com port. The logger keeps several protocols in its memory;
    /// ProtocolIndex picks the one to read out, and ClearMem deletes them all. Its configuration
    /// is only read: the hardware layer writes, starts and stops nothing.
    /// </summary>
    public class ModelLogger580 : ModelLoggerSerial
    {
        private HAL_Logger.IObberaLogger580 _logger;
        /// <summary>
        /// Throws HAL_LoggerModeException while unset; the constructor rejects null, so a built
        /// instance always has a layer.
        /// </summary>
        private HAL_Logger.IObberaLogger580 HALLogger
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
        /// Hands the base class this same layer, so its DeviceName, DeviceType and template members
        /// act on the 580.
        /// </summary>
        protected override HAL_Logger.IObberaLogger HALLoggerBase
        {
            get { return HALLogger; }
        }

        /// <summary>
        /// Builds the real 580 hardware layer; the other constructor takes any IObberaLogger580.
        /// </summary>
        public ModelLogger580()
            : this(new HAL_Logger.ObberaLogger580())
        {
        }

        public ModelLogger580(HAL_Logger.IObberaLogger580 logger)
        {
            if (logger == null)
                throw new Base.HAL_LoggerModeException("logger HAL not connected");
            else
                HALLogger = logger;
        }

        public override string LoggerFamilyDisplayName
        {
            get { return "obbera580"; }
        }

        public override string DeviceFamilyType
        {
            get { return "obbera 580"; }
        }

        internal override Base.LoggerMode LoggerMode
        {
            get { return HALLogger.Mode; }
        }

        /// <summary>
        /// Opens only ComPort; unlike the USB families, USBSerialNumber is not passed to the layer.
        /// </summary>
        public override bool Connect()
        {
            return HALLogger.Connect(ComPort);
        }

        public override void Disconnect()
        {
            HALLogger.Disconnect();
        }

        public override Base.LoggerSettingsBase ReadConfigurationDataFromLogger()
        {
            // The hardware layer passes the battery value on as percent.
            Base.LoggerSettingsBase result = HALLogger.ReadConfigurationDataFromLogger();
            result.BatRemainingUnit = Base.Unit.Percent.ToString();
            return result;
        }

        /// <summary>
        /// Forwards without the base class's null and CanWriteData checks and returns true whenever
        /// the call returns; CanWriteData answers false for this model.
        /// </summary>
        public override bool StoreConfigurationDataToLogger(Base.LoggerSettingsBase settings)
        {
            HALLogger.StoreConfigurationDataToLogger(settings);
            return true;
        }

        public override Base.LoggerSettingsBase CreateEmptyLoggerSettings()
        {
            return HALLogger.CreateEmptyLoggerSettings();
        }

        /// <summary>
        /// Calls the layer directly, with none of the base class's WAIT or RECORD checks;
        /// CanStartMeasuring and CanStopMeasuring answer false.
        /// </summary>
        public override void StartMeasuring()
        {
            HALLogger.StartMeasuring();
        }

        public override void StopMeasuring()
        {
            HALLogger.StopMeasuring();
        }

        internal override List<Base.StopConditionValue> GetStopEvents()
        {
            return new List<Base.StopConditionValue>
            {
                Base.StopConditionValue.Full,
                Base.StopConditionValue.DateTime,
                Base.StopConditionValue.WrapAround,
                Base.StopConditionValue.Key
            };
        }

        /// <summary>
        /// The 580's configuration is not written.
        /// </summary>
        public override bool CanWriteData()
        {
            return false;
        }

        /// <summary>
        /// True in every mode, LOW_BATTERY included, where the base rule gives false.
        /// </summary>
        public override bool CanLoadData()
        {
            return true;
        }

        public override bool CanStartMeasuring()
        {
            return false;
        }

        public override bool CanStopMeasuring()
        {
            return false;
        }

        /// <summary>
        /// Reads out the protocol at ProtocolIndex.
        /// </summary>
        public override ProtocolMeasurement ImportDataFromLogger()
        {
            // Passes a null progress callback to the overload below.
            return ImportDataFromLogger(null);
        }

        /// <summary>
        /// Reads out the protocol at ProtocolIndex, reporting the progress to action.
        /// </summary>
        public override ProtocolMeasurement ImportDataFromLogger(Action<short, short> action)
        {
            // The handler is attached before the call so that a completion raised while importing
            // still reaches it.
            HALLogger.CompletedEvent += HALLogger_CompletedEvent;
            // ProtocolIndex is read at this moment, so it must be set before the call; on a new
            // instance it is 0.
            return HALLogger.ImportDataFromLogger(action, ProtocolIndex);
        }

        public override bool CanImportDataWithProgress()
        {
            return true;
        }

        /// <summary>
        /// Raises ImportDataCompletedEvent first and then detaches itself, so each import gives one
        /// notification and the next import subscribes afresh.
        /// </summary>
        void HALLogger_CompletedEvent(object sender, EventArgs e)
        {
            CallCompletedEvent();
            HALLogger.CompletedEvent -= HALLogger_CompletedEvent;
        }

        /// <summary>
        /// Overrides the base class, which throws CommandNotSupportedException; the count comes
        /// from the logger.
        /// </summary>
        public override int GetNumberOfProtocols()
        {
            return HALLogger.GetNumberOfProtocols();
        }

        public override void ClearMem()
        {
            HALLogger.ClearMem();
        }

        /// <summary>
        /// The base class uses this type to pick the 580's templates from the settings file.
        /// </summary>
        public override Base.LoggerTemplateBase GetLoggerTemplate()
        {
            return new Base.LoggerTemplate580();
        }
    }
}
