/*
 * Coordinates the data screen: it builds the site, two-channel and time-range selectors, hands
 * them to three child view-models, and keeps one time-filtered view of the measurements. The
 * constructor creates the selectors, then the children, then subscribes to measurement changes and
 * selection events. Range edits in the selector are written to the Data context slot of the
 * current selections manager and the filter is reapplied. Selection events for that context flow
 * the other way, into the selector. Each measurements collection change builds a fresh view,
 * filters it and passes it to the table view-model.
 */
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;

namespace FSDataDesktop.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;

    using Garlavia.Melmedor.Infrastructure;
    using Garlavia.Melmedor.Infrastructure.Events;
    using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
    using Garlavia.Melmedor.Infrastructure.MeasurementsManager;

    using FSDataDesktop.ViewModels.Graphs;
    using Garlavia.Melmedor.Infrastructure.ViewModels;
    

    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using System.Windows.Data;

    using Garlavia.Melmedor.Infrastructure.Controls.TimeRangeSelector;
    using Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector;

    /// <summary>
    /// Represents a view-model for the data container view.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataViewModel : ActiveViewModelBase
    {
        #region constants

        /// <summary>
        /// Key for this screen's time-range slot in the selections manager and the value event
        /// payloads are matched against; payloads for any other context are ignored.
        /// </summary>
        private const CurrentSelectionsContextsEnum Context = CurrentSelectionsContextsEnum.Data;

        #endregion

        /// <summary>
        /// The logger facade that provides logging services, imported by MEF
        /// </summary>
        private readonly ILoggerFacade _logger;
        
        #region Properties

        public ICurrentSelectionsManager CurrentSelectionsManager { get; set; }

        public IEventAggregator EventAggregator { get; private set; }

        public OverlaidTimeSeriesGraphViewModel OverlaidTimeSeriesGraphViewModel { get; set; }

        public DataTabularViewModel DataTabularViewModel {get;set;}

        public SingleScatterPlotGraphViewModel SingleScatterPlotGraphViewModel { get; set; }

        /// <summary>
        /// Gets the measurements manager.
        /// </summary>
        /// <value>
        /// The measurements manager.
        /// </value>
        public IMeasurementsManager MeasurementsManager { get; set; }

        /// <summary>
        /// Gets the collection of measurements.
        /// </summary>
        /// <value>
        /// The measurements.
        /// </value>
        public ICollectionView Measurements { get; private set; }
             
        /// <summary>
        /// Gets the ID of the view for this viewModel.
        /// </summary>
        public override string ViewId
        {
            get { return "MainView_Data"; }
        }

        /// <summary>
        /// Gets the name of the view for this viewmodel.
        /// </summary>
        public override string ViewName
        {
            get { return Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_ShellView_DataMainViewTitle; }
        }

   
        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataViewModel"/> class.
        /// </summary>
        /// <param name="logger">The <see cref="ILoggerFacade"/> that is imported by MEF.</param>
        /// <param name="eventAggregator">The <see cref="IEventAggregator"/> that is imported by MEF.</param>
        /// <param name="currentSelectionsManager">The current selections manager.</param>
        /// <param name="measurementsManager">The measurements manager.</param>
        [ImportingConstructor]
        public DataViewModel(ILoggerFacade logger, IEventAggregator eventAggregator, ICurrentSelectionsManager currentSelectionsManager, IMeasurementsManager measurementsManager)
        {
            // All four dependencies are checked before any field is assigned, so a null argument
            // leaves no half-built instance.
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }

            if (eventAggregator == null)
            {
                throw new ArgumentNullException("eventAggregator");
            }

            if (currentSelectionsManager == null)
            {
                throw new ArgumentNullException("currentSelectionsManager");
            }

            if (measurementsManager == null)
            {
                throw new ArgumentNullException("measurementsManager");
            }

            _logger = logger;
            
            EventAggregator = eventAggregator;
            CurrentSelectionsManager = currentSelectionsManager;
            MeasurementsManager = measurementsManager;
            // This selector instance is shared by the time-series graph and the table view-model,
            // so one site and channel choice drives both.
            SiteSelViewModel = new SiteChannelSelectorViewModel()
            {
                Mode = SiteSelectorMode.NoSensorType
            };

            SiteTwoSelViewModel = new SiteTwoChannelSelectorViewModel();
            
            TimeRangeSelectorViewModel = new TimeRangeSelectorViewModel();
            // The PropertyChanged handler is attached only after Initialize, so whatever
            // Initialize sets does not reach OnTimeRangeChanged or write back into the manager.
            TimeRangeSelectorViewModel.Initialize(CurrentSelectionsManager, Context);
            TimeRangeSelectorViewModel.PropertyChanged += OnTimeRangeChanged;

            // The children must exist before the direct OnMeasurementsCollectionChanged call
            // below, which assigns DataTabularViewModel.Measurements and would otherwise hit a
            // null reference.
            OverlaidTimeSeriesGraphViewModel = new OverlaidTimeSeriesGraphViewModel(_logger, EventAggregator, CurrentSelectionsManager, SiteSelViewModel, measurementsManager);
            DataTabularViewModel = new DataTabularViewModel(measurementsManager, currentSelectionsManager, SiteSelViewModel);
            SingleScatterPlotGraphViewModel = new SingleScatterPlotGraphViewModel(_logger, EventAggregator, CurrentSelectionsManager, SiteTwoSelViewModel, measurementsManager);


            MeasurementsManager.MeasurementsCollectionChanged += OnMeasurementsCollectionChanged;
            // Called once by hand to build the initial filtered view, because the event only fires
            // on later collection changes.
            OnMeasurementsCollectionChanged(this, new EventArgs());

            // Only the selector is synced here; the selector's Earliest and Latest are set later,
            // when a Site selection event runs OnCurrentSiteChanged.
            SiteSelViewModel.SetSelectedSite(CurrentSelectionsManager.Site);

            EventAggregator.GetEvent<CurrentSelectionChangedEvent>().Subscribe(OnCurrentSelectionChanged);
        }              

        #endregion

        public SiteChannelSelectorViewModel SiteSelViewModel { get; private set; }
        public SiteTwoChannelSelectorViewModel SiteTwoSelViewModel { get; private set; }
        public TimeRangeSelectorViewModel TimeRangeSelectorViewModel { get; private set; }

        private void OnTimeRangeChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only start or end edits are pushed. RangeEnum is copied with them but does not
            // trigger a push on its own.
            if (e.PropertyName != "RangeStart" && e.PropertyName != "RangeEnd")
            {
                return;
            }

            var trs = sender as TimeRangeSelectorViewModel;
            if (trs == null)
            {
                return;
            }

            // All three values go into the Data slot together so the manager's range stays
            // consistent with the selector before the view is refiltered.
            CurrentSelectionsManager.TimeRanges[Context].RangeEnum = trs.RangeEnum;
            CurrentSelectionsManager.TimeRanges[Context].RangeStart = trs.RangeStart;
            CurrentSelectionsManager.TimeRanges[Context].RangeEnd = trs.RangeEnd;

            ApplyFilter();
        }

        private void OnCurrentSelectionChanged(CurrentSelectionChangedPayload payload)
        {
            var currentSelection = payload.Selection;

            // Selection kinds not listed here fall through and change nothing.
            switch (currentSelection)
            {
                case CurrentSelectionsEnum.Site:
                    OnCurrentSiteChanged();
                    break;
                case CurrentSelectionsEnum.TimeRange:
                    // A TimeRange payload must carry a TimeRangeEnum value and a context argument;
                    // any other payload shape is rejected with ArgumentException.
                    var rangeEnumPayload = payload as CurrentSelectionChangedPayload<TimeRangeEnum, CurrentSelectionsContextsEnum>;
                    if (rangeEnumPayload == null)
                    {
                        throw new ArgumentException("Invalid payload");
                    }

                    if (rangeEnumPayload.Argument == Context)
                    {
                        TimeRangeSelectorViewModel.RangeEnum = rangeEnumPayload.NewValue;
                    }
                    break;
                case CurrentSelectionsEnum.RangeStart:
                    var rangeStartPayload = payload as CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum>;
                    if (rangeStartPayload == null)
                    {
                        throw new ArgumentException("Invalid payload");
                    }

                    if (rangeStartPayload.Argument == Context)
                    {
                        // A null start falls back to the first element of the pair DayContaining
                        // returns for the current time.
                        TimeRangeSelectorViewModel.RangeStart = rangeStartPayload.NewValue.HasValue ? rangeStartPayload.NewValue.Value : DateTime.Now.DayContaining().Item1;
                    }
                    break;
                case CurrentSelectionsEnum.RangeEnd:
                    var rangeEndPayload = payload as CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum>;
                    if (rangeEndPayload == null)
                    {
                        throw new ArgumentException("Invalid payload");
                    }

                    if (rangeEndPayload.Argument == Context)
                    {
                        // A null end falls back to the second element of that pair.
                        TimeRangeSelectorViewModel.RangeEnd = rangeEndPayload.NewValue.HasValue ? rangeEndPayload.NewValue.Value : DateTime.Now.DayContaining().Item2;
                    }
                    break;
            }
        }

        private void OnCurrentSiteChanged()
        {
            // The selector is updated even when the site is null. The bounds are only changed for
            // a non-null site, so clearing the site leaves the previous Earliest and Latest in
            // place.
            SiteSelViewModel.SetSelectedSite(CurrentSelectionsManager.Site);

            if (CurrentSelectionsManager.Site != null)
            {
                TimeRangeSelectorViewModel.Earliest = CurrentSelectionsManager.Site.GetEarliest(CurrentSelectionsContextsEnum.Data);
                TimeRangeSelectorViewModel.Latest = CurrentSelectionsManager.Site.GetLatest(CurrentSelectionsContextsEnum.Data);
            }
        }

        /// <summary>
        /// Method that is called when is Active property changed.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnIsActiveChanged(EventArgs e)
        {
            // Only ArgumentNullException from logging is caught and logged. The finally block
            // raises the property notification whether or not logging fails.
            try
            {
                _logger.Log((IsActive ? "DataViewModel activated" : "DataViewModel deactivated"), Category.Debug, Priority.None);
            }
            catch (ArgumentNullException ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
            }
            finally
            {
                OnPropertyChanged();
            }
        }

        private void OnMeasurementsCollectionChanged(object sender, EventArgs e)
        {
            // A new CollectionViewSource is built on each change, so the previous view and its
            // filter are discarded and the filter must be set again below.
            var cvs = new CollectionViewSource()
            {
                Source = MeasurementsManager.Measurements
            };

            Measurements = cvs.View;
            this.ApplyFilter();

            // The table receives the same view instance, so the table and this view-model share
            // one filter.
            this.DataTabularViewModel.Measurements = this.Measurements;
        }

        public void ApplyFilter()
        {
            // Measurements is null only before the first OnMeasurementsCollectionChanged call;
            // range edits arriving earlier are ignored here.
            if (Measurements == null)
            {
                return;
            }

            // The lambda reads RangeStart and RangeEnd each time it runs, not when it is assigned.
            // Both bounds are inclusive: with a range of 08:00 to 10:00, a record at 10:00 is kept
            // and one at 10:00:01 is dropped.
            Measurements.Filter = item =>
            {
                var record = item as MeasurementsRecord;
                if (record == null)
                {
                    // Items that are not MeasurementsRecord are never filtered out.
                    return true;
                }

                return record.InstrumentTime >= TimeRangeSelectorViewModel.RangeStart &&
                       record.InstrumentTime <= TimeRangeSelectorViewModel.RangeEnd;
            };
        }
    }
}
