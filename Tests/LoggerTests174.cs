using System;
using HAL_Logger;
using LoggerDevices;
using Obbera.Model;
using SydaTia;
using T174ALib;
using Tcddka;
using Xunit;

namespace Obbera.Tests
{
    /// <summary>
    /// The jobs on an obbera 174 at a COM port, through ModelLogger as the device page joins it,
    /// on the T174ALib stand-in. Each test attaches its logger at a port of its own.
    /// </summary>
    public class LoggerTests174
    {
        private static T174aDevice Attach(short port)
        {
            // The ident is "174" followed by the port number, for example "17481" for port 81; the
            // device type checked later is still "174".
            T174aDevice device = new T174aDevice("174" + port);
            AttachedDevices.Attach(port, device);
            return device;
        }

        private static ModelLogger Connect(short port, ObberaLogger174 hal = null)
        {
            ModelLogger logger = new ModelLogger();
            // Passing in the HAL object lets a test compare ModelLogger's behaviour with a direct
            // call on the HAL.
            ModelLogger174 model = new ModelLogger174(hal ?? new ObberaLogger174());
            logger.ChangeLoggerTo(model);
            // The port is set on the family model after ChangeLoggerTo and before Connect, which
            // opens it.
            model.ComPort = port;
            // Connect's result is ignored here, so the tests check Connected themselves.
            logger.Connect();
            return logger;
        }

        [Fact]
        public void ConnectsToThe174OnItsPort()
        {
            Attach(81);

            ModelLogger logger = Connect(81);

            Assert.True(logger.Connected);
            Assert.Equal("174", logger.DeviceType);
            logger.Disconnect();
            Assert.False(logger.Connected);
        }

        [Fact]
        public void ConfigurationWrittenIsReadBackAfterReconnecting()
        {
            Attach(82);
            ModelLogger logger = Connect(82);
            LoggerSettings174 settings = (LoggerSettings174)logger.ReadConfigurationDataFromLogger();
            settings.DeviceName = "cold room";
            settings.DeviceComments = "north wall";
            settings.DeliveryAdress = "dock 4";
            settings.MeasuringInterval = 150;
            settings.StartCondition = StartConditionValue.DateTime;
            // The start date is relative to today, so it is always in the future when the test
            // runs.
            settings.StartMeasureDate = DateTime.Today.AddDays(2).AddHours(8);
            settings.StopCondition = StopConditionValue.Full;
            settings.NrOfReadings = 500;
            settings.TempUnit = TemperatureUnit.Fahrenheit;
            settings.DisplayActive = false;
            settings.Channels[0].Name = "freezer";
            settings.Channels[0].LowerThreshold = -25f;
            settings.Channels[0].UpperThreshold = 10f;

            Assert.True(logger.StoreConfigurationDataToLogger(settings));
            logger.Disconnect();
            logger.Connect();
            LoggerSettings174 read = (LoggerSettings174)logger.ReadConfigurationDataFromLogger();

            Func<LoggerSettings174, object[]> fields = s => new object[]
            {
                s.DeviceName, s.DeviceComments, s.DeliveryAdress, s.StartCondition, s.StartMeasureDate, s.StopCondition,
                s.NrOfReadings, s.TempUnit, s.DisplayActive, s.Channels[0].Name, s.Channels[0].LowerThreshold, s.Channels[0].UpperThreshold
            };
            // MeasuringInterval is not in this list: 150 s is not a whole number of minutes and
            // comes back as 2 minutes, or 120 s.
            Assert.Equal(fields(settings), fields(read));
            // The interval is stored in whole minutes.
            Assert.Equal(120, read.MeasuringInterval);
            // The channel unit follows the TempUnit written above, so Fahrenheit gives "°F".
            Assert.Equal("°F", read.Channels[0].ChannelUnit);
        }

        [Fact]
        public void StartRecordsAndStopEndsTheRecording()
        {
            T174aDevice device = Attach(83);
            ObberaLogger174 hal = new ObberaLogger174();
            ModelLogger logger = Connect(83, hal);
            Assert.True(logger.CanStartMeasuring());

            logger.StartMeasuring();

            LoggerSettingsBase recording = logger.ReadConfigurationDataFromLogger();
            Assert.Equal(LoggerMode.RECORD, recording.Mode);
            // While recording, ModelLogger reports the refused write as false, whereas the HAL
            // object called directly throws HAL_LoggerModeException.
            Assert.False(logger.StoreConfigurationDataToLogger(recording));
            Assert.Throws<HAL_LoggerModeException>(() => hal.StoreConfigurationDataToLogger(recording));
            logger.StopMeasuring();
            // For the 174, stopping puts the device into its stop mode, reported as RESET. A new
            // start is then refused, but configuration can be written again.
            Assert.Equal(_T174Mode.T174aModeStop, device.Mode);
            Assert.Equal(LoggerMode.RESET, logger.ReadConfigurationDataFromLogger().Mode);
            Assert.False(logger.CanStartMeasuring());
            Assert.True(logger.CanWriteData());
        }

        [Fact]
        public void ReadOutReturnsTheLoggersReadings()
        {
            T174aDevice device = Attach(84);
            Protocol protocol = new Protocol { Ident = device.Ident };
            // There is one channel, and each row holds 4.0 + row, so row 1 is 5.0. Only row 3 is
            // flagged, and it reads back as non-numeric.
            protocol.Descs.Add("C:1", 1, 1, true, -30.0, 70.0);
            for (int row = 0; row < 30; row++)
            {
                protocol.AddRow(new DateTime(2024, 5, 6, 7, 0, 0).AddMinutes(row), new[] { 4.0 + row }, new[] { row == 3 });
            }
            device.Readings.Add(protocol);
            ModelLogger logger = Connect(84);
            // The number of readings already shows in the configuration before the readout.
            Assert.Equal(30, logger.ReadConfigurationDataFromLogger().NumberMeasurementValues);

            // The 174 imports without progress, so the callback is ignored and the measurement
            // comes back from this call directly.
            ProtocolMeasurement measurement = logger.ImportDataFromLogger((done, total) => { });

            Assert.False(logger.CanImportDataWithProgress());
            Assert.Same(measurement, logger.Measurement);
            Assert.Equal(30, measurement.NumberOfRows);
            Assert.Equal("C:1", measurement.GetChannel(0).Name);
            Assert.Same(Unit.DegreeCelsius, measurement.GetChannel(0).Unit);
            Assert.Equal(5.0, (ObberaDouble)measurement.GetMeasurand(1, 0).Value);
            Assert.True(measurement.GetMeasurand(3, 0).IsNonNumeric);
        }
    }
}
