namespace HAL_Logger
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using System.Linq;
    using System.Runtime.InteropServices;
    using SydaTia;
    using Obbera.Model;

    /// <summary>
    /// This type encapsulates the complete Funcktionality of a
    /// Obbera 174 datalogger.
    /// Obbera 174 is a very cheap logger with very little Functionality
    /// </summary>
    public class ObberaLogger174 : ObberaLogger, IObberaLogger174
    {
        //the minimal measuring intervall in seconds for Type174
        private const int _cminInterval = 60;
        //the maximal measuring intervall in seconds for Type174
        private const int _cmaxInterval = 14400;

        /// <summary>
        /// Holds an instance of the T174aProg Object
        /// </summary>
        private T174ALib.T174aProg _prog;
        /// <summary>
        /// Holds an instance of the T174aInstrument Object
        /// </summary>
        private T174ALib.T174aInstrument _instrument;
        /// <summary>
        /// Holds an instance of the IT174aConf Object
        /// </summary>
        private T174ALib.IT174aConf _config;

        /// <summary>
        /// Determines at which time the datalogger should
        /// start measuring
        /// </summary>
        internal override DateTime StartMeasureDate
        {
            get
            {
                return Prog.StartTime;
            }
            set
            {
                //minimal time so that the logger will start right now with the storeparameters function
                //only important if the start date is in the past
                DateTime earliestStart = DateTime.Now;
                //add a minute (just to save)
                earliestStart += new TimeSpan(0, 1, 0);
                // A start time in the past is moved forward. For example, at 10:05 a requested
                // 10:00 becomes 10:06, while 10:30 is kept as given.
                Prog.StartTime = (value > earliestStart) ? value : earliestStart;
            }
        }
        /// <summary>
        /// Determines which measurement Interval should be used
        /// </summary>
        internal override int Interval
        {
            get
            {
                return Prog.Interval;
            }
            set
            {
                // The value is normalized to a whole number of minutes within 60..14400 s. For
                // example, 30 becomes 60, 150 becomes 120 (rounded down), and 20000 becomes 14400.
                // Because 14400 is itself a multiple of 60, the upper clamp keeps the result on
                // the minute grid.
                int intervall = value;
                int testRest;
                //make sure the intervall is valid
                if (intervall < _cminInterval)
                {
                    intervall = _cminInterval;
                }
                else
                {
                    testRest = intervall % _cminInterval;
                    if (testRest > 0)
                    {
                        intervall -= testRest;

                    }
                }
                if (intervall > _cmaxInterval)
                {
                    intervall = _cmaxInterval;
                }
                //now we success in save the calculated intervall
                Prog.Interval = intervall;

                return;
            }
        }
        /// <summary>
        /// Holds the minimal measuring Intervall
        /// </summary>
        internal override int MinInterval
        {
            get
            {
                return _cminInterval;
            }
        }
        /// <summary>
        /// Holds the maximal measuring Intervall
        /// </summary>
        internal override int MaxInterval
        {
            get
            {
                return _cmaxInterval;
            }
        }

        /// <summary>
        /// Gets the battery remaining.
        /// </summary>
        /// <value>
        /// The battery remaining.
        /// </value>
        internal int BatRemainingInDays
        {
            get
            {
                // Returns 0 instead of throwing when no instrument is attached. This is the same
                // raw value as BatRemaining.
                if (Instrument != null)
                {
                    return Instrument.BatRemaining;
                }
                return 0;
            }
        }
        /// <summary>
        /// Gets the battery remaining.
        /// </summary>
        /// <value>
        /// The battery remaining.
        /// </value>
        internal override int BatRemaining
        {
            get
            {
                if (Instrument != null) 
                {
                    return Instrument.BatRemaining;
                }
                return 0;
            }
        }
        /// <summary>
        /// Gets the battery remained in percent.
        /// </summary>
        /// <value>
        /// The battery remained in percent.
        /// </value>
        internal override int BatRemainingInPercent
        {
            get
            {
                return BatRemaining;
            }
        }
        internal override short MaxTitleLen
        {
            get { return Prog.MaxTitleLen; }
        }
        internal override string Comments
        {
            get
            {
                return Prog.Comments;
            }
            set
            {
                Prog.Comments = value;
            }
        }

        internal string DeliveryAdress
        {
            get
            {
                return Prog.DeliveryAdress;
            }
            set
            {
                Prog.DeliveryAdress = value;
            }
        }

        internal int MaxDeliveryAdressLen
        {
            get
            {
                return Prog.MaxDeliveryAdressLen;
            }
        }

        public override string DeviceType
        {
            get
            {
                if (Instrument == null)
                {
                    return string.Empty;
                }
                return "174";
            }
        }

        internal override TemperatureUnit TempUnit
        {
            get
            {
                // The device flag uses 0 for Fahrenheit and any other value for Celsius. The
                // setter writes 1 for every unit except Fahrenheit. GetTemperatureUnit must keep
                // the same mapping.
                if (this.Config.TempCorF == 0)
                {
                    return TemperatureUnit.Fahrenheit;
                }
                return TemperatureUnit.Celsius;
            }
            set
            {
                if (value == TemperatureUnit.Fahrenheit)
                {
                    this.Config.TempCorF = 0;
                }
                else
                {
                    this.Config.TempCorF = 1;
                }
            }
        }

        internal override string DeviceName
        {
            get
            {
                if (Prog == null)
                {
                    return string.Empty;
                }
                else
                {
                    return Prog.Title;
                }
            }
            set
            {
                if (Prog != null)
                {
                    // The title is cut to the device limit. For example, with MaxTitleLen 10,
                    // "Freezer room A" is stored as "Freezer ro".
                    Prog.Title = (value.Length > Prog.MaxTitleLen) ? value.Substring(0, Prog.MaxTitleLen) : value;
                }
                
            }
        }

        internal override string DeviceComments
        {
            get
            {
                // Never returns null: a missing Prog or missing comments both give an empty
                // string.
                return (Prog != null && Prog.Comments != null) ? Prog.Comments : "";
            }
            set
            {
                if (Prog != null)
                {
                    Prog.Comments = value;
                }
            }
        }

        internal bool Display
        {
            get
            {
                Boolean result = true;
                // Any non-zero flag counts as on here. LoggerDisplay treats only 1 as on. Both
                // setters write only 0 or 1.
                if (Config.Display == 0)
                {
                    result = false;
                }
                return result;
            }
            set
            {
                int param = 1;
                if (!value)
                {
                    param = 0;
                }
                this.Config.Display = param;
            }
        }

        /// <summary>
        /// Determines in which mode the logger was programmed
        /// </summary>
        public override LoggerMode Mode
        {
            get
            {
                if (Instrument == null)
                {
                    return LoggerMode.UNKNOWN;
                }
                // Device mode values are shifted up by one when cast to LoggerMode.
                // LoggerMode.UNKNOWN is returned only when no instrument is attached.
                return (LoggerMode)(Instrument.Mode + 1);
            }
        }
        internal string ChannelName
        {
            get
            {
                return Prog.ChannelName;
            }
            set
            {
                Prog.ChannelName = value;
            }
        }
        internal override short MaxChannelNameLen
        {
            get { return Prog.MaxChannelNameLen; }
        }
        internal override short MaxCommentsLen
        {
            get { return Prog.MaxCommentsLen; }
        }
        internal override int NrOfReadings
        {
            get
            {
                return Prog.NrOfReadings;
            }
            set
            {
                Prog.NrOfReadings = value;
            }
        }
        internal override StartConditionValue StartCondition
        {
            get
            {
                return GetStartConditionValue(this.Prog.StartCondition);
            }
            set
            {
                this.Prog.StartCondition = this.GetStartConditionValue(value);
            }
        }

        /// <summary>
        /// Return all stop conditions for the previous logger
        /// </summary>
        /// <returns></returns>
        public override List<StopConditionValue> GetStopEvents()
        {
            return new List<StopConditionValue>()
            {
                StopConditionValue.Full,
                StopConditionValue.DateTime,
                StopConditionValue.WrapAround
            };
        }

        /// <summary>
        /// Any value other than DateTime or Key is written as an immediate start. The reverse
        /// mapping turns it back into PC, so a round trip keeps it.
        /// </summary>
        internal T174ALib._TStartCond GetStartConditionValue(SydaTia.StartConditionValue value)
        {
            switch (value)
            {
                case StartConditionValue.DateTime:
                    return T174ALib._TStartCond.dtStartTimeHaveCome;
                case StartConditionValue.Key:
                    return T174ALib._TStartCond.dtStartKey;
                default:
                    return T174ALib._TStartCond.dtStartImmediat;
            }
        }

        internal SydaTia.StartConditionValue GetStartConditionValue(T174ALib._TStartCond startCondition)
        {
            switch (startCondition)
            {
                case T174ALib._TStartCond.dtStartKey:
                    return StartConditionValue.Key;
                case T174ALib._TStartCond.dtStartTimeHaveCome:
                    return StartConditionValue.DateTime;
                default:
                    return StartConditionValue.PC;
            }
        }
        internal override StopConditionValue StopCondition
        {
            get
            {
                return GetStopConditionValue(this.Prog.StopCondition);
            }
            set
            {
                this.Prog.StopCondition = this.GetStopConditionValue(value);
            }
        }
        /// <summary>
        /// dtStopKey is read as Key, and every unlisted device value is read as DateTime.
        /// </summary>
        private StopConditionValue GetStopConditionValue(T174ALib._TStopCond stopCondition)
        {
            switch (stopCondition)
            {
                case T174ALib._TStopCond.dtStopKey:
                    return StopConditionValue.Key;
                case T174ALib._TStopCond.dtStopEndLess:
                    return StopConditionValue.WrapAround;
                case T174ALib._TStopCond.dtStopMemFull:
                    return StopConditionValue.Full;
                default:
                    return StopConditionValue.DateTime;
            }
        }
        /// <summary>
        /// Only WrapAround and Full have their own device codes. Every other value, including
        /// Key (not offered by GetStopEvents), is written as dtStopTime.
        /// </summary>
        private T174ALib._TStopCond GetStopConditionValue(SydaTia.StopConditionValue value)
        {
            switch (value)
            {
                case StopConditionValue.WrapAround:
                    return T174ALib._TStopCond.dtStopEndLess;
                case StopConditionValue.Full:
                    return T174ALib._TStopCond.dtStopMemFull;
                default:
                    return T174ALib._TStopCond.dtStopTime;
            }
        }

        /// <summary>
        /// Gets the number of channels
        /// </summary>
        internal override int CountChannels
        {
            // This logger always has exactly one channel, so channel loops run once with index 0.
            get { return Convert.ToInt16(1); }
        }

        private T174ALib.T174aProg Prog
        {
            get { return _prog; }
            set { _prog = value; }
        }

        internal override string LoggerFamilyDisplayName
        {
            get
            {
                return "obbera174";
            }
        }

        internal float UpperLimit
        {
            get
            {
                return Prog.UpperLimit;
            }
            set
            {
                Prog.UpperLimit = value;
            }
        }

        public float LowerLimit
        {
            get
            {
                //make sure a temperature channel is already active
                if (this.Toolbox != null && Prog.LowerLimitSet != 0)
                {
                    return Prog.LowerLimit;
                }
                throw new ChannelNotFoundException(ChannelName, this.DeviceType);
            }
            set
            {
                Prog.LowerLimit = value;
            }
        }


        /// <summary>
        /// There is a single limit pair on Prog. nChan does not select a channel and is used only
        /// in the exception.
        /// </summary>
        internal override float get_LowerLimit(short nChan)
        {
            if (this.Toolbox != null)
            {
       
                return Prog.LowerLimit;
            }
            throw new ChannelNotFoundException(nChan, this.DeviceType);
        }

        internal override float get_UpperLimit(short nChan)
        {
            if (this.Toolbox != null)
            {
                return Prog.UpperLimit;
            }
            throw new SydaTia.ChannelNotFoundException(nChan, this.DeviceType);
        }
        internal override void set_LowerLimit(short nChan, float limit)
        {
            // nChan is checked only against CountChannels. Every accepted index writes the one
            // lower limit on Prog.
            if (CountChannels >= nChan)
            {
         
                Prog.LowerLimit = limit;
            }
            else
            {
                throw new SydaTia.ChannelNotFoundException(nChan, this.DeviceType);
            }
        }
        internal override void set_UpperLimit(short nChan, float limit)
        {
            if (CountChannels >= nChan)
            {
                this.UpperLimit = limit;
            }
            else
            {
                throw new SydaTia.ChannelNotFoundException(nChan, this.DeviceType);
            }
        }


        private short ChannelIndex(string currentChannel)
        {
            if (this.Toolbox != null)
            {
                return Convert.ToInt16(0);
            }
            throw new SydaTia.ChannelNotFoundException(currentChannel, this.DeviceType);
        }


        internal Unit GetTemperatureUnit(string currentChannel)
        {
            var result = Unit.DegreeCelsius;
            if (Config.TempCorF == 0)
            {
                result = Unit.DegreeFahrenheit;
            }
            return result;
        }
        /// <summary>
        /// Gets the instrument.
        /// </summary>
        /// <value>
        /// The instrument.
        /// </value>
        private T174ALib.T174aInstrument Instrument
        {
            get { return this._instrument; }
            set { this._instrument = value; }
        }

        /// <summary>
        /// Gets the config that protects current T174a object.
        /// </summary>
        /// <value>
        /// The config.
        /// </value>
        private T174ALib.IT174aConf Config
        {
            get { return this._config; }
            set { this._config = value; }
        }

        /// <summary>
        /// Gets the firmware version.
        /// </summary>
        /// <value>
        /// The firmware version.
        /// </value>
        protected override string FirmwareVersion
        {
            get
            {
                return Instrument.VerFw;
            }
        }

        public override string Ident
        {
            get { return this.Toolbox.Ident; }
        }

        /// <summary>
        /// Implements the Stop method call to prog object
        /// </summary>
        public override void StopMeasuring()
        {
            //check if the right logger type is connected
            this.IsSameDevice("StopMeasuring");
            Prog.Stop();
        }
        /// <summary>
        /// Implements the Start method call to prog object
        /// </summary>
        public override void StartMeasuring()
        {
            //check if the right logger type is connected
            this.IsSameDevice("StartMeasuring");
            // Start is pushed one minute ahead before Start is called, the same margin that the
            // StartMeasureDate setter enforces.
            Prog.StartTime = DateTime.Now + new TimeSpan(0, 1, 0);
            Prog.Start();
        }
   
        /// <summary>
        /// Connects to the obbera 174 at the com port: opens its instrument with the program and
        /// the configuration, then the toolbox.
        /// </summary>
        /// <param name="port">the number of the com port</param>
        /// <returns>true if the logger is connected.</returns>
        public override bool Connect(int port)
        {
            return Connect(port, "", () =>
            {
                T174ALib.T174aInstrumentClass instrument = new T174ALib.T174aInstrumentClass();
                instrument.Open(Convert.ToInt16(port));
                Instrument = instrument;
                Prog = Instrument.Prog;
                Config = Prog.Conf;
            });
        }

        /// <summary>
        /// The Obbera 174 logger is not connected via a USB connection since no USB driver exists for this logger
        /// </summary>
        /// <returns></returns>
        public override bool Disconnect()
        {
            // Release input protocol and instrument COM objects
            InteropHelper.ComCleanup<T174ALib.T174aProg>(ref _prog);
            // Prog, instrument and config are all released before the base disconnect. Collect
            // runs last, once every reference is gone.
            InteropHelper.ComCleanup<T174ALib.T174aInstrument>(ref _instrument);
            InteropHelper.ComCleanup<T174ALib.IT174aConf>(ref _config);

            bool result = base.Disconnect();

            InteropHelper.Collect();
            if (OperatingSystem.IsWindows())
                InteropHelper.IsDebuggerPresent();
            return result;
        }

        /// <summary>
        /// Holds the amount of actual measurement values
        /// </summary>
        internal int NumberMeasurementValues
        {
            get { return Instrument.ActMemCount; }
        }
        private bool LoggerDisplay
        {
            get
            {
                bool result = true;
                // Only the value 1 counts as on, unlike Display, which accepts any non-zero value.
                if (Config.Display != 1)
                {
                    result = false;
                }
                return result;
            }
            set
            {
                int param = 1;
                if (!value)
                {
                    param = 0;
                }
                this.Config.Display = param;
            }
        }

        /// <summary>
        /// Reads the configuration data from logger.
        /// </summary>
        /// <returns></returns>
        public override LoggerSettingsBase ReadConfigurationDataFromLogger()
        {
            this.IsSameDevice("ReadConfigurationDataFromLogger");
   
            LoggerSettings174 settings = new LoggerSettings174();

            settings.BatRemaining = BatRemaining;
            settings.BatRemainingInPercent = BatRemainingInPercent;
            settings.DeviceName = this.DeviceName;
            settings.DeviceIdent = this.Ident;
            settings.DeviceComments = this.DeviceComments;
            settings.StartCondition = this.StartCondition;
            settings.StopCondition = this.StopCondition;
            settings.DisplayActive = this.LoggerDisplay;

            if (settings.StopCondition == StopConditionValue.Full)
            {
                // fill in value only if stop condition is 'Memory full'
                settings.NrOfReadings = this.NrOfReadings;
            }

            settings.MeasuringInterval = this.Interval;
            settings.MinInterval = this.MinInterval;
            settings.MaxInterval = this.MaxInterval;
            settings.Mode = this.Mode;

            settings.StartMeasureDate = this.StartMeasureDate;

            settings.TempUnit = this.TempUnit;
            settings.NumberMeasurementValues = this.NumberMeasurementValues;
            // Capacity is a fixed figure for this family, not read from the device.
            settings.CapacityPerChannel = 3900;
            settings.DeviceType = this.DeviceType;
            settings.DeliveryAdress = this.DeliveryAdress;
            // ChkInterval holds the minimum at index 0 and the maximum at index 1.
            List<int> chkValues = new List<int>(2);
            chkValues.Add(_cminInterval);
            chkValues.Add(_cmaxInterval);
            settings.ChkInterval = chkValues;
            for (short Chan = 0; Chan < this.CountChannels; Chan++)
            {
                ChannelSettings channelSettings = new ChannelSettings();
                channelSettings.Name = this.Prog.ChannelName;
                //always temperature channels
                channelSettings.ProbeType.Add(SydaTia.Localize.GetText("Temperature"));
                channelSettings.ActiveProbeType = SydaTia.Localize.GetText("Temperature");
                channelSettings.LowerThreshold = this.get_LowerLimit(Chan);
                channelSettings.UpperThreshold = this.get_UpperLimit(Chan);
                channelSettings.IsTemperatureChannel = true;
                if (this.TempUnit == TemperatureUnit.Fahrenheit)
                {
                    // These are the Celsius bounds -30..70 converted to Fahrenheit: -30 × 9/5 + 32
                    // = -22 and 70 × 9/5 + 32 = 158.
                    channelSettings.MinThreshold = -22;
                    channelSettings.MaxThreshold = 158;
                    channelSettings.ChannelUnit = SydaTia.Localize.GetText("unit_2");
                }
                else
                {
                    channelSettings.MinThreshold = -30;
                    channelSettings.MaxThreshold = 70;
                    channelSettings.ChannelUnit = SydaTia.Localize.GetText("unit_1");
                }
                settings.Channels.Add(channelSettings);
                channelSettings.Active = true;
            }
            settings.FirmwareVersion = FirmwareVersion;
            return settings;
        }
        /// <summary>
        /// Programs a new series of logger measurements on the device
        /// </summary>
        public override void StoreConfigurationDataToLogger(LoggerSettingsBase settings)
        {
            //check if the right logger type is connected
            this.IsSameDevice("StoreConfigurationDataToLogger");
            // Programming is refused while the logger is recording.
            if (LoggerMode.RECORD == this.Mode)
            {
                throw new SydaTia.HAL_LoggerModeException("Logger can't programmed in record mode");
            }
            // settings must be a LoggerSettings174. Any other type gives null here, and the next
            // line then fails.
            LoggerSettings174 par = settings as LoggerSettings174;

            this.DeviceName = par.DeviceName;
            this.DeviceComments = par.DeviceComments;
            this.StartCondition = par.StartCondition;
            this.StopCondition = par.StopCondition;
            this.LoggerDisplay = par.DisplayActive;
            this.DeliveryAdress = par.DeliveryAdress;
            // The reading count is written only for the memory-full stop. For other stop
            // conditions, the device keeps its previous value.
            if (par.StopCondition == StopConditionValue.Full)
            {
                this.NrOfReadings = par.NrOfReadings;
            }
            // The interval goes through the setter, so the stored value may differ from the
            // requested one (e.g. 150 s is stored as 120 s).
            this.Interval = par.MeasuringInterval;
            this.DeviceName = par.DeviceName;
            // The start date is written only for a timed start. The setter still moves past times
            // to at least one minute from now.
            if (StartConditionValue.DateTime == par.StartCondition)
            {
                this.StartMeasureDate = par.StartMeasureDate;
            }
            this.TempUnit = par.TempUnit;
            Int16 nChan = 0;

            // Each channel entry overwrites the one channel name. An entry whose index exceeds
            // CountChannels throws from set_LowerLimit before Save is reached, so nothing is
            // saved.
            foreach (ChannelSettings channelSettings in par.Channels)
            {
                this.Prog.ChannelName = channelSettings.Name.ToString();
                this.set_LowerLimit(nChan, channelSettings.LowerThreshold);
                this.set_UpperLimit(nChan, channelSettings.UpperThreshold);                
                nChan++;
            }

            // Save comes after every assignment above, so values set after this point are not part
            // of the programmed series.
            Prog.Save();

            // Release programm protocol object to force immediate storaeg of programmed data
            if (System.Runtime.InteropServices.Marshal.IsComObject(this.Toolbox.Protocols))
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.Toolbox.Protocols);
        }
        /// <summary>
        /// Imports the data from logger.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns></returns>
        public override ProtocolMeasurement ImportDataFromLogger(Action<Int16, Int16> action)
        {
            //check if the right logger type is connected
            this.IsSameDevice("ImportDataFromLogger");
   
            Tcddka.ProtocolCollection protColl = this.Toolbox.Protocols as Tcddka.ProtocolCollection;
            //no:protocols, but a prog still exists
            //we have to read this creating a new Protocol object
            if (protColl.Count == 0)
            {
                throw new SydaTia.NoMeasurementDataException("No measurement data exist");
            }
            System.Collections.IEnumerator eProt = (System.Collections.IEnumerator)protColl._NewEnum;
            // Only the first protocol is read. Get runs before the check for a second protocol, so
            // a device holding several protocols throws only after the first transfer.
            eProt.MoveNext();
            Tcddka.Protocol p = (Tcddka.Protocol)eProt.Current;


            if (!p.Get())
            {
                throw new SydaTia.LoggerConnectionException("Problem retrieving protocols");
            }
            if (eProt.MoveNext())
            {
                throw new System.NotImplementedException("LoggerSerial currently doesn't support logger with more than one protocol");
            }

            ProtocolMeasurement protocolMeasurement = new ProtocolMeasurement(p);
            // Channels are initialized here before the measurement is returned to the caller.
            protocolMeasurement.InitChannels();
            return protocolMeasurement;
        }

        /// <summary>
        /// Creates an empty logger settings and return it to the caller
        /// </summary>
        /// <returns></returns>
        public override LoggerSettingsBase CreateEmptyLoggerSettings()
        {
            return new LoggerSettings174();
        }

      
    }
}
