// Stand-in for the vendor library T177ALib (COM, not served by any registry) of the obbera 175/177
// loggers: the instrument (type, mode, memory, battery, password, operating temperature), its
// program (title, comments, interval, start and stop conditions, scaling) with the configuration
// (unit, display, LEDs) and the sockets (name, limits, probe). T177aDevice is the simulated logger
// (AttachedDevices.cs): the instrument opened on its port works on a copy of its program, which
// Prog.Save writes back; Start and Stop set its mode. Its readings are what a test put there.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LoggerDevices;

namespace T177ALib
{
    public enum _T177Mode
    {
        T177aModeNotConfigured = 0,
        T177aModeReady = 1,
        T177aModeStarting = 2,
        T177aModeRecording = 3,
        T177aModeFinished = 4
    }

    public enum _TStartCond
    {
        SCNoButton = 0,
        SCManual = 1,
        SCStartTime = 2
    }

    public enum _TStopCond
    {
        STFull = 0,
        STManual = 1,
        STNoButton = 2,
        STBatEmpty = 3
    }

    public interface IT177aInstrument
    {
        IT177aProg Prog { get; }
        string Type { get; }
        string VerFw { get; }
        _T177Mode Mode { get; }
        int ActMemCount { get; }
        int MemMax { get; }
        int IsScaled { get; }
        int BatRemaining { get; }
        int BatIsChanged { get; }
        short NumAltOpTemps { get; }
        IList<string> AltOpTemp { get; }
        DateTime Time { get; set; }
        string Password { get; }
        short MaxPasswordLen { get; }
        void set_OpTemp(DateTime changeDate, string opTemp);
    }

    public interface IT177aProg
    {
        IT177aConf Conf { get; }
        IT177aSocketCollection Sockets { get; }
        string Title { get; set; }
        string Comments { get; set; }
        string DeliveryAdress { get; set; }
        short MaxTitleLen { get; }
        short MaxCommentsLen { get; }
        short MaxDeliveryAdressLen { get; }
        int Interval { get; set; }
        int Interval2 { get; set; }
        int NrOfReadings { get; set; }
        _TStartCond StartCondition { get; set; }
        _TStopCond StopCondition { get; set; }
        DateTime StartTime { get; set; }
        double ScalingLow { get; set; }
        double ScalingHigh { get; set; }
        short ScaledNumDecimals { get; set; }
        short ScaledUnitId { get; set; }
        void Save();
        void Start();
        void Stop();
    }

    public interface IT177aConf
    {
        int TempCorF { get; set; }
        int Display { get; set; }
        int LedAlert { get; set; }
        int LedOn { get; set; }
    }

    public interface IT177aSocket
    {
        short Number { get; }
        string Name { get; set; }
        short MaxNameLen { get; }
        float LowerLimit { get; set; }
        float UpperLimit { get; set; }
        string CurrentProbe { get; set; }
        short NumAltProbes { get; }
        string get_AltProbe(short index);
    }

    public interface IT177aSocketCollection : IEnumerable
    {
        int Count { get; }

        /// <summary>
        /// The socket with this number (sockets count from 1), or null.
        /// </summary>
        object this[int number] { get; }

        object _NewEnum { get; }
    }

    public class T177aConfClass : IT177aConf
    {
        public T177aConfClass()
        {
            TempCorF = 1;
            Display = 1;
            LedAlert = 1;
            LedOn = 1;
        }

        public int TempCorF { get; set; }
        public int Display { get; set; }
        public int LedAlert { get; set; }
        public int LedOn { get; set; }

        internal T177aConfClass Copy()
        {
            return (T177aConfClass)MemberwiseClone();
        }
    }

    public class T177aSocketClass : IT177aSocket
    {
        private readonly List<string> _altProbes;
        private string _currentProbe;

        public T177aSocketClass(short number, string name, float lowerLimit, float upperLimit, IEnumerable<string> altProbes)
        {
            Number = number;
            Name = name;
            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
            _altProbes = new List<string>(altProbes);
            _currentProbe = _altProbes.Count > 0 ? _altProbes[0] : "";
        }

        public short Number { get; private set; }
        public string Name { get; set; }

        public short MaxNameLen
        {
            get { return 20; }
        }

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

        internal T177aSocketClass Copy()
        {
            return new T177aSocketClass(Number, Name, LowerLimit, UpperLimit, _altProbes) { _currentProbe = _currentProbe };
        }
    }

    public class T177aSocketCollectionClass : IT177aSocketCollection
    {
        private readonly List<T177aSocketClass> _sockets = new List<T177aSocketClass>();

        public int Count
        {
            get { return _sockets.Count; }
        }

        public object this[int number]
        {
            get { return _sockets.Find(s => s.Number == number); }
        }

        public object _NewEnum
        {
            get { return GetEnumerator(); }
        }

        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)_sockets).GetEnumerator();
        }

        internal void Add(T177aSocketClass socket)
        {
            _sockets.Add(socket);
        }

        internal T177aSocketCollectionClass Copy()
        {
            T177aSocketCollectionClass copy = new T177aSocketCollectionClass();
            _sockets.ForEach(s => copy.Add(s.Copy()));
            return copy;
        }
    }

    /// <summary>
    /// The program of a logger. The instrument hands out a copy of the device's program; Save
    /// writes it to the device, Start and Stop start and stop the recording.
    /// </summary>
    public class T177aProgClass : IT177aProg
    {
        private T177aDevice _device;

        public T177aProgClass()
        {
            Conf = new T177aConfClass();
            Sockets = new T177aSocketCollectionClass();
            Title = "";
            Comments = "";
            DeliveryAdress = "";
            Interval = 60;
            NrOfReadings = 1;
            StartTime = DateTime.Now;
        }

        public IT177aConf Conf { get; private set; }
        public IT177aSocketCollection Sockets { get; private set; }
        public string Title { get; set; }
        public string Comments { get; set; }
        public string DeliveryAdress { get; set; }

        public short MaxTitleLen
        {
            get { return 20; }
        }

        public short MaxCommentsLen
        {
            get { return 200; }
        }

        public short MaxDeliveryAdressLen
        {
            get { return 200; }
        }

        public int Interval { get; set; }
        public int Interval2 { get; set; }
        public int NrOfReadings { get; set; }
        public _TStartCond StartCondition { get; set; }
        public _TStopCond StopCondition { get; set; }
        public DateTime StartTime { get; set; }
        public double ScalingLow { get; set; }
        public double ScalingHigh { get; set; }
        public short ScaledNumDecimals { get; set; }
        public short ScaledUnitId { get; set; }

        /// <summary>
        /// Writes the program to the device, which then waits for its start. A recording logger
        /// can't be programmed.
        /// </summary>
        public void Save()
        {
            if (Device.Mode == _T177Mode.T177aModeRecording)
            {
                throw new InvalidOperationException("the logger is recording");
            }
            Device.Program = Copy(null);
            Device.Mode = _T177Mode.T177aModeReady;
        }

        public void Start()
        {
            if (Device.Mode == _T177Mode.T177aModeNotConfigured)
            {
                throw new InvalidOperationException("the logger is not programmed");
            }
            Device.Mode = _T177Mode.T177aModeRecording;
        }

        public void Stop()
        {
            if (Device.Mode != _T177Mode.T177aModeRecording && Device.Mode != _T177Mode.T177aModeStarting)
            {
                throw new InvalidOperationException("the logger is not recording");
            }
            Device.Mode = _T177Mode.T177aModeFinished;
        }

        private T177aDevice Device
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

        internal T177aProgClass Copy(T177aDevice device)
        {
            T177aProgClass copy = (T177aProgClass)MemberwiseClone();
            copy._device = device;
            copy.Conf = ((T177aConfClass)Conf).Copy();
            copy.Sockets = ((T177aSocketCollectionClass)Sockets).Copy();
            return copy;
        }
    }

    /// <summary>
    /// The instrument of the logger at a port.
    /// </summary>
    public class T177aInstrumentClass : IT177aInstrument
    {
        private T177aDevice _device;

        /// <summary>
        /// Opens the instrument on the 175/177 at the COM port; throws a COMException when none
        /// answers there.
        /// </summary>
        public void Open(short port)
        {
            _device = AttachedDevices.Find<T177aDevice>(port, "");
            Prog = _device.Program.Copy(_device);
        }

        public IT177aProg Prog { get; private set; }

        public string Type
        {
            get { return _device.Type; }
        }

        public string VerFw
        {
            get { return _device.VerFw; }
        }

        public _T177Mode Mode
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

        public int IsScaled
        {
            get { return _device.IsScaled ? 1 : 0; }
        }

        public int BatRemaining
        {
            get { return _device.BatRemaining; }
        }

        public int BatIsChanged
        {
            get { return _device.BatIsChanged ? 1 : 0; }
        }

        public short NumAltOpTemps
        {
            get { return (short)_device.AltOpTemps.Count; }
        }

        public IList<string> AltOpTemp
        {
            get { return _device.AltOpTemps.AsReadOnly(); }
        }

        /// <summary>
        /// The logger's clock.
        /// </summary>
        public DateTime Time
        {
            get { return DateTime.Now + _device.ClockOffset; }
            set { _device.ClockOffset = value - DateTime.Now; }
        }

        public string Password
        {
            get { return _device.Password; }
        }

        public short MaxPasswordLen
        {
            get { return 10; }
        }

        /// <summary>
        /// Sets the operating temperature range (one of AltOpTemp) after a battery change.
        /// </summary>
        public void set_OpTemp(DateTime changeDate, string opTemp)
        {
            if (!_device.AltOpTemps.Contains(opTemp))
            {
                throw new ArgumentException("unknown temperature range " + opTemp);
            }
            _device.OpTemp = opTemp;
            _device.BatChangeDate = changeDate;
            _device.BatIsChanged = false;
        }
    }
}

namespace LoggerDevices
{
    using T177ALib;

    /// <summary>
    /// A simulated obbera 175/177 (Type e.g. "Obbera 177-T1") with the program saved last, its
    /// mode, memory size, battery, password and operating temperature ranges.
    /// </summary>
    public class T177aDevice : SimulatedDevice
    {
        public T177aDevice(string type, string ident)
            : base(ident)
        {
            Type = type;
            VerFw = "1.00";
            MemMax = 48771;
            BatRemaining = 100;
            Password = "";
            AltOpTemps = new List<string>();
            OpTemp = "";
            Mode = _T177Mode.T177aModeReady;
            Program = new T177aProgClass();
        }

        public string Type { get; set; }
        public string VerFw { get; set; }
        public int MemMax { get; set; }
        public bool IsScaled { get; set; }
        public int BatRemaining { get; set; }
        public bool BatIsChanged { get; set; }
        public DateTime BatChangeDate { get; set; }
        public List<string> AltOpTemps { get; private set; }
        public string OpTemp { get; set; }
        public string Password { get; set; }
        public _T177Mode Mode { get; set; }
        public TimeSpan ClockOffset { get; set; }

        /// <summary>
        /// The program saved on the device.
        /// </summary>
        public T177aProgClass Program { get; set; }

        /// <summary>
        /// Adds a channel: a toolbox column and the socket numbered after it, taking the probes
        /// given (the first is plugged in).
        /// </summary>
        public void AddChannel(string name, short unitId, short numDecimals, float lowerLimit, float upperLimit, params string[] probes)
        {
            Channels.Add(name, unitId, numDecimals, true, lowerLimit, upperLimit);
            ((T177aSocketCollectionClass)Program.Sockets).Add(new T177aSocketClass((short)Channels.Count, name, lowerLimit, upperLimit, probes));
        }
    }
}
