// Stands in for ComponentOne's C1.WPF.C1Chart.C1Chart, ChartData and the zoom/pan actions: a chart
// control whose content is its ChartView; ZoomAction zooms to a dragged rectangle, TranslateAction pans.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

namespace C1.WPF.C1Chart
{
    public class DataSeriesCollection : Collection<DataSeries>
    {
        private readonly ChartData _data;

        internal DataSeriesCollection(ChartData data) { _data = data; }

        protected override void InsertItem(int index, DataSeries item)
        {
            base.InsertItem(index, item);
            _data.Attach(item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            _data.Detach(item);
        }

        protected override void SetItem(int index, DataSeries item)
        {
            var old = this[index];
            base.SetItem(index, item);
            _data.Detach(old);
            _data.Attach(item);
        }

        protected override void ClearItems()
        {
            var old = this.ToList();
            base.ClearItems();
            foreach (var item in old) _data.Detach(item);
        }
    }

    /// <summary>The chart's series; a Freezable so that a binding on ItemsSource sees the chart's DataContext.</summary>
    [ContentProperty("Children")]
    public class ChartData : Freezable
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(ChartData), new PropertyMetadata(null, OnItemsSourceChanged));

        public ChartData()
        {
            Children = new DataSeriesCollection(this);
        }

        public DataSeriesCollection Children { get; }

        /// <summary>Items whose values each XYDataSeries reads through its XValueBinding/ValueBinding.</summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        internal C1Chart Chart { get; set; }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var data = (ChartData)d;
            var oldItems = e.OldValue as System.Collections.Specialized.INotifyCollectionChanged;
            if (oldItems != null) oldItems.CollectionChanged -= data.OnItemsChanged;
            var newItems = e.NewValue as System.Collections.Specialized.INotifyCollectionChanged;
            if (newItems != null) newItems.CollectionChanged += data.OnItemsChanged;
            data.Load();
        }

        private void OnItemsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) { Load(); }

        private void Load()
        {
            foreach (var series in Children.OfType<XYDataSeries>()) series.Load(ItemsSource);
        }

        internal void Attach(DataSeries series)
        {
            series.Chart = Chart;
            if (series is XYDataSeries && ItemsSource != null) ((XYDataSeries)series).Load(ItemsSource);
            if (Chart != null && Chart.View != null)
            {
                var parent = series.Parent as Panel;
                if (parent != null) parent.Children.Remove(series);
                Chart.View.Series.Children.Add(series);
                Chart.View.Refresh();
            }
        }

        internal void Detach(DataSeries series)
        {
            var parent = series.Parent as Panel;
            if (parent != null) parent.Children.Remove(series);
            series.Chart = null;
            if (Chart != null && Chart.View != null) Chart.View.Refresh();
        }

        protected override Freezable CreateInstanceCore() { return new ChartData(); }
    }

    /// <summary>A mouse gesture on the chart; the chart acts on those in its Actions.</summary>
    public abstract class ChartAction
    {
    }

    /// <summary>Dragging a rectangle with the left button zooms both axes to it.</summary>
    public class ZoomAction : ChartAction
    {
    }

    /// <summary>Dragging with the left button moves the visible window of both axes.</summary>
    public class TranslateAction : ChartAction
    {
    }

    public class ActionCollection : Collection<ChartAction>
    {
    }

    public class C1Chart : ContentControl
    {
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            "Data", typeof(ChartData), typeof(C1Chart), new PropertyMetadata(null, OnDataChanged));

        public static readonly DependencyProperty ChartTypeProperty = DependencyProperty.Register(
            "ChartType", typeof(ChartType), typeof(C1Chart), new PropertyMetadata(ChartType.Line, (d, e) => ((C1Chart)d).View.Refresh()));

        private Point? _dragStart;
        private Rectangle _band;

        public C1Chart()
        {
            Actions = new ActionCollection();
            View = new ChartView();
            Data = new ChartData();
            Focusable = false;
        }

        /// <summary>The layout of plot area and axes; it is the chart's content.</summary>
        public ChartView View
        {
            get { return (ChartView)Content; }
            set
            {
                var old = Content as ChartView;
                if (old != null)
                {
                    foreach (UIElement series in old.Series.Children.OfType<DataSeries>().ToList()) old.Series.Children.Remove(series);
                    old.Chart = null;
                }
                value.Chart = this;
                Content = value;
                if (Data != null)
                    foreach (var series in Data.Children) Data.Attach(series);
            }
        }

        public ChartData Data
        {
            get { return (ChartData)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>How series without a ChartType of their own are drawn.</summary>
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); }
        }

        public ActionCollection Actions { get; }

        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue == e.NewValue) return;
            var chart = (C1Chart)d;
            var old = e.OldValue as ChartData;
            if (old != null)
            {
                foreach (var series in old.Children) old.Detach(series);
                old.Chart = null;
            }
            var data = e.NewValue as ChartData;
            if (data != null)
            {
                data.Chart = chart;
                foreach (var series in data.Children) data.Attach(series);
            }
        }

        /// <summary>Removes all series when clearData is true; axes and actions stay.</summary>
        public void Reset(bool clearData)
        {
            if (clearData && Data != null)
                Data.Children.Clear();
            View.Refresh();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (!Actions.Any()) return;
            _dragStart = e.GetPosition(View);
            // The actions in this stub have no mouse button or modifier-key settings, so each of
            // them responds to a plain left-button drag, and a ZoomAction, when present, always
            // wins over a TranslateAction; in ComponentOne each action has its own button and
            // modifier keys, so zooming and panning can be used side by side.
            if (Actions.OfType<ZoomAction>().Any())
            {
                _band = new Rectangle { Stroke = Brushes.Black, StrokeDashArray = new DoubleCollection { 2, 2 }, Fill = new SolidColorBrush(Color.FromArgb(40, 0, 0, 255)), IsHitTestVisible = false };
                View.Plot.Children.Add(_band);
            }
            CaptureMouse();
            e.Handled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragStart == null) return;
            Point now = e.GetPosition(View);
            if (_band != null)
            {
                var rect = new Rect(_dragStart.Value, now);
                rect.Offset(-View.PlotRect.Left, -View.PlotRect.Top);
                Canvas.SetLeft(_band, rect.Left);
                Canvas.SetTop(_band, rect.Top);
                _band.Width = rect.Width;
                _band.Height = rect.Height;
            }
            else if (Actions.OfType<TranslateAction>().Any())
            {
                Pan(_dragStart.Value, now);
                _dragStart = now;
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (_dragStart == null) return;
            Point end = e.GetPosition(View);
            if (_band != null)
            {
                View.Plot.Children.Remove(_band);
                _band = null;
                if (Math.Abs(end.X - _dragStart.Value.X) > 3 && Math.Abs(end.Y - _dragStart.Value.Y) > 3)
                {
                    Point a = View.PointToData(_dragStart.Value), b = View.PointToData(end);
                    View.AxisX.ShowRange(Math.Min(a.X, b.X), Math.Max(a.X, b.X));
                    View.AxisY.ShowRange(Math.Min(a.Y, b.Y), Math.Max(a.Y, b.Y));
                }
            }
            _dragStart = null;
            ReleaseMouseCapture();
        }

        private void Pan(Point from, Point to)
        {
            Point a = View.PointToData(from), b = View.PointToData(to);
            double lo, hi;
            View.AxisX.VisibleRange(out lo, out hi);
            View.AxisX.ShowRange(lo - (b.X - a.X), hi - (b.X - a.X));
            View.AxisY.VisibleRange(out lo, out hi);
            View.AxisY.ShowRange(lo - (b.Y - a.Y), hi - (b.Y - a.Y));
        }
    }
}
