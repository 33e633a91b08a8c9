// Stand-in for what the loggers' drivers put on a PC: the USB plug/unplug notifier (COM class
// tcusbwtc of TCUSBEVTLib, which no registry serves), and the loggers themselves. Start, called
// once by the program's start, makes UsbNotifier the class object of tcusbwtc in this process, so
// that `new tcusbwtcClass()` gets it, and attaches the simulated loggers listed in the file
// SimulatedLoggers.txt in the program's folder (none without the file). Each line is one logger:
//   family; COM port number or USB serial number; device type; the values in its memory
// e.g. "obbera 175/176; 2002; obbera 176 H1; 45.5 46 46.5". Each reading has its value on each
// channel; the readings are one programmed interval apart and end now.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using TCUSBEVTLib;
using Tcddka;

namespace LoggerDevices
{
    public static class SimulatedPC
    {
        public const string FileName = "SimulatedLoggers.txt";

        private const uint ClsctxInprocServer = 1;
        private const uint RegclsMultipleUse = 1;

        [DllImport("ole32.dll")]
        private static extern int CoRegisterClassObject(ref Guid clsid, [MarshalAs(UnmanagedType.IUnknown)] object factory, uint context, uint flags, out uint cookie);

        public static void Start()
        {
            Guid clsid = typeof(tcusbwtcClass).GUID;
            Marshal.ThrowExceptionForHR(CoRegisterClassObject(ref clsid, new NotifierFactory(), ClsctxInprocServer, RegclsMultipleUse, out _));

            string file = Path.Combine(AppContext.BaseDirectory, FileName);
            if (!File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
                    Attach(line.Split(';').Select(field => field.Trim()).ToArray());
            }
        }

        private static void Attach(string[] fields)
        {
            int number = int.Parse(fields[1], CultureInfo.InvariantCulture);
            string type = fields[2];
            double[] values = fields[3].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(value => double.Parse(value, CultureInfo.InvariantCulture)).ToArray();
            string ident = type + " " + number;
            switch (fields[0])
            {
                case "obbera 174":
                    T174aDevice d174 = new T174aDevice(ident);
                    d174.Channels.Add("T1", 1, 1, true, -30, 70);
                    d174.Program.ChannelName = "T1";
                    d174.Program.StartTime = Fill(d174, d174.Program.Interval, values);
                    d174.Program.NrOfReadings = values.Length;
                    AttachedDevices.Attach(number, d174);
                    break;
                case "obbera 580":
                    T580Device d580 = new T580Device(ident);
                    d580.Channels.Add("T1", 1, 1, true, -30, 70);
                    Fill(d580, 60, values);
                    AttachedDevices.Attach(number, d580);
                    break;
                case "obbera 174-2010":
                    T17baDevice d2010 = new T17baDevice(type, ident);
                    d2010.AddChannel("T", 1, 1, -20, 70);
                    if (type == "174H")
                        d2010.AddChannel("RH", 3, 1, 0, 100);
                    d2010.Program.StartTime = Fill(d2010, d2010.Program.Interval, values);
                    d2010.Program.NrOfReadings = values.Length;
                    AttachedDevices.Attach(0, number.ToString(CultureInfo.InvariantCulture), d2010);
                    break;
                case "obbera 175/177":
                    T177aDevice d177 = new T177aDevice(type, ident);
                    foreach (Channel channel in ChannelsOf(type))
                        d177.AddChannel(channel.Name, channel.Unit, 1, channel.Lower, channel.Upper, channel.Probe);
                    d177.Program.StartTime = Fill(d177, d177.Program.Interval, values);
                    d177.Program.NrOfReadings = values.Length;
                    AttachedDevices.Attach(number, d177);
                    break;
                case "obbera 175/176":
                    T17caDevice d176 = new T17caDevice(type, ident);
                    foreach (Channel channel in ChannelsOf(type))
                        d176.AddChannel(channel.Name, channel.Unit, 1, channel.Lower, channel.Upper, channel.Probe).SetRange(channel.Probe, channel.Lower, channel.Upper);
                    d176.Program.StartTime = Fill(d176, d176.Program.Interval, values);
                    d176.Program.NrOfReadings = values.Length;
                    AttachedDevices.Attach(0, number.ToString(CultureInfo.InvariantCulture), d176);
                    break;
                default:
                    throw new FormatException("no logger family " + fields[0] + " in " + FileName);
            }
        }

        /// <summary>
        /// Puts one protocol into the device's memory: a reading for each value, that value on each
        /// channel, interval seconds apart and ending now. Returns the time of the first reading.
        /// </summary>
        private static DateTime Fill(SimulatedDevice device, int interval, double[] values)
        {
            DateTime start = DateTime.Now.AddSeconds(-interval * Math.Max(0, values.Length - 1));
            Protocol protocol = new Protocol { Title = "recording 1", Ident = device.Ident };
            foreach (Desc desc in device.Channels)
                protocol.Descs.Add(desc.Clone());
            for (int row = 0; row < values.Length; row++)
                protocol.AddRow(start.AddSeconds(interval * row), Enumerable.Repeat(values[row], device.Channels.Count).ToArray(), new bool[device.Channels.Count]);
            device.Readings.Add(protocol);
            return start;
        }

        private struct Channel
        {
            internal string Name;
            internal short Unit;
            internal float Lower;
            internal float Upper;
            internal string Probe;
        }

        /// <summary>
        /// The channels of a 175/176 or 175/177 type: humidity and temperature for an H type, and
        /// pressure too for a P type; for a T or S type as many temperature or current channels as
        /// the digit after the letter.
        /// </summary>
        private static List<Channel> ChannelsOf(string type)
        {
            Channel humidity = new Channel { Name = "H1", Unit = 3, Lower = 0, Upper = 100, Probe = "HygroClip" };
            Channel temperature = new Channel { Name = "T1", Unit = 1, Lower = -30, Upper = 70, Probe = "NTC" };
            Match code = Regex.Match(type, @"[\s\-]([THPS])(\d)", RegexOptions.IgnoreCase);
            string letter = code.Success ? code.Groups[1].Value.ToUpperInvariant() : "T";
            if (letter == "H")
                return new List<Channel> { humidity, temperature };
            if (letter == "P")
                return new List<Channel> { humidity, temperature, new Channel { Name = "P1", Unit = 23, Lower = 600, Upper = 1100, Probe = "Pressure" } };
            int count = code.Success ? int.Parse(code.Groups[2].Value) : 1;
            return Enumerable.Range(1, count).Select(nr => letter == "S"
                ? new Channel { Name = "S" + nr, Unit = 17, Lower = 4, Upper = 20, Probe = "4-20 mA" }
                : new Channel { Name = "T" + nr, Unit = 1, Lower = -30, Upper = 70, Probe = "NTC" }).ToList();
        }

        [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IClassFactory
        {
            [PreserveSig]
            int CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object outer, ref Guid iid, out IntPtr instance);

            [PreserveSig]
            int LockServer(bool doLock);
        }

        /// <summary>
        /// The class object of tcusbwtc: each instance it creates is a new UsbNotifier.
        /// </summary>
        [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
        private sealed class NotifierFactory : IClassFactory
        {
            public int CreateInstance(object outer, ref Guid iid, out IntPtr instance)
            {
                instance = IntPtr.Zero;
                if (outer != null)
                    return unchecked((int)0x80040110); // CLASS_E_NOAGGREGATION
                IntPtr unknown = Marshal.GetIUnknownForObject(new UsbNotifier());
                try
                {
                    return Marshal.QueryInterface(unknown, in iid, out instance);
                }
                finally
                {
                    Marshal.Release(unknown);
                }
            }

            public int LockServer(bool doLock)
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// The USB notifier: Register keeps the sink it is given and tells it of each 174-2010 (type
    /// 19) and 175/176 (type 25) attached on USB, and of each one attached or detached later;
    /// Unregister drops the sink. The calls are posted to the registering thread, so they come
    /// after Register has returned.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class UsbNotifier : Itcusbwtc
    {
        private _Itcusbevent _sink;
        private SynchronizationContext _context;

        public UsbNotifier()
        {
            AttachedDevices.UsbChanged += (serial, device) =>
            {
                if (device == null)
                    Post(serial, sink => sink.OnRemoval(int.Parse(serial, CultureInfo.InvariantCulture)));
                else
                    Arrive(serial, device);
            };
        }

        public void Register(object pDisp)
        {
            _sink = (_Itcusbevent)pDisp;
            _context = SynchronizationContext.Current ?? new SynchronizationContext();
            foreach (KeyValuePair<string, SimulatedDevice> usb in AttachedDevices.OnUsb())
                Arrive(usb.Key, usb.Value);
        }

        public void Unregister()
        {
            _sink = null;
        }

        private void Arrive(string serial, SimulatedDevice device)
        {
            int type = device is T17baDevice ? 19 : device is T17caDevice ? 25 : 0;
            if (type != 0)
                Post(serial, sink => sink.OnArrival(type, int.Parse(serial, CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Posts a call to the sink; loggers whose serial number is not a number are not reported.
        /// </summary>
        private void Post(string serial, Action<_Itcusbevent> call)
        {
            _Itcusbevent sink = _sink;
            if (sink != null && int.TryParse(serial, NumberStyles.None, CultureInfo.InvariantCulture, out _))
                _context.Post(state => call(sink), null);
        }
    }
}
