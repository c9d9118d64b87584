/*
 * Drives a WPF screen for one flow logger of the FL900 family. It builds the program settings tabs
 * over a shared IProgrammingData, reads and writes the logger program, loads and saves program
 * files, polls the logger's current status and runs sensor diagnostics. A DispatcherTimer drives
 * polling: early ticks read the program and instrument descriptor, and later ticks read the clock
 * and current status on a BackgroundWorker. Each user command sets CommandRunning, pauses polling
 * and waits for any running status read, does its work, then resumes polling and clears
 * CommandRunning in a finally or completion handler.
 */
using System;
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
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.FL900.Dialogs;
using Garlavia.Melmedor.FL900.Dialogs.ProgramSettingsDialogs;
using Garlavia.Melmedor.FL900.Events;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.FL900.ExtensionMethods;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.FL900.Views;
using Garlavia.Melmedor.PrimaryDevice;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Modbus.Garlavia.NBL.RPTemplate;
using eSensorTypeID = Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID;
using eDataSourceID = Modbus.Garlavia.NBL.TNBLDataSource.eDataSourceID;
using eDataParamID = Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID;

namespace Garlavia.Melmedor.FL900.ViewModels
{
	using Resources = Garlavia.Melmedor.Infrastructure.Properties.Resources;

	/// <summary>
	/// With the NonShared policy MEF creates a separate instance for each import, so each screen
	/// has its own timers, locks, cached tabs and worker state.
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class FL900InstrumentViewModel : ViewModelBase
	{
		/// <summary>
		/// The en-US culture is used only when diagnostic bodies are turned into XML, so stored
		/// record data does not depend on the user's regional settings.
		/// </summary>
		private readonly IFormatProvider _enUSCulture;
		private readonly ILoggerFacade _logger;
		private readonly ICommonDialogService _commonDialog;
		private readonly IFL900DialogService _fl900Dialog;
		private readonly IApplicationSettings _applicationSettings;
		/// <summary>
		/// Serializes every use of the logger connection. The worker threads and the restore, load
		/// and save paths all take it, so a status read cannot interleave with a program read, a
		/// diagnostic read or a file operation.
		/// </summary>
		private readonly object _commandBusyLock = new object();
		/// <summary>
		/// _commandRunning is true while a user command owns the logger, and _currentStatusRunning
		/// is true while a status read is in flight. Each flag has its own lock, held only for the
		/// single read or write of that flag.
		/// </summary>
		private readonly object _commandRunningLock = new object();
		private readonly object _currentStatusRunningLock = new object();
		private readonly ObservableCollection<ComboItem> _diagnosticPortList = new ObservableCollection<ComboItem>();
		private readonly ObservableCollection<ComboItem> _diagnosticDurationList = new ObservableCollection<ComboItem>();

		/// <summary>
		/// Tab views are created on first access through their properties and then reused, so each
		/// tab keeps one view model bound to the shared ProgrammingData.
		/// </summary>
		private UserControl _programGeneralSettingsTab;
		private UserControl _programCommunicationsTab;
		private UserControl _programSensorsTab;
		private UserControl _programSamplerTab;
		private UserControl _programAlarmsTab;

		/// <summary>
		/// True once the program has been read from the logger or loaded from a file. While it is
		/// false, the next timer tick reads the program instead of the status, and going offline
		/// clears it so a reconnect reads the program again.
		/// </summary>
		private bool _programmingRead;
		private string _settingsChangedMessage;
		private bool _commandRunning;
		private bool _currentStatusRunning;
		private bool _isViewVisible;
		/// <summary>
		/// Template cached from the last status read and handed back to the next one, so the worker
		/// reads it from the logger only when this is null. It is cleared when the view becomes
		/// visible and after a program is written.
		/// </summary>
		private TProgramTemplate _loggerProgramTemplate;
		/// <summary>
		/// Set by SetCurrentStatusPollingState. DoGetCurrentStatus checks it, so a tick that fires
		/// during a command starts no status read.
		/// </summary>
		private bool _pollingDisabled;
		private SensorDiagnosticRecord _currentDiagnosticRecord;
		private string _statusText;
		private readonly ISensorDiagnosticsSmallView _smallDiagnosticView;

		/// <summary>
		/// Descriptor last read from the logger, null until a program or status read succeeds.
		/// Writing is enabled only while it is set, and every Logger* display property reads from
		/// it.
		/// </summary>
		private NBLCustomSlaveID _loggerInstrumentDescriptor;
		private DateTime? _loggerTime;
		private ComboItem _selectedDiagnosticPort;
		private ComboItem _selectedDiagnosticDuration;

		#region constructors

		[ImportingConstructor]
		public FL900InstrumentViewModel(
			ILoggerFacade logger,
			ICommonDialogService commonDialog,
			IFL900DialogService fl900Dialog,
			IApplicationSettings applicationSettings)
		{
			_enUSCulture = CultureInfo.GetCultureInfo("en-US");

			_logger = logger;
			_logger.Log("Creating FL900InstrumentViewModel.", Category.Debug, Priority.None);

			_commonDialog = commonDialog;
			_fl900Dialog = fl900Dialog;
			_applicationSettings = applicationSettings;
			// The duration list is filled first so that SelectedDiagnosticDuration gets its
			// one-hour default. ValidateApplicationSettings then makes sure ProgramSettingsFolder
			// names an existing directory before any file dialog uses it.
			BuildDiagnosticDurationList();
			ValidateApplicationSettings();

			ProgrammingData = ServiceLocator.Current.GetInstance<IProgrammingData>("FL900ProgrammingDataInstallation");
			InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
			// The small diagnostic view is resolved by a name key built from the numeric FL900
			// sensor index, formatted as a plain integer string.
			var instrumentKey = string.Format("{0}", (short)SensorIndex.FL900);
			_smallDiagnosticView = ServiceLocator.Current.GetInstance<ISensorDiagnosticsSmallView>(instrumentKey);

			// With an empty property name, these weak listeners receive every PropertyChanged from
			// the connection manager and the programming data, without those objects keeping this
			// view model alive. ReceiveWeakEvent handles the events and Dispose removes the
			// listeners.
			PropertyChangedEventManager.AddListener((INotifyPropertyChanged)InstrumentConnectionManager, this, string.Empty);
			PropertyChangedEventManager.AddListener((INotifyPropertyChanged)ProgrammingData, this, string.Empty);

			CurrentStatusData = new ObservableCollection<CurrentStatusDataRecord>();
			// Polling starts at the quick interval, but the timer stays off until IsViewVisible
			// becomes true. The second timer only counts elapsed seconds while a diagnostic read
			// is waiting.
			CurrentStatusTimer = new DispatcherTimer { Interval = QuickPollingInterval };
			CurrentStatusTimer.Tick += OnGetCurrentStatus;
			SecondTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
			SecondTimer.Tick += SecondTimerTick;
			// EventAggregator is assigned last. The LoggerInstrumentDescriptor setter publishes
			// through it, so that setter must not run earlier in the constructor.
			EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
		}

		#endregion

		#region Dispose

		/// <summary>
		/// The weak listeners are removed only on an explicit dispose and only the first time;
		/// base.Dispose is called in every case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!Disposed)
			{
				if (disposing)
				{
					PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)InstrumentConnectionManager, this, string.Empty);
					PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)ProgrammingData, this, string.Empty);
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Weak events

		/// <summary>
		/// Returns true for events from the two known sources and false otherwise, as the weak
		/// event manager expects. A ConnectState change re-evaluates UiEnabled, InstrumentBusy and
		/// the CanExecute of every command. Going Offline also clears _programmingRead.
		/// </summary>
		public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			var propertyArgs = e as PropertyChangedEventArgs;
			if (propertyArgs == null)
				return false;

			if (sender is IInstrumentConnectionManager)
			{
				if (propertyArgs.PropertyName == "ConnectState")
				{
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

					if (InstrumentConnectionManager.ConnectState == ConnectState.Offline)
						_programmingRead = false;
				}
				return true;
			}

			if (sender is IProgrammingData)
			{
				switch (propertyArgs.PropertyName)
				{
					// A null or empty property name means all properties changed, so the
					// modified-settings message is recomputed in that case too. Any nonzero flags
					// value shows the message and zero clears it.
					case null:
					case "":
					case "ProgramSettingsModifiedFlags":
						SettingsChangedMessage = ProgrammingData.ProgramSettingsModifiedFlags == 0
							? string.Empty
							: Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsModifiedMessage;
						break;
				}
				return true;
			}

			return false;
		}

		#endregion

		#region Properties

		public UserControl SmallDiagnosticView
		{
			get { return _smallDiagnosticView as UserControl; }
		}

		public UserControl ProgramGeneralSettingsTab
		{
			// Only the general and communications tabs receive the SetCurrentStatusPollingState
			// callback, so their view models can pause and resume status polling.
			get { return _programGeneralSettingsTab ?? (_programGeneralSettingsTab = new ProgramGeneralSettingsView { DataContext = new ProgramGeneralSettingsViewModel(ProgrammingData, SetCurrentStatusPollingState) }); }
		}

		public UserControl ProgramCommunicationsTab
		{
			get { return _programCommunicationsTab ?? (_programCommunicationsTab = new ProgramCommunicationsView { DataContext = new ProgramCommunicationsViewModel(ProgrammingData, SetCurrentStatusPollingState) }); }
		}

		public UserControl ProgramSensorsTab
		{
			get { return _programSensorsTab ?? (_programSensorsTab = new ProgramSensorsView { DataContext = new ProgramSensorsViewModel(ProgrammingData) }); }
		}

		public UserControl ProgramSamplerTab
		{
			get { return _programSamplerTab ?? (_programSamplerTab = new ProgramSamplerView { DataContext = new ProgramSamplerViewModel(ProgrammingData) }); }
		}

		public UserControl ProgramAlarmsTab
		{
			get { return _programAlarmsTab ?? (_programAlarmsTab = new ProgramAlarmsView { DataContext = new ProgramAlarmsViewModel(ProgrammingData) }); }
		}

		public IProgrammingData ProgrammingData { get; private set; }
		private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

		public string SettingsChangedMessage
		{
			get { return _settingsChangedMessage; }
			set
			{
				if (_settingsChangedMessage == value)
					return;

				_settingsChangedMessage = value;
				OnPropertyChanged("SettingsChangedMessage");
			}
		}

		public bool InstrumentBusy
		{
			// True whenever ConnectState is anything other than Online.
			get { return InstrumentConnectionManager.ConnectState != ConnectState.Online; }
		}

		public bool CommandRunning
		{
			get { lock (_commandRunningLock) { return _commandRunning; } }
			// Every set, even to an unchanged value, raises the change and refreshes CanExecute on
			// the seven commands that test this flag. ViewFullSensorDiagnosticCommand is left out
			// because it depends only on CurrentDiagnosticRecord.
			set
			{
				lock (_commandRunningLock) { _commandRunning = value; }

				OnPropertyChanged("CommandRunning");
				((DelegateCommand)ReadFromLoggerCommand).RaiseCanExecuteChanged();
				((DelegateCommand)WriteToLoggerCommand).RaiseCanExecuteChanged();
				((DelegateCommand)LoadFromFileCommand).RaiseCanExecuteChanged();
				((DelegateCommand)SaveToFileCommand).RaiseCanExecuteChanged();
				((DelegateCommand)RestoreDefaultsCommand).RaiseCanExecuteChanged();
				((DelegateCommand)ReadSensorDiagnosticCommand).RaiseCanExecuteChanged();
				((DelegateCommand)LogDiagnosticsCommand).RaiseCanExecuteChanged();
			}
		}

		public bool CurrentStatusRunning
		{
			get { lock (_currentStatusRunningLock) { return _currentStatusRunning; } }
			set { lock (_currentStatusRunningLock) { _currentStatusRunning = value; } }
		}

		public bool IsViewVisible
		{
			get { return _isViewVisible; }
			// Becoming visible drops the cached descriptor (publishing null) and the cached
			// template, and returns to the quick interval so fresh data is read soon. Becoming
			// hidden stops the timer. Setting the same value does nothing.
			set
			{
				if (_isViewVisible == value)
					return;

				_isViewVisible = value;
				if (_isViewVisible)
				{
					LoggerInstrumentDescriptor = null;
					_loggerProgramTemplate = null;
					CurrentStatusTimer.Interval = QuickPollingInterval;
				}

				CurrentStatusTimer.IsEnabled = _isViewVisible;

				OnPropertyChanged("IsViewVisible");
			}
		}

		public bool UiEnabled
		{
			get
			{
				// When ProgrammingData reports that no connection is required, the UI stays
				// enabled even while offline; otherwise any state but Offline enables it.
				if (ProgrammingData.ConnectionRequired == false)
					return true;

				return InstrumentConnectionManager.ConnectState != ConnectState.Offline;
			}
		}

		public DispatcherTimer CurrentStatusTimer { get; set; }
		public ObservableCollection<CurrentStatusDataRecord> CurrentStatusData { get; set; }

		public SensorDiagnosticRecord CurrentDiagnosticRecord
		{
			get { return _currentDiagnosticRecord; }
			// Pushes the record into the small diagnostic view and raises SmallDiagnosticView so
			// the binding refreshes. It also re-evaluates ViewFullSensorDiagnosticCommand, which
			// needs a non-null record.
			set
			{
				_currentDiagnosticRecord = value;
				_smallDiagnosticView.SelectedDiagnosticRecord = _currentDiagnosticRecord;
				OnPropertyChanged("SmallDiagnosticView");
				((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Application setting that stores the FL900 settings folder.
		/// </summary>
		public string ProgramSettingsFolder
		{
			get { return _applicationSettings["ProgramSettingsFolder"]; }
			set
			{
				// A path that is not an existing directory is silently ignored and the stored
				// setting is left unchanged. The setter only updates the in-memory setting;
				// callers call SaveSettings to persist it.
				if (Directory.Exists(value) == false)
					return;

				_applicationSettings["ProgramSettingsFolder"] = value;
				OnPropertyChanged("ProgramSettingsFolder");
			}
		}

		public string StatusText
		{
			get { return _statusText; }
			private set
			{
				if (_statusText == value)
					return;

				_statusText = value;
				OnPropertyChanged("StatusText");
			}
		}

		#endregion

		#region EventAggregator publishing

		/// <summary>
		/// A event aggregator for publishing and subscribing to Prism events.
		/// </summary>
		public IEventAggregator EventAggregator { get; private set; }

		/// <summary>
		/// Sets a private variable and publishes the value.
		/// </summary>
		/// <param name="value">The updated FL900 instrument descriptor.</param>
		/// <remarks>
		/// Typically a GetEvent().Subscribe() subscriber's subscription action method uses this publishing method and one or 
		/// more public properties to get to the published NBLCustomSlaveID.
		/// </remarks>
		private NBLCustomSlaveID LoggerInstrumentDescriptor
		{
			get { return _loggerInstrumentDescriptor; }
			// Publishes on every set, including null and an unchanged value. It does not raise the
			// Logger* property changes; SetInstrumentDescriptor does that.
			set
			{
				_loggerInstrumentDescriptor = value;
				EventAggregator.GetEvent<LoggerInstrumentDescriptorUpdatedEvent>().Publish(value);
			}
		}

		#endregion

		#region System Configuration Info

		public string LoggerSiteId
		{
			get { return LoggerInstrumentDescriptor == null ? string.Empty : LoggerInstrumentDescriptor.SiteID; }
		}

		public string LoggerModel
		{
			get
			{
				string model = string.Empty;

				if (LoggerInstrumentDescriptor != null)
				{
					// Each known model type gets a fixed prefix before its localized name, and any
					// other model gives the localized unknown text. With no descriptor the result
					// is an empty string.
					switch (LoggerInstrumentDescriptor.ModelType)
					{
						case eModelType.mtFL900:
							model = string.Format("Garlavia {0}", Resources.FL900_ModelType_FL900);
							break;
						case eModelType.mtFL901:
							model = string.Format("Garlavia {0}", Resources.FL900_ModelType_FL901);
							break;
						case eModelType.mtFL902:
							model = string.Format("Garlavia {0}", Resources.FL900_ModelType_FL902);
							break;
						case eModelType.mtFL904:
							model = string.Format("Garlavia {0}", Resources.FL900_ModelType_FL904);
							break;
						default:
							model = Resources.FL900_ModelType_Unknown;
							break;
					}
				}

				return model;
			}
		}

		public DateTime? LoggerTime
		{
			get { return _loggerTime; }
			private set
			{
				_loggerTime = value;
				OnPropertyChanged("LoggerTime");
			}
		}

		public float? LoggerPowerSupplyVoltage
		{
			get { return LoggerInstrumentDescriptor == null ? (float?)null : LoggerInstrumentDescriptor.PowerSupplyVoltage; }
		}

		public string LoggerSerialNumber
		{
			get { return LoggerInstrumentDescriptor == null ? string.Empty : LoggerInstrumentDescriptor.SerialNumber; }
		}

		public string LoggerModem
		{
			get { return LoggerInstrumentDescriptor == null ? string.Empty : LoggerInstrumentDescriptor.ModemType.GetName(); }
		}

		public string LoggerPort1Sensor
		{
			get { return GetPortSensor(1); }
		}

		public string LoggerPort2Sensor
		{
			get { return GetPortSensor(2); }
		}

		public string LoggerPort3Sensor
		{
			get { return GetPortSensor(3); }
		}

		public string LoggerPort4Sensor
		{
			get { return GetPortSensor(4); }
		}

		public string LoggerFirmwareVersion
		{
			// F2 formats with two decimal places in the current culture; for example 1.5 displays
			// as 1.50 under en-US.
			get { return LoggerInstrumentDescriptor == null ? string.Empty : LoggerInstrumentDescriptor.AppFirmwareVersion.ToString("F2"); }
		}

		public string LoggerBootVersion
		{
			get { return LoggerInstrumentDescriptor == null ? string.Empty : LoggerInstrumentDescriptor.BootFirmwareVersion.ToString("F2"); }
		}

		public float? LoggerDataLogUsedPercent
		{
			get { return LoggerInstrumentDescriptor == null ? (float?)null : LoggerInstrumentDescriptor.PctDataLogUsed; }
		}

		#endregion

		#region Sensor Diagnostic Info

		public ObservableCollection<ComboItem> DiagnosticPortList
		{
			get { return _diagnosticPortList; }
		}

		public ComboItem SelectedDiagnosticPort
		{
			get { return _selectedDiagnosticPort; }
			set
			{
				_selectedDiagnosticPort = value;
				OnPropertyChanged("SelectedDiagnosticPort");
				((DelegateCommand)ReadSensorDiagnosticCommand).RaiseCanExecuteChanged();
			}
		}

		public ObservableCollection<ComboItem> DiagnosticDurationList
		{
			get { return _diagnosticDurationList; }
		}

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

		#endregion

		#region Second Timer

		private DispatcherTimer SecondTimer { get; set; }

		private int _secondTimerValue;

		public int? SecondTimerValue
		{
			// Null until the first tick, so the display is blank at zero; after three ticks it
			// reads 3.
			get { return _secondTimerValue < 1 ? (int?) null : _secondTimerValue; }
		}

		protected bool StatusTimerIsEnabled
		{
			set
			{
				// Only a real state change resets the counter to zero and starts or stops the
				// timer. The change notification blanks the display at once.
				if (SecondTimer.IsEnabled == value)
					return;

				_secondTimerValue = 0;

				SecondTimer.IsEnabled = value;
				OnPropertyChanged("SecondTimerValue");
			}
		}

		private void SecondTimerTick(object sender, EventArgs e)
		{
			_secondTimerValue++;
			OnPropertyChanged("SecondTimerValue");
		}

		#endregion

		#region ReadFromLoggerCommand

		private ICommand _readFromLoggerCommand;

		public ICommand ReadFromLoggerCommand
		{
			// Commands are created lazily on first access. The DelegateCommand casts elsewhere
			// rely on every command property returning a DelegateCommand.
			get { return _readFromLoggerCommand ?? (_readFromLoggerCommand = new DelegateCommand(OnReadFromLogger, ReadFromLoggerEnabled)); }
		}

		private void OnReadFromLogger()
		{
			// Passing true shows a message box on failure; the automatic read from the polling
			// timer passes false.
			DoReadProgramFromLogger(true);
		}

		private bool ReadFromLoggerEnabled()
		{
			return !CommandRunning;
		}

		#endregion

		#region LoadFromFileCommand

		private ICommand _loadFromFileCommand;

		public ICommand LoadFromFileCommand
		{
			get { return _loadFromFileCommand ?? (_loadFromFileCommand = new DelegateCommand(OnLoadFromFile, LoadFromFileEnabled)); }
		}

		private void OnLoadFromFile()
		{
			DoLoadProgramFromFile();
		}

		private bool LoadFromFileEnabled()
		{
			return !CommandRunning;
		}

		#endregion

		#region SaveToFileCommand

		private ICommand _saveToFileCommand;

		public ICommand SaveToFileCommand
		{
			get { return _saveToFileCommand ?? (_saveToFileCommand = new DelegateCommand(OnSaveToFile, SaveToFileEnabled)); }
		}

		private void OnSaveToFile()
		{
			DoSaveProgramToFile();
		}

		private bool SaveToFileEnabled()
		{
			return !CommandRunning;
		}

		#endregion

		#region WriteToLoggerCommand

		private ICommand _writeToLoggerCommand;

		public ICommand WriteToLoggerCommand
		{
			get { return _writeToLoggerCommand ?? (_writeToLoggerCommand = new DelegateCommand(OnWriteToLogger, WriteToLoggerEnabled)); }
		}

		private void OnWriteToLogger()
		{
			DoWriteProgramToLogger();
		}

		private bool WriteToLoggerEnabled()
		{
			// Writing needs a descriptor from the logger, because the consistency check compares
			// the program with the logger's model and detected sensors.
			return (!CommandRunning && LoggerInstrumentDescriptor != null);
		}

		#endregion

		#region RestoreDefaultsCommand

		private ICommand _restoreDefaultsCommand;

		public ICommand RestoreDefaultsCommand
		{
			get { return _restoreDefaultsCommand ?? (_restoreDefaultsCommand = new DelegateCommand(OnRestoreDefaults, RestoreDefaultsEnabled)); }
		}

		private void OnRestoreDefaults()
		{
			DoRestoreDefaults();
		}

		private bool RestoreDefaultsEnabled()
		{
			return !CommandRunning;
		}

		#endregion

		#region Sensor Diagnostic Commands

		private ICommand _readSensorDiagnosticCommand;

		public ICommand ReadSensorDiagnosticCommand
		{
			get { return _readSensorDiagnosticCommand ?? (_readSensorDiagnosticCommand = new DelegateCommand(ReadSensorDiagnosticExecute, ReadSensorDiagnosticEnabled)); }
		}

		private void ReadSensorDiagnosticExecute()
		{
			// Value1 holds the port number and Value2 the sensor type, as built in
			// UpdateDiagnosticPortList; the sensor type is only logged here.
			var portNumber = (byte)SelectedDiagnosticPort.Value1;
			var sensorType = (eSensorTypeID)SelectedDiagnosticPort.Value2;
			_logger.Log(string.Format("FL900InstrumentViewModel.ReadSensorDiagnosticCommand(), portNumber={0}, sensor={1}.", portNumber, sensorType), Category.Debug, Priority.None);

			ReadSensorDiagnosticRecord(portNumber);
		}

		private bool ReadSensorDiagnosticEnabled()
		{
			return (!CommandRunning && SelectedDiagnosticPort != null);
		}

		private ICommand _logDiagnosticsCommand;

		public ICommand LogDiagnosticsCommand
		{
			get { return _logDiagnosticsCommand ?? (_logDiagnosticsCommand = new DelegateCommand(LogDiagnosticsExecute, LogDiagnosticsEnabled)); }
		}

		private void LogDiagnosticsExecute()
		{
			// Value1 of a duration item is the length in minutes.
			StartSensorDiagnostics(SelectedDiagnosticDuration.Value1);
		}

		private bool LogDiagnosticsEnabled()
		{
			return (!CommandRunning && SelectedDiagnosticDuration != null);
		}

		private ICommand _viewFullSensorDiagnosticCommand;

		public ICommand ViewFullSensorDiagnosticCommand
		{
			get { return _viewFullSensorDiagnosticCommand ?? (_viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled)); }
		}

		private void ViewFullSensorDiagnosticExecute()
		{
			_logger.Log("FL900InstrumentViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
			_fl900Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
		}

		private bool ViewFullSensorDiagnosticEnabled()
		{
			return (CurrentDiagnosticRecord != null);
		}

		#endregion

		#region Polling state

		/// <summary>
		/// Enabling turns the timer on even when the view is hidden; the next tick then turns it
		/// off again. Disabling sets _pollingDisabled first so no new status read can start, then
		/// waits for any read already in flight.
		/// </summary>
		private void SetCurrentStatusPollingState(bool isPollingActive)
		{
			_pollingDisabled = !isPollingActive;
			CurrentStatusTimer.IsEnabled = isPollingActive;
			if (_pollingDisabled)
			{
				// Wait till current status polling completes.
				while (CurrentStatusRunning)
				{
					// Invoking an empty delegate at Background priority makes the dispatcher first
					// run queued work of higher priority. That work includes the status worker's
					// completion handler, which clears CurrentStatusRunning on this thread, so
					// without this pump the loop could spin forever.
					Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new EmptyDelegate(delegate { }));
				}
			}
		}

		#endregion

		#region DoRestoreDefaults

		private void DoRestoreDefaults()
		{
			// CommandRunning is set and polling paused before the prompt, so answering No returns
			// through the finally, which resumes polling. An FL900Exception is logged and shown;
			// any other exception is logged and rethrown after the finally has run.
			if (CommandRunning == true)
				return;

			try
			{
				CommandRunning = true;
				SetCurrentStatusPollingState(false);

				var s = _commonDialog.ShowMessageBox(Application.Current.MainWindow, Resources.FL900_ViewModels_FL900InstrumentViewModel_RestoreDefaultsPrompt, Resources.FL900_ViewModels_FL900InstrumentViewModel_RestoreDefaultsTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
				if (s != MessageBoxResult.Yes) return;

				try
				{
					lock (_commandBusyLock)
					{
						ProgrammingData.Clear(true);
						ProgrammingData.SetDisplayUnitsToPreferredUnitsForLogger();
					}
				}
				catch (Exception ex)
				{
					_logger.Log(ex.ToString(), Category.Exception, Priority.High);
					if (ex is FL900Exception)
					{
						_commonDialog.ShowMessageBox(Application.Current.MainWindow, (ex as FL900Exception).Message, Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsRestoreDefaults);
					}
					else
						throw;
				}
			}
			finally
			{
				SetCurrentStatusPollingState(true);
				CommandRunning = false;
			}
		}

		#endregion

		#region DoReadProgramFromLogger

		private void DoReadProgramFromLogger(bool showErrorMessageOnFailure)
		{
			// The handlers are attached before the busy check; when a command is already running,
			// the worker is simply never started.
			var bw = new BackgroundWorker();
			bw.DoWork += ((sender, args) =>
			{
				try
				{
					lock (_commandBusyLock)
					{
						var connection = (IFL900Connection)args.Argument;
						// The descriptor is read before the template, and the two travel back as a
						// list. A failure is stored in Result as the exception itself, which keeps
						// args.Error empty, because reading Result when Error is set would throw
						// in the completion handler.
						args.Result = new List<object> { connection.ReadInstrumentDescriptor(), connection.ReadProgramTemplate() };
					}
				}
				catch (Exception ex)
				{
					args.Result = ex;
				}
			});
			bw.RunWorkerCompleted += ((sender, args) =>
			{
				string errorText = string.Empty;
				try
				{

					NBLCustomSlaveID loggerDescriptor = null;
					TProgramTemplate template = null;
					var data = args.Result as List<object>;
					if (data != null)
					{
						try
						{
							// The casts sit in their own try so that a malformed result becomes
							// error text instead of escaping the handler. _programmingRead is set
							// only when both casts succeed.
							loggerDescriptor = (NBLCustomSlaveID)data[0];
							template = (TProgramTemplate)data[1];
							_programmingRead = true;
						}
						catch (Exception ex)
						{
							errorText = ex.ToString();
						}
					}
					else if (args.Result is Exception)
						errorText = args.Result.ToString();

					if (string.IsNullOrEmpty(errorText))
					{
						_logger.Log("FL900InstrumentViewModel - Load program from logger successful.", Category.Info, Priority.None);
						var retVal = true;
						// retVal starts true and changes only through the mismatch dialog; later
						// it decides whether the modified flags are cleared.
						if (loggerDescriptor.SensorConfigurationError == true)
						{
							_logger.Log("FL900InstrumentViewModel - Sensor configuration error detected.", Category.Info, Priority.None);
							_fl900Dialog.ShowProgramSensorMismatchDialog(Application.Current.MainWindow, ref retVal);

							if (retVal == true)
							{
								// Set the logger descriptor sensor types to those of the program template.
								eSensorTypeID port1 = eSensorTypeID.stNotDetected;
								eSensorTypeID port2 = eSensorTypeID.stNotDetected;
								eSensorTypeID port3 = eSensorTypeID.stNotDetected;
								eSensorTypeID port4 = eSensorTypeID.stNotDetected;

								// For each port, the last log channel sourced from it supplies the
								// sensor type, and a port with no channel stays stNotDetected.
								// Example: a stFlodarLSV channel on srcPort1 and a stUS9000P
								// channel on srcPort3 give the types stFlodarLSV, stNotDetected,
								// stUS9000P, stNotDetected.
								foreach (var sensor in template.LogChannels)
								{
									if (sensor.DataSource == eDataSourceID.srcPort1)
										port1 = sensor.SensorType;
									else if (sensor.DataSource == eDataSourceID.srcPort2)
										port2 = sensor.SensorType;
									else if (sensor.DataSource == eDataSourceID.srcPort3)
										port3 = sensor.SensorType;
									else if (sensor.DataSource == eDataSourceID.srcPort4)
										port4 = sensor.SensorType;
								}

								loggerDescriptor.SetSensorType(1, port1);
								loggerDescriptor.SetSensorType(2, port2);
								loggerDescriptor.SetSensorType(3, port3);
								loggerDescriptor.SetSensorType(4, port4);

							}
						}


						// The programming data receives the descriptor and the template before the
						// descriptor is published. It does not go through SetInstrumentDescriptor,
						// so the Logger* display properties update on the next status read.
						// WriteToLoggerCommand's CanExecute is refreshed when CommandRunning is
						// cleared in the finally.
						ProgrammingData.InstrumentDescriptor.SetSource(loggerDescriptor);
						ProgrammingData.CopyFrom(template);
						LoggerInstrumentDescriptor = loggerDescriptor;

						// The port settings view currently open in the sensors tab reloads its
						// primary device data, so it shows the values just copied in.
						var sensorViewModel = ProgramSensorsTab.DataContext as ProgramSensorsViewModel;
						if (sensorViewModel != null)
						{
							if (sensorViewModel.CurrentPortView != null)
							{
								var vm = sensorViewModel.CurrentPortView.DataContext as ProgramSettingsDialogViewModelBase;
								if (vm != null)
								{
									vm.LoadPrimaryDeviceData();
								}
							}
						}

						// If the user declined the sensor-type override, the modified flags stay
						// set and the settings-modified message keeps showing.
						if (retVal == true)
							ProgrammingData.ClearProgramSettingsModifiedFlags();

					}
					else
					{
						_logger.Log(errorText, Category.Exception, Priority.High);
						if (showErrorMessageOnFailure == true)
							_commonDialog.ShowMessageBox(Application.Current.MainWindow, Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsReadError, Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsReadFromLogger, MessageBoxImage.Hand);
					}
				}
				finally
				{
					StatusText = string.Empty;
					SetCurrentStatusPollingState(true);
					CommandRunning = false;
				}
			});

			if (CommandRunning == true)
				return;

			CommandRunning = true;
			// Pausing polling waits for any status read to finish before the worker starts.
			SetCurrentStatusPollingState(false);
			StatusText = Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsReadFromLoggerStatus;

			// The connection object is passed as the worker argument and cast to IFL900Connection
			// on the worker thread.
			bw.RunWorkerAsync(InstrumentConnectionManager.Instrument);
		}

		#endregion

		#region DoWriteProgramToLogger

		private void DoWriteProgramToLogger()
		{
			if (CommandRunning == true)
				return;

			try
			{
				CommandRunning = true;
				SetCurrentStatusPollingState(false);

				// Unused settings are reset to defaults before validation, so values left in
				// unused settings are not validated. Validation, the consistency check and the
				// programming dialog each end the command early on failure or refusal, and the
				// finally still resumes polling.
				ProgrammingData.SetUnusedSettingsToDefaults();
				if (ProgrammingData.Validate() == false)
				{
					var msg = Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsInvalid;
					var cap = Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsInvalidHeading;
					_commonDialog.ShowMessageBox(Application.Current.MainWindow, msg, cap, MessageBoxImage.Hand);
					return;
				}

				if (CheckProgramSettingsConsistency(LoggerInstrumentDescriptor) == false)
					return;

				if (_fl900Dialog.ShowProgramFL900Dialog(Application.Current.MainWindow, (IFL900Connection)InstrumentConnectionManager.Instrument, ProgrammingData) == false)
					return;

				// After a confirmed write, the cached descriptor (publishing null) and the cached
				// template are dropped, so the next status read fetches both again from the
				// logger. WriteToLoggerCommand stays disabled until then.
				LoggerInstrumentDescriptor = null;
				_loggerProgramTemplate = null;
			}
			finally
			{
				SetCurrentStatusPollingState(true);
				CommandRunning = false;
			}
		}

		#endregion

		#region CheckProgramSettingsConsistency

		/// <summary>
		/// Returns true when the program may be written. Each check either passes or shows a Yes/No
		/// warning: No returns false at once and Yes moves on. Each goto case jumps to the
		/// mtUnknown label of its own switch, chaining the checks: model ports, shared rain, modem
		/// and flow checks, SVS checks, unavailable ports, then a per-port sensor match whose
		/// mtUnknown label returns true. A model other than the five listed throws.
		/// </summary>
		private bool CheckProgramSettingsConsistency(NBLCustomSlaveID descriptor)
		{
			var connInstDesc = new InstrumentDescriptor(descriptor);

			// A model case warns only when none of that model's ports logs any channel. For
			// example, an mtFL902 program that logs only on Port3 fails all three Any tests, so
			// the user is asked to confirm.
			switch (connInstDesc.ModelType)
			{
				case eModelType.mtFL900:
				case eModelType.mtFL901:
					if (ProgrammingData.Port0Sensor.Channels.Any(ch => ch.IsLogged == true) ||
						ProgrammingData.Port1Sensor.Channels.Any(ch => ch.IsLogged == true) ||
						ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_ProgramConsistency_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_ProgramConsistency_Caption))
						goto case eModelType.mtUnknown;
					else
						return false;

				case eModelType.mtFL902:
					if (ProgrammingData.Port0Sensor.Channels.Any(ch => ch.IsLogged == true) ||
						ProgrammingData.Port1Sensor.Channels.Any(ch => ch.IsLogged == true) ||
						ProgrammingData.Port2Sensor.Channels.Any(ch => ch.IsLogged == true) ||
						ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_ProgramConsistency_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_ProgramConsistency_Caption))
						goto case eModelType.mtUnknown;
					else
						return false;

				case eModelType.mtFL904:
					if (ProgrammingData.Port0Sensor.Channels.Any(ch => ch.IsLogged == true) ||
						ProgrammingData.Port1Sensor.Channels.Any(ch => ch.IsLogged == true) ||
						ProgrammingData.Port2Sensor.Channels.Any(ch => ch.IsLogged == true) ||
						ProgrammingData.Port3Sensor.Channels.Any(ch => ch.IsLogged == true) ||
						ProgrammingData.Port4Sensor.Channels.Any(ch => ch.IsLogged == true) ||
						ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_ProgramConsistency_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_ProgramConsistency_Caption))
						goto case eModelType.mtUnknown;
					else
						return false;

				// Reached directly for an unknown model and by goto from the model cases. An
				// unknown model skips every model-specific check below and reaches return true
				// after the rain, modem and Port1 flow checks.
				case eModelType.mtUnknown:
					// Warns only if Port0 logs a rain bucket channel and the logger reports no
					// rain support.
					if (ProgrammingData.Port0Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptRainAccumBucket && ch.IsLogged == true) && connInstDesc.RainSupported == false &&
						ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_RainGuage_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_RainGuage_Caption) == false) return false;

					// Checked only when the program enables a modem of some type. A logger with no
					// modem and a logger with a different modem type each produce their own
					// warning.
					if (ProgrammingData.ModemEnabled == true && ProgrammingData.ModemType != eModemType.mdNone)
					{
						if (connInstDesc.ModemType == eModemType.mdNone)
						{
							if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_Modemtype_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_Modemtype_Caption) == false)
								return false;
						}
						else
						{
							if (connInstDesc.ModemType != ProgrammingData.ModemType)
							{
								if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_ModemtypeMismatch_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_ModemtypeMismatch_Caption) == false)
									return false;
							}
						}
					}

					// Flow checks run only for the ports the model has: Port1 always, Port2 for
					// mtFL902 and mtFL904, and Ports 3 and 4 only for mtFL904.
					if (CheckFlowSettingsPort1(connInstDesc) == false)
						return false;

					if (connInstDesc.ModelType == eModelType.mtFL902 || connInstDesc.ModelType == eModelType.mtFL904)
					{
						if (CheckFlowSettingsPort2(connInstDesc) == false)
							return false;
					}

					if (connInstDesc.ModelType == eModelType.mtFL904)
					{
						if (CheckFlowSettingsPort3(connInstDesc) == false)
							return false;
						if (CheckFlowSettingsPort4(connInstDesc) == false)
							return false;
					}

					// Synchronous Velocity Scan (SVS)
					// The FL900 series flow logger provides the ability to include 2 SVS velocity integral 
					// channels when a Flo-Dar sensor is attached to that port.
					switch (connInstDesc.ModelType)
					{
						case eModelType.mtFL900:
						case eModelType.mtFL901:
							// mtFL900 and mtFL901 pass unless Port1 is stFlodarLSV with an SVS
							// port selected; in that case the NoSVSAvailable warning decides.
							if (ProgrammingData.Port1Sensor.SensorType != eSensorTypeID.stFlodarLSV
								|| ProgrammingData.Port1Sensor.FloDarSettings.IsSvsPortSelected == false
								|| ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_NoSVSAvailable_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_NoSVSAvailable_Caption))
									goto case eModelType.mtUnknown;
							return false;

						case eModelType.mtFL902:
							// On mtFL902, a stFlodarLSV Port1 with SVS selected needs Port2 to be
							// the SVS sensor, and the reverse; each mismatch shows its own port's
							// warning.
							if (ProgrammingData.Port1Sensor.SensorType == eSensorTypeID.stFlodarLSV
								&& ProgrammingData.Port1Sensor.FloDarSettings.IsSvsPortSelected == true
								&& ProgrammingData.Port2Sensor.SensorType != eSensorTypeID.stSigmaSVSSensor)
							{
								if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_Port1SVSMistatch_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_Port1SVSMistatch_Caption) == false) return false;
							}
							if (ProgrammingData.Port2Sensor.SensorType == eSensorTypeID.stFlodarLSV
								&& ProgrammingData.Port2Sensor.FloDarSettings.IsSvsPortSelected == true
								&& ProgrammingData.Port1Sensor.SensorType != eSensorTypeID.stSigmaSVSSensor)
							{
								if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_Port2SVSMistatch_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_Port2SVSMistatch_Caption) == false) return false;
							}
							goto case eModelType.mtUnknown;

						case eModelType.mtFL904:
							// On mtFL904, each stFlodarLSV port with SVS selected must name in
							// SVSSource a port whose programmed sensor is the SVS sensor. A source
							// of none or test counts as a mismatch.
							if (ProgrammingData.Port1Sensor.SensorType == eSensorTypeID.stFlodarLSV
								&& ProgrammingData.Port1Sensor.FloDarSettings.IsSvsPortSelected == true
								&& IsPortAnSvs(ProgrammingData.Port1Sensor.FloDarSettings.SVSSource) == false)
							{
								if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_Port1SVSMistatch_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_Port1SVSMistatch_Caption) == false) return false;
							}
							if (ProgrammingData.Port2Sensor.SensorType == eSensorTypeID.stFlodarLSV
								&& ProgrammingData.Port2Sensor.FloDarSettings.IsSvsPortSelected == true
								&& IsPortAnSvs(ProgrammingData.Port2Sensor.FloDarSettings.SVSSource) == false)
							{
								if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_Port2SVSMistatch_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_Port2SVSMistatch_Caption) == false) return false;
							}
							if (ProgrammingData.Port3Sensor.SensorType == eSensorTypeID.stFlodarLSV
								&& ProgrammingData.Port3Sensor.FloDarSettings.IsSvsPortSelected == true
								&& IsPortAnSvs(ProgrammingData.Port3Sensor.FloDarSettings.SVSSource) == false)
							{
								if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_Port3SVSMistatch_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_Port3SVSMistatch_Caption) == false) return false;
							}
							if (ProgrammingData.Port4Sensor.SensorType == eSensorTypeID.stFlodarLSV
								&& ProgrammingData.Port4Sensor.FloDarSettings.IsSvsPortSelected == true
								&& IsPortAnSvs(ProgrammingData.Port4Sensor.FloDarSettings.SVSSource) == false)
							{
								if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_Port4SVSMistatch_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_Port4SVSMistatch_Caption) == false) return false;
							}
							goto case eModelType.mtUnknown;

						case eModelType.mtUnknown:
							// Warns when channels are logged on ports the model lacks: Ports 2 to
							// 4 on mtFL900/mtFL901, and Ports 3 and 4 on mtFL902. mtFL904 and
							// unknown models have nothing to check at this step.
							switch (connInstDesc.ModelType)
							{
								case eModelType.mtFL900:
								case eModelType.mtFL901:
									if (ProgrammingData.Port2Sensor.Channels.Any(ch => ch.IsLogged == true) == false &&
										ProgrammingData.Port3Sensor.Channels.Any(ch => ch.IsLogged == true) == false &&
										ProgrammingData.Port4Sensor.Channels.Any(ch => ch.IsLogged == true) == false)
										goto case eModelType.mtUnknown;

									if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_PortNotAvailable_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_PortNotAvailable_Caption))
										goto case eModelType.mtUnknown;
									return false;

								case eModelType.mtFL902:
									if (ProgrammingData.Port3Sensor.Channels.Any(ch => ch.IsLogged == true) == false &&
										ProgrammingData.Port4Sensor.Channels.Any(ch => ch.IsLogged == true) == false)
										goto case eModelType.mtUnknown;

									if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_PortNotAvailable_ErrorMsg, Resources.FL900_ViewModels_FL900InstrumentViewModel_PortNotAvailable_Caption))
										goto case eModelType.mtUnknown;
									return false;
								
								case eModelType.mtUnknown:
								case eModelType.mtFL904:
									// Check that program settings sensor configuration match logger.
									switch (connInstDesc.ModelType)
									{
										case eModelType.mtFL900:
										case eModelType.mtFL901:
											if (ProgrammingData.Port1Sensor.SensorType == connInstDesc.GetSensorType(1))
												goto case eModelType.mtUnknown;
											if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsMismatch, Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsMismatchHeading)) goto case eModelType.mtUnknown;
											return false;

										case eModelType.mtFL902:
											if (ProgrammingData.Port1Sensor.SensorType == connInstDesc.GetSensorType(1) &&
												ProgrammingData.Port2Sensor.SensorType == connInstDesc.GetSensorType(2))
												goto case eModelType.mtUnknown;
											if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsMismatch, Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsMismatchHeading)) goto case eModelType.mtUnknown;
											return false;

										case eModelType.mtFL904:
											if (ProgrammingData.Port1Sensor.SensorType == connInstDesc.GetSensorType(1) &&
												ProgrammingData.Port2Sensor.SensorType == connInstDesc.GetSensorType(2) &&
												ProgrammingData.Port3Sensor.SensorType == connInstDesc.GetSensorType(3) &&
												ProgrammingData.Port4Sensor.SensorType == connInstDesc.GetSensorType(4))
												goto case eModelType.mtUnknown;
											if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsMismatch, Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsMismatchHeading)) goto case eModelType.mtUnknown;
											return false;

										case eModelType.mtUnknown:
											// Reached by every passing path through goto, and
											// directly for an unknown model; it is the only place
											// this method returns true.
											return true;

										default:
											throw new ArgumentOutOfRangeException();
									}

								default:
										throw new ArgumentOutOfRangeException();
							}

						default:
							throw new ArgumentOutOfRangeException();
					}

				default:// Unknown logger type.
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Reads the program's sensor on the given source port, not the logger's. None and test
		/// sources are never SVS, and any other value throws.
		/// </summary>
		private bool IsPortAnSvs(eDataSourceID port)
		{
			switch (port)
			{
				case eDataSourceID.srcPort1:
					return (ProgrammingData.Port1Sensor.SensorType == eSensorTypeID.stSigmaSVSSensor);
				case eDataSourceID.srcPort2:
					return (ProgrammingData.Port2Sensor.SensorType == eSensorTypeID.stSigmaSVSSensor);
				case eDataSourceID.srcPort3:
					return (ProgrammingData.Port3Sensor.SensorType == eSensorTypeID.stSigmaSVSSensor);
				case eDataSourceID.srcPort4:
					return (ProgrammingData.Port4Sensor.SensorType == eSensorTypeID.stSigmaSVSSensor);
				case eDataSourceID.srcNone:
				case eDataSourceID.srcTest:
					return false;
				default:
					throw new ArgumentOutOfRangeException("port");
			}
		}

		/// <summary>
		/// Applies only when Port1 logs a level channel and is not stIM9001P. It then requires a
		/// logged flow channel, and for the listed primary device types a velocity source: with
		/// stUS9000P the velocity comes from another port depending on the model; otherwise Port1
		/// must log velocity itself. Other primary device types need no velocity check.
		/// </summary>
		private bool CheckFlowSettingsPort1(InstrumentDescriptor connInstDesc)
		{
			if (ProgrammingData.Port1Sensor.SensorType == eSensorTypeID.stIM9001P)
				return true;

			if (ProgrammingData.Port1Sensor.Channels.FirstOrDefault(ch => ch.IsLogged == true && ch.ChannelType == eDataParamID.dptLevel) != null)
			{
				if (ProgrammingData.Port1Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptFlow && ch.IsLogged == true) == false)
				{
					if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort1_Msg1, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption) == false)
						return false;
				}

				switch (ProgrammingData.Port1Sensor.FlowSettings.PrimaryDeviceId)
				{
					case PrimaryDeviceType.pdtFlumeISO:
					case PrimaryDeviceType.pdtIsoPalf:
					case PrimaryDeviceType.pdtPalmer:
					case PrimaryDeviceType.pdtParshall:
					case PrimaryDeviceType.pdtWeir:
						if (ProgrammingData.Port1Sensor.SensorType == eSensorTypeID.stUS9000P)
						{
							switch (connInstDesc.ModelType)
							{
								case eModelType.mtUnknown:
									return true;

								case eModelType.mtFL900:
								case eModelType.mtFL901:
									// mtFL900 and mtFL901 have no other port to supply velocity,
									// as the unavailable-port check shows, so stUS9000P with one
									// of these devices always warns.
									if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort1_Msg2, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
										goto case eModelType.mtUnknown;
									return false;

								case eModelType.mtFL902:
									// On mtFL902, velocity must come from Port2 and Port2 must log
									// a velocity channel; each failure has its own warning.
									if (ProgrammingData.Port1Sensor.FlowSettings.VelocityInputSourceId != eDataSourceID.srcPort2)
									{
										if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort1_Msg3, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
											goto case eModelType.mtUnknown;
										return false;
									}
									if (ProgrammingData.Port2Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptVelocity && ch.IsLogged == true))
										goto case eModelType.mtUnknown;
									if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort1_Msg4, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
										goto case eModelType.mtUnknown;
									return false;

								case eModelType.mtFL904:
									// On mtFL904, any port except Port1 may supply velocity, as
									// long as that port logs velocity. Example: a source of
									// srcPort3 passes silently when Port3 logs velocity, and shows
									// the Msg5 warning when it does not.
									if (ProgrammingData.Port1Sensor.FlowSettings.VelocityInputSourceId == eDataSourceID.srcPort1)
									{
										if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort1_Msg6, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
											goto case eModelType.mtUnknown;
										return false;
									}
									else if (Us9000RequiredVelocityLogged(ProgrammingData.Port1Sensor.FlowSettings.VelocityInputSourceId) == true)
									{
										goto case eModelType.mtUnknown;
									}
									if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort1_Msg5, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
										goto case eModelType.mtUnknown;
									return false;

								default:
									throw new ArgumentOutOfRangeException();
							}
						}
						if (ProgrammingData.Port1Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptVelocity && ch.IsLogged == true) == false)
						{
							if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort1_Msg7, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption) == false)
								return false;
						}
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Same pattern as Port1. stUS9000P on Port2 passes without checks on unknown, mtFL900 and
		/// mtFL901. mtFL902 requires velocity from Port1 with a logged velocity channel there, and
		/// mtFL904 requires another port that logs velocity.
		/// </summary>
		private bool CheckFlowSettingsPort2(InstrumentDescriptor connInstDesc)
		{
			if (ProgrammingData.Port2Sensor.SensorType == eSensorTypeID.stIM9001P)
				return true;

			if (ProgrammingData.Port2Sensor.Channels.FirstOrDefault(ch => ch.IsLogged == true && ch.ChannelType == eDataParamID.dptLevel) != null)
			{
				if (ProgrammingData.Port2Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptFlow && ch.IsLogged == true) == false)
				{
					if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort2_Msg1, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption) == false)
						return false;
				}

				switch (ProgrammingData.Port2Sensor.FlowSettings.PrimaryDeviceId)
				{
					case PrimaryDeviceType.pdtFlumeISO:
					case PrimaryDeviceType.pdtIsoPalf:
					case PrimaryDeviceType.pdtPalmer:
					case PrimaryDeviceType.pdtParshall:
					case PrimaryDeviceType.pdtWeir:
						if (ProgrammingData.Port2Sensor.SensorType == eSensorTypeID.stUS9000P)
						{
							switch (connInstDesc.ModelType)
							{
								case eModelType.mtUnknown:
								case eModelType.mtFL900:
								case eModelType.mtFL901:
									return true;
								case eModelType.mtFL902:
									if (ProgrammingData.Port2Sensor.FlowSettings.VelocityInputSourceId != eDataSourceID.srcPort1)
									{
										if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort2_Msg2, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
											goto case eModelType.mtUnknown;
										return false;
									}
									if (ProgrammingData.Port1Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptVelocity && ch.IsLogged == true))
										goto case eModelType.mtUnknown;
									if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort2_Msg3, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
										goto case eModelType.mtUnknown;
									return false;
								case eModelType.mtFL904:
									if (ProgrammingData.Port2Sensor.FlowSettings.VelocityInputSourceId == eDataSourceID.srcPort2)
									{
										if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort2_Msg5, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
											goto case eModelType.mtUnknown;
										return false;
									}
									else if (Us9000RequiredVelocityLogged(ProgrammingData.Port2Sensor.FlowSettings.VelocityInputSourceId) == true)
									{
                                        goto case eModelType.mtUnknown;
									}
									if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort2_Msg4, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
										goto case eModelType.mtUnknown;
									return false;
								default:
									throw new ArgumentOutOfRangeException();
							}
						}
						if (ProgrammingData.Port2Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptVelocity && ch.IsLogged == true) == false)
						{
							if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort2_Msg6, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption) == false)
								return false;
						}
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Same pattern as Port1. stUS9000P on Port3 is checked only on mtFL904, where velocity
		/// must come from another port that logs velocity; all other models return true.
		/// </summary>
		private bool CheckFlowSettingsPort3(InstrumentDescriptor connInstDesc)
		{
			if (ProgrammingData.Port3Sensor.SensorType == eSensorTypeID.stIM9001P)
				return true;

			if (ProgrammingData.Port3Sensor.Channels.FirstOrDefault(ch => ch.IsLogged == true && ch.ChannelType == eDataParamID.dptLevel) != null)
			{
				if (ProgrammingData.Port3Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptFlow && ch.IsLogged == true) == false)
				{
					if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort3_Msg1, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption) == false)
						return false;
				}

				switch (ProgrammingData.Port3Sensor.FlowSettings.PrimaryDeviceId)
				{
					case PrimaryDeviceType.pdtFlumeISO:
					case PrimaryDeviceType.pdtIsoPalf:
					case PrimaryDeviceType.pdtPalmer:
					case PrimaryDeviceType.pdtParshall:
					case PrimaryDeviceType.pdtWeir:
						if (ProgrammingData.Port3Sensor.SensorType == eSensorTypeID.stUS9000P)
						{
							switch (connInstDesc.ModelType)
							{
								case eModelType.mtUnknown:
								case eModelType.mtFL900:
								case eModelType.mtFL901:
								case eModelType.mtFL902:
									return true;
								case eModelType.mtFL904:
									if (ProgrammingData.Port3Sensor.FlowSettings.VelocityInputSourceId == eDataSourceID.srcPort3)
									{
										if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort3_Msg3, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
											goto case eModelType.mtUnknown;
										return false;
									}
									else if (Us9000RequiredVelocityLogged(ProgrammingData.Port3Sensor.FlowSettings.VelocityInputSourceId) == true)
									{
										goto case eModelType.mtUnknown;
									}
									if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort3_Msg2, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
										goto case eModelType.mtUnknown;
									return false;
								default:
									throw new ArgumentOutOfRangeException();
							}
						}
						if (ProgrammingData.Port3Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptVelocity && ch.IsLogged == true) == false)
						{
							if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort3_Msg4, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption) == false)
								return false;
						}
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Same pattern as Port3, with Port4 excluded as its own velocity source on mtFL904.
		/// </summary>
		private bool CheckFlowSettingsPort4(InstrumentDescriptor connInstDesc)
		{
			if (ProgrammingData.Port4Sensor.SensorType == eSensorTypeID.stIM9001P)
				return true;

			if (ProgrammingData.Port4Sensor.Channels.FirstOrDefault(ch => ch.IsLogged == true && ch.ChannelType == eDataParamID.dptLevel) != null)
			{
				if (ProgrammingData.Port4Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptFlow && ch.IsLogged == true) == false)
				{
					if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg1, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption) == false)
						return false;
				}

				switch (ProgrammingData.Port4Sensor.FlowSettings.PrimaryDeviceId)
				{
					case PrimaryDeviceType.pdtFlumeISO:
					case PrimaryDeviceType.pdtIsoPalf:
					case PrimaryDeviceType.pdtPalmer:
					case PrimaryDeviceType.pdtParshall:
					case PrimaryDeviceType.pdtWeir:
						if (ProgrammingData.Port4Sensor.SensorType == eSensorTypeID.stUS9000P)
						{
							switch (connInstDesc.ModelType)
							{
								case eModelType.mtUnknown:
								case eModelType.mtFL900:
								case eModelType.mtFL901:
								case eModelType.mtFL902:
									return true;
								case eModelType.mtFL904:
									if (ProgrammingData.Port4Sensor.FlowSettings.VelocityInputSourceId == eDataSourceID.srcPort4)
									{
										if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg3, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
											goto case eModelType.mtUnknown;
										return false;
									}
									else if (Us9000RequiredVelocityLogged(ProgrammingData.Port4Sensor.FlowSettings.VelocityInputSourceId) == true)
									{
										goto case eModelType.mtUnknown;
									}
									if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg2, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption))
										goto case eModelType.mtUnknown;
									return false;

								default:
									throw new ArgumentOutOfRangeException();
							}
						}
						if (ProgrammingData.Port4Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptVelocity && ch.IsLogged == true) == false)
						{
							if (ShowWarning(Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg4, Resources.FL900_ViewModels_FL900InstrumentViewModel_FlowChannelError_Caption) == false)
								return false;
						}
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// True when the given source port logs a velocity channel; none, test and any unlisted
		/// value give false rather than throwing.
		/// </summary>
		private bool Us9000RequiredVelocityLogged(eDataSourceID sourcePort)
		{
			switch (sourcePort)
			{
				case eDataSourceID.srcPort1:
					return ProgrammingData.Port1Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptVelocity && ch.IsLogged == true);
				case eDataSourceID.srcPort2:
					return ProgrammingData.Port2Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptVelocity && ch.IsLogged == true);
				case eDataSourceID.srcPort3:
					return ProgrammingData.Port3Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptVelocity && ch.IsLogged == true);
				case eDataSourceID.srcPort4:
					return ProgrammingData.Port4Sensor.Channels.Any(ch => ch.ChannelType == eDataParamID.dptVelocity && ch.IsLogged == true);
				case eDataSourceID.srcNone:
				case eDataSourceID.srcTest:
				default:
					return false;
			}
		}

		private bool ShowWarning(string msg, string caption)
		{
			// Yes/No prompt owned by GetTopWindow(). Yes returns true, meaning carry on, and any
			// other result returns false.
			return (_commonDialog.ShowMessageBox(GetTopWindow(), msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes);
		}

		#endregion

		#region DoLoadProgramFromFile

		/// <summary>
		/// Unlike the other commands, the confirmation prompt comes before CommandRunning is set,
		/// so answering No returns with polling untouched. After a successful load, the chosen
		/// file's folder becomes the default and the settings are saved if it changed.
		/// </summary>
		private void DoLoadProgramFromFile()
		{
			if (CommandRunning == true)
				return;

			var s = _commonDialog.ShowMessageBox(Application.Current.MainWindow, Resources.FL900_ViewModels_FL900InstrumentViewModel_LoadProgramPrompt, Resources.FL900_ViewModels_FL900InstrumentViewModel_LoadProgramPromptTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
			if (s != MessageBoxResult.Yes) return;

			try
			{
				CommandRunning = true;
				SetCurrentStatusPollingState(false);

				var folder = ProgramSettingsFolder;
				// A trailing separator makes the initial path a folder path. The dialog writes the
				// chosen file path back into the same variable.
				if (folder.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)) == false)
					folder = folder + Path.DirectorySeparatorChar;

				// The filter has five description/pattern pairs, the last combining all four
				// extensions; 5 refers to that last pair.
				if (_commonDialog.ShowOpenFileDialog(Application.Current.MainWindow, Resources.FL900_ViewModels_FL900InstallationViewModel_LoadProgram, "*.fl9prg|*.fl9prg|*.fl9|*.fl9|*.sdf|*.sdf|*.bin|*.bin|FL900|*.fl9prg;*.fl9;*.sdf;*.bin", 5, ref folder) == false)
					return;

				try
				{
					// Set before loading, so a timer tick does not read the program from the
					// logger and replace what is being loaded; it stays set even if the load
					// throws.
					_programmingRead = true;

					lock (_commandBusyLock)
					{
						ProgrammingData.LoadFromFile(folder);
					}
				}
				catch (Exception ex)
				{
					_logger.Log(ex.ToString(), Category.Exception, Priority.High);
					// An FL900Exception is shown and ends the command; any other exception is
					// rethrown after the finally resumes polling.
					if (ex is FL900Exception)
					{
						_commonDialog.ShowMessageBox(Application.Current.MainWindow, (ex as FL900Exception).Message, Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsLoadFromFile);
						return;
					}
					else
						throw;
				}

				// GetDirectoryName strips the file name. string.Equals compares ordinally and
				// case-sensitively, so a folder that differs only in letter case is saved again.
				var directory = Path.GetDirectoryName(folder);
				if (string.Equals(directory, ProgramSettingsFolder) == false)
				{
					ProgramSettingsFolder = directory;
					_applicationSettings.SaveSettings();
				}
			}
			finally
			{
				SetCurrentStatusPollingState(true);
				CommandRunning = false;
			}
		}

		#endregion

		#region DoSaveProgramToFile

		/// <summary>
		/// Same pattern as writing to the logger: unused settings get defaults, validation runs,
		/// then a save dialog opens on the site id inside the settings folder, with .fl9prg as the
		/// default extension. Only an ApplicationException is shown to the user; other exceptions
		/// propagate after the finally.
		/// </summary>
		private void DoSaveProgramToFile()
		{
			if (CommandRunning == true)
				return;

			try
			{
				CommandRunning = true;
				SetCurrentStatusPollingState(false);

				ProgrammingData.SetUnusedSettingsToDefaults();

				if (ProgrammingData.Validate() == false)
				{
					_commonDialog.ShowMessageBox(Application.Current.MainWindow, Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsInvalidMessage, Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsInvalidHeading, MessageBoxImage.Hand);
					return;
				}

				var file = Path.Combine(ProgramSettingsFolder, FileAndPathNameHelper.StringToFileName(ProgrammingData.SiteId, '_'));

				if (_commonDialog.ShowSaveFileDialog(Application.Current.MainWindow, Resources.FL900_ViewModels_FL900InstallationViewModel_SaveProgram, "*.fl9prg|*.fl9prg|*.bin|*.bin", 1, ".fl9prg", ref file) == false)
					return;

				try
				{
					lock (_commandBusyLock)
					{
						ProgrammingData.SaveToFile(file);
					}
				}
				catch (Exception ex)
				{
					if (ex is ApplicationException)
					{
						_logger.Log(ex.ToString(), Category.Exception, Priority.High);
						_commonDialog.ShowMessageBox(Application.Current.MainWindow, (ex as ApplicationException).Message, Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsSaveToFile);
						return;
					}
					else
						throw;
				}


				var directory = Path.GetDirectoryName(file);
				if (string.Equals(directory, ProgramSettingsFolder) == false)
				{
					ProgramSettingsFolder = directory;
					_applicationSettings.SaveSettings();
				}
			}
			finally
			{
				SetCurrentStatusPollingState(true);
				CommandRunning = false;
			}
		}

		#endregion

		#region DoGetCurrentStatus

		/// <summary>
		/// Skipped while polling is paused or a status read is still running. The worker reads the
		/// clock, then the current status using the cached template, reading one from the logger
		/// when none is cached. On completion the time, descriptor, template cache and grid are
		/// refreshed; failures are only logged, without a message box.
		/// </summary>
		private void DoGetCurrentStatus()
		{
			// The UI culture is cloned on the UI thread and applied to the worker thread, so
			// culture-dependent text built during the read matches the UI.
			var uiCulture = (CultureInfo) CultureManager.UICulture.Clone();

			var bw = new BackgroundWorker();
			bw.DoWork += ((sender, args) =>
			{
				Thread.CurrentThread.CurrentUICulture = uiCulture;

				var argList = args.Argument as List<object>;
				if (argList == null)
					return;
				try
				{
					lock (_commandBusyLock)
					{
						var connection = (IFL900Connection)argList[0];
						var time = connection.ReadClock();
						// The template is read from the logger only when the cached one is null;
						// the cache saves that extra read on each poll.
						var template = (argList[1] as TProgramTemplate) ?? connection.ReadProgramTemplate();
						CurrentStatus currStatus = connection.ReadCurrentStatus(template);
						args.Result = new List<object> { time, currStatus };
					}
				}
				catch (Exception ex)
				{
					args.Result = ex;
				}
			});
			bw.RunWorkerCompleted += ((s, e) =>
			{
				try
				{
					var errorText = string.Empty;
					var data = e.Result as List<object>;
					if (data != null)
					{
						try
						{
							// Each successful poll replaces the grid's contents with the records
							// from the latest read.
							LoggerTime = (DateTime)data[0];

							// Populate the Current Status data grid.
							CurrentStatusData.Clear();
							var result = (CurrentStatus)data[1];
							// SetInstrumentDescriptor publishes the descriptor, refreshes every
							// Logger* property and rebuilds the diagnostic port list. The template
							// returned with the status is cached for the next poll.
							SetInstrumentDescriptor(result.InstrumentDescriptor);
							_loggerProgramTemplate = result.ProgramTemplate;
							foreach (var record in result.DataRecords)
							{
								CurrentStatusData.Add(record);
							}
						}
						catch (Exception ex)
						{
							errorText = ex.ToString();
						}
					}
					else if (e.Result is Exception)
						errorText = e.Result.ToString();

					if (string.IsNullOrEmpty(errorText))
						return;

					_logger.Log(errorText, Category.Exception, Priority.High);

				}
				finally
				{
					StatusText = string.Empty;
					CurrentStatusRunning = false;
				}
			});

			// The handlers are attached before this check. The flag is set here on the UI thread
			// and cleared in the completion handler, which SetCurrentStatusPollingState waits for.
			if (_pollingDisabled || CurrentStatusRunning == true)
				return;

			CurrentStatusRunning = true;
			StatusText = Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsReadCurrentStatusStatus;

			var args = new List<object> { InstrumentConnectionManager.Instrument, _loggerProgramTemplate };
			bw.RunWorkerAsync(args);
		}

		#endregion

		#region ValidateApplicationSettings

		/// <summary>
		/// Runs from the constructor. When the stored folder is missing, the default folder is
		/// created and stored. If creation fails, the error is only logged and the old value stays.
		/// Settings are saved whenever the folder was missing.
		/// </summary>
		private void ValidateApplicationSettings()
		{
			var defalaultProgramSettingFolder = DefaultSettings.GetDefaultProgramSettingsFolder();
			if (Directory.Exists(ProgramSettingsFolder) == false)
			{
				try
				{
					Directory.CreateDirectory(defalaultProgramSettingFolder);
					ProgramSettingsFolder = defalaultProgramSettingFolder;
				}
				catch (Exception ex)
				{
					_logger.Log(ex.ToString(), Category.Exception, Priority.High);
				}
				_applicationSettings.SaveSettings();
			}
		}

		#endregion

		#region ReadSensorDiagnosticRecord
		/// <summary>
		/// Reads sensor data from a flow logger for a specified port.
		/// </summary>
		/// <param name="portNumber">Logger port number to read from.</param>
		private void ReadSensorDiagnosticRecord(byte portNumber)
		{
			// The port range check comes after the handlers are attached; ports outside 1 to 4, or
			// a running command, return without starting the worker. During the read the general
			// and sensors tabs are disabled, the previous record is cleared and the seconds
			// counter runs. The completion handler's finally undoes all of this.
			var bw = new BackgroundWorker();
			bw.DoWork += ((sender, args) =>
			{
				var argList = args.Argument as List<object>;
				if (argList == null)
					return;
				try
				{
					lock (_commandBusyLock)
					{
						var connection = (IFL900Connection)argList[0];
						var port = (byte)argList[1];
						// GetSensorData returns one IFileBody, which is wrapped in a list so the
						// completion handler can tell data from an exception.
						var data = connection.GetSensorData(port, true);
						args.Result = new List<object> { data };
					}
				}
				catch (Exception ex)
				{
					args.Result = ex;
				}
			});
			bw.RunWorkerCompleted += ((s, e) =>
			{
				var errorText = string.Empty;
				try
				{
					var data = e.Result as List<object>;
					if (data != null)
					{
						try
						{
							HandleDiagnosticRecord((IFileBody)data[0]);
						}
						catch (Exception ex)
						{
							errorText = ex.ToString();
						}
					}
					else if (e.Result is Exception)
						errorText = e.Result.ToString();

					if (string.IsNullOrEmpty(errorText))
						return;

					_logger.Log(errorText, Category.Exception, Priority.High);
					// The full exception goes to the log; the user sees a localized message with
					// the port number filled in.
					errorText = string.Format(Resources.FL900_ViewModels_FL900InstrumentViewModel_ReadDiagnosticFailed_Message, portNumber);
					_commonDialog.ShowMessageBox(Application.Current.MainWindow, errorText, Resources.FL900_ViewModels_FL900InstrumentViewModel_ReadDiagnostic_Title, MessageBoxImage.Hand);
				}
				finally
				{
					ProgramGeneralSettingsTab.IsEnabled = true;
					ProgramSensorsTab.IsEnabled = true;
					StatusTimerIsEnabled = false;
					StatusText = string.Empty;
					SetCurrentStatusPollingState(true);
					CommandRunning = false;
				}
			});

			// portNumber values are user specified 1, 2, 3, 4.
			if (portNumber < 1 || portNumber > 4 || CommandRunning == true)
				return;

			ProgramGeneralSettingsTab.IsEnabled = false;
			ProgramSensorsTab.IsEnabled = false;
			CommandRunning = true;
			SetCurrentStatusPollingState(false);
			// Clearing the record first passes null to the small view and disables the full-view
			// command until a new record arrives.
			CurrentDiagnosticRecord = null;
			StatusText = Resources.FL900_ViewModels_FL900InstrumentViewModel_SettingsWaitingForStatusStatus;
			StatusTimerIsEnabled = true;

			var args = new List<object> { InstrumentConnectionManager.Instrument, portNumber };
			bw.RunWorkerAsync(args);
		}

		/// <summary>
		/// A null body leaves the current record unchanged. Each known record type maps to its
		/// sensor index and to its body's XML, written with en-US formatting. An unknown type sets
		/// the record to null, which disables the full-view command.
		/// </summary>
		private void HandleDiagnosticRecord(IFileBody fileBody)
		{
			if (fileBody == null)
				return;

			var record = new SensorDiagnosticRecord
			{
				RecordTime = fileBody.Timestamp,
				InstrumentId = (short)SensorIndex.FL900,
			};

			switch (fileBody.RecordType)
			{
				case TFileLog.eRecordType.dtIM9000Log:  // 2
					record.Sensor = (short)SensorIndex.IM9001P;
					record.Data = ((TAV9000Body)fileBody).ToXml(_enUSCulture);
					break;
				case TFileLog.eRecordType.dtFloDarLog:  // 0
					record.Sensor = (short)SensorIndex.FloDar;
					record.Data = ((TFloDarBody)fileBody).ToXml(_enUSCulture);
					break;
				case TFileLog.eRecordType.dtFloToteLog: // 1
					record.Sensor = (short)SensorIndex.FloTote3;
					record.Data = ((TFloToteBody)fileBody).ToXml(_enUSCulture);
					break;
				case TFileLog.eRecordType.dtUS9000Body: // 4
					record.Sensor = (short)SensorIndex.US9000;
					record.Data = ((US9000Body)fileBody).ToXml(_enUSCulture);
					break;
				default: // Unknown data type.
					record = null;
					break;
			}

			CurrentDiagnosticRecord = record;
		}

		/// <summary>
		/// Builds the sensor diagnostics duration list and selects a default value of 1 Hour.
		/// </summary>
		private void BuildDiagnosticDurationList()
		{
			// Value1 is minutes: 60 for one hour, 1440 = 24 × 60 for one day and 10080 = 7 × 1440
			// for one week. Value2 is unused and set to 0. Each value fits in the short that
			// StartSensorDiagnostics passes on.
			DiagnosticDurationList.Add(new ComboItem(60, 0, Resources.FL900_ViewModels_FL900InstrumentViewModel_Settings_1Hour)); // min
			DiagnosticDurationList.Add(new ComboItem(1440, 0, Resources.FL900_ViewModels_FL900InstrumentViewModel_Settings_1Day));
			DiagnosticDurationList.Add(new ComboItem(10080, 0, Resources.FL900_ViewModels_FL900InstrumentViewModel_Settings_1Week));

			SelectedDiagnosticDuration = DiagnosticDurationList[0];
		}

		#endregion

		#region StartSensorDiagnostics
		/// <summary>
		/// Starts logging sensor diagnostics for a specified amount of time.
		/// </summary>
		/// <param name="durationMinutes">Time, in minutes, to log diagnostics to the current logger.</param>
		private void StartSensorDiagnostics(int durationMinutes)
		{
			// The busy flag and the polling pause are taken before the confirmation, so the No
			// path restores both itself; there is no try/finally here. On Yes the worker starts
			// diagnostics with the duration cast to short. The completion handler reports success
			// when Result holds no exception, otherwise failure, then resumes polling.
			var bw = new BackgroundWorker();
			bw.DoWork += ((sender, args) =>
			{
				var argList = args.Argument as List<object>;
				if (argList == null)
					return;
				try
				{
					lock (_commandBusyLock)
					{
						var connection = (IFL900Connection)argList[0];
						var duration = (int)argList[1];
						connection.StartSensorDiagnostics((short)duration);
					}
				}
				catch (Exception ex)
				{
					args.Result = ex;
				}
			});
			bw.RunWorkerCompleted += ((sender, args) =>
			{
				string errorText = string.Empty;
				try
				{
					if (args.Result is Exception)
						errorText = args.Result.ToString();

					if (string.IsNullOrEmpty(errorText) == false)
					{
						_logger.Log(errorText, Category.Exception, Priority.High);
						errorText = Resources.FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsFailed_Message;
						var caption = Resources.FL900_ViewModels_FL900InstrumentViewModel_LogDiagnostics_Title;
						_commonDialog.ShowMessageBox(Application.Current.MainWindow, errorText, caption, MessageBoxImage.Hand);
					}
					else
					{
						var caption = Resources.FL900_ViewModels_FL900InstrumentViewModel_LogDiagnostics_Title;
						errorText = Resources.FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsSuccess_Message;
						_commonDialog.ShowMessageBox(Application.Current.MainWindow, errorText, caption, MessageBoxImage.Asterisk);
					}
				}
				finally
				{
					SetCurrentStatusPollingState(true);
					CommandRunning = false;
				}
			});

			if (CommandRunning == true)
				return;

			CommandRunning = true;
			SetCurrentStatusPollingState(false);

			var msg = Resources.FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsMessage;
			var cap = Resources.FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsTitle;
			var result = _commonDialog.ShowMessageBox(Application.Current.MainWindow, msg, cap, MessageBoxButton.YesNo, MessageBoxImage.Question);
			if (result != MessageBoxResult.Yes)
			{
				SetCurrentStatusPollingState(true);
				CommandRunning = false;
				return;
			}

			_logger.Log(string.Format("FL900InstrumentViewModel.DiagnosticsModeExecute(), durationMinutes={0}.", durationMinutes), Category.Debug, Priority.None);

			var args = new List<object> { InstrumentConnectionManager.Instrument, durationMinutes };
			bw.RunWorkerAsync(args);
		}

		#endregion
		
		#region GetPortSensor

		/// <summary>
		/// Maps the sensor type the logger reports for a port to a localized name. stNone shows as
		/// still detecting, unlisted types show as unknown, and with no descriptor the text is
		/// empty.
		/// </summary>
		private string GetPortSensor(byte portNumber)
		{
			var text = string.Empty;
			if (LoggerInstrumentDescriptor != null)
			{
				switch (LoggerInstrumentDescriptor.GetSensorType(portNumber))
				{
					case eSensorTypeID.stM9000:
						text = Resources.Infrastructure_ExtensionMethods_SensorType_AV9000Name;
						break;
					case eSensorTypeID.stFlodarLSV:
						text = Resources.Infrastructure_ExtensionMethods_SensorType_FloDarName;
						break;
					case eSensorTypeID.stIM9001P:
						text = Resources.Infrastructure_ExtensionMethods_SensorType_IM9001Name;
						break;
					case eSensorTypeID.stNone:
						text = Resources.Infrastructure_ExtensionMethods_SensorType_InProcessOfDetecting;
						break;
					case eSensorTypeID.stNotDetected:
						text = Resources.Infrastructure_ExtensionMethods_SensorType_NotDetected;
						break;
					case eSensorTypeID.stSigmaSVSSensor:
						text = Resources.Infrastructure_ExtensionMethods_SensorType_SVSName;
						break;
					case eSensorTypeID.stTote:
						text = Resources.Infrastructure_ExtensionMethods_SensorType_Tote3Name;
						break;
					case eSensorTypeID.stUS9000P:
						text = Resources.Infrastructure_ExtensionMethods_SensorType_US9000Name;
						break;
					default:
						text = Resources.Infrastructure_ExtensionMethods_SensorType_UnknownName;
						break;
				}
			}

			return text;
		}

		#endregion

		#region SetInstrumentDescriptor

		/// <summary>
		/// The single place where a status read's descriptor reaches the display. It publishes the
		/// descriptor, raises every dependent Logger* property, re-evaluates WriteToLoggerCommand
		/// and rebuilds the diagnostic port list from the new sensor types.
		/// </summary>
		private void SetInstrumentDescriptor(NBLCustomSlaveID instrumentDescriptor)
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

		#endregion

		#region UpdateDiagnosticPortList

		/// <summary>
		/// Keeps the port list in step with the logger, offering only stFlodarLSV, stTote, stM9000
		/// and stUS9000P ports for diagnostics. An entry whose sensor type is unchanged is kept,
		/// and a changed one is removed and rebuilt. The finally restores the previous selection by
		/// port number; it picks the first entry when that port's entry was replaced or nothing was
		/// selected.
		/// </summary>
		private void UpdateDiagnosticPortList()
		{
			if (LoggerInstrumentDescriptor == null)
			{
				SelectedDiagnosticPort = null;
				DiagnosticPortList.Clear();
				return;
			}

			var curSelectedPortNum = SelectedDiagnosticPort == null ? 0 : SelectedDiagnosticPort.Value1;

			try
			{
				for (byte portNum = eDataSourceID.srcPort1.ToByte(); portNum <= eDataSourceID.srcPort4.ToByte(); portNum++)
				{
					var sensorType = LoggerInstrumentDescriptor.GetSensorType(portNum);

					ComboItem existingItem;
					// Single throws when no entry or more than one entry has this port; the catch
					// treats both cases as no existing entry.
					try { existingItem = _diagnosticPortList.Single(s => s.Value1 == portNum); }
					catch { existingItem = null; }

					if (existingItem != null)
					{
						if ((eSensorTypeID)existingItem.Value2 == sensorType)
							continue;

						_diagnosticPortList.Remove(existingItem);
						if (curSelectedPortNum == portNum)
							curSelectedPortNum = 0;
					}

					ComboItem newItem = null;
					switch (sensorType)
					{
						case eSensorTypeID.stFlodarLSV:
						case eSensorTypeID.stTote:
						case eSensorTypeID.stM9000:
						case eSensorTypeID.stUS9000P:
							var description = string.Format("{0} {1} ({2})", Resources.FL900_ViewModels_FL900InstrumentViewModel_Port, portNum, GetPortSensor(portNum));
							newItem = new ComboItem(portNum, (int)sensorType, description);
							break;
						default:
							break;
					}

					if (newItem != null)
					{
						for (var i = 0; i < _diagnosticPortList.Count; i++)
						{
							// A new entry is inserted before the first entry with a higher port
							// number, keeping the list ordered by port.
							if (_diagnosticPortList[i].Value1 > newItem.Value1)
							{
								_diagnosticPortList.Insert(i, newItem);
								return;
							}
						}
						_diagnosticPortList.Add(newItem);
					}
				}
			}
			finally
			{
				if (_diagnosticPortList.Count > 0)
				{
					if (curSelectedPortNum == 0)
						SelectedDiagnosticPort = _diagnosticPortList[0];
					else
					{
						foreach (var item in _diagnosticPortList.Where(prt => prt.Value1 == curSelectedPortNum))
						{
							SelectedDiagnosticPort = item;
							break;
						}
					}
				}
			}
		}

		#endregion

		#region OnGetCurrentStatus

		/// <summary>
		/// Two seconds until the first status read after the view is shown, then five seconds.
		/// </summary>
		private static readonly TimeSpan QuickPollingInterval = new TimeSpan(0, 0, 2);
		private static readonly TimeSpan NormalPollingInterval = new TimeSpan(0, 0, 5);

		/// <summary>
		/// General two-value combo entry. Port items carry the port number and sensor type;
		/// duration items carry minutes and 0.
		/// </summary>
		public class ComboItem
		{
			public ComboItem(int value1, int value2, string displayName)
			{
				Value1 = value1;
				Value2 = value2;
				DisplayName = displayName;
			}

			public int Value1 { get; set; }
			public int Value2 { get; set; }
			public string DisplayName { get; set; }
		}

		/// <summary>
		/// Empty delegate, used only to pump the dispatcher in SetCurrentStatusPollingState.
		/// </summary>
		private delegate void EmptyDelegate();

		#endregion

		#region OnGetCurrentStatus


		// Usually a UI thread event handler.
		private void OnGetCurrentStatus(object s, EventArgs e)
		{
			// Do not get current status when not visible.
			if (_isViewVisible == false)
			{
				// The tick that finds the view hidden stops the timer; setting IsViewVisible to
				// true turns it back on.
				CurrentStatusTimer.IsEnabled = false;
				return;
			}

			// Do not get current status while in bulk command mode.
			var connection = InstrumentConnectionManager.Instrument as IFL900Connection;
			// In bulk command mode the tick does nothing but leaves the timer running, so polling
			// resumes on a later tick.
			if (connection != null && connection.BulkCommandMode)
				return;

			// If not yet read, do so before first status read.
			if (!_programmingRead)
			{
				// This read shows no error message, and status reads start only after it succeeds,
				// because a program read sets _programmingRead only on success.
				DoReadProgramFromLogger(false);
				return;
			}

			// Keep the quick polling rate till data is first read.
			if (CurrentStatusTimer.Interval == QuickPollingInterval)
				CurrentStatusTimer.Interval = NormalPollingInterval;

			// Example: after the view is shown, a tick 2 s later reads the program. The first tick
			// after that read completes switches the interval to 5 s and starts the first status
			// read.
			DoGetCurrentStatus();
		}


		#endregion
	}
}
