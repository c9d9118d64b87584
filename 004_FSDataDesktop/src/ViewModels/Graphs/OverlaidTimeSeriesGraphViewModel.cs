/*
 * Drives a graph that overlays the measurement curves of several channels of one site on a shared,
 * nullable time axis. A site-data update empties everything and takes the axis bounds and the
 * usable zoom levels from the first site's measurements. Checking or unchecking a channel adds or
 * removes its curve. Every change to the time axis refreshes the time-range label, matches the
 * zoom level to the displayed span, and re-evaluates every command. Zoom-at-point and the four
 * scroll commands move the display window, clamped to the axis's allowable bounds. Time-range
 * selection events in the SelectionMade context move the range of the curve manager.
 */
namespace FSDataDesktop.ViewModels.Graphs
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using FSDataDesktop.Graphs;
    using Garlavia.Melmedor.DataModel;
    using Garlavia.Melmedor.Infrastructure.Chart;
    using Garlavia.Melmedor.Infrastructure.Data;
    using Garlavia.Melmedor.Infrastructure.Events;
    using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
    using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
    using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
    using Infralution.Localization.Wpf;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Garlavia.Melmedor.Infrastructure.Properties;
    using Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector;

    #endregion

    public class OverlaidTimeSeriesGraphViewModel : GraphViewModelBase
    {
        /// <summary>
        /// Upper bound on overlaid curves for export: ExportCanExecute needs between 1 and this
        /// many selected curves.
        /// </summary>
        private const Int32 SeriesLimit = 8;

        private DelegateCommand _scrollFirstCommand;
        private DelegateCommand _scrollPreviousCommand;
        private DelegateCommand _scrollNextCommand;
        private DelegateCommand _scrollLastCommand;

        private GraphZoomLevel _graphZoomLevel;
        private IList<GraphZoomLevel> _graphZoomLevels;
        private bool _isResetYScale;

        #region Constructors and Destructors

        /// <summary>
        /// Order matters here: TimeAxis and SelectedMeasurementCurves must exist before the final
        /// OnSiteDataUpdated call, because that call clears both.
        /// </summary>
        public OverlaidTimeSeriesGraphViewModel(ILoggerFacade logger, IEventAggregator eventAggregator, ICurrentSelectionsManager currentSelectionsManager, SiteChannelSelectorViewModel siteChannelSelectorViewModel, IMeasurementsManager measurementManager)
            : base(logger, eventAggregator, currentSelectionsManager, measurementManager)
        {
            if (siteChannelSelectorViewModel == null) throw new ArgumentNullException("siteChannelSelectorViewModel");

            SiteChannelSelectorViewModel = siteChannelSelectorViewModel;

            SiteChannelSelectorViewModel.OnSiteDataUpdated += OnSiteDataUpdated;

            GraphSettings = ServiceLocator.Current.GetInstance<GraphSettings>();

            GraphSettings.PropertyChanged += OnGraphSettingsChanged;

            // Starts the curve manager on the SelectionMade time range. A missing start or end
            // becomes DateTime.MinValue or DateTime.MaxValue, which leaves that side open.
            MeasurementCurveManager = new MeasurementCurveManager(this.MeasurementsManager, CurrentSelectionsManager.TimeRanges[CurrentSelectionsContextsEnum.SelectionMade].RangeStart ?? DateTime.MinValue, CurrentSelectionsManager.TimeRanges[CurrentSelectionsContextsEnum.SelectionMade].RangeEnd ?? DateTime.MaxValue);

            GraphZoomLevels = GraphZoomLevel.AllGraphZoomLevels;
            CustomGraphZoomLevel = GraphZoomLevel.CustomGraphZoomLevel;
            GraphZoomLevel = CustomGraphZoomLevel;

            TimeAxis = new Axis<DateTime?>();
            TimeAxis.PropertyChanged += OnTimeAxisPropertyChanged;

            SelectedMeasurementCurves = new ObservableCollection<Tuple<IDataChannel, MeasurementCurve>>();

            SiteChannelSelectorViewModel.OnChannelCheckedChanged += OnChannelCheckedChanged;
            EventAggregator.GetEvent<CurrentSelectionChangedEvent>().Subscribe(OnCurrentSelectionChanged);

            // Loads the current site list at once instead of waiting for the first
            // OnSiteDataUpdated event.
            OnSiteDataUpdated(null);
        }

        #endregion

        /// <summary>
        /// Selected zoom level, possibly the custom level whose span may be null.
        /// </summary>
        public GraphZoomLevel GraphZoomLevel
        {
            get { return _graphZoomLevel; }
            set
            {
                if (_graphZoomLevel == value) { return; }

                // A fixed level whose span differs from the displayed one is not stored here. Only
                // the axis is moved. The level is stored later, when UpdateGraphZoomLevel (run
                // from OnTimeAxisPropertyChanged) finds a level whose span equals the new
                // displayed span. If clamping gives a shorter window, that match fails and a
                // null-span level is chosen.
                if ((value.TimeSpan != null) && ((TimeAxis.MaximumDisplayValue - TimeAxis.MinimumDisplayValue) != value.TimeSpan))
                {
                    UpdateTimeRangeForGraphZoomLevel(value);
                }
                else
                {
                    _graphZoomLevel = value;
                    OnPropertyChanged("GraphZoomLevel");
                }
            }
        }

        /// <summary>
        /// Zoom levels offered for the current site. OnSiteDataUpdated cuts this down to the levels
        /// that fit the site's data range, plus the null-span levels.
        /// </summary>
        public IList<GraphZoomLevel> GraphZoomLevels
        {
            get { return _graphZoomLevels; }
            private set
            {
                _graphZoomLevels = value;
                OnPropertyChanged("GraphZoomLevels");
            }
        }

        public GraphZoomLevel CustomGraphZoomLevel { get; private set; }

        /// <summary>
        /// Set to true by Fit. The setter ignores an unchanged value, so a second Fit raises no
        /// notification unless something has set it back to false in between.
        /// </summary>
        public Boolean IsResetYScale
        {
            get { return _isResetYScale; }
            set
            {
                if (_isResetYScale == value) { return; }

                _isResetYScale = value;
                OnPropertyChanged("IsResetYScale");
            }
        }

        public MeasurementCurveManager MeasurementCurveManager { get; private set; }

        /// <summary>
        /// Each entry pairs a channel with its curve from MeasurementCurveManager. Removal works by
        /// tuple value equality, not by reference.
        /// </summary>
        public ObservableCollection<Tuple<IDataChannel, MeasurementCurve>> SelectedMeasurementCurves { get; private set; }

        public SiteChannelSelectorViewModel SiteChannelSelectorViewModel { get; set; }

        public Axis<Nullable<DateTime>> TimeAxis { get; set; }

        public override String ViewName
        {
            get { return Resources.FSDataDesktop_Views_ShellView_DataMenuTitle; }
        }

        #region Public Methods and Operators

        /// <summary>
        /// Empties only the selected-curve list. The curve manager and the time axis keep their
        /// state, unlike in OnSiteDataUpdated.
        /// </summary>
        public void Clear()
        {
            SelectedMeasurementCurves.Clear();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every command's CanExecute reads the curve count, the axis values or the zoom level, so
        /// this runs after any of those change.
        /// </summary>
        private void UpdateCommandsCanExecute()
        {
            ExportCommand.RaiseCanExecuteChanged();
            ScrollFirstCommand.RaiseCanExecuteChanged();
            ScrollPreviousCommand.RaiseCanExecuteChanged();
            ScrollNextCommand.RaiseCanExecuteChanged();
            ScrollLastCommand.RaiseCanExecuteChanged();

            SetPanModeCommand.RaiseCanExecuteChanged();
            SetZoomRubberBandModeCommand.RaiseCanExecuteChanged();
            SetZoomInModeCommand.RaiseCanExecuteChanged();
            SetZoomOutModeCommand.RaiseCanExecuteChanged();

            FitCommand.RaiseCanExecuteChanged();
            CopyToClipboardCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Looks for a fixed level whose span equals the displayed span exactly. For example, a
        /// displayed span of 1 day matches a 1-day level, while 1 day and 3 hours matches none and
        /// falls back to the first null-span level. The resulting level always takes the setter's
        /// storing branch, so this does not move the axis again.
        /// </summary>
        private void UpdateGraphZoomLevel()
        {
            TimeSpan? currentTimeSpan = (TimeAxis.MaximumDisplayValue - TimeAxis.MinimumDisplayValue);
            GraphZoomLevel graphZoomLevel = GraphZoomLevels.FirstOrDefault(item => (item.TimeSpan != null) && (item.TimeSpan == currentTimeSpan));
            if (graphZoomLevel == null)
            {
                graphZoomLevel = GraphZoomLevels.FirstOrDefault(item => item.TimeSpan == null);
            }

            GraphZoomLevel = graphZoomLevel;
        }

        private void UpdateTimeRangeForGraphZoomLevel(GraphZoomLevel graphZoomLevel)
        {
            // Keeps the current left edge and then clamps. Example: allowable range of 10 days,
            // left edge on day 8, 7-day level: the right edge is clamped from day 15 to day 10 and
            // the left edge moves back to day 3. If the allowable range is shorter than the level,
            // both ends clamp and the window comes out shorter than the level.
            Nullable<DateTime> maximumValue = TimeAxis.MinimumDisplayValue + graphZoomLevel.TimeSpan;
            if ((maximumValue > TimeAxis.MaximumAllowableDisplayValue))
            {
                maximumValue = TimeAxis.MaximumAllowableDisplayValue;
            }

            Nullable<DateTime> minimumValue = maximumValue - graphZoomLevel.TimeSpan;
            if (minimumValue < TimeAxis.MinimumAllowableDisplayValue)
            {
                minimumValue = TimeAxis.MinimumAllowableDisplayValue;
            }

            TimeAxis.MinimumDisplayValue = minimumValue;
            TimeAxis.MaximumDisplayValue = maximumValue;
        }

        /// <summary>
        /// Shows the time-range label only when both display ends are set, the maximum lies after
        /// the minimum, and the span is at most 2 days. Exactly 2 days still shows it, because the
        /// test is a strict greater-than.
        /// </summary>
        private void UpdateTimeRange()
        {
            if ((TimeAxis.MinimumDisplayValue == null) || (TimeAxis.MaximumDisplayValue == null) || (TimeAxis.MaximumDisplayValue <= TimeAxis.MinimumDisplayValue))
            {
                IsTimeRangeVisible = false;
                TimeRange = String.Empty;
            }
            else
            {
                if ((TimeAxis.MaximumDisplayValue - TimeAxis.MinimumDisplayValue) > new TimeSpan(2, 0, 0, 0))
                {
                    IsTimeRangeVisible = false;
                    TimeRange = String.Empty;
                }
                else
                {
                    // Adding 30 seconds to both ends makes a time pattern without seconds show the
                    // nearest minute instead of cutting the seconds off. For example, 10:59:45
                    // becomes 11:00:15 and displays as 11:00.
                    var offset = new TimeSpan(0, 0, 0, 30);
                    DateTime minimumDateTime = TimeAxis.MinimumDisplayValue.Value + offset;
                    DateTime maximumDateTime = TimeAxis.MaximumDisplayValue.Value + offset;

                    DateTimeFormatInfo dateTimeFormatInfo = CultureManager.UICulture.DateTimeFormat;
                    String format;
                    // The first letter of the culture's short date pattern picks the order of
                    // year, day and month. A pattern such as dd/MM/yyyy starts with D and gives
                    // day-month-year. Any other letter gives month-first. The trailing space
                    // separates the date from the short time pattern appended next.
                    switch (dateTimeFormatInfo.ShortDatePattern.Substring(0, 1).ToUpper())
                    {
                        case "Y":
                            format = "yyyy MMMM d ";
                            break;

                        case "D":
                            format = "d MMMM yyyy ";
                            break;

                        default:
                            format = "MMMM d, yyyy ";
                            break;
                    }

                    format += dateTimeFormatInfo.ShortTimePattern;

                    TimeRange = minimumDateTime.ToString(format, CultureManager.UICulture) + " - " + maximumDateTime.ToString(format, CultureManager.UICulture);

                    IsTimeRangeVisible = true;
                }
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Maps the checked tree node to its site and then to the first channel of that site with
        /// the same ChannelType. A node whose parent is not a site node throws.
        /// </summary>
        private void OnChannelCheckedChanged(Object sender, ChannelNodeViewModel channelNode, Boolean checkState)
        {
            ChannelType channelType = channelNode.ChannelType;

            var siteNode = channelNode.Parent as SiteNodeViewModel;
            if (siteNode == null) { throw new Exception("siteNode is null"); }

            Site site = siteNode.Source;

            if (MeasurementsManager.Channels[site] == null) { return; }

            IDataChannel channel = MeasurementsManager.Channels[site].FirstOrDefault(item => (item.ChannelType == channelType));

            MeasurementCurve curve = MeasurementCurveManager[channel];

            // A check with no matching channel adds nothing, but command states are still
            // refreshed below.
            if (checkState)
            {
                if (channel != null)
                {
                    SelectedMeasurementCurves.Add(Tuple.Create(channel, curve));
                    // Changes to the curve's own Y axis can alter whether Fit and Pan are enabled,
                    // so they re-run the CanExecute checks.
                    curve.Axis.PropertyChanged += OnCurveAxisPropertyChanged;
                }
            }
            else
            {
                // Tuple.Create builds a new tuple, but tuples compare by their components, so this
                // removes the stored entry for the same channel and curve.
                SelectedMeasurementCurves.Remove(Tuple.Create(channel, curve));
                curve.Axis.PropertyChanged -= OnCurveAxisPropertyChanged;
            }

            UpdateCommandsCanExecute();
        }

        /// <summary>
        /// Only TimeRangeStart and TimeRangeEnd in the SelectionMade context move the curve
        /// manager's range. Other contexts and other selections are ignored. A payload of the wrong
        /// generic type throws ArgumentException.
        /// </summary>
        private void OnCurrentSelectionChanged(CurrentSelectionChangedPayload payload)
        {
            switch (payload.Selection)
            {
                case CurrentSelectionsEnum.TimeRangeStart:
                    var timeRangeStartPayload = (payload as CurrentSelectionChangedPayload<Nullable<DateTime>, CurrentSelectionsContextsEnum>);
                    if (timeRangeStartPayload == null) { throw new ArgumentException("Invalid payload"); }

                    // Handle graph selections differently
                    if (timeRangeStartPayload.Argument != CurrentSelectionsContextsEnum.SelectionMade) { break; }

                    // A cleared start falls back to Item1 of DateTime.Now.DayContaining().
                    MeasurementCurveManager.RangeStart = timeRangeStartPayload.NewValue ?? DateTime.Now.DayContaining().Item1;

                    MeasurementCurveManager.UpdateCurveRanges();
                    break;

                case CurrentSelectionsEnum.TimeRangeEnd:
                    var timeRangeEndPayload = (payload as CurrentSelectionChangedPayload<Nullable<DateTime>, CurrentSelectionsContextsEnum>);
                    if (timeRangeEndPayload == null) { throw new ArgumentException("Invalid payload"); }

                    // Handle graph selections differently
                    if (timeRangeEndPayload.Argument != CurrentSelectionsContextsEnum.SelectionMade) { break; }

                    // A cleared end falls back to Item2 of DateTime.Now.DayContaining().
                    MeasurementCurveManager.RangeEnd = timeRangeEndPayload.NewValue ?? DateTime.Now.DayContaining().Item2;

                    MeasurementCurveManager.UpdateCurveRanges();
                    break;
            }
        }

        private void OnCurveAxisPropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            UpdateCommandsCanExecute();
        }

        /// <summary>
        /// Only the four title and subtitle settings rebuild the titles. Other settings changes are
        /// ignored here.
        /// </summary>
        private void OnGraphSettingsChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "CustomTitle":
                case "CustomSubtitle":
                case "TitleOption":
                case "SubtitleOption":
                    UpdateTitles();
                    break;
            }
        }

        protected override void OnIsActiveChanged(EventArgs e)
        {
            try
            {
                Logger.Log(IsActive ? "DataViewModel activated" : "DataViewModel deactivated", Category.Debug, Priority.None);
            }
            catch (ArgumentNullException argumentNullException)
            {
                Logger.Log(argumentNullException.ToString(), Category.Exception, Priority.High);
            }
            finally
            {
                // A null property name tells WPF bindings that all properties changed. The finally
                // block makes this refresh happen even when logging throws.
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Resets curves, curve manager and axis, then takes the first entry of the site list as
        /// the selected site. With an empty list, SelectedSite becomes null and the method returns
        /// early, keeping the previous zoom-level list. The finally block still updates the titles.
        /// </summary>
        private void OnSiteDataUpdated(Object obj)
        {
            SelectedMeasurementCurves.Clear();
            MeasurementCurveManager.Clear();
            TimeAxis.Clear();

            try
            {
                SelectedSite = SiteChannelSelectorViewModel.SiteList.Count == 0 ? null : SiteChannelSelectorViewModel.SiteList[0].Source;

                if (SelectedSite == null) { return; }

                IsNewSite = true;

                if (SelectedSite.MeasurementData != null && SelectedSite.MeasurementData.Any())
                {
                    // The allowable start is midnight at the beginning of the earliest
                    // measurement's day.
                    TimeAxis.MinimumAllowableDisplayValue = SelectedSite.MeasurementData.Min(item => item.InstrumentTime).Date;
                    
                    DateTime tempDateTime = SelectedSite.MeasurementData.Max(item => item.InstrumentTime);
                    // Adding 23:59:59 and then taking Date rounds the latest time up to the next
                    // midnight. A latest reading at 14:00 gives the midnight that ends that day,
                    // while a reading exactly at midnight stays on that midnight.
                    tempDateTime = tempDateTime.Add(new TimeSpan(0, 23, 59, 59));

                    TimeAxis.MaximumAllowableDisplayValue = tempDateTime.Date;
                    // The display window starts out as the whole allowable range, so every fixed
                    // zoom level kept below is no longer than the displayed span.
                    TimeAxis.MinimumDisplayValue = TimeAxis.MinimumAllowableDisplayValue;
                    TimeAxis.MaximumDisplayValue = TimeAxis.MaximumAllowableDisplayValue;
                    TimeSpan? range = TimeAxis.MaximumDisplayValue - TimeAxis.MinimumDisplayValue;
                    // Keeps null-span levels and the fixed levels that fit the data. For example,
                    // a 7-day level is dropped when the data covers 3 days.
                    GraphZoomLevels = GraphZoomLevel.AllGraphZoomLevels.Where(item => 
                        (item.TimeSpan == null) || (item.TimeSpan <= range)).ToList();
                }
                else
                {
                    // Without measurements the axis stays cleared, so only the null-span levels
                    // are offered.
                    GraphZoomLevels = GraphZoomLevel.AllGraphZoomLevels.Where(item => item.TimeSpan == null).ToList();
                }
            }
            finally
            {
                UpdateTitles();
            }
        }

        /// <summary>
        /// The zoom level is matched before the commands are refreshed, because
        /// SetZoomInModeCanExecute reads GraphZoomLevel.
        /// </summary>
        private void OnTimeAxisPropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            UpdateTimeRange();
            UpdateGraphZoomLevel();
            UpdateCommandsCanExecute();
        }

        #endregion

        #region Overriden command virtual methods

        protected override Boolean CopyToClipboardCanExecute()
        {
            return ((SelectedMeasurementCurves.Count > 0) && !IsCopyToClipboardInProgress);
        }

        protected override Boolean ExportCanExecute()
        {
            // Export needs at least one curve, no more than SeriesLimit, and no export already
            // running.
            return ((SelectedMeasurementCurves.Count > 0) && (SelectedMeasurementCurves.Count <= SeriesLimit) && !IsExportInProgress);
        }

        /// <summary>
        /// Fit is possible while the time axis or any selected curve's axis is not maximized.
        /// SetPanModeCanExecute uses the same rule.
        /// </summary>
        protected override Boolean FitCanExecute()
        {
            if (SelectedMeasurementCurves.Count == 0) { return false; }

            return
                (!SelectedMeasurementCurves.All(curve => curve.Item2.Axis.IsMaximized) || !TimeAxis.IsMaximized);
        }

        /// <summary>
        /// Maximizes every selected curve's axis and the time axis, then asks the view to reset the
        /// Y scale.
        /// </summary>
        protected override void Fit()
        {
            foreach (var curve in SelectedMeasurementCurves)
            {
                curve.Item2.Axis.Maximize();
            }

            TimeAxis.Maximize();

            IsResetYScale = true;
        }

        protected override Boolean SetPanModeCanExecute()
        {
            if (SelectedMeasurementCurves.Count == 0) { return false; }

            return
                (!SelectedMeasurementCurves.All(curve => curve.Item2.Axis.IsMaximized) || !TimeAxis.IsMaximized);
        }

        /// <summary>
        /// Zoom-in needs curves and a current level after the first entry of GraphZoomLevels; a
        /// level not in the list gives index -1 and disables it. It is also disabled when even the
        /// shortest fixed level is longer than the whole allowable range. If the graph is in
        /// zoom-in mode when it becomes disabled, the mode drops to None as a side effect.
        /// </summary>
        protected override Boolean SetZoomInModeCanExecute()
        {
            Boolean enableButton = (GraphZoomLevels.IndexOf(GraphZoomLevel) > 0) && (SelectedMeasurementCurves.Count > 0);

            if (enableButton)
            {
                TimeSpan? currentTimeSpan = TimeAxis.MaximumAllowableDisplayValue - TimeAxis.MinimumAllowableDisplayValue;

                // OrderBy puts null spans first, and the Where then removes them, so this yields
                // the shortest fixed level.
                GraphZoomLevel graphZoomLevel = (GraphZoomLevels.OrderBy(item => item.TimeSpan).Where(item => item.TimeSpan != null)).FirstOrDefault();

                if (graphZoomLevel != null)
                    if (graphZoomLevel.TimeSpan > currentTimeSpan)
                        enableButton = false;
            }

            if ((GraphMode == GraphMode.ZoomIn) && (!enableButton))
            {
                GraphMode = GraphMode.None;
            }

            return enableButton;

        }

        /// <summary>
        /// Converts the clicked X value to a time and centres the next smaller fixed level on it.
        /// The current span is the selected level's span, or the displayed span for a null-span
        /// level. Null spans never compare as less, so only fixed levels qualify. If there is no
        /// smaller level, nothing happens.
        /// </summary>
        public override void ZoomIn(Point point)
        {
            DateTime? firstXValue = point.X.ToDateTime();

            TimeSpan? currentTimeSpan = GraphZoomLevel.TimeSpan ?? (TimeAxis.MaximumDisplayValue - TimeAxis.MinimumDisplayValue);

            GraphZoomLevel graphZoomLevel = (GraphZoomLevels.OrderByDescending(item => item.TimeSpan).Where(item => item.TimeSpan < currentTimeSpan)).FirstOrDefault();

            if (graphZoomLevel == null || graphZoomLevel.TimeSpan == null) { return; }

            TimeSpan zoomLevel = (TimeSpan)graphZoomLevel.TimeSpan;
            // Example: a click at 12:00 with a 6-hour level gives half a span of 3 hours, so the
            // window is 09:00 to 15:00 unless clamped.
            long ticks = zoomLevel.Ticks / 2;
            var halfZoomLevel = new TimeSpan(ticks);

            if (firstXValue - halfZoomLevel > TimeAxis.MinimumAllowableDisplayValue)
            {
                TimeAxis.MinimumDisplayValue = firstXValue - halfZoomLevel;
            }
            else
            {
                TimeAxis.MinimumDisplayValue = TimeAxis.MinimumAllowableDisplayValue;
            }

            // The right edge is clamped without moving the left edge back, so near the end of the
            // data the window is shorter than the level.
            if (TimeAxis.MinimumDisplayValue + graphZoomLevel.TimeSpan < TimeAxis.MaximumAllowableDisplayValue)
            {
                TimeAxis.MaximumDisplayValue = TimeAxis.MinimumDisplayValue + graphZoomLevel.TimeSpan;
            }
            else
            {
                TimeAxis.MaximumDisplayValue = TimeAxis.MaximumAllowableDisplayValue;
            }
        }

        /// <summary>
        /// Zoom-out needs all four axis bounds set and a displayed span shorter than the allowable
        /// one. If the graph is in zoom-out mode when this fails, the mode drops to None.
        /// </summary>
        protected override Boolean SetZoomOutModeCanExecute()
        {
            Boolean enableButton = false;

            if (TimeAxis.MaximumAllowableDisplayValue != null &&
                TimeAxis.MinimumAllowableDisplayValue != null &&
                TimeAxis.MaximumDisplayValue != null &&
                TimeAxis.MinimumDisplayValue != null)
            {
                TimeSpan? allowableTimeSpan = TimeAxis.MaximumAllowableDisplayValue - TimeAxis.MinimumAllowableDisplayValue;
                TimeSpan? currentTimeSpan = TimeAxis.MaximumDisplayValue - TimeAxis.MinimumDisplayValue;
                enableButton = allowableTimeSpan > currentTimeSpan;
            }

            if ((GraphMode == GraphMode.ZoomOut) && (!enableButton))
            {
                GraphMode = GraphMode.None;
            }

            return enableButton;
        }

        /// <summary>
        /// Picks the smallest fixed level longer than the current span, centred on the click and
        /// clamped like ZoomIn. If no such level exists, it shows the whole allowable range
        /// instead.
        /// </summary>
        public override void ZoomOut(Point point)
        {
            DateTime? firstXValue = point.X.ToDateTime();
            TimeSpan? currentTimeSpan = GraphZoomLevel.TimeSpan ?? (TimeAxis.MaximumDisplayValue - TimeAxis.MinimumDisplayValue);

            GraphZoomLevel graphZoomLevel = (GraphZoomLevels.OrderBy(item => item.TimeSpan).Where(item => item.TimeSpan > currentTimeSpan)).FirstOrDefault();

            if (graphZoomLevel == null  || graphZoomLevel.TimeSpan == null)
            {
                TimeAxis.MinimumDisplayValue = TimeAxis.MinimumAllowableDisplayValue;
                TimeAxis.MaximumDisplayValue = TimeAxis.MaximumAllowableDisplayValue;
                return;
            }

            TimeSpan zoomLevel = (TimeSpan)graphZoomLevel.TimeSpan;
            long ticks = zoomLevel.Ticks / 2;
            var halfZoomLevel = new TimeSpan(ticks);

            if (firstXValue - halfZoomLevel > TimeAxis.MinimumAllowableDisplayValue)
            {
                TimeAxis.MinimumDisplayValue = firstXValue - halfZoomLevel;
            }
            else
            {
                TimeAxis.MinimumDisplayValue = TimeAxis.MinimumAllowableDisplayValue;
            }

            if (TimeAxis.MinimumDisplayValue + graphZoomLevel.TimeSpan < TimeAxis.MaximumAllowableDisplayValue)
            {
                TimeAxis.MaximumDisplayValue = TimeAxis.MinimumDisplayValue + graphZoomLevel.TimeSpan;
            }
            else
            {
                TimeAxis.MaximumDisplayValue = TimeAxis.MaximumAllowableDisplayValue;
            }
        }

        protected override Boolean SetZoomRubberBandModeCanExecute()
        {
            return (SelectedMeasurementCurves.Count > 0);
        }

        #endregion

        #region Scroll first command

        /// <summary>
        /// Created on first access and then reused, so RaiseCanExecuteChanged always reaches the
        /// same instance the view is bound to.
        /// </summary>
        public DelegateCommand ScrollFirstCommand
        {
            get
            {
                return _scrollFirstCommand ?? (_scrollFirstCommand = new DelegateCommand(ScrollFirst, ScrollFirstCanExecute));
            }
        }

        /// <summary>
        /// Disabled once the left edge is already on the allowable minimum, or when no curves are
        /// selected.
        /// </summary>
        private Boolean ScrollFirstCanExecute()
        {
            return (TimeAxis.MinimumAllowableDisplayValue != TimeAxis.MinimumDisplayValue) &&
                   (SelectedMeasurementCurves.Count > 0);
        }

        /// <summary>
        /// Jumps to the start of the data while keeping the current window width.
        /// </summary>
        private void ScrollFirst()
        {
            TimeSpan? displayRange = TimeAxis.MaximumDisplayValue - TimeAxis.MinimumDisplayValue;

            TimeAxis.MinimumDisplayValue = TimeAxis.MinimumAllowableDisplayValue;
            TimeAxis.MaximumDisplayValue = TimeAxis.MinimumAllowableDisplayValue + displayRange;

            UpdateCommandsCanExecute();
            OnPropertyChanged("TimeAxis");
        }

        #endregion

        #region Scroll previous command

        public DelegateCommand ScrollPreviousCommand
        {
            get
            {
                return _scrollPreviousCommand ?? (_scrollPreviousCommand = new DelegateCommand(ScrollPrevious, ScrollPreviousCanExecute));
            }
        }

        private Boolean ScrollPreviousCanExecute()
        {
            return (TimeAxis.MinimumAllowableDisplayValue != TimeAxis.MinimumDisplayValue) &&
                   (SelectedMeasurementCurves.Count > 0);
        }

        /// <summary>
        /// Steps back by one window width. The left edge is clamped first and the right edge is
        /// then placed one width further on, so the width never changes. Example: a 6-hour window
        /// starting 2 hours after the allowable minimum moves to start at the minimum.
        /// </summary>
        private void ScrollPrevious()
        {
            TimeSpan? displayRange = TimeAxis.MaximumDisplayValue - TimeAxis.MinimumDisplayValue;

            TimeAxis.MinimumDisplayValue = TimeAxis.MinimumDisplayValue - displayRange;
            if (TimeAxis.MinimumDisplayValue < TimeAxis.MinimumAllowableDisplayValue)
            {
                TimeAxis.MinimumDisplayValue = TimeAxis.MinimumAllowableDisplayValue;
            }
            TimeAxis.MaximumDisplayValue = TimeAxis.MinimumDisplayValue + displayRange;

            UpdateCommandsCanExecute();
            OnPropertyChanged("TimeAxis");
        }

        #endregion

        #region Scroll next command

        public DelegateCommand ScrollNextCommand
        {
            get
            {
                return _scrollNextCommand ?? (_scrollNextCommand = new DelegateCommand(ScrollNext, ScrollNextCanExecute));
            }
        }

        private Boolean ScrollNextCanExecute()
        {
            return (TimeAxis.MaximumAllowableDisplayValue != TimeAxis.MaximumDisplayValue) &&
                   (SelectedMeasurementCurves.Count > 0);
        }

        /// <summary>
        /// Mirror image of ScrollPrevious: steps forward one width, clamps the right edge to the
        /// allowable maximum, then places the left edge one width before it.
        /// </summary>
        private void ScrollNext()
        {
            TimeSpan? displayRange = TimeAxis.MaximumDisplayValue - TimeAxis.MinimumDisplayValue;

            TimeAxis.MaximumDisplayValue = TimeAxis.MaximumDisplayValue + displayRange;
            if (TimeAxis.MaximumDisplayValue > TimeAxis.MaximumAllowableDisplayValue)
            {
                TimeAxis.MaximumDisplayValue = TimeAxis.MaximumAllowableDisplayValue;
            }
            TimeAxis.MinimumDisplayValue = TimeAxis.MaximumDisplayValue - displayRange;

            UpdateCommandsCanExecute();
            OnPropertyChanged("TimeAxis");
        }

        #endregion

        #region Scroll last command

        public DelegateCommand ScrollLastCommand
        {
            get
            {
                return _scrollLastCommand ?? (_scrollLastCommand = new DelegateCommand(ScrollLast, ScrollLastCanExecute));
            }
        }

        private Boolean ScrollLastCanExecute()
        {
            return (TimeAxis.MaximumAllowableDisplayValue != TimeAxis.MaximumDisplayValue) &&
                   (SelectedMeasurementCurves.Count > 0);
        }

        /// <summary>
        /// Jumps to the end of the data with the current window width, so the right edge sits on
        /// the allowable maximum.
        /// </summary>
        private void ScrollLast()
        {
            TimeSpan? displayRange = TimeAxis.MaximumDisplayValue - TimeAxis.MinimumDisplayValue;

            TimeAxis.MinimumDisplayValue = TimeAxis.MaximumAllowableDisplayValue - displayRange;
            TimeAxis.MaximumDisplayValue = TimeAxis.MaximumAllowableDisplayValue;

            UpdateCommandsCanExecute();
            OnPropertyChanged("TimeAxis");
        }

        #endregion
    }
}
