/*
 * Adds XtraReport extension methods that hide some preview commands and write a report's data
 * source to semicolon-separated UTF-8 files. Each export method writes a localized header, then
 * one line per item of the expected type. When the counted lines exceed 65000, it calls
 * CreateMultiColumnCSV. That method rereads the finished file and writes a sibling file that lays
 * the data out in 65000-row blocks side by side. The first file stays as written.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.IO;
using SydaTia;

namespace Obbera.Page.Reports
{
    public static class ReportExtension
    {
        /// <summary>
        /// Liste der nicht gewünschten Extensions (Exportbuttons)
        /// </summary>
        static List<PrintingSystemCommand> _unwantedExtensions = new List<PrintingSystemCommand>() 
            {  (PrintingSystemCommand)27,
               (PrintingSystemCommand)5,
               (PrintingSystemCommand)28
            };

        /// <summary>
        /// Hides the listed commands in the preview's print system. The report must also implement
        /// IObberaReport, or the final cast throws InvalidCastException.
        /// </summary>
        public static IObberaReport RemoveUnwantedItems(this XtraReport report)
        {
            foreach (PrintingSystemCommand psc in _unwantedExtensions)
            {
                report.PrintingSystem.SetCommandVisibility(psc, DevExpress.XtraPrinting.CommandVisibility.None);
            }

            // Returns the same report object, so callers can keep working with it through
            // IObberaReport.
            return (IObberaReport)report;
        }

        public static void ExportToObberaCSV(this XtraReport report, string filename)
        {
            // Starts at 1 to count the header line. For example, 65000 items give 65001, which
            // passes the split check.
            int rowCounter = 1;
            // With append set to false, an existing file at filename is overwritten.
            using (StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8))
            {
                StringBuilder s = new StringBuilder();
                // Seven header fields, each followed by ';', so every line ends with a trailing
                // separator. The four Value columns line up with Channel1 to Channel4 below.
                s.Append(SydaTia.Localize.GetText("LineID"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Date"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Time"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Value"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Value"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Value"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Value"));
                s.Append(';');
                sw.WriteLine(s.ToString());


                // If DataSource is not an IEnumerable, the as-cast yields null and the foreach
                // throws NullReferenceException. Items of other types are skipped and not counted.
                foreach (var currentItem in report.DataSource as System.Collections.IEnumerable)
                {
                    ReportLoggerItem2 item = currentItem as ReportLoggerItem2;
                    if (item != null)
                    {
                        s = new StringBuilder();
                        s.Append(item.ID.ToString());
                        s.Append(';');
                        // Date and time use the current culture's short date and long time
                        // patterns, so the text depends on the machine's settings.
                        s.Append(item.Date.ToShortDateString());
                        s.Append(';');
                        s.Append(item.Date.ToLongTimeString());
                        s.Append(';');
                        s.Append(item.Channel1);
                        s.Append(';');
                        s.Append(item.Channel2);
                        s.Append(';');
                        s.Append(item.Channel3);
                        s.Append(';');
                        s.Append(item.Channel4);
                        s.Append(';');
                        sw.WriteLine(s.ToString());
                        rowCounter++;
                    }
                }
                sw.Close();
            }
            // Runs after the using block, so the writer has released the file before
            // CreateMultiColumnCSV opens it for reading.
            if (rowCounter > 65000)
            {
                CreateMultiColumnCSV(filename);
            }
        }

        /// <summary>
        /// Writes the data lines of filename into &lt;name&gt;.MultiColumn.csv in the same folder.
        /// Block k holds data lines k*65000 to k*65000+64999, and the blocks are placed next to
        /// each other on each line.
        /// </summary>
        private static void CreateMultiColumnCSV(string filename)
        {
            // The folder and file name are joined with a backslash, giving a Windows-style path.
            string multiFileName = Path.GetDirectoryName(filename) + "\\" + Path.GetFileNameWithoutExtension(filename) + ".MultiColumn.csv";
            string header = string.Empty;
            List<string> rows = new List<string>();
            using (StreamReader sr = new StreamReader(filename))
            {
                // The first line is taken as the header, so rows holds only data lines.
                header = sr.ReadLine();
                while (!sr.EndOfStream)
                {
                    rows.Add(sr.ReadLine());
                }
            }
            int rowCountTotal = rows.Count;
            // rows excludes the header, so exactly 65000 items pass the caller's check (rowCounter
            // 65001) but return here without writing anything.
            if (rowCountTotal <= 65000)
            {
                return;
            }
            else
            {
                // Example: 150000 rows give 150000/65000+1 = 3 blocks, holding rows 0-64999,
                // 65000-129999 and 130000-149999.
                int columnCount = (rowCountTotal / 65000) + 1;
                string line = string.Empty;

                File.Delete(multiFileName);
                using (StreamWriter sw = new StreamWriter(multiFileName, false, Encoding.UTF8))
                {
                    for (int i = 0; i < columnCount; i++)
                    {
                        if (i > 0)
                        {
                            line += ';';
                        }
                        // Each block's header copy ends with ';|' to mark the block's end, and
                        // copies are joined by ';'.
                        line += header + ";|";
                    }
                    sw.WriteLine(line);
                    for (int row = 0; row < 65000; row++)
                    {
                        line = string.Empty;
                        for (int column = 0; column < columnCount; column++)
                        {
                            if (column > 0)
                            {
                                line += ';';
                            }
                            if (((column * 65000) + row) < rowCountTotal)
                            {
                                line += rows[(column * 65000) + row] + ";|";
                            }
                        }
                        sw.WriteLine(line);

                    }
                }
            }
        }

        /// <summary>
        /// Same flow as ExportToObberaCSV, but for ReportAlarmItem data. Each of the four channels
        /// gets a value column and a deviation-from-limit column, giving 11 fields per line.
        /// </summary>
        public static void ExportToObberaAlarmCSV(this XtraReport report, string filename)
        {
            int rowCounter = 1;
            using (StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8))
            {
                StringBuilder s = new StringBuilder();
                s.Append(SydaTia.Localize.GetText("LineID"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Date"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Time"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Value"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Diff"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Value"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Diff"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Value"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Diff"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Value"));
                s.Append(';');
                s.Append(SydaTia.Localize.GetText("Diff"));
                s.Append(';');
                sw.WriteLine(s.ToString());
                // Same rules as the first export: a non-enumerable DataSource throws, and items of
                // other types are skipped and not counted.
                foreach (var currentItem in report.DataSource as System.Collections.IEnumerable)
                {
                    ReportAlarmItem item = currentItem as ReportAlarmItem;
                    if (item != null)
                    {
                        s = new StringBuilder();
                        s.Append(item.ID.ToString());
                        s.Append(';');
                        s.Append(item.Date.ToShortDateString());
                        s.Append(';');
                        s.Append(item.Date.ToLongTimeString());
                        s.Append(';');
                        s.Append(item.Channel1Value);
                        s.Append(';');
                        s.Append(item.Channel1DeviationFromLimit);
                        s.Append(';');
                        s.Append(item.Channel2Value);
                        s.Append(';');
                        s.Append(item.Channel2DeviationFromLimit);
                        s.Append(';');
                        s.Append(item.Channel3Value);
                        s.Append(';');
                        s.Append(item.Channel3DeviationFromLimit);
                        s.Append(';');
                        s.Append(item.Channel4Value);
                        s.Append(';');
                        s.Append(item.Channel4DeviationFromLimit);
                        s.Append(';');
                        sw.WriteLine(s.ToString());
                        rowCounter++;
                    }
                }
                sw.Close();
            }
            // Checked after the using block, so the file is closed before it is reread.
            if (rowCounter > 65000)
            {
                CreateMultiColumnCSV(filename);
            }
        }
    }
}
