/*
 * Holds one shared record of the connected device and lets callers announce changes through two
 * events. Setting a property raises nothing, so whoever changes the device calls the matching
 * Call* method afterwards.
 */
using System;

namespace SydaTia
{
    /// <summary>
    /// What the program knows about the connected device, shared by all pages.
    /// </summary>
    public class ContextInfo
    {
        /// <summary>
        /// Created once, when the class is first used; GetInstance always returns this object.
        /// </summary>
        private static readonly ContextInfo _instance = new ContextInfo();

        public static ContextInfo GetInstance()
        {
            return _instance;
        }

        public bool IsConnected { get; set; }
        public string DeviceType { get; set; }
        public string DeviceName { get; set; }
        public string DeviceID { get; set; }
        public string MeasuringLocation { get; set; }
        public int NumberRecords { get; set; }
        public bool NumberMeasurementSupported { get; set; }

        public event EventHandler<EventArgs> DeviceChangedEvent;
        public event EventHandler<EventArgs> DeviceModelChangedEvent;

        /// <summary>
        /// The null-conditional call skips raising when no handler is subscribed.
        /// </summary>
        public void CallDeviceChangedEvent(object sender)
        {
            DeviceChangedEvent?.Invoke(sender, EventArgs.Empty);
        }

        public void CallDeviceModelChangedEvent(object sender)
        {
            DeviceModelChangedEvent?.Invoke(sender, EventArgs.Empty);
        }
    }
}
