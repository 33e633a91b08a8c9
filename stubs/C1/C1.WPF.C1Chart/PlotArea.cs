// Stand-in for the ComponentOne WPF chart controls (C1.WPF.C1Chart, not served by any registry):
// draws the chart's axes, labels, grid lines, series lines and markers, and places the axis titles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
    internal class PlotArea : Panel
    {
        private const double YBand = 60;     // width beside the plot for each y axis
        private const double XBand = 22;     // height above or below the plot for each x axis
        private const int Ticks = 5;

        private readonly C1Chart _chart;

        /// <summary>
        /// The plot rectangle in this element's coordinates.
        /// </summary>
        internal Rect Inner;

        internal PlotArea(C1Chart chart)
        {
            _chart = chart;
            Background = Brushes.Transparent;
            ClipToBounds = true;
        }

        private IEnumerable<Axis> Axes
        {
            get { return _chart.View.Axes; }
        }

        internal void Refresh()
        {
            // The titles that are elements become children, so they are laid out beside their axis.
            List<UIElement> titles = Axes.Select(a => a.Title).OfType<UIElement>().ToList();
            if (!titles.SequenceEqual(Children.Cast<UIElement>()))
            {
                Children.Clear();
                foreach (UIElement title in titles)
                {
                    Children.Add(title);
                }
            }
            InvalidateMeasure();
            InvalidateVisual();
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in Children)
            {
                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            }
            return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double left = Count(AxisType.Y, false) * YBand;
            double right = Count(AxisType.Y, true) * YBand;
            double top = Count(AxisType.X, true) * XBand;
            double bottom = Count(AxisType.X, false) * XBand;
            Inner = new Rect(left, top, Math.Max(0, finalSize.Width - left - right), Math.Max(0, finalSize.Height - top - bottom));

            foreach (Axis axis in Axes.Where(a => a.Title is UIElement))
            {
                double line = LinePosition(axis);
                Rect band;
                if (axis.AxisType == AxisType.Y)
                {
                    band = axis.IsFar ? new Rect(line + YBand - 20, Inner.Top, 20, Inner.Height) : new Rect(line - YBand, Inner.Top, 20, Inner.Height);
                }
                else
                {
                    band = axis.IsFar ? new Rect(Inner.Left, line - XBand, Inner.Width, XBand - 14) : new Rect(Inner.Left, line + 14, Inner.Width, XBand - 14);
                }
                ((UIElement)axis.Title).Arrange(band);
            }
            return finalSize;
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            ChartView view = _chart.View;
            view.UpdateRanges();
            foreach (Axis axis in Axes)
            {
                DrawAxis(dc, axis);
            }
            dc.PushClip(new RectangleGeometry(Inner));
            foreach (DataSeries series in _chart.Data.Children)
            {
                DrawSeries(dc, series, view.AxisX, view.AxisFor(series));
            }
            dc.Pop();
        }

        private int Count(AxisType type, bool far)
        {
            return Axes.Count(a => a.AxisType == type && a.IsFar == far);
        }

        /// <summary>
        /// Axes of one kind and side stand side by side, the first next to the plot.
        /// </summary>
        private double LinePosition(Axis axis)
        {
            int slot = Axes.Where(a => a.AxisType == axis.AxisType && a.IsFar == axis.IsFar).TakeWhile(a => a != axis).Count();
            if (axis.AxisType == AxisType.X)
            {
                return axis.IsFar ? Inner.Top - slot * XBand : Inner.Bottom + slot * XBand;
            }
            return axis.IsFar ? Inner.Right + slot * YBand : Inner.Left - slot * YBand;
        }

        private void DrawAxis(DrawingContext dc, Axis axis)
        {
            Brush brush = axis.Foreground ?? Brushes.Black;
            Pen pen = new Pen(brush, 1);
            Pen grid = axis.MajorGridStroke == null ? null : new Pen(axis.MajorGridStroke, axis.MajorGridStrokeThickness);
            bool isX = axis.AxisType == AxisType.X;
            double line = LinePosition(axis);
            double pixelsPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;

            if (isX)
            {
                dc.DrawLine(pen, new Point(Inner.Left, line), new Point(Inner.Right, line));
            }
            else
            {
                dc.DrawLine(pen, new Point(line, Inner.Top), new Point(line, Inner.Bottom));
            }

            // Draws exactly Ticks + 1 evenly spaced labels and grid lines, from ActualMin to
            // ActualMax in steps of a fifth of the range (0 to 50 gives 0, 10, 20, 30, 40, 50),
            // whereas C1Chart chooses round major tick steps from the axis's MajorUnit or from the
            // data range.
            for (int i = 0; i <= Ticks; i++)
            {
                double value = axis.ActualMin + (axis.ActualMax - axis.ActualMin) * i / Ticks;
                double at = axis.ToCoordinate(value, Inner);
                if (grid != null)
                {
                    if (isX)
                    {
                        dc.DrawLine(grid, new Point(at, Inner.Top), new Point(at, Inner.Bottom));
                    }
                    else
                    {
                        dc.DrawLine(grid, new Point(Inner.Left, at), new Point(Inner.Right, at));
                    }
                }

                string text = axis.IsTime ? DateTime.FromOADate(value).ToString(axis.AnnoFormat) : value.ToString(axis.AnnoFormat);
                FormattedText label = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                    new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), 11, brush, pixelsPerDip);
                Point origin;
                if (isX)
                {
                    origin = new Point(at - label.Width / 2, axis.IsFar ? line - 3 - label.Height : line + 3);
                }
                else
                {
                    origin = new Point(axis.IsFar ? line + 3 : line - 3 - label.Width, at - label.Height / 2);
                }
                dc.DrawText(label, origin);
            }
        }

        private void DrawSeries(DrawingContext dc, DataSeries series, Axis axisX, Axis axisY)
        {
            Pen pen = new Pen(series.ConnectionFill ?? Brushes.Black, series.ConnectionStrokeThickness);
            if (series.ConnectionStrokeDashes != null && series.ConnectionStrokeDashes.Count > 0)
            {
                pen.DashStyle = new DashStyle(series.ConnectionStrokeDashes, 0);
            }
            double radius = LineAreaOptions.GetOptimizationRadius(_chart);
            List<Point> symbols = new List<Point>();

            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                bool open = false;
                Point last = new Point();
                for (int i = 0; i < series.Count; i++)
                {
                    Point p = new Point(axisX.ToCoordinate(series.X[i], Inner), axisY.ToCoordinate(series.Y[i], Inner));
                    if (double.IsNaN(p.X) || double.IsNaN(p.Y))
                    {
                        if (series.Display == SeriesDisplay.ShowNaNGap)
                        {
                            open = false;
                        }
                        continue;
                    }
                    if (!open)
                    {
                        context.BeginFigure(p, false, false);
                        open = true;
                        last = p;
                    }
                    else if ((p - last).Length >= radius || i == series.Count - 1)
                    {
                        context.LineTo(p, true, false);
                        last = p;
                    }
                    if (series.SymbolMarker != Marker.None && Inner.Contains(p))
                    {
                        symbols.Add(p);
                    }
                }
            }
            geometry.Freeze();
            dc.DrawGeometry(null, pen, geometry);

            Pen symbolPen = series.SymbolStroke == null ? null : new Pen(series.SymbolStroke, series.SymbolStrokeThickness);
            foreach (Point p in symbols)
            {
                DrawSymbol(dc, series.SymbolMarker, series.SymbolFill, symbolPen, p);
            }
        }

        private static void DrawSymbol(DrawingContext dc, Marker marker, Brush fill, Pen pen, Point p)
        {
            // Markers have one fixed size here, an 8 by 8 box or triangle or a dot of radius 2,
            // where C1Chart's DataSeries sizes them by its SymbolSize.
            const double r = 4;
            switch (marker)
            {
                case Marker.Box:
                    dc.DrawRectangle(fill, pen, new Rect(p.X - r, p.Y - r, 2 * r, 2 * r));
                    break;
                case Marker.Dot:
                    dc.DrawEllipse(fill, pen, p, r / 2, r / 2);
                    break;
                case Marker.Diamond:
                    DrawPolygon(dc, fill, pen, new Point(p.X, p.Y - r), new Point(p.X + r, p.Y), new Point(p.X, p.Y + r), new Point(p.X - r, p.Y));
                    break;
                case Marker.Triangle:
                    DrawPolygon(dc, fill, pen, new Point(p.X, p.Y - r), new Point(p.X + r, p.Y + r), new Point(p.X - r, p.Y + r));
                    break;
                case Marker.InvertedTriangle:
                    DrawPolygon(dc, fill, pen, new Point(p.X, p.Y + r), new Point(p.X + r, p.Y - r), new Point(p.X - r, p.Y - r));
                    break;
            }
        }

        private static void DrawPolygon(DrawingContext dc, Brush fill, Pen pen, params Point[] points)
        {
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(points[0], true, true);
                context.PolyLineTo(points.Skip(1).ToList(), true, false);
            }
            geometry.Freeze();
            dc.DrawGeometry(fill, pen, geometry);
        }
    }
}
