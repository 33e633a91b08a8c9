using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LoggerDevices;
using Obbera.Model;
using Obbera.Page;
using SydaTia;
using T17CALib;
using Xunit;

namespace Obbera.Tests
{
    /// <summary>
    /// The configuration page's conversions and templates that need no WPF type: a channel read
    /// from a logger becomes the page's VMChannelSettings through PresenterConverter, and
    /// templates go through TemplateService to the family model and its REP_Logger file.
    /// (PresenterDeviceSettings and VMConfiguration hold WPF types, so the °C/°F change of limits
    /// and formula values and the pressure unit change they make can't run here.)
    /// </summary>
    public class ConfigurationTests
    {
        [Fact]
        public void FahrenheitChannelTakesTheCelsiusRangeOfTheChosenProbeInFahrenheit()
        {
            T17caDevice device = new T17caDevice("obbera 176 T2", "176F1");
            device.AddChannel("T1", 1, 1, -30f, 70f, "NTC", "Pt100", "abgeschaltet").SetRange("NTC", -40, 120).SetRange("Pt100", -200, 600);
            device.Program.Conf.TempUnit = (short)Unit.DegreeFahrenheit.Ordinal;
            AttachedDevices.Attach(0, "F1", device);
            ModelLogger logger = new ModelLogger();
            logger.ChangeLoggerTo(new ModelLogger175_176 { USBSerialNumber = "F1" });
            Assert.True(logger.Connect());
            LoggerSettingsBase settings = logger.ReadConfigurationDataFromLogger();

            VMChannelSettings channel = PresenterConverter.ReadChannelSettings(settings.Channels[0], 1, settings.TempUnit == TemperatureUnit.Celsius);
            channel.SelectedProbeTypeIndex = 0;
            double[] ntc = { channel.MinThreshold, channel.MaxThreshold };
            channel.SelectedProbeTypeIndex = 1;

            Assert.Equal(new[] { -40.0, 248.0 }, ntc);
            Assert.Equal(new[] { -328.0, 1112.0 }, new[] { channel.MinThreshold, channel.MaxThreshold });
            Assert.Equal("Pt100", PresenterConverter.StoreChannelSettings(channel).ActiveProbeType);
            logger.Disconnect();
        }

        [Fact]
        public void TemplateStoredForADeviceTypeIsReadBackUnchangedAndOnlyForThatType()
        {
            ModelLogger175_176 model = new ModelLogger175_176();
            TemplateService service = new TemplateService(model);
            string name = "test " + Guid.NewGuid();
            // The page reads the names first, which loads the templates already in the file.
            service.ReadTemplateNames("obbera 176 T2");
            LoggerTemplateBase template = model.GetLoggerTemplate();
            template.Name = name;
            template.DeviceType = "obbera 176 T2";
            template.StartCondition = StartConditionValue.DateTime;
            template.StartMeasureDate = new DateTime(2026, 5, 1, 8, 30, 0);
            template.StopCondition = StopConditionValue.NrOfReadings;
            template.NrOfReadings = 500;
            template.TempUnit = TemperatureUnit.Fahrenheit;
            template.HumidityUnit = (int)HumidityUnit.DewPointC;
            template.PressureUnit = (int)PressureUnit.hPa;
            template.MeasuringInterval = 300;
            template.MeasInterval = 60;
            template.DisplayActiveTriState = DisplayActiveTriState.On5Sec;
            template.ChkInterval = new List<int>(); // the file gives an unset list back empty
            template.Channels.Add(new ChannelTemplate { Name = "T1", Active = true, ProbeType = { "NTC", "Pt100" }, ActiveProbeType = "Pt100", LowerThreshold = 35.6f, UpperThreshold = 77f, ChannelUnit = "°F", FormulaIsEnabled = true, FormulaValue = 50, FormulaUnit = "°F" });

            try
            {
                Assert.True(service.StoreTemplate(template, name, "obbera 176 T2"));

                Assert.Contains(name, service.ReadTemplateNames("obbera 176 T2"));
                Assert.DoesNotContain(name, service.ReadTemplateNames("obbera 176 H1"));
                Assert.Equal(Xml(template), Xml(service.ReadTemplate(name, "obbera 176 T2")));
            }
            finally
            {
                Assert.True(service.DeleteTemplate(name, "obbera 176 T2"));
            }
            Assert.DoesNotContain(name, service.ReadTemplateNames("obbera 176 T2"));
        }

        private static string Xml(LoggerTemplateBase template)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(template.GetType()).Serialize(writer, template);
            return writer.ToString();
        }
    }
}
