// Stand-in for the vendor library T17BALib (COM, not served by any registry) of the obbera
// 174-2010 loggers on USB (174T: temperature, 174H: temperature and humidity): the instrument
// (type, mode, battery, password, temperature unit, humidity unit) opened by its USB serial number
// and its program (title, comments, interval, start and stop conditions, channel names and
// limits). T17baDevice is the simulated logger (AttachedDevices.cs, port 0 and its serial): the
// instrument works on a copy of its program, which Prog.Save writes back; Start and Stop set its
// mode. Its readings are what a test put there.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LoggerDevices;

namespace T17BALib
{
    public enum _T17baMode
    {
        T17baModeWaiting = 1,
        T17baModeRecording = 2,
        T17baModeFinished = 3
    }

    public enum _TStartCond
    {
        csStartNow = 0,
        csStartKey = 1,
        csStartDateTime = 2
    }

    public enum _TStopCond
    {
        csStopFull = 0,
        csStopKey = 1,
        csStopReadings = 2,
        csStopDateTime = 3
    }

    /// <summary>
    /// The vendor's list of USB serial numbers. The HAL only declares a property of it, so it has
    /// no members here.
    /// </summary>
    public class tcusbserials
    {
    }

    public interface IT17baInstrument
    {
        IT17baProg Prog { get; }
        string Type { get; }
        string VerFw { get; }
        _T17baMode Mode { get; }
        int BatRemaining { get; }
        string Password { get; }
        short MaxPasswordLen { get; }
        int TempCorF { get; set; }
        int HumRForRH { get; set; }
    }

    public interface IT17baProg
    {
        string Title { get; set; }
        string Comments { get; set; }
        short MaxTitleLen { get; }
        short MaxCommentsLen { get; }
        short MaxChannelNameLen { get; }
        int Interval { get; set; }
        int NrOfReadings { get; set; }
        _TStartCond StartCondition { get; set; }
        _TStopCond StopCondition { get; set; }
        DateTime StartTime { get; set; }
        string get_ChannelName(short nChan);
        void set_ChannelName(short nChan, string name);
        float get_LowerLimit(short nChan);
        void set_LowerLimit(short nChan, float limit);
        float get_UpperLimit(short nChan);
        void set_UpperLimit(short nChan, float limit);
        void Save();
        void Start();
        void Stop();
    }

    /// <summary>
    /// The program of a logger. The instrument hands out a copy of the device's program; Save
    /// writes it to the device, Start and Stop start and stop the recording.
    /// </summary>
    public class T17baProgClass : IT17baProg
    {
        private T17baDevice _device;
        private List<string> _names = new List<string>();
        private List<float> _lowerLimits = new List<float>();
        private List<float> _upperLimits = new List<float>();

        public T17baProgClass()
        {
            Title = "";
            Comments = "";
            Interval = 60;
            NrOfReadings = 1;
            StartTime = DateTime.Now;
        }

        public string Title { get; set; }
        public string Comments { get; set; }

        public short MaxTitleLen
        {
            get { return 20; }
        }

        public short MaxCommentsLen
        {
            get { return 200; }
        }

        public short MaxChannelNameLen
        {
            get { return 20; }
        }

        public int Interval { get; set; }
        public int NrOfReadings { get; set; }
        public _TStartCond StartCondition { get; set; }
        public _TStopCond StopCondition { get; set; }
        public DateTime StartTime { get; set; }

        public string get_ChannelName(short nChan)
        {
            return _names[nChan];
        }

        public void set_ChannelName(short nChan, string name)
        {
            _names[nChan] = name;
        }

        public float get_LowerLimit(short nChan)
        {
            return _lowerLimits[nChan];
        }

        public void set_LowerLimit(short nChan, float limit)
        {
            _lowerLimits[nChan] = limit;
        }

        public float get_UpperLimit(short nChan)
        {
            return _upperLimits[nChan];
        }

        public void set_UpperLimit(short nChan, float limit)
        {
            _upperLimits[nChan] = limit;
        }

        /// <summary>
        /// Writes the program to the device, which then waits for its start. A recording logger
        /// can't be programmed.
        /// </summary>
        public void Save()
        {
            if (Device.Mode == _T17baMode.T17baModeRecording)
            {
                throw new InvalidOperationException("the logger is recording");
            }
            Device.Program = Copy(null);
            Device.Mode = _T17baMode.T17baModeWaiting;
        }

        public void Start()
        {
            Device.Mode = _T17baMode.T17baModeRecording;
        }

        public void Stop()
        {
            if (Device.Mode != _T17baMode.T17baModeRecording)
            {
                throw new InvalidOperationException("the logger is not recording");
            }
            Device.Mode = _T17baMode.T17baModeFinished;
        }

        internal void AddChannel(string name, float lowerLimit, float upperLimit)
        {
            _names.Add(name);
            _lowerLimits.Add(lowerLimit);
            _upperLimits.Add(upperLimit);
        }

        private T17baDevice Device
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

        internal T17baProgClass Copy(T17baDevice device)
        {
            T17baProgClass copy = (T17baProgClass)MemberwiseClone();
            copy._device = device;
            copy._names = new List<string>(_names);
            copy._lowerLimits = new List<float>(_lowerLimits);
            copy._upperLimits = new List<float>(_upperLimits);
            return copy;
        }
    }

    /// <summary>
    /// The instrument of the logger with a USB serial number.
    /// </summary>
    public class T17baInstrumentClass : IT17baInstrument
    {
        private T17baDevice _device;

        /// <summary>
        /// Opens the instrument on the 174-2010 with the serial number on USB; throws a
        /// COMException when none answers there.
        /// </summary>
        public void Open(string usbSerial)
        {
            _device = AttachedDevices.Find<T17baDevice>(0, usbSerial);
            Prog = _device.Program.Copy(_device);
        }

        public IT17baProg Prog { get; private set; }

        public string Type
        {
            get { return _device.Type; }
        }

        public string VerFw
        {
            get { return _device.VerFw; }
        }

        public _T17baMode Mode
        {
            get { return _device.Mode; }
        }

        public int BatRemaining
        {
            get { return _device.BatRemaining; }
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
        /// The temperature unit: 1 Celsius, 0 Fahrenheit.
        /// </summary>
        public int TempCorF
        {
            get { return _device.TempCorF; }
            set { _device.TempCorF = value; }
        }

        public int HumRForRH
        {
            get { return _device.HumRForRH; }
            set { _device.HumRForRH = value; }
        }
    }
}

namespace LoggerDevices
{
    using T17BALib;

    /// <summary>
    /// A simulated obbera 174-2010 (Type "174T" or "174H") with the program saved last, its mode,
    /// battery, password and units.
    /// </summary>
    public class T17baDevice : SimulatedDevice
    {
        public T17baDevice(string type, string ident)
            : base(ident)
        {
            Type = type;
            VerFw = "1.00";
            BatRemaining = 365;
            Password = "";
            TempCorF = 1;
            Mode = _T17baMode.T17baModeWaiting;
            Program = new T17baProgClass();
        }

        public string Type { get; set; }
        public string VerFw { get; set; }
        public int BatRemaining { get; set; }
        public string Password { get; set; }
        public int TempCorF { get; set; }
        public int HumRForRH { get; set; }
        public _T17baMode Mode { get; set; }

        /// <summary>
        /// The program saved on the device.
        /// </summary>
        public T17baProgClass Program { get; set; }

        /// <summary>
        /// Adds a channel: a toolbox column and the program's channel of the same index.
        /// </summary>
        public void AddChannel(string name, short unitId, short numDecimals, float lowerLimit, float upperLimit)
        {
            Channels.Add(name, unitId, numDecimals, true, lowerLimit, upperLimit);
            Program.AddChannel(name, lowerLimit, upperLimit);
        }
    }
}
