/*
 * Shows a selected site's event, sensor diagnostic, alarm and sample logs through four
 * CollectionViewSources, each filtered to the time range held by an embedded time range selector.
 * The constructor wires the selector, the export command and a subscription to current-selection
 * changes, then loads whatever site is current. A site change rebinds all four sources, rebuilds
 * the checklist of event types and reapplies every filter. A range change only reapplies the
 * filters and recounts. The event log is also filtered by which event types are checked, and a
 * master tri-state checkbox and per-type counts are kept in step with those checks; Export writes
 * the visible rows of the active log to a separated-value file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector;
using Garlavia.Melmedor.Infrastructure.Controls.TimeRangeSelector;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.Export;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.Infrastructure.ValueConverters;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace FSDataDesktop.ViewModels
{
    using Properties = Garlavia.Melmedor.Infrastructure.Properties;

    /// <summary>
    /// ViewModelBase for the LogViewerView
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LogViewerViewModel : ActiveViewModelBase
    {
        //------------------------------------------------------------------------------
        public enum LogTypeEnum { Events, SensorDiagnostics, Alarms, Samples }
        /// <summary>
        /// One row of the event-type checklist: the type's text, how many events of that type are
        /// counted, and whether the event grid shows that type. The view model listens to each row
        /// and refilters the event log when the row's check state changes.
        /// </summary>
        public class EventType : INotifyPropertyChanged
        {
            private int _eventCount;
            private bool _isEventTypeInEventLogView;

            public event PropertyChangedEventHandler PropertyChanged;
            public int EventCount
            {
                get { return _eventCount; }
                set
                {
                    // Raises PropertyChanged only when the count really differs, so a recount
                    // after a range change notifies just the rows whose totals moved.
                    if (_eventCount != value)
                    {
                        _eventCount = value;
                        OnPropertyChanged("EventCount");
                    }
                }
            }

            public string EventTypeText { get; set; }
            public bool IsEventTypeInEventLogView
            {
                get { return _isEventTypeInEventLogView; }
                set
                {
                    // Unlike EventCount, this setter notifies even when the value is unchanged, so
                    // setting every row from the master checkbox raises one notification per row.
                    _isEventTypeInEventLogView = value;
                    OnPropertyChanged("IsEventTypeInEventLogView");
                }
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        //------------------------------------------------------------------------------
        private const CurrentSelectionsContextsEnum Context = CurrentSelectionsContextsEnum.LogView;
        /// <summary>
        /// The active log tab; it decides what Export writes and whether Export is enabled.
        /// </summary>
        private LogTypeEnum _currentLogType;

        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Backing value for the master checkbox: true when every type is checked, false when none
        /// are or there is no list, null when only some are.
        /// </summary>
        private bool? _eventTypesFilterTriState;
        private int _numberOfEvents;
        private int _numberOfFilteredEvents;
        private int _sampleCount;
        private int _numberOfSuccessCount;
        private int _numberOfFailureCount;
        private int _sensorDiagnosticRecordCount;
        /// <summary>
        /// The diagnostic record picked in the grid; a new value swaps the diagnostics view shown
        /// beside it.
        /// </summary>
        private SensorDiagnosticRecord _selectedSensorDiagnostic;
        /// <summary>
        /// The view currently shown for the selected record's instrument, or null when nothing is
        /// selected.
        /// </summary>
        private ISensorDiagnosticsView _sensorDiagnosticView;

        // cache the sensor diagnostics views by instrument id.
        // the reason we will want to do this, is to avoid unnecessary
        // memory from GC, and also to cache the zoom/scroll/scale state of
        // the control when switching to a different instrument id
        readonly Dictionary<string, ISensorDiagnosticsView> _diagnosticViews = new Dictionary<string, ISensorDiagnosticsView>();

        //------------------------------------------------------------------------------
        #region Bindable Properties

        #region CurrentLogType

        public LogTypeEnum CurrentLogType
        {
            get { return _currentLogType; }
            // Runs the log-type reaction on every set, even of the same value; no PropertyChanged
            // is raised for CurrentLogType itself here.
            set
            {
                _currentLogType = value;
                OnCurrentLogTypePropertyChanged();
            }
        }

        #endregion

        #region AlarmLogViewSource

        /// <summary>
        /// Gets or sets the CollectionViewSource for all alarm log data
        /// </summary>
        public CollectionViewSource AlarmLogViewSource { get; set; }

        #endregion

        #region SensorDiagnosticsViewSource

        /// <summary>
        /// Wraps the site's sensor diagnostic records, filtered by time range only; its current
        /// item seeds SelectedSensorDiagnostic when the diagnostics tab opens with nothing
        /// selected.
        /// </summary>
        public CollectionViewSource SensorDiagnosticsViewSource { get; set; }

        #endregion

        #region EventLogViewSource

        /// <summary>
        /// Gets or sets the CollectionViewSource for all event log data
        /// </summary>
        public CollectionViewSource EventLogViewSource { get; set; }

        #endregion

        #region EventTypesFilterViewSource

        /// <summary>
        /// Gets or sets the CollectionViewSource grouping the event log data by event type
        /// </summary>
        public CollectionViewSource EventTypesFilterViewSource { get; set; }

        #endregion

        #region SampleLogViewSource

        /// <summary>
        /// Gets or sets the CollectionViewSource for all sample log data
        /// </summary>
        public CollectionViewSource SampleLogViewSource { get; set; }

        #endregion

        #region CurrentSelectionsManager

        /// <summary>
        /// Gets or sets the current selections manager
        /// </summary>
        public ICurrentSelectionsManager CurrentSelectionsManager { get; set; }

        #endregion

        #region EventAggregator

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the event aggregator used to publish events
        /// </summary>
        public IEventAggregator EventAggregator
        {
            get; 
            private set;
        }

        #endregion

        #region EventTypesFilterTriState

        /// <summary>
        /// Gets or sets the state of the Event types filter master checkbox
        /// </summary>
        public bool? EventTypesFilterTriState
        {
            get
            {
                return _eventTypesFilterTriState;
            }
            set
            {
                _eventTypesFilterTriState = value;
                // A write from the view, the master checkbox, pushes the new state to every row.
                // UpdateEventTypesFilterTriState clears the flag before writing, so recomputing
                // the state from the rows does not loop back into changing them. No
                // PropertyChanged is raised in this setter; the recompute path raises it
                // explicitly.
                if (IsEventTypesFilterTriStateUpdatedByUser) UpdateFilterStatusOfAllEvents();
            }
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Gets or sets a flag indicating if UpdateEventTypesFilterTriState was called due to a
        /// user click on the Event Types Filter master checkbox
        /// </summary>
        private bool IsEventTypesFilterTriStateUpdatedByUser { get; set; }

        #endregion

        #region IsFilterAppliedToEventLog

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the event log filter is applied
        /// </summary>
        private bool IsFilterAppliedToEventLog { get; set; }

        #endregion

        #region NumberOfEvents

        /// <summary>
        /// Gets or sets the count of all event log records
        /// </summary>
        public int NumberOfEvents
        {
            get
            {
                return _numberOfEvents;
            }
            // Written only by UpdateEventLogTotalStatistics as the sum of every type's EventCount.
            // Right after a site change those counts cover the whole log, and they become in-range
            // counts once ApplyFilterToEventLog recounts them; that recount is skipped while the
            // view is null.
            private set
            {
                _numberOfEvents = value;
                OnPropertyChanged("NumberOfEvents");
            }
        }

        #endregion

        #region NumberOfFilteredEvents

        /// <summary>
        /// Gets or sets the count of filtered event log records
        /// </summary>
        public int NumberOfFilteredEvents
        {
            get
            {
                return _numberOfFilteredEvents;
            }
            // The same sum restricted to checked types; for example, counts of 5, 3 and 2 with the
            // middle type unchecked give NumberOfEvents 10 and NumberOfFilteredEvents 7.
            private set
            {
                _numberOfFilteredEvents = value;
                OnPropertyChanged("NumberOfFilteredEvents");
            }
        }

        #endregion

        #region SampleCount

        /// <summary>
        /// Gets or sets the count of records in the FilteredSampleLog
        /// </summary>
        public int SampleCount
        {
            get
            {
                return _sampleCount;
            }
            // Set by UpdateSampleHistoryLogStatistics to the number of sample records inside the
            // current range, counted from the source list rather than from the filtered view.
            set
            {
                _sampleCount = value;
                OnPropertyChanged("SampleCount");
            }
        }
        #endregion

        #region NumberOfSuccessCount

        /// <summary>
        /// Gets or sets the count of successful samples
        /// </summary>
        public int NumberOfSuccessCount
        {
            get
            {
                return _numberOfSuccessCount;
            }
            // Counts in-range records whose SampleTypeId equals SampleSuccess; records of other
            // types add to SampleCount only.
            private set
            {
                _numberOfSuccessCount = value;
                OnPropertyChanged("NumberOfSuccessCount");
            }
        }

        #endregion

        #region NumberOfFailureCount

        /// <summary>
        /// Gets or sets the count of failed samples
        /// </summary>
        public int NumberOfFailureCount
        {
            get
            {
                return _numberOfFailureCount;
            }
            // The matching count for SampleFail. Success plus failure can be less than SampleCount
            // when the range holds other sample types.
            private set
            {
                _numberOfFailureCount = value;
                OnPropertyChanged("NumberOfFailureCount");
            }
        }

        #endregion

        #region SensorDiagnosticsRecordCount

        public int SensorDiagnosticRecordCount
        {
            get { return _sensorDiagnosticRecordCount; }
            set
            {
                _sensorDiagnosticRecordCount = value;
                OnPropertyChanged("SensorDiagnosticRecordCount");
            }
        }

        #endregion

        #region SelectedSensorDiagnostic

        public SensorDiagnosticRecord SelectedSensorDiagnostic
        {
          get { return _selectedSensorDiagnostic; }
          set
          {
              // Reselecting the same record returns here, so the view lookup and layout pass below
              // run only on a real change.
              if (_selectedSensorDiagnostic == value)
                  return;
              _selectedSensorDiagnostic = value;
              OnPropertyChanged("SelectedSensorDiagnostic");
              // The finally block raises SensorDiagnosticView even on the early return for null
              // and if resolving a view throws, so the bound host always rereads the current,
              // possibly cleared, view.
              try
              {
                  if (_selectedSensorDiagnostic == null)
                  {
                      // Clearing the selection clears only the shown view; the views already
                      // cached in the dictionary stay there for reuse.
                      _sensorDiagnosticView = null;
                      return;
                  }
                  // The instrument id, formatted as a string, is both the dictionary key and the
                  // name the view is resolved by. Every record from one instrument therefore
                  // shares a single view instance.
                  var instanceName = string.Format("{0}", _selectedSensorDiagnostic.InstrumentId);
                  ISensorDiagnosticsView view;

                  if (_diagnosticViews.ContainsKey(instanceName))
                      view = _diagnosticViews[instanceName];
                  else
                  {
                      // The first time an instrument is seen, a named ISensorDiagnosticsView is
                      // resolved from the service locator. The result is stored even if it is
                      // null, so later lookups for that instrument return the stored value without
                      // resolving again.
                      view =
                          ServiceLocator.Current.GetInstance<ISensorDiagnosticsView>(
                              instanceName);
                      _diagnosticViews[instanceName] = view;
                  }

                  // The selected record is pushed into the view before the view is exposed, so the
                  // host receives it already pointing at that record.
                  if(view != null)
                    view.SelectedDiagnosticRecord = _selectedSensorDiagnostic;
                    
                  _sensorDiagnosticView = view as ISensorDiagnosticsView;
                
                  // A layout pass is forced only on views that are WPF UserControls; a view of any
                  // other kind still becomes current, but SensorDiagnosticView returns null for
                  // it.
                  if (_sensorDiagnosticView as UserControl != null)
                      (_sensorDiagnosticView as UserControl).UpdateLayout();
              }
              finally
              {
                  OnPropertyChanged("SensorDiagnosticView");
              }
          }
        }

        /// <summary>
        /// Exposes the current diagnostics view for the host to place in the visual tree; it is
        /// null when nothing is selected or the view is not a UserControl.
        /// </summary>
        public UserControl SensorDiagnosticView
        {
          get { return (_sensorDiagnosticView as UserControl); }
        }

        public override string ViewId
        {
            get
            {
                return "MainView_LogViewer";
            }
        }

        public override string ViewName
        {
            get
            {
                // The title is read from the shared infrastructure resources, so it follows the
                // current UI culture.
                return Properties.Resources.FSDataDesktop_Views_ShellView_LogViewerMainViewTitle;
            }
        }

        #endregion

        #region SiteSelViewModel

        /// <summary>
        /// Gets the SiteSelView ViewModel
        /// </summary>
        /// <remarks>
        /// Manages his own loading and saving of Site List
        /// </remarks>
        public SiteChannelSelectorViewModel SiteSelViewModel { get; private set; }

        #endregion

        #region TimeRangeSelectorViewModel

        /// <summary>
        /// Gets the TimeRange Region ViewModel
        /// </summary>
        public TimeRangeSelectorViewModel TimeRangeSelectorViewModel { get; private set; }

        /// <summary>
        /// Copies edits made in the embedded time range selector into the shared LogView time range
        /// of the selections manager, one property per notification. Property names other than the
        /// three handled cases are ignored.
        /// </summary>
        private void OnTimeRangeChanged(object sender, PropertyChangedEventArgs e)
        {
            // The double negation amounts to returning unless the sender is a
            // TimeRangeSelectorViewModel.
            if (!(sender as TimeRangeSelectorViewModel != null)) return;

            switch (e.PropertyName)
            {
                case "RangeEnum":
                    {
                        // it is important to set the TimeRangeEnum last, because a binding updates with RangeStart and RangeEnd

                        CurrentSelectionsManager.TimeRanges[CurrentSelectionsContextsEnum.LogView].RangeEnum = TimeRangeSelectorViewModel.RangeEnum;
                        break;
                    }
                    case "RangeStart":
                    {
                        // Start and end are forwarded as they are, with no check that the start
                        // comes before the end.
                        CurrentSelectionsManager.TimeRanges[CurrentSelectionsContextsEnum.LogView].RangeStart = TimeRangeSelectorViewModel.RangeStart;
                        break;
                    }
                    case "RangeEnd":
                    {
                        CurrentSelectionsManager.TimeRanges[CurrentSelectionsContextsEnum.LogView].RangeEnd = TimeRangeSelectorViewModel.RangeEnd;
                        break;
                    }
            }
        }

        #endregion

        #region ExportCommand

        /// <summary>
        /// Gets the command object for Export
        /// </summary>
        public DelegateCommand ExportCommand { get; private set; }

        #endregion
        #endregion Bindable Properties

        #region Constructor

        /// <summary>
        /// Public Constructor
        /// </summary>
        [ImportingConstructor]
        public LogViewerViewModel(ILoggerFacade logger, IEventAggregator eventAggregator, ICurrentSelectionsManager currentSelectionsManager)
        {
            // All three dependencies are required; a null one fails here before any state is
            // built.
            if (logger == null) throw new ArgumentNullException("logger");
            if (eventAggregator == null) throw new ArgumentNullException("eventAggregator");
            if (currentSelectionsManager == null) throw new ArgumentNullException("currentSelectionsManager");

            _logger = logger;
            EventAggregator = eventAggregator;
            CurrentSelectionsManager = currentSelectionsManager;

            // Setup CollectionViewSources and bind to site

            EventLogViewSource = new CollectionViewSource();
            SensorDiagnosticsViewSource = new CollectionViewSource();
            EventTypesFilterViewSource = new CollectionViewSource();
            AlarmLogViewSource = new CollectionViewSource();
            SampleLogViewSource = new CollectionViewSource();

            // Both flags start true: the event filter is live, and writes to the master checkbox
            // count as user clicks until UpdateEventTypesFilterTriState clears the flag.
            IsFilterAppliedToEventLog = true;
            IsEventTypesFilterTriStateUpdatedByUser = true;

            // Site-only mode. Its selection is set from OnCurrentSiteChanged rather than read back
            // by this view model.
            SiteSelViewModel = new SiteChannelSelectorViewModel()
                                   {
                                       Mode = SiteSelectorMode.Site
                                   };


            // Setup commands
            ExportCommand = new DelegateCommand(ExportData, CanExecuteExportCommand); 

            // Setup the Time Range View Model
            TimeRangeSelectorViewModel = new TimeRangeSelectorViewModel();
            // Initialization runs before the handler is attached, so any notifications it raises
            // are not copied back into the selections manager.
            TimeRangeSelectorViewModel.Initialize(CurrentSelectionsManager, CurrentSelectionsContextsEnum.LogView);
            TimeRangeSelectorViewModel.PropertyChanged += OnTimeRangeChanged;

         

            // subscribe to current selection changes

            EventAggregator
                .GetEvent<CurrentSelectionChangedEvent>()
                .Subscribe(OnCurrentSelectionChanged);

            // Loads the site that is already selected, so the grids, counts and range bounds are
            // filled before the first selection change arrives.
            OnCurrentSiteChanged();
        }

        #endregion

        #region Private Methods to react to Updated Properties of Models

        /// <summary>
        /// Only the diagnostics tab needs work on a tab switch. If nothing is selected yet, the
        /// grid's current item becomes the selection so a diagnostics view appears at once. Every
        /// switch re-queries Export, since each log type has its own enabling rule.
        /// </summary>
        private void OnCurrentLogTypePropertyChanged()
        {
            switch (CurrentLogType)
            {
                case LogTypeEnum.Events:
                    break;
                case LogTypeEnum.SensorDiagnostics:
                  if (SelectedSensorDiagnostic == null &&
                    SensorDiagnosticsViewSource.View != null &&
                    SensorDiagnosticsViewSource.View.CurrentItem != null)
                    SelectedSensorDiagnostic = SensorDiagnosticsViewSource.View.CurrentItem as SensorDiagnosticRecord;
                  break;
                case LogTypeEnum.Alarms:
                    break;
                case LogTypeEnum.Samples:
                    break;
                default:
                    break;
            }

            ExportCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Private Methods to react to OnCurrentSelectionChanged

        /// <summary>
        /// Updates the local copies of the TimeRange based on which node was clicked in the shell
        /// </summary>
        /// <param name="payload"></param>
        private void OnCurrentSelectionChanged(CurrentSelectionChangedPayload payload)
        {
            // Each range case checks that the payload has the expected generic type and that its
            // context is LogView; selections for other contexts are ignored, as are selection
            // kinds not listed here.
            switch (payload.Selection)
            {
                case CurrentSelectionsEnum.TimeRangeEnum:
                    {
                        // A payload whose runtime type does not match its Selection kind throws
                        // rather than being skipped.
                        var changePayload = payload as CurrentSelectionChangedPayload<TimeRangeEnum, CurrentSelectionsContextsEnum>;
                        if (changePayload == null)
                        {
                            throw new ArgumentException("Invalid payload");
                        }

                        if (changePayload.Argument == Context)
                        {
                            // Only RangeEnum changes here. The filters are reapplied on the
                            // RangeStart and RangeEnd notifications, not on this one.
                            TimeRangeSelectorViewModel.RangeEnum = changePayload.NewValue;
                        }
                        break;
                    }

                case CurrentSelectionsEnum.RangeStart:
                    {
                        var changePayload = payload as CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum>;
                        if (changePayload == null)
                        {
                            throw new ArgumentException("Invalid payload");
                        }

                        if (changePayload.Argument == Context)
                        {
                            // Each bound change refilters all four logs at once. A start change
                            // followed by an end change therefore filters twice, the first time
                            // with the new start and the old end.
                            TimeRangeSelectorViewModel.RangeStart = changePayload.NewValue.HasValue ? changePayload.NewValue.Value : DateTime.Now.DayContaining().Item1; //just set it to today's start of day
                            OnRangeChanged();
                        }
                        break;
                    }
                case CurrentSelectionsEnum.RangeEnd:
                    {
                        var changePayload = payload as CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum>;
                        if (changePayload == null)
                        {
                            throw new ArgumentException("Invalid payload");
                        }

                        if (changePayload.Argument == Context)
                        {
                            TimeRangeSelectorViewModel.RangeEnd = changePayload.NewValue.HasValue ? changePayload.NewValue.Value : DateTime.Now.DayContaining().Item2; //just set it to today's end of day
                            OnRangeChanged();
                        }
                        break;
                    }
                case CurrentSelectionsEnum.Site:
                    // A site change rebinds every source rather than only refiltering.
                    OnCurrentSiteChanged();
                    break;
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Updates the Source of the CollectionViewSources to be the collections inside the CurrentSite
        /// </summary>
        private void OnCurrentSiteChanged()
        {
            // Passes the manager's site, which may be null, on to the site selector control.
            SiteSelViewModel.SetSelectedSite(CurrentSelectionsManager.Site);

            if (CurrentSelectionsManager.Site == null)
            {
                // When switching to null, set sources to null
                EventLogViewSource.Source = null;
                SensorDiagnosticsViewSource.Source = null;
                AlarmLogViewSource.Source = null;
                SampleLogViewSource.Source = null;
            }
            else
            {
                // When switching to a new site, set sources to that site
                EventLogViewSource.Source = CurrentSelectionsManager.Site.EventLogData;
                SensorDiagnosticsViewSource.Source = CurrentSelectionsManager.Site.SensorDiagnosticData;
                AlarmLogViewSource.Source = CurrentSelectionsManager.Site.AlarmLogData;
                SampleLogViewSource.Source = CurrentSelectionsManager.Site.SampleLogData;
            }

            // Setup data as needed and update counts

            BuildEventTypesFilter();
            ApplyFilterToEventLog();
            ApplyFilterToSensorDiagnostics();
            ApplyFilterToAlarmLog();
            ApplyFilterToSampleLog();
            UpdateSampleHistoryLogStatistics();

            if (CurrentSelectionsManager.Site != null)
            {
                // Range bounds are only updated when a site exists; with no site, the selector
                // keeps its previous Earliest and Latest.
                TimeRangeSelectorViewModel.Earliest = CurrentSelectionsManager.Site.GetEarliest(CurrentSelectionsContextsEnum.LogView);
                TimeRangeSelectorViewModel.Latest = CurrentSelectionsManager.Site.GetLatest(CurrentSelectionsContextsEnum.LogView);
            }

            // A null property name tells WPF bindings that every property may have changed, which
            // refreshes all counts and the selected view in one pass.
            OnPropertyChanged(null);
            ExportCommand.RaiseCanExecuteChanged();
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Update the event filter upon update of a PropertyChanged event of the EventType model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEventTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only check-state changes refilter. EventCount changes made by a recount are ignored
            // here, which keeps a recount from setting off another filter pass.
            if (e.PropertyName == "IsEventTypeInEventLogView")
            {
                ApplyFilterToEventLog();
            }
        }

        /// <summary>
        /// Logs activation and deactivation at debug level. The finally block refreshes all
        /// bindings even when logging throws ArgumentNullException, which is logged instead.
        /// </summary>
        protected override void OnIsActiveChanged(EventArgs e)
        {
            try
            {
                _logger.Log(IsActive
                                ? "LogViewerViewModel activated"
                                : "LogViewerViewModel deactivated", Category.Debug, Priority.None);
            }
            catch (ArgumentNullException ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
            }
            finally
            {
                OnPropertyChanged(null);
            }
        }

        //------------------------------------------------------------------------------
        private void OnRangeChanged()
        {
            // Reassigning each View.Filter makes the collection view run the filter again over all
            // its items with the new range; event counts, sample statistics and Export's state are
            // then brought up to date.
            ApplyFilterToEventLog();
            ApplyFilterToSensorDiagnostics();
            ApplyFilterToAlarmLog();
            ApplyFilterToSampleLog();
            UpdateSampleHistoryLogStatistics();

            ExportCommand.RaiseCanExecuteChanged();
        }

        #endregion

        //------------------------------------------------------------------------------
        private static IList<ExportField> BuildEventExportFields()
        {
            // Columns for the event export, in file order; each PropertyNames entry names the
            // record property read for that column.
            List<ExportField> exportFields = new List<ExportField>();
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_EventsGrid_Time, PropertyNames = new List<string> { "RecordTime" } });
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_EventsGrid_Event, PropertyNames = new List<string> { "EventTypeText" } });
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_EventsGrid_Data1, PropertyNames = new List<string> { "EventData1" } });
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_EventsGrid_Data2, PropertyNames = new List<string> { "EventData2" } });
            return exportFields;
        }

        //------------------------------------------------------------------------------
        private static IList<ExportField> BuildAlarmExportFields()
        {
            var exportFields = new List<ExportField>();
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_AlarmsGrid_Time, PropertyNames = new List<string> { "RecordTime" } });
            // The source column combines two properties through a multi-value converter. The type
            // column uses the ".this" name with a single-value converter, and the data column
            // joins the value and the unit ids through MeasurementAndUnitToStringConverter.
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_AlarmsGrid_AlarmSource, PropertyNames = new List<string> { "AlarmAssociation", "AlarmSource" }, MultiValueConverter = new AlarmAssociationToStringConverter() });
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_AlarmsGrid_AlarmType, PropertyNames = new List<string> { ".this" }, ValueConverter = new AlarmTriggerTypeToStringConverter() });
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_AlarmsGrid_State, PropertyNames = new List<string> { "AlarmState" }, ValueConverter = new AlarmStateTypeToStringConverter() });
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_AlarmsGrid_Data, PropertyNames = new List<string> { "MeasurementValue", "BaseUnitId", "UserUnitId" }, MultiValueConverter = new MeasurementAndUnitToStringConverter() });
            return exportFields;
        }

        //------------------------------------------------------------------------------
        private static IList<ExportField> BuildSampleExportFields()
        {
            // Six sample columns, none with a converter.
            List<ExportField> exportFields = new List<ExportField>();
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_Time, PropertyNames = new List<string> { "RecordTime" } });
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_Event, PropertyNames = new List<string> { "SampleTypeText" } });
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_SampleNumber, PropertyNames = new List<string> { "SampleNumber" } });
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_BottleNumber, PropertyNames = new List<string> { "BottleNumber" } });
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_VolumeMilliLiters, PropertyNames = new List<string> { "VolumeMl" } });
            exportFields.Add(new ExportField() { Description = Properties.Resources.FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_CustomProgramName, PropertyNames = new List<string> { "CustomProgramName" } });
            return exportFields;
        }

        #region Methods for Event Log data grid

        //------------------------------------------------------------------------------
        /// <summary>
        /// Filter Event records based on the Event Types filter and the selected time range
        /// </summary>
        private void ApplyFilterToEventLog()
        {
            // Returns while UpdateFilterStatusOfAllEvents is changing every row, so that each row
            // change does not trigger a refilter of its own.
            if (!IsFilterAppliedToEventLog)
                return;

            // The view is null while the source is null, as when no site is selected, so there is
            // nothing to filter or count.
            if (EventLogViewSource.View == null)
            {
                return;
            }

            // Assigning the filter refreshes the view. The counts are updated afterwards so the
            // type list and the totals describe the new range.
            EventLogViewSource.View.Filter = EventLogFilter;
            UpdateEventTypesFilterCounts();
            UpdateEventLogTotalStatistics();
            ExportCommand.RaiseCanExecuteChanged();
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// The event filter used by the CollectionView
        /// </summary>
        /// <param name="eventRecord"></param>
        /// <returns></returns>
        /// <remarks>
        /// Uses a binary search on the Sorted EventType String list to see if record can be filtered.
        /// Don't call this on each refresh because the sort is expensive on large data sets.
        /// </remarks>
        private bool EventLogFilter(object eventRecord)
        {
            // Records outside the range are rejected first, and the check is inclusive at both
            // ends; a record stamped exactly at RangeEnd is kept.
            EventLogRecord eventLogEntry = (EventLogRecord)eventRecord;

            if (eventLogEntry.RecordTime < TimeRangeSelectorViewModel.RangeStart)
            {
                return false;
            }
            else if (eventLogEntry.RecordTime > TimeRangeSelectorViewModel.RangeEnd)
            {
                return false;
            }
            else
            {
                // The checked type names are sorted and then searched with BinarySearch, and both
                // steps use the default string comparer, so the search follows the sort order. For
                // example, with "Alarm" and "Power" checked, a "Power" record gives index 1 and is
                // kept, while "Reset" gives a negative result and is hidden. The list is rebuilt
                // for every record the view tests.
                int rslt = ((List<EventType>)this.EventTypesFilterViewSource.Source)
                    .Where(eventType => eventType.IsEventTypeInEventLogView)
                    .OrderBy(eventType => eventType.EventTypeText)
                    .Select(eventType => eventType.EventTypeText)
                    .ToList()  // force execution of Linq query
                    .BinarySearch(eventLogEntry.EventTypeText);

                return rslt >= 0;
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Sets the EventTypeFilterViewSource to a grouped linq query of all the events by Event Type
        /// </summary>
        private void BuildEventTypesFilter()
        {
            // With no site the source is null, so the type list becomes null and the totals drop
            // to zero. Otherwise there is one row per distinct EventTypeText, sorted by text, each
            // counting its events across the whole log before any range applies.
            ICollection<EventLogRecord> eventCollection = EventLogViewSource.Source as ICollection<EventLogRecord>;

            IList<EventType> EventTypeCollection = null;
            if (eventCollection != null)
            {
                EventTypeCollection = (from eventRecord in eventCollection
                                       group eventRecord by eventRecord.EventTypeText into eventType
                                       orderby eventType.Key
                                       select new EventType
                                       {
                                           // Each rebuild marks every type as checked, so earlier
                                           // choices are discarded when the site changes.
                                           EventTypeText = eventType.Key,
                                           EventCount = eventType.Count(),
                                           IsEventTypeInEventLogView = true
                                       }).ToList();

                foreach (EventType eventType in EventTypeCollection)
                {
                    // Subscribing here is how a check change on a row reaches
                    // ApplyFilterToEventLog.
                    eventType.PropertyChanged += OnEventTypePropertyChanged;
                }
            }

            EventTypesFilterViewSource.Source = EventTypeCollection;
            UpdateEventLogTotalStatistics();
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Updates the Event Type Filter counts to match the filtered event log
        /// </summary>
        private void UpdateEventTypesFilterCounts()
        {
            // Recounts each type over the in-range records only, leaving the check states alone.
            // It returns early when there is no list, the list is empty, or the source is not an
            // IList.
            var eventTypes = EventTypesFilterViewSource.Source as IList<EventType>;
            if (eventTypes == null ||
                eventTypes.Count == 0 ||
                this.EventLogViewSource == null ||
                !(this.EventLogViewSource.Source is System.Collections.IList))
            {
                return;
            }

            // compute the filter Type to count filter Linq query only once to create a dictionary of the
            // computed value.

            var computedEventTypeToCount = (from eventRecord in (EventLogViewSource.Source as System.Collections.IList)
                                            .Cast<EventLogRecord>()
                                            where eventRecord.RecordTime >= TimeRangeSelectorViewModel.RangeStart &&
                                                eventRecord.RecordTime <= TimeRangeSelectorViewModel.RangeEnd
                                            group eventRecord by eventRecord.EventTypeText
                                                into eventTypeGroup
                                            select new EventType()
                                            {
                                                EventTypeText = eventTypeGroup.Key,
                                                EventCount = eventTypeGroup.Count()
                                            }).ToDictionary(e => e.EventTypeText, e => e.EventCount);

            // Types with no in-range records get 0 rather than keeping their old count. For
            // example, if Alarm has 4 events and Power has 2 in the whole log but only Alarm
            // records fall in the range, Power becomes 0.
            foreach (var filterEventType in eventTypes)
            {
                int eventCount = 0;
                if (computedEventTypeToCount.Keys.Contains(filterEventType.EventTypeText))
                {
                    eventCount = computedEventTypeToCount[filterEventType.EventTypeText];
                }

                filterEventType.EventCount = eventCount;
            }
        }

        //------------------------------------------------------------------------------
        private void UpdateEventLogTotalStatistics()
        {
            // The totals come from the per-type counts, so they reflect whichever range the last
            // recount used. The tri-state is recomputed afterwards because the checks may have
            // changed.
            var eventTypes = (List<EventType>)this.EventTypesFilterViewSource.Source;
            if (eventTypes != null)
            {
                NumberOfEvents = eventTypes.Sum(o => o.EventCount);
                NumberOfFilteredEvents = eventTypes.Where(o => o.IsEventTypeInEventLogView).Sum(o => o.EventCount);
            }
            else
            {
                NumberOfEvents = 0;
                NumberOfFilteredEvents = 0;
            }

            UpdateEventTypesFilterTriState();
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Updates the tristate for the Event Types Filter to represent if all, none, or some (indeterminate state) of the
        /// filter event items are checked for display
        /// </summary>
        private void UpdateEventTypesFilterTriState()
        {
            // Clearing the flag makes the EventTypesFilterTriState setter store the value without
            // pushing it to the rows; the flag is set back once the change has been announced.
            IsEventTypesFilterTriStateUpdatedByUser = false;
            IList<EventType> eventTypes = EventTypesFilterViewSource.Source as IList<EventType>;

            if (eventTypes == null)
            {
                EventTypesFilterTriState = false;
            }
            else
            {
                // For example, with 5 types: none checked gives false, all 5 gives true, and 2
                // gives null. An empty list gives false because the zero check comes first.
                int checkedItems = eventTypes.Count(type => type.IsEventTypeInEventLogView);
                if (checkedItems == 0)
                {
                    EventTypesFilterTriState = false;
                }
                else if (checkedItems == eventTypes.Count)
                {
                    EventTypesFilterTriState = true;
                }
                else
                {
                    EventTypesFilterTriState = null;
                }
            }
            // Raised explicitly because the setter never notifies.
            OnPropertyChanged("EventTypesFilterTriState");
            IsEventTypesFilterTriStateUpdatedByUser = true;
        }

        //-------------------------------------------------------------------------------
        /// <summary>
        /// This method is called when the user clicks on the Event Types Filter master checkbox
        /// </summary>
        public void UpdateFilterStatusOfAllEvents()
        {
            // An indeterminate value cannot be applied to the rows, so it is ignored.
            if (!EventTypesFilterTriState.HasValue)
            {
                return;
            }

            if (this.EventTypesFilterViewSource == null || this.EventTypesFilterViewSource.Source == null)
            {
                return;
            }

            // The refilter is suspended while the loop sets every row; a single refilter follows
            // once all rows are set.
            IsFilterAppliedToEventLog = false;
            foreach (EventType eventType in (List<EventType>)this.EventTypesFilterViewSource.Source)
            {
                eventType.IsEventTypeInEventLogView = EventTypesFilterTriState.Value;
            }
            IsFilterAppliedToEventLog = true;

            // That single pass also recounts and recomputes the tri-state, which now matches the
            // value the user chose.
            this.ApplyFilterToEventLog();
        }
        #endregion

        #region Methods for SensorDiagnostics data grid

        //------------------------------------------------------------------------------
        /// <summary>
        /// Applies the filtering to the Sensor Diagnostics grid based on time range
        /// </summary>
        private void ApplyFilterToSensorDiagnostics()
        {
            // Diagnostics are filtered by range only; Export stays disabled for this log, so no
            // re-query follows.
            if (SensorDiagnosticsViewSource.View == null)
            {
                return;
            }
            SensorDiagnosticsViewSource.View.Filter = SensorDiagnosticsFilter;
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// A filter for sensor diagnostics, based on time range
        /// </summary>
        /// <param name="sensorDiagnosticRecord"></param>
        /// <returns></returns>
        private bool SensorDiagnosticsFilter(object sensorDiagnosticRecord)
        {
            // Inclusive range check with the same bounds as the other logs.
            SensorDiagnosticRecord logRecord = (SensorDiagnosticRecord)sensorDiagnosticRecord;
            if (logRecord.RecordTime < TimeRangeSelectorViewModel.RangeStart)
                return false;
            if (logRecord.RecordTime > TimeRangeSelectorViewModel.RangeEnd)
                return false;

            return true;
        }
        #endregion

        #region Methods for Alarm Log data grid

        //------------------------------------------------------------------------------
        /// <summary>
        /// Applies the AlarmLogs filter to the Alarm Log grid
        /// </summary>
        private void ApplyFilterToAlarmLog()
        {
            // Unlike the event log, alarms have no per-type filter and no counts to update.
            if (AlarmLogViewSource.View == null)
            {
                return;
            }
            this.AlarmLogViewSource.View.Filter = AlarmLogFilter;
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// A filter for alarm log records, based on time range
        /// </summary>
        /// <param name="alarmRecord"></param>
        /// <returns></returns>
        private bool AlarmLogFilter(object alarmRecord)
        {
            // Inclusive range check; a record at either bound is kept.
            AlarmLogRecord logRecord = (AlarmLogRecord)alarmRecord;
            if (logRecord.RecordTime < TimeRangeSelectorViewModel.RangeStart)
                return false;
            if (logRecord.RecordTime > TimeRangeSelectorViewModel.RangeEnd)
                return false;

            return true;
        }
        #endregion

        #region Methods for Sample Log data grid

        //----------------------------------------------------------------------
        /// <summary>
        /// Applies the SampleLog filter to the SampleLogView
        /// </summary>
        private void ApplyFilterToSampleLog()
        {
            // As with the other logs, a null view means no site, so there is nothing to filter.
            if (SampleLogViewSource.View == null)
                return;

            SampleLogViewSource.View.Filter = SampleLogFilter;
        }

        private bool SampleLogFilter(object sampleRecord)
        {
            // The same inclusive range test that UpdateSampleHistoryLogStatistics applies when it
            // counts.
            SampleLogRecord logRecord = (SampleLogRecord)sampleRecord;

            if (logRecord.RecordTime < TimeRangeSelectorViewModel.RangeStart)
            {
                return false;
            }
            else if (logRecord.RecordTime > TimeRangeSelectorViewModel.RangeEnd)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Updates the Sample Statistics based on the latest filter
        /// </summary>
        private void UpdateSampleHistoryLogStatistics()
        {
            // Counts in-range samples straight from the source list rather than from the filtered
            // view. The properties are reset to zero first, so with no site, or an empty list,
            // they stay at zero.
            int filteredSampleCount = 0;
            int sampleSuccessCount = 0;
            int sampleFailCount = 0;
            SampleCount = 0;
            NumberOfSuccessCount = 0;
            NumberOfFailureCount = 0;

            if (SampleLogViewSource != null && SampleLogViewSource.Source != null)
            {
                // The source is cast to List<SampleLogRecord>. The properties are reassigned on
                // each pass, so they end at the full totals; for example, 10 in-range records with
                // 7 successes and 2 failures give 10, 7 and 2, the last record being some other
                // sample type.
                foreach (SampleLogRecord item in (List<SampleLogRecord>)SampleLogViewSource.Source)
                {
                    //This acts as our filter.
                    if (item.RecordTime >= TimeRangeSelectorViewModel.RangeStart &&
                        item.RecordTime <= TimeRangeSelectorViewModel.RangeEnd)
                    { filteredSampleCount++; }

                    if (item.RecordTime >= TimeRangeSelectorViewModel.RangeStart &&
                        item.RecordTime <= TimeRangeSelectorViewModel.RangeEnd &&
                        item.SampleTypeId == (int)SampleTypeEnum.SampleSuccess)
                    { sampleSuccessCount++; }

                    if (item.RecordTime >= TimeRangeSelectorViewModel.RangeStart &&
                        item.RecordTime <= TimeRangeSelectorViewModel.RangeEnd &&
                        item.SampleTypeId == (int)SampleTypeEnum.SampleFail)
                    { sampleFailCount++; }

                    SampleCount = filteredSampleCount;
                    NumberOfSuccessCount = sampleSuccessCount;
                    NumberOfFailureCount = sampleFailCount;
                }
            }
        }
        #endregion

        #region Export methods
        /// <summary>
        /// Enabled only when the active log's filtered view has at least one row, which rules out a
        /// missing site and an empty range. Diagnostics never export, and an unknown log type
        /// throws.
        /// </summary>
        private bool CanExecuteExportCommand()
        {
            switch (CurrentLogType)
            {
                case LogTypeEnum.Events:
                    return EventLogViewSource != null
                        && EventLogViewSource.View != null
                        && !EventLogViewSource.View.IsEmpty;
                case LogTypeEnum.SensorDiagnostics:
                    //no export
                    return false;
                case LogTypeEnum.Alarms:
                    return AlarmLogViewSource != null
                        && AlarmLogViewSource.View != null
                        && !AlarmLogViewSource.View.IsEmpty;
                case LogTypeEnum.Samples:
                    return SampleLogViewSource != null
                        && SampleLogViewSource.View != null
                        && !SampleLogViewSource.View.IsEmpty;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Asks for a target file, then writes the active log with that log's column set, or does
        /// nothing if the dialog is cancelled.
        /// </summary>
        private void ExportData()
        {
            var selectedFeatureFile = string.Empty;
            // The dialog filter has two entries, TSV first and then CSV, built with the current UI
            // culture.
            var filter = string.Format(CultureInfo.CurrentUICulture, "{0}|*.tsv|{1}|*.csv", Properties.Resources.FSDataDesktop_ViewModels_Tsv_Label, Properties.Resources.FSDataDesktop_ViewModels_Csv_Label);
            var commonDialogService = ServiceLocator.Current.GetInstance<ICommonDialogService>();

            if (commonDialogService.ShowSaveFileDialog(
                Application.Current.MainWindow,
                Properties.Resources.FSDataDesktop_ViewModels_LogViewerViewModel_SaveFile_Title,
                filter,
                1, ".tsv", ref selectedFeatureFile))
            {
                var selectedFile = new System.IO.FileInfo(selectedFeatureFile);
                System.Collections.IEnumerable logViewSource;
                List<ExportField> exportFields;
                switch (CurrentLogType)
                {
                    case LogTypeEnum.Events:
                        logViewSource = EventLogViewSource.View;
                        exportFields = (List<ExportField>)BuildEventExportFields();
                        break;
                    case LogTypeEnum.Alarms:
                        logViewSource = AlarmLogViewSource.View;
                        exportFields = (List<ExportField>)BuildAlarmExportFields();
                        break;
                    case LogTypeEnum.Samples:
                        logViewSource = SampleLogViewSource.View;
                        exportFields = (List<ExportField>)BuildSampleExportFields();
                        break;
                    default:
                        // The diagnostics log has no column set, so it throws here;
                        // CanExecuteExportCommand keeps Export disabled on that tab.
                        throw new InvalidOperationException("ExportTypeOfInformation");
                }

                // The site id and location are passed to the exporter as its headers.
                var headers = new List<string>() { CurrentSelectionsManager.Site.SiteId, CurrentSelectionsManager.Site.Location };
                // The exporter is given the view rather than the raw source, so only rows passing
                // the current filters are written.
                var exporter = new SeparatedValueExporter(selectedFile, logViewSource, exportFields, string.Empty) { Headers = headers };
                exporter.Export();
            }
        }
        #endregion
    }
}
