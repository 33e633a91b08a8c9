// Stands in for DevExpress XtraReports (DevExpress.XtraReports.UI): the report controls the
// reports place in their bands.
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
    }

    public class XRLine : XRControl
    {
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    /// <summary>
    /// Prints the page number; the plain text output is a single page.
    /// </summary>
    public class XRPageInfo : XRControl
    {
        internal override string PrintedText
        {
            get { return "1"; }
        }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTable()
        {
            Rows = new XRCollection<XRTableRow>();
        }

        public XRCollection<XRTableRow> Rows { get; private set; }

        /// <summary>
        /// Defers the cell layout until EndInit; the plain text output has no layout to defer.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal override void WriteText(TextWriter writer, object row)
        {
            WriteChildren(writer, Rows, row);
        }
    }

    /// <summary>
    /// One table row: writes its visible cells on one line, separated by tabs.
    /// </summary>
    public class XRTableRow : XRControl
    {
        public XRTableRow()
        {
            Cells = new XRCollection<XRTableCell>();
        }

        public XRCollection<XRTableCell> Cells { get; private set; }
        public double Weight { get; set; }

        internal override void WriteText(TextWriter writer, object row)
        {
            XRTableCell[] cells = Cells.Where(cell => cell.Visible).ToArray();
            foreach (XRTableCell cell in cells)
            {
                cell.ApplyBindings(row);
            }
            writer.WriteLine(string.Join("\t", cells.Select(cell => cell.PrintedText)));
        }
    }

    public class XRTableCell : XRLabel
    {
        public double Weight { get; set; }
    }
}
