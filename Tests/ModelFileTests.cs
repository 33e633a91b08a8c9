/*
 * Tests the file and model layer. A measurement is exported through ModelIEVI2 to a temporary .vi2
 * file and read back through tcvi2fileClass. A block of rows is copied out of a measurement.
 * ModelManager finds ModelIEVI2 and picks it by its extension. Measurement builds the shared test
 * data: a two-channel protocol in which row r holds 4.25 + r and 50, and the humidity of row 1 is
 * flagged non-numeric. Dispose releases what ModelIEVI2 holds on the file before deleting it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obbera.Model;
using SydaTia;
using Tcddka;
using TeldaNor;
using TeldaNor.IRD;
using Xunit;

namespace Obbera.Tests
{
    public class ModelFileTests : IDisposable
    {
        private static readonly DateTime Start = new DateTime(2024, 1, 2, 3, 4, 0);
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own file name
        /// through the Guid.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "obbera-" + Guid.NewGuid() + ".vi2");

        public void Dispose()
        {
            // The file is released through ModelIEVI2 first, and only then deleted.
            new ModelIEVI2().DisposeFileResources(_file);
            File.Delete(_file);
        }

        /// <summary>
        /// Two channels (°C with limits, %rH without); row r holds 4 + r °C and 50 %rH, row 1's
        /// humidity is non-numeric.
        /// </summary>
        private static ProtocolMeasurement Measurement(int rows)
        {
            Protocol protocol = new Protocol { Title = "cold room", Ident = "58012345" };
            protocol.Descs.Add("T1", 1, 1, true, 2.0, 8.0);
            // A channel with an empty name reads back from the file as "no name".
            protocol.Descs.Add("", 3, 0, false, 0.0, 0.0);
            for (int row = 0; row < rows; row++)
            {
                protocol.AddRow(Start.AddMinutes(row), new[] { 4.25 + row, 50.0 }, new[] { false, row == 1 });
            }
            ProtocolMeasurement measurement = new ProtocolMeasurement(protocol);
            measurement.InitChannels();
            return measurement;
        }

        private static void AssertSameMeasurement(IMeasurement expected, IMeasurement actual)
        {
            Assert.Equal(expected.NumberOfChannels, actual.NumberOfChannels);
            Assert.Equal(expected.NumberOfRows, actual.NumberOfRows);
            for (int channel = 0; channel < expected.NumberOfChannels; channel++)
            {
                Assert.Equal(expected.GetChannel(channel).Name, actual.GetChannel(channel).Name);
                // Units are compared by reference, so the unit read back must be the same object,
                // not an equal copy.
                Assert.Same(expected.GetChannel(channel).Unit, actual.GetChannel(channel).Unit);
                Assert.Equal(expected.GetChannel(channel).Precision, actual.GetChannel(channel).Precision);
                for (int row = 0; row < expected.NumberOfRows; row++)
                {
                    IMeasurand want = expected.GetMeasurand(row, channel);
                    IMeasurand got = actual.GetMeasurand(row, channel);
                    Assert.Equal(want.Time, got.Time);
                    Assert.Equal((double)(ObberaDouble)want.Value, (ObberaDouble)got.Value);
                    Assert.Equal(want.IsNonNumeric, got.IsNonNumeric);
                }
            }
        }

        [Fact]
        public void ExportedVi2FileHoldsTheSameChannelsUnitsDatesAndValues()
        {
            ProtocolMeasurement original = Measurement(3);
            new ModelIEVI2().ExportTo(_file, original);
            // Saving again under the same name, as a user does after a change, writes the file again.
            new ModelIEVI2().ExportTo(_file, original);

            // Read back the way ImportFrom does once the main window is disabled.
            tcvi2fileClass vi2File = new tcvi2fileClass();
            Assert.True(vi2File.Load(_file));
            Assert.Equal(1, vi2File.Count);
            // Count is 1, so the first item from the enumerator is the only protocol in the file.
            IEnumerator protocols = (IEnumerator)vi2File._NewEnum;
            protocols.MoveNext();
            ProtocolMeasurement read = new ProtocolMeasurement((Protocol)protocols.Current);
            read.InitChannels();

            AssertSameMeasurement(original, read);
            Assert.Equal("no name", read.GetChannel(1).Name);
            // AssertSameMeasurement has already matched the precisions, so the original channel
            // also has -1.
            Assert.Equal(-1, read.GetChannel(0).Precision);
            // The reading flagged non-numeric (row 1, humidity) reads back as NaN.
            Assert.True(double.IsNaN((ObberaDouble)read.GetMeasurand(1, 1).Value));
            // A measurement with no rows cannot be exported.
            Assert.Throws<NoMeasurementDataException>(() => new ModelIEVI2().ExportTo(_file + "2", Measurement(0)));
        }

        [Fact]
        public void CopiedBlockHoldsExactlyTheChosenRows()
        {
            ProtocolMeasurement measurement = Measurement(5);

            // Copy takes rows 1 to 3 inclusive, giving three rows, from minute 1 to minute 3.
            ProtocolMeasurement copy = measurement.Copy(1, 3);

            Assert.Equal(3, copy.NumberOfRows);
            Assert.Equal(Start.AddMinutes(1), copy.StartTime);
            Assert.Equal(Start.AddMinutes(3), copy.EndTime);
            // Row 0 of the copy is original row 1: 4.25 + 1 = 5.25, and its humidity is the
            // non-numeric reading.
            Assert.Equal(5.25, (ObberaDouble)copy.GetMeasurand(0, 0).Value);
            Assert.True(copy.GetMeasurand(0, 1).IsNonNumeric);
            // Rows 3 to 5 run past the last row (4) of the five, so Copy throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => measurement.Copy(3, 5));
        }

        [Fact]
        public void LoadModelsFindsModelIEVI2AndChoosesItByExtension()
        {
            Dictionary<Type, ModelBase> models = new ModelManager().LoadModels();

            Assert.IsType<ModelIEVI2>(models[typeof(ModelIEVI2)]);
            List<ModelIEBase> ieModels = models.Values.OfType<ModelIEBase>().ToList();
            // GetModel picks the import/export model by the extension, given without the dot.
            Assert.IsType<ModelIEVI2>(ModelIEBase.GetModel(ieModels, "vi2"));
            Assert.Equal("VI2-Datei für Comsoft (*.vi2)|*.vi2", ModelIEBase.BuildFilterString(ieModels));
        }
    }
}
