/*
 * Keeps a C1 scatter chart's X and Y axes in step with a SingleScatterPlotGraphViewModel in both
 * directions. When the model's allowable limits change, the chart's Min or Max is pinned and the
 * zoom is reset. When the model's display limits change, they are applied through SetView. When
 * the chart's Scale or Value changes, the new display minimum and maximum are written back to the
 * model. Paired suspend flags stop each direction's update from echoing back through the other
 * handler, subscriptions follow the DataContext, and the point series switches to bitmap rendering
 * above 2000 points.
 */
using System.Diagnostics.CodeAnalysis;
using C1.WPF.C1Chart;
using FSDataDesktop.ViewModels.Graphs;
using Garlavia.Melmedor.Infrastructure.Chart;
using System.Windows;
using System.Windows.Media.Media3D;
using System.ComponentModel;

namespace FSDataDesktop.Views.Graphs
{
    public partial class SingleScatterPlotChartView
    {
        public SingleScatterPlotGraphViewModel ViewModel { get { return DataContext as SingleScatterPlotGraphViewModel; } }
        public SingleScatterPlotChartView()
        {
            InitializeComponent();

            Initialize(Chart, MainGrid);

            // Only the top margin gets a value, -15; the other three sides are passed as NaN.
            Chart.View.Margin = new System.Windows.Thickness(double.NaN, -15, double.NaN, double.NaN);

        }

        protected override void SubscribeToViewModelEvents()
        {
            base.SubscribeToViewModelEvents();

            // The axis objects raise their own PropertyChanged, separate from the view model's, so
            // each axis is hooked here in addition to the base subscriptions.
            ViewModel.XAxis.PropertyChanged += OnViewModelXAxisPropertyChanged;
            ViewModel.YAxis.PropertyChanged += OnViewModelYAxisPropertyChanged;
        }

        /// <summary>
        /// Receives the previous DataContext and returns early when it was null or not this view
        /// model type, so the first assignment never touches missing axes.
        /// </summary>
        private void UnsubscribeToViewModelEvents(SingleScatterPlotGraphViewModel oldViewModel)
        {
            if (oldViewModel == null) return;
            
            base.UnsubscribeToViewModelEvents(oldViewModel);

            oldViewModel.XAxis.PropertyChanged -= OnViewModelXAxisPropertyChanged;
            oldViewModel.YAxis.PropertyChanged -= OnViewModelYAxisPropertyChanged;
        }

        private void OnViewModelXAxisPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsViewModelXAxisPropertyChangedSuspended)
                return;
            // Set while writing to the chart so that OnAxisXPropertyChanged, raised by these
            // writes, returns without pushing values back into the model; cleared once the switch
            // is done.
            IsChartXAxisPropertyChangedSuspended = true;

            switch (e.PropertyName)
            {

                // A new allowable minimum turns off the automatic minimum, pins Min, and resets
                // Scale to 1 and Value to 0.
                case nameof(ViewModel.XAxis.MinimumAllowableDisplayValue):
                    Chart.View.AxisX.AutoMin = false;
                    Chart.View.AxisX.Min = ViewModel.XAxis.MinimumAllowableDisplayValue;
                    Chart.View.AxisX.Scale = 1;
                    Chart.View.AxisX.Value = 0;
                    break;
                case nameof(ViewModel.XAxis.MaximumAllowableDisplayValue):
                    Chart.View.AxisX.AutoMax = false;
                    Chart.View.AxisX.Max = ViewModel.XAxis.MaximumAllowableDisplayValue;
                    Chart.View.AxisX.Scale = 1;
                    Chart.View.AxisX.Value = 0;
                    break;
                // A change to either display bound hands the whole axis model to SetView, so both
                // bounds are applied together.
                case nameof(ViewModel.XAxis.MinimumDisplayValue):
                case nameof(ViewModel.XAxis.MaximumDisplayValue):
                    Chart.View.AxisX.SetView(ViewModel.XAxis);
                    break;
            }

            IsChartXAxisPropertyChangedSuspended = false;
        }

        private void OnViewModelYAxisPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsViewModelYAxisPropertyChangedSuspended)
                return;
            // Same guard as the X handler: suppresses OnAxisYPropertyChanged while these chart
            // writes run.
            IsChartYAxisPropertyChangedSuspended = true;
            switch (e.PropertyName)
            {

                case nameof(ViewModel.YAxis.MinimumAllowableDisplayValue):
                    Chart.View.AxisY.AutoMin = false;
                    Chart.View.AxisY.Min = ViewModel.YAxis.MinimumAllowableDisplayValue;
                    Chart.View.AxisY.Scale = 1;
                    Chart.View.AxisY.Value = 0;
                    break;

                case nameof(ViewModel.YAxis.MaximumAllowableDisplayValue):
                    Chart.View.AxisY.AutoMax = false;
                    Chart.View.AxisY.Max = ViewModel.YAxis.MaximumAllowableDisplayValue;
                    Chart.View.AxisY.Scale = 1;
                    Chart.View.AxisY.Value = 0;
                    break;
                case nameof(ViewModel.YAxis.MinimumDisplayValue):
                case nameof(ViewModel.YAxis.MaximumDisplayValue):
                    Chart.View.AxisY.SetView(ViewModel.YAxis);
                    break;
            }

            IsChartYAxisPropertyChangedSuspended = false;
        }

        protected override void OnAxisXPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsChartXAxisPropertyChangedSuspended)
                return;
            IsViewModelXAxisPropertyChangedSuspended = true;

            // Only Scale and Value changes are mirrored. The flag set above makes
            // OnViewModelXAxisPropertyChanged ignore the resulting MinimumDisplayValue and
            // MaximumDisplayValue notifications, so SetView is not called back on the chart.
            if (e.PropertyName == "Scale" || e.PropertyName == "Value")
            {
                ViewModel.XAxis.MinimumDisplayValue = Chart.View.AxisX.GetDisplayMinimum();
                ViewModel.XAxis.MaximumDisplayValue = Chart.View.AxisX.GetDisplayMaximum();
            }

            IsViewModelXAxisPropertyChangedSuspended = false;
        }
        protected override void OnAxisYPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsChartYAxisPropertyChangedSuspended)
                return;
            // Y counterpart: chart Scale or Value changes become model display bounds, with the
            // model-side Y handler suspended in the meantime.
            IsViewModelYAxisPropertyChangedSuspended = true;

            if (e.PropertyName == "Scale" || e.PropertyName == "Value")
            {
                ViewModel.YAxis.MinimumDisplayValue = Chart.View.AxisY.GetDisplayMinimum();
                ViewModel.YAxis.MaximumDisplayValue = Chart.View.AxisY.GetDisplayMaximum();
            }

            IsViewModelYAxisPropertyChangedSuspended = false;
        }

        protected override void OnDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Unsubscribing from the old model comes first so no handlers stay attached to it; a
            // null new model leaves the view with no subscriptions.
            UnsubscribeToViewModelEvents(e.OldValue as SingleScatterPlotGraphViewModel);
            if (ViewModel == null)
                return;
            SubscribeToViewModelEvents();

            if (ViewModel.SelectedSite != null)
            {
                // When the new model already has a selected site, OnIsNewSiteChanged is run at
                // once rather than waiting for a later change.
                OnIsNewSiteChanged();
            }
        }

        protected override void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnViewModelPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case nameof(ViewModel.NumberOfPoints):
                    RenderMode render = RenderMode.Default;
                    // Above 2000 points the series renders as a bitmap; at 2000 or fewer,
                    // including when the count drops back, it returns to Default. For example,
                    // 2001 gives Bitmap and 2000 gives Default.
                    if (ViewModel.NumberOfPoints > 2000)
                    {
                        render = RenderMode.Bitmap;
                    }
                    PointSeries.RenderMode = render;
                    break;
            }
        }
        /// <summary>
        /// Gridline visibility for each axis goes through the shared ShowGridLines helper with the
        /// matching chart axis.
        /// </summary>
        protected override void ShowXAxisGridlines(bool isVisible)
        {
            ShowGridLines(Chart.View.AxisX, isVisible);
        }

        protected override void ShowYAxisGridlines(bool isVisible)
        {
            ShowGridLines(Chart.View.AxisY, isVisible);
        }
    }
}
