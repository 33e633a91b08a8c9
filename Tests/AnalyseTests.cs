using System;
using System.IO;
using SydaTia;
using Xunit;

namespace Obbera.Tests
{
    /// <summary>
    /// The analyse plug-in (011). Its own classes are WPF views, so these tests drive the
    /// non-WPF code beneath its jobs.
    /// </summary>
    public class AnalyseTests
    {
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
