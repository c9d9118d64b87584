/*
 * Draws a filled rectangle on a C1Chart as a polygon series whose four bounds are each either set
 * explicitly or taken from the chart's current axis range. The zone first finds its owning chart
 * by walking up its visual parents during its own layout pass, then subscribes to the chart's
 * layout updates. On each chart layout pass it refreshes four cached bounds and rebuilds the
 * corner points through Update. Update reads only the cached fields, so a change to an extent
 * property shows once a chart layout pass copies it into the cache.
 */
using C1.WPF.C1Chart;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Garlavia.Melmedor.Infrastructure.Chart
{
    public class AlarmZone : XYDataSeries
    {
        #region Properties

        public static readonly DependencyProperty LowerExtentProperty = DependencyProperty.Register("LowerExtent", typeof(object), typeof(AlarmZone), new PropertyMetadata(null, OnLowerExtentPropertyChanged));
        public static readonly DependencyProperty UpperExtentProperty = DependencyProperty.Register("UpperExtent", typeof(object), typeof(AlarmZone), new PropertyMetadata(null, OnUpperExtentPropertyChanged));
        public static readonly DependencyProperty NearProperty = DependencyProperty.Register("Near", typeof(object), typeof(AlarmZone), new PropertyMetadata(null, OnNearPropertyChanged));
        public static readonly DependencyProperty FarProperty = DependencyProperty.Register("Far", typeof(object), typeof(AlarmZone), new PropertyMetadata(null, OnFarPropertyChanged));

        private C1Chart _chart;
        /// <summary>
        /// Cached bounds that Update actually draws; only chart_LayoutUpdated writes them, and they
        /// stay null until the chart has been found.
        /// </summary>
        private double? _lowerExtent;
        private double? _upperExtent;
        private double? _near;
        private double? _far;
        private bool _showInLegend;

        public C1Chart Chart
        {
            get { return _chart; }
            set { _chart = value; }
        }

        public double? LowerExtent
        {
            get
            {
                double? value = null;
                // A value that fails conversion, such as a non-numeric string, yields null, which
                // the layout handler treats the same as an unset extent; the other three getters
                // follow the same pattern.
                try
                {
                    Object point = this.GetValue(LowerExtentProperty);
                    if (point != null)
                        value = Convert.ToDouble(point);
                }
                catch { value = null; }
                return value;
            }
            set { this.SetValue(LowerExtentProperty, value); }
        }

        private static void OnLowerExtentPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            AlarmZone zone = obj as AlarmZone;
            // Update works on the cached fields, which this property change has not touched, so
            // the new value is drawn only after the next chart layout pass.
            if (zone != null) zone.Update();
        }

        public double? UpperExtent
        {
            get
            {
                double? value = null;
                try
                {
                    Object point = this.GetValue(UpperExtentProperty);
                    if (point != null)
                        value = Convert.ToDouble(point);
                }
                catch { value = null; }
                return value;
            }
            set { this.SetValue(UpperExtentProperty, value); }
        }

        private static void OnUpperExtentPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            AlarmZone zone = obj as AlarmZone;
            if (zone != null) zone.Update();
        }

        public double? Near
        {
            get
            {
                double? value = null;
                try
                {
                    Object point = this.GetValue(NearProperty);
                    if (point != null)
                        value = Convert.ToDouble(point);
                }
                catch { value = null; }
                return value;
            }
            set { this.SetValue(NearProperty, value); }
        }

        private static void OnNearPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            AlarmZone zone = obj as AlarmZone;
            if (zone != null) zone.Update();
        }

        public double? Far
        {
            get
            {
                double? value = null;
                try
                {
                    Object point = this.GetValue(FarProperty);
                    if (point != null)
                        value = Convert.ToDouble(point);
                }
                catch { value = null; }
                return value;
            }
            set { this.SetValue(FarProperty, value); }
        }

        private static void OnFarPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            AlarmZone zone = obj as AlarmZone;
            if (zone != null) zone.Update();
        }

        /// <summary>
        /// A plain field rather than a dependency property; the setter applies the value to Display
        /// at once through UpdateLegend.
        /// </summary>
        public bool ShowInLegend
        {
            get { return _showInLegend; }
            set
            {
                _showInLegend = value;
                UpdateLegend();
            }
        }

        #endregion

        #region Methods

        public AlarmZone()
        {
            // Subscribes to its own layout pass so the owning chart can be looked up once the
            // series sits inside the chart's visual tree.
            this.LayoutUpdated += new EventHandler(AlarmZone_LayoutUpdated);

            // Four points drawn as PolygonFilled form a closed, filled shape.
            this.ChartType = ChartType.PolygonFilled;

            this.XValues = new DoubleCollection();
            this.Values = new DoubleCollection();

            // With every cached bound still null, Update returns without adding points, so the
            // series starts empty.
            UpdateLegend();
            Update();
        }

        /// <summary>
        /// Builds corners in the order (near, lower), (far, lower), (far, upper), (near, upper);
        /// for example Near 2, Far 5, Lower 10, Upper 20 gives (2,10), (5,10), (5,20), (2,20), a
        /// rectangle traced around its edge. The X list is rebuilt only when both horizontal bounds
        /// are known and the Y list only when both vertical bounds are known; otherwise the earlier
        /// points stay.
        /// </summary>
        public void Update()
        {
            if (_near != null && _far != null)
            {
                this.XValues.Clear();
                this.XValues.Add((double)_near);
                this.XValues.Add((double)_far);
                this.XValues.Add((double)_far);
                this.XValues.Add((double)_near);
            }

            if (_lowerExtent == null || _upperExtent == null)
                return;

            this.Values.Clear();
            this.Values.Add((double)_lowerExtent);
            this.Values.Add((double)_lowerExtent);
            this.Values.Add((double)_upperExtent);
            this.Values.Add((double)_upperExtent);
        }

        public void UpdateLegend()
        {
            this.Display = _showInLegend ? SeriesDisplay.InLegend : SeriesDisplay.Hidden;
        }

        /// <summary>
        /// For each bound an explicit property value wins; when it is null the bound follows
        /// ActualMin or ActualMax of AxisX or AxisY, so the zone stretches to that edge of the
        /// chart. Each cached field is compared before assignment, so Update runs only when a bound
        /// has changed.
        /// </summary>
        private void chart_LayoutUpdated(object sender, EventArgs e)
        {
            if (this.Chart == null) return;
            if (this.Chart.View == null) return;

            // Up to four Update calls can happen in one pass, one per changed bound; each rebuilds
            // the lists from the cache as it stands at that moment.
            if (this.Near != null && _near != this.Near)
            {
                _near = this.Near;
                this.Update();
            }
            else if (this.Near == null && _near != this.Chart.View.AxisX.ActualMin)
            {
                _near = this.Chart.View.AxisX.ActualMin;
                this.Update();
            }

            if (this.Far != null && _far != this.Far)
            {
                _far = this.Far;
                this.Update();
            }
            else if (this.Far == null && _far != this.Chart.View.AxisX.ActualMax)
            {
                _far = this.Chart.View.AxisX.ActualMax;
                this.Update();
            }

            if (this.UpperExtent != null && _upperExtent != this.UpperExtent)
            {
                _upperExtent = this.UpperExtent;
                this.Update();
            }
            else if (this.UpperExtent == null && _upperExtent != this.Chart.View.AxisY.ActualMax)
            {
                _upperExtent = this.Chart.View.AxisY.ActualMax;
                this.Update();
            }

            if (this.LowerExtent != null && _lowerExtent != this.LowerExtent)
            {
                _lowerExtent = this.LowerExtent;
                this.Update();
            }
            else if (this.LowerExtent == null && _lowerExtent != this.Chart.View.AxisY.ActualMin)
            {
                _lowerExtent = this.Chart.View.AxisY.ActualMin;
                this.Update();
            }
        }

        /// <summary>
        /// Walks up exactly five parent levels, Canvas, Canvas, Border, Grid and then C1Chart; if
        /// any level has another type the method returns and tries again on the next layout pass.
        /// Once Chart is set it returns immediately, so the chart's handler is attached at most
        /// once along this path.
        /// </summary>
        private void AlarmZone_LayoutUpdated(object sender, EventArgs e)
        {
            if (this.Parent == null || this.Chart != null)
                return;

            Canvas canvas = this.Parent as Canvas;
            if (canvas == null)
                return;

            Canvas panel = canvas.Parent as Canvas;
            if (panel == null)
                return;

            Border border = panel.Parent as Border;
            if (border == null)
                return;

            Grid grid = border.Parent as Grid;
            if (grid == null)
                return;

            C1Chart chart = grid.Parent as C1Chart;
            if (chart == null)
                return;

            this.Chart = chart;
            this.Chart.LayoutUpdated += new EventHandler(chart_LayoutUpdated);
        }

        #endregion
    }
}
