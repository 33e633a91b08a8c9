/*
 * Tests for connecting an entry from the logger list. ConnectEntry switches ModelLogger to the
 * given family model and hands it the entry's COM port (serial families only) and serial number.
 * If Connect succeeds, it marks the shared ContextInfo as connected and raises its device-changed
 * event. The handler captures the family the logger reports at that moment, and that value is what
 * the tests compare with the entry name.
 */
using System;
using LoggerDevices;
using Obbera.Model;
using Obbera.Page;
using SydaTia;
using T177ALib;
using T17BALib;
using Xunit;

namespace Obbera.Tests
{
    /// <summary>
    /// Connecting an entry of the device settings page's logger list, done as
    /// ConnectedLoggersService.Connect does it (that class needs the WPF USB watcher), on the
    /// device stand-ins: the entry's port or serial number reaches the family model, and the
    /// family the connected model reports is the name the status and configuration factories
    /// choose the views by.
    /// </summary>
    public class DeviceSettingsTests
    {
        private static string ConnectEntry(VMInfoLogger entry, ModelLoggerBase family, ModelLogger logger)
        {
            // A fresh object is used as the sender so the handler reacts only to the event this
            // call raises, not to others raised on the shared ContextInfo singleton.
            object service = new object();
            string familyOnDeviceChanged = null;
            EventHandler<EventArgs> handler = (sender, e) =>
            {
                if (sender == service && ContextInfo.GetInstance().IsConnected)
                {
                    // The family name is read inside the handler, so it is the name listeners
                    // would see when they are told of the change.
                    familyOnDeviceChanged = logger.DeviceFamilyType;
                }
            };
            // ContextInfo is a process-wide instance, so the handler is removed in the finally
            // block. This happens even when Connect throws, so it cannot fire during later tests.
            ContextInfo.GetInstance().DeviceChangedEvent += handler;
            try
            {
                logger.ChangeLoggerTo(family);
                // Only serial families take a COM port; USB families are found by the serial
                // number alone.
                if (family is ModelLoggerSerial)
                {
                    ((ModelLoggerSerial)family).ComPort = (short)entry.SerialPort;
                }
                family.USBSerialNumber = entry.SerialNumber;
                // DeviceID is set before connecting, so it already names this entry when the event
                // is raised.
                ContextInfo.GetInstance().DeviceID = entry.SerialNumber;
                if (logger.Connect())
                {
                    ContextInfo.GetInstance().IsConnected = true;
                    ContextInfo.GetInstance().CallDeviceChangedEvent(service);
                }
            }
            finally
            {
                ContextInfo.GetInstance().DeviceChangedEvent -= handler;
            }
            // This returns null if Connect returned false, because the event is then never raised.
            return familyOnDeviceChanged;
        }

        [Fact]
        public void Rs232EntryConnectsTheLoggerAtTheChosenComPort()
        {
            T177aDevice device = new T177aDevice("Obbera 177-T1", "17761");
            device.AddChannel("T1", 1, 1, -30f, 70f, "NTC", "abgeschaltet");
            AttachedDevices.Attach(61, device);
            VMInfoLogger entry = new VMInfoLogger { Name = "obbera 175/177", PortTypeTemplateSelector = LoggerConnectionPort.RS232 };
            entry.SerialPortString = "COM61";
            ModelLogger logger = new ModelLogger();

            string family = ConnectEntry(entry, new ModelLogger175_177(), logger);

            Assert.True(logger.Connected);
            // The family reported after connecting equals the entry's name, and the views are
            // chosen by this name.
            Assert.Equal(entry.Name, family);
            Assert.Equal("Obbera 177-T1", logger.DeviceType);
            logger.Disconnect();
        }

        [Fact]
        public void UsbEntryConnectsTheLoggerWithItsSerialNumber()
        {
            T17baDevice device = new T17baDevice("174H", "174-2010 D1");
            device.AddChannel("T", 1, 1, -20f, 70f);
            // USB loggers are attached at port 0 under their serial number, which matches the
            // entry's SerialNumber.
            AttachedDevices.Attach(0, "4711", device);
            VMInfoLogger entry = new VMInfoLogger { Name = "obbera 174-2010", SerialNumber = "4711", PortTypeTemplateSelector = LoggerConnectionPort.USB };
            ModelLogger logger = new ModelLogger();

            string family = ConnectEntry(entry, new ModelLogger174_2010(), logger);

            Assert.True(logger.Connected);
            Assert.Equal(entry.Name, family);
            Assert.Equal("174H", logger.DeviceType);
            logger.Disconnect();
        }
    }
}
