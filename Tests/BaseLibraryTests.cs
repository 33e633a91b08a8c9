/*
 * Unit tests for the shared library. They cover the temperature and pressure converters, finding a
 * Unit by its ordinal, text and language lookup in Localize, the column layout of AlarmTable, and
 * storing, reading and removing a logger template through Repository in an XML file.
 */
using System;
using System.IO;
using System.Linq;
using REP_Logger;
using SydaTia;
using TeldaNor;
using Xunit;

namespace Obbera.Tests
{
    public class UnitTests
    {
        [Fact]
        public void CelsiusAndFahrenheitConvertBothWays()
        {
            // 100 °C gives 100 × 9 / 5 + 32 = 212 °F, and −40 is the point where both scales
            // agree; the last argument compares to 6 decimal places.
            Assert.Equal(212.0, ConvertCelsiusFahrenheit.CelsiusToFahrenheit(100.0), 6);
            Assert.Equal(-40.0, ConvertCelsiusFahrenheit.FahrenheitToCelsius(-40.0), 6);
        }

        [Fact]
        public void PressureConvertsBetweenUnitsAndRejectsUnknownPair()
        {
            // One psi is 68.9475729316836 mbar, and hPa and mbar are the same size, so 10 stays
            // 10. An unsupported pair throws KeyNotFoundException rather than returning a value.
            Assert.Equal(68.9475729316836, PressureUnitConverter.Convert(1.0, PressureUnit.psi, PressureUnit.mbar), 9);
            Assert.Equal(10.0, PressureUnitConverter.Convert(10.0, PressureUnit.hPa, PressureUnit.mbar), 9);
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => PressureUnitConverter.Convert(1.0, PressureUnit.mbar, PressureUnit.Invalid));
        }

        [Fact]
        public void UnitFoundByOrdinalShowsItsSymbol()
        {
            // Lookup returns the shared static instances, which is why Assert.Same is used.
            // Ordinal 2 is DegreeFahrenheit and 0 is Absolute, and ordinal 9 has no unit and
            // throws ArgumentException.
            Unit unit = Unit.getUnitByOrdinal(2);
            Assert.Same(Unit.DegreeFahrenheit, unit);
            Assert.Equal("°F", unit.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Assert.Same(Unit.Absolute, Unit.getUnitByOrdinal(0));
            Assert.Throws<ArgumentException>(() => Unit.getUnitByOrdinal(9));
        }

        [Fact]
        public void UnknownKeyThrowsTranslationNotFound()
        {
            // A known key returns its text, and a missing key throws instead of handing the key
            // back.
            Assert.Equal("Deviation", Localize.GetText("Diff"));
            Assert.Throws<TranslationNotFoundException>(() => Localize.GetText("NoSuchKeyAnywhere"));
        }

        [Fact]
        public void LanguagesOfferedAreTheFallbackAndEachSatellite()
        {
            string[] names = Localize.GetAllLanguages().Select(c => c.Name).OrderBy(n => n).ToArray();
            // The names are sorted so the comparison does not depend on the order GetAllLanguages
            // returns them in.
            Assert.Equal(new[] { "en-GB", "ja", "ko", "zh" }, names);
        }
    }

    public class TableTests
    {
        [Fact]
        public void AlarmTableHasIdDateAndValueAndDiffPerChannel()
        {
            // With 3 channels the table has 8 columns: ID, date-time, then a Value and a Diff
            // column for each channel (2 + 3 × 2 = 8).
            AlarmTable table = new AlarmTable(new FakeMeasurement { ReturnNumberOfChannels = 3 });

            Assert.Equal(8, table.Columns.Count);
            Assert.Equal("ID", table.Columns[0].ColumnName);
            Assert.Equal(Localize.GetText("DateTime"), table.Columns[1].ColumnName);
            Assert.EndsWith("(Value)$-2", table.Columns[2].ColumnName);
            Assert.EndsWith("(Diff)$-2", table.Columns[3].ColumnName);
        }
    }

    public class RepositoryTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temp file name, and xUnit calls Dispose after each test,
        /// which deletes it.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "obbera-" + Guid.NewGuid() + ".xml");

        public void Dispose()
        {
            File.Delete(_file);
        }

        [Fact]
        public void TemplateStoredReadBackAndRemoved()
        {
            Repository repository = new Repository { FileName = _file };
            LoggerTemplate580 template = new LoggerTemplate580 { Name = "cold room", DeviceType = "580", MeasuringInterval = 60, TempUnit = TemperatureUnit.Fahrenheit };
            template.Channels.Add(new ChannelTemplate { Name = "T1", Active = true, UpperThreshold = 8f, LowerThreshold = 2f });

            Assert.True(repository.StoreSettingsData(template, "cold room", "580"));

            // The template is read back through a separate Repository on the same file, not
            // through the object that stored it.
            Repository reader = new Repository { FileName = _file };
            Assert.Equal(new[] { "cold room" }, reader.GetTemplateNames(typeof(LoggerTemplate580), "580"));
            // Names are filtered by device type as well as template type, so the "580" template is
            // not listed under "174".
            Assert.Empty(reader.GetTemplateNames(typeof(LoggerTemplate580), "174"));
            LoggerTemplateBase read = reader.ReadSettingsData(typeof(LoggerTemplate580), "cold room", "580");
            Assert.Equal(60, read.MeasuringInterval);
            Assert.Equal(TemperatureUnit.Fahrenheit, read.TempUnit);
            Assert.Equal(8f, read.Channels[0].UpperThreshold);

            Assert.True(reader.RemoveSettingsData(typeof(LoggerTemplate580), "cold room", "580"));
            // A third, fresh Repository confirms that the removal reached the file.
            Assert.Empty(new Repository { FileName = _file }.GetTemplateNames(typeof(LoggerTemplate580), "580"));
        }
    }
}
