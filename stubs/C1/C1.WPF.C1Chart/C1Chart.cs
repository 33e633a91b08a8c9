// Stand-in for the ComponentOne WPF chart controls (C1.WPF.C1Chart, not served by any registry):
// the chart control with its view, data and actions. A plain WPF control that holds what is set
// and draws the series as lines on their axes; the mouse wheel zooms the x axis when a ZoomAction
// is in Actions.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
    /// <summary>
    /// The chart. Elements put into it (a legend) dock around the plot area by DockPanel.Dock.
    /// </summary>
    [ContentProperty("Children")]
    public class C1Chart : Control
    {
        private readonly DockPanel _root = new DockPanel();
        private readonly PlotArea _plot;
        private int _updateCount;

        public C1Chart()
        {
            // Parts refresh the chart when set up; that waits until all of them exist.
            BeginUpdate();
            Children = new ObservableCollection<UIElement>();
            Actions = new Collection<ChartAction>();
            View = new ChartView(this);
            Data = new ChartData(this);
            _plot = new PlotArea(this);
            Children.CollectionChanged += (sender, e) => BuildLayout();
            BuildLayout();
            AddVisualChild(_root);
            EndUpdate();
        }

        /// <summary>
        /// Raised with the action as sender when a mouse action starts.
        /// </summary>
        public event EventHandler ActionEnter;

        /// <summary>
        /// Raised with the action as sender when a mouse action ends.
        /// </summary>
        public event EventHandler ActionLeave;

        public ChartView View { get; private set; }

        public ChartData Data { get; private set; }

        public Collection<ChartAction> Actions { get; private set; }

        public ObservableCollection<UIElement> Children { get; private set; }

        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0)
            {
                _updateCount--;
            }
            Refresh();
        }

        /// <summary>
        /// The plot area in the chart's coordinates, as last laid out.
        /// </summary>
        internal Rect PlotRect
        {
            get
            {
                Rect rect = _plot.Inner;
                rect.Offset((Vector)_plot.TranslatePoint(new Point(), this));
                return rect;
            }
        }

        /// <summary>
        /// Redraws unless an update is open.
        /// </summary>
        internal void Refresh()
        {
            if (_updateCount > 0)
            {
                return;
            }
            foreach (C1ChartLegend legend in Children.OfType<C1ChartLegend>())
            {
                legend.Fill(Data.Children);
            }
            _plot.Refresh();
        }

        private void BuildLayout()
        {
            // The plot area comes last, so it fills what the docked elements leave.
            _root.Children.Clear();
            foreach (UIElement child in Children)
            {
                _root.Children.Add(child);
            }
            DockPanel.SetDock(View.AxisX.ScrollBar, Dock.Bottom);
            DockPanel.SetDock(View.AxisY.ScrollBar, Dock.Left);
            _root.Children.Add(View.AxisX.ScrollBar);
            _root.Children.Add(View.AxisY.ScrollBar);
            _root.Children.Add(_plot);
            Refresh();
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            ZoomAction zoom = Actions.OfType<ZoomAction>().FirstOrDefault();
            if (zoom == null)
            {
                return;
            }
            if (ActionEnter != null)
            {
                ActionEnter(zoom, EventArgs.Empty);
            }
            // Scale is the visible part of the axis: turning the wheel forward shows less of it.
            View.AxisX.Scale = Math.Min(1.0, View.AxisX.Scale * (e.Delta > 0 ? 0.8 : 1.25));
            if (ActionLeave != null)
            {
                ActionLeave(zoom, EventArgs.Empty);
            }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return _root;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _root.Measure(constraint);
            return _root.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _root.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (Background != null)
            {
                drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));
            }
        }
    }

    /// <summary>
    /// The legend: one line per labelled series, in the series' colour.
    /// </summary>
    public class C1ChartLegend : ItemsControl
    {
        internal void Fill(ObservableCollection<DataSeries> series)
        {
            Items.Clear();
            foreach (DataSeries s in series.Where(s => !string.IsNullOrEmpty(s.Label)))
            {
                Items.Add(new TextBlock
                {
                    Text = s.Label,
                    Foreground = s.ConnectionFill ?? Brushes.Black,
                    Margin = new Thickness(4, 2, 4, 2)
                });
            }
        }
    }

    /// <summary>
    /// The series of a chart.
    /// </summary>
    public class ChartData
    {
        internal ChartData(C1Chart chart)
        {
            Children = new ObservableCollection<DataSeries>();
            Children.CollectionChanged += (sender, e) =>
            {
                if (e.NewItems != null)
                {
                    foreach (DataSeries series in e.NewItems)
                    {
                        series.Chart = chart;
                    }
                }
                chart.Refresh();
            };
        }

        public ObservableCollection<DataSeries> Children { get; private set; }
    }

    /// <summary>
    /// The axes of a chart and the conversions between data and the chart's coordinates.
    /// </summary>
    public class ChartView
    {
        internal ChartView(C1Chart chart)
        {
            Chart = chart;
            AxisX = new Axis { AxisType = AxisType.X };
            AxisY = new Axis { AxisType = AxisType.Y };
            AxisX.ScrollBar = new AxisScrollBar(AxisX);
            AxisY.ScrollBar = new AxisScrollBar(AxisY);
            Axes = new ObservableCollection<Axis>();
            Axes.CollectionChanged += Axes_CollectionChanged;
            Axes.Add(AxisX);
            Axes.Add(AxisY);
        }

        internal C1Chart Chart { get; private set; }

        public Axis AxisX { get; private set; }

        public Axis AxisY { get; private set; }

        /// <summary>
        /// All axes, AxisX and AxisY first.
        /// </summary>
        public ObservableCollection<Axis> Axes { get; private set; }

        public Rect PlotRect
        {
            get { return Chart.PlotRect; }
        }

        /// <summary>
        /// Index of the point of the series nearest to point (chart coordinates), measured as the
        /// option says; -1 with distance NaN if the series has no point drawn.
        /// </summary>
        public int DataIndexFromPoint(Point point, int seriesIndex, MeasureOption option, out double distance)
        {
            DataSeries series = Chart.Data.Children[seriesIndex];
            Rect plot = PlotRect;
            int index = -1;
            distance = double.MaxValue;
            for (int i = 0; i < series.Count; i++)
            {
                // MeasureOption.X: only the horizontal distance counts.
                double d = Math.Abs(AxisX.ToCoordinate(series.X[i], plot) - point.X);
                if (d < distance)
                {
                    distance = d;
                    index = i;
                }
            }
            if (index < 0)
            {
                distance = double.NaN;
            }
            return index;
        }

        /// <summary>
        /// The point (chart coordinates) where the series draws its value at pointIndex.
        /// </summary>
        public Point DataIndexToPoint(int seriesIndex, int pointIndex)
        {
            DataSeries series = Chart.Data.Children[seriesIndex];
            Rect plot = PlotRect;
            return new Point(AxisX.ToCoordinate(series.X[pointIndex], plot), AxisFor(series).ToCoordinate(series.Y[pointIndex], plot));
        }

        /// <summary>
        /// The y axis a series is drawn on: the one named by its AxisY, else AxisY.
        /// </summary>
        internal Axis AxisFor(DataSeries series)
        {
            return Axes.FirstOrDefault(a => a.AxisType == AxisType.Y && a.Name == series.AxisY) ?? AxisY;
        }

        /// <summary>
        /// Reads the series' values and sets the range each axis shows: AxisX and AxisY and the
        /// independent axes from their data or their Min/Max and Scale, dependent axes from the
        /// main axis of their kind through DependentAxisConverter.
        /// </summary>
        internal void UpdateRanges()
        {
            foreach (DataSeries series in Chart.Data.Children)
            {
                series.Load();
            }
            foreach (Axis axis in Axes.Where(a => !IsDependent(a)))
            {
                double lo = double.MaxValue;
                double hi = double.MinValue;
                foreach (DataSeries series in Chart.Data.Children)
                {
                    if (axis.AxisType == AxisType.X || AxisFor(series) == axis)
                    {
                        double[] values = axis.AxisType == AxisType.X ? series.X : series.Y;
                        for (int i = 0; i < series.Count; i++)
                        {
                            if (!double.IsNaN(values[i]))
                            {
                                lo = Math.Min(lo, values[i]);
                                hi = Math.Max(hi, values[i]);
                            }
                        }
                    }
                }
                if (lo > hi)
                {
                    lo = 0;
                    hi = 1;
                }
                if (!axis.AutoMin)
                {
                    lo = axis.Min;
                }
                if (!axis.AutoMax)
                {
                    hi = axis.Max;
                }
                if (!(hi > lo))
                {
                    hi = lo + 1;
                }
                // The visible part (Scale) sits where the scrollbar puts it; a vertical bar has
                // its start at the top.
                double part = (hi - lo) * axis.Scale;
                double position = axis.AxisType == AxisType.X ? axis.ScrollPosition : 1 - axis.ScrollPosition;
                axis.ActualMin = lo + (hi - lo - part) * position;
                axis.ActualMax = axis.ActualMin + part;
            }
            foreach (Axis axis in Axes.Where(IsDependent))
            {
                Axis main = axis.AxisType == AxisType.X ? AxisX : AxisY;
                Func<double, double> convert = axis.DependentAxisConverter ?? (p => p);
                axis.ActualMin = convert(main.ActualMin);
                axis.ActualMax = convert(main.ActualMax);
            }
        }

        private bool IsDependent(Axis axis)
        {
            return axis.IsDependent && axis != AxisX && axis != AxisY;
        }

        private void Axes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Axis axis in e.NewItems)
                {
                    axis.View = this;
                }
            }
            Chart.Refresh();
        }
    }

    /// <summary>
    /// A mouse action of the chart; the chart passes it as sender of ActionEnter/ActionLeave.
    /// </summary>
    public abstract class ChartAction
    {
    }

    /// <summary>
    /// Zooms the x axis with the mouse wheel.
    /// </summary>
    public class ZoomAction : ChartAction
    {
    }

    public class ScaleAction : ChartAction
    {
    }

    public class TranslateAction : ChartAction
    {
    }

    public enum MeasureOption
    {
        X
    }

    /// <summary>
    /// Line options set on the chart as attached properties.
    /// </summary>
    public static class LineAreaOptions
    {
        /// <summary>
        /// A line leaves out points nearer than this (in pixels) to the last point drawn.
        /// </summary>
        public static readonly DependencyProperty OptimizationRadiusProperty =
            DependencyProperty.RegisterAttached("OptimizationRadius", typeof(double), typeof(LineAreaOptions), new PropertyMetadata(0.0));

        public static void SetOptimizationRadius(DependencyObject element, double value)
        {
            element.SetValue(OptimizationRadiusProperty, value);
        }

        public static double GetOptimizationRadius(DependencyObject element)
        {
            return (double)element.GetValue(OptimizationRadiusProperty);
        }
    }
}
