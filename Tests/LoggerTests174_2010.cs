using System;
using System.Collections.Generic;
using System.Threading;
using LoggerDevices;
using Obbera.Model;
using SydaTia;
using T17BALib;
using Tcddka;
using Xunit;

namespace Obbera.Tests
{
    /// <summary>
    /// The jobs on an obbera 174-2010 on USB (port 0 and its serial number), through ModelLogger as
    /// the device page joins it, on the T17BALib stand-in. Each test attaches its logger with a
    /// serial number of its own.
    /// </summary>
    public class LoggerTests174_2010
    {
        private static T17baDevice Attach(string serial)
        {
            // The ident is "174-2010 " followed by the serial, so each attached device has a
            // different ident.
            T17baDevice device = new T17baDevice("174H", "174-2010 " + serial);
            device.AddChannel("T", 1, 1, -20f, 70f);
            device.AddChannel("RH", 3, 1, 0f, 100f);
            AttachedDevices.Attach(0, serial, device);
            return device;
        }

        private static ModelLogger Connect(string serial)
        {
            ModelLogger logger = new ModelLogger();
            ModelLogger174_2010 model = new ModelLogger174_2010();
            logger.ChangeLoggerTo(model);
            // Port 0 stands for USB here, so the serial number alone selects the device.
            model.ComPort = 0;
            model.USBSerialNumber = serial;
            logger.Connect();
            return logger;
        }

        [Fact]
        public void ConnectsToTheLoggerWithItsSerialNumberAndFailsOnAnother()
        {
            Attach("B1");

            ModelLogger logger = Connect("B1");

            Assert.True(logger.Connected);
            Assert.Equal("174H", logger.DeviceType);
            // This is the same family string the 174-2010 status view returns as its
            // DeviceFamilyType.
            Assert.Equal("obbera 174-2010", logger.DeviceFamilyType);
            logger.Disconnect();
            Assert.False(logger.Connected);
            // No device is attached under "B9", so the helper's Connect throws
            // LoggerConnectionException, which the helper does not catch.
            Assert.Throws<LoggerConnectionException>(() => Connect("B9"));
        }

        [Fact]
        public void ConfigurationWrittenIsReadBackAfterReconnecting()
        {
            Attach("B2");
            ModelLogger logger = Connect("B2");
            LoggerSettings174_2010 settings = (LoggerSettings174_2010)logger.ReadConfigurationDataFromLogger();
            settings.DeviceName = "cold room";
            settings.DeviceComments = "north wall";
            // 300 s is exactly 5 minutes, so unlike the 174's 150 s it comes back unchanged and
            // can be compared directly.
            settings.MeasuringInterval = 300;
            settings.StartCondition = StartConditionValue.DateTime;
            settings.StartMeasureDate = DateTime.Today.AddDays(2).AddHours(8);
            settings.StopCondition = StopConditionValue.NrOfReadings;
            settings.NrOfReadings = 500;
            settings.TempUnit = TemperatureUnit.Fahrenheit;
            settings.HumRForRH = 1;
            settings.Channels[0].Name = "freezer";
            settings.Channels[0].LowerThreshold = -15f;
            // The upper threshold is set on the second (RH) channel to show that settings for each
            // channel reach the device beyond the first one.
            settings.Channels[1].UpperThreshold = 80f;

            Assert.True(logger.StoreConfigurationDataToLogger(settings));
            logger.Disconnect();
            logger.Connect();
            LoggerSettingsBase read = logger.ReadConfigurationDataFromLogger();

            Func<LoggerSettingsBase, object[]> fields = s => new object[]
            {
                s.DeviceName, s.DeviceComments, s.MeasuringInterval, s.StartCondition, s.StartMeasureDate, s.StopCondition,
                s.NrOfReadings, s.TempUnit, s.HumRForRH, s.Channels[0].Name, s.Channels[0].LowerThreshold, s.Channels[1].UpperThreshold
            };
            Assert.Equal(fields(settings), fields(read));
        }

        [Fact]
        public void StartRecordsAndStopEndsTheRecording()
        {
            T17baDevice device = Attach("B3");
            ModelLogger logger = Connect("B3");
            Assert.True(logger.CanStartMeasuring());

            logger.StartMeasuring();

            Assert.Equal(LoggerMode.RECORD, logger.ReadConfigurationDataFromLogger().Mode);
            // While recording, the write is refused and reported as false.
            Assert.False(logger.StoreConfigurationDataToLogger(logger.ReadConfigurationDataFromLogger()));
            logger.StopMeasuring();
            // For this family, stopping leaves the device finished and reported as END, and a new
            // start is refused. The 174 reports RESET instead, and the 177 can start again.
            Assert.Equal(_T17baMode.T17baModeFinished, device.Mode);
            Assert.Equal(LoggerMode.END, logger.ReadConfigurationDataFromLogger().Mode);
            Assert.False(logger.CanStartMeasuring());
        }

        [Fact]
        public void ReadOutReturnsTheLoggersReadingsWithProgress()
        {
            T17baDevice device = Attach("B4");
            Protocol protocol = new Protocol { Ident = device.Ident };
            protocol.Descs.Add("T", 1, 1, true, -20.0, 70.0);
            protocol.Descs.Add("RH", 3, 1, true, 0.0, 100.0);
            for (int row = 0; row < 250; row++)
            {
                // T holds 4.0 + row and RH holds 55.5, and only RH at row 2 is flagged, so row 1
                // gives T = 5.0.
                protocol.AddRow(new DateTime(2024, 5, 6, 7, 0, 0).AddMinutes(row), new[] { 4.0 + row, 55.5 }, new[] { false, row == 2 });
            }
            device.Readings.Add(protocol);
            ModelLogger logger = Connect("B4");
            List<short> progress = new List<short>();
            using ManualResetEventSlim completed = new ManualResetEventSlim();
            logger.ImportDataCompletedEvent += (sender, e) => completed.Set();

            Assert.True(logger.CanImportDataWithProgress());
            // The returned object is the same one logger.Measurement holds once the completed
            // event has fired.
            ProtocolMeasurement measurement = logger.ImportDataFromLogger((done, total) => progress.Add(done));

            Assert.True(completed.Wait(5000));
            Assert.Same(measurement, logger.Measurement);
            // Progress is reported every 100 rows and at the end: 250 rows give 100, 200 and 250.
            Assert.Equal(new short[] { 100, 200, 250 }, progress);
            Assert.Equal(250, measurement.NumberOfRows);
            Assert.Equal("RH", measurement.GetChannel(1).Name);
            Assert.Equal(5.0, (ObberaDouble)measurement.GetMeasurand(1, 0).Value);
            Assert.Equal(55.5, (ObberaDouble)measurement.GetMeasurand(1, 1).Value);
            // Row 2 of the RH column was flagged, so it reads back as non-numeric.
            Assert.True(measurement.GetMeasurand(2, 1).IsNonNumeric);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            T17baDevice device = Attach("B5");
            device.Password = "1234";
            ModelLogger logger = Connect("B5");

            Assert.False(logger.ReadConfigurationDataFromLogger().IsNotPasswordProtected);
            // Only the password set on the device is accepted.
            Assert.False(logger.IsCorrectPassword("4321"));
            Assert.True(logger.IsCorrectPassword("1234"));
        }
    }
}
