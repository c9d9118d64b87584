/*
 * Builds and drives a scatter plot of one site's two selected channels, with each point pairing an
 * x and y measurement taken at the same instrument time. BuildScatterPlotPoints reads the
 * measurements manager's records and converts values to each channel's display units. It fills the
 * point collection and sets both axes' allowable, display and autoscale ranges from the data. The
 * chart sees the points through a collection view whose filter applies the current measurement
 * time range, so a time-range change only refreshes the view. A channel selection change, a
 * display-unit change or the end of a manager load rebuilds everything. Zoom, pan and fit commands
 * only move the axes' display ranges inside the allowable ranges, and every axis change re-queries
 * which commands are enabled.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Linq;

using FSDataDesktop.Graphs;

using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Chart;
using Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;

using Infralution.Localization.Wpf;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

#endregion // Using Directives


namespace FSDataDesktop.ViewModels.Graphs
{
    /// <summary>
    /// Represents the ScatterPlotView.
    /// </summary>
    public class SingleScatterPlotGraphViewModel : GraphViewModelBase
    {
        #region Fields

        /// <summary>
        /// Count of points built by the last rebuild, taken before the time filter, so it can
        /// exceed the number of points the chart shows.
        /// </summary>
        private int _numberOfPoints;
        /// <summary>
        /// Fill brush for point symbols, recreated from the graph settings colour rather than
        /// mutated in place.
        /// </summary>
        private Brush _scatterPlotPointSymbolFillBrush;
        private string _xAxisTitle;
        private string _yAxisTitle;

        #endregion // Fields


		#region Constructors

        /// <summary>
        /// Initializes a new instance of the SingleScatterPlotGraphViewModel class.
        /// </summary>
        /// <param name="logger">A logger passed via dependency injection.</param>
        /// <param name="eventAggregator">An event aggregator passed via dependency injection.</param>
        /// <param name="currentSelectionsManager">An object that manages the current selections passed via dependency injection.</param>
        /// <param name="measurementManager">An object that manages measurement data passed via dependency injection.</param>
        public SingleScatterPlotGraphViewModel(ILoggerFacade logger, IEventAggregator eventAggregator, 
            ICurrentSelectionsManager currentSelectionsManager, SiteTwoChannelSelectorViewModel siteTwoChannelSelectorViewModel, IMeasurementsManager measurementManager)
            : base(logger, eventAggregator, currentSelectionsManager, measurementManager)
        {
            #region Validate

            // These checks all run before any subscription below, so a thrown exception leaves no
            // handler attached by this constructor.
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }

            if (eventAggregator == null)
            {
                throw new ArgumentNullException("eventAggregator");
            }

            if (siteTwoChannelSelectorViewModel == null)
            {
                throw new ArgumentNullException("currentSelectionsManager");
            }

            if (siteTwoChannelSelectorViewModel == null)
            {
                throw new ArgumentNullException("siteTwoChannelSelectorViewModel");
            }

            if (siteTwoChannelSelectorViewModel == null)
            {
                throw new ArgumentNullException("measurementManager");
            }

            #endregion // Validate

            // Initialize Site and Channel selection.
            this.SiteTwoChannelSelectorViewModel = siteTwoChannelSelectorViewModel;
            // A site data update only resets titles and axis ranges; the points themselves are
            // rebuilt when the selector's XChannel or YChannel changes or the measurements manager
            // finishes loading.
            this.SiteTwoChannelSelectorViewModel.OnSiteDataUpdated += this.OnSiteDataUpdated;
            this.SiteTwoChannelSelectorViewModel.PropertyChanged += this.OnSiteTwoChannelSelectorViewModelPropertyChanged;
            // A swap exchanges existing point values in place instead of rebuilding from the
            // measurements.
            this.SiteTwoChannelSelectorViewModel.ChannelsSwapped += this.OnChannelsSwapped;

            // Bind to view-level graph settings.
            this.GraphSettings = ServiceLocator.Current.GetInstance<GraphSettings>();
            // Initial colour comes from the shared settings; OnGraphSettingsChanged replaces the
            // brush when ScatterPlotPointColor changes later.
            this.ScatterPlotPointSymbolFillBrush = new SolidColorBrush(this.GraphSettings.ScatterPlotPointColor.SystemColor);
            this.GraphSettings.PropertyChanged += this.OnGraphSettingsChanged;

            // Initialize axes.
            this.XAxis = new AxisDouble();
            // Any axis change re-evaluates every command's CanExecute, because zoom, pan and fit
            // availability depends on the displayed range compared with the allowable range.
            this.XAxis.PropertyChanged += this.OnAxisPropertyChanged;

            this.YAxis = new AxisDouble();
            this.YAxis.PropertyChanged += this.OnAxisPropertyChanged;

            // Build the scatter plot points.
            this.ScatterPlotPoints = new ObservableCollection<Tuple<DateTime, double, double>>();
            // This is the default view WPF binding uses for the collection; the chart binds to it,
            // and time-range changes call Refresh on it instead of rebuilding the points.
            this.ScatterPlotPointsView = (CollectionView)CollectionViewSource.GetDefaultView(this.ScatterPlotPoints);
            // TimeFilter reads the current time range on every evaluation, so it needs no captured
            // state.
            this.ScatterPlotPointsView.Filter = TimeFilter;

            // Subscribe to current selection changed events.
            this.EventAggregator.GetEvent<CurrentSelectionChangedEvent>().Subscribe(this.OnCurrentSelectionChanged);

            // Subscribe to meas manager changed events.
            this.MeasurementsManager.PropertyChanged += this.OnMeasurementsManagerPropertyChanged;

            // Build graph.
            this.BuildScatterPlotPoints();
        }

        #endregion // Constructors

		#region Properties

        /// <summary>
        /// Gets or sets the number of points.
        /// </summary>
        public int NumberOfPoints
        {
            get
            {
                return _numberOfPoints;
            }
            set
            {
                // No equality check, so every assignment raises PropertyChanged even when the
                // value is unchanged.
                _numberOfPoints = value;
                this.OnPropertyChanged("NumberOfPoints");
            }
        }

        /// <summary>
        /// Gets or sets the scatter plot point symbol fill brush.
        /// </summary>
        public Brush ScatterPlotPointSymbolFillBrush
        {
            get
            {
                return _scatterPlotPointSymbolFillBrush;
            }
            set
            {
                _scatterPlotPointSymbolFillBrush = value;
                this.OnPropertyChanged("ScatterPlotPointSymbolFillBrush");
            }
        }

        /// <summary>
        /// Gets the scatter plot points.
        /// </summary>
        /// <remarks>
        /// Standard public properties do not raise PropertyChanged notifications.  These notifications
        /// are raised by the actual ObservableCollection instead.  Since the ScatterPlotPoints member
        /// is an ObservableCollection, C1C1Chart will automatically be notified of all added/removed items.
        /// Therefore, it doesn't make sense notify C1C1Chart that the entire ObservableCollection member
        /// itself changed.
        /// </remarks>
        private ObservableCollection<Tuple<DateTime, double, double>> ScatterPlotPoints { get; set; }

        /// <summary>
        /// Gets the scatter plot points view.
        /// </summary>
        public CollectionView ScatterPlotPointsView { get; private set; }

        /// <summary>
        /// Gets the site channel selector view model.
        /// </summary>
        public SiteTwoChannelSelectorViewModel SiteTwoChannelSelectorViewModel { get; set; }

        /// <summary>
        /// Gets the name of the view for the UI.
        /// </summary>
        public override string ViewName
        {
            get { return Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_ShellView_DataMenuTitle; }
        }

        /// <summary>
        /// Gets the x axis.
        /// </summary>
        public AxisDouble XAxis { get; set; }

        /// <summary>
        /// Gets the y axis.
        /// </summary>
        public AxisDouble YAxis { get; set; }

        /// <summary>
        /// Gets or sets the x axis title.
        /// </summary>
        public string XAxisTitle
        {
            get
            {
                return _xAxisTitle;
            }
            set
            {
                _xAxisTitle = value;
                this.OnPropertyChanged("XAxisTitle");
            }
        }

        /// <summary>
        /// Gets or sets the y axis title.
        /// </summary>
        public string YAxisTitle
        {
            get
            {
                return _yAxisTitle;
            }
            set
            {
                _yAxisTitle = value;
                this.OnPropertyChanged("YAxisTitle");
            }
        }

        #endregion // Properties

		#region Methods

        /// <summary>
        /// Method to build the scatter plto points.
        /// </summary>
        private void BuildScatterPlotPoints()
        {
            // Clearing and blanking titles first means every early return below leaves an empty,
            // untitled plot rather than data from the previous channel pair.
            this.ScatterPlotPoints.Clear();
            this.XAxisTitle = string.Empty;
            this.YAxisTitle = string.Empty;

            // If the site and channels are synchronized, build the scatter plot.
            if (this.MeasurementsManager.Sites != null &&
                this.MeasurementsManager.Channels != null && 
                this.MeasurementsManager.Sites.Count > 0 &&
                this.SiteTwoChannelSelectorViewModel.Sites != null &&
                this.SiteTwoChannelSelectorViewModel.Sites.Count > 0 &&
                this.SiteTwoChannelSelectorViewModel.Sites[0].Id == MeasurementsManager.Sites[0].Id &&
                this.SiteTwoChannelSelectorViewModel.XChannel != null &&
                this.SiteTwoChannelSelectorViewModel.YChannel != null)
            {
                // The selector's first site matches the manager's first site, but that site may
                // have no channel set yet; the plot then stays empty.
                if (!this.MeasurementsManager.Channels.ContainsKey(this.MeasurementsManager.Sites[0]))
                {
                    return;
                }

                // Get the x and y channels.
                SortedSet<IDataChannel> channels = this.MeasurementsManager.Channels[this.MeasurementsManager.Sites[0]];
                // Channels are matched by ChannelType, not by reference; First throws
                // InvalidOperationException if the site has no channel of the selected type.
                IDataChannel xChannel = channels.First(item => item.ChannelType == this.SiteTwoChannelSelectorViewModel.XChannel.ChannelType);
                IDataChannel yChannel = channels.First(item => item.ChannelType == this.SiteTwoChannelSelectorViewModel.YChannel.ChannelType);

                // Update the x axis.
                {
                    string units = string.Empty;

                    if (xChannel.DisplayUnits != MeasurementUnitType.NA)
                    {
                        // For an x channel with ShortName "A" and unit short name "B", the title
                        // becomes "A (B)"; NA units give just "A".
                        units = " " + "(" + xChannel.DisplayUnits.GetShortName() + ")";
                    }

                    this.XAxisTitle = this.SiteTwoChannelSelectorViewModel.XChannel.ShortName + units;
                }

                // Update the y axis.
                {
                    string units = string.Empty;

                    if (yChannel.DisplayUnits != MeasurementUnitType.NA)
                    {
                        units = " " + "(" + yChannel.DisplayUnits.GetShortName() + ")";
                    }

                    this.YAxisTitle = this.SiteTwoChannelSelectorViewModel.YChannel.ShortName + units;
                }


                // Get the scatter point filtered data.
                var tuples = new List<Tuple<DateTime, double, double>>();
                // Records missing either channel's value are skipped, so only records that have
                // both values become points.
                foreach (MeasurementsRecord measurementsRecord in this.MeasurementsManager.Measurements)
                {
                    DateTime instrumentTime = measurementsRecord.InstrumentTime;
                    double? measxChannel = measurementsRecord.Measurements[this.MeasurementsManager.GetMeasurementsRecordKey(xChannel)];
                    double? measyChannel = measurementsRecord.Measurements[this.MeasurementsManager.GetMeasurementsRecordKey(yChannel)];

                    // Values are stored already converted from base to display units, which is why
                    // a DisplayUnits change must rebuild rather than just redraw.
                    if (measxChannel.HasValue && measyChannel.HasValue)
                    {
                        // Convert the x and y channel measurements to display units.
                        measxChannel = DataConverter.Convert(measxChannel.Value, xChannel.BaseUnits, xChannel.DisplayUnits);                        
                        measyChannel = DataConverter.Convert(measyChannel.Value, yChannel.BaseUnits, yChannel.DisplayUnits);

                        // Item1 is the instrument time read by TimeFilter, Item2 the x value and
                        // Item3 the y value; the axis ranges and the swap rely on this order.
                        tuples.Add(new Tuple<DateTime, double, double>(instrumentTime, measxChannel.Value, measyChannel.Value));
                    }
                }

                // Set from the unfiltered list, so the count ignores the current time range.
                this.NumberOfPoints = tuples.Count;
                // Adding items one at a time raises a CollectionChanged Add for each point on the
                // bound view.
                tuples.ForEach(p =>
                {
                    this.ScatterPlotPoints.Add(p);
                });
                this.OnPropertyChanged("ScatterPlotPoints");

                // Min and Max throw on an empty sequence, so with no points the axes keep whatever
                // ranges they had.
                if (this.ScatterPlotPoints.Count == 0)
                {
                    return;
                }

                // Set x axis values.
                double xAxisMinimum = Math.Floor(this.ScatterPlotPoints.Min(item => item.Item2));
                double xAxisMaximum = Math.Ceiling(this.ScatterPlotPoints.Max(item => item.Item2));

                // Floor and ceiling give whole-number bounds, so the span is below 1 only when
                // every x value is the same whole number; all x = 5.0 gives 5..5, widened to 4..6,
                // while 3.2..3.7 gives 3..4 and is left alone.
                if ((xAxisMaximum - xAxisMinimum) < 1.0)
                {
                    xAxisMinimum--;
                    xAxisMaximum++;
                }

                // Allowable bounds equal the data bounds; zooming clamps to them and the zoom-in
                // ratio divides by their span, which the widening keeps at least 1.
                this.XAxis.MinimumAllowableDisplayValue = xAxisMinimum;
                this.XAxis.MaximumAllowableDisplayValue = xAxisMaximum;
                this.XAxis.MinimumDisplayValue = xAxisMinimum;
                this.XAxis.MaximumDisplayValue = xAxisMaximum;
                this.XAxis.MinimumAutoScaleDisplayValue = xAxisMinimum;
                this.XAxis.MaximumAutoScaleDisplayValue = xAxisMaximum;

                this.XAxis.AutoScale = true;

                // Set y axis values.
                double yAxisMinimum = Math.Floor(this.ScatterPlotPoints.Min(item => item.Item3));
                double yAxisMaximum = Math.Ceiling(this.ScatterPlotPoints.Max(item => item.Item3));

                // Same widening as the x axis: all y = 0.0 gives -1..1.
                if ((yAxisMaximum - yAxisMinimum) < 1.0)
                {
                    yAxisMinimum--;
                    yAxisMaximum++;
                }

                this.YAxis.MinimumAllowableDisplayValue = yAxisMinimum;
                this.YAxis.MaximumAllowableDisplayValue = yAxisMaximum;
                this.YAxis.MinimumDisplayValue = yAxisMinimum;
                this.YAxis.MaximumDisplayValue = yAxisMaximum;
                this.YAxis.MinimumAutoScaleDisplayValue = yAxisMinimum;
                this.YAxis.MaximumAutoScaleDisplayValue = yAxisMaximum;

                this.YAxis.AutoScale = true;

                // Monitor the display unit changes.
                xChannel.PropertyChanged -= this.OnDataChannelChanged;
                xChannel.PropertyChanged += this.OnDataChannelChanged;
                yChannel.PropertyChanged -= this.OnDataChannelChanged;
                yChannel.PropertyChanged += this.OnDataChannelChanged;
            }
        }

        /// <summary>
        /// Items that are not point tuples are hidden; a null RangeStart or RangeEnd leaves that
        /// side open, and points exactly on a bound stay visible because only strictly earlier or
        /// later times are excluded.
        /// </summary>
        private bool TimeFilter(object o)
        {
            Tuple<DateTime, double, double> tuple = o as Tuple<DateTime, double, double>;
            if (tuple == null)
            {
                return false;
            }

            if (this.CurrentSelectionsManager.TimeRanges[CurrentSelectionsContextsEnum.Measurement].RangeStart != null)
            {
                if (tuple.Item1 < this.CurrentSelectionsManager.TimeRanges[CurrentSelectionsContextsEnum.Measurement].RangeStart)
                {
                    return false;
                }
            }

            if (this.CurrentSelectionsManager.TimeRanges[CurrentSelectionsContextsEnum.Measurement].RangeEnd != null)
            {
                if (tuple.Item1 > this.CurrentSelectionsManager.TimeRanges[CurrentSelectionsContextsEnum.Measurement].RangeEnd)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Convenience method to update commands can execute properties.
        /// </summary>
        private void UpdateCommandsCanExecute()
        {
            // Each command re-queries its CanExecute override below, so bound buttons enable or
            // disable after zooms, axis changes and rebuilds.
            this.ExportCommand.RaiseCanExecuteChanged();
            this.SetPanModeCommand.RaiseCanExecuteChanged();
            this.SetZoomRubberBandModeCommand.RaiseCanExecuteChanged();
            this.SetZoomInModeCommand.RaiseCanExecuteChanged();
            this.SetZoomOutModeCommand.RaiseCanExecuteChanged();
            this.FitCommand.RaiseCanExecuteChanged();
            this.CopyToClipboardCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Titles are swapped as strings rather than recomputed, and axis ranges move with them
        /// through Swap.
        /// </summary>
        private void OnChannelsSwapped()
        {
            // Swap the titles.
            string title = this.XAxisTitle;
            this.XAxisTitle = this.YAxisTitle;
            this.YAxisTitle = title;

            // Swap the axes.
            this.XAxis.Swap(this.YAxis);

            // Swap the scatter plot points.
            for (int i = 0; i < this.ScatterPlotPoints.Count; i++)
            {
                Tuple<DateTime, double, double> tuple = this.ScatterPlotPoints[i];
                // Tuples are immutable, so each point is replaced with a new one; each index
                // assignment raises a Replace notification and the count stays the same.
                this.ScatterPlotPoints[i] = new Tuple<DateTime, double, double>(tuple.Item1, tuple.Item3, tuple.Item2);
            }
        }

		/// <summary>
        /// Notification that a current selection has changed.
        /// <remarks>
        /// Selected site and time range are the only selections that affect this graph.
		/// </remarks>
        /// </summary>
        /// <param name="payload">Notification payload.</param>
        private void OnCurrentSelectionChanged(CurrentSelectionChangedPayload payload)
        {
            // Only range start and end changes matter here; any other selection falls through the
            // switch with no effect.
            switch (payload.Selection)
            {
                case CurrentSelectionsEnum.MeasurementRangeStart:
                {
                    // The payload must be the generic form that carries the context; any other
                    // payload type throws ArgumentException.
                    CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum> p = payload as CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum>;
                    if (p == null)
                    {
                        throw new ArgumentException("Invalid payload");
                    }

                    // Range changes in other contexts are ignored; a Measurement range change
                    // re-runs TimeFilter on every point without rebuilding.
                    if (p.Argument == CurrentSelectionsContextsEnum.Measurement)
                    {
                        // Reload the plot points datasource.
                        this.ScatterPlotPointsView.Refresh();
                    }

                    break;
                }

                case CurrentSelectionsEnum.MeasurementRangeEnd:
                {
                    CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum> p = payload as CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum>;
                    if (p == null)
                    {
                        throw new ArgumentException("Invalid payload");
                    }

                    if (p.Argument == CurrentSelectionsContextsEnum.Measurement)
                    {
                        // Reload the plot points datasource.
                        this.ScatterPlotPointsView.Refresh();
                    }

                    break;
                }
            }
        }

        private void OnDataChannelChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only display units change the stored values, so other channel property changes are
            // ignored.
            if (e.PropertyName == "DisplayUnits")
            {
                this.BuildScatterPlotPoints();
            }
        }

        /// <summary>
        /// Notification that the graph settings changed.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnGraphSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Title-related settings go to the base UpdateTitles; colour changes get a new brush
            // so the fill binding sees a new value.
            switch (e.PropertyName)
            {
                case "TitleOption":
                case "CustomTitle":
                case "SubtitleOption":
                case "CustomSubtitle":
                    this.UpdateTitles();
                    break;

                case "ScatterPlotPointColor":
                    this.ScatterPlotPointSymbolFillBrush = new SolidColorBrush(this.GraphSettings.ScatterPlotPointColor.SystemColor);
                    break;
            }
        }

        /// <summary>
        /// Called when a property on the meas manager changes.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="propertyChangedEventArgs">Event arguments</param>
        private void OnMeasurementsManagerPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // The rebuild runs once, when the manager reports IsLoading and is no longer loading,
            // rather than on every manager property change.
            if (propertyChangedEventArgs.PropertyName == "IsLoading" && !this.MeasurementsManager.IsLoading)
            {
                this.BuildScatterPlotPoints();
            }
        }

        /// <summary>
        /// Notification that new site data was loaded.
        /// </summary>
        /// <param name="obj">Event data</param>
        private void OnSiteDataUpdated(object obj)
        {
            // Synchronize with the measurement manager.
            this.SelectedSite = this.SiteTwoChannelSelectorViewModel.SelectedSite;
            // The axes are cleared here, but the points and titles stay until a channel change or
            // a finished load rebuilds them.
            this.IsNewSite = true;
            this.UpdateTitles();
            this.XAxis.Clear();
            this.YAxis.Clear();
        }

        private void OnSiteTwoChannelSelectorViewModelPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                // Only a change to either selected channel needs a full rebuild; other selector
                // properties are ignored.
                case "XChannel":
                case "YChannel":
                    this.BuildScatterPlotPoints();
                    break;
            }
        }

        private void OnAxisPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            this.UpdateCommandsCanExecute();
        }

        /// <summary>
        /// Copy is disabled when there are no points or while a copy is already running.
        /// </summary>
        protected override bool CopyToClipboardCanExecute()
        {
            return (this.ScatterPlotPoints.Count > 0 && !this.IsCopyToClipboardInProgress);
        }

        protected override bool ExportCanExecute()
        {
            // Export stays enabled even when the plot is empty.
            return true;
        }

        /// <summary>
        /// Fit calls Maximize on both axes, so it is offered only when points exist and at least
        /// one axis is not already maximized.
        /// </summary>
        protected override bool FitCanExecute()
        {
            if (this.ScatterPlotPoints.Count == 0)
            {
                return false;
            }

            return !this.XAxis.IsMaximized || !this.YAxis.IsMaximized;
        }

        protected override void Fit()
        {
            this.XAxis.Maximize();
            this.YAxis.Maximize();
        }

        /// <summary>
        /// Panning uses the same rule as Fit: some axis must show less than its full range.
        /// </summary>
        protected override bool SetPanModeCanExecute()
        {
            if (this.ScatterPlotPoints.Count == 0)
            {
                return false;
            }

            return !this.XAxis.IsMaximized || !this.YAxis.IsMaximized;
        }

        protected override bool SetZoomInModeCanExecute()
        {
            if (this.ScatterPlotPoints.Count == 0)
            {
                return false;
            }

            // Each ratio is the displayed span divided by the allowable span, and ZoomIn halves
            // the span, so after n zoom-ins from full range the ratio is 2^-n; the 12th gives
            // 0.000244 and stays enabled, the 13th gives 0.000122 and disables zoom in.
            double displayRangeRatioX = (this.XAxis.MaximumDisplayValue - this.XAxis.MinimumDisplayValue) / (this.XAxis.MaximumAllowableDisplayValue - this.XAxis.MinimumAllowableDisplayValue);
            double displayRangeRatioY = (this.YAxis.MaximumDisplayValue - this.YAxis.MinimumDisplayValue) / (this.YAxis.MaximumAllowableDisplayValue - this.YAxis.MinimumAllowableDisplayValue);

            // Stop zooming in when the ratio is less than .0002 ("<" zoomed in, ">" zoomed out).
            bool result = displayRangeRatioX > .0002 && displayRangeRatioY > .0002;
            // This CanExecute has a side effect: once zooming in is no longer possible, ZoomIn
            // mode is switched off.
            if (!result && this.GraphMode == GraphMode.ZoomIn)
            {
                this.GraphMode = GraphMode.None;
            }

            return result;
        }

        /// <summary>
        /// The clicked point is used in axis units; each axis span is halved and centred on it,
        /// with the minimum clamped to the allowable minimum: display 0..10 clicked at x = 1 gives
        /// span 5, minimum -1.5 clamped to 0, and display 0..5.
        /// </summary>
        public override void ZoomIn(Point point)
        {
            // Update the x display range.
            double range = (this.XAxis.MaximumDisplayValue - this.XAxis.MinimumDisplayValue) / 2;
            double minimumDisplayValue = point.X - (range / 2);
            if (minimumDisplayValue < this.XAxis.MinimumAllowableDisplayValue)
            {
                minimumDisplayValue = this.XAxis.MinimumAllowableDisplayValue;
            }

            this.XAxis.MinimumDisplayValue = minimumDisplayValue;
            this.XAxis.MaximumDisplayValue = minimumDisplayValue + range;

            // Update the y display range.
            range = (this.YAxis.MaximumDisplayValue - this.YAxis.MinimumDisplayValue) / 2;
            minimumDisplayValue = point.Y - (range / 2);
            if (minimumDisplayValue < this.YAxis.MinimumAllowableDisplayValue)
            {
                minimumDisplayValue = this.YAxis.MinimumAllowableDisplayValue;
            }

            this.YAxis.MinimumDisplayValue = minimumDisplayValue;
            this.YAxis.MaximumDisplayValue = minimumDisplayValue + range;

            // Update commands re: zoom (i.e., zoom out and reset).
            this.UpdateCommandsCanExecute();
        }

        /// <summary>
        /// Zooming out is offered until both axes are maximized, and ZoomOut mode is switched off
        /// once it is not.
        /// </summary>
        protected override bool SetZoomOutModeCanExecute()
        {
            if (this.ScatterPlotPoints.Count == 0)
            {
                return false;
            }

            bool result = !this.XAxis.IsMaximized || !this.YAxis.IsMaximized;
            if (!result && this.GraphMode == GraphMode.ZoomOut)
            {
                this.GraphMode = GraphMode.None;
            }

            return result;
        }

        /// <summary>
        /// Each span is doubled and centred on the point, with both ends clamped: display 4..6
        /// clicked at 5 gives 3..7; display 0..8 clicked at 2 gives span 16, minimum -6 clamped to
        /// 0 and maximum 16 clamped to an allowable 10.
        /// </summary>
        public override void ZoomOut(Point point)
        {
            // Update the x display range.
            double range = (this.XAxis.MaximumDisplayValue - this.XAxis.MinimumDisplayValue) * 2;
            double minimumDisplayValue = point.X - (range / 2);
            if (minimumDisplayValue < this.XAxis.MinimumAllowableDisplayValue)
            {
                minimumDisplayValue = this.XAxis.MinimumAllowableDisplayValue;
            }

            double maximumDisplayValue = minimumDisplayValue + range;
            if (maximumDisplayValue > this.XAxis.MaximumAllowableDisplayValue)
            {
                maximumDisplayValue = this.XAxis.MaximumAllowableDisplayValue;
            }

            this.XAxis.MinimumDisplayValue = minimumDisplayValue;
            this.XAxis.MaximumDisplayValue = maximumDisplayValue;

            // Update the y display range.
            range = (this.YAxis.MaximumDisplayValue - this.YAxis.MinimumDisplayValue) * 2;
            minimumDisplayValue = point.Y - (range / 2);
            if (minimumDisplayValue < this.YAxis.MinimumAllowableDisplayValue)
            {
                minimumDisplayValue = this.YAxis.MinimumAllowableDisplayValue;
            }

            maximumDisplayValue = minimumDisplayValue + range;
            if (maximumDisplayValue > this.YAxis.MaximumAllowableDisplayValue)
            {
                maximumDisplayValue = this.YAxis.MaximumAllowableDisplayValue;
            }

            this.YAxis.MinimumDisplayValue = minimumDisplayValue;
            this.YAxis.MaximumDisplayValue = maximumDisplayValue;

            // Update commands re: zoom (i.e., zoom out and reset).
            this.UpdateCommandsCanExecute();
        }

        /// <summary>
        /// Rubber-band zoom needs only that points exist, regardless of the current axis ranges.
        /// </summary>
        protected override bool SetZoomRubberBandModeCanExecute()
        {
            return this.ScatterPlotPoints.Count > 0;
        }

        #endregion // Methods
    }
}
