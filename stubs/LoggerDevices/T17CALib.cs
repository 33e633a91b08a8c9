// Stand-in for the vendor library T17CALib (COM, not served by any registry) of the obbera 175/176
// loggers on USB: the instrument (type, mode, memory, battery and its types, password, measure
// mode), its program (title, comments, intervals, start and stop conditions) with the
// configuration (temperature, humidity and pressure unit, display), the sockets (limits, plugged
// probe, alternative probes with their ranges) and the formulas (per channel: enabled, comparator,
// value; all joined by AND or OR). T17caDevice is the simulated logger (AttachedDevices.cs): the
// instrument opened on its USB serial number works on a copy of its program, which Prog.Save
// writes back; Start and Stop set its mode. Its readings are what a test put there.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LoggerDevices;

namespace T17CALib
{
    public enum _T17cMode
    {
        T17_MODE_NO_BATTERIE = 0,
        T17_MODE_PROG_ACTIVE = 1,
        T17_MODE_CADESTORED = 2,
        T17_MODE_RUN_ACTIVE = 3,
        T17_MODE_DATA_STORED = 4
    }

    public enum _TStartCond
    {
        T17_COND_START_DIREKT = 0,
        T17_COND_START_TIME = 1,
        T17_COND_START_FREE = 2,
        T17_COND_START_EXTERN = 3
    }

    public enum _TStopCond
    {
        T17_COND_STOP_MEMORY_FULL = 0,
        T17_COND_STOP_PASSED = 1,
        T17_COND_STOP_FREE = 2,
        T17_COND_STOP_DATA_MISSING = 3
    }

    public enum _T17caDisplaySetting
    {
        T17_CA_DISPLAY_OFF = 0,
        T17_CA_DISPLAY_ON = 1,
        T17_CA_DISPLAY_ALWAYS_ON = 2
    }

    public interface It17caimp
    {
        It17caprg Prog { get; }
        string Type { get; }
        string VerFw { get; }
        _T17cMode Mode { get; }
        int ActMemCount { get; }
        int MemMax { get; }
        int BatRemaining { get; }
        int BatIsChanged { get; }
        short NumAltBatTypes { get; }
        string get_AltBatType(short index);
        string BatType { get; set; }
        int ActivateMeasureMode { get; set; }
        string Password { get; }
        short MaxPasswordLen { get; }
    }

    public interface It17caprg
    {
        IT17cacfg Conf { get; }
        IT17caSocketCollection Sockets { get; }
        IT17caFormulaCollection Formulas { get; }
        string Title { get; set; }
        string Comments { get; set; }
        int Interval { get; set; }
        int MeasInterval { get; set; }
        int NrOfReadings { get; set; }
        _TStartCond StartCondition { get; set; }
        _TStopCond StopCondition { get; set; }
        DateTime StartTime { get; set; }
        void Save();
        void Start();
        void Stop();
    }

    public interface IT17cacfg
    {
        /// <summary>
        /// The unit ordinal of temperatures (1 °C, 2 °F).
        /// </summary>
        short TempUnit { get; set; }

        /// <summary>
        /// The unit ordinal of humidities (3 %rH, 7 dew point, 129 mg/m³ ...).
        /// </summary>
        short HumUnit { get; set; }

        /// <summary>
        /// The unit ordinal of pressures (23 mbar, 24 hPa, 25 psi, 79 inW).
        /// </summary>
        short PresUnit { get; set; }

        _T17caDisplaySetting Display { get; set; }
    }

    public interface IT17caSocket
    {
        short Number { get; }
        string Name { get; }
        float LowerLimit { get; set; }
        float UpperLimit { get; set; }
        string CurrentProbe { get; set; }
        short NumAltProbes { get; }
        string get_AltProbe(short index);

        /// <summary>
        /// The lower end (°C) of what the probe measures; throws for a probe without a range.
        /// </summary>
        double get_MinRange(string probe);

        /// <summary>
        /// The upper end (°C) of what the probe measures; throws for a probe without a range.
        /// </summary>
        double get_MaxRange(string probe);
    }

    public interface IT17caSocketCollection : IEnumerable
    {
        /// <summary>
        /// The socket at this position (from 0), or null.
        /// </summary>
        object this[int index] { get; }

        object _NewEnum { get; }
    }

    public interface IT17caFormula
    {
        /// <summary>
        /// The channel (from 0) the formula compares.
        /// </summary>
        short Channel { get; }
        short Enabled { get; set; }
        string Comparator { get; set; }
        float Value { get; set; }
    }

    public interface IT17caFormulaCollection : IEnumerable
    {
        /// <summary>
        /// The formula of the channel (from 0); ArgumentException when the channel has none.
        /// </summary>
        object this[int channel] { get; }

        /// <summary>
        /// How the enabled formulas are joined: 0 AND, 1 OR.
        /// </summary>
        int AllAndorOr { get; set; }

        object _NewEnum { get; }
    }

    public class T17cacfgClass : IT17cacfg
    {
        public T17cacfgClass()
        {
            TempUnit = 1;
            HumUnit = 3;
            PresUnit = 23;
            Display = _T17caDisplaySetting.T17_CA_DISPLAY_ON;
        }

        public short TempUnit { get; set; }
        public short HumUnit { get; set; }
        public short PresUnit { get; set; }
        public _T17caDisplaySetting Display { get; set; }

        internal T17cacfgClass Copy()
        {
            return (T17cacfgClass)MemberwiseClone();
        }
    }

    public class T17caSocketClass : IT17caSocket
    {
        private readonly List<string> _altProbes;
        private readonly Dictionary<string, double[]> _ranges = new Dictionary<string, double[]>();
        private string _currentProbe;

        public T17caSocketClass(short number, string name, float lowerLimit, float upperLimit, IEnumerable<string> altProbes)
        {
            Number = number;
            Name = name;
            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
            _altProbes = new List<string>(altProbes);
            _currentProbe = _altProbes.Count > 0 ? _altProbes[0] : "";
        }

        public short Number { get; private set; }
        public string Name { get; private set; }
        public float LowerLimit { get; set; }
        public float UpperLimit { get; set; }

        /// <summary>
        /// One of the socket's probe types.
        /// </summary>
        public string CurrentProbe
        {
            get { return _currentProbe; }
            set
            {
                if (!_altProbes.Contains(value))
                {
                    throw new ArgumentException("the socket takes no probe " + value);
                }
                _currentProbe = value;
            }
        }

        public short NumAltProbes
        {
            get { return (short)_altProbes.Count; }
        }

        public string get_AltProbe(short index)
        {
            return _altProbes[index];
        }

        public double get_MinRange(string probe)
        {
            return Range(probe)[0];
        }

        public double get_MaxRange(string probe)
        {
            return Range(probe)[1];
        }

        /// <summary>
        /// Gives one of the socket's probes its measuring range in °C.
        /// </summary>
        public T17caSocketClass SetRange(string probe, double min, double max)
        {
            if (!_altProbes.Contains(probe))
            {
                throw new ArgumentException("the socket takes no probe " + probe);
            }
            _ranges[probe] = new[] { min, max };
            return this;
        }

        private double[] Range(string probe)
        {
            double[] range;
            if (!_ranges.TryGetValue(probe ?? "", out range))
            {
                throw new COMException("no range for probe " + probe, unchecked((int)0x80004005));
            }
            return range;
        }

        internal T17caSocketClass Copy()
        {
            T17caSocketClass copy = (T17caSocketClass)MemberwiseClone();
            return copy;
        }
    }

    public class T17caSocketCollectionClass : IT17caSocketCollection
    {
        private readonly List<T17caSocketClass> _sockets = new List<T17caSocketClass>();

        public object this[int index]
        {
            get { return (index >= 0 && index < _sockets.Count) ? _sockets[index] : null; }
        }

        public object _NewEnum
        {
            get { return GetEnumerator(); }
        }

        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)_sockets).GetEnumerator();
        }

        internal void Add(T17caSocketClass socket)
        {
            _sockets.Add(socket);
        }

        internal T17caSocketCollectionClass Copy()
        {
            T17caSocketCollectionClass copy = new T17caSocketCollectionClass();
            _sockets.ForEach(s => copy.Add(s.Copy()));
            return copy;
        }
    }

    public class T17caFormulaClass : IT17caFormula
    {
        public T17caFormulaClass(short channel)
        {
            Channel = channel;
            Comparator = "<";
        }

        public short Channel { get; private set; }
        public short Enabled { get; set; }

        /// <summary>
        /// "&lt;" or "&gt;".
        /// </summary>
        public string Comparator { get; set; }

        public float Value { get; set; }

        internal T17caFormulaClass Copy()
        {
            return (T17caFormulaClass)MemberwiseClone();
        }
    }

    public class T17caFormulaCollectionClass : IT17caFormulaCollection
    {
        private readonly List<T17caFormulaClass> _formulas = new List<T17caFormulaClass>();

        public object this[int channel]
        {
            get
            {
                T17caFormulaClass formula = _formulas.Find(f => f.Channel == channel);
                if (formula == null)
                {
                    throw new ArgumentException("no formula for channel " + channel);
                }
                return formula;
            }
        }

        public int AllAndorOr { get; set; }

        public object _NewEnum
        {
            get { return GetEnumerator(); }
        }

        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)_formulas).GetEnumerator();
        }

        internal void Add(T17caFormulaClass formula)
        {
            _formulas.Add(formula);
        }

        internal T17caFormulaCollectionClass Copy()
        {
            T17caFormulaCollectionClass copy = new T17caFormulaCollectionClass { AllAndorOr = AllAndorOr };
            _formulas.ForEach(f => copy.Add(f.Copy()));
            return copy;
        }
    }

    /// <summary>
    /// The program of a logger. The instrument hands out a copy of the device's program; Save
    /// writes it to the device, Start and Stop start and stop the recording.
    /// </summary>
    public class T17caprgClass : It17caprg
    {
        private T17caDevice _device;

        public T17caprgClass()
        {
            Conf = new T17cacfgClass();
            Sockets = new T17caSocketCollectionClass();
            Formulas = new T17caFormulaCollectionClass();
            Title = "";
            Comments = "";
            Interval = 60;
            MeasInterval = 60;
            NrOfReadings = 1;
            StartTime = DateTime.Now;
        }

        public IT17cacfg Conf { get; private set; }
        public IT17caSocketCollection Sockets { get; private set; }
        public IT17caFormulaCollection Formulas { get; private set; }
        public string Title { get; set; }
        public string Comments { get; set; }
        public int Interval { get; set; }
        public int MeasInterval { get; set; }
        public int NrOfReadings { get; set; }
        public _TStartCond StartCondition { get; set; }
        public _TStopCond StopCondition { get; set; }
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Writes the program to the device, which then waits for its start. A recording logger
        /// can't be programmed.
        /// </summary>
        public void Save()
        {
            if (Device.Mode == _T17cMode.T17_MODE_RUN_ACTIVE)
            {
                throw new COMException("the logger is recording", unchecked((int)0x80004005));
            }
            Device.Program = Copy(null);
            Device.Mode = _T17cMode.T17_MODE_PROG_ACTIVE;
        }

        public void Start()
        {
            if (Device.Mode != _T17cMode.T17_MODE_PROG_ACTIVE && Device.Mode != _T17cMode.T17_MODE_CADESTORED)
            {
                throw new COMException("the logger is not programmed", unchecked((int)0x80004005));
            }
            Device.Mode = _T17cMode.T17_MODE_RUN_ACTIVE;
        }

        public void Stop()
        {
            if (Device.Mode != _T17cMode.T17_MODE_RUN_ACTIVE)
            {
                throw new COMException("the logger is not recording", unchecked((int)0x80004005));
            }
            Device.Mode = _T17cMode.T17_MODE_DATA_STORED;
        }

        private T17caDevice Device
        {
            get
            {
                if (_device == null)
                {
                    throw new COMException("the program is not opened on a logger", unchecked((int)0x80004005));
                }
                return _device;
            }
        }

        internal T17caprgClass Copy(T17caDevice device)
        {
            T17caprgClass copy = (T17caprgClass)MemberwiseClone();
            copy._device = device;
            copy.Conf = ((T17cacfgClass)Conf).Copy();
            copy.Sockets = ((T17caSocketCollectionClass)Sockets).Copy();
            copy.Formulas = ((T17caFormulaCollectionClass)Formulas).Copy();
            return copy;
        }
    }

    /// <summary>
    /// The instrument of the logger with a USB serial number.
    /// </summary>
    public class T17caimpClass : It17caimp
    {
        private T17caDevice _device;

        /// <summary>
        /// Opens the instrument on the 175/176 with the USB serial number; throws a COMException
        /// when none answers.
        /// </summary>
        public void Open(string usbSerial)
        {
            _device = AttachedDevices.Find<T17caDevice>(0, usbSerial);
            Prog = _device.Program.Copy(_device);
        }

        public It17caprg Prog { get; private set; }

        public string Type
        {
            get { return _device.Type; }
        }

        public string VerFw
        {
            get { return _device.VerFw; }
        }

        public _T17cMode Mode
        {
            get { return _device.Mode; }
        }

        /// <summary>
        /// The number of readings in the memory.
        /// </summary>
        public int ActMemCount
        {
            get { return _device.ReadingsCount; }
        }

        public int MemMax
        {
            get { return _device.MemMax; }
        }

        public int BatRemaining
        {
            get { return _device.BatRemaining; }
        }

        public int BatIsChanged
        {
            get { return _device.BatIsChanged ? 1 : 0; }
        }

        public short NumAltBatTypes
        {
            get { return (short)_device.AltBatTypes.Count; }
        }

        public string get_AltBatType(short index)
        {
            return _device.AltBatTypes[index];
        }

        /// <summary>
        /// The battery type (one of the alternatives); setting it acknowledges a battery change.
        /// </summary>
        public string BatType
        {
            get { return _device.BatType; }
            set
            {
                if (!_device.AltBatTypes.Contains(value))
                {
                    throw new ArgumentException("unknown battery type " + value);
                }
                _device.BatType = value;
                _device.BatIsChanged = false;
            }
        }

        /// <summary>
        /// 1 when the logger measures only while its measure mode (reed contact) is active.
        /// </summary>
        public int ActivateMeasureMode
        {
            get { return _device.ActivateMeasureMode; }
            set { _device.ActivateMeasureMode = value; }
        }

        public string Password
        {
            get { return _device.Password; }
        }

        public short MaxPasswordLen
        {
            get { return 10; }
        }
    }
}

namespace LoggerDevices
{
    using T17CALib;

    /// <summary>
    /// A simulated obbera 175/176 (Type e.g. "obbera 176 T2" or "obbera 175 T1") with the program
    /// saved last, its mode, memory size, battery and its types, and password.
    /// </summary>
    public class T17caDevice : SimulatedDevice
    {
        public T17caDevice(string type, string ident)
            : base(ident)
        {
            Type = type;
            VerFw = "1.00";
            MemMax = 48768;
            BatRemaining = 100;
            AltBatTypes = new List<string>();
            BatType = "";
            Password = "";
            Mode = _T17cMode.T17_MODE_PROG_ACTIVE;
            Program = new T17caprgClass();
        }

        public string Type { get; set; }
        public string VerFw { get; set; }
        public int MemMax { get; set; }
        public int BatRemaining { get; set; }
        public bool BatIsChanged { get; set; }
        public List<string> AltBatTypes { get; private set; }
        public string BatType { get; set; }
        public int ActivateMeasureMode { get; set; }
        public string Password { get; set; }
        public _T17cMode Mode { get; set; }

        /// <summary>
        /// The program saved on the device.
        /// </summary>
        public T17caprgClass Program { get; set; }

        /// <summary>
        /// Adds a channel: a toolbox column and the socket after it, taking the probes given (the
        /// first is plugged in); SetRange on the socket gives a probe its range.
        /// </summary>
        public T17caSocketClass AddChannel(string name, short unitId, short numDecimals, float lowerLimit, float upperLimit, params string[] probes)
        {
            Channels.Add(name, unitId, numDecimals, true, lowerLimit, upperLimit);
            T17caSocketClass socket = new T17caSocketClass((short)Channels.Count, name, lowerLimit, upperLimit, probes);
            ((T17caSocketCollectionClass)Program.Sockets).Add(socket);
            return socket;
        }

        /// <summary>
        /// Gives the channel (from 0) a formula, disabled until programmed.
        /// </summary>
        public void AddFormula(short channel)
        {
            ((T17caFormulaCollectionClass)Program.Formulas).Add(new T17caFormulaClass(channel));
        }
    }
}
