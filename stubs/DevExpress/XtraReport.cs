// Stands in for DevExpress XtraReports (DevExpress.XtraReports.UI): the report itself. The exports
// write the report's texts and bound values as plain text; the preview shows that same text in a
// modal window.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum SnappingMode
    {
        SnapLines,
        SnapToGrid
    }

    /// <summary>
    /// A report: its bands, page settings and DataSource.
    /// </summary>
    public class XtraReport : Component, ISupportInitialize
    {
        public XtraReport()
        {
            Bands = new XRCollection<Band>();
            PrintingSystem = new PrintingSystem();
        }

        public XRCollection<Band> Bands { get; private set; }

        /// <summary>
        /// The rows the Detail band prints: a list, or a list source such as a DataTable.
        /// </summary>
        public object DataSource { get; set; }

        public PrintingSystem PrintingSystem { get; private set; }
        public Margins Margins { get; set; }
        public PaperKind PaperKind { get; set; }
        public bool Landscape { get; set; }
        public int PageWidth { get; set; }
        public int PageHeight { get; set; }
        public float SnapGridSize { get; set; }
        public SnappingMode SnappingMode { get; set; }
        public string Version { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Shows the text that the exports write in a modal window with a read-only, scrollable
        /// text box, until the user closes it.
        /// </summary>
        public void ShowPreviewDialog()
        {
            StringWriter text = new StringWriter();
            WriteText(text);
            using (Form preview = new Form { Text = "Preview", Width = 800, Height = 600 })
            {
                preview.Controls.Add(new TextBox
                {
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false,
                    Dock = DockStyle.Fill,
                    Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f),
                    Text = text.ToString()
                });
                preview.ShowDialog();
            }
        }

        public void ExportToPdf(string path)
        {
            WriteFile(path);
        }

        public void ExportToHtml(string path)
        {
            WriteFile(path);
        }

        public void ExportToXls(string path)
        {
            WriteFile(path);
        }

        private void WriteFile(string path)
        {
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                WriteText(writer);
            }
        }

        /// <summary>
        /// Writes the bands top to bottom as plain text: the Detail band once for each data row
        /// (once without rows when there is no DataSource), bound controls of the other bands from
        /// the first row.
        /// </summary>
        private void WriteText(TextWriter writer)
        {
            List<object> rows = new List<object>();
            object source = DataSource is IListSource listSource ? listSource.GetList() : DataSource;
            if (source is IEnumerable items)
            {
                rows.AddRange(items.Cast<object>());
            }
            List<object> detailRows = DataSource == null ? new List<object> { null } : rows;
            object firstRow = rows.FirstOrDefault();
            bool hasReportHeader = Bands.Any(band => band is ReportHeaderBand && band.Visible);

            foreach (Band band in Bands.Where(band => band.Visible).OrderBy(band => band.PrintOrder))
            {
                // The plain text is one page, the one that carries the report header.
                if (band is PageHeaderBand pageHeader && ((pageHeader.PrintOn == PrintOnPages.NotWithReportHeader && hasReportHeader) || pageHeader.PrintOn == PrintOnPages.EvenPage))
                {
                    continue;
                }
                if (band is DetailBand)
                {
                    foreach (object row in detailRows)
                    {
                        XRControl.WriteChildren(writer, band.Controls, row);
                    }
                }
                else
                {
                    XRControl.WriteChildren(writer, band.Controls, firstRow);
                }
            }
        }
    }
}
