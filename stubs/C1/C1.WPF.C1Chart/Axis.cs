// Stand-in for the ComponentOne WPF chart controls (C1.WPF.C1Chart, not served by any registry):
// a chart axis and its scrollbar. The axis holds what is set; the chart's view works out the range
// it shows.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
    public enum AxisType
    {
        X,
        Y
    }

    public enum AxisPosition
    {
        Near,
        Far
    }

    public enum AnnoPosition
    {
        Near,
        Far
    }

    public class Axis
    {
        private AxisType _axisType;
        private string _name;
        private Brush _foreground;
        private string _annoFormat;
        private AxisPosition _position;
        private AnnoPosition _annoPosition;
        private bool _isDependent;
        private bool _isTime;
        private Brush _majorGridStroke;
        private double _majorGridStrokeThickness = 1;
        private object _title;
        private Func<double, double> _dependentAxisConverter;
        private double _min;
        private double _max;
        private bool _autoMin = true;
        private bool _autoMax = true;
        private double _scale = 1;

        internal ChartView View;

        /// <summary>
        /// Where the visible part sits when Scale is below 1: 0 at the start, 1 at the end.
        /// </summary>
        internal double ScrollPosition = 0.5;

        /// <summary>
        /// The range shown when last drawn.
        /// </summary>
        internal double ActualMin;
        internal double ActualMax = 1;

        public AxisType AxisType
        {
            get { return _axisType; }
            set { _axisType = value; Changed(); }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; Changed(); }
        }

        public Brush Foreground
        {
            get { return _foreground; }
            set { _foreground = value; Changed(); }
        }

        /// <summary>
        /// Format of the labels: a DateTime format when IsTime, else a number format.
        /// </summary>
        public string AnnoFormat
        {
            get { return _annoFormat; }
            set { _annoFormat = value; Changed(); }
        }

        public AxisPosition Position
        {
            get { return _position; }
            set { _position = value; Changed(); }
        }

        public AnnoPosition AnnoPosition
        {
            get { return _annoPosition; }
            set { _annoPosition = value; Changed(); }
        }

        /// <summary>
        /// A dependent axis shows the range of the chart's main axis of its kind, passed through
        /// DependentAxisConverter.
        /// </summary>
        public bool IsDependent
        {
            get { return _isDependent; }
            set { _isDependent = value; Changed(); }
        }

        /// <summary>
        /// Values are OLE automation dates (days since 30.12.1899).
        /// </summary>
        public bool IsTime
        {
            get { return _isTime; }
            set { _isTime = value; Changed(); }
        }

        public Brush MajorGridStroke
        {
            get { return _majorGridStroke; }
            set { _majorGridStroke = value; Changed(); }
        }

        public double MajorGridStrokeThickness
        {
            get { return _majorGridStrokeThickness; }
            set { _majorGridStrokeThickness = value; Changed(); }
        }

        /// <summary>
        /// Shown beside the axis when it is an element.
        /// </summary>
        public object Title
        {
            get { return _title; }
            set { _title = value; Changed(); }
        }

        public Func<double, double> DependentAxisConverter
        {
            get { return _dependentAxisConverter; }
            set { _dependentAxisConverter = value; Changed(); }
        }

        public double Min
        {
            get { return _min; }
            set { _min = value; Changed(); }
        }

        public double Max
        {
            get { return _max; }
            set { _max = value; Changed(); }
        }

        /// <summary>
        /// The lower end follows the data instead of Min.
        /// </summary>
        public bool AutoMin
        {
            get { return _autoMin; }
            set { _autoMin = value; Changed(); }
        }

        public bool AutoMax
        {
            get { return _autoMax; }
            set { _autoMax = value; Changed(); }
        }

        /// <summary>
        /// The visible part of the axis range: 1 shows all of it, 0.25 a quarter.
        /// </summary>
        public double Scale
        {
            get { return _scale; }
            set
            {
                _scale = value;
                if (ScrollBar != null)
                {
                    ScrollBar.ViewportSize = value;
                }
                Changed();
            }
        }

        /// <summary>
        /// The scrollbar that moves the visible part (AxisX and AxisY have one).
        /// </summary>
        public ScrollBar ScrollBar { get; internal set; }

        /// <summary>
        /// Converts a point in the chart's coordinates to data: x on the chart's x axis and y on
        /// this axis if it is a y axis (and the other way round for an x axis).
        /// </summary>
        public Point PointToData(Point point)
        {
            Axis x = AxisType == AxisType.X ? this : View.AxisX;
            Axis y = AxisType == AxisType.Y ? this : View.AxisY;
            Rect plot = View.PlotRect;
            return new Point(x.FromCoordinate(point.X, plot), y.FromCoordinate(point.Y, plot));
        }

        internal double ToCoordinate(double value, Rect plot)
        {
            double f = (value - ActualMin) / (ActualMax - ActualMin);
            return AxisType == AxisType.X ? plot.Left + f * plot.Width : plot.Bottom - f * plot.Height;
        }

        internal double FromCoordinate(double coordinate, Rect plot)
        {
            double f = AxisType == AxisType.X ? (coordinate - plot.Left) / plot.Width : (plot.Bottom - coordinate) / plot.Height;
            return ActualMin + f * (ActualMax - ActualMin);
        }

        internal bool IsFar
        {
            get { return Position == AxisPosition.Far || AnnoPosition == AnnoPosition.Far; }
        }

        internal void Changed()
        {
            if (View != null)
            {
                View.Chart.Refresh();
            }
        }
    }

    /// <summary>
    /// Moves the visible part of a zoomed axis. Hidden until the program shows it.
    /// </summary>
    public class AxisScrollBar : ScrollBar
    {
        private readonly Axis _axis;

        internal AxisScrollBar(Axis axis)
        {
            _axis = axis;
            Orientation = axis.AxisType == AxisType.X ? Orientation.Horizontal : Orientation.Vertical;
            Minimum = 0;
            Maximum = 1;
            SmallChange = 0.05;
            LargeChange = 0.2;
            ViewportSize = axis.Scale;
            Value = axis.ScrollPosition;
            Visibility = Visibility.Collapsed;
            ValueChanged += (sender, e) =>
            {
                _axis.ScrollPosition = Value;
                _axis.Changed();
            };
        }
    }
}
