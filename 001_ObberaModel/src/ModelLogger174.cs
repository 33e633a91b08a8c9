/*
 * Adapts an IObberaLogger174 hardware layer to the ModelLoggerSerial contract, so ModelLogger can
 * drive this family like any other. Every check and command reads the live Mode from the hardware
 * layer: starting needs WAIT, stopping needs RECORD, writing is allowed only in the listed
 * non-recording modes, and loading is refused in LOW_BATTERY. Import calls subscribe to the
 * hardware completion event and pass it on through CallCompletedEvent. Templates go through the
 * repository inherited from the base class, keyed by the LoggerTemplate174 type.
 */
using System;
using System.Collections.Generic;

namespace Obbera.Model
{
    /// <summary>
    /// Model for the 174 family. Same mode rules as 175/177, but no battery-change check, no
    /// PC stop event, no progress import and no temperature range.
    /// </summary>
    public class ModelLogger174 : ModelLoggerSerial
    {
        const string strChannelName = "C:1";
        private HAL_Logger.IObberaLogger174 _logger;
        /// <summary>
        /// Guards every hardware call, so a null layer shows up as HAL_LoggerModeException rather
        /// than a NullReferenceException.
        /// </summary>
        private HAL_Logger.IObberaLogger174 HALLogger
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
        /// Gives the base class access to the same hardware layer.
        /// </summary>
        protected override HAL_Logger.IObberaLogger HALLoggerBase
        {
            get { return HALLogger; }
        }

        private Base.LoggerSettings174 _loggerSettings;
        /// <summary>
        /// Null assignments are ignored, so once set, the field never goes back to null.
        /// </summary>
        private Base.LoggerSettings174 LoggerSettings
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

        /// <summary>
        /// Read from the hardware layer on each access and never cached.
        /// </summary>
        internal override Base.LoggerMode LoggerMode
        {
            get { return HALLogger.Mode; }
        }

        /// <summary>
        /// The default path builds the concrete ObberaLogger174; the second constructor accepts any
        /// IObberaLogger174 implementation.
        /// </summary>
        public ModelLogger174()
            : this(new HAL_Logger.ObberaLogger174())
        {
        }

        public ModelLogger174(HAL_Logger.IObberaLogger174 logger)
        {
            // Rejecting null here lets later HALLogger reads rely on a layer being set.
            if (logger == null)
                throw new Base.HAL_LoggerModeException("logger HAL not connected");
            else
                HALLogger = logger;
        }

        public override bool Connect()
        {
            // Opens the hardware layer on the ComPort held by the serial base class.
            return HALLogger.Connect(ComPort);
        }

        public override void Disconnect()
        {
            HALLogger.Disconnect();
        }


        public override Base.LoggerSettingsBase ReadConfigurationDataFromLogger()
        {
            var result = HALLogger.ReadConfigurationDataFromLogger();
            // Overwrites whatever unit the hardware returned with "Percent", the name of
            // Unit.Percent.
            result.BatRemainingUnit = Base.Unit.Percent.ToString();
            return result;
        }


        public override bool StoreConfigurationDataToLogger(Base.LoggerSettingsBase settings)
        {
            // Returns false for null settings or when CheckData refuses. Returns true only after
            // the hardware write returns; any hardware exception propagates.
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

        public override void StopMeasuring()
        {
            // Only RECORD may be stopped. Any other mode throws instead of returning false, so
            // callers can ask CanStopMeasuring first.
            if (SydaTia.LoggerMode.RECORD == HALLogger.Mode)
                HALLogger.StopMeasuring();
            else
                throw new Base.HAL_LoggerModeException("Should be RECORD to stop the measuring");
        }


        public override void StartMeasuring()
        {
            // Only WAIT may be started. Other modes throw, in line with CanStartMeasuring.
            if (SydaTia.LoggerMode.WAIT == HALLogger.Mode)
                HALLogger.StartMeasuring();
            else
                throw new Base.HAL_LoggerModeException("Should be WAIT to stop the measuring");
        }

        internal override List<Base.StopConditionValue> GetStopEvents()
        {
            // Built anew on each call in the order Key, DateTime, NrOfReadings, so callers may
            // change the list.
            List<Base.StopConditionValue> result = new List<Base.StopConditionValue>();
            // This family offers no PC stop event.
            result.Add(SydaTia.StopConditionValue.Key);
            result.Add(SydaTia.StopConditionValue.DateTime);
            result.Add(SydaTia.StopConditionValue.NrOfReadings);
            return result;
        }

        internal int SetTemperatureUnit(Base.Unit temperatureUnit)
        {
            // Maps Celsius to 1 and Fahrenheit to 0; any other unit throws NotSupportedException.
            if (temperatureUnit == Base.Unit.DegreeCelsius)
                return 1;
            if (temperatureUnit == Base.Unit.DegreeFahrenheit)
                return 0;
            else
                throw new NotSupportedException();
        }

        public override ProtocolMeasurement ImportDataFromLogger()
        {
            // Subscribed before the import, so the completion is caught; the handler removes
            // itself after passing it on.
            HALLogger.CompletedEvent += HALLogger_CompletedEvent;
            return HALLogger.ImportDataFromLogger();
        }

        public override ProtocolMeasurement ImportDataFromLogger(Action<short, short> action)
        {
            HALLogger.CompletedEvent += HALLogger_CompletedEvent;
            // The progress action still reaches the hardware layer, although
            // CanImportDataWithProgress reports false.
            return HALLogger.ImportDataFromLogger(action);
        }

        public override bool CanImportDataWithProgress()
        {
            return false;
        }

        void HALLogger_CompletedEvent(object sender, EventArgs e)
        {
            // Passes the completion on first, then unsubscribes, so the next import adds a fresh
            // subscription.
            CallCompletedEvent();
            HALLogger.CompletedEvent -= HALLogger_CompletedEvent;
        }

        public override string LoggerFamilyDisplayName
        {
            // Fixed display strings for this family.
            get { return "obbera174"; }
        }
        public override string DeviceFamilyType
        {
            get { return "obbera 174"; }
        }

        public override Base.LoggerSettingsBase CreateEmptyLoggerSettings()
        {
            return HALLogger.CreateEmptyLoggerSettings();
        }


        public override bool CanWriteData()
        {
            // WAIT, END, THERMOMETER, RESET and LOW_BATTERY return true. RECORD and any mode not
            // listed end at false.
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
            // Loading is refused only in LOW_BATTERY mode.
            if (Base.LoggerMode.LOW_BATTERY != HALLogger.Mode)
                return true;

            return false;
        }


        public override bool CanStartMeasuring()
        {
            if (SydaTia.LoggerMode.WAIT == HALLogger.Mode)
                return true;

            return false;
        }


        public override bool CanStopMeasuring()
        {
            if (SydaTia.LoggerMode.RECORD == HALLogger.Mode)
                return true;

            return false;
        }


        #region private bool CheckData(Base.LoggerSettingsBase settings)

        private bool CheckData(Base.LoggerSettingsBase settings)
        {
            // Only the mode is consulted here; the values in settings are not checked.
            if (!CanWriteData())
                return false;
            return true;
        }
        #endregion private bool CheckData(Base.LoggerSettingBase settings)


        public override Base.LoggerTemplateBase ReadSettingsData(string name, string deviceType)
        {
            // Passes LoggerTemplate174, so the repository reads, removes and lists this family's
            // templates; storing passes the settings object alone.
            return _irepository.ReadSettingsData(typeof(Base.LoggerTemplate174), name, deviceType);
        }

        public override bool StoreSettingsData(Base.LoggerTemplateBase settings, string name, string deviceType)
        {
            return _irepository.StoreSettingsData(settings, name, deviceType);
        }

        public override bool RemoveSettingsData(string name, string deviceType)
        {
            return _irepository.RemoveSettingsData(typeof(Base.LoggerTemplate174), name, deviceType);
        }

        public override List<string> GetTemplateNames(string deviceType)
        {
            return _irepository.GetTemplateNames(typeof(Base.LoggerTemplate174), deviceType);
        }

        /// <summary>
        /// Returns a new empty Template for this specific Logger
        /// </summary>
        /// <returns></returns>
        public override Base.LoggerTemplateBase GetLoggerTemplate()
        {
            // Returns a fresh empty template on each call.
            return new Base.LoggerTemplate174();
        }

        public override void SetTempRange(string tempRange)
        {
            // Always throws, also when reached through ModelLogger.SetTempRange.
            throw new NotSupportedException();
        }
    }
}
