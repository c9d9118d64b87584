/*
 * Drives the settings screen for one connected logger: it polls current status on a
 * DispatcherTimer, reads the logger's program through a chain of asynchronous completion
 * callbacks, checks and writes edited settings, loads and saves program files, and starts sensor
 * diagnostics and bubbler purges. Each user action sets CommandRunning, which disables the
 * commands, and pauses polling through SetCurrentStatusPollingState. Its completion or finally
 * block undoes both. The first timer tick after the view becomes visible queues the program read.
 * Later ticks read current status, which refreshes the logger descriptor, the diagnostic port list
 * and the diagnostic state of each port. Connection and programming-data changes arrive as weak
 * property-change events.
 */
namespace Garlavia.Melmedor.FS950.ViewModels
{
    using System;
    using TimeZone = Garlavia.Melmedor.FS950.TimeZone;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Garlavia.Melmedor.DataModel;
    using Garlavia.Melmedor.FS950.Communications;
    using Garlavia.Melmedor.FS950.Communications.Payloads;
    using Garlavia.Melmedor.FS950.Comparables;
    using Garlavia.Melmedor.FS950.Converters;
    using Garlavia.Melmedor.FS950.Dialogs;
    using Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs;
    using Garlavia.Melmedor.FS950.Events;
    using Garlavia.Melmedor.FS950.ExtensionMethods;
    using Garlavia.Melmedor.FS950.Programming;
    using Garlavia.Melmedor.FS950.Views;
    using Garlavia.Melmedor.Infrastructure;
    using Garlavia.Melmedor.Infrastructure.Communications;
    using Garlavia.Melmedor.Infrastructure.Drivers;
    using Garlavia.Melmedor.Infrastructure.Services;
    using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
    using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
    using Garlavia.Melmedor.Infrastructure.ValidationRules;
    using Garlavia.Melmedor.Infrastructure.ViewModels;
    using Garlavia.Melmedor.PrimaryDevice;
    using Infralution.Localization.Wpf;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Modbus.Garlavia.FS950;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.ExtensionMethods;
    using Modbus.Garlavia.FS950.FileLog;
    using Modbus.Garlavia.FS950.InstrumentDescriptor;
    using Modbus.Garlavia.FS950.MfgSettings;
    using Modbus.Garlavia.FS950.ProgramSettings;
    using IFS950Connection = Garlavia.Melmedor.FS950.Communications.IFS950Connection;
    using InstrumentDescriptor = Garlavia.Melmedor.FS950.Programming.InstrumentDescriptor;
    using ChannelType = Modbus.Garlavia.FS950.Enumerations.ChannelType;
    using ModemType = Modbus.Garlavia.FS950.Enumerations.ModemType;
    using SensorType = Modbus.Garlavia.FS950.Enumerations.SensorType;

    /// <summary>
    /// Exported with NonShared creation, so each import gets its own instance with its own timers,
    /// cached tab views, lock objects and diagnostic lists. Nothing here is shared between two
    /// screens except the services resolved from the container and the service locator.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FS950InstrumentViewModel : ViewModelBase
    {
        /// <summary>
        /// The quick interval is used until the first current-status read is issued, and
        /// OnGetCurrentStatus then switches the timer to the normal interval. IsViewVisible puts
        /// the quick interval back each time the view becomes visible again, so the first ticks
        /// after showing the view come 2 seconds apart instead of 5.
        /// </summary>
        private static readonly TimeSpan QuickPollingInterval = new TimeSpan(0, 0, 2);
        private static readonly TimeSpan NormalPollingInterval = new TimeSpan(0, 0, 5);

        /// <summary>
        /// The value 134 is used in two places: it is formatted as the contract name "134" when
        /// resolving the small diagnostic view, and it is stamped as InstrumentId on every
        /// SensorDiagnosticRecord built by HandleDiagnosticRecord.
        /// </summary>
        private const short InstrumentIdFL1500 = 134;

        /// <summary>
        /// The fixed en-US culture is passed to ToXml when a diagnostic record is serialized, so
        /// the stored record data does not depend on the culture the user interface runs in.
        /// </summary>
        private readonly IFormatProvider _enUSCulture;
        private readonly ILoggerFacade _logger;
        private readonly ICommonDialogService _commonDialog;
        private readonly IFS950DialogService _fs950Dialog;
        private readonly IApplicationSettings _applicationSettings;
        /// <summary>
        /// Becomes true once a program read from the logger completes, or when a file load is
        /// attempted. It goes back to false when the connection drops. While it is false and no
        /// read is queued, each timer tick starts a silent program read instead of a status read.
        /// </summary>
        public bool ProgrammingRead;
        /// <summary>
        /// Holds the program template delivered with the latest current-status reply.
        /// LogDiagnostics copies the per-port display times from it. It is cleared when the view
        /// becomes visible and after a successful write, and stays cleared until the next status
        /// reply fills it.
        /// </summary>
        private Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings _loggerProgramTemplate;
        /// <summary>
        /// Taken around ProgrammingData.Clear, LoadFromFile and SaveToFile, so these bulk
        /// operations on the programming data do not overlap each other when called from different
        /// paths.
        /// </summary>
        private readonly object _commandBusyLock = new object();
        /// <summary>
        /// Guards only the backing field of CommandRunning. The notifications and command refreshes
        /// in its setter run outside the lock.
        /// </summary>
        private readonly object _commandRunningLock = new object();
        /// <summary>
        /// Guards the in-flight flag for status reads, which the wait loop in
        /// SetCurrentStatusPollingState reads repeatedly.
        /// </summary>
        private readonly object _currentStatusRunningLock = new object();
        /// <summary>
        /// Mirrors the last request to SetCurrentStatusPollingState. It is true while polling is
        /// paused and decides whether that method waits for an in-flight status read.
        /// </summary>
        private bool _pollingDisabled;
        /// <summary>
        /// True for the whole of DoRestoreDefaults. While it is set, ReceiveWeakEvent clears the
        /// modified flags and the "settings changed" message that ProgrammingData.Clear would
        /// otherwise raise, so restored defaults do not count as unsaved edits.
        /// </summary>
        private bool _isResetTemplate;

        /// <summary>
        /// The two halves of the logger's security flag, taken from the descriptor read and
        /// refreshed on every status reply. DoWriteProgramToLogger refuses to write when the lower
        /// byte is 1 and the upper byte is 0. For example, a flag of 0x0001 splits into upper 0 and
        /// lower 1, which blocks the write. A flag of 0x0101 splits into upper 1 and lower 1, which
        /// lets the write go on.
        /// </summary>
        private byte upperByte;
        private byte lowerByte;
        
        /// <summary>
        /// Resolved once in the constructor by contract name. CurrentDiagnosticRecord pushes each
        /// new record into it, and SmallDiagnosticView exposes it to the view.
        /// </summary>
        private readonly ISensorDiagnosticsSmallView _smallDiagnosticView;

        /// <summary>
        /// The eight tab views are created on first access by their properties and then reused.
        /// Their fields stay null until the view first asks for a tab.
        /// </summary>
        private UserControl _programGeneralSettingsTab;
        private UserControl _programCommunicationsTab;
        private UserControl _programSensorsTab;
        private UserControl _programSamplerTab;
        private UserControl _programTotalizerTab;
        private UserControl _programAlarmsTab;
        private UserControl _programInputsTab;
        private UserControl _programOutputsTab;
        /// <summary>
        /// Empty when ProgrammingData reports nothing modified. Otherwise it holds the localized
        /// "settings modified" text. ReceiveWeakEvent recomputes it.
        /// </summary>
        private string _settingsChangedMessage;

        private bool _commandRunning;
        private bool _currentStatusRunning;
        private bool _isViewVisible;
        private SensorDiagnosticRecord _currentDiagnosticRecord;
        private string _statusText;

        private ComboItem _selectedDiagnosticPort;
        private ComboItem _selectedDiagnosticDuration;
        /// <summary>
        /// Counts the seconds elapsed while a diagnostic read or purge is waiting for the logger.
        /// StatusTimerIsEnabled resets it to zero, and SecondTimerTick adds one on each tick.
        /// </summary>
        private int _secondTimerValue;

        /// <summary>
        /// Holds one entry per logger port that supports diagnostics, kept in ascending port order
        /// by UpdateDiagnosticPortList. Combo bindings depend on the same item objects staying in
        /// the list across updates.
        /// </summary>
        private readonly ObservableCollection<ComboItem> _diagnosticPortList = new ObservableCollection<ComboItem>();
        /// <summary>
        /// Filled once by BuildDiagnosticDurationList with four fixed durations, in minutes.
        /// </summary>
        private readonly ObservableCollection<ComboItem> _diagnosticDurationList = new ObservableCollection<ComboItem>();
        
        /// <summary>
        /// A combo box entry. In the port list, Value1 is the port number (1 to 4) and Value2 is
        /// the sensor type as an int. In the duration list, Value1 is the duration in minutes and
        /// Value2 is 0. DisplayName is the text shown in the combo.
        /// </summary>
        public class ComboItem
        {
            public ComboItem(int value1, int value2, string displayName)
            {
                Value1 = value1;
                Value2 = value2;
                DisplayName = displayName;
            }

            // ReSharper disable UnusedAutoPropertyAccessor.Global
            public int Value1 { get; set; }
            public int Value2 { get; set; }
            public string DisplayName { get; set; }
        }

        #region Constructor, Dispose, etc.

        /// <summary>
        /// The order of the steps matters. _applicationSettings is assigned before
        /// ValidateApplicationSettings, which reads and may set ProgramSettingsFolder through it.
        /// EventAggregator is assigned last, and the LoggerInstrumentDescriptor setter publishes
        /// through it, so that setter must not run before the end of the constructor.
        /// BuildDiagnosticDurationList sets a selected duration, which creates
        /// LogDiagnosticsCommand and refreshes it.
        /// </summary>
        [ImportingConstructor]
        public FS950InstrumentViewModel(ILoggerFacade logger, ICommonDialogService commonDialog, IFS950DialogService fs950Dialog, IApplicationSettings applicationSettings)
        {
            _enUSCulture = CultureInfo.GetCultureInfo("en-US");
            _logger = logger;
            _logger.Log("Creating FS950InstrumentViewModel.", Category.Debug, Priority.None);
            _commonDialog = commonDialog;
            _fs950Dialog = fs950Dialog;
            _applicationSettings = applicationSettings;
            // Starts with no program read queued, so the first visible timer tick can queue one.
            _readProgramFromLoggerQueued = false;

            // Filling the duration list selects its first entry ("None", 0 minutes), so the
            // duration combo starts out with a selection.
            BuildDiagnosticDurationList();
            ValidateApplicationSettings();

            // Resolves the programming data by a named contract and the connection manager by
            // type. Both are cast to INotifyPropertyChanged further down, so they must implement
            // it.
            ProgrammingData = ServiceLocator.Current.GetInstance<IProgrammingData>("FS950ProgrammingDataInstallation");
            InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // Produces the contract name "134" from the constant, which selects the small
            // diagnostic view implementation registered under that name.
            string uiContractName = string.Format("{0}", InstrumentIdFL1500);
            _smallDiagnosticView = ServiceLocator.Current.GetInstance<ISensorDiagnosticsSmallView>(uiContractName);

            // Registers for every property name (the empty string) through the weak event manager.
            // The change sources then do not keep this view model alive, and the changes reach
            // ReceiveWeakEvent. Dispose removes both registrations.
            PropertyChangedEventManager.AddListener((INotifyPropertyChanged)InstrumentConnectionManager, this, string.Empty);
            PropertyChangedEventManager.AddListener((INotifyPropertyChanged)ProgrammingData, this, string.Empty);

            CurrentStatusData = new ObservableCollection<CurrentStatusDataRecord>();

            // A newly created DispatcherTimer is stopped. Status polling only begins when
            // IsViewVisible becomes true and enables the timer. SecondTimer starts only through
            // StatusTimerIsEnabled.
            CurrentStatusTimer = new DispatcherTimer { Interval = QuickPollingInterval };
            CurrentStatusTimer.Tick += OnGetCurrentStatus;
            SecondTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            SecondTimer.Tick += SecondTimerTick;

            EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        }

        /// <summary>
        /// Runs at most once, guarded by the Disposed flag of the base class. The weak listeners
        /// are removed only on an explicit dispose, not when called from a finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Disposed) return;
            if (disposing)
            {
                PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)InstrumentConnectionManager, this, string.Empty);
                PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)ProgrammingData, this, string.Empty);
            }
            base.Dispose(disposing);
        }

        #endregion
        
        /// <summary>
        /// Returns null if the resolved small view is not a UserControl, because the cast uses as.
        /// </summary>
        public UserControl SmallDiagnosticView
        {
            get
            {
                return _smallDiagnosticView as UserControl;
            }
        }

        /// <summary>
        /// Handles weak property-change events from the connection manager and the programming
        /// data. It returns true for either sender, even for property names it ignores, and false
        /// for any other sender or for event arguments that are not PropertyChangedEventArgs.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args= e as PropertyChangedEventArgs;
            if (args == null)
            {
                return false;
            }
            
            if (sender is IInstrumentConnectionManager)
            {
                switch (args.PropertyName)
                {
                    // A connection state change re-evaluates UiEnabled and InstrumentBusy and
                    // every command's CanExecute. The commands depend on connection state through
                    // the view as well as through CommandRunning.
                    case "ConnectState":
                        OnPropertyChanged("UiEnabled");
                        OnPropertyChanged("InstrumentBusy");
                        ((DelegateCommand)ReadFromLoggerCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)WriteToLoggerCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)LoadFromFileCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)SaveToFileCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)RestoreDefaultsCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)ReadSensorDiagnosticCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)LogDiagnosticsCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)ManualPurgeCommand).RaiseCanExecuteChanged();
                        // On a disconnect, the in-flight status flag is cleared so a
                        // paused-polling wait loop cannot keep waiting for a reply that will not
                        // come. ProgrammingRead is also reset, so after reconnecting the next
                        // visible tick reads the program again.
                        if (InstrumentConnectionManager.ConnectState == ConnectState.NotConnected)
                        {
                            CurrentStatusRunning = false;
                            ProgrammingRead = false;                  
                        }
                        break;
                }

                return true;
            }

            if (sender is IProgrammingData)
            {
                switch (args.PropertyName)
                {
                    // A null or empty property name means all properties changed, so the modified
                    // message is recomputed for those too. For example, after a bulk change with
                    // the modified flags set to NothingModified, the message becomes empty.
                    case null:
                    case "":
                    case "ProgramSettingsModifiedFlags":
                        SettingsChangedMessage = ProgrammingData.ProgramSettingsModifiedFlags == SettingsModifiedType.NothingModified ? string.Empty : Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsModifiedMessage;

                        // During restore defaults, the flags are cleared right away, and the
                        // message stays empty even if Clear marked the settings as modified.
                        if (_isResetTemplate)
                        {
                            SettingsChangedMessage = string.Empty;
                            ProgrammingData.ClearProgramSettingsModifiedFlags();
                        }
                        break;
                }
                return true;
            }
                

            return false;
        }

        #region Programming views

        /// <summary>
        /// The general settings and communications tab view models receive
        /// SetCurrentStatusPollingState as a callback, so they can pause and resume polling on
        /// their own. The other tabs get only the programming data. ReadSensorDiagnosticRecord and
        /// ManualPurgeRecord disable this tab and the sensors tab while they run.
        /// </summary>
        public UserControl ProgramGeneralSettingsTab
        {
            get
            {
                return _programGeneralSettingsTab ?? (_programGeneralSettingsTab = new ProgramGeneralSettingsView
                    {
                        DataContext = new ProgramGeneralSettingsViewModel(ProgrammingData, SetCurrentStatusPollingState)
                    });
            }
        }

        public UserControl ProgramCommunicationsTab
        {
            get
            {
                return _programCommunicationsTab ?? (_programCommunicationsTab = new ProgramCommunicationsView
                    {
                        DataContext = new ProgramCommunicationsViewModel(ProgrammingData, SetCurrentStatusPollingState)
                    });
            }
        }

        /// <summary>
        /// Reading this property also creates the sensors tab if needed.
        /// OnReadProgramTemplateComplete relies on this when it inspects the tab's DataContext
        /// after a program read.
        /// </summary>
        public UserControl ProgramSensorsTab
        {
            get
            {
                return _programSensorsTab ?? (_programSensorsTab = new ProgramSensorsView { DataContext = new ProgramSensorsViewModel(ProgrammingData)});
            }
        }

        public UserControl ProgramSamplerTab
        {
            get
            {
                return _programSamplerTab ?? (_programSamplerTab = new ProgramSamplerView { DataContext = new ProgramSamplerViewModel(ProgrammingData)});
            }
        }

        public UserControl ProgramTotalizerTab
        {
            get
            {
                return _programTotalizerTab ?? (_programTotalizerTab = new ProgramTotalizerView { DataContext = new ProgramTotalizerViewModel(ProgrammingData) });
            }
        }

        public UserControl ProgramAlarmsTab
        {
            get
            {
                return _programAlarmsTab ?? (_programAlarmsTab = new ProgramAlarmsView { DataContext = new ProgramAlarmsViewModel(ProgrammingData) });
            }
        }

        public UserControl ProgramInputsTab
        {
            get
            {
                return _programInputsTab ?? (_programInputsTab = new ProgramInputsView { DataContext = new ProgramInputsViewModel(ProgrammingData) });
            }
        }

        public UserControl ProgramOutputsTab
        {
            get
            {
                return _programOutputsTab ?? (_programOutputsTab = new ProgramOutputsView { DataContext = new ProgramOutputsViewModel(ProgrammingData) });
            }
        }

        #endregion

        /// <summary>
        /// Set once in the constructor from the service locator. Every tab view model and every
        /// command path works on this same instance.
        /// </summary>
        public IProgrammingData ProgrammingData { get; private set; }        
        public IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        public string SettingsChangedMessage
        {
            get
            {
                return _settingsChangedMessage;
            }

            // Equal values are ignored, so repeated recomputation in ReceiveWeakEvent raises no
            // extra notifications.
            set
            {
                if (_settingsChangedMessage == value)
                {
                    return;
                }

                _settingsChangedMessage = value;
                OnPropertyChanged("SettingsChangedMessage");
            }
        }

        /// <summary>
        /// True in every connection state except Connected, so a connection that is still being set
        /// up also counts as busy.
        /// </summary>
        public bool InstrumentBusy
        {
            get
            {
                return InstrumentConnectionManager.ConnectState != ConnectState.Connected;
            }
        }

        /// <summary>
        /// Every CommandRunning action checks this flag first and returns if it is set, so two
        /// actions cannot overlap. The setter re-queries CanExecute on each command whose enable
        /// state depends on the flag. ViewFullSensorDiagnosticCommand is left out because its
        /// CanExecute depends only on CurrentDiagnosticRecord.
        /// </summary>
        public bool CommandRunning
        {
            get
            {
                lock (_commandRunningLock)
                {
                    return _commandRunning;
                }
            }

            set
            {
                lock (_commandRunningLock)
                {
                    _commandRunning = value;
                }

                OnPropertyChanged("CommandRunning");
                ((DelegateCommand)ReadFromLoggerCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)WriteToLoggerCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)LoadFromFileCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)SaveToFileCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)RestoreDefaultsCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ReadSensorDiagnosticCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)LogDiagnosticsCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ManualPurgeCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Set by DoGetCurrentStatus before a status read is issued. It is cleared in the finally
        /// block of OnGetCurrentStatusComplete and when the connection drops.
        /// SetCurrentStatusPollingState spins while it is true.
        /// </summary>
        public bool CurrentStatusRunning
        {
            get
            {
                lock (_currentStatusRunningLock)
                {
                    return _currentStatusRunning;
                }
            }

            set
            {
                lock (_currentStatusRunningLock)
                {
                    _currentStatusRunning = value;
                }
            }
        }
        
        public bool IsViewVisible
        {
            get
            {
                return _isViewVisible;
            }

            // Equal values return early, so the timer is not reset by repeated assignments.
            set
            {
                if (_isViewVisible == value)
                {
                    return;
                }

                // When the view is becoming visible, the cached logger descriptor (published as
                // null) and the program template are dropped, and the quick interval is restored.
                // The next status reply then fills them with fresh values.
                if (_isViewVisible == false)
                {
                    LoggerInstrumentDescriptor = null;
                    _loggerProgramTemplate = null;
                    CurrentStatusTimer.Interval = QuickPollingInterval;
                }

                _isViewVisible = value;
                // The timer runs only while the view is visible. OnGetCurrentStatus also stops it
                // if a tick arrives after the view was hidden.
                CurrentStatusTimer.IsEnabled = _isViewVisible;               
                OnPropertyChanged("IsViewVisible");
            }
        }

        public bool UiEnabled
        {
            get
            {
                // Note: For unit testing and design-time it's OK to force UI enabled if not required.
                if (!ProgrammingData.ConnectionRequired) return true;       
                // For a normal logger connection, any state except NotConnected enables the UI, so
                // the UI is enabled while still connecting even though InstrumentBusy is still
                // true.
                return (InstrumentConnectionManager.ConnectState != ConnectState.NotConnected);
            }
        }

        public DispatcherTimer CurrentStatusTimer { get; set; }

        public ObservableCollection<CurrentStatusDataRecord> CurrentStatusData { get; set; }

        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get
            {
                return _currentDiagnosticRecord;
            }

            // The setter pushes the record into the small view, raises SmallDiagnosticView so
            // bindings refresh, and re-queries the full-view command. A null record disables that
            // command.
            set
            {
                _currentDiagnosticRecord = value;
                _smallDiagnosticView.SelectedDiagnosticRecord = _currentDiagnosticRecord;
                OnPropertyChanged("SmallDiagnosticView");
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        #region ApplicationSettings

        public string ProgramSettingsFolder
        {
            get
            {
                return _applicationSettings["ProgramSettingsFolder"];
            }

            // Values naming a directory that does not exist are ignored without an error. The
            // setter does not persist anything: DoLoadProgramFromFile, DoSaveProgramToFile and
            // ValidateApplicationSettings call SaveSettings themselves after changing the folder.
            set
            {
                if (!Directory.Exists(value))
                {
                    return;
                }
                _applicationSettings["ProgramSettingsFolder"] = value;                
                OnPropertyChanged("ProgramSettingsFolder");
            }
        }

        #endregion

        public string StatusText
        {
            get { return _statusText; }

            private set
            {
                if (_statusText == value)
                {
                    return;
                }
                _statusText = value;
                OnPropertyChanged("StatusText");
            }
        }

        #region Logger properties

        private InstrumentDescriptor _loggerInstrumentDescriptor;

        /// <summary>
        /// Gets or sets the logger instrument descriptor.  Publishes an event when set (may be null).
        /// </summary>
        private InstrumentDescriptor LoggerInstrumentDescriptor
        {
            get
            {
                return _loggerInstrumentDescriptor;
            }

            // Every assignment publishes LoggerInstrumentDescriptorUpdatedEvent with the
            // descriptor's Source, or with null when the descriptor is cleared. EventAggregator
            // must already be set.
            set
            {
                _loggerInstrumentDescriptor = value;
                EventAggregator.GetEvent<LoggerInstrumentDescriptorUpdatedEvent>().Publish(_loggerInstrumentDescriptor == null ? null : value.Source);
            }
        }

        /// <summary>
        /// Gets the logger SITE ID.
        /// </summary>
        public string LoggerSiteId
        {
            get
            {
                if (LoggerInstrumentDescriptor == null) return string.Empty;
                return LoggerInstrumentDescriptor.SiteId;
            }
        }

        /// <summary>
        /// Gets the logger model.
        /// </summary>
        public string LoggerModel
        {
            get
            {
                var unknown = string.Empty;
                if (LoggerInstrumentDescriptor == null)
                {
                    return unknown;
                }
                // Basic and Advanced each map to a fixed model string. Any other model type shows
                // the localized "unknown" text. A missing descriptor gives an empty string.
                switch (LoggerInstrumentDescriptor.ModelType)
                {
                    case ModelType.Basic:
                        unknown = string.Format("Garlavia {0}", "FL1502");
                        break;
                    case ModelType.Advanced:
                        unknown = string.Format("Garlavia {0}", "FL1504");
                        break;
                    default:
                        unknown = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ModelType_Unknown;
                        break;
                }
                return unknown;
            }
        }

        private DateTime? _loggerTime = null as DateTime?;

        /// <summary>
        /// Gets the logger date and time.
        /// </summary>
        public DateTime? LoggerTime
        {
            get { return _loggerTime; }

            private set
            {
                _loggerTime = value;
                OnPropertyChanged("LoggerTime");
            }
        }

        /// <summary>
        /// Holds the short standard-time text for the logger's time zone. It is set by
        /// OnGetCurrentStatusComplete only when the stripped text differs from the current value.
        /// </summary>
        private string _loggerStandardTime = null as string;

        /// <summary>
        /// Gets the logger standard time. This is labeled as "Time (x stands for timezone displayed)
        /// </summary>
        public string LoggerStandardTime
        {
            get
            {
                // Each read passes the stored text through TimeZone.RemoveBraces, wraps the result
                // in parentheses and writes it back to the field, so the value returned is the
                // wrapped form.
                if (!string.IsNullOrEmpty(_loggerStandardTime))
                {
                    _loggerStandardTime = TimeZone.RemoveBraces(_loggerStandardTime);
                    _loggerStandardTime = "(" + _loggerStandardTime + ")";
                }
                return _loggerStandardTime;
            }

            // Raises the normal notification and also the dedicated
            // LoggerStandardTimePropertyChanged event, with the same property name.
            private set
            {
                _loggerStandardTime = value;
                OnPropertyChanged("LoggerStandardTime");
                LoggerStandardTimePropertyChanged(this, new PropertyChangedEventArgs("LoggerStandardTime"));
            }

        }

        public event PropertyChangedEventHandler LoggerStandardTimePropertyChanged;

        private string _headerText = null as string;

        /// <summary>
        /// Gets the HeaderText is the Header of the FS950InstrumentView
        /// </summary>
        public string HeaderText
        {
            // When a standard time has been stored, the getter builds the header from it in
            // parentheses. Otherwise it returns whatever the header field last held.
            get
            {
                
                if (!string.IsNullOrEmpty(_loggerStandardTime))
                {
                    _headerText = "(" + _loggerStandardTime + ")";
                }
                return _headerText;
            }

            private set
            {
                _headerText = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_FS950InstrumentView_Time;
                OnPropertyChanged("HeaderText");
            }
        }

        /// <summary>
        /// Gets the logger power supply voltage.
        /// </summary>
        public float? LoggerPowerSupplyVoltage
        {
            get
            {
                // Returns null rather than 0 when no descriptor is known, so the view can show
                // nothing instead of a zero reading.
                if (LoggerInstrumentDescriptor == null) return null;
                return LoggerInstrumentDescriptor.PowerSupplyVoltage;
            }
        }

        /// <summary>
        /// Gets the logger serial number.
        /// </summary>
        public string LoggerSerialNumber
        {
            get
            {
                if (LoggerInstrumentDescriptor == null)
                {
                    return string.Empty;
                }
                return LoggerInstrumentDescriptor.SerialNumber;
            }
        }

        /// <summary>
        /// Gets the logger modem (type).
        /// </summary>
        public string LoggerModem
        {
            get
            {
                if (LoggerInstrumentDescriptor == null) return string.Empty;
                FS950.ExtensionMethods.ModemTypeExtensions.GetName(LoggerInstrumentDescriptor.ModemType);
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the sensor type for port 1.
        /// </summary>
        public string LoggerPort1Sensor
        {
            get
            {
                // Each port property maps its port through GetPortSensor, so the text is empty
                // until a descriptor has been received.
                return GetPortSensor(1);
            }
        }

        /// <summary>
        /// Gets the sensor type for port 2.
        /// </summary>
        public string LoggerPort2Sensor
        {
            get
            {
                return GetPortSensor(2);
            }
        }

        /// <summary>
        /// Gets the sensor type for port 3.
        /// </summary>
        public string LoggerPort3Sensor
        {
            get
            {
                return GetPortSensor(3);
            }
        }

        /// <summary>
        /// Gets the sensor type for port 4.
        /// </summary>
        public string LoggerPort4Sensor
        {
            get
            {
                return GetPortSensor(4);
            }
        }

        /// <summary>
        /// Gets the logger firmware version.
        /// </summary>
        public string LoggerFirmwareVersion
        {
            get
            {
                if (LoggerInstrumentDescriptor == null) return string.Empty;
                // Formatted with two decimals in the current culture. For example, a version of
                // 1.5 is shown as "1.50".
                return LoggerInstrumentDescriptor.AppFirmwareVersion.ToString("F2");
            }
        }

        /// <summary>
        /// Gets the logger bootload firmware version.
        /// </summary>
        public string LoggerBootVersion
        {
            get
            {
                if (LoggerInstrumentDescriptor == null) return string.Empty;
                return LoggerInstrumentDescriptor.BootFirmwareVersion.ToString("F2");
            }
        }

        /// <summary>
        /// Gets the percent of datalog used (approximate estimate).
        /// </summary>
        public float? LoggerDataLogUsedPercent
        {
            get
            {
                if (LoggerInstrumentDescriptor == null) return null;
                return LoggerInstrumentDescriptor.PercentDataLogUsed;
            }
        }

        #endregion

        #region Diagnostic port selection

        /// <summary>
        /// Gets the ports that can have diagnostics run on them on the logger.
        /// </summary>
        public ObservableCollection<ComboItem> DiagnosticPortList
        {
            get { return _diagnosticPortList; }
        }

        /// <summary>
        /// Gets or sets the port currently selected for diagnostics from the list of available ports on the logger.
        /// </summary>
        public ComboItem SelectedDiagnosticPort
        {
            get { return _selectedDiagnosticPort; }

            // Changing the port re-evaluates IsManualPurgeEnabled, which depends on the selected
            // item's sensor type, and the read-diagnostic command, which needs a selection.
            set
            {
                _selectedDiagnosticPort = value;
                OnPropertyChanged("SelectedDiagnosticPort");
                OnPropertyChanged("IsManualPurgeEnabled");
                ((DelegateCommand)ReadSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the durations that diagnostics can be logged for on the logger.
        /// </summary>
        public ObservableCollection<ComboItem> DiagnosticDurationList
        {
            get { return _diagnosticDurationList; }
        }

        /// <summary>
        /// Gets or sets the selected diagnostics duration value.
        /// </summary>
        public ComboItem SelectedDiagnosticDuration
        {
            get { return _selectedDiagnosticDuration; }

            set
            {
                _selectedDiagnosticDuration = value;
                OnPropertyChanged("SelectedDiagnosticDuration");
                ((DelegateCommand)LogDiagnosticsCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the timer to check the time during diagnostics.
        /// </summary>
        private DispatcherTimer SecondTimer { get; set; }

        /// <summary>
        /// Returns null while the counter is 0, so nothing is shown before the first tick. After
        /// three ticks it returns 3.
        /// </summary>
        public int? SecondTimerValue
        {
            get
            {
                if (_secondTimerValue >= 1)
                {
                    return _secondTimerValue;
                }
                return null;
            }
        }

        /// <summary>
        /// Write-only. Assigning the state the timer already has does nothing, and the counter
        /// keeps its value. Only a real start or stop resets the counter to 0 and notifies the
        /// view.
        /// </summary>
        protected bool StatusTimerIsEnabled
        {
            set
            {
                if (SecondTimer.IsEnabled == value)
                {
                    return;
                }

                // Reset timer.
                _secondTimerValue = 0;
                SecondTimer.IsEnabled = value;
                OnPropertyChanged("SecondTimerValue");
            }
        }

        /// <summary>
        /// Runs once a second while a diagnostic read or purge is waiting, and pushes the new count
        /// to the view.
        /// </summary>
        private void SecondTimerTick(object sender, EventArgs e)
        {
            _secondTimerValue++;
            OnPropertyChanged("SecondTimerValue");
        }

        #endregion

        public IEventAggregator EventAggregator { get; private set; }

        #region Command properties

        private ICommand _readFromLoggerCommand;

        /// <summary>
        /// Gets the read from logger command.
        /// </summary>
        public ICommand ReadFromLoggerCommand
        {
            get
            {
                return _readFromLoggerCommand ?? (_readFromLoggerCommand =
                    new DelegateCommand(OnReadFromLogger, ReadFromLoggerEnabled));
            }
        }

        /// <summary>
        /// A read started by the user shows an error box if the final step fails. The
        /// timer-triggered read in OnGetCurrentStatus passes false and stays silent.
        /// </summary>
        private void OnReadFromLogger()
        {
            DoReadProgramFromLogger(true);
        }

        private bool ReadFromLoggerEnabled()
        {
            return !CommandRunning;
        }

        private ICommand _loadFromFileCommand;

        /// <summary>
        /// Gets the load from file command.
        /// </summary>
        public ICommand LoadFromFileCommand
        {
            get
            {
                return _loadFromFileCommand ?? (_loadFromFileCommand =
                    new DelegateCommand(OnLoadFromFile, LoadFromFileEnabled));
            }
        }

        private void OnLoadFromFile()
        {
            DoLoadProgramFromFile();
        }

        private bool LoadFromFileEnabled()
        {
            return !CommandRunning;
        }

        private ICommand _saveToFileCommand;

        /// <summary>
        /// Gets the save to file command.
        /// </summary>
        public ICommand SaveToFileCommand
        {
            get
            {
                return _saveToFileCommand ?? (_saveToFileCommand =
                    new DelegateCommand(OnSaveToFile, SaveToFileEnabled));
            }
        }

        private void OnSaveToFile()
        {
            DoSaveProgramToFile();
        }

        private bool SaveToFileEnabled()
        {
            return !CommandRunning;
        }

        private ICommand _writeToLoggerCommand;

        /// <summary>
        /// Gets the write to logger command.
        /// </summary>
        public ICommand WriteToLoggerCommand
        {
            get
            {
                return _writeToLoggerCommand ?? (_writeToLoggerCommand =
                    new DelegateCommand(OnWriteToLogger, WriteToLoggerEnabled));
            }
        }

        private void OnWriteToLogger()
        {
            DoWriteProgramToLogger();
        }

        /// <summary>
        /// Writing also needs a logger descriptor. A status reply sets the descriptor, and a
        /// successful write or a newly visible view clears it, so the command stays disabled until
        /// the next poll.
        /// </summary>
        private bool WriteToLoggerEnabled()
        {
            return !CommandRunning && LoggerInstrumentDescriptor != null;
        }

        private ICommand _restoreDefaultsCommand;

        /// <summary>
        /// Gets the restore defaults command.
        /// </summary>
        public ICommand RestoreDefaultsCommand
        {
            get
            {
                return _restoreDefaultsCommand ?? (_restoreDefaultsCommand =
                    new DelegateCommand(OnRestoreDefaults, RestoreDefaultsEnabled));
            }
        }

        private void OnRestoreDefaults()
        {
            DoRestoreDefaults();
        }

        private bool RestoreDefaultsEnabled()
        {
            return !CommandRunning;
        }

        private ICommand _readSensorDiagnosticCommand;

        /// <summary>
        /// Gets the issue read sensor diagnostic command.
        /// </summary>
        public ICommand ReadSensorDiagnosticCommand
        {
            get
            {
                return _readSensorDiagnosticCommand ?? (_readSensorDiagnosticCommand =
                    new DelegateCommand(ReadSensorDiagnosticExecute, ReadSensorDiagnosticEnabled));
            }
        }

        /// <summary>
        /// SelectedDiagnosticPort is non-null here because the CanExecute check requires it. Value1
        /// becomes the port byte, and the sensor type from Value2 is only written to the debug log.
        /// </summary>
        private void ReadSensorDiagnosticExecute()
        {
            var sourceId = (byte)SelectedDiagnosticPort.Value1;
            var sensorType = (SensorType)SelectedDiagnosticPort.Value2;
            _logger.Log(string.Format("FS950InstrumentViewModel.ReadSensorDiagnosticCommand(), portNumber={0}, sensor={1}.", sourceId, sensorType), Category.Debug, Priority.None);
            ReadSensorDiagnosticRecord(sourceId);
        }

        private bool ReadSensorDiagnosticEnabled()
        {
            return !CommandRunning && SelectedDiagnosticPort != null;
        }

        private ICommand _logDiagnosticsCommand;

        /// <summary>
        /// Gets the issue log sensor diagnostics command.
        /// </summary>
        public ICommand LogDiagnosticsCommand
        {
            get
            {
                return _logDiagnosticsCommand ?? (_logDiagnosticsCommand =
                    new DelegateCommand(LogDiagnosticsExecute, LogDiagnosticsEnabled));
            }
        }

        /// <summary>
        /// Passes the selected duration in minutes. For example, the "1 Day" entry passes 1440. The
        /// "None" entry passes 0, which still goes through the confirmation and the start request.
        /// </summary>
        private void LogDiagnosticsExecute()
        {
            StartSensorDiagnostics(SelectedDiagnosticDuration.Value1);
        }

        private bool LogDiagnosticsEnabled()
        {
            return !CommandRunning && SelectedDiagnosticDuration != null;
        }

        private ICommand _viewFullSensorDiagnosticCommand;

        /// <summary>
        /// Gets the issue view full sensor diagnostic command.
        /// </summary>
        public ICommand ViewFullSensorDiagnosticCommand
        {
            get
            {
                return _viewFullSensorDiagnosticCommand ?? (_viewFullSensorDiagnosticCommand =
                    new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled));
            }
        }

        /// <summary>
        /// Opens the full diagnostic dialog over the main window with the record currently shown in
        /// the small view.
        /// </summary>
        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("FS950InstrumentViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
            _fs950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return CurrentDiagnosticRecord != null;
        }

        private ICommand _manualPurgeCommand;

        /// <summary>
        /// Gets the manual purge command.
        /// </summary>
        public ICommand ManualPurgeCommand
        {
            get
            {
                return _manualPurgeCommand ?? (_manualPurgeCommand =
                    new DelegateCommand(ManualPurgeExecute, ManualPurgeExecuteEnabled));
            }
        }

        /// <summary>
        /// Takes the port number from the selected diagnostic port and passes it to
        /// ManualPurgeRecord, which rejects ports outside 1 to 4 and does nothing while another
        /// command is running.
        /// </summary>
        private void ManualPurgeExecute()
        {
            var sourceId = (byte) SelectedDiagnosticPort.Value1;
            var sensorType = (SensorType)SelectedDiagnosticPort.Value2;
            _logger.Log(string.Format("FS950InstrumentViewModel.ManualPurgeCommand(), portNumber={0}, sensor={1}.", sourceId, sensorType), Category.Debug, Priority.None);
            ManualPurgeRecord(sourceId);
        }

        private bool ManualPurgeExecuteEnabled()
        {
            return !CommandRunning;
        }

        /// <summary>
        /// Starts a bubbler purge on ports 1 to 4. Once the request is sent,
        /// OnManualPurgeRecordComplete shows the result and restores the tabs, polling and command
        /// state; the catch restores them when the request could not be sent.
        /// </summary>
        private void ManualPurgeRecord(byte portNumber)
        {
            var message = String.Empty;
            try
            {
                // The port must be between 1 and 4 and no other command may be running. For
                // example, port 0 returns without any dialog or state change.
                if (portNumber < 1 || portNumber > 4 || CommandRunning)
                {
                    return;
                }

                // The two tabs are disabled and CommandRunning is set before polling is paused, so
                // no new command can start while SetCurrentStatusPollingState waits for an
                // in-flight status read to finish.
                ProgramGeneralSettingsTab.IsEnabled = false;
                ProgramSensorsTab.IsEnabled = false;
                CommandRunning = true;
                SetCurrentStatusPollingState(false);
                CurrentDiagnosticRecord = null;
                StatusText = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsWaitingForStatusStatus;
                // Starts the seconds counter from 0 so the view can show how long the purge has
                // been waiting.
                StatusTimerIsEnabled = true;

                StatusText = Garlavia.Melmedor.Infrastructure.Properties.Resources.ViewModels_FS950InstrumentViewModel_Purgeisinprogress_Pleasewait;

                var instrumentConnection = (IFS950Connection)InstrumentConnectionManager.Instrument;
                // The completion callback receives the result later. Only the catch block below
                // restores the UI here, and it handles only a purge request that could not be
                // sent.
                var operationStatus = new CompletionStatus<ReadSensorDiagnosticPayload>(OnManualPurgeRecordComplete);

                instrumentConnection.BubblerManualPurge(portNumber, operationStatus, out message);
                return;
            }
            catch (Exception e)
            {
                // A failed send restores what the method changed: both tabs, the seconds counter,
                // the status text, polling and CommandRunning. It also shows an error box naming
                // the port.
                message = e.ToString();
                if (string.IsNullOrEmpty(message))
                {
                    return;
                }
                _logger.Log(message, Category.Exception, Priority.High);
                message = string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ReadDiagnosticFailed_Message, portNumber);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, message,
                                             Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Error_BL900PurgeCaption, MessageBoxImage.Hand);
                ProgramGeneralSettingsTab.IsEnabled = true;
                ProgramSensorsTab.IsEnabled = true;
                StatusTimerIsEnabled = false;
                StatusText = string.Empty;
                SetCurrentStatusPollingState(true);
                CommandRunning = false;
            }
        }

        /// <summary>
        /// Completion for the purge. An exception in the payload produces the failure box and
        /// status text; otherwise the success box is shown. The tabs, polling and command state
        /// are always restored.
        /// </summary>
        private void OnManualPurgeRecordComplete(ReadSensorDiagnosticPayload payload)
        {
            _logger.Log("FS950InstrumentViewModel: OnManualPurgeRecordComplete", Category.Info, Priority.None);

            var message = string.Empty;
            try
            {
                // A non-empty message is what sends the finally block to the failure branch. A
                // payload without an exception leaves the message empty, which counts as success.
                if (payload.Exception != null)
                {
                    message = payload.Exception.ToString();
                    _logger.Log(message, Category.Exception, Priority.High);
                    // Raising a change for all properties refreshes every binding after the
                    // failure.
                    OnPropertyChanged(null);
                    return;
                }
            }
            catch (Exception exception)
            {
                message = exception.ToString();
                _logger.Log(message, Category.Exception, Priority.High);
                throw new InvalidOperationException(string.Format("Could not handle Manual purge record for the sensor on port {0}.", payload.InstrumentType));
            }
            finally
            {
                
                // The finally block runs on success and on failure. It shows the matching box,
                // then re-enables the tabs, resumes polling, clears CommandRunning, stops the
                // seconds counter and clears any override cursor.
                if (message != String.Empty)
                {
                    message = string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ReadDiagnosticFailed_Message, payload.InstrumentType);
                    message = Garlavia.Melmedor.Infrastructure.Properties.Resources.ViewModels_FS950InstrumentViewModel_CouldnotdotheManualPurge;
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, message,
                                                 Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ReadDiagnostic_Title, MessageBoxImage.Hand);
                    
                    StatusText = message;
                }
                else
                {
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_BL900PurgeSuccessful,
                                                 Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Error_BL900PurgeCaption, MessageBoxImage.Asterisk);
                    StatusText = string.Empty;
                }

                ProgramGeneralSettingsTab.IsEnabled = true;
                ProgramSensorsTab.IsEnabled = true;
                SetCurrentStatusPollingState(true);
                CommandRunning = false;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// True only when the selected port's stored sensor type equals SensorType.BL900. With no
        /// selection, or with any other sensor on the selected port, it is false.
        /// </summary>
        public bool IsManualPurgeEnabled
        {
            get
            {
                if (SelectedDiagnosticPort != null && SelectedDiagnosticPort.Value2 == (int) SensorType.BL900)
                {
                    return true;
                }

                else
                {
                
                return false;
                
                }
            }
        }

        #endregion

        #region Command helper methods

        /// <summary>
        /// Pausing or resuming polling sets the timer state directly. When pausing, the method
        /// blocks until an in-flight status read has finished, so a command does not share the
        /// connection with a pending status reply.
        /// </summary>
        private void SetCurrentStatusPollingState(bool isPollingActive)
        {
            _pollingDisabled = !isPollingActive;
            CurrentStatusTimer.IsEnabled = isPollingActive;

            // This empty delegate is queued at Background priority. Dispatcher.Invoke returns only
            // after the dispatcher has processed higher-priority work, which lets the status
            // completion run on this same UI thread.
            EmptyDelegate empty = delegate
            { };

            if (_pollingDisabled)
            {
                // The loop ends when OnGetCurrentStatusComplete, or a disconnect event, clears
                // CurrentStatusRunning. Resuming polling skips the wait.
                while (CurrentStatusRunning)
                {
                    Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, empty);
                }
            }
        }

        /// <summary>
        /// These fields carry the results of each step of the program-read chain to the final step.
        /// The descriptor, general settings and manufacturing settings are stored one after another
        /// and combined in OnReadProgramTemplateComplete.
        /// </summary>
        private Modbus.Garlavia.FS950.InstrumentDescriptor.IInstrumentDescriptor _tempInstrumentDescriptor;
        private Modbus.Garlavia.FS950.GeneralSettings.IGeneralSettings _tempGeneralSettings;
        private Modbus.Garlavia.FS950.MfgSettings.IMfgSettings _tempMfgSettings;        
        /// <summary>
        /// Copied from DoReadProgramFromLogger, because the final callback needs to know whether a
        /// failure should be shown or only logged.
        /// </summary>
        private bool _tempShowErrorMessageOnFailure;

        #endregion

        #region Command actions and helpers

        private void DoRestoreDefaults()
        {
            if (CommandRunning)
            {
                return;
            }
            try
            {
                // The reset flag is set before the prompt and before Clear, so the change
                // notifications that Clear raises are handled as a reset. The finally block clears
                // it even when the user answers No.
                _isResetTemplate = true;
                CommandRunning = true;
                SetCurrentStatusPollingState(false);

                if (_commonDialog.ShowMessageBox(Application.Current.MainWindow, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_RestoreDefaultsPrompt,
                                                 Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_RestoreDefaultsTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }

                // The inner try only handles failures of Clear and of the unit reset. An
                // FS950Exception shows its message and is swallowed. Any other exception is
                // rethrown after the outer finally resumes polling and clears CommandRunning.
                try
                {
                    lock (_commandBusyLock)
                    {
                        ProgrammingData.Clear(true);
                        ProgrammingData.SetDisplayUnitsToPreferredUnitsForLogger();
                        _isResetTemplate = false;
                    }
                }
                catch (Exception e)
                {
                    _logger.Log(e.ToString(), Category.Exception, Priority.High);
                    if (e is Garlavia.Melmedor.FS950.Exceptions.FS950Exception)
                    {
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, (e as Garlavia.Melmedor.FS950.Exceptions.FS950Exception).Message,
                                                 Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsRestoreDefaults);
                        return;
                    }
                    throw;
                }
            }
            finally
            {
                _isResetTemplate = false;
                SetCurrentStatusPollingState(true);
                CommandRunning = false;
            }
        }

        /// <summary>
        /// Starts a chain of four reads without waiting: descriptor, then general settings, then
        /// manufacturing settings, then the program template. Each completion issues the next read.
        /// A failed step logs the error, refreshes all bindings, clears the queued flag and ends
        /// the chain. CommandRunning is not set for this chain.
        /// </summary>
        private void DoReadProgramFromLogger(bool showErrorMessageOnFailure)
        {
            _tempShowErrorMessageOnFailure = showErrorMessageOnFailure;

            StatusText = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsReadFromLoggerStatus;
            var instrumentConnection = (IFS950Connection)InstrumentConnectionManager.Instrument;
            var operationStatus = new CompletionStatus<ReadInstrumentDescriptorPayload>(OnReadInstrumentDescriptorComplete);
            instrumentConnection.ReadInstrumentDescriptor(operationStatus);
        }

        private void OnReadInstrumentDescriptorComplete(ReadInstrumentDescriptorPayload payload)
        {
            _logger.Log("OnReadInstrumentDescriptorComplete", Category.Info, Priority.None);
            var message = string.Empty;
            try
            {
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    OnPropertyChanged(null);
                    // Clearing the queued flag while ProgrammingRead is still false makes the next
                    // timer tick retry the whole chain.
                    _readProgramFromLoggerQueued = false;
                    return;
                }

                _tempInstrumentDescriptor = payload.InstrumentDescriptor;
                var instrumentConnection = (IFS950Connection)InstrumentConnectionManager.Instrument;
                // Splits the 16-bit security flag. For example, 0x0102 gives an upper byte of 0x01
                // and a lower byte of 0x02. DoWriteProgramToLogger checks these bytes before
                // writing.
                upperByte = (byte)(_tempInstrumentDescriptor.SecurityFlag >> 8);
                lowerByte = (byte)(_tempInstrumentDescriptor.SecurityFlag & 0xFF);
          
                var operationStatus = new CompletionStatus<ReadGeneralSettingsPayload>(OnReadGeneralSettingsComplete);
                instrumentConnection.ReadGeneralSettings(operationStatus);

                // The flags are cleared right after the next read is issued, so the read itself
                // does not leave the screen marked as modified.
                ProgrammingData.ClearProgramSettingsModifiedFlags();   
            }
            catch (Exception exception)
            {        
                exception.ToString();
                StatusText = string.Empty;
                _readProgramFromLoggerQueued = false;
            }
        }

        private void OnReadGeneralSettingsComplete(ReadGeneralSettingsPayload payload)
        {
            _logger.Log("OnReadGeneralSettingsComplete", Category.Info, Priority.None);
            var message = string.Empty;
            try
            {
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    OnPropertyChanged(null);
                    _readProgramFromLoggerQueued = false;
                    return;
                }

                // Saved for the final step, which copies the site id, address, parity, baud rate,
                // location and the Io9000 flag from it.
                _tempGeneralSettings = payload.GeneralProgramSettings;
                var instrumentConnection = (IFS950Connection)InstrumentConnectionManager.Instrument;
                var operationStatus = new CompletionStatus<ReadMfgSettingsPayload>(OnReadMfgSettingsComplete);
                instrumentConnection.ReadMfgSettings(operationStatus);
            }
            catch (Exception exception)
            {
                exception.ToString();
                StatusText = string.Empty;
                _readProgramFromLoggerQueued = false;
            }
        }

        private void OnReadMfgSettingsComplete(ReadMfgSettingsPayload payload)
        {
            _logger.Log("OnReadMfgSettingsComplete", Category.Info, Priority.None);
            var message = string.Empty;
            try
            {
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    OnPropertyChanged(null);
                    _readProgramFromLoggerQueued = false;
                    return;
                }

                // Saved so the final step can decide between the Basic and Advanced model from
                // ModelType.
                _tempMfgSettings = payload.MfgProgramSettings;
                var instrumentConnection = (IFS950Connection)InstrumentConnectionManager.Instrument;
                var operationStatus = new CompletionStatus<ReadProgramTemplatePayload>(OnReadProgramTemplateComplete);
                instrumentConnection.ReadProgramTemplate(operationStatus);
            }
            catch (Exception exception)
            {
                exception.ToString();
                StatusText = string.Empty;
                _readProgramFromLoggerQueued = false;
            }
        }

        private void OnReadProgramTemplateComplete(ReadProgramTemplatePayload payload)
        {
            var message = string.Empty;
            _logger.Log("OnReadProgramTemplateComplete", Category.Info, Priority.None);
            try
            {
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    OnPropertyChanged(null);
                    _readProgramFromLoggerQueued = false;
                    return;
                }

                // The descriptor and settings stored by the earlier steps are combined here with
                // the template in the payload.
                var descriptor = _tempInstrumentDescriptor;
                // Marks the programming data as being filled from the logger until the finally
                // block clears the flag again.
                ProgrammingData.IsFromConnectOrReadFromLogger = true;
                var S = payload.InstProgramSettings;

                // ProgrammingRead is set before the settings are applied, so a failure below does
                // not make the timer start another read chain. The finally block clears the queued
                // flag in any case.
                ProgrammingRead = true;
                _logger.Log("FS950InstrumentViewModel - Load program from logger successful.", Category.Info, Priority.None);

                if (descriptor.SensorConfigurationError)  //// FL500 sensor detection error.
                {
                    _logger.Log("FS950InstrumentViewModel - Sensor configuration error detected.", Category.Info, Priority.None);
                }
         
                ProgrammingData.InstrumentDescriptor.SetSource(descriptor);
                // The Io9000 flag and the model type are set before FromXml, so the XML is loaded
                // with them already in place.
                ProgrammingData.IsIo9000Enabled = _tempGeneralSettings.Io9000Enabled;
                ProgrammingData.IsModelTypeAdvanced = _tempMfgSettings.ModelType == ModelType.Advanced;
                ProgrammingData.FromXml(S.GetXMLString());
                // The general settings are assigned after FromXml, so these values from the
                // general-settings read are the ones left in place even if the XML load touches
                // the same properties.
                ProgrammingData.SiteId = _tempGeneralSettings.SiteId;
                ProgrammingData.ModbusAddress = _tempGeneralSettings.ModbusAddress;
                ProgrammingData.SelectedParity = new ParityComparable(_tempGeneralSettings.Rs485Parity);
                ProgrammingData.SelectedBaudRate = new BaudRateComparable((int)_tempGeneralSettings.Rs485BaudRate);
                ProgrammingData.Location = _tempGeneralSettings.Location;
                // Wraps the descriptor and publishes it through the setter. This alone does not
                // refresh the write command; SetInstrumentDescriptor does that on the next status
                // reply.
                LoggerInstrumentDescriptor = new InstrumentDescriptor(descriptor);

                // If a port view is currently open in the sensors tab, its settings view model
                // reloads its primary-device data from the newly loaded settings. Reading
                // ProgramSensorsTab also creates the tab if it did not exist yet.
                var view = ProgramSensorsTab.DataContext as ProgramSensorsViewModel;
                if (view != null && view.CurrentPortView != null)
                {
                    var uc = view.CurrentPortView.DataContext as ProgramSettingsDialogViewModelBase;
                    if (uc != null)
                    {
                        uc.LoadPrimaryDeviceData();
                    }
                }

                // The active alarm list is rebuilt only when the loaded settings contain alarms.
                // Entries whose action or source is 255 are skipped. For example, three alarms
                // where one has source 255 produce two active entries. An empty alarm array leaves
                // the previous list untouched.
                if (ProgrammingData.ProgramSettings.SystemAlarms.Length != 0)
                {
                    ProgrammingData.ActiveSystemAlarms.Clear();
                    foreach (ISystemAlarm alarm in ProgrammingData.ProgramSettings.SystemAlarms)
                    {
                        if ((int)alarm.AlarmAction != 255 && (int)alarm.AlarmSource != 255)
                        {
                            ProgrammingData.ActiveSystemAlarms.Add(new Programming.ActiveSystemAlarm(ProgrammingData)
                                {
                                    AlarmAction = alarm.AlarmAction, 
                                    AlarmSource = alarm.AlarmSource, 
                                    IsEnabled = true,
                                    ChannelShortName = alarm.AlarmSource.ToString(),
                                    SelectedAlarmActionType = new AlarmActionTypeComparable(alarm.AlarmAction),
                                    selectedAlarmActionType = alarm.AlarmAction
                                });
                        }
                    }
                }

                ProgrammingData.UpdateViewModels();

                StatusText = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsReadFromLoggerStatus;
                // Applying the settings above raises modification flags. Clearing them afterwards
                // shows the freshly read program as unmodified.
                ProgrammingData.ClearProgramSettingsModifiedFlags();
            }
            catch (Exception exception)
            {
                message = exception.ToString();
                _logger.Log(message, Category.Exception, Priority.High);
                // Failures while applying are always logged. An error box appears only for reads
                // started by the user.
                if (!_tempShowErrorMessageOnFailure)
                {
                    return;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow,
                                             Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsReadError, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsReadFromLogger,
                                             MessageBoxImage.Hand);
            }
            finally
            {
                // The finally block runs on every path: it ends the "from logger" mode, clears the
                // status text and releases the queue flag for later reads.
                ProgrammingData.IsFromConnectOrReadFromLogger = false;
                StatusText = string.Empty;
                _readProgramFromLoggerQueued = false;
            }
        }

        /// <summary>
        /// Runs these steps in order, each able to stop the write: pause polling, fill unused
        /// settings with defaults, check the security flag bytes, validate, ask about each
        /// consistency warning, then hand over to the programming dialog, which does the writing.
        /// CanExecute ensures a logger descriptor exists when this runs.
        /// </summary>
        private void DoWriteProgramToLogger()
        {
            if (CommandRunning)
            {
                return;
            }
            try
            {
                CommandRunning = true;
                SetCurrentStatusPollingState(false);
                ProgrammingData.SetUnusedSettingsToDefaults();

                // The write is blocked only when the upper byte is 0 and the lower byte is 1. Any
                // other combination continues to validation.
                if (lowerByte == 1 && upperByte == 0)
                {
                    var message = Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_SecurityFlag;
                    var caption = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsInvalidHeading;
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, message, caption, MessageBoxImage.Hand);
                    return;
                }

                var message1 = string.Empty;
                // Validation details, when present, are added to the general message after a blank
                // line.
                if (!((IValidateDataWithErrorMessages)ProgrammingData).Validate(out message1))
                {
                    var message = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsInvalid;
                    if (!string.IsNullOrEmpty(message1))
                    {
                        message = message + " \n \n" + message1;
                    }
                    var caption = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsInvalidHeading;
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, message, caption, MessageBoxImage.Hand);
                    return;
                }

                if (!CheckProgramSettingsConsistency(LoggerInstrumentDescriptor))
                {
                    return;
                    
                }

                var conn = (IFS950Connection)InstrumentConnectionManager.Instrument;
                if (!_fs950Dialog.ShowProgramFS950Dialog(Application.Current.MainWindow, conn, ProgrammingData))
                {
                    return;
                }

                // After a successful write, the cached descriptor and template are dropped. The
                // write command then stays disabled until the next status poll, which describes
                // the logger as it is after the write.
                LoggerInstrumentDescriptor = null;
                _loggerProgramTemplate = null;
            }           
            finally
            {
                // The finally block runs on every exit, including the early returns, so polling
                // and CommandRunning are always restored.
                SetCurrentStatusPollingState(true);
                CommandRunning = false;
            }
        }

        /// <summary>
        /// Compares the edited settings with the connected logger's hardware as reported by the
        /// descriptor's Source. Each check that fails shows a Yes/No warning. No returns false and
        /// stops at once, so later checks are not shown. Yes moves on to the next check. True means
        /// every triggered warning was accepted.
        /// </summary>
        private bool CheckProgramSettingsConsistency(InstrumentDescriptor descriptor)
        {
            var connInstDesc = new InstrumentDescriptor(descriptor.Source); 
          
            // Check if program settings are empty.
            bool isAllSenorNotLogged = ProgrammingData.AnalogInputInternalChannelManager.IsLogged == false && ProgrammingData.AnalogInputAChannelManager.IsLogged == false && ProgrammingData.AnalogInputBChannelManager.IsLogged == false;
            
            #region Check All sensors are not logged
            // The "nothing logged" warning applies when no channel is logged on the ports checked
            // and none of the three analog inputs is logged. Basic models check ports 0 to 2, and
            // Advanced models check ports 0 to 4.
            if (!ProgrammingData.IsModelTypeAdvanced)
            {
                if (ProgrammingData.Port0Sensor.Channels.Any(ch => ch.IsLogged) == false
                    && ProgrammingData.Port1Sensor.Channels.Any(ch => ch.IsLogged) == false
                    && ProgrammingData.Port2Sensor.Channels.Any(ch => ch.IsLogged) == false
                    && isAllSenorNotLogged)
                {
                    if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ProgramConsistency_ErrorMsg, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ProgramConsistency_Caption))
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (ProgrammingData.Port0Sensor.Channels.Any(ch => ch.IsLogged) == false
                    && ProgrammingData.Port1Sensor.Channels.Any(ch => ch.IsLogged) == false
                    && ProgrammingData.Port2Sensor.Channels.Any(ch => ch.IsLogged) == false
                    && ProgrammingData.Port3Sensor.Channels.Any(ch => ch.IsLogged) == false
                    && ProgrammingData.Port4Sensor.Channels.Any(ch => ch.IsLogged) == false
                    && isAllSenorNotLogged)
                {
                    if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ProgramConsistency_ErrorMsg, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ProgramConsistency_Caption))
                    {
                        return false;
                    }
                }
            }
            #endregion

            #region Rain Gauge
            // Logging a volume channel on port 0 asks for confirmation when the logger reports no
            // rain support.
            if (ProgrammingData.Port0Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Volume && ch.IsLogged))
            {
                if (connInstDesc.RainSupported == false)
                {
                    if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_RainGuage_ErrorMsg, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_RainGuage_Caption))
                    {
                        return false;
                    }
                }
            }
            #endregion

            #region Modem Type
            // A modem configured in the settings is compared with the logger. The first warning
            // covers a logger without a modem, and the second covers a different modem type. Modem
            // settings that are disabled or set to None are not checked.
            if (ProgrammingData.ModemEnabled && ProgrammingData.ModemType != ModemType.None)    // evaluates when modem is not None in programming screen
            {
                if (connInstDesc.ModemType == ModemType.None)    // evaluates when modem is not present in logger
                {
                    if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Modemtype_ErrorMsg, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Modemtype_Caption))
                    {
                        return false;
                    }
                }
                else if (connInstDesc.ModemType != ProgrammingData.ModemType)     // evaluates when modem selected does not match modem present
                {
                    if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ModemtypeMismatch_ErrorMsg, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ModemtypeMismatch_Caption))
                    {
                        return false;
                    }
                }
            }
            #endregion

            #region Flow settings
            // The flow checks run per port in order, and the first one the user rejects ends the
            // whole check. Ports 3 and 4 are checked only on the Advanced model.
            if (!CheckFlowSettingsPort1(connInstDesc))
            {
                return false;
            }

            if (!CheckFlowSettingsPort2(connInstDesc))
            {
                return false;
            }
            
            if (ProgrammingData.IsModelTypeAdvanced)
            {
                if (!CheckFlowSettingsPort3(connInstDesc))
                {
                    return false;
                }

                if (!CheckFlowSettingsPort4(connInstDesc))
                {
                    return false;
                }
            }

            #endregion

            #region FloDar and SVS settings

            // On Basic models, a FloDar sensor that takes SVS data from the other port needs an
            // SVS sensor on that other port. Port 1 pairs with port 2 and the reverse.
            if (!ProgrammingData.IsModelTypeAdvanced)
            {
                if(ProgrammingData.Port1Sensor.SensorType == SensorType.FloDar && ProgrammingData.Port1Sensor.FloDarSettings.IsSvsPortSelected &&
                    ProgrammingData.Port2Sensor.SensorType != SensorType.SVS && !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port1SVSMistatch_ErrorMsg, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port1SVSMistatch_Caption))
                {
                    return false;
                }
                if (ProgrammingData.Port2Sensor.SensorType == SensorType.FloDar && ProgrammingData.Port2Sensor.FloDarSettings.IsSvsPortSelected &&
                    ProgrammingData.Port1Sensor.SensorType != SensorType.SVS && !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port2SVSMistatch_ErrorMsg, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port2SVSMistatch_Caption))
                {
                    return false;
                }
            }

            // On Advanced models, the SVS source is a chosen port, and IsPortAnSvs checks that
            // this port really has an SVS sensor configured.
            if (ProgrammingData.IsModelTypeAdvanced)
            {
                if (ProgrammingData.Port1Sensor.SensorType == SensorType.FloDar && ProgrammingData.Port1Sensor.FloDarSettings.IsSvsPortSelected &&
                    !(IsPortAnSvs(ProgrammingData.Port1Sensor.FloDarSettings.SVSSource)) && !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port1SVSMistatch_ErrorMsg, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port1SVSMistatch_Caption))
                {
                    return false;
                }

                if (ProgrammingData.Port2Sensor.SensorType == SensorType.FloDar && ProgrammingData.Port2Sensor.FloDarSettings.IsSvsPortSelected &&
                    !(IsPortAnSvs(ProgrammingData.Port2Sensor.FloDarSettings.SVSSource)) && !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port2SVSMistatch_ErrorMsg, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port2SVSMistatch_Caption))
                {
                    return false;
                }

                if (ProgrammingData.Port3Sensor.SensorType == SensorType.FloDar && ProgrammingData.Port3Sensor.FloDarSettings.IsSvsPortSelected &&
                    !(IsPortAnSvs(ProgrammingData.Port3Sensor.FloDarSettings.SVSSource)) && !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port3SVSMistatch_ErrorMsg, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port3SVSMistatch_Caption))
                {
                    return false;
                }

                if (ProgrammingData.Port4Sensor.SensorType == SensorType.FloDar && ProgrammingData.Port4Sensor.FloDarSettings.IsSvsPortSelected &&
                    !IsPortAnSvs(ProgrammingData.Port4Sensor.FloDarSettings.SVSSource) && !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port4SVSMistatch_ErrorMsg, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port4SVSMistatch_Caption))
                {
                    return false;
                }
            }

            #endregion

            #region FL500 type
            // On a Basic model, any logged channel on port 3 or 4 asks for confirmation.
            if (!ProgrammingData.IsModelTypeAdvanced)
            {
                if (ProgrammingData.Port3Sensor.Channels.Any(ch => ch.IsLogged) ||
                    ProgrammingData.Port4Sensor.Channels.Any(ch => ch.IsLogged))
                {
                    if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FL500BasicModelWarningMessage, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FL500BasicModelWarningCaption))
                    {
                        return false;
                    }
                }
            }
            #endregion

            // Ports where the logger reports NotAssigned are not compared. For example, if the
            // logger reports port 1 NotAssigned and port 2 SVS while the settings put FloDar on
            // port 2, port 1 is skipped and port 2 triggers the mismatch warning.
            if (!ProgrammingData.IsModelTypeAdvanced)  
            {
                // If mismatch
                if ((((connInstDesc.GetSensorType(1) != SensorType.NotAssigned) && (ProgrammingData.Port1Sensor.SensorType != connInstDesc.GetSensorType(1))) ||
                    ((connInstDesc.GetSensorType(2) != SensorType.NotAssigned) && (ProgrammingData.Port2Sensor.SensorType != connInstDesc.GetSensorType(2)))) &&
                    !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsMismatch, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsMismatchHeading))
                {
                    return false;
                }
            }

            if (ProgrammingData.IsModelTypeAdvanced)
            {
                // If mismatch
                if ((((connInstDesc.GetSensorType(1) != SensorType.NotAssigned) && (ProgrammingData.Port1Sensor.SensorType != connInstDesc.GetSensorType(1))) ||
                    ((connInstDesc.GetSensorType(2) != SensorType.NotAssigned) && (ProgrammingData.Port2Sensor.SensorType != connInstDesc.GetSensorType(2))) ||
                    ((connInstDesc.GetSensorType(3) != SensorType.NotAssigned) && (ProgrammingData.Port3Sensor.SensorType != connInstDesc.GetSensorType(3))) ||
                    ((connInstDesc.GetSensorType(4) != SensorType.NotAssigned) && (ProgrammingData.Port4Sensor.SensorType != connInstDesc.GetSensorType(4)))) &&
                    !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsMismatch, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsMismatchHeading))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Maps the SVS source to a port and checks whether that port's configured sensor type is
        /// SVS. None and NoValue give false. Any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private bool IsPortAnSvs(FloDarSvsSourceType port)
        {
            switch (port)
            {
                case FloDarSvsSourceType.Port1:
                    return ProgrammingData.Port1Sensor.SensorType == SensorType.SVS;
                case FloDarSvsSourceType.Port2:
                    return ProgrammingData.Port2Sensor.SensorType == SensorType.SVS;
                case FloDarSvsSourceType.Port3:
                    return ProgrammingData.Port3Sensor.SensorType == SensorType.SVS;
                case FloDarSvsSourceType.Port4:
                    return ProgrammingData.Port4Sensor.SensorType == SensorType.SVS;
                case FloDarSvsSourceType.None:
                case FloDarSvsSourceType.NoValue:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException("port");
            }
        }

        /// <summary>
        /// These checks apply only when port 1 logs a flow channel. A flow channel without a logged
        /// level channel asks for confirmation. For primary devices Type0 to Type4, velocity must
        /// also be available: from another source when the port has SensorType.US9000, otherwise
        /// from a logged velocity channel on port 1 itself. SensorType.BL900 is exempt. Other
        /// primary-device ids skip the velocity check.
        /// </summary>
        private bool CheckFlowSettingsPort1(InstrumentDescriptor connInstDesc)
        {
            var flowChannel = ProgrammingData.Port1Sensor.Channels.FirstOrDefault(ch => ch.IsLogged && ch.ChannelType == ChannelType.Flow);

            // Is volume or level channel selected?
            if (flowChannel == null)
            {
                return true;
            }

            // Is flow measurement chosen with additional channel not selected?
            if (!ProgrammingData.Port1Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Level && ch.IsLogged))
            {
                if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg1, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                {
                    return false;
                }
            }

            // Is area calc type primary device without US9000 installed?
            switch (ProgrammingData.Port1Sensor.FlowSettings.PrimaryDeviceId)
            {
                case PrimaryDeviceType.Type0:
                case PrimaryDeviceType.Type1:
                case PrimaryDeviceType.Type2:
                case PrimaryDeviceType.Type3:
                case PrimaryDeviceType.Type4:
                    if (ProgrammingData.Port1Sensor.SensorType == SensorType.US9000)
                    {
                        if (!ProgrammingData.IsModelTypeAdvanced)
                        {
                            // On a Basic model with SensorType.US9000 on port 1, port 2 and inputs
                            // Port5 to Port7 are accepted velocity sources, as long as that source
                            // logs velocity. None, Port1, Port3 and Port4 always warn. A source
                            // outside the enum throws.
                            switch (ProgrammingData.Port1Sensor.FlowSettings.VelocityInputSourceId)
                            {
                                case VelocityInputSourceType.Port2:
                                case VelocityInputSourceType.Port5:
                                case VelocityInputSourceType.Port6:
                                case VelocityInputSourceType.Port7:
                                    if (!Us9000RequiredVelocityLogged(ProgrammingData.Port1Sensor.FlowSettings.VelocityInputSourceId) &&
                                        !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg5, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                                    {
                                        return false;
                                    }
                                    break;

                                case VelocityInputSourceType.None:
                                case VelocityInputSourceType.Port1:
                                case VelocityInputSourceType.Port3:
                                case VelocityInputSourceType.Port4:
                                    if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg2, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                                    {
                                        return false;
                                    }
                                    break;

                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        }
                        if (ProgrammingData.IsModelTypeAdvanced)
                        {
                            switch (ProgrammingData.Port1Sensor.FlowSettings.VelocityInputSourceId)
                            {
                                // On the Advanced model, ports 2 to 4 are also accepted sources.
                                // Their case labels fall through to the shared check, and only
                                // None or port 1 itself warn.
                                case VelocityInputSourceType.Port2:
                                case VelocityInputSourceType.Port3:
                                case VelocityInputSourceType.Port4:

                                case VelocityInputSourceType.Port5:
                                case VelocityInputSourceType.Port6:
                                case VelocityInputSourceType.Port7:
                                    if (!Us9000RequiredVelocityLogged(ProgrammingData.Port1Sensor.FlowSettings.VelocityInputSourceId) &&
                                        !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg5, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                                    {
                                        return false;
                                    }
                                    break;

                                case VelocityInputSourceType.None:
                                case VelocityInputSourceType.Port1:
                                    if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg2, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                                    {
                                        return false;
                                    }
                                    break;

                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        }
                    }
                    else if (!ProgrammingData.Port1Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Velocity && ch.IsLogged) && ProgrammingData.Port1Sensor.SensorType != SensorType.BL900)
                    {
                        // No velocity channel selected.
                        if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg7, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                        {
                            return false;
                        }
                    }
                   
                    break;
            }

            return true;
        }

        /// <summary>
        /// Mirrors the port 1 check with the roles swapped. On Basic models, port 1 and inputs
        /// Port5 to Port7 are the accepted velocity sources for SensorType.US9000 on port 2.
        /// Choosing port 2 itself, None, port 3 or port 4 warns.
        /// </summary>
        private bool CheckFlowSettingsPort2(InstrumentDescriptor connInstDesc)
        {
            var flowChannel = ProgrammingData.Port2Sensor.Channels.FirstOrDefault(ch => ch.IsLogged && ch.ChannelType == ChannelType.Flow);

            // Is volume or level channel selected?
            if (flowChannel == null)
            {
                return true;
            }

            // Is flow measurement chosen with additional channel not selected?
            if (!ProgrammingData.Port2Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Level && ch.IsLogged))
            {
                if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg1, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                {
                    return false;
                }
            }

            // Is area calc type primary device without US9000 installed?
            switch (ProgrammingData.Port2Sensor.FlowSettings.PrimaryDeviceId)
            {
                case PrimaryDeviceType.Type0:
                case PrimaryDeviceType.Type1:
                case PrimaryDeviceType.Type2:
                case PrimaryDeviceType.Type3:
                case PrimaryDeviceType.Type4:

                    if (ProgrammingData.Port2Sensor.SensorType == SensorType.US9000)
                    {
                        if (!ProgrammingData.IsModelTypeAdvanced)
                        {
                            switch (ProgrammingData.Port2Sensor.FlowSettings.VelocityInputSourceId)
                            {
                                case VelocityInputSourceType.Port1:
                                case VelocityInputSourceType.Port5:
                                case VelocityInputSourceType.Port6:
                                case VelocityInputSourceType.Port7:
                                    if (!Us9000RequiredVelocityLogged(ProgrammingData.Port2Sensor.FlowSettings.VelocityInputSourceId) &&
                                        !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg5, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                                    {
                                        return false;
                                    }
                                    break;

                                case VelocityInputSourceType.None:
                                case VelocityInputSourceType.Port2:
                                case VelocityInputSourceType.Port3:
                                case VelocityInputSourceType.Port4:
                                    if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg2, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                                    {
                                        return false;
                                    }
                                    break;

                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        }
                        if (ProgrammingData.IsModelTypeAdvanced)
                        {
                            switch (ProgrammingData.Port2Sensor.FlowSettings.VelocityInputSourceId)
                            {
                                // On the Advanced model, ports 1, 3 and 4 fall through to the
                                // shared velocity check together with the analog inputs.
                                case VelocityInputSourceType.Port1:
                                case VelocityInputSourceType.Port3:
                                case VelocityInputSourceType.Port4:

                                case VelocityInputSourceType.Port5:
                                case VelocityInputSourceType.Port6:
                                case VelocityInputSourceType.Port7:
                                    if (!Us9000RequiredVelocityLogged(ProgrammingData.Port2Sensor.FlowSettings.VelocityInputSourceId) &&
                                        !ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg5, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                                    {
                                        return false;
                                    }
                                    break;

                                case VelocityInputSourceType.None:
                                case VelocityInputSourceType.Port2:
                                    if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg2, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                                    {
                                        return false;
                                    }
                                    break;

                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        }
                    }
                    else if (ProgrammingData.Port2Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Velocity && ch.IsLogged) == false && ProgrammingData.Port2Sensor.SensorType != SensorType.BL900)
                    {
                        // No velocity channel selected.
                        if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg6, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                        {
                            return false;
                        }
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Port 3 exists only on the Advanced model. With SensorType.US9000 on this port, the
        /// velocity check is skipped entirely. Other sensors except SensorType.BL900 need their own
        /// logged velocity channel.
        /// </summary>
        private bool CheckFlowSettingsPort3(InstrumentDescriptor connInstDesc)
        {
            var flowChannel = ProgrammingData.Port3Sensor.Channels.FirstOrDefault(ch => ch.IsLogged && ch.ChannelType == ChannelType.Flow);

            // Is volume or level channel selected?
            if (flowChannel == null)
            {
                return true;
            }

            // Is flow measurement chosen with additional channel not selected?
            if (!ProgrammingData.Port3Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Level && ch.IsLogged))
            {
                if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort3_Msg1, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                {
                    return false;
                }
            }

            switch (ProgrammingData.Port3Sensor.FlowSettings.PrimaryDeviceId)
            {
                case PrimaryDeviceType.Type0:
                case PrimaryDeviceType.Type1:
                case PrimaryDeviceType.Type2:
                case PrimaryDeviceType.Type3:
                case PrimaryDeviceType.Type4:

                    if (ProgrammingData.Port3Sensor.SensorType == SensorType.US9000)
                    {
                        break;
                    }

                    if (ProgrammingData.Port3Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Velocity && ch.IsLogged) == false && ProgrammingData.Port3Sensor.SensorType != SensorType.BL900)
                    {
                        // No velocity channel selected.
                        if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort3_Msg4, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                        {
                            return false;
                        }
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Same rules as port 3: level is required for flow, SensorType.US9000 skips the velocity
        /// check, and other sensors except SensorType.BL900 need their own logged velocity channel.
        /// </summary>
        private bool CheckFlowSettingsPort4(InstrumentDescriptor connInstDesc)
        {
            var flowChannel = ProgrammingData.Port4Sensor.Channels.FirstOrDefault(ch => ch.IsLogged && ch.ChannelType == ChannelType.Flow);

            // Is volume or level channel selected?
            if (flowChannel == null)
            {
                return true;
            }

            // Is flow measurement chosen with additional channel not selected?
            if (!ProgrammingData.Port4Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Level && ch.IsLogged))
            {
                if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort4_Msg1, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                {
                    return false;
                }
            }

            switch (ProgrammingData.Port4Sensor.FlowSettings.PrimaryDeviceId)
            {
                case PrimaryDeviceType.Type0:
                case PrimaryDeviceType.Type1:
                case PrimaryDeviceType.Type2:
                case PrimaryDeviceType.Type3:
                case PrimaryDeviceType.Type4:
                    
                    if (ProgrammingData.Port4Sensor.SensorType == SensorType.US9000)
                    {
                        break;
                    }

                    if (ProgrammingData.Port4Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Velocity && ch.IsLogged) == false && ProgrammingData.Port4Sensor.SensorType != SensorType.BL900)
                    {
                        // No velocity channel selected.
                        if (!ShowWarning(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort4_Msg4, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption))
                        {
                            return false;
                        }
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Ports 1 to 4 count when any logged channel on that sensor is a velocity channel. Port5,
        /// Port6 and Port7 map to analog inputs A, B and internal, and each must be logged and have
        /// the Velocity channel type. For example, Port6 with input B logged as Level gives false.
        /// None and unknown values give false.
        /// </summary>
        private bool Us9000RequiredVelocityLogged(VelocityInputSourceType sourcePort)
        {
            switch (sourcePort)
            {
                case VelocityInputSourceType.Port1:
                    return ProgrammingData.Port1Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Velocity && ch.IsLogged);
                case VelocityInputSourceType.Port2:
                    return ProgrammingData.Port2Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Velocity && ch.IsLogged);
                case VelocityInputSourceType.Port3:
                    return ProgrammingData.Port3Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Velocity && ch.IsLogged);
                case VelocityInputSourceType.Port4:
                    return ProgrammingData.Port4Sensor.Channels.Any(ch => ch.ChannelType == ChannelType.Velocity && ch.IsLogged);
                case VelocityInputSourceType.Port5:
                    return ProgrammingData.AnalogInputAChannelManager.IsLogged && ProgrammingData.AnalogInputAChannelManager.ChannelType == ChannelType.Velocity;
                case VelocityInputSourceType.Port6:
                    return ProgrammingData.AnalogInputBChannelManager.IsLogged && ProgrammingData.AnalogInputBChannelManager.ChannelType == ChannelType.Velocity;
                case VelocityInputSourceType.Port7:
                    return ProgrammingData.AnalogInputInternalChannelManager.IsLogged && ProgrammingData.AnalogInputInternalChannelManager.ChannelType == ChannelType.Velocity;
                case VelocityInputSourceType.None:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true only when the user answers Yes. The box is owned by the window returned by
        /// GetTopWindow.
        /// </summary>
        private bool ShowWarning(string msg, string caption)
        {
            return _commonDialog.ShowMessageBox(GetTopWindow(), msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes;
        }

        /// <summary>
        /// The confirmation comes before CommandRunning is set, so answering No changes nothing.
        /// After it, the finally block resumes polling and clears CommandRunning on every exit.
        /// </summary>
        private void DoLoadProgramFromFile()
        {
            if (CommandRunning)
            {
                return;
            }
            if (_commonDialog.ShowMessageBox(Application.Current.MainWindow, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_LoadProgramPrompt,
                                             Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_LoadProgramPromptTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            try
            {
                CommandRunning = true;
                SetCurrentStatusPollingState(false);
                var directory = ProgramSettingsFolder;
                // A trailing separator is added so the dialog opens inside the folder. For
                // example, a folder ending in "Programs" becomes "Programs" plus the separator.
                // The ref argument then carries the chosen file path back.
                if (!directory.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)))
                {
                    directory += Path.DirectorySeparatorChar;
                }
                if (!_commonDialog.ShowOpenFileDialog(Application.Current.MainWindow, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstallationViewModel_LoadProgram, "*.fl1prg|*.fl1prg|*.fl1|*.fl1|*.sdf|*.sdf|FL1500|*.fl1prg;*.fl1;*.sdf;*", 5, ref directory))
                {
                    return;
                }

                try
                {
                    // ProgrammingRead is set before loading, so later timer ticks do not start a
                    // program read from the logger that would replace the settings loaded from the
                    // file.
                    ProgrammingRead = true;
                    lock (_commandBusyLock)
                    {
                        ProgrammingData.LoadFromFile(directory);
                    }
                }
                catch (Exception e)
                {
                    // An FS950Exception is shown to the user and ends the command. Other
                    // exceptions propagate after the finally block has restored polling.
                    _logger.Log(e.ToString(), Category.Exception, Priority.High);
                    if (e is Garlavia.Melmedor.FS950.Exceptions.FS950Exception)
                    {
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, (e as Garlavia.Melmedor.FS950.Exceptions.FS950Exception).Message,
                                                 Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsLoadFromFile);
                        return;
                    }
                    throw;    
                }
                // After a successful load, the folder of the chosen file becomes the new default
                // folder and the settings are saved, but only when it differs from the current
                // one.
                var folder = Path.GetDirectoryName(directory);
                if (!string.Equals(folder, ProgramSettingsFolder))
                {
                    ProgramSettingsFolder = folder;
                    _applicationSettings.SaveSettings();
                }
            }
            finally
            {
                SetCurrentStatusPollingState(true);
                CommandRunning = false;
            }
        }

        private void DoSaveProgramToFile()
        {
            if (CommandRunning)
            {
                return;
            }
            try
            {
                CommandRunning = true;
                SetCurrentStatusPollingState(false);
                // Unused settings are reset to defaults before validation, so the saved file and
                // the validation see the same values.
                ProgrammingData.SetUnusedSettingsToDefaults();
                var message = string.Empty;
                string directory;
                if (!((IValidateDataWithErrorMessages)ProgrammingData).Validate(out message))
                {
                    var msg = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsInvalidMessage;
                    if (!string.IsNullOrEmpty(message))
                    {
                        msg = msg + " \n \n" + message;
                    }
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, msg,
                                             Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsInvalidHeading, MessageBoxImage.Hand);
                    return;
                }

                // The suggested file name is built from the site id inside the current program
                // settings folder. The save dialog can change both the name and the folder.
                directory = Path.Combine(ProgramSettingsFolder, FileAndPathNameHelper.StringToFileName(ProgrammingData.SiteId, '_'));

                if (!_commonDialog.ShowSaveFileDialog(Application.Current.MainWindow, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstallationViewModel_SaveProgram, "*.fl1prg|*.fl1prg", 1, ".fl1prg", ref directory))
                {
                    return;
                }
                try
                {
                    lock (_commandBusyLock)
                    {
                        ProgrammingData.SaveToFile(directory);
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FileSaveSuccessful,
                                                Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsSaveToFile, MessageBoxImage.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    // An ApplicationException is shown with its own message and ends the command.
                    // Any other failure shows the generic failure text and is rethrown after the
                    // finally block.
                    if (ex is ApplicationException)
                    {
                        _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, (ex as ApplicationException).Message,
                                            Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsSaveToFile, MessageBoxImage.Hand);
                        return;
                    }

                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_FileSaveFailedMessage,
                                             Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsSaveToFile, MessageBoxImage.Hand);
                    throw;
                }
                // As in loading, a different folder chosen in the dialog becomes the stored
                // default and is saved.
                var folder = Path.GetDirectoryName(directory);

                if (!string.Equals(folder, ProgramSettingsFolder))
                {
                    ProgramSettingsFolder = folder;
                    _applicationSettings.SaveSettings();
                }
            }
            finally
            {
                SetCurrentStatusPollingState(true);
                CommandRunning = false;
            }
        }

        private void DoGetCurrentStatus()
        {
            var culture = (CultureInfo)CultureManager.UICulture.Clone();

            // Only one status read can be in flight. A tick that arrives while a reply is
            // outstanding returns without doing anything.
            if (CurrentStatusRunning)
            {
                return;
            }

            CurrentStatusRunning = true;
            
            StatusText = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsReadCurrentStatusStatus;

            var instrumentConnection = (IFS950Connection)InstrumentConnectionManager.Instrument;
            // The reply arrives in OnGetCurrentStatusComplete, which clears CurrentStatusRunning
            // again in its finally block.
            var operationStatus = new CompletionStatus<CurrentStatusPayload>(OnGetCurrentStatusComplete);
            
            instrumentConnection.ReadCurrentStatus(operationStatus);
            StatusText = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsReadCurrentStatusStatus;
        }

        private void OnGetCurrentStatusComplete(CurrentStatusPayload payload)
        {
            // The current text is read through the getter, which returns it in its wrapped form.
            // Both sides are stripped before the comparison below.
            var oldTime = LoggerStandardTime;
            _logger.Log("OnGetCurrentStatusComplete", Category.Info, Priority.None);
            var message = string.Empty;
            try
            {
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    OnPropertyChanged(null);
                    return;
                }

                // The security bytes are refreshed on every poll, so the check in
                // DoWriteProgramToLogger uses the latest flag.
                LoggerTime = payload.InstrumentTime;
                lowerByte = payload.InstrumentDescriptor.LowerByte;
                upperByte = payload.InstrumentDescriptor.UpperByte;

                string timeZoneStandardTime = TimeZone.GetTimeZoneStandardTime((int)payload.InstrumentDescriptor.TimeZoneId);
               
                // The standard time is updated only when the stripped texts differ. Without this
                // guard, every poll would raise both standard-time change notifications.
                if (TimeZone.RemoveBraces(oldTime) != TimeZone.RemoveBraces(TimeZone.GetTimeZoneStandardTimeShort(timeZoneStandardTime)))
                {
                    LoggerStandardTime = TimeZone.GetTimeZoneStandardTimeShort(timeZoneStandardTime);
                }

                // The list is cleared before the new records are added, so it shows only the
                // latest reply.
                CurrentStatusData.Clear();
                SetInstrumentDescriptor(payload.InstrumentDescriptor);
                // The template must be stored before LogDiagnostics runs, because that method
                // reads the per-port display times from it.
                _loggerProgramTemplate = payload.ProgramTemplate;
                LogDiagnostics();
                foreach (var record in payload.DataRecords)
                {
                    CurrentStatusData.Add(record);
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
            finally
            {
                // The finally block runs on every path and clears CurrentStatusRunning. This
                // releases the wait loop in SetCurrentStatusPollingState and lets the next tick
                // poll again.
                StatusText = string.Empty;
                CurrentStatusRunning = false;
            }
        }

        /// <summary>
        /// For each port, the logger's display time and end time are copied into the settings
        /// unless a diagnostics start was requested locally for that port
        /// (IsBeforeWriteToLoggerPortN). A port counts as running while its end time is not earlier
        /// than DateTime.UtcNow. For example, an end time 30 minutes after now marks it running,
        /// and an end time that has passed marks it stopped.
        /// </summary>
        private void LogDiagnostics()
        {
            if (!ProgrammingData.IsBeforeWriteToLoggerPort1)
            {
                ProgrammingData.ProgramSettings.Port1DisplayEndTime = _loggerProgramTemplate.Port1DisplayEndTime;
                ProgrammingData.ProgramSettings.Port1DisplayTime = _loggerProgramTemplate.Port1DisplayTime;
                if (_loggerProgramTemplate.Port1DisplayEndTime >= DateTime.UtcNow)
                {
                    ProgrammingData.IsPort1DiagnosticsRunning = true;
                }
                else
                {
                    ProgrammingData.IsPort1DiagnosticsRunning = false;
                }
            }

            if (!ProgrammingData.IsBeforeWriteToLoggerPort2)
            {
                ProgrammingData.ProgramSettings.Port2DisplayEndTime = _loggerProgramTemplate.Port2DisplayEndTime;
                ProgrammingData.ProgramSettings.Port2DisplayTime = _loggerProgramTemplate.Port2DisplayTime;
                if (_loggerProgramTemplate.Port2DisplayEndTime >= DateTime.UtcNow)
                {
                    ProgrammingData.IsPort2DiagnosticsRunning = true;
                }
                else
                {
                    ProgrammingData.IsPort2DiagnosticsRunning = false;
                }
            }

            if (!ProgrammingData.IsBeforeWriteToLoggerPort3)
            {
                ProgrammingData.ProgramSettings.Port3DisplayEndTime = _loggerProgramTemplate.Port3DisplayEndTime;
                ProgrammingData.ProgramSettings.Port3DisplayTime = _loggerProgramTemplate.Port3DisplayTime;
                if (_loggerProgramTemplate.Port3DisplayEndTime >= DateTime.UtcNow)
                {
                    ProgrammingData.IsPort3DiagnosticsRunning = true;
                }
                else
                {
                    ProgrammingData.IsPort3DiagnosticsRunning = false;
                }
            }

            if (!ProgrammingData.IsBeforeWriteToLoggerPort4)
            {
                ProgrammingData.ProgramSettings.Port4DisplayEndTime = _loggerProgramTemplate.Port4DisplayEndTime;
                ProgrammingData.ProgramSettings.Port4DisplayTime = _loggerProgramTemplate.Port4DisplayTime;
                if (_loggerProgramTemplate.Port4DisplayEndTime >= DateTime.UtcNow)
                {
                    ProgrammingData.IsPort4DiagnosticsRunning = true;
                }
                else
                {
                    ProgrammingData.IsPort4DiagnosticsRunning = false;
                }
            }
        }
        
        /// <summary>
        /// When the stored folder is missing, the default folder is created and becomes the stored
        /// folder. It must be created first, because the ProgramSettingsFolder setter ignores
        /// folders that do not exist. If creation fails, the exception is logged, the old value
        /// stays, and the settings are saved anyway.
        /// </summary>
        private void ValidateApplicationSettings()
        {
            var defaultProgramSettingsPath = DefaultSettings.GetDefaultProgramSettingsFolder();
            if (!Directory.Exists(ProgramSettingsFolder))
            {
                try
                {
                    Directory.CreateDirectory(defaultProgramSettingsPath);
                    ProgramSettingsFolder = defaultProgramSettingsPath;
                }
                catch (Exception exception)
                {
                    _logger.Log(exception.ToString(), Category.Exception, Priority.High);
                }
                _applicationSettings.SaveSettings();
            }
        }

        /// <summary>
        /// Maps the descriptor's sensor type for a port to its localized name. The None type gets
        /// the "not detected" text. Other unlisted types, and a missing descriptor, give an empty
        /// string.
        /// </summary>
        private string GetPortSensor(byte portNumber)
        {
            var sensor = string.Empty;
            if (LoggerInstrumentDescriptor != null)
            {
                switch (LoggerInstrumentDescriptor.GetSensorType(portNumber))
                {
                    case SensorType.AV9000:
                        sensor = Garlavia.Melmedor.Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_AV9000Name;
                        break;

                    case SensorType.FloDar:
                        sensor = Garlavia.Melmedor.Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_FloDarName;
                        break;

                    case SensorType.InProcessOfDetecting:
                        sensor = Garlavia.Melmedor.Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_InProcessOfDetecting;
                        break;

                    case SensorType.NotAssigned:
                        sensor = Garlavia.Melmedor.Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_NotAssigned;
                        break;

                    case SensorType.SVS:
                        sensor = Garlavia.Melmedor.Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_SVSName;
                        break;

                    case SensorType.Tote3:
                        sensor = Garlavia.Melmedor.Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_Tote3Name;
                        break;

                    case SensorType.US9000:
                        sensor = Garlavia.Melmedor.Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_US9000Name;
                        break;

                    case SensorType.pH:
                        sensor = Garlavia.Melmedor.Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_pHName;
                        break;

                    case SensorType.BL900:
                        sensor = Garlavia.Melmedor.Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_BL900Name;
                        break;
                    default:
                        if (LoggerInstrumentDescriptor.GetSensorType(portNumber) == SensorType.None)
                        {
                            sensor = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ExtensionMethods_eModemTypeExtensions_NotDetected;
                        }
                        break;
                }
            }
            return sensor;
        }

        private void ReadSensorDiagnosticRecord(byte portNumber)
        {
            try
            {
                if (portNumber < 1 || portNumber > 4 || CommandRunning)
                {
                    return;
                }

                // The two tabs are disabled and CommandRunning is set before polling is paused,
                // the same way as for the purge. The completion callback, or the catch block
                // below, undoes these changes.
                ProgramGeneralSettingsTab.IsEnabled = false;
                ProgramSensorsTab.IsEnabled = false;
                CommandRunning = true;
                SetCurrentStatusPollingState(false);
                
                CurrentDiagnosticRecord = null;
                StatusText = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_SettingsWaitingForStatusStatus;
                StatusTimerIsEnabled = true;

                
                var instrumentConnection = (IFS950Connection)InstrumentConnectionManager.Instrument;
                var sensorForDiagnostics = SensorType.None;
                
                // SensorType.BL900 is passed only when the selected item's display name contains
                // that text. In every other case SensorType.None is passed.
                if (SelectedDiagnosticPort != null &&
                    SelectedDiagnosticPort.DisplayName.Contains("BL900"))
                {
                    sensorForDiagnostics = SensorType.BL900;
                }
                
                var operationStatus = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete);
                instrumentConnection.GetSensorData(portNumber,false, sensorForDiagnostics, true, operationStatus);
                
                return;
            }
            catch (Exception e)
            {
                // If the request could not be sent, an error box naming the port appears and
                // everything changed above is restored at once, because no completion will arrive.
                string message = e.ToString();
                if (string.IsNullOrEmpty(message))
                {
                    return;
                }
                _logger.Log(message, Category.Exception, Priority.High);
                message = string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ReadDiagnosticFailed_Message, portNumber);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, message,
                                             Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ReadDiagnostic_Title, MessageBoxImage.Hand);
                ProgramGeneralSettingsTab.IsEnabled = true;
                ProgramSensorsTab.IsEnabled = true;
                StatusTimerIsEnabled = false;
                StatusText = string.Empty;
                SetCurrentStatusPollingState(true);
                CommandRunning = false;
            }
        }

        private void OnReadSensorDiagnosticComplete(ReadSensorDiagnosticPayload payload)
        {
            _logger.Log("FS950InstrumentViewModel: OnReadSensorDiagnosticComplete", Category.Info, Priority.None);

            var message = string.Empty;
            try
            {
                // A payload exception sets the message, which makes the finally block show the
                // failure box with the port number.
                if (payload.Exception != null)
                {
                    message = payload.Exception.ToString();
                    _logger.Log(message, Category.Exception, Priority.High);
                    OnPropertyChanged(null);
                    return;
                }

                IFileLogRecord dr = payload.DiagRecord;
                var dcr = dr.RecordBody;
                var programSettings = payload.ProgramSettings;
                // On success, the record is converted and shown. A failure inside the conversion
                // also sets the message through the catch block.
                HandleDiagnosticRecord(dr, programSettings);
                return;
            }
            catch (Exception exception)
            {
                message = exception.ToString();
                _logger.Log(message, Category.Exception, Priority.High);
                string.Format("Could not handle diagnostic record for the sensor on port {0}.", payload.PortNumber);
                return;
            }
            finally
            {
                if (message != String.Empty)
                {
                    message = string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ReadDiagnosticFailed_Message, payload.PortNumber);
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, message,
                                                 Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_ReadDiagnostic_Title, MessageBoxImage.Hand);
                    StatusText = message;
                }
                else
                {
                    StatusText = string.Empty;
                }
                
                // The finally block runs on every path. It re-enables the tabs, stops the seconds
                // counter, resumes polling, clears CommandRunning and the override cursor, and
                // refreshes all bindings.
                ProgramGeneralSettingsTab.IsEnabled = true;
                ProgramSensorsTab.IsEnabled = true;
                StatusTimerIsEnabled = false;
                SetCurrentStatusPollingState(true);
                CommandRunning = false;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;
                OnPropertyChanged(null);
            }
        }

        private void StartSensorDiagnostics(int durationMinutes)
        {
            try
            {
                if (CommandRunning)
                {
                    return;
                }

                // With no port selected, an error box is shown before CommandRunning is set, so
                // nothing needs to be undone.
                if (SelectedDiagnosticPort == null)
                {
                    string messageD = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_UnabletoStartSensorDiagnostics;
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, messageD,
                                              Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_StartDiagnostics, MessageBoxImage.Hand);
                    return;
                }

                CommandRunning = true;
                SetCurrentStatusPollingState(false);
                // Answering No undoes the polling pause and the CommandRunning flag right away,
                // because the catch block only runs for exceptions.
                if (_commonDialog.ShowMessageBox(Application.Current.MainWindow, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_LogDiagnosticsMessage,
                                                 Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_LogDiagnosticsTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    SetCurrentStatusPollingState(true);
                    CommandRunning = false;
                    return;
                }

                _logger.Log(string.Format("FS950InstrumentViewModel.DiagnosticsModeExecute(), durationMinutes={0}.", durationMinutes), Category.Debug, Priority.None);

                // For ports 1 to 4, the duration and an end time of "now" are stored, the port is
                // marked as not running, and IsBeforeWriteToLoggerPortN is set. That flag stops
                // LogDiagnostics from replacing these local values with the logger's values on
                // later polls.
                switch(SelectedDiagnosticPort.Value1) 
                {
                    case 1:
                        ProgrammingData.ProgramSettings.Port1DisplayTime = durationMinutes;
                        ProgrammingData.ProgramSettings.Port1DisplayEndTime = DateTime.UtcNow; 
                        ProgrammingData.IsBeforeWriteToLoggerPort1 = true;
                        ProgrammingData.IsPort1DiagnosticsRunning = false;
                        break;
                    case 2:
                        ProgrammingData.ProgramSettings.Port2DisplayTime = durationMinutes;
                        ProgrammingData.ProgramSettings.Port2DisplayEndTime = DateTime.UtcNow;
                        ProgrammingData.IsBeforeWriteToLoggerPort2 = true;
                        ProgrammingData.IsPort2DiagnosticsRunning = false;
                        break;
                    case 3:
                        ProgrammingData.ProgramSettings.Port3DisplayTime = durationMinutes;
                        ProgrammingData.ProgramSettings.Port3DisplayEndTime = DateTime.UtcNow;
                        ProgrammingData.IsBeforeWriteToLoggerPort3 = true;
                        ProgrammingData.IsPort3DiagnosticsRunning = false;
                        break;
                    case 4:
                        ProgrammingData.ProgramSettings.Port4DisplayTime = durationMinutes;
                        ProgrammingData.ProgramSettings.Port4DisplayEndTime = DateTime.UtcNow;
                        ProgrammingData.IsBeforeWriteToLoggerPort4 = true;
                        ProgrammingData.IsPort4DiagnosticsRunning = false;
                        break;
                    default:
                        ProgrammingData.ProgramSettings.Port1DisplayTime = durationMinutes;
                        break;
                }

                var instrumentConnection = (IFS950Connection)InstrumentConnectionManager.Instrument;
                var operationStatus = new CompletionStatus<FS950ConnectionPayloadBase>(OnStartSensorDiagnosticsComplete);
                // The cast to short holds for every listed duration: the longest entry, one week,
                // is 10080 minutes, well below 32767.
                instrumentConnection.StartSensorDiagnostics((short)durationMinutes, operationStatus);
            }
            catch (Exception e)
            {
                // A failed start request resumes polling and clears CommandRunning itself, then
                // logs the exception and shows the error box.
                string message = e.ToString();
                SetCurrentStatusPollingState(true);
                CommandRunning = false;
                if (string.IsNullOrEmpty(message))
                {
                    return;
                }
                _logger.Log(message, Category.Exception, Priority.High);
                message = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_UnabletoStartSensorDiagnostics;
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, message,
                                             Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_StartDiagnostics, MessageBoxImage.Hand);
            }
        }

        private void OnStartSensorDiagnosticsComplete(FS950ConnectionPayloadBase payload)
        {
            var message = string.Empty;
            try
            { 
                string title = string.Empty;
                // A failed start is only logged and no box is shown. Success shows an information
                // box.
                if (payload.Exception != null)
                {
                    message = payload.Exception.ToString();
                    _logger.Log(message, Category.Exception, Priority.High);
                    title = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_LogDiagnostics_Title;
                    return;
                }
                title = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_LogDiagnostics_Title;
                message = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_LogDiagnosticsSuccess_Message;
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, message, title, MessageBoxImage.Asterisk);
            }
            finally
            {
                // The finally block resumes polling and clears CommandRunning on both paths, which
                // ends the command that StartSensorDiagnostics began.
                SetCurrentStatusPollingState(true);
                CommandRunning = false;
            }
        }

        /// <summary>
        /// Builds the record shown in the small and full views. The record time and standard-time
        /// text use the logger's time zone from LoggerInstrumentDescriptor, so a descriptor must
        /// already be known. The unit fields come from the program settings in the payload. A null
        /// log record leaves the current record unchanged.
        /// </summary>
        private void HandleDiagnosticRecord(IFileLogRecord fileBody, IProgramSettings programSettings)
        {
            if (fileBody == null)
            {
                return;
            }
            var record = new SensorDiagnosticRecord
                {
                    RecordTime = fileBody.GetRecordDate((int)LoggerInstrumentDescriptor.TimeZoneId),
                    InstrumentId = InstrumentIdFL1500,
                    Data = fileBody.ToXml(_enUSCulture),
                    StandardTime = TimeZone.GetTimeZoneStandardTimeShort(TimeZone.GetTimeZoneStandardTime((int)LoggerInstrumentDescriptor.TimeZoneId)),
                    LevelIn = MeasurementUnitConverter.GetUnitType(programSettings.LevelUnit),
                    FlowIn = MeasurementUnitConverter.GetUnitType(programSettings.FlowUnit),
                    VelocityIn = MeasurementUnitConverter.GetUnitType(programSettings.VelocityUnit),
                    TemperatureIn = MeasurementUnitConverter.GetUnitType(programSettings.TemperatureUnit),
                };

            // Only the listed record types give a record. Any other type replaces
            // CurrentDiagnosticRecord with null, which empties the small view and disables the
            // full-view command.
            switch (fileBody.RecordType)
            {
                case FileLogRecordType.Sampler:
                    record.Sensor = 3;
                    break;
                case FileLogRecordType.FloDar:
                    record.Sensor = (short)SensorType.FloDar;
                    break;
                case FileLogRecordType.SVS:
                    record.Sensor = (short)SensorType.SVS;
                    break;
                case FileLogRecordType.US9000:
                    record.Sensor = (short)SensorType.US9000;
                    break;
                case FileLogRecordType.pH:
                    record.Sensor = (short)SensorType.pH;
                    break;
                case FileLogRecordType.Tote3:
                    record.Sensor = 10;
                    break;
                default:
                    record = null;
                    break;
            }
            CurrentDiagnosticRecord = record;
        }

        /// <summary>
        /// The durations are stored in minutes: 0, 60, 24 × 60 = 1440 and 7 × 24 × 60 = 10080. The
        /// first entry is selected, so the log-diagnostics command has a selection from the start.
        /// </summary>
        private void BuildDiagnosticDurationList()
        {
            DiagnosticDurationList.Add(new ComboItem(0, 0, "None"));
            DiagnosticDurationList.Add(new ComboItem(60, 0, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Settings_1Hour));
            DiagnosticDurationList.Add(new ComboItem(24 * 60, 0, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Settings_1Day));
            DiagnosticDurationList.Add(new ComboItem(7 * 24 * 60, 0, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Settings_1Week));
            SelectedDiagnosticDuration = DiagnosticDurationList[0];
        }

        #endregion

        #region Miscellaneous

        /// <summary>
        /// Sets the instrument descriptor.
        /// </summary>
        /// <param name="instrumentDescriptor">The source.</param>
        private void SetInstrumentDescriptor(InstrumentDescriptor instrumentDescriptor)
        {
            LoggerInstrumentDescriptor = instrumentDescriptor;
            OnPropertyChanged("LoggerSiteId");
            OnPropertyChanged("LoggerModel");
            OnPropertyChanged("LoggerTime");
            OnPropertyChanged("LoggerPowerSupplyVoltage");
            OnPropertyChanged("LoggerSerialNumber");
            OnPropertyChanged("LoggerModem");
            OnPropertyChanged("LoggerPort1Sensor");
            OnPropertyChanged("LoggerPort2Sensor");
            OnPropertyChanged("LoggerPort3Sensor");
            OnPropertyChanged("LoggerPort4Sensor");
            OnPropertyChanged("LoggerFirmwareVersion");
            OnPropertyChanged("LoggerBootVersion");
            OnPropertyChanged("LoggerDataLogUsedPercent");

            ((DelegateCommand)WriteToLoggerCommand).RaiseCanExecuteChanged();
            UpdateDiagnosticPortList();
        }

        /// <summary>
        /// Updates the diagnostic port list, based on the current instrument descriptor.
        /// 
        /// This is tricky, because the developer says that they want the SelectedDiagnosticPort to remain
        /// the same before and after calling this method (if that selected port still exists i.e. sensor type
        /// hasn't changed), but of course the ports may have changed order in the combo list.  Because the
        /// combo's items must match what is in the list, the *object* in memory must stay the same for the
        /// SelectedDiagnosticPort not just the items inside the object.
        /// </summary>
        private void UpdateDiagnosticPortList()
        {
            // Without a descriptor, the selection and the list are both cleared. The selection is
            // cleared first, so the combo does not point at an item after it is removed.
            if (LoggerInstrumentDescriptor == null)
            {
                SelectedDiagnosticPort = null;
                DiagnosticPortList.Clear();
                return;
            }
            // Remembers the selected port number, with 0 meaning nothing is selected, so the
            // selection can be found again after items are removed or inserted.
            byte curSelectedPortNum = (SelectedDiagnosticPort == null) ? (byte)0 : (byte)SelectedDiagnosticPort.Value1 ;
            try
            {
                // Look at each port in turn, and see if we need to remove or add something in the list
                byte j = 1;
                while (j <= 4)
                {
                    var sensorType = LoggerInstrumentDescriptor.GetSensorType(j);
                    // Remove if new sensor type is not what's in the list
                    ComboItem oldItem;
                    // Single throws when no item has this port, or when more than one has it. The
                    // catch block turns either case into "no old item".
                    try { oldItem = DiagnosticPortList.Single(s => s.Value1 == j); }    // find old item in list for this port if it exists
                    catch { oldItem = null; }                           // else result is null
                    if (oldItem != null)
                    {
                        // When the port still has the same sensor type, the existing item object
                        // is kept. A selection that points at it stays valid.
                        if ((int)sensorType == oldItem.Value2)     // same sensor type so nothing to do on this port
                        {
                            j++;
                            continue;
                        }

                        // remove old item
                        DiagnosticPortList.Remove(oldItem);
                        // If the selected port's item is removed, the remembered number is reset,
                        // so the finally block selects the first item instead.
                        if (curSelectedPortNum == j)
                        {
                            curSelectedPortNum = 0;
                        }
                    }
                    ComboItem itemToAdd = null;
                    // Only these sensor types support diagnostics and get an entry. Types such as
                    // SVS or NotAssigned leave the port out of the list.
                    switch (sensorType)
                    {
                        case SensorType.FloDar:
                        case SensorType.Tote3:
                        case SensorType.AV9000:
                        case SensorType.US9000:
                        case SensorType.pH:
                        case SensorType.BL900:
                            // Builds display text of the form "<Port text> 2 (<sensor name>)",
                            // using the localized port text and GetPortSensor for the name.
                            var displayName = string.Format("{0} {1} ({2})", Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950InstrumentViewModel_Port, j, GetPortSensor(j));
                            itemToAdd = new ComboItem(j, (int)sensorType, displayName);
                            break;

                        default:
                            // nothing to add for this port.
                            break;
                    }
                    if (itemToAdd != null)
                    {
                        // Add the new item in ascending port number order
                        Int32 k;
                        // Inserts the new item before the first item with a higher port number.
                        // For example, with ports 1 and 3 listed, a new item for port 2 goes in at
                        // index 1.
                        for (k = 0; k < DiagnosticPortList.Count; k++)
                        {
                            if (DiagnosticPortList[k].Value1 > itemToAdd.Value1)
                            {
                                DiagnosticPortList.Insert(k, itemToAdd);
                                return;
                            }
                        }
                        DiagnosticPortList.Add(itemToAdd);      // does not fit before other ports
                    }
                    j++;
                }
            }
            finally
            {
                // Update the list selection - either select the first item (if nothing was selected) or 
                // select the same port num that was selected before the list items were rearranged
                if (DiagnosticPortList.Count > 0)
                {
                    // The finally block also runs on the early return above. When nothing was
                    // selected, the first item becomes the selection. Otherwise, the item with the
                    // remembered port number is selected again.
                    if (curSelectedPortNum == 0)
                    {
                        SelectedDiagnosticPort = DiagnosticPortList[0];
                    }
                    else
                    {
                        foreach (var newItem in DiagnosticPortList.Where(prt => prt.Value1 == curSelectedPortNum))
                        {
                            SelectedDiagnosticPort = newItem;
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region CurrentStatus Timer

        /// <summary>
        /// Each tick runs at most one of these actions, in this order: stop the timer if the view
        /// is hidden, skip the tick while the connection is in bulk command mode, queue a silent
        /// program read if no program has been read yet, or otherwise read the current status.
        /// </summary>
        private void OnGetCurrentStatus(object s, EventArgs e)
        {
            if (!_isViewVisible)
            {
                CurrentStatusTimer.IsEnabled = false;
                return;
            }
            
            var instrumentConnection = InstrumentConnectionManager.Instrument as IFS950Connection;
            if (instrumentConnection != null && instrumentConnection.BulkCommandMode)
            {
                return;                
            }

            // The queued flag keeps a second read chain from starting while one is still running.
            // The chain clears the flag when it ends, on success or failure.
            if (!ProgrammingRead && !_readProgramFromLoggerQueued)
            {
                _readProgramFromLoggerQueued = true;
                DoReadProgramFromLogger(false);
                return;
            }

            // The first status read after the view becomes visible moves the timer from 2 to 5
            // seconds, so later ticks use the normal interval.
            if (CurrentStatusTimer.Interval == QuickPollingInterval) 
            {
                CurrentStatusTimer.Interval = NormalPollingInterval;
            }
            DoGetCurrentStatus();                              
        }

        /// <summary>
        /// True from the moment a timer tick starts a program read until that read chain ends. Each
        /// completion path of the chain clears it.
        /// </summary>
        private bool _readProgramFromLoggerQueued;
        
        /// <summary>
        /// The signature of the empty delegate that SetCurrentStatusPollingState queues on the
        /// dispatcher while it waits for a status read.
        /// </summary>
        private delegate void EmptyDelegate();

        #endregion
    }
}
