/*
 * Tests a 175/176 logger connected over USB end to end through ModelLogger. Attach registers a
 * simulated device under port 0 and a serial, and Connect builds a ModelLogger with a
 * ModelLogger175_176 pointed at that same port and serial. Each test then calls logger methods and
 * checks the results against the device object's state. Serials differ per test so that each test
 * finds its own device in the shared AttachedDevices registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LoggerDevices;
using Obbera.Model;
using SydaTia;
using T17CALib;
using Tcddka;
using Xunit;

namespace Obbera.Tests
{
    /// <summary>
    /// The jobs on an obbera 175/176 on USB, through ModelLogger as the device page joins it, on
    /// the T17CALib stand-in. Each test attaches its logger under a USB serial number of its own.
    /// </summary>
    public class LoggerTests175_176
    {
        /// <summary>
        /// Builds a two-channel device with probe types Pt100, NTC and "abgeschaltet", each
        /// channel's probe types having their own ranges, and registers it. The device ident is
        /// "176" plus the serial, so "C1" gives "176C1".
        /// </summary>
        private static T17caDevice Attach(string serial, string type = "obbera 176 T2")
        {
            T17caDevice device = new T17caDevice(type, "176" + serial);
            device.AddChannel("T1", 1, 1, -30f, 70f, "Pt100", "NTC", "abgeschaltet").SetRange("Pt100", -200, 600).SetRange("NTC", -40, 120);
            device.AddChannel("T2", 1, 1, -30f, 70f, "Pt100", "NTC", "abgeschaltet").SetRange("Pt100", -200, 600).SetRange("NTC", -40, 120);
            AttachedDevices.Attach(0, serial, device);
            return device;
        }

        /// <summary>
        /// Connect finds the device only if the port and serial set here match the values Attach
        /// registered. They must be set before logger.Connect is called.
        /// </summary>
        private static ModelLogger Connect(string serial)
        {
            ModelLogger logger = new ModelLogger();
            ModelLogger175_176 model = new ModelLogger175_176();
            logger.ChangeLoggerTo(model);
            model.ComPort = 0;
            model.USBSerialNumber = serial;
            logger.Connect();
            return logger;
        }

        [Fact]
        public void ConnectsToTheLoggerWithItsSerialNumber()
        {
            Attach("C1");

            ModelLogger logger = Connect("C1");

            Assert.True(logger.Connected);
            Assert.Equal("obbera 175/176", logger.DeviceFamilyType);
            Assert.Equal("obbera 176 T2", logger.DeviceType);
            logger.Disconnect();
            Assert.False(logger.Connected);
        }

        [Fact]
        public void ConfigurationWithFormulaAndProbeTypesIsReadBackAfterReconnecting()
        {
            // The device is fetched from Attach because the formula entries are added after the
            // device is built.
            T17caDevice device = Attach("C2");
            device.AddFormula(0);
            device.AddFormula(1);
            ModelLogger logger = Connect("C2");
            LoggerSettings175_176 settings = (LoggerSettings175_176)logger.ReadConfigurationDataFromLogger();
            // The full probe type list for a channel is read back in the order AddChannel gave it.
            Assert.Equal(new[] { "Pt100", "NTC", "abgeschaltet" }, settings.Channels[0].ProbeType);
            settings.DeviceName = "cold room";
            settings.MeasuringInterval = 300;
            settings.StopCondition = StopConditionValue.NrOfReadings;
            settings.NrOfReadings = 500;
            settings.DisplayActiveTriState = DisplayActiveTriState.Off;
            settings.Channels[0].ActiveProbeType = "NTC";
            settings.Channels[0].UpperThreshold = 8f;
            settings.Channels[0].FormulaIsEnabled = true;
            settings.Channels[0].FormulaOperatorSelectedIndex = 1;
            settings.Channels[0].FormulaValue = 25.0;
            settings.Channels[1].Active = false;
            settings.FormulaCombinationSelectedIndex = 1;

            // The store call returns true when the device accepts the configuration. The reconnect
            // makes the read that follows come from the device, not from the settings object
            // written just before.
            Assert.True(logger.StoreConfigurationDataToLogger(settings));
            logger.Disconnect();
            logger.Connect();
            LoggerSettingsBase read = logger.ReadConfigurationDataFromLogger();

            // Projects the written fields so a single assertion compares the stored values with
            // the ones read back. Channels[1].FormulaIsEnabled is never set here, so its
            // first-read value must survive the round trip.
            Func<LoggerSettingsBase, object[]> fields = s => new object[]
            {
                s.DeviceName, s.MeasuringInterval, s.StopCondition, s.NrOfReadings, s.DisplayActiveTriState,
                s.Channels[0].ActiveProbeType, s.Channels[0].UpperThreshold, s.Channels[0].FormulaIsEnabled,
                s.Channels[0].FormulaOperatorSelectedIndex, s.Channels[0].FormulaValue, s.Channels[1].Active,
                s.Channels[1].FormulaIsEnabled, s.FormulaCombinationSelectedIndex
            };
            Assert.Equal(fields(settings), fields(read));
            // Channel 1 was made inactive, and its active probe type reads back as the last entry
            // of its probe list.
            Assert.Equal("abgeschaltet", read.Channels[1].ActiveProbeType);
            // Channel 0 now uses NTC, so its thresholds come from the NTC range of -40 to 120.
            Assert.Equal(new[] { -40.0, 120.0 }, new[] { read.Channels[0].MinThreshold, read.Channels[0].MaxThreshold });
            // ProbeTempRangeInfos[0] holds the range of the first probe type, Pt100, whatever the
            // channel's active state.
            Assert.Equal(new[] { -200.0, 600.0 }, new[] { read.Channels[1].ProbeTempRangeInfos[0].MinValue, read.Channels[1].ProbeTempRangeInfos[0].MaxValue });
        }

        [Fact]
        public void InFahrenheitTheTemperatureRangeIsConvertedOnceAndTheHumidityRangeNot()
        {
            T17caDevice device = new T17caDevice("obbera 176 H1", "176C3");
            device.AddChannel("H1", 3, 1, 10f, 90f, "HygroClip");
            device.AddChannel("T1", 1, 1, -30f, 70f, "NTC");
            device.Program.Conf.TempUnit = (short)Unit.DegreeFahrenheit.Ordinal;
            AttachedDevices.Attach(0, "C3", device);
            ModelLogger logger = Connect("C3");

            LoggerSettingsBase read = logger.ReadConfigurationDataFromLogger();

            Assert.Equal(new[] { 0.0, 100.0 }, new[] { read.Channels[0].MinThreshold, read.Channels[0].MaxThreshold });
            // The NTC range of -40 to 120 °C becomes -40 to 248 °F, since 120 × 9/5 + 32 = 248. A
            // second conversion would give 478.4 at the top. The humidity channel above keeps 0 to
            // 100.
            Assert.Equal(new[] { -40.0, 248.0 }, new[] { read.Channels[1].MinThreshold, read.Channels[1].MaxThreshold });

            T17caDevice h2 = new T17caDevice("obbera 175 H2", "175C8");
            // The second device sets its humidity range explicitly and checks that Fahrenheit mode
            // still leaves it at 0 to 100.
            h2.AddChannel("H1", 3, 1, 10f, 90f, "HygroClip").SetRange("HygroClip", 0, 100);
            h2.Program.Conf.TempUnit = (short)Unit.DegreeFahrenheit.Ordinal;
            AttachedDevices.Attach(0, "C8", h2);

            ChannelSettings humidity = Connect("C8").ReadConfigurationDataFromLogger().Channels[0];

            Assert.True(humidity.IsHumidityChannel);
            Assert.Equal(new[] { 0.0, 100.0 }, new[] { humidity.MinThreshold, humidity.MaxThreshold });
        }

        [Fact]
        public void StartRecordsAndStopEndsTheRecording()
        {
            T17caDevice device = Attach("C4");
            ModelLogger logger = Connect("C4");
            Assert.True(logger.CanStartMeasuring());

            logger.StartMeasuring();

            Assert.Equal(LoggerMode.RECORD, logger.ReadConfigurationDataFromLogger().Mode);
            // While the device is recording, the logger refuses a configuration write and the call
            // returns false.
            Assert.False(logger.StoreConfigurationDataToLogger(logger.ReadConfigurationDataFromLogger()));
            logger.StopMeasuring();
            // Stopping leaves the device in its data-stored mode, which the logger reports as END.
            Assert.Equal(_T17cMode.T17_MODE_DATA_STORED, device.Mode);
            Assert.Equal(LoggerMode.END, logger.ReadConfigurationDataFromLogger().Mode);
        }

        [Fact]
        public void ReadOutReturnsTheLoggersReadingsWithProgress()
        {
            T17caDevice device = Attach("C5");
            Protocol protocol = new Protocol { Ident = device.Ident };
            protocol.Descs.Add("T1", 1, 1, true, -30.0, 70.0);
            protocol.Descs.Add("T2", 1, 1, true, -30.0, 70.0);
            for (int row = 0; row < 150; row++)
            {
                // Channel 0 holds 4.0 + row and channel 1 holds -18.5. The flag array marks
                // channel 1 of row 2 as non-numeric.
                protocol.AddRow(new DateTime(2024, 5, 6, 7, 0, 0).AddMinutes(row), new[] { 4.0 + row, -18.5 }, new[] { false, row == 2 });
            }
            device.Readings.Add(protocol);
            ModelLogger logger = Connect("C5");
            Assert.Equal(150, logger.ReadConfigurationDataFromLogger().NumberMeasurementValues);
            List<short> progress = new List<short>();
            using ManualResetEventSlim completed = new ManualResetEventSlim();
            // The handler is attached before the import starts so the completion signal cannot be
            // missed.
            logger.ImportDataCompletedEvent += (sender, e) => completed.Set();

            ProtocolMeasurement measurement = logger.ImportDataFromLogger((done, total) => progress.Add(done));

            Assert.True(completed.Wait(5000));
            // Progress is reported twice, after 100 of the 150 rows and then at the end.
            Assert.Equal(new short[] { 100, 150 }, progress);
            Assert.Equal(150, measurement.NumberOfRows);
            // Row 1, channel 0 holds 4.0 + 1 = 5.0.
            Assert.Equal(5.0, (ObberaDouble)measurement.GetMeasurand(1, 0).Value);
            Assert.True(measurement.GetMeasurand(2, 1).IsNonNumeric);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            T17caDevice device = Attach("C6");
            device.Password = "1234";
            ModelLogger logger = Connect("C6");

            // Once the device has a password, the settings report that it is protected.
            Assert.False(logger.ReadConfigurationDataFromLogger().IsNotPasswordProtected);
            Assert.False(logger.IsCorrectPassword("4321"));
            Assert.True(logger.IsCorrectPassword("1234"));
        }

        [Fact]
        public void AfterABatteryChangeTheChosenBatteryTypeIsSet()
        {
            T17caDevice device = Attach("C7");
            device.BatIsChanged = true;
            device.AltBatTypes.AddRange(new[] { "Alkaline", "Lithium" });
            ModelLogger logger = Connect("C7");

            // A battery change stops the configuration read with an exception that carries the
            // device's alternative battery types.
            LoggerBatIsChangedException changed = Assert.Throws<LoggerBatIsChangedException>(() => logger.ReadConfigurationDataFromLogger());
            Assert.Equal(device.AltBatTypes, changed.TempRangeList);
            Assert.Null(changed.SetBatteryChangedDateAndTempRange);
            // Choosing a type writes it to the device and clears the changed flag, so the later
            // read succeeds.
            logger.SetTempRange("Lithium");

            Assert.Equal("Lithium", device.BatType);
            Assert.False(device.BatIsChanged);
            Assert.Equal("obbera 176 T2", logger.ReadConfigurationDataFromLogger().DeviceType);
        }
    }
}
