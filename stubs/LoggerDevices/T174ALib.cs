// Stand-in for the vendor library T174ALib (COM, not served by any registry) of the obbera 174
// loggers: the instrument (mode, memory, battery, firmware) and its program (title, comments,
// delivery address, channel name, interval, start and stop conditions, limits) with the
// configuration (unit, display). T174aDevice is the simulated logger (AttachedDevices.cs): the
// instrument opened on its COM port works on a copy of its program, which Prog.Save writes back;
// Start and Stop set its mode. Its readings are what a test put there.
using System;
using System.Runtime.InteropServices;
using LoggerDevices;

namespace T174ALib
{
    /// <summary>
    /// The device modes; the HAL reads them as LoggerMode shifted up by one (Wait is WAIT).
    /// </summary>
    public enum _T174Mode
    {
        T174aModeWait = 0,
        T174aModeRecord = 1,
        T174aModeFull = 2,
        T174aModeManual = 3,
        T174aModeStop = 4,
        T174aModeCharge = 5
    }

    public enum _TStartCond
    {
        dtStartImmediat = 0,
        dtStartKey = 1,
        dtStartTimeHaveCome = 2
    }

    public enum _TStopCond
    {
        dtStopMemFull = 0,
        dtStopEndLess = 1,
        dtStopKey = 2,
        dtStopTime = 3
    }

    public interface IT174aConf
    {
        int TempCorF { get; set; }
        int Display { get; set; }
    }

    public interface T174aProg
    {
        IT174aConf Conf { get; }
        string Title { get; set; }
        string Comments { get; set; }
        string DeliveryAdress { get; set; }
        string ChannelName { get; set; }
        short MaxTitleLen { get; }
        short MaxCommentsLen { get; }
        short MaxDeliveryAdressLen { get; }
        short MaxChannelNameLen { get; }
        int Interval { get; set; }
        int NrOfReadings { get; set; }
        _TStartCond StartCondition { get; set; }
        _TStopCond StopCondition { get; set; }
        DateTime StartTime { get; set; }
        float LowerLimit { get; set; }
        float UpperLimit { get; set; }
        int LowerLimitSet { get; }
        void Save();
        void Start();
        void Stop();
    }

    public interface T174aInstrument
    {
        T174aProg Prog { get; }
        _T174Mode Mode { get; }
        int BatRemaining { get; }
        string VerFw { get; }
        int ActMemCount { get; }
    }

    public class T174aConfClass : IT174aConf
    {
        public T174aConfClass()
        {
            TempCorF = 1;
            Display = 1;
        }

        public int TempCorF { get; set; }
        public int Display { get; set; }

        internal T174aConfClass Copy()
        {
            return (T174aConfClass)MemberwiseClone();
        }
    }

    /// <summary>
    /// The program of a logger. The instrument hands out a copy of the device's program; Save
    /// writes it to the device, Start and Stop start and stop the recording.
    /// </summary>
    public class T174aProgClass : T174aProg
    {
        private T174aDevice _device;
        private float _lowerLimit;

        public T174aProgClass()
        {
            Conf = new T174aConfClass();
            Title = "";
            Comments = "";
            DeliveryAdress = "";
            ChannelName = "";
            Interval = 60;
            NrOfReadings = 1;
            StartTime = DateTime.Now;
        }

        public IT174aConf Conf { get; private set; }
        public string Title { get; set; }
        public string Comments { get; set; }
        public string DeliveryAdress { get; set; }
        public string ChannelName { get; set; }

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

        public short MaxChannelNameLen
        {
            get { return 20; }
        }

        public int Interval { get; set; }
        public int NrOfReadings { get; set; }
        public _TStartCond StartCondition { get; set; }
        public _TStopCond StopCondition { get; set; }
        public DateTime StartTime { get; set; }

        /// <summary>
        /// The lower alarm limit; LowerLimitSet tells whether one was programmed.
        /// </summary>
        public float LowerLimit
        {
            get { return _lowerLimit; }
            set
            {
                _lowerLimit = value;
                LowerLimitSet = 1;
            }
        }

        public float UpperLimit { get; set; }
        public int LowerLimitSet { get; private set; }

        /// <summary>
        /// Writes the program to the device, which then waits for its start. A recording logger
        /// can't be programmed.
        /// </summary>
        public void Save()
        {
            if (Device.Mode == _T174Mode.T174aModeRecord)
            {
                throw new InvalidOperationException("the logger is recording");
            }
            Device.Program = Copy(null);
            Device.Mode = _T174Mode.T174aModeWait;
        }

        /// <summary>
        /// Starts a waiting logger; its program takes the start time set.
        /// </summary>
        public void Start()
        {
            if (Device.Mode != _T174Mode.T174aModeWait)
            {
                throw new InvalidOperationException("the logger is not waiting for its start");
            }
            Device.Program.StartTime = StartTime;
            Device.Mode = _T174Mode.T174aModeRecord;
        }

        public void Stop()
        {
            if (Device.Mode != _T174Mode.T174aModeRecord)
            {
                throw new InvalidOperationException("the logger is not recording");
            }
            Device.Mode = _T174Mode.T174aModeStop;
        }

        private T174aDevice Device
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

        internal T174aProgClass Copy(T174aDevice device)
        {
            T174aProgClass copy = (T174aProgClass)MemberwiseClone();
            copy._device = device;
            copy.Conf = ((T174aConfClass)Conf).Copy();
            return copy;
        }
    }

    /// <summary>
    /// The instrument of the logger at a COM port.
    /// </summary>
    public class T174aInstrumentClass : T174aInstrument
    {
        private T174aDevice _device;

        /// <summary>
        /// Opens the instrument on the 174 at the COM port; throws a COMException when none
        /// answers there.
        /// </summary>
        public void Open(short port)
        {
            _device = AttachedDevices.Find<T174aDevice>(port, "");
            Prog = _device.Program.Copy(_device);
        }

        public T174aProg Prog { get; private set; }

        public _T174Mode Mode
        {
            get { return _device.Mode; }
        }

        public int BatRemaining
        {
            get { return _device.BatRemaining; }
        }

        public string VerFw
        {
            get { return _device.VerFw; }
        }

        /// <summary>
        /// The number of readings in the memory.
        /// </summary>
        public int ActMemCount
        {
            get { return _device.ReadingsCount; }
        }
    }
}

namespace LoggerDevices
{
    using T174ALib;

    /// <summary>
    /// A simulated obbera 174 with the program saved last, its mode and its battery (in percent).
    /// </summary>
    public class T174aDevice : SimulatedDevice
    {
        public T174aDevice(string ident)
            : base(ident)
        {
            VerFw = "1.00";
            BatRemaining = 100;
            Mode = _T174Mode.T174aModeWait;
            Program = new T174aProgClass();
        }

        public string VerFw { get; set; }
        public int BatRemaining { get; set; }
        public _T174Mode Mode { get; set; }

        /// <summary>
        /// The program saved on the device.
        /// </summary>
        public T174aProgClass Program { get; set; }
    }
}
