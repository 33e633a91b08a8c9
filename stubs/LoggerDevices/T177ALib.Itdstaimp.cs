// Stand-in for the obbera 580 part of the vendor library T177ALib (COM, not served by any
// registry): the 580's instrument Itdstaimp (memory statistics, firmware version, battery,
// clearing the memory). T580Device is the simulated 580 (AttachedDevices.cs): its memory holds
// the protocols a test put into its Readings, one per recording; ClearMem empties it.
using System;
using LoggerDevices;

namespace T177ALib
{
    public interface Itdstaimp
    {
        string VerFw { get; }
        int BatRemaining { get; }

        /// <summary>
        /// The size of the memory in readings (memCount) and the readings still free (memFree).
        /// </summary>
        void MemStats(ref int memCount, ref int memFree);

        /// <summary>
        /// Deletes all protocols in the memory.
        /// </summary>
        void ClearMem();
    }

    /// <summary>
    /// The instrument of the 580 at a port.
    /// </summary>
    public class tdstaimpClass : Itdstaimp
    {
        private T580Device _device;

        /// <summary>
        /// Opens the instrument on the 580 at the COM port; throws a COMException when none
        /// answers there.
        /// </summary>
        public void Open(short port)
        {
            _device = AttachedDevices.Find<T580Device>(port, "");
        }

        public string VerFw
        {
            get { return _device.VerFw; }
        }

        public int BatRemaining
        {
            get { return _device.BatRemaining; }
        }

        public void MemStats(ref int memCount, ref int memFree)
        {
            memCount = _device.MemCount;
            memFree = Math.Max(0, _device.MemCount - _device.ReadingsCount);
        }

        public void ClearMem()
        {
            _device.Readings.Clear();
        }
    }
}

namespace LoggerDevices
{
    /// <summary>
    /// A simulated obbera 580 with its firmware version, battery and memory size; its protocols
    /// are its Readings.
    /// </summary>
    public class T580Device : SimulatedDevice
    {
        public T580Device(string ident)
            : base(ident)
        {
            VerFw = "1.00";
            BatRemaining = 100;
            MemCount = 64000;
        }

        public string VerFw { get; set; }
        public int BatRemaining { get; set; }
        public int MemCount { get; set; }
    }
}
