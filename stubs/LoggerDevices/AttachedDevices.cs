// Stand-in for the loggers on the PC's ports (no device is attached here): the registry of
// simulated devices that a test or SimulatedPC.Start attaches, keyed by port (RS232 families: the
// COM port number; USB families: port 0 and the logger's USB serial number), and SimulatedDevice,
// what every simulated instrument holds (ident, channels with current readings, memory of
// protocols). Each family's stand-in library derives its instrument from SimulatedDevice and finds
// it with Find<T>.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Tcddka;

namespace LoggerDevices
{
    /// <summary>
    /// A simulated logger. The toolbox (tcddkClass.Open) reports its ident, its channels with the
    /// current readings and its memory of protocols; a family's derived class adds what that
    /// family's library programs and reads.
    /// </summary>
    public abstract class SimulatedDevice
    {
        protected SimulatedDevice(string ident)
        {
            Ident = ident;
            Channels = new DescCollection();
            CurrentValues = new List<double>();
            Readings = new List<Protocol>();
        }

        /// <summary>
        /// The UnInQue/DevID string of the device.
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// The measuring channels (toolbox columns): name, unit, decimals, limits.
        /// </summary>
        public DescCollection Channels { get; private set; }

        /// <summary>
        /// The current reading of each channel; NaN (or none) reads as non-numeric.
        /// </summary>
        public List<double> CurrentValues { get; private set; }

        /// <summary>
        /// The memory: the protocols the device holds for read-out.
        /// </summary>
        public List<Protocol> Readings { get; private set; }

        /// <summary>
        /// The number of readings in the memory, over all its protocols.
        /// </summary>
        public int ReadingsCount
        {
            get
            {
                int count = 0;
                Readings.ForEach(p => count += p.NumRows);
                return count;
            }
        }
    }

    /// <summary>
    /// The devices attached to the PC, by port and USB serial number ("" on a COM port).
    /// </summary>
    public static class AttachedDevices
    {
        private static readonly Dictionary<string, SimulatedDevice> _devices = new Dictionary<string, SimulatedDevice>();

        public static void Attach(int port, SimulatedDevice device)
        {
            Attach(port, "", device);
        }

        /// <summary>
        /// Raised after a logger is attached on USB (port 0) with its serial number and device, and
        /// after one is detached there, with a null device. The USB notifier passes it on.
        /// </summary>
        internal static event Action<string, SimulatedDevice> UsbChanged;

        public static void Attach(int port, string usbSerial, SimulatedDevice device)
        {
            lock (_devices)
            {
                _devices[Key(port, usbSerial)] = device;
            }
            if (port == 0)
                UsbChanged?.Invoke(usbSerial, device);
        }

        public static void Detach(int port, string usbSerial)
        {
            lock (_devices)
            {
                _devices.Remove(Key(port, usbSerial));
            }
            if (port == 0)
                UsbChanged?.Invoke(usbSerial, null);
        }

        /// <summary>
        /// The loggers attached on USB, by serial number.
        /// </summary>
        internal static Dictionary<string, SimulatedDevice> OnUsb()
        {
            Dictionary<string, SimulatedDevice> usb = new Dictionary<string, SimulatedDevice>();
            lock (_devices)
            {
                foreach (KeyValuePair<string, SimulatedDevice> entry in _devices)
                {
                    if (entry.Key.StartsWith(Key(0, "")))
                        usb[entry.Key.Substring(Key(0, "").Length)] = entry.Value;
                }
            }
            return usb;
        }

        /// <summary>
        /// The device of type T at the port. A port with no device, or with a device of another
        /// family, fails as a call to an absent device does: with a COMException.
        /// </summary>
        public static T Find<T>(int port, string usbSerial) where T : SimulatedDevice
        {
            SimulatedDevice device;
            lock (_devices)
            {
                _devices.TryGetValue(Key(port, usbSerial), out device);
            }
            T found = device as T;
            if (found == null)
            {
                throw new COMException("No device answers on port " + Key(port, usbSerial), unchecked((int)0x80004005));
            }
            return found;
        }

        private static string Key(int port, string usbSerial)
        {
            return port + "/" + (usbSerial ?? "");
        }
    }
}
