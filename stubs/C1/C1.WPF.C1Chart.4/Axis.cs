// Stands in for ComponentOne's C1.WPF.C1Chart.Axis: range (Min/Max or from the data), zoom window
// (Scale = visible fraction, Value = scroll position 0..1), tick labels and title.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace C1.WPF.C1Chart
{
    /// <summary>
    /// In this stub the arguments carry only the label, unlike ComponentOne's AnnoCreatedEventArgs,
    /// which also gives the tick's index and value; here a handler finds the tick value in the
    /// TextBlock's Tag.
    /// </summary>
    public class AnnoCreatedEventArgs : EventArgs
    {
        public AnnoCreatedEventArgs(object label)
        {
            Label = label;
        }

        /// <summary>The TextBlock showing the tick label; handlers may change it.</summary>
        public object Label { get; }
    }

    public class Axis : FrameworkElement, INotifyPropertyChanged
    {
        /// <summary>Width of a Y axis beside the plot area, height of the X axis below it.</summary>
        internal const double StripWidth = 70;
        internal const double StripHeight = 40;

        public static readonly DependencyProperty MinProperty = Register("Min", double.NaN);
        public static readonly DependencyProperty MaxProperty = Register("Max", double.NaN);
        public static readonly DependencyProperty AutoMinProperty = Register("AutoMin", true);
        public static readonly DependencyProperty AutoMaxProperty = Register("AutoMax", true);
        public static readonly DependencyProperty ScaleProperty = Register("Scale", 1.0);
        public static readonly DependencyProperty ValueProperty = Register("Value", 0.0);
        public static readonly DependencyProperty AnnoFormatProperty = Register("AnnoFormat", null);
        public static readonly DependencyProperty MajorUnitProperty = Register("MajorUnit", double.NaN);
        public static readonly DependencyProperty IsTimeProperty = Register("IsTime", false);
        public static readonly DependencyProperty PositionProperty = Register("Position", AxisPosition.Near);
        public static readonly DependencyProperty AxisTypeProperty = Register("AxisType", AxisType.X);
        public static readonly DependencyProperty TitleProperty = Register("Title", null);
        public static readonly DependencyProperty ForegroundProperty = Register("Foreground", Brushes.Black);
        public static readonly DependencyProperty AxisLineProperty = Register("AxisLine", null);
        public static readonly DependencyProperty MajorGridStrokeThicknessProperty = Register("MajorGridStrokeThickness", 1.0);
        public static readonly DependencyProperty MinorGridStrokeThicknessProperty = Register("MinorGridStrokeThickness", 0.0);
        public static readonly DependencyProperty VisibleProperty = Register("Visible", true);

        private readonly VisualCollection _children;
        private readonly List<TextBlock> _labels = new List<TextBlock>();
        private FrameworkElement _title;
        private string _labelKey;

        public Axis()
        {
            _children = new VisualCollection(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<AnnoCreatedEventArgs> AnnoCreated;

        private static DependencyProperty Register(string name, object defaultValue)
        {
            Type type = defaultValue == null ? typeof(object) : defaultValue.GetType();
            if (name == "AnnoFormat") type = typeof(string);
            if (name == "Foreground") type = typeof(Brush);
            if (name == "AxisLine") type = typeof(Shape);
            return DependencyProperty.Register(name, type, typeof(Axis), new PropertyMetadata(defaultValue, OnAxisPropertyChanged));
        }

        private static void OnAxisPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = (Axis)d;
            // Setting a limit switches its automatic counterpart off (NaN switches it back on).
            if (e.Property == MinProperty) axis.AutoMin = double.IsNaN((double)e.NewValue);
            if (e.Property == MaxProperty) axis.AutoMax = double.IsNaN((double)e.NewValue);
            if (e.Property == TitleProperty) axis.SetTitle(e.NewValue);
            axis._labelKey = null;
            if (axis.View != null) axis.View.Refresh();
            axis.InvalidateVisual();
            axis.PropertyChanged?.Invoke(axis, new PropertyChangedEventArgs(e.Property.Name));
        }

        public double Min { get { return (double)GetValue(MinProperty); } set { SetValue(MinProperty, value); } }
        public double Max { get { return (double)GetValue(MaxProperty); } set { SetValue(MaxProperty, value); } }
        public bool AutoMin { get { return (bool)GetValue(AutoMinProperty); } set { SetValue(AutoMinProperty, value); } }
        public bool AutoMax { get { return (bool)GetValue(AutoMaxProperty); } set { SetValue(AutoMaxProperty, value); } }
        public double Scale { get { return (double)GetValue(ScaleProperty); } set { SetValue(ScaleProperty, value); } }
        public double Value { get { return (double)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public string AnnoFormat { get { return (string)GetValue(AnnoFormatProperty); } set { SetValue(AnnoFormatProperty, value); } }
        public double MajorUnit { get { return (double)GetValue(MajorUnitProperty); } set { SetValue(MajorUnitProperty, value); } }
        public bool IsTime { get { return (bool)GetValue(IsTimeProperty); } set { SetValue(IsTimeProperty, value); } }
        public AxisPosition Position { get { return (AxisPosition)GetValue(PositionProperty); } set { SetValue(PositionProperty, value); } }
        public AxisType AxisType { get { return (AxisType)GetValue(AxisTypeProperty); } set { SetValue(AxisTypeProperty, value); } }
        public object Title { get { return GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }
        public Brush Foreground { get { return (Brush)GetValue(ForegroundProperty); } set { SetValue(ForegroundProperty, value); } }
        public Shape AxisLine { get { return (Shape)GetValue(AxisLineProperty); } set { SetValue(AxisLineProperty, value); } }
        public double MajorGridStrokeThickness { get { return (double)GetValue(MajorGridStrokeThicknessProperty); } set { SetValue(MajorGridStrokeThicknessProperty, value); } }
        public double MinorGridStrokeThickness { get { return (double)GetValue(MinorGridStrokeThicknessProperty); } set { SetValue(MinorGridStrokeThicknessProperty, value); } }
        public bool Visible { get { return (bool)GetValue(VisibleProperty); } set { SetValue(VisibleProperty, value); } }

        /// <summary>The view hosting the axis; null while it stands alone.</summary>
        internal ChartView View { get; set; }

        internal bool IsX { get; set; }

        /// <summary>Lower end of the whole range: Min, or the smallest data value; 0 when not in a chart.</summary>
        public double ActualMin { get { return Range().Item1; } }

        /// <summary>Upper end of the whole range: Max, or the largest data value; 0 when not in a chart.</summary>
        public double ActualMax { get { return Range().Item2; } }

        private Tuple<double, double> Range()
        {
            if (View == null)
                return Tuple.Create(0.0, 0.0);
            var data = View.DataRange(this);
            double lo = AutoMin || double.IsNaN(Min) ? data.Item1 : Min;
            double hi = AutoMax || double.IsNaN(Max) ? data.Item2 : Max;
            if (double.IsNaN(lo) && double.IsNaN(hi)) { lo = 0; hi = 1; }
            else if (double.IsNaN(lo)) lo = hi - 1;
            else if (double.IsNaN(hi)) hi = lo + 1;
            if (hi <= lo) hi = lo + (lo == 0 ? 1 : Math.Abs(lo) * 0.1);
            return Tuple.Create(lo, hi);
        }

        /// <summary>The visible part of the range, after Scale and Value.</summary>
        internal void VisibleRange(out double lo, out double hi)
        {
            var range = Range();
            double span = range.Item2 - range.Item1;
            double scale = double.IsNaN(Scale) || Scale <= 0 || Scale > 1 ? 1 : Scale;
            double value = double.IsNaN(Value) || double.IsInfinity(Value) ? 0 : Math.Max(0, Math.Min(1, Value));
            lo = range.Item1 + value * span * (1 - scale);
            hi = lo + span * scale;
        }

        /// <summary>Shows the data range lo..hi (zoom or pan), as Scale and Value.</summary>
        internal void ShowRange(double lo, double hi)
        {
            var range = Range();
            double span = range.Item2 - range.Item1;
            double scale = Math.Max(1e-9, Math.Min(1, (hi - lo) / span));
            Scale = scale;
            Value = scale >= 1 ? 0 : Math.Max(0, Math.Min(1, (lo - range.Item1) / (span * (1 - scale))));
        }

        private void SetTitle(object title)
        {
            if (_title != null) _children.Remove(_title);
            _title = null;
            if (title == null) return;
            var element = title as FrameworkElement ?? new TextBlock { Text = title.ToString() };
            _title = new ContentControl { Content = element, Focusable = false };
            _children.Add(_title);
        }

        protected override int VisualChildrenCount { get { return _children.Count; } }

        protected override Visual GetVisualChild(int index) { return _children[index]; }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (_title != null) _title.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return new Size(0, 0);
        }

        internal double Length(Size size) { return IsX ? size.Width : size.Height; }

        /// <summary>Tick values across lo..hi: MajorUnit apart, or a round step fitting the length.</summary>
        internal List<double> Ticks(double lo, double hi, double length)
        {
            var ticks = new List<double>();
            double step = MajorUnit;
            if (double.IsNaN(step) || step <= 0 || (hi - lo) / step > 200)
            {
                double rough = (hi - lo) / Math.Max(1, length / (IsX ? 100 : 40));
                double mag = Math.Pow(10, Math.Floor(Math.Log10(rough)));
                double norm = rough / mag;
                step = (norm <= 1 ? 1 : norm <= 2 ? 2 : norm <= 5 ? 5 : 10) * mag;
            }
            for (double t = Math.Ceiling(lo / step) * step; t <= hi + step * 1e-9 && ticks.Count < 500; t += step)
                ticks.Add(t);
            return ticks;
        }

        private string Format(double value)
        {
            string format = AnnoFormat;
            if (IsTime)
                return DateTime.FromOADate(value).ToString(string.IsNullOrEmpty(format) ? "d" : format, CultureInfo.CurrentCulture);
            return value.ToString(string.IsNullOrEmpty(format) ? "G5" : format, CultureInfo.CurrentCulture);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double lo, hi;
            VisibleRange(out lo, out hi);
            double length = Length(finalSize);
            var ticks = Ticks(lo, hi, length);
            string key = lo + "|" + hi + "|" + length + "|" + AnnoFormat + "|" + MajorUnit + "|" + Visible;
            if (key != _labelKey)
            {
                _labelKey = key;
                foreach (var label in _labels) _children.Remove(label);
                _labels.Clear();
                if (Visible)
                {
                    foreach (double t in ticks)
                    {
                        var label = new TextBlock { Text = Format(t), Foreground = Foreground, Tag = t };
                        AnnoCreated?.Invoke(this, new AnnoCreatedEventArgs(label));
                        _labels.Add(label);
                        _children.Add(label);
                    }
                }
            }
            foreach (var label in _labels)
            {
                label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                double pos = (((double)label.Tag) - lo) / (hi - lo) * length;
                Size s = label.DesiredSize;
                Point at;
                if (IsX) at = new Point(pos - s.Width / 2, 6);
                else if (Position == AxisPosition.Near) at = new Point(finalSize.Width - 6 - s.Width, finalSize.Height - pos - s.Height / 2);
                else at = new Point(6, finalSize.Height - pos - s.Height / 2);
                label.Arrange(new Rect(at, s));
            }
            if (_title != null)
            {
                Size s = _title.DesiredSize;
                if (IsX)
                {
                    _title.LayoutTransform = Transform.Identity;
                    _title.Arrange(new Rect((finalSize.Width - s.Width) / 2, finalSize.Height - s.Height, s.Width, s.Height));
                }
                else
                {
                    _title.LayoutTransform = new RotateTransform(-90);
                    _title.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    s = _title.DesiredSize;
                    double x = Position == AxisPosition.Near ? 0 : finalSize.Width - s.Width;
                    _title.Arrange(new Rect(x, (finalSize.Height - s.Height) / 2, s.Width, s.Height));
                }
            }
            return finalSize;
        }

        /// <summary>
        /// In this stub the axis draws only its own line and its major tick marks, with no minor
        /// ticks and no grid lines; ComponentOne's axis also draws grid lines across the plot when
        /// its grid stroke settings call for them.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            if (!Visible) return;
            Brush stroke = AxisLine != null && AxisLine.Stroke != null ? AxisLine.Stroke : Foreground;
            double thickness = AxisLine != null && AxisLine.StrokeThickness > 0 ? AxisLine.StrokeThickness : 1;
            var pen = new Pen(stroke, thickness);
            double w = ActualWidth, h = ActualHeight;
            double lo, hi;
            VisibleRange(out lo, out hi);
            if (IsX)
            {
                dc.DrawLine(pen, new Point(0, 0), new Point(w, 0));
                foreach (double t in Ticks(lo, hi, w))
                {
                    double x = (t - lo) / (hi - lo) * w;
                    dc.DrawLine(pen, new Point(x, 0), new Point(x, 4));
                }
            }
            else
            {
                double edge = Position == AxisPosition.Near ? w : 0;
                double dir = Position == AxisPosition.Near ? -1 : 1;
                dc.DrawLine(pen, new Point(edge, 0), new Point(edge, h));
                foreach (double t in Ticks(lo, hi, h))
                {
                    double y = h - (t - lo) / (hi - lo) * h;
                    dc.DrawLine(pen, new Point(edge, y), new Point(edge + dir * 4, y));
                }
            }
        }
    }
}
