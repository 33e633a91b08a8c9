using System;
using System.Collections;
using System.IO;
using Obbera.Model;
using SydaTia;
using Tcddka;
using TeldaNor;
using TeldaNor.IRD;
using Xunit;

namespace Obbera.Tests
{
    /// <summary>
    /// The analyse plug-in (011). Its own classes are WPF views, so these tests drive the
    /// non-WPF code beneath its jobs.
    /// </summary>
    public class AnalyseTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), "obbera-copy-" + Guid.NewGuid() + ".vi2");

        public void Dispose()
        {
            new ModelIEVI2().DisposeFileResources(_file);
            File.Delete(_file);
        }

        /// <summary>
        /// CopyMeasurementProtocol: the selected block is copied, written with ModelIEVI2.ExportTo
        /// and opened back as a file of its own.
        /// </summary>
        [Fact]
        public void CopiedBlockSavedAndOpenedBackHoldsOnlyThatBlock()
        {
            DateTime start = new DateTime(2024, 5, 1, 8, 0, 0);
            Protocol protocol = new Protocol { Title = "freezer", Ident = "17612345" };
            protocol.Descs.Add("T1", 1, 1, true, -25.0, -15.0);
            for (int row = 0; row < 6; row++)
            {
                protocol.AddRow(start.AddMinutes(5 * row), new[] { -20.0 + row }, new[] { false });
            }
            ProtocolMeasurement measurement = new ProtocolMeasurement(protocol);
            measurement.InitChannels();

            new ModelIEVI2().ExportTo(_file, measurement.Copy(2, 4));

            tcvi2fileClass vi2File = new tcvi2fileClass();
            Assert.True(vi2File.Load(_file));
            IEnumerator protocols = (IEnumerator)vi2File._NewEnum;
            protocols.MoveNext();
            ProtocolMeasurement read = new ProtocolMeasurement((Protocol)protocols.Current);
            read.InitChannels();
            Assert.Equal(3, read.NumberOfRows);
            Assert.Equal(start.AddMinutes(10), read.GetMeasurand(0, 0).Time);
            Assert.Equal(-16.0, (ObberaDouble)read.GetMeasurand(2, 0).Value);
            Assert.Equal(-15.0, ((Channel)read.GetChannel(0)).UpperLimit);
        }

        /// <summary>
        /// InitExportFileName: with no recent folder the default import file goes into the
        /// program's own folder, which exists.
        /// </summary>
        [Fact]
        public void DefaultImportFolderIsTheProgramsOwnAndExists()
        {
            string expected = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obbera", "ComSoftBasic");

            Assert.Equal(expected, ProgrammConfig.ApplicationDirectory);
            Assert.True(Directory.Exists(expected));
        }
    }
}
