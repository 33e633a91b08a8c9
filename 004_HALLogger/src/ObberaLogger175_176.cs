/*
 * Adapts one obbera 175 or 176 logger, reached through a COM instrument object opened by USB
 * serial number, to the ObberaLogger model. Connect opens the instrument and caches its program,
 * configuration, socket and formula collections plus two enumerators, and the properties then read
 * or write those objects directly, mapping device codes and units to model values.
 * ReadConfigurationDataFromLogger gathers them into a LoggerSettings175_176 with one
 * ChannelSettings per socket, and StoreConfigurationDataToLogger writes such an object back by
 * channel position before saving the program. The channel and formula helpers use the Socket and
 * _formula fields as a shared cursor, so a Find call must come right before the access that uses
 * it. Behavior that differs between device models is chosen by matching the exact DeviceType
 * string.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.InteropServices;
using Tcddka;
using SydaTia;
using Obbera.Model;
using T17CALib;

namespace HAL_Logger
{
    public class ObberaLogger175_176 : ObberaLogger, IObberaLogger175_176
    {
        /// <summary>
        /// Upper bound in seconds for the measuring interval. The Interval setter clamps to it and
        /// MaxInterval reports it, so a requested 100000 is stored as 86400.
        /// </summary>
        private const int _cmaxInterval = 24*60*60; // 24 h

        /// <summary>
        /// Maps a DeviceType string to a reading count, e.g. "obbera 175 T1 2010" -&gt; 7811. The
        /// keys are the same strings DeviceType returns, so the " 2010" suffix that DeviceType adds
        /// to 175 names must stay part of the key.
        /// </summary>
        public IDictionary<string, int> _dictCapacities;
        /// <summary>
        /// COM objects cached by Connect. They stay null until Connect has run, so the members that
        /// dereference Prog, Conf or Instrument without a null check throw before that.
        /// </summary>
        IT17cacfg _conf;
        It17caprg _prog;
        IT17caSocketCollection _socketColl;
        IT17caFormulaCollection _formulaCollection;
        IT17caFormula _formula;
        /// <summary>
        /// Created once in Connect and rewound with Reset by each scan. CountChannels,
        /// CountSwitchedOnChannels, get_Channels and FindChannel(string) therefore share one
        /// position, and a scan started inside another scan restarts it.
        /// </summary>
        System.Collections.IEnumerator _socketEnumerator;
        System.Collections.IEnumerator _formulaEnumerator;
        /// <summary>
        /// Cursor set by FindChannel, ChannelName and get_CurrentProbeType. The limit and probe
        /// accessors that follow a successful FindChannel act on whichever socket it currently
        /// holds.
        /// </summary>
        IT17caSocket _socket;
        It17caimp _instrument;

        #region Formula & Channel Properties

        IT17cacfg Conf
        {
            get { return _conf; }
            set { _conf = value; }
        }

        It17caprg Prog
        {
            get { return _prog; }
            set { _prog = value; }
        }

        IT17caSocketCollection SocketColl
        {
            get { return _socketColl; }
            set { _socketColl = value; }
        }

        IT17caSocket Socket
        {
            get { return _socket; }
            set { _socket = value; }
        }

        It17caimp Instrument
        {
            get { return _instrument; }
            set { _instrument = value; }
        }

        /// <summary>
        /// Passes straight through to the program object with no clamping, unlike the
        /// StopMeasureDate setter, which caps the count at memory size.
        /// </summary>
        internal override int NrOfReadings
        {
            get { return Prog.NrOfReadings; }
            set { Prog.NrOfReadings = value; }
        }

        internal override TemperatureUnit TempUnit
        {
            get
            {
                // Only the Celsius ordinal reads as Celsius. Any other stored ordinal, not just
                // the Fahrenheit one, reads as Fahrenheit.
                if (Conf.TempUnit == Unit.DegreeCelsius.Ordinal)
                    return TemperatureUnit.Celsius;
                return TemperatureUnit.Fahrenheit;
            }
            set
            {
                if (value == TemperatureUnit.Celsius)
                    Conf.TempUnit = (short)Unit.DegreeCelsius.Ordinal;
                else
                    Conf.TempUnit = (short)Unit.DegreeFahrenheit.Ordinal;
            }
        }

        string LocalizedTempUnit
        {
            get
            {
                // The resource key is built from the integer value of TemperatureUnit, so
                // localized unit names must be keyed by that numbering.
                // ReadConfigurationDataFromLogger uses the same "unit_" scheme with the humidity
                // and pressure ordinals.
                string unitKey = "unit_" + (int)TempUnit;
                return Localize.GetText(unitKey);
            }
        }

        internal int HumUnit
        {
            get
            {
                // The configuration stores only the Celsius dew point. When the temperature unit
                // is Fahrenheit, the Fahrenheit dew point ordinal is reported instead, so the
                // reported dew point unit follows the temperature unit.
                if ((Conf.HumUnit == Unit.DewPointC.Ordinal) && (Conf.TempUnit == Unit.DegreeFahrenheit.Ordinal))
                    return Unit.DewPointF.Ordinal;

                return Conf.HumUnit;

            }
            set
            {
                // Mirror of the getter: a Fahrenheit dew point is stored as the Celsius dew point,
                // and the getter renders it back while the temperature unit is Fahrenheit. Any
                // other value is narrowed with Convert.ToInt16, which throws OverflowException
                // outside -32768..32767.
                if (value == Unit.DewPointF.Ordinal)
                    Conf.HumUnit = (short)Unit.DewPointC.Ordinal;
                else
                    Conf.HumUnit = Convert.ToInt16(value);
            }
        }

        internal int PresUnit
        {
            get { return Conf.PresUnit; }
            // Narrowed with Convert.ToInt16, so an ordinal outside the short range throws
            // OverflowException instead of being stored.
            set { Conf.PresUnit = Convert.ToInt16(value); }
        }

        internal override int Interval
        {
            get { return Prog.Interval; }
            set
            {
                // The lower clamp depends on the connected type: a 175 needs at least 10 s and any
                // other type at least 1 s, while every type is capped at 24 h. For example, 5
                // becomes 10 on a 175, 0 becomes 1 on a 176, and 90000 becomes 86400 on either.
                // Without an instrument, DeviceType is empty and the non-175 floor applies.
                int interval = value;

                if (DeviceType.Contains("175"))
                {
                    if (interval <= 9)
                        interval = 10;
                }
                else
                {
                    if (interval < 1)
                        interval = 1;
                }
                if (interval > _cmaxInterval)
                    interval = _cmaxInterval;
                Prog.Interval = interval;
            }
        }

        /// <summary>
        /// Reported by MinInterval. It starts at 1 and only ReadConfigurationDataFromLogger changes
        /// it, to 10 for 175 types and 1 otherwise, so it reflects the last configuration read.
        /// </summary>
        private int _minInterval = 1;
        internal override int MinInterval
        {
            get { return _minInterval; }
        }

        internal override int MaxInterval
        {
            get { return _cmaxInterval; }
        }
        public DisplayActiveTriState LoggerDisplay
        {
            get
            {
                // Three device settings map to three model states, and any other device value
                // reads as Off. The setter writes nothing for a model value outside its three
                // cases, so the previous device setting stays.
                switch (Conf.Display)
                {
                    case _T17caDisplaySetting.T17_CA_DISPLAY_ALWAYS_ON:
                        return DisplayActiveTriState.On;
                    case _T17caDisplaySetting.T17_CA_DISPLAY_OFF:
                        return DisplayActiveTriState.Off;
                    case _T17caDisplaySetting.T17_CA_DISPLAY_ON:
                        return DisplayActiveTriState.On5Sec;
                }
                return DisplayActiveTriState.Off;
            }
            set
            {
                switch (value)
                {
                    case DisplayActiveTriState.Off:
                        Conf.Display = _T17caDisplaySetting.T17_CA_DISPLAY_OFF;
                        break;
                    case DisplayActiveTriState.On5Sec:
                        Conf.Display = _T17caDisplaySetting.T17_CA_DISPLAY_ON;
                        break;
                    case DisplayActiveTriState.On:
                        Conf.Display = _T17caDisplaySetting.T17_CA_DISPLAY_ALWAYS_ON;
                        break;
                }
            }
        }

        internal bool LoggerAlarmLED
        {
            get
            {
                // Not supported by T17
                return (true);
            }
            set
            {
                // Not supported here
            }
        }

        internal bool LoggerStatusLED
        {
            get
            {
                // Not supported by T17
                return (true);
            }
            set
            {
                // Not supported here
            }
        }
        /// <summary>
        /// Gets the count of measurement values that are already stored in the logger.
        /// </summary>
        internal int NumberMeasurementValues
        {
            get
            {
                // Clamps the instrument's stored count into 0..CapacityPerChannel. A negative
                // count gives 0, and with MemMax 48768 a count of 50000 gives 48768. Returns 0
                // when not connected.
                if (_instrument == null) return 0;
                if (_instrument.ActMemCount < 0) return 0;
                return (_instrument.ActMemCount <= CapacityPerChannel) ? _instrument.ActMemCount : CapacityPerChannel;
            }
        }

        /// <summary>
        /// Gets the count of measurement values up to that the logger can store.
        /// </summary>
        internal int CapacityMeasurementValues
        {
            get
            {
                // Capacity here is the programmed reading count, not the memory size that
                // CapacityPerChannel reads from the instrument.
                return Prog.NrOfReadings;
            }
        }

        internal override StartConditionValue StartCondition
        {
            get
            {
                // Both directions go through the private GetStartConditionValue overloads below,
                // and the compiler picks the overload by argument type.
                return GetStartConditionValue(Prog.StartCondition);
            }
            set { Prog.StartCondition = GetStartConditionValue(value); }
        }

        /// <summary>
        /// Device-to-model mapping of the start condition. Any code not listed, including
        /// T17_COND_START_DIREKT, reads as PC.
        /// </summary>
        private StartConditionValue GetStartConditionValue(_TStartCond startCondition)
        {
            switch (startCondition)
            {
                case _TStartCond.T17_COND_START_TIME:
                    return StartConditionValue.DateTime;
                case _TStartCond.T17_COND_START_EXTERN:
                    return StartConditionValue.Formula;
                case _TStartCond.T17_COND_START_FREE:
                    return StartConditionValue.Key;
                default: return StartConditionValue.PC;
            }
        }
        /// <summary>
        /// Model-to-device mapping. PC and any unlisted value are written as
        /// T17_COND_START_DIREKT, so PC survives a round trip.
        /// </summary>
        private _TStartCond GetStartConditionValue(StartConditionValue value)
        {
            switch (value)
            {
                case StartConditionValue.Formula:
                    return _TStartCond.T17_COND_START_EXTERN;
                case StartConditionValue.DateTime:
                    return _TStartCond.T17_COND_START_TIME;
                case StartConditionValue.Key:
                    return _TStartCond.T17_COND_START_FREE;
                default: return _TStartCond.T17_COND_START_DIREKT;
            }
        }

        internal override StopConditionValue StopCondition
        {
            get
            {
                // ActivateMeasureMode 1 overrides Prog.StopCondition on read, so MeasureMode is stored
                // only in the instrument flag and never in Prog.
                if (Instrument.ActivateMeasureMode == 1) //Measinact
                    return StopConditionValue.MeasureMode;
                return GetStopConditionValue(Prog.StopCondition);
            }
            set
            {
                // Choosing MeasureMode leaves Prog.StopCondition untouched. Any other choice writes the
                // stop condition and clears the flag, otherwise the getter would keep reporting
                // MeasureMode.
                if (value == StopConditionValue.MeasureMode)
                    Instrument.ActivateMeasureMode = 1;
                else
                {
                    Prog.StopCondition = GetStopConditionValue(value);
                    Instrument.ActivateMeasureMode = 0;
                }
            }
        }

        /// <summary>
        /// Key and NrOfReadings are both written as T17_COND_STOP_PASSED, and anything else
        /// as Full. Written Key therefore reads back as NrOfReadings, since only
        /// T17_COND_STOP_FREE maps to Key.
        /// </summary>
        private _TStopCond GetStopConditionValue(StopConditionValue value)
        {
            switch (value)
            {
                case StopConditionValue.DataMissing:
                    return _TStopCond.T17_COND_STOP_DATA_MISSING;
                case StopConditionValue.NrOfReadings:
                case StopConditionValue.Key:
                    return _TStopCond.T17_COND_STOP_PASSED;
                default:
                    return _TStopCond.T17_COND_STOP_MEMORY_FULL;
            }
        }

        /// <summary>
        /// Device-to-model mapping: T17_COND_STOP_MEMORY_FULL and any code not listed read as Full.
        /// </summary>
        private StopConditionValue GetStopConditionValue(_TStopCond stopCondition)
        {
            switch (stopCondition)
            {
                case _TStopCond.T17_COND_STOP_FREE:
                    return StopConditionValue.Key;
                case _TStopCond.T17_COND_STOP_DATA_MISSING:
                    return StopConditionValue.DataMissing;
                case _TStopCond.T17_COND_STOP_PASSED:
                    return StopConditionValue.NrOfReadings;
                default:
                    return StopConditionValue.Full;

            }

        }
        #endregion

        #region IObberaLogger Members

        internal override string LoggerFamilyDisplayName
        {
            get { return "obbera175-176-2010"; }
        }

        public override LoggerMode Mode
        {
            get
            {
                // Starts as UNKNOWN and stays so when not connected or when the device reports a
                // mode not listed. PROG_ACTIVE and CADESTORED both map to WAIT, so WAIT alone does
                // not tell the two apart.
                LoggerMode mode = LoggerMode.UNKNOWN;
                if (Instrument != null)
                {
                    switch (Instrument.Mode)
                    {
                        case _T17cMode.T17_MODE_RUN_ACTIVE:  //ACTIVE == RUNNING = IsLogging
                            mode = LoggerMode.RECORD; break;
                        case _T17cMode.T17_MODE_NO_BATTERIE: //NO_BATTERIE == MISS_BAT = IsMissingBattery
                            mode = LoggerMode.LOW_BATTERY; break;
                        case _T17cMode.T17_MODE_PROG_ACTIVE: //PROG_ACTIVE == READY = IsReady
                            mode = LoggerMode.WAIT; break;
                        case _T17cMode.T17_MODE_DATA_STORED: //DATA_STORED == RESULTS = IsContainingData(=~HasData)
                            mode = LoggerMode.END; break;
                        case _T17cMode.T17_MODE_CADESTORED: //CADESTORED == CADENZA = IsWaitingForFirstMeasurement
                            mode = LoggerMode.WAIT; break;
                        default: break;
                    }
                }
                return (mode);
            }
        }

        public bool BatIsChanged()
        {
            // With no alternative battery types, the changed flag is not consulted and the result
            // is false. Otherwise any nonzero flag counts as changed.
            if (Instrument.NumAltBatTypes == 0)
                return false;
            else
                return (Instrument.BatIsChanged != 0);
        }

        public List<string> TempRanges()
        {
            // Returns the instrument's alternative battery type strings in index order
            // 0..NumAltBatTypes-1, or an empty list when there are none. SetTempRange writes a
            // chosen string to the instrument's BatType.
            List<string> result = new List<string>();
            for (short i = 0; i < Instrument.NumAltBatTypes; i++)
                result.Add(Instrument.get_AltBatType(i));

            return result;
        }


        internal IList<ISettingsMeasurand> CurrentValues
        {
            get
            {
                // Builds one measurand per toolbox column, each stamped with the local time of
                // this call. Returns an empty list when Toolbox is null.
                IList<ISettingsMeasurand> val = new List<ISettingsMeasurand>();
                if (Toolbox != null)
                {
                    for (short i = 0; i < Toolbox.NumCols; i++)
                    {
                        string name = Toolbox.get_LongName(i);
                        short unitId = Toolbox.get_UnitId(i);
                        Unit unit = Unit.getUnitByOrdinal(unitId);
                        ISettingsChannel chan = new SettingsChannel(name, typeof(double), unit, false, 0.0, 0.0);
                        // Precision is the negated decimal count, so a column with 2 decimals gets
                        // -2.
                        chan.Precision = Toolbox.get_NumDecimals(i) * -1;
                        // A non-numeric column yields NaN instead of being skipped, so the list
                        // keeps one entry per column and positions line up with toolbox indices.
                        object value = (Toolbox.get_IsNonNumeric(i) == true) ? new ObberaDouble(double.NaN) : new ObberaDouble(Toolbox.get_Val(i));
                        val.Add(new Measurand(DateTime.Now, value, chan));
                    }
                }
                return val;
            }
        }

        protected override string FirmwareVersion
        {
            get { return Instrument.VerFw; }
        }
        #endregion

        enum TypeCode : int
        {
            TC_I_20MA = 0x53,
            TC_U_1V = 0x54,
            TC_U_10V = 0x55,
        }

        #region local core methods read and write

        public ObberaLogger175_176()
            : base()
        {
            // Keys must match DeviceType output exactly: 175 names carry the " 2010" suffix and
            // 176 names do not. Dictionary.Add throws ArgumentException on a duplicate key, so
            // each type may appear only once.
            _dictCapacities = new Dictionary<string, int>();
            _dictCapacities.Add("obbera 175 T1 2010", 7811);
            _dictCapacities.Add("obbera 175 T2 2010", 14000);
            _dictCapacities.Add("obbera 175 T3 2010", 14000);
            _dictCapacities.Add("obbera 175 H1 2010", 3700);
            _dictCapacities.Add("obbera 175 H2 2010", 16002);
            _dictCapacities.Add("obbera 175 S1 2010", 16003);
            _dictCapacities.Add("obbera 175 S2 2010", 16003);
            _dictCapacities.Add("obbera 176 T1", 48768);
            _dictCapacities.Add("obbera 176 T2", 48768);
            _dictCapacities.Add("obbera 176 T3", 48768);
            _dictCapacities.Add("obbera 176 T4", 48768);
            _dictCapacities.Add("obbera 176 H1", 48766);
            _dictCapacities.Add("obbera 176 P1", 48766);
        }

        System.Collections.IEnumerator getDescCol(DescCollection descCollection)
        {
            System.Collections.IEnumerator enumerator = null;
            try
            {
                // The as operator yields null when _NewEnum is not an IEnumerator, so the caller
                // must handle a null result.
                enumerator = descCollection._NewEnum as System.Collections.IEnumerator;
            }
            catch (System.InvalidCastException)
            {
            }
            return enumerator;
        }

        System.Collections.IEnumerator EnumeratorProtCol(ProtocolCollection protocolCollection)
        {
            System.Collections.IEnumerator enumerator = null;
            try
            {
                // Returns null when the collection's _NewEnum is not an IEnumerator, the same
                // contract as getDescCol.
                enumerator = protocolCollection._NewEnum as System.Collections.IEnumerator;
            }
            catch (System.InvalidCastException)
            {
                Logger.Info("no protocols available");
            }
            return enumerator;
        }

        #endregion // LogCore members

        #region Properties of local device
        internal int GetNumberOfChannels()
        {
            // Column count of the toolbox, or 0 when there is none. CountChannels counts sockets
            // instead, and the two can differ.
            if (Toolbox != null)
                return Toolbox.NumCols;
            else
                return 0;
        }


        /// <summary>
        /// "176" names are returned as reported and all others get " 2010" appended, e.g. "obbera
        /// 175 T1" becomes "obbera 175 T1 2010". Every switch on DeviceType in this class depends on
        /// that form.
        /// </summary>
        public override string DeviceType
        {
            get
            {
                if (Instrument == null) return string.Empty;
                string name = Instrument.Type;
                if (name.Contains("176"))
                    return name;
                return name + " 2010";
            }
        }

        internal override string DeviceName
        {
            get
            {
                // Returns empty and ignores writes while no program is loaded, so DeviceName and
                // DeviceComments are usable before Connect.
                if (Prog == null) return string.Empty;
                return Prog.Title;
            }
            set { if (Prog != null) Prog.Title = value; }
        }

        internal override string DeviceComments
        {
            get
            {
                if (Prog == null) return string.Empty;
                return Prog.Comments;
            }
            set { if (Prog != null) Prog.Comments = value; }
        }

        internal override int BatRemaining
        {
            get
            {
                // A COM failure while reading the battery level yields 0, the same as a missing
                // instrument, instead of an exception.
                try { if (Instrument != null) return (Instrument.BatRemaining); }
                catch (COMException) { }
                return 0;
            }
        }

        internal override int BatRemainingInPercent
        {
            // Returns the same number as BatRemaining with no scaling.
            get { return BatRemaining; }
        }

        public DateTime DeviceTime
        {
            get
            {
                if (Instrument == null) return DateTime.MinValue;
                return (DateTime.Now);
            }
            set
            {
            }
        }

        public void set_ChannelName(int channelIndex, string newName)
        {
            FindChannel(channelIndex);
        }

        #endregion //Properties of local device

        public override LoggerSettingsBase ReadConfigurationDataFromLogger()
        {//Password + channel settings
            // General settings are read first, then one ChannelSettings per socket, then capacity,
            // formula combination and firmware. Channel i pairs socket i with the unit from
            // GetChannelType(i), formula i and the type's fixed threshold table.
            IsSameDevice("ReadConfigurationDataFromLogger");
            LoggerSettings175_176 settings = new LoggerSettings175_176();

            settings.AlarmLEDActive = this.LoggerAlarmLED;
            settings.BatRemaining = this.BatRemaining;
            settings.BatRemainingInPercent = this.BatRemainingInPercent;
            settings.DeviceName = this.DeviceName;
            settings.DeviceIdent = this.Ident;
            settings.DeviceComments = this.DeviceComments;
            settings.DeviceTime = this.DeviceTime;
            settings.DisplayActiveTriState = this.LoggerDisplay;
            settings.MeasuringInterval = this.Interval;
            settings.MinInterval = this.MinInterval;
            settings.MaxInterval = this.MaxInterval;
            settings.MeasInterval = this.MeasInterval;
            settings.OperationLEDActive = this.LoggerStatusLED;
            settings.StartCondition = this.StartCondition;
            settings.StopCondition = this.StopCondition;
            settings.StartMeasureDate = this.StartMeasureDate;
            // An empty password, which is also what Password returns without an instrument, marks
            // the logger as not password protected.
            settings.IsNotPasswordProtected = (Password == string.Empty) ? true : false;
            settings.DeliveryAdress = Localize.GetText("TS_Txt_DeliveryAddress");

            if (settings.StopCondition == StopConditionValue.NrOfReadings) { settings.NrOfReadings = this.NrOfReadings; }
            else { if (settings.StopCondition == StopConditionValue.Key) { settings.StopMeasureDate = this.StopMeasureDate; } }
            settings.Mode = this.Mode;
            settings.TempUnit = this.TempUnit;
            settings.HumUnit = this.HumUnit;
            settings.PresUnit = this.PresUnit;
            settings.NumberMeasurementValues = this.NumberMeasurementValues;
            settings.NrOfReadings = this.NrOfReadings;
            settings.CurrentValues = this.CurrentValues;
            settings.DeviceType = DeviceType;

            // The interval floor is refreshed from the type here, before ChkInterval is built.
            // ChkInterval therefore holds [10, 86400] for a 175 and [1, 86400] otherwise.
            if (settings.DeviceType.Contains("175"))
            {
                _minInterval = 10;
            }
            else
            {
                _minInterval = 1;
            }
            // Feature flags are set before the channel loop because CombineChannels decides below
            // whether fixed thresholds replace the socket ranges.
            SetDeviceSpecificSettings(settings);

            List<int> interval = new List<int>(2);
            interval.Add(_minInterval);
            interval.Add(_cmaxInterval);
            settings.ChkInterval = interval;

            for (short i = 0; i < CountChannels; i++)
            {
                ChannelSettings channel = new ChannelSettings();

                // Channels are taken by position from the socket collection, the same order
                // StoreConfigurationDataToLogger uses to write them back.
                IT17caSocket socket = (IT17caSocket)SocketColl[i];
                channel.Name = socket.Name;
                channel.ActiveProbeType = socket.CurrentProbe;

                // Each alternative probe adds its range, and a range that cannot be read is
                // recorded as NaN instead of aborting the read. The index of the probe equal to
                // the current one, compared culture-invariantly and case-sensitively, is kept in
                // actProbe. If several match, the last match wins.
                short numAltProbes = socket.NumAltProbes;
                short actProbe = -1;
                for (short j = 0; j < numAltProbes; j++)
                {
                    string altProbe = socket.get_AltProbe(j);
                    double minvalue; double maxvalue;
                    try
                    {
                        minvalue = (double)socket.get_MinRange(altProbe);
                        maxvalue = (double)socket.get_MaxRange(altProbe);
                    }
                    catch
                    {
                        minvalue = Double.NaN;
                        maxvalue = Double.NaN;
                    }
                    ProbeTempRangeInfo probe = new ProbeTempRangeInfo
                    {
                        ProbeTypeName = altProbe,
                        MinValue = minvalue,
                        MaxValue = maxvalue
                    };

                    channel.ProbeTempRangeInfos.Add(probe);
                    if (channel.ActiveProbeType.Equals(altProbe, StringComparison.InvariantCulture))
                    {
                        actProbe = j;
                    }
                }
                // A single-probe socket is always active. Otherwise the channel is active only
                // when the current probe is found and is not the last alternative. With three
                // probes, index 0 or 1 is active, while index 2 or no match is inactive.
                channel.Active =
                  (numAltProbes == 1) || ((actProbe != -1) && (!(actProbe == numAltProbes - 1)));

                string currentProbe = socket.CurrentProbe; //ProbeType
                channel.LowerThreshold = (float)socket.LowerLimit;
                channel.UpperThreshold = (float)socket.UpperLimit;
                // A failed range lookup is swallowed, so this code leaves MinThreshold and
                // MaxThreshold unset for the channel.
                try
                {
                    channel.MinThreshold = (double)socket.get_MinRange(currentProbe);
                    channel.MaxThreshold = (double)socket.get_MaxRange(currentProbe);
                }
                catch
                {
                }

                // The channel kind comes from its position and the device type, not from the
                // socket. The unit text then uses the temperature, humidity or pressure ordinal,
                // and a channel that is neither temperature nor humidity gets the pressure label.
                Unit unit = GetChannelType(i);
                channel.IsHumidityChannel = unit.IsHumidityUnit;
                channel.IsTemperatureChannel = unit.IsTemperatureUnit;
                channel.IsPressureChannel = unit.IsPressureUnit;
                if (channel.IsTemperatureChannel) channel.ChannelUnit = LocalizedTempUnit; //set unit is temperature is active
                else if (channel.IsHumidityChannel) channel.ChannelUnit = Localize.GetText("unit_" + HumUnit);
                else channel.ChannelUnit = Localize.GetText("unit_" + PresUnit);

                // For combined-channel types and the 175 H1, SetChannelThresholdMinMax overwrites
                // the socket range read above with fixed per-type values. It runs inside the probe
                // loop, so a socket with no probe types keeps the socket range.
                IList<string> probeTypes = GetProbeTypes(i);
                foreach (string probeType in probeTypes)
                {
                    channel.ProbeType.Add(probeType);
                    channel.ActiveProbeType = this.get_CurrentProbeType(i);
                    //if channel is combined then it is the same channel theerfore the upperthreshold and lowerthreshold
                    //have to be set to calolated reasonable values like by the obbera software.
                    if (settings.CombineChannels || (settings.DeviceType == "obbera 175 H1 2010"))
                    {
                        SetChannelThresholdMinMax(channel);
                    }
                }

                // Formula fields are filled only when the formula collection has an entry at this
                // channel's index. FindFormula also positions _formula for the getters called
                // after it.
                if (FindFormula(i))
                {
                    channel.FormulaIsDefined = true;
                    channel.FormulaIsEnabled = GetFormulaIsEnabled(i);
                    channel.FormulaOperatorSelectedIndex = GetFormulaOperatorSelectedIndex(i);
                    channel.FormulaValue = GetFormulaValue(i);
                    channel.FormulaUnit = unit.ToString();
                }

                // Temperature limits, read or set by SetChannelThresholdMinMax in Celsius, are
                // converted once when the unit is Fahrenheit; humidity limits stay as they are.
                if ((TempUnit == TemperatureUnit.Fahrenheit) && (channel.IsTemperatureChannel == true))
                {
                    channel.MinThreshold = DoubleExtensions.CelsiusToFahrenheit(channel.MinThreshold);
                    channel.MaxThreshold = DoubleExtensions.CelsiusToFahrenheit(channel.MaxThreshold);
                }
                settings.Channels.Add(channel);
            }

            // A KeyNotFoundException here is rethrown as a mode exception naming the device type.
            try { settings.CapacityPerChannel = CapacityPerChannel; }
            catch (System.Collections.Generic.KeyNotFoundException) { throw new HAL_LoggerModeException("Logger not found: " + settings.DeviceType); }

            settings.FormulaCombinationSelectedIndex = GetFormulaCombinationSelectedIndex();
            settings.FirmwareVersion = FirmwareVersion;
            settings.BatteryTypeSupported = true;
            settings.BatteryTypeList = new List<string>();
            settings.BatteryTypeIndex = (short)0;

            // Live values are offered only while the logger is in WAIT.
            if (Mode != LoggerMode.WAIT)
            {
                settings.CurrentValuesSupported = false;
            }
            return (settings);
        }

        /// <summary>
        /// Programs the logger with the settings, the counterpart of ReadConfigurationDataFromLogger:
        /// channels by position from 0, a switched-off channel gets the AbgeschaltetString probe,
        /// and the formula of each channel that has one.
        /// </summary>
        /// <param name="settings">The logger's configuration, a LoggerSettings175_176.</param>
        public override void StoreConfigurationDataToLogger(LoggerSettingsBase settings)
        {
            IsSameDevice("StoreConfigurationDataToLogger");
            // The settings must be a LoggerSettings175_176. Any other type makes par null, and the
            // first property read throws NullReferenceException before anything is written.
            LoggerSettings175_176 par = settings as LoggerSettings175_176;

            DeviceName = par.DeviceName;
            DeviceComments = par.DeviceComments;
            LoggerDisplay = par.DisplayActiveTriState;
            TempUnit = par.TempUnit;
            HumUnit = par.HumUnit;
            PresUnit = par.PresUnit;
            // The Interval setter clamps by device type, so a value below the floor is stored
            // raised, not rejected.
            Interval = par.MeasuringInterval;
            MeasInterval = par.MeasInterval;
            // The start time and code are written before the stop condition. Only a NrOfReadings
            // stop condition writes the reading count, and the StopCondition setter also sets or
            // clears the instrument's measure-mode flag.
            SetStartCondition(par.StartCondition, par.StartMeasureDate);
            StopCondition = par.StopCondition;
            if (par.StopCondition == StopConditionValue.NrOfReadings)
                NrOfReadings = par.NrOfReadings;

            short nCol = 0;
            // Settings channel n goes to socket n, counted from 0 in list order. Name, limits and
            // probe go through FindChannel, which moves the Socket cursor. The formula setters run
            // only where a formula exists at that index. A null ActiveProbeType leaves the
            // socket's probe unchanged.
            foreach (ChannelSettings channelSettings in par.Channels)
            {
                set_ChannelName(nCol, channelSettings.Name);
                set_LowerLimit(nCol, channelSettings.LowerThreshold);
                set_UpperLimit(nCol, channelSettings.UpperThreshold);
                if (channelSettings.ActiveProbeType != null)
                    set_CurrentProbeType(nCol, channelSettings.Active ? channelSettings.ActiveProbeType : AbgeschaltetString);
                if (FindFormula(nCol))
                {
                    SetFormulaIsEnabled(nCol, channelSettings.FormulaIsEnabled);
                    SetFormulaComparator(nCol, channelSettings.FormulaOperatorSelectedIndex);
                    SetFormulaValue(nCol, channelSettings.FormulaValue);
                }
                nCol++;
            }
            SetFormulaCombinationSelectedIndex(par.FormulaCombinationSelectedIndex);

            // Called once, after all the writes above.
            Prog.Save();
        }

        /// <summary>
        /// Feature flags per exact type string. Unknown types, including "obbera 175 H2 2010" and
        /// the S types, get every flag false and CombineChannels left at its default.
        /// </summary>
        private static void SetDeviceSpecificSettings(LoggerSettings175_176 settings)
        {
            switch (settings.DeviceType)
            {
                case "obbera 175 T1 2010":
                case "obbera 175 T2 2010":
                case "obbera 175 T3 2010":
                    settings.HumUnitSupported = false;
                    settings.PresUnitSupported = false;
                    settings.FormulaSupported = false;
                    break;
                case "obbera 175 H1 2010":
                    settings.HumUnitSupported = true;
                    settings.PresUnitSupported = false;
                    settings.FormulaSupported = false;
                    break;
                case "obbera 176 T1":
                case "obbera 176 T2":
                case "obbera 176 T3":
                case "obbera 176 T4":
                    settings.HumUnitSupported = false;
                    settings.PresUnitSupported = false;
                    settings.FormulaSupported = true;
                    break;
                case "obbera 176 H1":
                    settings.HumUnitSupported = true;
                    settings.PresUnitSupported = false;
                    settings.FormulaSupported = true;
                    settings.CombineChannels = true;
                    break;
                case "obbera 176 H2":
                    settings.HumUnitSupported = true;
                    settings.PresUnitSupported = false;
                    settings.FormulaSupported = true;
                    settings.CombineChannels = true;
                    break;
                case "obbera 176 P1":
                    settings.HumUnitSupported = true;
                    settings.PresUnitSupported = true;
                    settings.FormulaSupported = true;
                    settings.CombineChannels = true;
                    break;
                default:
                    settings.HumUnitSupported = false;
                    settings.PresUnitSupported = false;
                    settings.FormulaSupported = false;
                    break;
            }
        }

        private void SetChannelThresholdMinMax(ChannelSettings channelSettings)
        {
            // Fixed fallback ranges per exact type string. For the H types, the temperature
            // channel and the other channels get different ranges. For the 176 P1, only the
            // pressure channel is set and other channels keep their values. Unknown types,
            // including the 176 H2, get 0..100.
            switch (DeviceType)
            {
                case "obbera 175 T1 2010":
                    channelSettings.MinThreshold = -35;
                    channelSettings.MaxThreshold = 55; break;
                case "obbera 175 T2 2010":
                    channelSettings.MinThreshold = -40;
                    channelSettings.MaxThreshold = 120; break;
                case "obbera 175 T3 2010":
                    channelSettings.MinThreshold = -50;
                    channelSettings.MaxThreshold = 1000; break;
                case "obbera 175 H1 2010":
                    if (channelSettings.IsTemperatureChannel)
                    {
                        channelSettings.MinThreshold = -20;
                        channelSettings.MaxThreshold = 55;
                    }
                    else
                    {
                        channelSettings.MinThreshold = -40;
                        channelSettings.MaxThreshold = 70;
                    } break;
                case "obbera 175 H2 2010":
                    if (channelSettings.IsTemperatureChannel)
                    {
                        channelSettings.MinThreshold = -20;
                        channelSettings.MaxThreshold = 70;
                    }
                    else
                    {
                        channelSettings.MinThreshold = 0;
                        channelSettings.MaxThreshold = 100;
                    } break;
                case "obbera 175 S1 2010":
                case "obbera 175 S2 2010":
                    channelSettings.MinThreshold = 0;
                    channelSettings.MaxThreshold = 20; break;

                case "obbera 176 T1":
                    channelSettings.MinThreshold = -40;
                    channelSettings.MaxThreshold = 70; break;
                case "obbera 176 H1":
                    if (channelSettings.IsTemperatureChannel)
                    {
                        channelSettings.MinThreshold = -40;
                        channelSettings.MaxThreshold = 120;
                    }
                    else
                    {
                        channelSettings.MinThreshold = 0;
                        channelSettings.MaxThreshold = 100;
                    } break;
                case "obbera 176 T2":
                    channelSettings.MinThreshold = -40;
                    channelSettings.MaxThreshold = 70; break;
                case "obbera 176 T3":
                    channelSettings.MinThreshold = -40;
                    channelSettings.MaxThreshold = 120; break;
                case "obbera 176 T4":
                    channelSettings.MinThreshold = -200;
                    channelSettings.MaxThreshold = 1000; break;
                case "obbera 176 P1":
                    if (channelSettings.IsPressureChannel)
                    {
                        // The P1 default pressure range is 600..1100 in the mbar unit and is
                        // converted when the configured unit differs.
                        const float defaultMinValue = 600f;
                        const float defaultMaxValue = 1100f;
                        // The configured pressure ordinal is cast straight to PressureUnit. mbar
                        // and hPa share the default numbers, psi gets them converted, and any
                        // other unit is converted to inw.
                        PressureUnit pressureUnit = (PressureUnit)Conf.PresUnit;
                        switch (pressureUnit)
                        {
                            case PressureUnit.mbar:
                            case PressureUnit.hPa:
                                channelSettings.MinThreshold = defaultMinValue;
                                channelSettings.MaxThreshold = defaultMaxValue;
                                break;
                            case PressureUnit.psi:
                                channelSettings.MinThreshold = PressureUnitConverter.Convert(defaultMinValue,
                                    PressureUnit.mbar, PressureUnit.psi);
                                channelSettings.MaxThreshold = PressureUnitConverter.Convert(defaultMaxValue,
                                    PressureUnit.mbar, PressureUnit.psi);
                                break;
                            default:
                                channelSettings.MinThreshold = PressureUnitConverter.Convert(defaultMinValue,
                                    PressureUnit.mbar, PressureUnit.inw);
                                channelSettings.MaxThreshold = PressureUnitConverter.Convert(defaultMaxValue,
                                    PressureUnit.mbar, PressureUnit.inw);
                                break;
                        }
                    }
                    break;
                default:
                    channelSettings.MinThreshold = 0;
                    channelSettings.MaxThreshold = 100;
                    break;
            }
        }

        int CapacityPerChannel
        {
            get
            {
                // Memory size from the instrument. It clamps the stored count in
                // NumberMeasurementValues and caps the reading count that the StopMeasureDate
                // setter computes.
                return (Instrument.MemMax);
            }
        }

        #region Channel
        public List<string> get_Channels()
        {
            List<string> chaNames = new List<string>();
            // Rewinds the shared socket enumerator, which restarts any scan in progress. Socket is
            // left on the last socket enumerated.
            _socketEnumerator.Reset();
            while (_socketEnumerator.MoveNext())
            {
                Socket = (IT17caSocket)(_socketEnumerator.Current);
                chaNames.Add("whatever");
            }
            return (chaNames);
        }

        public string get_CurrentProbeType(int channelIndex)
        {
            string currentProbe = string.Empty;
            // Moves the Socket cursor to the indexed socket and returns an empty string when the
            // indexer yields null.
            Socket = (IT17caSocket)SocketColl[channelIndex];
            if (Socket != null)
            {
                currentProbe = Socket.CurrentProbe;
            }
            return (currentProbe);
        }

        /// <summary>
        /// Sets the probe type of the socket of the channel.
        /// </summary>
        /// <param name="channelIndex">The channel index.</param>
        /// <param name="probeType">One of the socket's probe types.</param>
        public void set_CurrentProbeType(int channelIndex, string probeType)
        {
            // Does nothing when no socket is found at the index.
            if (FindChannel(channelIndex))
                Socket.CurrentProbe = probeType;
        }

        /// <summary>
        /// Gets the probe types the socket of the channel takes.
        /// </summary>
        /// <param name="channelIndex">The channel index.</param>
        /// <returns>the probe types, empty if there is no such channel.</returns>
        internal List<string> GetProbeTypes(int channelIndex)
        {
            List<string> probeTypes = new List<string>();
            if (FindChannel(channelIndex))
            {
                for (short index = 0; index < Socket.NumAltProbes; index++)
                    probeTypes.Add(Socket.get_AltProbe(index));
            }
            return probeTypes;
        }

        internal override float get_UpperLimit(short nChan)
        {
            // Throws ChannelNotFoundException when the index has no socket, instead of returning a
            // default.
            if (FindChannel(nChan))
                return (Socket.UpperLimit);
            throw new ChannelNotFoundException(nChan, DeviceType);
        }

        internal override float get_LowerLimit(short nChan)
        {
            if (FindChannel(nChan))
                return (Socket.LowerLimit);
            throw new ChannelNotFoundException(nChan, DeviceType);
        }

        #endregion Channel

        #region Formula

        bool GetFormulaIsEnabled(short channelIndex)
        {
            // False both when there is no formula at the index and when its Enabled flag is 0. Any
            // nonzero flag counts as enabled.
            return (FindFormula(channelIndex) && (_formula.Enabled != 0));
        }

        void SetFormulaIsEnabled(short channelIndex, bool isEnabled)
        {
            if (FindFormula(channelIndex))
                _formula.Enabled = ((isEnabled == true) ? (short)1 : (short)0);

            else
                throw new ChannelNotFoundException(channelIndex, DeviceType);
        }

        int GetFormulaOperatorSelectedIndex(short channelIndex)
        {
            if (FindFormula(channelIndex))
                return ((_formula.Comparator == "<") ? 0 : 1);

            throw new ChannelNotFoundException(channelIndex, DeviceType);
        }

        void SetFormulaComparator(short channelIndex, int selectedIndex)
        {
            if (FindFormula(channelIndex))
                _formula.Comparator = (selectedIndex == 0) ? "<" : ">";

            else
                throw new ChannelNotFoundException(channelIndex, DeviceType);
        }

        int GetFormulaCombinationSelectedIndex()
        {
            // Reports 0 before Connect has set the collection. SetFormulaCombinationSelectedIndex
            // is ignored in that state.
            if (_formulaCollection == null)
                return 0;
            else
                return _formulaCollection.AllAndorOr;
        }

        void SetFormulaCombinationSelectedIndex(int value)
        {
            if (_formulaCollection != null)
                _formulaCollection.AllAndorOr = value;
        }

        double GetFormulaValue(short channelIndex)
        {
            if (FindFormula(channelIndex))
                return _formula.Value;

            throw new ChannelNotFoundException(channelIndex, DeviceType);
        }

        void SetFormulaValue(short channelIndex, double value)
        {
            if (FindFormula(channelIndex))
                _formula.Value = Convert.ToSingle(value);

            else
                throw new ChannelNotFoundException(channelIndex, DeviceType);
        }
        #endregion

        #region ToDos

        internal Unit GetUnit(string channelName)
        {
            if (FindChannel(channelName))
                return Unit.getUnitByOrdinal(Toolbox.get_UnitId((short)(Socket.Number - 1)));

            throw new ChannelNotFoundException(channelName, DeviceType);
        }

        internal Unit GetChannelType(short channelIndex)
        {
            // Position 0 is relative humidity for the H types and the 176 P1. Position 2 is
            // relative humidity for the 176 P1, H1 and H2. Position 4 is millibar. Every other
            // combination is Celsius.
            switch (channelIndex)
            {
                case 0: //Kanal H1
                    {
                        switch (DeviceType)
                        {
                            case "obbera 175 T1 2010":
                            case "obbera 175 T2 2010":
                            case "obbera 175 T3 2010":
                            case "obbera 176 T1":
                            case "obbera 176 T2":
                            case "obbera 176 T3":
                            case "obbera 176 T4":
                                return (Unit.DegreeCelsius);
                            case "obbera 175 H1 2010":
                            case "obbera 175 H2 2010":
                            case "obbera 176 H1":
                            case "obbera 176 H2":
                            case "obbera 176 P1":
                                return (Unit.RelativeHumidity);
                            default:
                                return (Unit.DegreeCelsius);
                        }
                    }
                case 1: //Kanal T1
                    {
                        switch (DeviceType)
                        {
                            case "obbera 175 T2 2010":
                            case "obbera 175 T3 2010":
                            case "obbera 175 H1 2010":
                            case "obbera 176 T2":
                            case "obbera 176 T3":
                            case "obbera 176 T4":
                            case "obbera 176 P1":
                            case "obbera 176 H1":
                            case "obbera 176 H2":
                                return (Unit.DegreeCelsius);
                            default:
                                return (Unit.DegreeCelsius);
                        }
                    }
                case 2: //Kanal T2
                    {
                        switch (DeviceType)
                        {
                            case "obbera 176 P1":
                            case "obbera 176 H1":
                            case "obbera 176 H2":
                                return (Unit.RelativeHumidity);
                            default:
                                return (Unit.DegreeCelsius);
                        }
                    }
                case 3: //Kanal T3
                    {
                        switch (DeviceType)
                        {
                            case "obbera 176 T3":
                            case "obbera 176 T4":
                            case "obbera 176 P1":
                            case "obbera 176 H1":
                            case "obbera 176 H2":
                                return (Unit.DegreeCelsius);
                            default:
                                return (Unit.DegreeCelsius);
                        }
                    }
                case 4: //Kanal P1
                    {
                        return (Unit.MilliBar);
                    }
                default:
                    return (Unit.DegreeCelsius);
            }
        }
        #endregion ToDos

        #region countme - lot of overlap due to logger type derived classes should be merged into one

        internal override void set_UpperLimit(short nChan, float limit)
        {
            // Writes the limit only when a socket exists at the index, and otherwise returns
            // without effect.
            if (FindChannel(nChan))
                Socket.UpperLimit = limit;
        }
        internal override void set_LowerLimit(short nChan, float limit)
        {
            // Throws ChannelNotFoundException when there is no socket at the index.
            if (FindChannel(nChan))
                Socket.LowerLimit = limit;
            else
                throw new ChannelNotFoundException(nChan, DeviceType);
        }
        #endregion countme

        #region Find

        //typically arbitrary index returned by arbitrary enumeration
        bool FindChannel(int channelIndex)
        {
            // The indexer's result decides the outcome. On success, the found socket stays in
            // Socket for the caller's next access.
            Socket = (IT17caSocket)SocketColl[channelIndex];
            if (Socket != null)
            {
                return true;
            }
            return false;
        }

        bool FindFormula(int channelIndex)
        {
            try
            {
                // Cleared first so that a lookup throwing ArgumentException cannot leave the
                // previous channel's formula in _formula for later accessors.
                _formula = null;
                _formula = (IT17caFormula)_formulaCollection[channelIndex];
                if (_formula != null)
                    return true;
            }
            catch (System.ArgumentException)
            {
            }
            return false;
        }

        //typically maps to channel index, which  were also used to identify and start enumeration in previously
        // thus might not really be needed .. not sure
        internal string ChannelName(int channelIndex)
        {
            Socket = (IT17caSocket)SocketColl[channelIndex];
            if (Socket != null)
            {
                return Socket.Name;
            }
            throw new ChannelNotFoundException(string.Empty, DeviceName);
        }

        //by design last found string will be cached in a supposedly
        //stronly correlated logger object 
        bool FindChannel(string channelName)
        {
            // Scans from the start on each call, using case-sensitive ordinal comparison. On a
            // miss, Socket is left on the last socket enumerated.
            _socketEnumerator.Reset();
            while (_socketEnumerator.MoveNext())
            {
                Socket = (IT17caSocket)_socketEnumerator.Current;
                if (Socket.Name == channelName)
                    return true;
            }
            return false;
        }

        #endregion //FIND

        #region StopCondition
        internal override DateTime StartMeasureDate
        {
            get { return Prog.StartTime; }
            set
            {
                // The start time is never earlier than one minute from now. A request 30 s ahead
                // is moved to now plus 60 s, and a later one is kept.
                DateTime earliestStart = DateTime.Now;
                earliestStart += new TimeSpan(0, 1, 0);
                Prog.StartTime = (value > earliestStart) ? value : earliestStart;
            }
        }

        internal DateTime StopMeasureDate
        {
            get
            {
                DateTime result;
                // The stop is the time of the last reading: start plus Interval times (readings -
                // 1). For example, 60 s and 11 readings give start + 600 s. A zero span becomes 1
                // s so the stop lies after the start.
                int span = Prog.Interval * (Prog.NrOfReadings - 1);
                span = (span == 0) ? 1 : span;
                result = Prog.StartTime.AddSeconds(span);
                return result;
            }
            set
            {
                // The inverse: the stop is at least one interval after the start, and the reading
                // count is elapsed seconds over the interval plus one, capped at memory size. With
                // 60 s and a stop 3600 s after start, 3600 / 60 + 1 = 61 readings. Integer
                // division drops a partial interval.
                DateTime earliestStop = Prog.StartTime;
                earliestStop += new TimeSpan(0, 0, Interval);
                value = (value > earliestStop) ? value : earliestStop;
                int totalSeconds = Convert.ToInt32((value - Prog.StartTime).TotalSeconds);
                int readingCount = Math.Min((totalSeconds / Prog.Interval) + 1, CapacityPerChannel);
                Prog.NrOfReadings = readingCount;
            }
        }

        #endregion StopCondition

        public override void StopMeasuring()
        {
            IsSameDevice("StopMeasuring");
            Prog.Stop();
        }

        public override void StartMeasuring()
        {
            IsSameDevice("StartMeasuring");
            Prog.Start();
        }

        /// <summary>
        /// MeasureMode is absent from this list even though StopCondition supports it.
        /// </summary>
        public override List<StopConditionValue> GetStopEvents()
        {
            return new List<StopConditionValue>() 
            { 
                StopConditionValue.NrOfReadings, 
                StopConditionValue.Full,  
                StopConditionValue.DataMissing,
                StopConditionValue.Key
            };
        }
        #region ConformanceSuite Rules

        internal override int CountChannels
        {
            get
            {
                // Counts sockets by walking the shared enumerator from its start, and returns 0
                // before Connect. Each call rewinds the enumerator that the other scans use.
                int counter = 0;
                if (_socketEnumerator != null)
                {
                    _socketEnumerator.Reset();
                    while (_socketEnumerator.MoveNext())
                    {
                        counter++;
                    }
                }
                return counter;
            }
        }

        private int CountSwitchedOnChannels
        {
            get
            {
                // Counts sockets whose current probe differs from AbgeschaltetString, the probe
                // that StoreConfigurationDataToLogger writes for inactive channels.
                int counter = 0;
                if (_socketEnumerator != null)
                {
                    _socketEnumerator.Reset();
                    while (_socketEnumerator.MoveNext())
                    {
                        IT17caSocket s = (IT17caSocket)_socketEnumerator.Current;
                        if ((s != null) && (s.CurrentProbe != AbgeschaltetString))
                        {
                            counter++;
                        }
                    }
                }
                return counter;
            }
        }
        #endregion

        #region IObberaLogger Methods

        /// <summary>
        /// The USB serial number of the logger that Connect opens.
        /// </summary>
        public string USBSerialNumber { get; set; }

        /// <summary>
        /// Connects to the obbera 175/176 with the USB serial number (port 0): opens its
        /// instrument with the program, the configuration, the sockets and the formulas, then the
        /// toolbox.
        /// </summary>
        /// <param name="port">0 for the USB logger</param>
        /// <returns>true if the logger is connected.</returns>
        public override bool Connect(int port)
        {
            // The lambda opens the instrument by serial number and derives the rest from it in
            // dependency order: the program, then its configuration, sockets and formulas, then
            // fresh enumerators over the two collections. Instrument is assigned only after Open
            // returns.
            return Connect(port, USBSerialNumber, () =>
            {
                T17caimpClass instrument = new T17caimpClass();
                instrument.Open(USBSerialNumber);
                Instrument = instrument;
                Prog = Instrument.Prog;
                Conf = Prog.Conf;
                SocketColl = Prog.Sockets;
                _formulaCollection = Prog.Formulas;
                _socketEnumerator = (System.Collections.IEnumerator)SocketColl._NewEnum;
                _formulaEnumerator = (System.Collections.IEnumerator)_formulaCollection._NewEnum;
            });
        }

        /// <summary>
        /// Disconnects from a connected logger.
        /// </summary>
        /// <returns>
        /// true - if the logger was disconnected successfully. 
        /// false- otherwise.
        /// </returns>
        public override bool Disconnect()
        {
            // Each COM reference cached by Connect and the Find helpers, including the two
            // enumerators, is passed by ref to InteropHelper.ComCleanup before the base
            // disconnect. InteropHelper.Collect runs after the base disconnect.
            InteropHelper.ComCleanup(ref _conf);
            InteropHelper.ComCleanup(ref _prog);
            InteropHelper.ComCleanup(ref _formula);
            InteropHelper.ComCleanup(ref _formulaCollection);
            InteropHelper.ComCleanup(ref _socket);
            InteropHelper.ComCleanup(ref _socketColl);
            InteropHelper.ComCleanup(ref _instrument);
            InteropHelper.ComCleanup(ref _socketEnumerator);
            InteropHelper.ComCleanup(ref _formulaEnumerator);
            bool result = base.Disconnect();
            InteropHelper.Collect();
            if (OperatingSystem.IsWindows())
                InteropHelper.IsDebuggerPresent();
            return result;
        }

        #endregion IObberaLogger Methods

        #region Password, MaxPasswordLen, StartMeasureDate

        internal string Password
        {
            get
            {
                // Returns an empty string when not connected, which
                // ReadConfigurationDataFromLogger reads as not password protected.
                if (Instrument != null)
                    return Instrument.Password;
                return "";
            }
        }

        internal short MaxPasswordLen
        {
            // Requires a connected instrument, since Instrument is dereferenced without a check.
            get { return Instrument.MaxPasswordLen; }
        }
        #endregion

        void SetStartCondition(StartConditionValue startCondition, DateTime startDateTime)
        {

            // The time is written only for DateTime and passes through the one-minute floor of
            // StartMeasureDate.
            if (startCondition == StartConditionValue.DateTime)
                StartMeasureDate = startDateTime;

            // The start code is written for every condition, whether or not a start time was set
            // above.
            Prog.StartCondition = GetStartConditionValue(startCondition);

        }

        /// <summary>
        /// Creates an empty LoggerSettings object
        /// </summary>
        /// <returns></returns>
        public override LoggerSettingsBase CreateEmptyLoggerSettings()
        {
            return new LoggerSettings175_176();
        }
        /// <summary>
        /// For interface/wrapper completion. in other Logger Classes methodBodys have been inserted
        /// </summary>
        /// <param name="tempRange"></param>
        public void SetTempRange(string tempRange)
        {
            try
            {
                Instrument.BatType = tempRange;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public bool IsCorrectPassword(string password)
        {
            // Uses ordinal, case-sensitive equality with the instrument's password.
            if (password == Password) { return true; }
            else { return false; }
        }

        public int MeasInterval
        {
            // A program value separate from Interval, passed through with no clamping.
            get { return Prog.MeasInterval; }
            set { Prog.MeasInterval = value; }
        }
    }
}
