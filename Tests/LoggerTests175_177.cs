using System;
using System.Collections.Generic;
using System.Threading;
using LoggerDevices;
using Obbera.Model;
using SydaTia;
using T177ALib;
using Tcddka;
using Xunit;

namespace Obbera.Tests
{
    /// <summary>
    /// The jobs on an obbera 177 at a COM port, through ModelLogger as the device page joins it,
    /// on the T177ALib stand-in. Each test attaches its logger at a port of its own.
    /// </summary>
    public class LoggerTests175_177
    {
        private static T177aDevice Attach(short port)
        {
            // The ident is "177" followed by the port; the device type is the first argument,
            // "Obbera 177-T1".
            T177aDevice device = new T177aDevice("Obbera 177-T1", "177" + port);
            // Each channel lists "NTC" and "abgeschaltet" as its probe types.
            device.AddChannel("T1", 1, 1, -30f, 70f, "NTC", "abgeschaltet");
            device.AddChannel("T2", 1, 1, -30f, 70f, "NTC", "abgeschaltet");
            AttachedDevices.Attach(port, device);
            return device;
        }

        private static ModelLogger Connect(short port)
        {
            ModelLogger logger = new ModelLogger();
            ModelLogger175_177 model = new ModelLogger175_177();
            logger.ChangeLoggerTo(model);
            // The port is set on the family model after ChangeLoggerTo and before Connect.
            model.ComPort = port;
            logger.Connect();
            return logger;
        }

        [Fact]
        public void ConnectsToTheLoggerOnItsPortAndFailsOnAnEmptyPort()
        {
            Attach(71);

            ModelLogger logger = Connect(71);

            Assert.True(logger.Connected);
            Assert.Equal("Obbera 177-T1", logger.DeviceType);
            logger.Disconnect();
            Assert.False(logger.Connected);
            // Nothing is attached at port 79, so the helper's Connect throws
            // LoggerConnectionException.
            Assert.Throws<LoggerConnectionException>(() => Connect(79));
        }

        [Fact]
        public void ConfigurationWrittenIsReadBackAfterReconnecting()
        {
            Attach(72);
            ModelLogger logger = Connect(72);
            LoggerSettings175_177 settings = (LoggerSettings175_177)logger.ReadConfigurationDataFromLogger();
            settings.DeviceName = "cold room";
            settings.DeviceComments = "north wall";
            // 300 s is a whole 5 minutes, so it can be compared unchanged after reconnecting.
            settings.MeasuringInterval = 300;
            settings.StartCondition = StartConditionValue.DateTime;
            settings.StartMeasureDate = DateTime.Today.AddDays(2).AddHours(8);
            settings.StopCondition = StopConditionValue.Full;
            settings.NrOfReadings = 500;
            settings.TempUnit = TemperatureUnit.Fahrenheit;
            // Turning off the alarm LED and deactivating channel 2 (below) check that these fields
            // also reach the device and come back.
            settings.AlarmLEDActive = false;
            settings.Channels[0].Name = "freezer";
            settings.Channels[0].LowerThreshold = -25f;
            settings.Channels[1].Active = false;

            Assert.True(logger.StoreConfigurationDataToLogger(settings));
            logger.Disconnect();
            logger.Connect();
            LoggerSettingsBase read = logger.ReadConfigurationDataFromLogger();

            Func<LoggerSettingsBase, object[]> fields = s => new object[]
            {
                s.DeviceName, s.DeviceComments, s.MeasuringInterval, s.StartCondition, s.StartMeasureDate, s.StopCondition,
                s.NrOfReadings, s.TempUnit, s.AlarmLEDActive, s.Channels[0].Name, s.Channels[0].LowerThreshold, s.Channels[1].Active
            };
            Assert.Equal(fields(settings), fields(read));
        }

        [Fact]
        public void StartRecordsAndStopEndsTheRecording()
        {
            T177aDevice device = Attach(73);
            ModelLogger logger = Connect(73);
            Assert.True(logger.CanStartMeasuring());

            logger.StartMeasuring();

            Assert.Equal(LoggerMode.RECORD, logger.ReadConfigurationDataFromLogger().Mode);
            // While recording, the write is refused and reported as false.
            Assert.False(logger.StoreConfigurationDataToLogger(logger.ReadConfigurationDataFromLogger()));
            logger.StopMeasuring();
            // For the 177, stopping leaves the device finished. Unlike the 174-2010, a new start
            // is allowed again straight away.
            Assert.Equal(_T177Mode.T177aModeFinished, device.Mode);
            Assert.True(logger.CanStartMeasuring());
        }

        [Fact]
        public void ReadOutReturnsTheLoggersReadingsWithProgress()
        {
            T177aDevice device = Attach(74);
            Protocol protocol = new Protocol { Ident = device.Ident };
            protocol.Descs.Add("T1", 1, 1, true, -30.0, 70.0);
            protocol.Descs.Add("T2", 1, 1, true, -30.0, 70.0);
            for (int row = 0; row < 150; row++)
            {
                // T1 holds 4.0 + row and T2 holds −18.5, and only T2 at row 2 is flagged, so row 1
                // gives T1 = 5.0.
                protocol.AddRow(new DateTime(2024, 5, 6, 7, 0, 0).AddMinutes(row), new[] { 4.0 + row, -18.5 }, new[] { false, row == 2 });
            }
            device.Readings.Add(protocol);
            ModelLogger logger = Connect(74);
            List<short> progress = new List<short>();
            using ManualResetEventSlim completed = new ManualResetEventSlim();
            // The import completes in the background, so the test waits on this event before it
            // checks the result.
            logger.ImportDataCompletedEvent += (sender, e) => completed.Set();

            ProtocolMeasurement measurement = logger.ImportDataFromLogger((done, total) => progress.Add(done));

            Assert.True(completed.Wait(5000));
            Assert.Same(measurement, logger.Measurement);
            // Progress is reported every 100 rows and at the end: 150 rows give 100 and 150.
            Assert.Equal(new short[] { 100, 150 }, progress);
            Assert.Equal(150, measurement.NumberOfRows);
            Assert.Equal("T2", measurement.GetChannel(1).Name);
            Assert.Same(Unit.DegreeCelsius, measurement.GetChannel(0).Unit);
            Assert.Equal(5.0, (ObberaDouble)measurement.GetMeasurand(1, 0).Value);
            Assert.Equal(-18.5, (ObberaDouble)measurement.GetMeasurand(1, 1).Value);
            Assert.True(measurement.GetMeasurand(2, 1).IsNonNumeric);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            T177aDevice device = Attach(75);
            device.Password = "1234";
            ModelLogger logger = Connect(75);

            Assert.False(logger.ReadConfigurationDataFromLogger().IsNotPasswordProtected);
            Assert.False(logger.IsCorrectPassword("4321"));
            Assert.True(logger.IsCorrectPassword("1234"));
        }

        [Fact]
        public void AfterABatteryChangeTheChosenTemperatureRangeIsSet()
        {
            T177aDevice device = Attach(76);
            // With the battery-changed flag set, reading the configuration throws
            // LoggerBatIsChangedException, which lists the device's alternative temperature
            // ranges.
            device.BatIsChanged = true;
            device.AltOpTemps.AddRange(new[] { "-20..+70 °C", "-40..+85 °C" });
            ModelLogger logger = Connect(76);

            LoggerBatIsChangedException changed = Assert.Throws<LoggerBatIsChangedException>(() => logger.ReadConfigurationDataFromLogger());
            Assert.Equal(device.AltOpTemps, changed.TempRangeList);
            // The chosen range and date are written back through the exception. This sets the
            // device's OpTemp and clears its flag.
            changed.SetBatteryChangedDateAndTempRange("-40..+85 °C", DateTime.Today);

            Assert.Equal("-40..+85 °C", device.OpTemp);
            Assert.False(device.BatIsChanged);
            // With the flag cleared, reading the configuration succeeds again.
            Assert.Equal("Obbera 177-T1", logger.ReadConfigurationDataFromLogger().DeviceType);
        }
    }
}
