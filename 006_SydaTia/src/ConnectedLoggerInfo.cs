/*
 * Mutable record of one attached logger: names, connection flag, native handle, IDs, serial
 * number, COM port and interface type.
 */
using System;

namespace SydaTia
{
    public class ConnectedLoggerInfo
    {
        public string Name;
        public string Description;
        public bool Connected;

        public System.IntPtr ftHandle;

        public uint ID;
        public uint LocId;
        public string SerialNumber;
        public string ComPortName;
        public LoggerHardwareInterfaceType HardwareInterface;
    }
}
