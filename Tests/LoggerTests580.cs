/*
 * Tests a 580 logger driven through ModelLogger. Attach fills a T580Device with protocols of
 * made-up readings and registers it at a COM port through AttachedDevices. Connect builds a
 * ModelLogger, switches it to a ModelLogger580 on that port and connects. Each test uses its own
 * port (91 to 94), so the devices the tests register do not share a port. The tests cover connect
 * and disconnect, the status counts, reading out one chosen protocol, and clearing the memory.
 */
using System;
using System.Threading;
using LoggerDevices;
using Obbera.Model;
using SydaTia;
using Tcddka;
using Xunit;

namespace Obbera.Tests
{
    /// <summary>
    /// The jobs on an obbera 580 at a COM port, through ModelLogger as the device and import pages
    /// join it, on the Itdstaimp stand-in. Each test attaches its logger at a port of its own.
    /// </summary>
    public class LoggerTests580
    {
        /// <summary>
        /// A 580 holding one protocol per entry of rows, each with that many readings.
        /// </summary>
        private static T580Device Attach(short port, params int[] rows)
        {
            // The ident is "580" followed by the port, so port 92 gives "58092", which the status
            // test compares against DeviceIdent.
            T580Device device = new T580Device("580" + port);
            for (int nr = 0; nr < rows.Length; nr++)
            {
                Protocol protocol = new Protocol { Title = "recording " + (nr + 1), Ident = device.Ident };
                protocol.Descs.Add("T1", 1, 1, false, 0.0, 0.0);
                for (int row = 0; row < rows[nr]; row++)
                {
                    // Protocol nr starts on day 1 + nr, with one reading per minute; a reading's
                    // value is 10 × (nr + 1) + row, so protocol 1, row 1 holds 21.0.
                    protocol.AddRow(new DateTime(2024, 3, 1 + nr, 8, 0, 0).AddMinutes(row), new[] { 10.0 * (nr + 1) + row }, new[] { false });
                }
                device.Readings.Add(protocol);
            }
            AttachedDevices.Attach(port, device);
            return device;
        }

        private static ModelLogger Connect(short port)
        {
            ModelLogger logger = new ModelLogger();
            ModelLogger580 model = new ModelLogger580();
            // The 580 model is switched in and given its port before Connect, which uses that
            // port.
            logger.ChangeLoggerTo(model);
            model.ComPort = port;
            logger.Connect();
            return logger;
        }

        [Fact]
        public void ConnectsToThe580OnItsPort()
        {
            Attach(91);

            ModelLogger logger = Connect(91);

            Assert.True(logger.Connected);
            Assert.Equal("obbera 580", logger.DeviceFamilyType);
            logger.Disconnect();
            Assert.False(logger.Connected);
        }

        [Fact]
        public void StatusShowsTheProtocolsAndReadingsInMemory()
        {
            T580Device device = Attach(92, 5, 7, 3);
            device.BatRemaining = 80;
            ModelLogger logger = Connect(92);

            LoggerSettingsBase status = logger.ReadConfigurationDataFromLogger();

            Assert.Equal(3, logger.GetNumberOfProtocols());
            Assert.Equal(3, status.NumberOfProtocols);
            // The readings of all protocols add up: 5 + 7 + 3 = 15.
            Assert.Equal(15, status.NumberMeasurementValues);
            Assert.Equal(80, status.BatRemainingInPercent);
            Assert.Equal("580" + 92, status.DeviceIdent);
        }

        [Fact]
        public void TheChosenProtocolIsReadOut()
        {
            Attach(93, 5, 150);
            ModelLogger logger = Connect(93);
            using ManualResetEventSlim completed = new ManualResetEventSlim();
            logger.ImportDataCompletedEvent += (sender, e) => completed.Set();

            // The index is zero-based, so 1 picks the second protocol, the one with 150 readings.
            logger.ProtocolIndex = 1;
            ProtocolMeasurement measurement = logger.ImportDataFromLogger((done, total) => { });

            // Import completion is signalled by ImportDataCompletedEvent, which the test waits for
            // for up to 5000 ms.
            Assert.True(completed.Wait(5000));
            Assert.Equal(150, measurement.NumberOfRows);
            Assert.Equal(21.0, (ObberaDouble)measurement.GetMeasurand(1, 0).Value);
        }

        [Fact]
        public void AfterClearMemNoProtocolIsLeft()
        {
            Attach(94, 5, 7);
            ModelLogger logger = Connect(94);

            logger.ClearMem();

            Assert.Equal(0, logger.GetNumberOfProtocols());
            Assert.Equal(0, logger.ReadConfigurationDataFromLogger().NumberMeasurementValues);
            // With no protocol left in memory, an import throws instead of returning an empty
            // measurement.
            Assert.Throws<NoMeasurementDataException>(() => logger.ImportDataFromLogger((done, total) => { }));
        }
    }
}
