using System;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraReports.UI;
using Obbera.Model;
using Obbera.Page;
using Obbera.Page.Reports;
using Tcddka;
using TeldaNor;
using Xunit;

namespace Obbera.Tests
{
    /// <summary>
    /// Reports of the analyse plug-in (011). The report classes set System.Drawing fonts (GDI+)
    /// and MeasurementTable pumps the WPF dispatcher, so these tests drive the data beneath them:
    /// a table in MeasurementTable's layout, ReportData, and the CSV export on the report stand-in.
    /// </summary>
    public class ReportTests : IDisposable
    {
        private static readonly DateTime Start = new DateTime(2024, 3, 4, 5, 6, 0);
        private readonly string _file = Path.Combine(Path.GetTempPath(), "obbera-report-" + Guid.NewGuid() + ".csv");

        public void Dispose()
        {
            File.Delete(_file);
        }

        /// <summary>
        /// The table MeasurementTable builds for a measurement: ID, time, one value column per
        /// channel.
        /// </summary>
        private static DataTable Table(IMeasurement measurement)
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("DateTime", typeof(DateTime));
            for (int channel = 0; channel < measurement.NumberOfChannels; channel++)
            {
                table.Columns.Add("c" + channel, measurement.GetChannel(channel).Type);
            }
            for (int row = 0; row < measurement.NumberOfRows; row++)
            {
                object[] values = new object[measurement.NumberOfChannels + 2];
                values[0] = row + 1;
                values[1] = measurement.GetMeasurand(row, 0).Time;
                for (int channel = 0; channel < measurement.NumberOfChannels; channel++)
                {
                    values[channel + 2] = measurement.GetMeasurand(row, channel).Value;
                }
                table.Rows.Add(values);
            }
            return table;
        }

        /// <summary>
        /// Table and table-and-chart reports bind ReportData.LoggerData: one row per reading, the
        /// channels in order, a channel the logger lacks printed as the placeholder. (ID is left
        /// out: it writes to the Windows debugger through kernel32.)
        /// </summary>
        [Fact]
        public void ReportRowsHoldTheReadingsOfEachChannel()
        {
            Protocol protocol = new Protocol { Title = "cold room", Ident = "58012345" };
            protocol.Descs.Add("T1", 1, 1, true, 2.0, 8.0);
            protocol.Descs.Add("H1", 3, 0, false, 0.0, 0.0);
            for (int row = 0; row < 3; row++)
            {
                protocol.AddRow(Start.AddMinutes(row), new[] { 4.25 + row, 50.0 }, new[] { false, false });
            }
            ProtocolMeasurement measurement = new ProtocolMeasurement(protocol);
            measurement.InitChannels();

            using (ReportData data = new ReportData(Table(measurement)))
            {
                ReportLoggerItem2[] rows = data.LoggerData.Cast<ReportLoggerItem2>().ToArray();
                Assert.Equal(3, data.LoggerData.Count);
                Assert.Equal(Start.AddMinutes(2), rows[2].Date);
                Assert.Equal(6.25, (double)rows[2].Channel1);
                Assert.Equal(50.0, (double)rows[2].Channel2);
                Assert.Equal("----", rows[2].Channel3.ToString());
            }
        }

        /// <summary>
        /// CSV export of the alarm table: the report's DataSource is the alarm rows (as the alarm
        /// reports set it); each row writes value and deviation for all four channels.
        /// </summary>
        [Fact]
        public void AlarmCsvWritesHeaderAndValueAndDeviationPerChannel()
        {
            ReportAlarmData data = new ReportAlarmData();
            data.AlarmData.Add(new ReportAlarmItem { ID = 7, Date = Start, Channel1Value = 31, Channel1DeviationFromLimit = 1, Channel2Value = -3, Channel2DeviationFromLimit = -2 });
            XtraReport report = new XtraReport { DataSource = data.AlarmData };

            report.ExportToObberaAlarmCSV(_file);

            string[] lines = File.ReadAllLines(_file);
            Assert.Equal(2, lines.Length);
            Assert.Equal("Line;Date;Time;Value;Deviation;Value;Deviation;Value;Deviation;Value;Deviation;", lines[0]);
            Assert.Equal("7;" + Start.ToShortDateString() + ";" + Start.ToLongTimeString() + ";31;1;-3;-2;0;0;0;0;", lines[1]);
        }
    }
}
