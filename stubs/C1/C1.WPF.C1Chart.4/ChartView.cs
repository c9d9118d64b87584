// Stands in for ComponentOne's C1.WPF.C1Chart.ChartView: the chart's layout of axes around the plot
// area. As the code expects, a series sits in Canvas, Canvas, Border, this Grid, C1Chart.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
    public class AxisCollection : Collection<Axis>
    {
        private readonly ChartView _view;

        internal AxisCollection(ChartView view) { _view = view; }

        protected override void InsertItem(int index, Axis item)
        {
            base.InsertItem(index, item);
            _view.Attach(item, false);
        }

        protected override void RemoveItem(int index)
        {
            _view.Detach(this[index]);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, Axis item)
        {
            _view.Detach(this[index]);
            base.SetItem(index, item);
            _view.Attach(item, false);
        }

        protected override void ClearItems()
        {
            foreach (var axis in this) _view.Detach(axis);
            base.ClearItems();
        }
    }

    /// <summary>Draws the grid lines under the series.</summary>
    internal class PlotCanvas : Canvas
    {
        internal ChartView View;

        protected override Size MeasureOverride(Size constraint)
        {
            foreach (UIElement child in InternalChildren) child.Measure(constraint);
            return new Size();
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            foreach (UIElement child in InternalChildren)
            {
                if (child is Canvas) child.Arrange(new Rect(arrangeSize));
                else child.Arrange(new Rect(new Point(GetLeft(child).OrZero(), GetTop(child).OrZero()), child.DesiredSize));
            }
            return arrangeSize;
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            if (View == null) return;
            double lo, hi;
            var x = View.AxisX;
            if (x != null && x.MajorGridStrokeThickness > 0)
            {
                x.VisibleRange(out lo, out hi);
                // Grid lines are always light gray in this stub, whereas in C1Chart the axis's
                // MajorGridStroke sets their brush.
                var pen = new Pen(Brushes.LightGray, x.MajorGridStrokeThickness);
                foreach (double t in x.Ticks(lo, hi, ActualWidth))
                {
                    double px = (t - lo) / (hi - lo) * ActualWidth;
                    dc.DrawLine(pen, new Point(px, 0), new Point(px, ActualHeight));
                }
            }
            foreach (var y in View.YAxes().Where(a => a.Visible && a.MajorGridStrokeThickness > 0))
            {
                y.VisibleRange(out lo, out hi);
                var pen = new Pen(Brushes.LightGray, y.MajorGridStrokeThickness);
                foreach (double t in y.Ticks(lo, hi, ActualHeight))
                {
                    double py = ActualHeight - (t - lo) / (hi - lo) * ActualHeight;
                    dc.DrawLine(pen, new Point(0, py), new Point(ActualWidth, py));
                }
            }
        }
    }

    /// <summary>Holds the series, each laid over the whole plot area.</summary>
    internal class SeriesCanvas : Canvas
    {
        protected override Size MeasureOverride(Size constraint)
        {
            foreach (UIElement child in InternalChildren) child.Measure(constraint);
            return new Size();
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            foreach (UIElement child in InternalChildren) child.Arrange(new Rect(arrangeSize));
            return arrangeSize;
        }
    }

    internal static class DoubleExtensions
    {
        internal static double OrZero(this double value) { return double.IsNaN(value) ? 0 : value; }
    }

    public class ChartView : Grid
    {
        private Axis _axisX;
        private Axis _axisY;
        private Thickness _margin = new Thickness(double.NaN);

        public ChartView()
        {
            Series = new SeriesCanvas { ClipToBounds = true };
            Plot = new PlotCanvas { View = this, Background = Brushes.Transparent };
            Plot.Children.Add(Series);
            PlotBorder = new Border { Child = Plot, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1) };
            Children.Add(PlotBorder);
            Background = Brushes.White;
            Axes = new AxisCollection(this);
            AxisX = new Axis();
            AxisY = new Axis();
        }

        internal Border PlotBorder { get; private set; }
        internal PlotCanvas Plot { get; private set; }
        internal SeriesCanvas Series { get; private set; }
        internal C1Chart Chart { get; set; }

        /// <summary>Where the plot area lies within the view, as laid out last.</summary>
        internal Rect PlotRect { get; private set; }

        public Axis AxisX
        {
            get { return _axisX; }
            set { if (_axisX != null) Detach(_axisX); _axisX = value; if (value != null) Attach(value, true); Refresh(); }
        }

        public Axis AxisY
        {
            get { return _axisY; }
            set { if (_axisY != null) Detach(_axisY); _axisY = value; if (value != null) Attach(value, false); Refresh(); }
        }

        /// <summary>Further axes; a Y axis here is named by a series' AxisY.</summary>
        public AxisCollection Axes { get; }

        /// <summary>Space between the view's edges and the plot area; NaN on a side leaves room for its axes.</summary>
        public new Thickness Margin
        {
            get { return _margin; }
            set { _margin = value; Refresh(); }
        }

        internal void Attach(Axis axis, bool isX)
        {
            axis.IsX = isX;
            axis.View = this;
            if (axis.Parent is Panel) ((Panel)axis.Parent).Children.Remove(axis);
            Children.Add(axis);
            Refresh();
        }

        internal void Detach(Axis axis)
        {
            axis.View = null;
            Children.Remove(axis);
            Refresh();
        }

        internal System.Collections.Generic.IEnumerable<Axis> YAxes()
        {
            if (_axisY != null) yield return _axisY;
            foreach (var axis in Axes) if (axis.AxisType == AxisType.Y) yield return axis;
        }

        /// <summary>The Y axis a series uses: the one its AxisY names, else the main one.</summary>
        internal Axis YAxisOf(DataSeries series)
        {
            string name = series.AxisY;
            if (!string.IsNullOrEmpty(name))
            {
                var named = Axes.FirstOrDefault(a => a.Name == name);
                if (named != null) return named;
            }
            return _axisY;
        }

        /// <summary>Smallest and largest data value on an axis (NaN when there is none).</summary>
        internal Tuple<double, double> DataRange(Axis axis)
        {
            double lo = double.NaN, hi = double.NaN;
            if (Chart == null || Chart.Data == null)
                return Tuple.Create(lo, hi);
            foreach (var series in Chart.Data.Children)
            {
                bool bars = series.IsBars;
                System.Collections.Generic.IEnumerable<double> values;
                if (axis == _axisX) values = series.XPoints();
                else if (YAxisOf(series) == axis) values = bars ? series.YPoints().Concat(new[] { 0.0 }) : series.YPoints();
                else continue;
                foreach (double v in values)
                {
                    if (double.IsNaN(v) || double.IsInfinity(v)) continue;
                    if (double.IsNaN(lo) || v < lo) lo = v;
                    if (double.IsNaN(hi) || v > hi) hi = v;
                }
                if (axis == _axisX && bars && !double.IsNaN(lo))
                {
                    // Half a bar on either side, so the outer bars show whole.
                    double half = series.BarSpacing() / 2;
                    lo -= half;
                    hi += half;
                }
            }
            return Tuple.Create(lo, hi);
        }

        /// <summary>Redraws axes, grid and series after a change to any of them.</summary>
        internal void Refresh()
        {
            InvalidateMeasure();
            InvalidateArrange();
            if (Plot != null) Plot.InvalidateVisual();
            foreach (UIElement child in Children) { child.InvalidateArrange(); child.InvalidateVisual(); }
            if (Series != null) foreach (UIElement s in Series.Children) s.InvalidateVisual();
        }

        protected override Size MeasureOverride(Size constraint)
        {
            foreach (UIElement child in Children) child.Measure(constraint);
            double w = double.IsInfinity(constraint.Width) ? 400 : constraint.Width;
            double h = double.IsInfinity(constraint.Height) ? 300 : constraint.Height;
            return new Size(w, h);
        }

        protected override Size ArrangeOverride(Size size)
        {
            var near = YAxes().Where(a => a.Visible && a.Position == AxisPosition.Near).ToList();
            var far = YAxes().Where(a => a.Visible && a.Position == AxisPosition.Far).ToList();
            bool showX = _axisX != null && _axisX.Visible;
            // Each Y axis gets a fixed strip of Axis.StripWidth in this stub, and the X axis a
            // fixed Axis.StripHeight, whereas C1Chart sizes the room for an axis by its labels and
            // title.
            double left = Side(_margin.Left, near.Count * Axis.StripWidth + 10);
            double right = Side(_margin.Right, far.Count * Axis.StripWidth + 10);
            double top = Side(_margin.Top, 10);
            double bottom = Side(_margin.Bottom, (showX ? Axis.StripHeight : 0) + 10);
            var plot = new Rect(left, top, Math.Max(1, size.Width - left - right), Math.Max(1, size.Height - top - bottom));
            PlotRect = plot;
            PlotBorder.Arrange(plot);
            for (int i = 0; i < near.Count; i++)
                near[i].Arrange(new Rect(plot.Left - (i + 1) * Axis.StripWidth, plot.Top, Axis.StripWidth, plot.Height));
            for (int i = 0; i < far.Count; i++)
                far[i].Arrange(new Rect(plot.Right + i * Axis.StripWidth, plot.Top, Axis.StripWidth, plot.Height));
            foreach (var hidden in YAxes().Where(a => !a.Visible)) hidden.Arrange(new Rect(plot.Left, plot.Top, 0, plot.Height));
            foreach (var other in Axes.Where(a => a.AxisType != AxisType.Y)) other.Arrange(new Rect());
            if (_axisX != null) _axisX.Arrange(new Rect(plot.Left, plot.Bottom, plot.Width, showX ? Axis.StripHeight : 0));
            return size;
        }

        private static double Side(double set, double auto)
        {
            return double.IsNaN(set) ? auto : Math.Max(0, set);
        }

        /// <summary>Turns a point in this view into data values on AxisX and AxisY.</summary>
        public Point PointToData(Point pt)
        {
            double xlo, xhi, ylo, yhi;
            AxisX.VisibleRange(out xlo, out xhi);
            AxisY.VisibleRange(out ylo, out yhi);
            Rect plot = PlotRect;
            return new Point(
                xlo + (pt.X - plot.Left) / plot.Width * (xhi - xlo),
                ylo + (plot.Bottom - pt.Y) / plot.Height * (yhi - ylo));
        }
    }
}
