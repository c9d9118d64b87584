// Stands in for ComponentOne's C1.WPF.C1Chart.DataSeries and XYDataSeries: one set of values, drawn
// by itself over the plot area in the way its ChartType (or the chart's) says.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
    public class DataSeries : FrameworkElement
    {
        /// <summary>
        /// Series colors come from this fixed list, picked by the series' place in
        /// Chart.Data.Children, whereas C1Chart takes them from the chart's Palette setting.
        /// </summary>
        private static readonly Brush[] Palette = { Brushes.SteelBlue, Brushes.OrangeRed, Brushes.SeaGreen, Brushes.Goldenrod, Brushes.MediumPurple, Brushes.Sienna, Brushes.DeepPink, Brushes.Gray };

        public static readonly DependencyProperty ValuesProperty = Register("Values", typeof(DoubleCollection), null);
        public static readonly DependencyProperty ValuesSourceProperty = Register("ValuesSource", typeof(IEnumerable), null);
        public static readonly DependencyProperty LabelProperty = Register("Label", typeof(string), null);
        public static readonly DependencyProperty ChartTypeProperty = Register("ChartType", typeof(ChartType), ChartType.Line);
        public static readonly DependencyProperty ConnectionStrokeProperty = Register("ConnectionStroke", typeof(Brush), null);
        public static readonly DependencyProperty ConnectionFillProperty = Register("ConnectionFill", typeof(Brush), null);
        public static readonly DependencyProperty ConnectionStrokeThicknessProperty = Register("ConnectionStrokeThickness", typeof(double), 1.0);
        public static readonly DependencyProperty ConnectionStrokeDashesProperty = Register("ConnectionStrokeDashes", typeof(DoubleCollection), null);
        public static readonly DependencyProperty SymbolFillProperty = Register("SymbolFill", typeof(Brush), null);
        public static readonly DependencyProperty SymbolStrokeProperty = Register("SymbolStroke", typeof(Brush), null);

        private static DependencyProperty Register(string name, Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(DataSeries), new PropertyMetadata(defaultValue, OnSeriesPropertyChanged));
        }

        protected static void OnSeriesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var series = (DataSeries)d;
            var oldCollection = e.OldValue as DoubleCollection;
            if (oldCollection != null && !oldCollection.IsFrozen) oldCollection.Changed -= series.OnValuesChanged;
            var newCollection = e.NewValue as DoubleCollection;
            if (newCollection != null && !newCollection.IsFrozen) newCollection.Changed += series.OnValuesChanged;
            var oldSource = e.OldValue as INotifyCollectionChanged;
            if (oldSource != null) oldSource.CollectionChanged -= series.OnSourceChanged;
            var newSource = e.NewValue as INotifyCollectionChanged;
            if (newSource != null) newSource.CollectionChanged += series.OnSourceChanged;
            series.OnSourcePropertyChanged(e.Property);
            series.Redraw();
        }

        /// <summary>Lets a subclass turn a changed source into values.</summary>
        protected virtual void OnSourcePropertyChanged(DependencyProperty property)
        {
            if (property == ValuesSourceProperty) Values = ToValues(ValuesSource);
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (sender == ValuesSource) Values = ToValues(ValuesSource);
            OnSourceCollectionChanged(sender);
        }

        protected virtual void OnSourceCollectionChanged(object sender) { }

        private void OnValuesChanged(object sender, EventArgs e) { Redraw(); }

        internal C1Chart Chart { get; set; }

        /// <summary>Redraws the series and the axes whose range it may change.</summary>
        internal void Redraw()
        {
            InvalidateVisual();
            if (Chart != null && Chart.View != null) Chart.View.Refresh();
        }

        /// <summary>Turns numbers and dates (as OLE dates) into values; anything else is NaN.</summary>
        internal static DoubleCollection ToValues(IEnumerable source)
        {
            var values = new DoubleCollection();
            if (source == null) return values;
            foreach (object item in source) values.Add(ToDouble(item));
            return values;
        }

        internal static double ToDouble(object item)
        {
            if (item is DateTime) return ((DateTime)item).ToOADate();
            if (item == null) return double.NaN;
            try { return Convert.ToDouble(item, System.Globalization.CultureInfo.InvariantCulture); }
            catch (Exception) { return double.NaN; }
        }

        public DoubleCollection Values { get { return (DoubleCollection)GetValue(ValuesProperty); } set { SetValue(ValuesProperty, value); } }
        public IEnumerable ValuesSource { get { return (IEnumerable)GetValue(ValuesSourceProperty); } set { SetValue(ValuesSourceProperty, value); } }
        public string Label { get { return (string)GetValue(LabelProperty); } set { SetValue(LabelProperty, value); } }

        /// <summary>Drawing of this series; while unset the chart's ChartType applies.</summary>
        public ChartType ChartType { get { return (ChartType)GetValue(ChartTypeProperty); } set { SetValue(ChartTypeProperty, value); } }

        public Brush ConnectionStroke { get { return (Brush)GetValue(ConnectionStrokeProperty); } set { SetValue(ConnectionStrokeProperty, value); } }
        public Brush ConnectionFill { get { return (Brush)GetValue(ConnectionFillProperty); } set { SetValue(ConnectionFillProperty, value); } }
        public double ConnectionStrokeThickness { get { return (double)GetValue(ConnectionStrokeThicknessProperty); } set { SetValue(ConnectionStrokeThicknessProperty, value); } }
        public DoubleCollection ConnectionStrokeDashes { get { return (DoubleCollection)GetValue(ConnectionStrokeDashesProperty); } set { SetValue(ConnectionStrokeDashesProperty, value); } }
        public Brush SymbolFill { get { return (Brush)GetValue(SymbolFillProperty); } set { SetValue(SymbolFillProperty, value); } }
        public Brush SymbolStroke { get { return (Brush)GetValue(SymbolStrokeProperty); } set { SetValue(SymbolStrokeProperty, value); } }

        public SeriesDisplay Display { get; set; }

        /// <summary>Name of the X axis; this stand-in has one X axis.</summary>
        public string AxisX { get; set; }

        /// <summary>Name of the Y axis (in ChartView.Axes) the values are drawn against; empty for the main one.</summary>
        public string AxisY { get { return _axisY; } set { _axisY = value; Redraw(); } }
        private string _axisY;

        internal ChartType EffectiveChartType
        {
            get
            {
                if (ReadLocalValue(ChartTypeProperty) != DependencyProperty.UnsetValue || Chart == null)
                    return ChartType;
                return Chart.ChartType;
            }
        }

        internal bool IsBars
        {
            get { var t = EffectiveChartType; return t == ChartType.Column || t == ChartType.Bar || t == ChartType.BarX; }
        }

        internal IEnumerable<double> YPoints()
        {
            return Values ?? Enumerable.Empty<double>();
        }

        /// <summary>X of each value: XValues for an XY series, else 0, 1, 2 ...</summary>
        internal virtual IEnumerable<double> XPoints()
        {
            int n = Values == null ? 0 : Values.Count;
            for (int i = 0; i < n; i++) yield return i;
        }

        internal double BarSpacing()
        {
            var xs = XPoints().Where(x => !double.IsNaN(x)).OrderBy(x => x).ToList();
            double gap = double.MaxValue;
            for (int i = 1; i < xs.Count; i++) if (xs[i] > xs[i - 1]) gap = Math.Min(gap, xs[i] - xs[i - 1]);
            return gap == double.MaxValue ? 1 : gap;
        }

        private Brush DefaultBrush()
        {
            int index = Chart == null ? 0 : Math.Max(0, Chart.Data.Children.IndexOf(this));
            return Palette[index % Palette.Length];
        }

        protected override void OnRender(DrawingContext dc)
        {
            if (Chart == null || Chart.View == null) return;
            var view = Chart.View;
            var yAxis = view.YAxisOf(this);
            if (view.AxisX == null || yAxis == null) return;
            double xlo, xhi, ylo, yhi;
            view.AxisX.VisibleRange(out xlo, out xhi);
            yAxis.VisibleRange(out ylo, out yhi);
            double w = ActualWidth, h = ActualHeight;
            Func<double, double> px = x => (x - xlo) / (xhi - xlo) * w;
            Func<double, double> py = y => h - (y - ylo) / (yhi - ylo) * h;

            var xs = XPoints().ToList();
            var ys = YPoints().ToList();
            int n = Math.Min(xs.Count, ys.Count);
            Brush main = ConnectionStroke ?? DefaultBrush();
            var type = EffectiveChartType;

            if (type == ChartType.PolygonFilled)
            {
                var geometry = new StreamGeometry();
                using (var ctx = geometry.Open())
                {
                    for (int i = 0; i < n; i++)
                    {
                        var p = new Point(px(xs[i]), py(ys[i]));
                        if (i == 0) ctx.BeginFigure(p, true, true); else ctx.LineTo(p, true, false);
                    }
                }
                // With no ConnectionFill the polygon gets a fixed translucent red in this stub,
                // not a color from the chart's palette as in C1Chart.
                Brush fill = ConnectionFill ?? new SolidColorBrush(Color.FromArgb(60, 255, 0, 0));
                dc.DrawGeometry(fill, ConnectionStroke == null ? null : new Pen(ConnectionStroke, ConnectionStrokeThickness), geometry);
                return;
            }

            if (IsBars)
            {
                double barWidth = Math.Max(1, px(xlo + BarSpacing()) * 0.8);
                double zero = py(Math.Max(ylo, Math.Min(yhi, 0)));
                Brush fill = SymbolFill ?? ConnectionFill ?? main;
                Pen pen = SymbolStroke == null ? null : new Pen(SymbolStroke, 1);
                for (int i = 0; i < n; i++)
                {
                    if (double.IsNaN(xs[i]) || double.IsNaN(ys[i])) continue;
                    double x = px(xs[i]), y = py(ys[i]);
                    dc.DrawRectangle(fill, pen, new Rect(x - barWidth / 2, Math.Min(y, zero), barWidth, Math.Abs(zero - y)));
                }
                return;
            }

            // Any chart type other than PolygonFilled, the bar types and XYPlot falls through to a
            // plain line here, whereas C1Chart draws each type in its own way.
            if (type != ChartType.XYPlot)
            {
                var pen = new Pen(main, ConnectionStrokeThickness);
                if (ConnectionStrokeDashes != null && ConnectionStrokeDashes.Count > 0)
                    pen.DashStyle = new DashStyle(ConnectionStrokeDashes, 0);
                var geometry = new StreamGeometry();
                using (var ctx = geometry.Open())
                {
                    bool open = false;
                    for (int i = 0; i < n; i++)
                    {
                        if (double.IsNaN(xs[i]) || double.IsNaN(ys[i])) { open = false; continue; }
                        var p = new Point(px(xs[i]), py(ys[i]));
                        if (!open) { ctx.BeginFigure(p, false, false); open = true; }
                        else ctx.LineTo(p, true, false);
                    }
                }
                dc.DrawGeometry(null, pen, geometry);
            }

            if (type == ChartType.XYPlot || type == ChartType.LineSymbols)
            {
                Brush fill = SymbolFill ?? main;
                Pen pen = SymbolStroke == null ? null : new Pen(SymbolStroke, 1);
                for (int i = 0; i < n; i++)
                {
                    if (double.IsNaN(xs[i]) || double.IsNaN(ys[i])) continue;
                    // Symbols are always 5-pixel squares with a 1-pixel outline in this stub,
                    // whereas C1Chart takes their shape, size and stroke thickness from the
                    // series.
                    dc.DrawRectangle(fill, pen, new Rect(px(xs[i]) - 2.5, py(ys[i]) - 2.5, 5, 5));
                }
            }
        }
    }

    public class XYDataSeries : DataSeries
    {
        public static readonly DependencyProperty XValuesProperty = DependencyProperty.Register("XValues", typeof(DoubleCollection), typeof(XYDataSeries), new PropertyMetadata(null, OnSeriesPropertyChanged));
        public static readonly DependencyProperty XValuesSourceProperty = DependencyProperty.Register("XValuesSource", typeof(IEnumerable), typeof(XYDataSeries), new PropertyMetadata(null, OnSeriesPropertyChanged));

        public DoubleCollection XValues { get { return (DoubleCollection)GetValue(XValuesProperty); } set { SetValue(XValuesProperty, value); } }
        public IEnumerable XValuesSource { get { return (IEnumerable)GetValue(XValuesSourceProperty); } set { SetValue(XValuesSourceProperty, value); } }

        /// <summary>
        /// The drawing code of this stub does not depend on RenderMode, whereas in C1Chart it
        /// chooses how the series is rendered.
        /// </summary>
        public RenderMode RenderMode { get; set; }

        /// <summary>Path to the X value of each item of ChartData.ItemsSource.</summary>
        public Binding XValueBinding { get; set; }

        /// <summary>Path to the Y value of each item of ChartData.ItemsSource.</summary>
        public Binding ValueBinding { get; set; }

        protected override void OnSourcePropertyChanged(DependencyProperty property)
        {
            base.OnSourcePropertyChanged(property);
            if (property == XValuesSourceProperty) XValues = ToValues(XValuesSource);
        }

        protected override void OnSourceCollectionChanged(object sender)
        {
            if (sender == XValuesSource) XValues = ToValues(XValuesSource);
        }

        internal override IEnumerable<double> XPoints()
        {
            return XValues ?? base.XPoints();
        }

        /// <summary>Reads X and Y of each item through XValueBinding and ValueBinding.</summary>
        internal void Load(IEnumerable items)
        {
            if (XValueBinding == null && ValueBinding == null) return;
            var xs = new DoubleCollection();
            var ys = new DoubleCollection();
            if (items != null)
            {
                var probe = new BindingProbe();
                foreach (object item in items)
                {
                    if (XValueBinding != null) xs.Add(ToDouble(probe.Read(XValueBinding, item)));
                    if (ValueBinding != null) ys.Add(ToDouble(probe.Read(ValueBinding, item)));
                }
            }
            if (XValueBinding != null) XValues = xs;
            if (ValueBinding != null) Values = ys;
        }

        private class BindingProbe : DependencyObject
        {
            private static readonly DependencyProperty ResultProperty = DependencyProperty.Register("Result", typeof(object), typeof(BindingProbe));

            internal object Read(Binding binding, object item)
            {
                var copy = new Binding { Path = binding.Path, Source = item, Converter = binding.Converter, ConverterParameter = binding.ConverterParameter, Mode = BindingMode.OneTime };
                BindingOperations.SetBinding(this, ResultProperty, copy);
                object value = GetValue(ResultProperty);
                BindingOperations.ClearBinding(this, ResultProperty);
                return value;
            }
        }
    }
}
