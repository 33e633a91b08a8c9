/*
 * Keeps a sorted list of the machine's serial port names and, when a device change message reports
 * an arrival or a completed removal, compares it with a fresh query and raises SerialPortsChanged
 * with the added and removed names. Messages reach it only through WndProc on the shared Instance.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using SydaTia;

namespace HAL_Logger
{

    public class SerialPortsChangedEventArgs : EventArgs
    {
        public SerialPortsChangedEventArgs(List<String> added, List<String> removed) {
            Added = added;
            Removed = removed;
        }
        public List<String> Added { get; private set; }
        public List<String> Removed { get; private set; }
    }

    public delegate void SerialPortsChangedEventHandler(object sender, SerialPortsChangedEventArgs e);

    public class SerialDeviceWatcher
    {
        /// <summary>
        /// Filled when the watcher is created, so the first event reports changes since then.
        /// </summary>
        private readonly List<string> _serialPorts = SerialPort.GetPortNames().OrderBy(a => a).ToList();

        private const int WM_DEVICECHANGE = 0x0219; // device change event, from WinUser.h
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        private static SerialDeviceWatcher _instance;
        public static SerialDeviceWatcher Instance
        {
            get
            {
                // Created on first access; later accesses return the same watcher.
                return _instance ?? (_instance = new SerialDeviceWatcher());
            }
        }

        /// <summary>
        /// The empty delegate lets SerialPortsChanged be raised without a null check.
        /// </summary>
        public event SerialPortsChangedEventHandler SerialPortsChanged = delegate { };

        private void UpdateSerialPortsList()
        {
            List<string> ports = SerialPort.GetPortNames().OrderBy(a => a).ToList();

            // Example: stored {COM1, COM3} and query {COM1, COM4} give remove {COM3} and add
            // {COM4}. The event still fires when both are empty.
            List<string> remove = new List<string>(_serialPorts.Except(ports));
            List<string> add = new List<string>(ports.Except(_serialPorts));

            remove.ForEach(a => _serialPorts.Remove(a));
            add.ForEach(a => _serialPorts.Add(a));
            SerialPortsChangedEventArgs args = new SerialPortsChangedEventArgs(add, remove);
            SerialPortsChanged(this, args);
        }

        public IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_DEVICECHANGE)
            {
                if ((int)wParam == DBT_DEVICEARRIVAL || (int)wParam == DBT_DEVICEREMOVECOMPLETE)
                {
                    UpdateSerialPortsList();
                }
            }

            // Never sets handled, so the message is not marked as processed.
            return IntPtr.Zero;
        }

    }


}
