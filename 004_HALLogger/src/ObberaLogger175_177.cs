using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using SydaTia;
using Tcddka;
using T177ALib;
using Obbera.Model;

namespace HAL_Logger
{
    /// <summary>
    /// Derived class of the HAL_Logger.ObberaLogger.
    /// Provides the methods to communicate with the following loggers of
    /// the obbera175 and 177 serial.
    /// - Obbera 175-T1
    /// - Obbera 175-T2
    /// - Obbera 175-T3
    /// - Obbera 175-H1
    /// - Obbera 175-H2
    /// - Obbera 175-S1
    /// - Obbera 175-S2
    /// - Obbera 177-T1
    /// - Obbera 177-T2
    /// - Obbera 177-T3
    /// - Obbera 177-T4
    /// - Obbera 177-H1
    /// This class provides the functions need to communicate with a obbera 175
    /// or obbera 177 data logger via the com interface provided by the <b>obbera COM Group.dll</b>.
    /// </summary>
    public partial class ObberaLogger175_177 : ObberaLogger, IObberaLogger175_177
    {
        /// <summary>
        /// The maximum measurement interval in seconds.
        /// </summary>
        private const int _cmaxInterval = 86400;

        /// <summary>
        /// Enumeration type of available temperature ranges.
        /// </summary>
        private enum TypeCode
        {
            TC_I_20MA = 83
            , TC_U_1V = 84
            , TC_U_10V = 85
        }

        /// <summary>
        /// Dictionary of available loggers and their measurement value capacity.
        /// </summary>
        public IDictionary<string, int> _dictCapacities;

        /// <summary>
        /// Fills the model-to-capacity table once per instance. Dictionary.Add throws
        /// ArgumentException on a duplicate key, so each model name may appear only once. Keys must
        /// match the Instrument.Type strings exactly, including case and spacing.
        /// </summary>
        public ObberaLogger175_177()
        {
            _dictCapacities = new Dictionary<string, int>();

            _dictCapacities.Add("Obbera 175-T1", 7811);
            _dictCapacities.Add("Obbera 175-T2", 16002);
            _dictCapacities.Add("Obbera 175-T3", 16002);
            _dictCapacities.Add("Obbera 175-H1", 3700);
            _dictCapacities.Add("Obbera 175-H2", 16002);
            _dictCapacities.Add("Obbera 175-S1", 16003);
            _dictCapacities.Add("Obbera 175-S2", 16003);
            _dictCapacities.Add("Obbera 177-T1", 48771);
            _dictCapacities.Add("Obbera 177-T2", 48771);
            _dictCapacities.Add("Obbera 177-T3", 48771);
            _dictCapacities.Add("Obbera 177-T4", 48771);
            _dictCapacities.Add("Obbera 177-H1", 48771);
        }

        #region private variables

        /// <summary>
        /// obbera logger configuration.
        /// </summary>
        private IT177aConf _conf;
        /// <summary>
        /// obbera logger program.
        /// </summary>
        private IT177aProg _prog;
        /// <summary>
        /// obbera logger socket collection.
        /// </summary>
        private IT177aSocketCollection _socketColl;
        /// <summary>
        /// obbera logger socket colection enumerator.
        /// </summary>
        private IEnumerator enumerator;
        /// <summary>
        /// obbera logger instrument.
        /// </summary>
        private IT177aInstrument _instrument;
        /// <summary>
        /// obbera logger socket.
        /// </summary>
        private IT177aSocket _socket;        
        /// <summary>
        /// The minimum measurement interval in seconds.
        /// </summary>
        private int _minInterval = 2;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the obbera logger configuration.
        /// </summary>
        /// <value>The obbera logger configuration.</value>
        private T177ALib.IT177aConf Conf
        {
            get { return _conf; }
            set { _conf = value; }
        }

        /// <summary>
        /// Gets or sets the obbera logger program.
        /// </summary>
        /// <value>The obbera logger program.</value>
        private T177ALib.IT177aProg Prog
        {
            get { return _prog; }
            set { _prog = value; }
        }

        /// <summary>
        /// Gets or sets the socket collection.
        /// </summary>
        /// <value>The socket collection.</value>
        private T177ALib.IT177aSocketCollection SocketColl
        {
            get { return _socketColl; }
            set { _socketColl = value; }
        }

        /// <summary>
        /// Gets or sets the socket.
        /// </summary>
        /// <value>The socket.</value>
        private T177ALib.IT177aSocket Socket
        {
            get { return _socket; }
            set { _socket = value; }
        }

        /// <summary>
        /// Gets or sets the instrument.
        /// </summary>
        /// <value>The instrument.</value>
        private T177ALib.IT177aInstrument Instrument
        {
            get { return _instrument; }
            set { _instrument = value; }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets a logger's comments
        /// </summary>
        /// <value>thee comments as string.</value>
        internal override string Comments
        {
            get { return Prog.Comments; }
            set { Prog.Comments = value; }
        }

        /// <summary>
        /// Gets or sets the logger's delivery adress.
        /// </summary>
        /// <value>The logger's delivery adress.</value>
        public string DeliveryAdress
        {
            get { return Prog.DeliveryAdress; }
            set { Prog.DeliveryAdress = value; }
        }

        /// <summary>
        /// Gets the maximum comments length.
        /// </summary>
        /// <value>The length of the maximum comments.</value>
        internal override short MaxCommentsLen
        {
            get { return Prog.MaxCommentsLen; }
        }

        /// <summary>
        /// Gets the maximum delivery adress length.
        /// </summary>
        /// <value>The length of the maximum delivery adress.</value>
        public short MaxDeliveryAdressLen
        {
            get { return Prog.MaxDeliveryAdressLen; }
        }

        /// <summary>
        /// Gets the maximum title length.
        /// </summary>
        /// <value>The length of the maximum title.</value>
        internal override short MaxTitleLen
        {
            get { return Prog.MaxTitleLen; }
        }

        /// <summary>
        /// Gets or sets the count of recorded measurement values that should triggers the device stop event.
        /// </summary>
        /// <value>
        /// Count of recorded measurement values.
        /// </value>
        internal override int NrOfReadings
        {
            get { return Prog.NrOfReadings; }
            set { Prog.NrOfReadings = value; }
        }

        /// <summary>
        /// Gets the maximum length of the socket name.
        /// </summary>
        /// <value>The maximum length of the socket name.</value>
        internal override short MaxChannelNameLen
        {
            get { return Socket.MaxNameLen; }
        }

        /// <summary>
        /// Gets or sets the temperature unit used in logger.
        /// </summary>
        /// <value>The temp unit.</value>
        internal override TemperatureUnit TempUnit
        {
            get
            {
                // Only a raw value of 0 reads as Fahrenheit; 1 and any other value read as
                // Celsius. The setter writes back only 0 or 1.
                return (Conf.TempCorF == 0) ? TemperatureUnit.Fahrenheit : TemperatureUnit.Celsius;
            }
            set
            {
                if (value == TemperatureUnit.Fahrenheit)
                {
                    Conf.TempCorF = 0;
                }
                else
                {
                    Conf.TempCorF = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets the measure interval in seconds.
        /// </summary>
        /// <value>
        /// Measuring interval in seconds.
        /// </value>
        internal override int Interval
        {
            get
            {
                return Prog.Interval;
            }
            set
            {
                int interval = value;

                // Clamps the requested interval to the lower bound the device family accepts, then
                // to _cmaxInterval. The family is found by substring tests on DeviceType, so the
                // order of these branches matters: every "175" type is handled before the 177
                // checks.
                if (DeviceType.Contains("175"))
                {
                    // Types with "-S" in the name (upper-cased first) accept 1 second; other 175
                    // types need at least 10. For example, 5 on a 175-T1 becomes 10, and 0 on a
                    // 175-S1 becomes 1.
                    if (DeviceType.ToUpper().Contains("-S"))
                    {
                        interval = interval < 1 ? 1 : interval;
                    }
                    else
                    {
                        if (interval <= 9)
                        {
                            interval = 10;
                        }
                    }
                }
                else if (DeviceType.Contains("177-T4"))
                {
                    // On the 177-T4 the lower bound depends on how many sockets exist: with more
                    // than two channels, 2 becomes 3; with two or fewer, 1 becomes 2.
                    // CountChannels walks and resets the shared socket enumerator.
                    if (CountChannels > 2)
                    {
                        if (interval <= 2)
                        {
                            interval = 3;
                        }
                    }
                    else
                    {
                        if (interval <= 1)
                        {
                            interval = 2;
                        }
                    }
                }
                else
                {
                    // All other types, including unknown ones, get a floor of 2 seconds.
                    if (interval <= 1)
                    {
                        interval = 2;
                    }
                }

                // Upper bound for every family is 86400 s; for example, 100000 is stored as 86400.
                if (interval > _cmaxInterval)
                {
                    interval = _cmaxInterval;
                }

                Prog.Interval = interval;
            }
        }

        /// <summary>
        /// Gets the minimum interval.
        /// </summary>
        /// <value>The minimum interval.</value>
        internal override int MinInterval
        {
            get
            {
                return _minInterval;
            }
        }

        /// <summary>
        /// Gets the maximum interval.
        /// </summary>
        /// <value>The maximum interval.</value>
        internal override int MaxInterval
        {
            get { return _cmaxInterval; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the display is active or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if the display is active; otherwise, <c>false</c>.
        /// </value>
        public bool LoggerDisplay
        {
            get { return (Conf.Display == 1) ? true : false; }
            set { Conf.Display = value == true ? 1 : 0; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the alarm LED is active or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the alarm LED is active; otherwise, <c>false</c>.
        /// </value>
        internal bool LoggerAlarmLED
        {
            get { return (Conf.LedAlert == 1) ? true : false; }
            set { Conf.LedAlert = value == true ? 1 : 0; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the logger's operation LED is active or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the logger's operation LED is active; otherwise, <c>false</c>.
        /// </value>
        internal bool LoggerStatusLED
        {
            get { return (Conf.LedOn == 1) ? true : false; }
            set { Conf.LedOn = value == true ? 1 : 0; }
        }

        /// <summary>
        /// Gets a value indicating how many measurement values are recorded.
        /// </summary>
        /// <value>
        /// Count of recorded measurement values.
        /// </value>
        internal int NumberMeasurementValues
        {
            get { return Instrument.ActMemCount; }
        }

        /// <summary>
        /// Gets a value indicating how many measurement values can be stored in logger.
        /// </summary>
        /// <value>
        /// Capacity of measurement values.
        /// </value>
        internal int CapacityMeasurementValues
        {
            get { return Instrument.MemMax; }
        }

        /// <summary>
        /// Gets or sets the start condition.
        /// </summary>
        /// <value>The start condition.</value>
        internal override StartConditionValue StartCondition
        {
            get
            {
                return GetStartConditionValue(Prog.StartCondition);
            }
            set
            {
                Prog.StartCondition = GetStartConditionValue(value);
            }
        }

        /// <summary>
        /// Gets the start condition value.
        /// </summary>
        /// <param name="startCondition">The start condition.</param>
        /// <returns>StartConditionValue enum value</returns>
        private StartConditionValue GetStartConditionValue(_TStartCond startCondition)
        {
            switch (startCondition)
            {
                case _TStartCond.SCStartTime:
                    return StartConditionValue.DateTime;

                case _TStartCond.SCManual:
                    return StartConditionValue.Key;

                default:
                    return StartConditionValue.PC;

            }
        }

        /// <summary>
        /// Gets the start condition value.
        /// </summary>
        /// <param name="value">StartConditionValue enum value</param>
        /// <returns>StartCondition value</returns>
        private _TStartCond GetStartConditionValue(StartConditionValue value)
        {
            switch (value)
            {
                case StartConditionValue.Key:
                    return _TStartCond.SCManual;

                case StartConditionValue.DateTime:
                    return _TStartCond.SCStartTime;

                default:
                    return _TStartCond.SCNoButton;
            }
        }

        /// <summary>
        /// Gets or sets the stop condition.
        /// </summary>
        /// <value>The stop condition.</value>
        internal override StopConditionValue StopCondition
        {
            get
            {
                return GetStopConditionValue(Prog.StopCondition);
            }
            set
            {
                Prog.StopCondition = GetStopConditionValue(value);
            }
        }

        /// <summary>
        /// Gets the start stop condition value.
        /// </summary>
        /// <param name="value">The start stop condition value received from logger.</param>
        /// <returns>StartStopConditionValue enum value</returns>
        private _TStopCond GetStopConditionValue(StopConditionValue value)
        {
            switch (value)
            {
                case StopConditionValue.PC:
                    return _TStopCond.STNoButton;

                case StopConditionValue.Full:
                    return _TStopCond.STManual;

                case StopConditionValue.BatteryEmpty:
                    return _TStopCond.STBatEmpty;

                default:
                    return _TStopCond.STFull;
            }

        }

        /// <summary>
        /// Gets the stop condition value.
        /// </summary>
        /// <param name="stopCondition">The stop condition.</param>
        /// <returns>StopConditionValue enum value</returns>
        private StopConditionValue GetStopConditionValue(_TStopCond stopCondition)
        {
            switch (stopCondition)
            {
                case _TStopCond.STBatEmpty:
                    return StopConditionValue.BatteryEmpty;

                case _TStopCond.STNoButton:
                    return StopConditionValue.PC;

                case _TStopCond.STManual:
                    return StopConditionValue.Full;

                default:
                    return StopConditionValue.Key;
            }
        }

        /// <summary>
        /// Gets the name of the logger family as it is in the database.
        /// </summary>
        /// <value>The name of the logger family display.</value>
        internal override string LoggerFamilyDisplayName
        {
            get { return "obbera175-177"; }
        }

        /// <summary>
        /// Gets LoggerMode.
        /// </summary>
        /// <value>The LoggerMode.</value>
        public override LoggerMode Mode
        {
            get
            {
                // UNKNOWN is the result when there is no instrument and for any mode not listed
                // below. Finished deliberately reports WAIT, the same as a freshly configured
                // logger.
                LoggerMode mode = LoggerMode.UNKNOWN;
                if (Instrument != null)
                {
                    switch (Instrument.Mode)
                    {
                        case _T177Mode.T177aModeReady:
                            mode = LoggerMode.WAIT;
                            break;

                        case _T177Mode.T177aModeRecording:
                            mode = LoggerMode.RECORD;
                            break;

                        case _T177Mode.T177aModeFinished:
                            mode = LoggerMode.WAIT;
                            break;

                        case _T177Mode.T177aModeStarting:
                            mode = LoggerMode.WAIT;
                            break;

                        case _T177Mode.T177aModeNotConfigured:
                            mode = LoggerMode.UNKNOWN;
                            break;
                    }
                }
                return mode;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is scaled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is scaled; otherwise, <c>false</c>.
        /// </value>
        private bool IsScaled
        {
            get
            {
                // Any non-zero raw value counts as scaled.
                return (Instrument.IsScaled == 0) ? false : true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether small current range is scaled.
        /// Current range where amperage is less then 20mA.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is scaled; otherwise, <c>false</c>.
        /// </value>
        private bool IsSmallCurrentRange { get; set; }

        /// <summary>
        /// Determines whether the battery is changed.
        /// </summary>
        /// <returns>
        /// true if the battery is changed, otherwise false
        /// </returns>
        public bool BatIsChanged()
        {
            return (Instrument.BatIsChanged == 0) ? false : true;
        }

        /// <summary>
        /// Gets the temperature ranges supported by the logger.
        /// </summary>
        /// <value>The temperature ranges.</value>
        public List<string> TempRanges()
        {
            List<string> list = new List<string>();
            // AltOpTemp is indexed from 0 to NumAltOpTemps - 1, so the list order follows the
            // instrument's order.
            for (short index = 0; index < Instrument.NumAltOpTemps; index++)
            {
                list.Add(Instrument.AltOpTemp[index]);
            }
            return list;
        }

        /// <summary>
        /// Determines whether the passord is correct or not.
        /// </summary>
        /// <param name="password">The given password.</param>
        /// <returns>
        /// true if the password is correct, false if not.
        /// </returns>
        public bool IsCorrectPassword(string password)
        {
            if (password == Password)
                return true;

            return false;
        }

        /// <summary>
        /// Gets the current measured values of the channels.
        /// </summary>
        /// <value>The current values.</value>
        internal IList<ISettingsMeasurand> CurrentValues
        {
            get
            {
                IList<ISettingsMeasurand> currentValues = new List<ISettingsMeasurand>();
                // Without a toolbox the list is returned empty rather than null.
                if (Toolbox != null)
                {
                    for (short index = 0; index < Toolbox.NumCols; index++)
                    {
                        string colName = Toolbox.LongName[index];
                        short unitId = Toolbox.UnitId[index];
                        // Unit ids missing from KnownIsoUnits are wrapped in a DummyUnit carrying
                        // the raw id, so an unknown unit never throws here.
                        Unit colUnit = Unit.KnownIsoUnits.ContainsKey(unitId) ? Unit.getUnitByOrdinal(unitId) : new DummyUnit(unitId);

                        ISettingsChannel chanSettings = new SettingsChannel(colName, typeof(double), colUnit, false, 0, 0);
                        // Precision is stored as the negated decimal count, e.g. 1 decimal becomes
                        // -1 and 2 decimals become -2.
                        chanSettings.Precision = -Toolbox.NumDecimals[index];
                        //get the current value of channel
                        object value = Toolbox.IsNonNumeric[index] ? new ObberaDouble(double.NaN) : new ObberaDouble(Toolbox.Val[index]);
                        // Every value gets the local time at the moment of reading, not a time
                        // from the logger.
                        currentValues.Add(new Measurand(DateTime.Now, value, chanSettings));
                    }
                }
                return currentValues;
            }
        }
        /// <summary>
        /// Gets the firmware version.
        /// </summary>
        /// <value>The firmware version.</value>
        protected override string FirmwareVersion
        {
            get { return Instrument.VerFw; }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Sets the start condition.
        /// </summary>
        /// <param name="startCondition">The start condition.</param>
        /// <param name="startDateTime">The start date time.</param>
        private void SetStartCondition(StartConditionValue startCondition, DateTime startDateTime)
        {
            // The start time is written only for a date start, and before the condition itself.
            // StartMeasureDate also pushes the time to at least one minute from now.
            if (startCondition == StartConditionValue.DateTime)
            {
                StartMeasureDate = startDateTime; 
            }
            Prog.StartCondition = GetStartConditionValue(startCondition);
        }

        /// <summary>
        /// Gets the enumerator of the description collection.
        /// </summary>
        /// <param name="descCollection">The description collection.</param>
        /// <returns>the enumerator, or null if not available.</returns>
        private IEnumerator getDescCol(DescCollection descCollection)
        {
            IEnumerator enumerator = null;
            try
            {
                // When the COM object does not expose the collection interface, the cast fails and
                // null is returned; callers must handle null.
                enumerator = (IEnumerator)((IDescCollection)descCollection)._NewEnum;
            }
            catch (System.InvalidCastException)
            {
            }
            return enumerator;
        }

        /// <summary>
        /// Gets the enumerator of the protocol collection.
        /// </summary>
        /// <param name="protocolCollection">The protocol collection.</param>
        /// <returns>the enumerator, or null if no protocols are available.</returns>
        private IEnumerator EnumeratorProtCol(ProtocolCollection protocolCollection)
        {
            IEnumerator enumerator = null;
            try
            {
                // Same contract as getDescCol, but the empty case is logged at Info level before
                // returning null.
                enumerator = (IEnumerator)((IProtocolCollection)protocolCollection)._NewEnum;
            }
            catch (System.InvalidCastException)
            {
                Logger.Info("no protocols available");
                return enumerator;
            }

            return enumerator;
        }

        /// <summary>
        /// Gets the number of channels.
        /// </summary>
        /// <returns>the number of channels, or 0 if no toolbox is available.</returns>
        internal int GetNumberOfChannels()
        {
            // Returns 0 when there is no toolbox, so callers can loop without a null check.
            return (Toolbox != null) ? Toolbox.NumCols : 0;
        }



        /// <summary>
        /// Gets the logger type.
        /// </summary>
        /// <value>The type of the logger.</value>
        public override string DeviceType
        {
            get
            {
                if (Instrument == null)
                {
                    // An empty string, never null, when not connected, so the Contains checks on
                    // DeviceType do not throw.
                    return string.Empty;
                }
                return Instrument.Type;
            }
        }

        /// <summary>
        /// Gets an sets the logger name
        /// </summary>
        /// <value>
        /// The logger name of obbera 175 or 177 logger
        /// </value>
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
                    // Titles longer than MaxTitleLen are cut to that length, e.g. a 30-character
                    // name with a limit of 20 keeps its first 20 characters. value must not be
                    // null, because Length is read first.
                    Prog.Title = value.Length > Prog.MaxTitleLen ? value.Substring(0, Prog.MaxTitleLen) : value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the device comments.
        /// </summary>
        /// <value>
        /// The device comments.
        /// </value>
        internal override string DeviceComments
        {
            get
            {
                // A null comment from the device is reported as an empty string.
                if (Prog == null || Prog.Comments == null)
                {
                    return string.Empty;
                }
                else
                {
                    return Prog.Comments;
                }
            }
            set
            {
                if (Prog != null)
                {
                    Prog.Comments = value;
                }
            }
        }

        /// <summary>
        /// Gets the battery remaining capacity in percent.
        /// </summary>
        /// <value>The battery remaining.</value>
        internal override int BatRemaining
        {
            get
            {
                // Reports 0 when disconnected, which cannot be told apart from an empty battery.
                return Instrument == null ? 0 : Instrument.BatRemaining;
            }
        }

        /// <summary>
        /// Gets the battery remaining capacity in percent.
        /// </summary>
        /// <value>The battery remaining.</value>
        internal override int BatRemainingInPercent
        {
            get { return BatRemaining; }
        }

        /// <summary>
        /// Gets the device time.
        /// </summary>
        /// <value>The device time.</value>
        public DateTime DeviceTime
        {
            get
            {
                if (Instrument == null)
                {
                    // DateTime.MinValue marks "no instrument"; the setter silently does nothing in
                    // that case.
                    return DateTime.MinValue;
                }

                return Instrument.Time;
            }
            set
            {
                if (Instrument != null)
                {
                    Instrument.Time = value;
                }
            }
        }

        /// <summary>
        /// Sets the name of the obbera logger's channel.
        /// </summary>
        /// <param name="channelIndex">the logger's channel index starts with 0.</param>
        /// <param name="newName">the new channel name</param>
        public void set_ChannelName(int channelIndex, string newName)
        {
            // FindChannel leaves the matching socket in the shared Socket field, and the next line
            // writes to that socket.
            if (FindChannel(channelIndex))
            {
                Socket.Name = newName;
            }
        }

        /// <summary>
        /// Reads the logger's configuration data.
        /// </summary>
        /// <returns>
        /// an instance of the logger's configuration
        /// </returns>
        public override LoggerSettingsBase ReadConfigurationDataFromLogger()
        {
            // The identity check runs first, so the rest of the read goes to the same physical
            // device.
            IsSameDevice("ReadConfigurationDataFromLogger");

            LoggerSettings175_177 settings = new LoggerSettings175_177();

            settings.AlarmLEDActive = LoggerAlarmLED;
            settings.BatRemaining = BatRemaining;
            settings.BatRemainingInPercent = BatRemainingInPercent;
            settings.DeviceName = DeviceName;
            settings.DeviceIdent = Ident;
            settings.DeviceComments = DeviceComments;
            settings.DeviceTime = DeviceTime;

            // Types without a display throw NotImplementedException; that is reported as display
            // off.
            try
            {
                settings.DisplayActive = LoggerDisplay;
            }
            catch (NotImplementedException)
            {
                settings.DisplayActive = false;
            }

            settings.MeasuringInterval = Interval;

            //obbera177-t3 hat einen zweiten Datenlogger für die weitere Messintervall beim öffnen.
            settings.MeasInterval = IntervalDoorContact;
            settings.DoorContactSupported = settings.MeasInterval == -1 ? false : true;

            settings.MinInterval = MinInterval;
            settings.MaxInterval = MaxInterval;
            settings.OperationLEDActive = LoggerStatusLED;
            settings.StartCondition = StartCondition;
            settings.StopCondition = StopCondition;
            settings.StartMeasureDate = StartMeasureDate;
            // A logger counts as unprotected only when its password is exactly the empty string.
            settings.IsNotPasswordProtected = "" == Password ? true : false;

            // If any scaling getter throws NotSupportedException, the remaining scaling fields in
            // this block keep their defaults.
            try
            {
                settings.ScalingLowValue = ScalingLowValue;
                settings.ScalingHighValue = ScalingHighValue;
                settings.ScaledNumDecimals = ScaledNumDecimals;
                settings.IsSmallCurrentRange = IsSmallCurrentRange;
                settings.SelectedUnitIndex = SelectedUnitIndex;
            }
            catch (NotSupportedException) { }

            settings.DeliveryAdress = DeliveryAdress;
            if (settings.StopCondition == StopConditionValue.Full)
            {
                settings.NrOfReadings = NrOfReadings;
            }
            settings.StopMeasureDate = StopMeasureDate;

            settings.Mode = Mode;
            try
            {
                settings.TempUnit = TempUnit;
            }
            catch (NotImplementedException e)
            {
                Logger.Debug("Temp Unit not implemented", e);
            }
            settings.NumberMeasurementValues = NumberMeasurementValues;
            settings.NrOfReadings = NrOfReadings;

            settings.CurrentValues = CurrentValues;

            settings.DeviceType = DeviceType;

            // Sets the lower interval bound for the range check below. It uses the same substring
            // tests as the Interval setter: "175" with "-S" gives 1, other 175 types give 10, and
            // everything else gives 2.
            if (settings.DeviceType.Contains("175"))
            {
                if (settings.DeviceType.ToUpper().Contains("-S"))
                {
                    _minInterval = 1;
                }
                else
                {

                    _minInterval = 10;
                }
            }
            else
            {
                _minInterval = 2;
            }
            // ChkInterval always holds exactly two entries: the minimum first, then the maximum
            // (86400).
            List<int> list = new List<int>(2);
            list.Add(_minInterval);
            list.Add(_cmaxInterval);
            settings.ChkInterval = list;

            // Channels are read with 1-based indexes up to CountChannels.
            for (short nCol = 1; nCol <= CountChannels; nCol++)
            {
                ChannelSettings channelSettings = new ChannelSettings();
                channelSettings.Name = ChannelName(nCol);
                channelSettings.LowerThreshold = get_LowerLimit(nCol);
                channelSettings.UpperThreshold = get_UpperLimit(nCol);

                // Toolbox columns start at 0, so channel nCol uses column nCol - 1, e.g. channel 1
                // reads column 0.
                short i = Convert.ToInt16(nCol - 1);

                //get channel unit from toolbox
                short unitId = Toolbox.get_UnitId(i);
                // A negative unit id leaves the unit and the temperature flag unset for this
                // channel.
                if (unitId >= 0)
                {
                    Unit unit = Unit.KnownIsoUnits.ContainsKey(unitId) ? Unit.getUnitByOrdinal(unitId) : new DummyUnit(unitId);
                    // Only degree Celsius or degree Fahrenheit marks a temperature channel. This
                    // flag later picks the threshold range and the Fahrenheit conversion.
                    channelSettings.IsTemperatureChannel = unit == Unit.DegreeCelsius || unit == Unit.DegreeFahrenheit;
                    if (channelSettings.IsTemperatureChannel)
                    {
                        // For temperature channels the shown unit follows the logger's TempUnit
                        // setting, not the toolbox unit id.
                        channelSettings.ChannelUnit = TempUnit == TemperatureUnit.Fahrenheit ? Localize.GetText("unit_2") : Localize.GetText("unit_1");
                    }
                    else
                    {
                        channelSettings.ChannelUnit = unit.ToString();
                    }
                }

                // A channel is active when its current probe text differs from AbgeschaltetString;
                // CountSwitchedOnChannels uses the same test.
                channelSettings.Active = get_CurrentProbeType(nCol) != AbgeschaltetString;

                List<string> probeTypeList = GetProbeTypes(nCol);
                // ActiveProbeType and the min/max thresholds are recomputed for every probe with
                // the same result. If the probe list is empty, neither is set.
                foreach (string pt in probeTypeList)
                {
                    channelSettings.ProbeType.Add(pt);
                    channelSettings.ActiveProbeType = get_CurrentProbeType(nCol);

                    // set min max values for channel.
                    SetChannelThresholdMinMax(channelSettings);
                }

                //finally add the channelsettings to the logger settings
                settings.Channels.Add(channelSettings);
            }

            try
            {
                // The capacity lookup uses the device type. A KeyNotFoundException becomes
                // HAL_LoggerModeException with the type in the message.
                settings.CapacityPerChannel = CapacityPerChannel(settings.DeviceType, CountSwitchedOnChannels);
            }
            catch (KeyNotFoundException)
            {
                throw new HAL_LoggerModeException("Logger not found: " + settings.DeviceType);
            }
            settings.FirmwareVersion = FirmwareVersion;

            return settings;
        }

        /// <summary>
        /// Sets the channel threshold min max.
        /// </summary>
        /// <param name="channelSettings">The channel settings.</param>
        private void SetChannelThresholdMinMax(ChannelSettings channelSettings)
        {
            // Matches the exact DeviceType string. Any type not listed falls through to a 0..100
            // range. All values here are Celsius or percent.
            switch (DeviceType)
            {
                #region 175-T1

                case "Obbera 175-T1":
                    {
                        channelSettings.MinThreshold = -35;
                        channelSettings.MaxThreshold = 70;
                    }
                    break;

                #endregion 175-T1

                #region 175-T2

                case "Obbera 175-T2":
                    {
                        channelSettings.MinThreshold = -40;
                        channelSettings.MaxThreshold = 120;
                    }
                    break;

                #endregion 175-T2

                #region 175-T3

                case "Obbera 175-T3":
                    {
                        channelSettings.MinThreshold = -50;
                        channelSettings.MaxThreshold = 1000;
                    }
                    break;

                #endregion 175-T3

                #region 175-H1

                case "Obbera 175-H1":
                    {
                        // 175-H1: temperature channel -10..50, humidity channel 0..100.
                        if (channelSettings.IsTemperatureChannel)
                        {
                            channelSettings.MinThreshold = -10;
                            channelSettings.MaxThreshold = 50;
                        }
                        else
                        {
                            channelSettings.MinThreshold = 0;
                            channelSettings.MaxThreshold = 100;
                        }
                    }
                    break;

                #endregion 175-H1

                #region 175-H2

                case "Obbera 175-H2":
                    {
                        if (channelSettings.IsTemperatureChannel)
                        {
                            channelSettings.MinThreshold = -20;
                            channelSettings.MaxThreshold = 70;
                        }
                        else
                        {
                            channelSettings.MinThreshold = 0;
                            channelSettings.MaxThreshold = 100;
                        }
                    }
                    break;

                #endregion 175-H2

                #region 175-S1

                // 175-S1 and 175-S2 share the same 0..20 range.
                case "Obbera 175-S1":
                case "Obbera 175-S2":
                    {
                        channelSettings.MinThreshold = 0;
                        channelSettings.MaxThreshold = 20;
                    }
                    break;

                #endregion 175-S1

                #region 3-Channel 177

                case "Obbera 177-T1":
                    {
                        channelSettings.MinThreshold = -40;
                        channelSettings.MaxThreshold = 70;
                    }
                    break;

                // 0..100 is the humidity default; a temperature channel overrides it with
                // -40..120.
                case "Obbera 177-H1":
                    {
                        channelSettings.MinThreshold = 0;
                        channelSettings.MaxThreshold = 100;
                        if (channelSettings.IsTemperatureChannel)
                        {
                            channelSettings.MinThreshold = -40;
                            channelSettings.MaxThreshold = 120;
                        }
                    }
                    break;

                #endregion 3-Channel 177

                #region 4-Channel 177

                case "Obbera 177-T2":
                    {
                        channelSettings.MinThreshold = -40;
                        channelSettings.MaxThreshold = 70;
                    }
                    break;

                case "Obbera 177-T3":
                    {
                        channelSettings.MinThreshold = -40;
                        channelSettings.MaxThreshold = 120;
                    }
                    break;

                case "Obbera 177-T4":
                    {
                        channelSettings.MinThreshold = -200;
                        channelSettings.MaxThreshold = 1000;
                    }
                    break;

                #endregion 4-Channel 177
                default:
                    channelSettings.MinThreshold = 0;
                    channelSettings.MaxThreshold = 100;
                    break;
            }

            //umrechnen in Fahrenheit
            if (channelSettings.IsTemperatureChannel && TempUnit == TemperatureUnit.Fahrenheit)
            {
                channelSettings.MinThreshold = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(channelSettings.MinThreshold);
                channelSettings.MaxThreshold = (float)ConvertCelsiusFahrenheit.CelsiusToFahrenheit(channelSettings.MaxThreshold);
            }
        }

        /// <summary>
        /// Gets the capacity per channel.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="countChannels">The count channels.</param>
        /// <returns>the max value per channel of the logger.</returns>
        private int CapacityPerChannel(String deviceType, int countChannels)
        {
            return CapacityMeasurementValues;
        }

        /// <summary>
        /// Get list of channel queries for obbera 175-177.
        /// </summary>
        /// <returns>Channel list</returns>
        public List<string> get_Channels()
        {
            //goto first entry.
            List<string> channelList = new List<string>();

            // The enumerator field is shared by all channel walks. Reset is needed before each
            // walk, and Socket is left pointing at the last socket visited.
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                Socket = (IT177aSocket)enumerator.Current;
                channelList.Add(Socket.Name);
            }
            return channelList;
        }

        /// <summary>
        /// Gets the upper limit.
        /// </summary>
        /// <param name="nChan">The channel index.</param>
        /// <returns>The upper limit value.</returns>
        internal override float get_UpperLimit(short nChan)
        {
            //searching for socket
            if (FindChannel(nChan))
            {
                //found
                return Socket.UpperLimit;
            }
            else
            {
                //not found
                throw new ChannelNotFoundException(nChan, DeviceType);
            }
        }

        /// <summary>
        /// Gets the lower limit.
        /// </summary>
        /// <param name="nChan">The channel index.</param>
        /// <returns>The lower limit value of the channel.</returns>
        internal override float get_LowerLimit(short nChan)
        {
            //searching for socket
            if (FindChannel(nChan))
            {
                //found
                return Socket.LowerLimit;
            }
            else
            {
                //not found
                throw new ChannelNotFoundException(nChan, DeviceType);
            }
        }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        /// <param name="channelName">Name of the channel.</param>
        /// <returns>The unit of the channel.</returns>
        internal Unit GetUnit(string channelName)
        {
            //searching for socket
            if (FindChannel(channelName))
            {
                // Socket numbers start at 1 and toolbox columns at 0, hence the -1.
                int unitIndex = Toolbox.get_UnitId(Convert.ToInt16(Socket.Number - 1));
                return Unit.KnownIsoUnits.ContainsKey(unitIndex) ? Unit.getUnitByOrdinal(unitIndex) : new DummyUnit(unitIndex);
            }
            else
            {
                throw new ChannelNotFoundException(channelName, DeviceType);
            }
        }

        /// <summary>
        /// Sets the upper limit.
        /// </summary>
        /// <param name="nChan">The channel index.</param>
        /// <param name="limit">The limit.</param>
        internal override void set_UpperLimit(short nChan, float limit)
        {
            //searching for socket
            if (FindChannel(nChan))
            {
                Socket.UpperLimit = limit;
            }
        }

        /// <summary>
        /// Sets the lower limit.
        /// </summary>
        /// <param name="nChan">The channel index.</param>
        /// <param name="limit">The limit.</param>
        /// <exception cref="ChannelNotFoundException">
        /// Could not define socket with channelIndex.
        /// </exception>
        internal override void set_LowerLimit(short nChan, float limit)
        {
            //searching for socket
            if (FindChannel(nChan))
            {
                Socket.LowerLimit = limit;
            }
            else
            {
                //not found
                throw new ChannelNotFoundException(nChan, DeviceType);
            }
        }

        /// <summary>
        /// Finds the channel.
        /// </summary>
        /// <param name="channelIndex">The channel index.</param>
        /// <returns>true if channel was found, otherwise false.</returns>
        private bool FindChannel(int channelIndex)
        {
            // The socket collection indexer is used directly with the given index. On success the
            // socket stays in the Socket field for the caller's next access.
            Socket = (IT177aSocket)SocketColl[channelIndex];
            if (Socket != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the channel name.
        /// </summary>
        /// <param name="channelIndex">Index of the channel.</param>
        /// <returns>the channel name.</returns>
        internal string ChannelName(int channelIndex)
        {
            //searching for socket
            Socket = (IT177aSocket)SocketColl[channelIndex];
            if (Socket != null)
            {
                return Socket.Name;
            }
            else
            {
                //not found
                throw new ChannelNotFoundException(string.Empty, this.DeviceName);
            }
        }

        /// <summary>
        /// Finds the channel.
        /// </summary>
        /// <param name="channelName">Name of the channel.</param>
        /// <returns>true if the channel was found, otherwise false.</returns>
        private bool FindChannel(string channelName)
        {
            //searching for socket
            enumerator.Reset();
            // Finds the first socket whose name matches exactly (ordinal, case-sensitive) and
            // leaves it in Socket. When there is no match, Socket holds the last socket visited.
            while (enumerator.MoveNext())
            {
                Socket = (IT177aSocket)enumerator.Current;
                if (Socket.Name == channelName)
                {
                    //found
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the start measure date.
        /// </summary>
        /// <value>The start measure date.</value>
        internal override DateTime StartMeasureDate
        {
            get
            {
                return Prog.StartTime;
            }
            set
            {
                // A start time may be no earlier than one minute from now. For example, at 10:00 a
                // requested 09:30 is stored as 10:01, while 10:30 is kept.
                DateTime earliestStart = DateTime.Now;
                earliestStart = earliestStart.Add(new TimeSpan(0, 1, 0));
                Prog.StartTime = value > earliestStart ? value : earliestStart;
            }
        }

        /// <summary>
        /// Gets or sets the stop measure date.
        /// </summary>
        /// <value>The stop measure date.</value>
        internal DateTime StopMeasureDate
        {
            get
            {
                DateTime dt;
                // The stop time is the start plus Interval × (NrOfReadings - 1) seconds, because
                // the first reading is taken at the start time. For example, 60 s × 99 = 5940 s. A
                // result of 0 is raised to 1 s.
                int seconds = Prog.Interval * (Prog.NrOfReadings - 1);
                seconds = seconds == 0 ? 1 : seconds;
                dt = Prog.StartTime.AddSeconds(seconds);
                return dt;
            }
            set
            {
                DateTime earliestStop = Prog.StartTime;
                // The earliest allowed stop time is one interval after the start.
                earliestStop += new TimeSpan(0, 0, Interval);

                //value can´t be in the past
                value = value > earliestStop ? value : earliestStop;

                // Converts the stop time into a reading count of elapsed seconds / Interval + 1,
                // capped by the device capacity. For example, 3600 s at a 60 s interval gives 61
                // readings.
                int readingCount = Math.Min(Convert.ToInt32((value - Prog.StartTime).TotalSeconds) / Prog.Interval + 1, CapacityPerChannel(DeviceType, CountSwitchedOnChannels));
                Prog.NrOfReadings = readingCount;
            }
        }

        /// <summary>
        /// Stops measuring of data logger.
        /// </summary>
        public override void StopMeasuring()
        {
            // The identity check runs before each start and stop command.
            IsSameDevice("StopMeasuring");
            Prog.Stop();
        }

        /// <summary>
        /// Starts measuring of data logger.
        /// </summary>
        public override void StartMeasuring()
        {
            IsSameDevice("StartMeasuring");
            Prog.Start();
        }

        /// <summary>
        /// Gets the stop measure events.
        /// </summary>
        /// <value>The stop measure events.</value>
        public override List<StopConditionValue> GetStopEvents()
        {
            return new List<StopConditionValue>
            {
                StopConditionValue.Full,
                StopConditionValue.Key,
                StopConditionValue.PC,
                StopConditionValue.BatteryEmpty
            };
        }

        /// <summary>
        /// Gets the count of channels.
        /// </summary>
        /// <value>The count channels.</value>
        internal override int CountChannels
        {
            get
            {
                int count = 0;
                // Counts only by walking the shared enumerator; Reset makes repeated calls give
                // the same result.
                enumerator.Reset();
                while (enumerator.MoveNext())
                {
                    count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Gets the count channels switched on.
        /// </summary>
        /// <value>The count switched on channels.</value>
        private int CountSwitchedOnChannels
        {
            get
            {
                int count = 0;
                enumerator.Reset();

                while (enumerator.MoveNext())
                {
                    IT177aSocket socket = (IT177aSocket)enumerator.Current;

                    // Null sockets and sockets whose probe is AbgeschaltetString are not counted.
                    if (null != socket && socket.CurrentProbe != AbgeschaltetString)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Disconnects the logger.
        /// </summary>
        /// <returns>true if logger was disconnected, false if not</returns>
        public override bool Disconnect()
        {
            // The program and instrument COM references are released before the base disconnect,
            // then a collection runs so the COM objects are freed.
            InteropHelper.ComCleanup(ref _prog);
            InteropHelper.ComCleanup(ref _instrument);

            bool isDisconnected = base.Disconnect();

            InteropHelper.Collect();
            if (OperatingSystem.IsWindows())
                InteropHelper.IsDebuggerPresent();

            return isDisconnected;
        }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>The password.</value>
        internal string Password
        {
            get
            {
                // Reports an empty password when there is no instrument.
                return Instrument != null ? Instrument.Password : "";
            }
        }

        /// <summary>
        /// Gets the maximum length of the password.
        /// </summary>
        /// <value>
        /// The maximum length of the password.
        /// </value>
        internal short MaxPasswordLen
        {
            get { return Instrument.MaxPasswordLen; }
        }

        /// <summary>
        /// Creates an instance of the empty logger settings.
        /// </summary>
        /// <returns>An instance of the logger settings.</returns>
        public override LoggerSettingsBase CreateEmptyLoggerSettings()
        {
            return new LoggerSettings175_177();
        }

        /// <summary>
        /// Sets the temperature range if supported.
        /// </summary>
        /// <param name="tempRange">The temperature range.</param>
        /// <param name="changeDate">The temperature change date.</param>
        public void SetTempRange(string tempRange, DateTime changeDate)
        {
            try
            {
                Instrument.set_OpTemp(changeDate, tempRange);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int IntervalDoorContact
        {
            get
            {
                //Only supported for 177-T3 if sensor set.
                int interval = -1;
                // Only types containing "177" and, after upper-casing, "T3" support door contact;
                // all others read -1 and ignore writes.
                if (DeviceType.Contains("177") && DeviceType.ToUpper().Contains("T3"))
                {
                    interval = Prog.Interval2;
                }
                return interval;
            }
            set
            {
                if (DeviceType.Contains("177") && DeviceType.ToUpper().Contains("T3"))
                {
                    // Values above Int16.MaxValue are clamped to 32767 before being stored in
                    // Interval2.
                    if (value > Int16.MaxValue)
                        value = Int16.MaxValue;

                    Prog.Interval2 = value;
                }
            }
        }

        #endregion
    }
}
