// Stand-in for the ComponentOne WPF chart controls (C1.WPF.C1Chart, not served by any registry):
// the data series. They hold their sources and look; the chart reads the values when it draws.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
    public enum Marker
    {
        None,
        Box,
        Dot,
        Diamond,
        Triangle,
        InvertedTriangle
    }

    public enum SeriesDisplay
    {
        /// <summary>
        /// NaN values are left out and the line joins their neighbours.
        /// </summary>
        SkipNaN,

        /// <summary>
        /// NaN values break the line.
        /// </summary>
        ShowNaNGap
    }

    /// <summary>
    /// A series of y values drawn at the index of each value.
    /// </summary>
    public class DataSeries
    {
        private IEnumerable _valuesSource;
        private string _label;
        private Brush _connectionFill;
        private double _connectionStrokeThickness = 1;
        private DoubleCollection _connectionStrokeDashes;
        private Marker _symbolMarker;
        private Brush _symbolFill;
        private Brush _symbolStroke;
        private double _symbolStrokeThickness = 1;
        private string _axisY;
        private SeriesDisplay _display;

        internal C1Chart Chart;

        /// <summary>
        /// The values read when last drawn (DateTime as OLE automation date).
        /// </summary>
        internal double[] X = new double[0];
        internal double[] Y = new double[0];
        internal int Count;

        public IEnumerable ValuesSource
        {
            get { return _valuesSource; }
            set { _valuesSource = value; Changed(); }
        }

        /// <summary>
        /// The series' name in the legend.
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; Changed(); }
        }

        /// <summary>
        /// The brush of the line.
        /// </summary>
        public Brush ConnectionFill
        {
            get { return _connectionFill; }
            set { _connectionFill = value; Changed(); }
        }

        public double ConnectionStrokeThickness
        {
            get { return _connectionStrokeThickness; }
            set { _connectionStrokeThickness = value; Changed(); }
        }

        /// <summary>
        /// Dash and gap lengths of the line; empty or null draws it solid.
        /// </summary>
        public DoubleCollection ConnectionStrokeDashes
        {
            get { return _connectionStrokeDashes; }
            set { _connectionStrokeDashes = value; Changed(); }
        }

        public Marker SymbolMarker
        {
            get { return _symbolMarker; }
            set { _symbolMarker = value; Changed(); }
        }

        public Brush SymbolFill
        {
            get { return _symbolFill; }
            set { _symbolFill = value; Changed(); }
        }

        public Brush SymbolStroke
        {
            get { return _symbolStroke; }
            set { _symbolStroke = value; Changed(); }
        }

        public double SymbolStrokeThickness
        {
            get { return _symbolStrokeThickness; }
            set { _symbolStrokeThickness = value; Changed(); }
        }

        /// <summary>
        /// Name of the y axis the series is drawn on; AxisY of the view when no axis has it.
        /// </summary>
        public string AxisY
        {
            get { return _axisY; }
            set { _axisY = value; Changed(); }
        }

        public SeriesDisplay Display
        {
            get { return _display; }
            set { _display = value; Changed(); }
        }

        internal virtual IEnumerable XSource
        {
            get { return null; }
        }

        /// <summary>
        /// Reads the sources into X and Y.
        /// </summary>
        internal void Load()
        {
            Y = ToDoubles(ValuesSource);
            X = XSource == null ? Enumerable.Range(0, Y.Length).Select(i => (double)i).ToArray() : ToDoubles(XSource);
            Count = Math.Min(X.Length, Y.Length);
        }

        protected void Changed()
        {
            if (Chart != null)
            {
                Chart.Refresh();
            }
        }

        private static double[] ToDoubles(IEnumerable values)
        {
            if (values == null)
            {
                return new double[0];
            }
            return values.Cast<object>().Select(ToDouble).ToArray();
        }

        private static double ToDouble(object value)
        {
            if (value == null)
            {
                return double.NaN;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToOADate();
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A series of y values at x values.
    /// </summary>
    public class XYDataSeries : DataSeries
    {
        private IEnumerable _xValuesSource;

        public IEnumerable XValuesSource
        {
            get { return _xValuesSource; }
            set { _xValuesSource = value; Changed(); }
        }

        internal override IEnumerable XSource
        {
            get { return XValuesSource; }
        }
    }
}
