// Stands in for DevExpress XtraReports (DevExpress.XtraReports.UI): the report bands.
namespace DevExpress.XtraReports.UI
{
    public enum PrintOnPages
    {
        AllPages,
        NotWithReportHeader,
        NotWithReportFooter,
        EvenPage
    }

    /// <summary>
    /// A horizontal section of the report that holds controls.
    /// </summary>
    public abstract class Band : XRControl
    {
        /// <summary>
        /// Where the band prints in the page, top to bottom.
        /// </summary>
        internal abstract int PrintOrder { get; }
    }

    public class TopMarginBand : Band
    {
        internal override int PrintOrder
        {
            get { return 0; }
        }
    }

    public class ReportHeaderBand : Band
    {
        internal override int PrintOrder
        {
            get { return 1; }
        }
    }

    public class PageHeaderBand : Band
    {
        public PrintOnPages PrintOn { get; set; }

        internal override int PrintOrder
        {
            get { return 2; }
        }
    }

    public class GroupHeaderBand : Band
    {
        public bool RepeatEveryPage { get; set; }

        internal override int PrintOrder
        {
            get { return 3; }
        }
    }

    /// <summary>
    /// Prints once for each row of the report's DataSource.
    /// </summary>
    public class DetailBand : Band
    {
        internal override int PrintOrder
        {
            get { return 4; }
        }
    }

    public class BottomMarginBand : Band
    {
        internal override int PrintOrder
        {
            get { return 5; }
        }
    }
}
