/*
 * Shows the state of an instrument's modem and lets the user run a server call or save the modem
 * diagnostics file. A three-second dispatcher timer polls for diagnostics on a BackgroundWorker.
 * ProcessDiagFile then turns the parsed ModemInfoFile into bound strings, flags and an operator
 * list, picking the fields that apply to the reported modem type. The server call, the save and
 * the close each run on their own worker and share two flags with the poll. Each waits while
 * IsPolling is true, and IsCallInProgress pauses polling and disables the Call and Close commands
 * until that worker completes. Workers adopt the UI culture passed as their argument and append
 * progress lines to CallStatusOutput through the dispatcher captured at construction.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.ModemDiagnostics;

namespace Garlavia.Melmedor.FS950.Dialogs.ModemInfo
{
	/// <summary>
	/// Relies on ViewModelBase for OnPropertyChanged, the weak-event hook and DoCloseWindow. Every
	/// bindable property raises PropertyChanged under its own name as a string literal, so renaming
	/// a property means changing that string too, or the binding silently stops updating.
	/// </summary>
	public class ModemInfoViewModel : ViewModelBase
	{
		/// <summary>
		/// Wraps one line of call progress text so CallStatusOutput can hold it. UpdateDisplay
		/// creates one per message, and lines stay in the collection until the next server call
		/// clears it.
		/// </summary>
		public class CallOutputLine
		{
			public string OutputLine { get; set; }
		}

		private readonly ILoggerFacade _logger;
		private readonly IInstrumentConnectionManager _instrumentConnectionManager;
		/// <summary>
		/// Ticks every three seconds on the UI dispatcher. The tick handler stops it while a poll
		/// is outstanding and starts it again only after that poll's data has been processed
		/// without error.
		/// </summary>
		private readonly DispatcherTimer _modemStatusTimer;
		private readonly IFS950Connection _fs950;
		/// <summary>
		/// Captured in the constructor with Dispatcher.CurrentDispatcher, so the view model must be
		/// created on the UI thread for UpdateDisplay to marshal collection changes onto the right
		/// thread.
		/// </summary>
		private readonly Dispatcher _dispatcher;
		private bool _enableDiagnosticMode;

		private const ulong PgmSeqTimeout = 5000;

		public ModemInfoViewModel()
		{
			// Services come from the Prism service locator, so ILoggerFacade and
			// IInstrumentConnectionManager must be registered in the container before this dialog
			// is created.
			_logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
			_logger.Log("Creating ModemInfoViewModel.", Category.Debug, Priority.None);

			_instrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
			_fs950 = _instrumentConnectionManager.Instrument as IFS950Connection;

			// An empty property name subscribes to changes of every property on the connection
			// manager. The weak subscription does not keep this view model alive, and the
			// notifications arrive in ReceiveWeakEvent.
			PropertyChangedEventManager.AddListener(_instrumentConnectionManager, this, string.Empty);

			// A DispatcherTimer raises Tick on the dispatcher thread, so the handler can set bound
			// properties and start workers directly; the interval is the poll period.
			_modemStatusTimer = new DispatcherTimer(DispatcherPriority.Normal)
			{
				Interval = new TimeSpan(0, 0, 3)
			};
			_modemStatusTimer.Tick += ModemStatusTimer_Tick;

			// Taken here because the constructor runs on the UI thread; worker threads later use
			// this dispatcher to add output lines.
			_dispatcher = Dispatcher.CurrentDispatcher;

			_enableDiagnosticMode = true;

			// The starting labels are the SIM pair; ProcessDiagFile switches them to IMSI and
			// ESN/MEID for CDMA, landline or undetected modems.
			WirelessParm1Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber;
			WirelessParm2Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus;

			RunError = false;
			IsSignalStrengthAvailable = false;

			IsCallInProgress = false;
			IsCallComplete = false;
			IsPolling = false;
			IsGPRS = false;
			IsServiceStatusAvailable = false;

			OperatorList = new ObservableCollection<string>();
			// -1 means no operator is selected, which matches the empty list created just above.
			OperatorIndex = -1;

			CallStatusOutput = new ObservableCollection<CallOutputLine>();

			// Shown until the first poll completes and ProcessDiagFile replaces it with the
			// detected modem type.
			ModemType = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_Identifying;

			// Started only after every field has been initialised, so the first tick, three
			// seconds later, finds the view model fully set up.
			_modemStatusTimer.Start();
		}

		private ObservableCollection<CallOutputLine> _callStatusOutput;
		public ObservableCollection<CallOutputLine> CallStatusOutput
		{
			get { return _callStatusOutput; }
			set
			{
				_callStatusOutput = value;
				OnPropertyChanged("CallStatusOutput");
			}
		}

		private int _operatorIndex;
		public int OperatorIndex
		{
			get { return _operatorIndex; }
			set
			{
				_operatorIndex = value;
				OnPropertyChanged("OperatorIndex");
			}
		}

		private ObservableCollection<string> _operatorList;
		public ObservableCollection<string> OperatorList
		{
			get { return _operatorList; }
			set
			{
				_operatorList = value;
				OnPropertyChanged("OperatorList");
			}
		}

		/// <summary>
		/// Set after a failed poll and never cleared in this class. Once it is true,
		/// ModemStatusTimer_Tick returns at once, so the dialog stops refreshing modem data for the
		/// rest of this view model's life.
		/// </summary>
		private bool RunError { get; set; }

		private bool _isPolling;
		/// <summary>
		/// Guards _isPolling. The UI thread writes it in the tick and completion handlers, while
		/// worker threads read it in their wait loops.
		/// </summary>
		private readonly object _isPollingLock = new object();

		/// <summary>
		/// Private and raises no PropertyChanged. It only coordinates a poll with the call, save
		/// and close workers, which sleep in one-second steps while it is true.
		/// </summary>
		private bool IsPolling
		{
			get
			{
				lock (_isPollingLock)
				{
					return _isPolling;
				}
			}
			set
			{
				lock (_isPollingLock)
				{
					if (_isPolling == value) return;
					_isPolling = value;
				}
			}
		}

		private bool _isDisplayCallStatus;
		/// <summary>
		/// Set to true when a server call starts. Changing it re-queries CanExecute on the Call and
		/// Close commands so the buttons follow the new state.
		/// </summary>
		public bool IsDisplayCallStatus
		{
			get { return _isDisplayCallStatus; }
			set
			{
				if (_isDisplayCallStatus == value) return;
				_isDisplayCallStatus = value;
				OnPropertyChanged("IsDisplayCallStatus");
				((DelegateCommand)CallServerCommand).RaiseCanExecuteChanged();
				((DelegateCommand)CloseCommand).RaiseCanExecuteChanged();
			}
		}

		private bool _isCallInProgress;
		/// <summary>
		/// Serves as the dialog's busy flag for saves and closes as well as server calls. While it
		/// is true, the tick handler skips polling and both CallServerCommandEnabled and
		/// CloseCommandEnabled return false. That is why changing it must raise CanExecuteChanged
		/// on both commands.
		/// </summary>
		public bool IsCallInProgress
		{
			get { return _isCallInProgress; }
			set
			{
				if (_isCallInProgress == value) return;
				_isCallInProgress = value;
				OnPropertyChanged("IsCallInProgress");
				((DelegateCommand)CallServerCommand).RaiseCanExecuteChanged();
				((DelegateCommand)CloseCommand).RaiseCanExecuteChanged();
			}
		}

		private bool _isCallComplete;
		/// <summary>
		/// Has no equality guard, so every assignment notifies and re-queries
		/// SaveModemFileCommandEnabled, which simply returns this flag. Save therefore becomes
		/// possible only after a call or a previous save has finished.
		/// </summary>
		public bool IsCallComplete
		{
			get { return _isCallComplete; }
			set
			{
				_isCallComplete = value;
				OnPropertyChanged("IsCallComplete");
				((DelegateCommand)SaveModemDiagFileCommand).RaiseCanExecuteChanged();
			}
		}

		private string _statusMessage;
		/// <summary>
		/// Written from the UI thread and from worker threads (heartbeat, wait and progress
		/// messages). Plain property notifications from a background thread are marshalled by WPF
		/// bindings, unlike collection changes, which go through UpdateDisplay instead.
		/// </summary>
		public string StatusMessage
		{
			get { return _statusMessage; }
			set
			{
				_statusMessage = value;
				OnPropertyChanged("StatusMessage");
			}
		}

		private string _modemType;
		/// <summary>
		/// The display fields from here on are set only by the constructor and ProcessDiagFile.
		/// Each private setter skips the notification when the value is unchanged, so a poll that
		/// returns the same data causes no UI updates.
		/// </summary>
		public string ModemType
		{
			get { return _modemType; }
			private set
			{
				if (_modemType == value) return;
				_modemType = value;
				OnPropertyChanged("ModemType");
			}
		}

		private string _firmwareVersion;
		public string FirmwareVersion
		{
			get { return _firmwareVersion; }
			private set
			{
				if (_firmwareVersion == value) return;
				_firmwareVersion = value;
				OnPropertyChanged("FirmwareVersion");
			}
		}

		private string _uipStackVersion;
		public string UIPStackVersion
		{
			get { return _uipStackVersion; }
			private set
			{
				if (_uipStackVersion == value) return;
				_uipStackVersion = value;
				OnPropertyChanged("UIPStackVersion");
			}
		}

		private string _serialNumber;
		public string SerialNumber
		{
			get { return _serialNumber; }
			private set
			{
				if (_serialNumber == value) return;
				_serialNumber = value;
				OnPropertyChanged("SerialNumber");
			}
		}

		private string _networkProvider;
		public string NetworkProvider
		{
			get { return _networkProvider; }
			private set
			{
				if (_networkProvider == value) return;
				_networkProvider = value;
				OnPropertyChanged("NetworkProvider");
			}
		}

		private string _frequency;
		public string Frequency
		{
			get { return _frequency; }
			private set
			{
				if (_frequency == value) return;
				_frequency = value;
				OnPropertyChanged("Frequency");
			}
		}

		private string _wirelessParm1Label;
		/// <summary>
		/// The two label and data pairs change meaning with the modem type. They show SIM number
		/// and SIM/PIN status for GSM-style modems, and IMSI and ESN/MEID for CDMA, landline and
		/// undetected modems.
		/// </summary>
		public string WirelessParm1Label
		{
			get { return _wirelessParm1Label; }
			private set
			{
				if (_wirelessParm1Label == value) return;
				_wirelessParm1Label = value;
				OnPropertyChanged("WirelessParm1Label");
			}
		}

		private string _wirelessParm1Data;
		public string WirelessParm1Data
		{
			get { return _wirelessParm1Data; }
			private set
			{
				if (_wirelessParm1Data == value) return;
				_wirelessParm1Data = value;
				OnPropertyChanged("WirelessParm1Data");
			}
		}

		private string _wirelessParm2Label;
		public string WirelessParm2Label
		{
			get { return _wirelessParm2Label; }
			private set
			{
				if (_wirelessParm2Label == value) return;
				_wirelessParm2Label = value;
				OnPropertyChanged("WirelessParm2Label");
			}
		}

		private string _wirelessParm2Data;
		public string WirelessParm2Data
		{
			get { return _wirelessParm2Data; }
			private set
			{
				if (_wirelessParm2Data == value) return;
				_wirelessParm2Data = value;
				OnPropertyChanged("WirelessParm2Data");
			}
		}

		private string _registrationStatus;
		public string RegistrationStatus
		{
			get { return _registrationStatus; }
			private set
			{
				if (_registrationStatus == value) return;
				_registrationStatus = value;
				OnPropertyChanged("RegistrationStatus");
			}
		}

		private int _signalStrength;
		public int SignalStrength
		{
			get { return _signalStrength; }
			private set
			{
				if (_signalStrength == value) return;
				_signalStrength = value;
				OnPropertyChanged("SignalStrength");
			}
		}

		private int? _signalStrengthGain;
		/// <summary>
		/// Nullable so that modem types with no gain reading (not initialised, not a cell modem,
		/// landline) can show nothing rather than zero.
		/// </summary>
		public int? SignalStrengthGain
		{
			get { return _signalStrengthGain; }
			private set
			{
				if (_signalStrengthGain == value) return;
				_signalStrengthGain = value;
				OnPropertyChanged("SignalStrengthGain");
			}
		}

		private string _signalQualityString;
		public string SignalQualityString
		{
			get { return _signalQualityString; }
			private set
			{
				if (_signalQualityString == value) return;
				_signalQualityString = value;
				OnPropertyChanged("SignalQualityString");
			}
		}

		private bool _isGprs;
		/// <summary>
		/// True only for the Gprs modem type, the one case in which ProcessDiagFile fills
		/// OperatorList, so a view can use it to decide whether to show the operator list.
		/// </summary>
		public bool IsGPRS
		{
			get { return _isGprs; }
			private set
			{
				if (_isGprs == value) return;
				_isGprs = value;
				OnPropertyChanged("IsGPRS");
			}
		}

		private bool _isSignalStrengthAvailable;
		/// <summary>
		/// Set per modem type in ProcessDiagFile. It is true for every cellular type and false for
		/// landline, not initialised and non-cell modems.
		/// </summary>
		public bool IsSignalStrengthAvailable
		{
			get { return _isSignalStrengthAvailable; }
			private set
			{
				if (_isSignalStrengthAvailable == value) return;
				_isSignalStrengthAvailable = value;
				OnPropertyChanged("IsSignalStrengthAvailable");
			}
		}

		private string _serviceStatus;
		public string ServiceStatus
		{
			get { return _serviceStatus; }
			private set
			{
				if (_serviceStatus == value) return;
				_serviceStatus = value;
				OnPropertyChanged("ServiceStatus");
			}
		}

		private bool _isServiceStatusAvailable;
		/// <summary>
		/// True for the EV3 Verizon, H5 GPRS and Nimbelink types, the only cases in ProcessDiagFile
		/// that also set ServiceStatus.
		/// </summary>
		public bool IsServiceStatusAvailable
		{
			get { return _isServiceStatusAvailable; }
			private set
			{
				if (_isServiceStatusAvailable == value) return;
				_isServiceStatusAvailable = value;
				OnPropertyChanged("IsServiceStatusAvailable");
			}
		}

		/// <summary>
		/// Runs on the UI thread on every tick. It skips the poll while a call, save or close holds
		/// IsCallInProgress, or after an earlier failure. On that early return the timer keeps
		/// running, so polling resumes on a later tick once the busy flag clears. Otherwise it
		/// stops the timer, fetches the data on a worker, and the completion handler parses it and
		/// restarts the timer.
		/// </summary>
		private void ModemStatusTimer_Tick(object sender, EventArgs e)
		{
			//If the call to server is active or if there was a fatal error, don't ask for status
			if (IsCallInProgress || RunError) return;

			// Set before the worker starts. Other workers wait for the fetch to finish; the flag
			// is cleared at the start of the completion handler, before parsing begins.
			IsPolling = true;

			var statusRetriever = new BackgroundWorker();
			statusRetriever.DoWork += (sender2, args) =>
			{
				var stream = new MemoryStream();
				try
				{
					args.Result = stream;
				}
				catch (FS950Exception ex)
				{
					stream.Close();
					// Only FS950Exception becomes a result here; the completion handler tells it
					// apart from a data stream by its type.
					args.Result = ex;
				}
			};
			// BackgroundWorker raises RunWorkerCompleted on the thread that started it, here the
			// UI thread, so this handler can set bound properties and restart the timer.
			statusRetriever.RunWorkerCompleted += (sender2, args) =>
			{
				IsPolling = false;
				// A failed fetch shows RetrieveInfoFail and sets RunError. The timer is not
				// restarted, so polling ends here.
				if (args.Result is Exception)
				{
					_logger.Log(args.Result.ToString(), Category.Exception, Priority.High);
					StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfoFail;
					RunError = true;
				}
				else
				{
					StatusMessage = string.Empty;

					var ms = (Stream)args.Result;
					try
					{
						// Rewinds the stream so ModemInfoFile.LoadFromStream reads from the first
						// byte.
						ms.Seek(0, SeekOrigin.Begin);

						// Any exception from parsing or from the string helpers lands in the catch
						// below and stops polling. An example is the ArgumentOutOfRangeException
						// thrown for an unhandled modem type or enum value.
						ProcessDiagFile(ms);
					}
					catch (Exception ex)
					{
						StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ProcessInfoFail;
						_logger.Log(ex.Message, Category.Exception, Priority.High);
						RunError = true;
						return;
					}
					finally
					{
						// Runs on both paths, including the early return in the catch, so the
						// stream is closed once the UI thread has taken it.
						if (ms != null) ms.Close();
					}

					// Reached only after a successful parse, so each clean poll schedules the next
					// one three seconds later.
					_modemStatusTimer.Start();
				}
			};
			// Stopped before the worker starts so that no second tick can begin a poll while this
			// one is outstanding.
			_modemStatusTimer.Stop();
			StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfo;
			statusRetriever.RunWorkerAsync();
		}

		//translate the diag file data into the necessary strings for display
		private void ProcessDiagFile(Stream stream)
		{
			// The loaded object implements a different interface depending on ModemType, and each
			// case below casts to the interface for its type. A file whose object does not
			// implement that interface fails the cast with InvalidCastException.
			var modemDiagFile = ModemInfoFile.LoadFromStream(stream);

			// The fields shared by all types are set first. The cases below then clear them or,
			// for some types, overwrite them.
			ModemType = GetModemTypeString(modemDiagFile.ModemType);
			FirmwareVersion = modemDiagFile.ModemFirmwareVersion.Trim();
			SerialNumber = modemDiagFile.ModemSerialNumber.Trim();

			// The cases choose which fields apply. A Gprs file sets the SIM labels, fills
			// OperatorList and sets IsGPRS. A CdmaMultiTechVerizon file shows the Verizon provider
			// and the IMSI/MEID pair. A type not listed, such as CdmaGenericMt128Verizon, reaches
			// default and throws, which the tick handler turns into ProcessInfoFail.
			switch (modemDiagFile.ModemType)
			{
				// Modems that are not initialised or not cellular clear every field, including the
				// firmware version and serial number set just above.
				case eModemType.NotInitialized:
				case eModemType.NotACellModem:
					FirmwareVersion = string.Empty;
					UIPStackVersion = string.Empty;
					SerialNumber = string.Empty;

					NetworkProvider = string.Empty;
					Frequency = string.Empty;

					WirelessParm1Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_IMSI;
					WirelessParm1Data = string.Empty;

					WirelessParm2Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ESN_MEID;
					WirelessParm2Data = string.Empty;

					RegistrationStatus = string.Empty;

					SignalStrength = 0;
					SignalStrengthGain = null;
					SignalQualityString = string.Empty;

					IsSignalStrengthAvailable = false;
					IsGPRS = false;

					IsServiceStatusAvailable = false;
					ServiceStatus = string.Empty;
					break;
				case eModemType.Gprs:
					// The GSM layout, and the only case that reports available network operators.
					var gprs = (IGprsModemInfoFile)modemDiagFile;

					UIPStackVersion = gprs.ModemUipStackVersion;

					NetworkProvider = gprs.CurrentNetworkOperatorCode;
					Frequency = GetModemOperatingFrequencyStringGprs(gprs.ModemOperatingFrequency);

					WirelessParm1Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber;
					WirelessParm1Data = gprs.ModemSimCardNumber;

					WirelessParm2Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus;
					WirelessParm2Data = GetModemSimCardPinStatusString(gprs.ModemSimCardPinStatus);

					RegistrationStatus = GetRoamingStatusString(gprs.RoamingStatus);

					SignalStrength = gprs.SignalStrengthRssi;
					SignalStrengthGain = gprs.SignalStrengthGain;
					SignalQualityString = GetModemSignalQualityString(modemDiagFile);

					// The operator list is rebuilt from scratch on each Gprs poll; other modem
					// types leave whatever it already held.
					OperatorList.Clear();
					foreach (var s in gprs.AvailableNetworkOperatorCodes)
					{
						OperatorList.Add(s);
					}

					IsSignalStrengthAvailable = true;
					IsGPRS = true;

					IsServiceStatusAvailable = false;
					break;
				// Both MultiTech CDMA variants share one layout; only the provider name differs,
				// chosen by comparing the exact type.
				case eModemType.CdmaMultiTechSprint:
				case eModemType.CdmaMultiTechVerizon:
					var cdma = (ICdmaModemInfoFile)modemDiagFile;

					UIPStackVersion = cdma.ModemUipStackVersion;

					SerialNumber = modemDiagFile.ModemSerialNumber;

					NetworkProvider = modemDiagFile.ModemType == eModemType.CdmaMultiTechVerizon
										  ? Resources.FS950_ExtensionMethods_eModemTypeExtensions_Verizon
										  : Resources.FS950_ExtensionMethods_eModemTypeExtensions_Sprint;
					Frequency = GetModemOperatingFrequencyStringCdma(cdma.ModemOperatingFrequency);

					WirelessParm1Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_IMSI;
					WirelessParm1Data = cdma.ModemImsiNumber;

					WirelessParm2Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ESN_MEID;
					WirelessParm2Data = cdma.ModemMeidNumber;

					RegistrationStatus = GetRoamingStatusString(cdma.RoamingStatus);

					SignalStrength = cdma.SignalStrengthRssi;
					SignalStrengthGain = cdma.SignalStrengthGain;
					SignalQualityString = GetModemSignalQualityString(modemDiagFile);

					IsSignalStrengthAvailable = true;
					IsGPRS = false;

					IsServiceStatusAvailable = false;
					break;
				case eModemType.CdmaMultiTechGsmEv3Verizon:
					// Uses the CDMA frequency names and identifier labels but also reports a
					// service status, and its provider is always shown as Verizon.
					var ev3 = (IEv3VerizonModemInfoFile)modemDiagFile;

					UIPStackVersion = ev3.ModemUipStackVersion;

					SerialNumber = modemDiagFile.ModemSerialNumber;

					NetworkProvider = Resources.FS950_ExtensionMethods_eModemTypeExtensions_Verizon;
					Frequency = GetModemOperatingFrequencyStringCdma(ev3.ModemOperatingFrequency);

					WirelessParm1Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_IMSI;
					WirelessParm1Data = ev3.ModemImsiNumber;

					WirelessParm2Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ESN_MEID;
					WirelessParm2Data = ev3.ModemMeidNumber;

					RegistrationStatus = GetRoamingStatusString(ev3.RoamingStatus);

					SignalStrength = ev3.SignalStrengthRssi;
					SignalStrengthGain = ev3.SignalStrengthGain;
					SignalQualityString = GetModemSignalQualityString(modemDiagFile);

					IsSignalStrengthAvailable = true;
					IsGPRS = false;

					IsServiceStatusAvailable = true;
					ServiceStatus = GetServiceStatusString(ev3.ServiceStatus);
					break;
				case eModemType.GsmH5Gprs:
					// Uses the SIM labels like Gprs but has its own frequency table, no provider
					// name and no operator list, and it does report a service status.
					var h5 = (IH5GprsModemInfoFile)modemDiagFile;

					UIPStackVersion = h5.ModemUipStackVersion;

					NetworkProvider = string.Empty;
					Frequency = GetModemOperatingFrequencyStringH5Gprs(h5.ModemOperatingFrequency);

					WirelessParm1Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber;
					WirelessParm1Data = h5.ModemSimCardNumber;

					WirelessParm2Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus;
					WirelessParm2Data = GetModemSimCardPinStatusString(h5.ModemSimCardPinStatus);

					RegistrationStatus = GetRoamingStatusString(h5.RoamingStatus);

					SignalStrength = h5.SignalStrengthRssi;
					SignalStrengthGain = h5.SignalStrengthGain;
					SignalQualityString = GetModemSignalQualityString(modemDiagFile);

					IsSignalStrengthAvailable = true;
					IsGPRS = false;

					IsServiceStatusAvailable = true;
					ServiceStatus = GetServiceStatusString(h5.ServiceStatus);
					break;
				case eModemType.Landline:
					// Keeps the firmware version and serial number set above but clears every
					// wireless field, so the dialog shows a wired modem's identity only.
					UIPStackVersion = string.Empty;

					NetworkProvider = string.Empty;
					Frequency = string.Empty;

					WirelessParm1Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_IMSI;
					WirelessParm1Data = string.Empty;

					WirelessParm2Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ESN_MEID;
					WirelessParm2Data = string.Empty;

					RegistrationStatus = string.Empty;

					SignalStrength = 0;
					SignalStrengthGain = null;
					SignalQualityString = string.Empty;

					IsSignalStrengthAvailable = false;
					IsGPRS = false;

					IsServiceStatusAvailable = false;
					break;
				case eModemType.GsmNimbelink3Att:
					var nbl = (ILat3AttModemInfoFile)modemDiagFile;

					UIPStackVersion = "TBD";

					SerialNumber = modemDiagFile.ModemSerialNumber;

					NetworkProvider = "TBD";
					Frequency = @"TBD";

					WirelessParm1Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber;
					WirelessParm1Data = nbl.SimCardNumber;

					WirelessParm2Label = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus;
					WirelessParm2Data = GetModemSimCardPinStatusString(nbl.SimAndPinStatus);

					RegistrationStatus = GetRoamingStatusString(nbl.RoamingStatus);

					SignalStrength = nbl.SignalStrength;
					SignalStrengthGain = 0;
					SignalQualityString = nbl.SignalQuality.ToString();

					IsSignalStrengthAvailable = true;
					IsGPRS = false;

					IsServiceStatusAvailable = true;
					ServiceStatus = @"TBD";
					break;
				// Any other type throws; see the catch in the tick handler for the effect on
				// polling.
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		#region OnWeakEvent

		/// <summary>
		/// Called when subscribed to an event that has thrown a weak event.
		/// </summary>
		public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			// Handles the weak PropertyChanged events subscribed to in the constructor. Returning
			// true tells the weak event manager the event was handled. Events with other argument
			// types or from other senders return false, and nothing in the view model is updated
			// from here.
			var ev = e as PropertyChangedEventArgs;
			if (ev == null) return false;

			if (sender is IInstrumentConnectionManager)
			{
				return true;
			}

			return false;
		}
		#endregion

		#region Call Server

		/// <summary>
		/// Created lazily on first access. The IsCallInProgress and IsDisplayCallStatus setters
		/// cast it to DelegateCommand to raise CanExecuteChanged, and that cast creates it if the
		/// view has not bound it yet.
		/// </summary>
		public ICommand CallServerCommand
		{
			get { return _callServerCommand ?? (_callServerCommand = new DelegateCommand(OnCallServerCommand, CallServerCommandEnabled)); }
		}

		private ICommand _callServerCommand;

		//executes the call server operation
		private void OnCallServerCommand()
		{
			// Runs on the UI thread. It clears the previous call's output, then sets the flags
			// that pause polling, disable Call and Close, show the output panel and disable Save
			// until the worker finishes.
			CallStatusOutput.Clear();
			IsCallInProgress = true;
			IsDisplayCallStatus = true;
			IsCallComplete = false;

			var monitorCall = new BackgroundWorker();
			// Runs the whole call on a worker thread. Every exception is caught below and stored
			// in args.Result, so the completion handler can tell FS950Exception apart from other
			// failures.
			monitorCall.DoWork += (sender2, args) =>
			{
				try
				{
					//args.Argument is the culture info of the ui
					if (args == null || !(args.Argument is CultureInfo))
					{
						//no culture info, just use default
						Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
					}
					else
					{
						//reset the culture on the new thread to the same as the calling thread
						Thread.CurrentThread.CurrentUICulture = (args.Argument as CultureInfo);
					}

					//The FS950 may be communicating with the application.  Need to wait for it to finish before sending the modem call server command
					while (IsPolling) Thread.Sleep(1000);
					_enableDiagnosticMode = true;

					// Counts heartbeats across both the cancel step and the monitor loop, so the
					// number in StatusMessage keeps rising for the whole call.
					int heartBeatCounter = 0;
					eCallState callState;
					eCallStatus callStatus;
					//Check if there is an existing outbound call.  If so, cancel that call.  Only 1 outbound call at a time is allowed.
					GetCallStatus(out callState, out callStatus);
					CheckAndCancelExistingCall(callStatus, ref heartBeatCounter);

					UpdateDisplay(Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_StartCallToServer);

					//monitor the call status
					eCallState currentCallState = eCallState.Unknown;
					eModemActivationStatusCode currentModemActivationStatus = default(eModemActivationStatusCode);
					bool displayModemActivationProcessError = true;
					bool monitorComplete = false;
					bool firstStatusCheck = true;
					// Counts polls that report Success or NoError before any InProgress has been
					// seen. Both branches share it and it is never reset, so the timeout covers
					// the whole wait rather than one status.
					int counter = 0;
					// Polls once a second. If the device never reports InProgress, counter reaches
					// 31 on about the 31st poll, and the loop ends with CallNotConfirmed after
					// roughly 31 seconds.
					while (!monitorComplete)
					{
						Thread.Sleep(1000);

						// The heartbeat runs before the status read, so StatusMessage changes
						// every second even when no new state has arrived.
						ShowHeartbeat(ref heartBeatCounter);
						GetCallStatus(out callState, out callStatus);

						switch (callStatus)
						{
							case eCallStatus.InProgress:
								//if the modem activation process failed earlier and we are now in another state, that means the 
								//state machine must have retried the modem activation

								firstStatusCheck = false;
								// Output is written only when the state changes, so each state the
								// device passes through appears once however long it lasts. For
								// example, Initialization, then ConnectToInternet, then
								// ConnectToServer gives three lines. Because currentCallState
								// starts as Unknown, an initial Unknown state adds nothing.
								if (currentCallState != callState)
								{
									//here we receive feedback for communication with the modem between the entering and leaving of a state
									if (currentCallState == eCallState.ActivateModem)
									{
										ProcessModemActivationStatus(ref currentModemActivationStatus, displayModemActivationProcessError);
									}
									// Recorded before the inner switch so the next poll compares
									// against the state just shown.
									currentCallState = callState;
									switch (currentCallState)
									{
										//here we receive feedback for communication with the modem during the entering of a state
										case eCallState.ActivateModem:
											ProcessModemActivationStatus(ref currentModemActivationStatus, displayModemActivationProcessError);
											displayModemActivationProcessError = false; //this will only display the modem activation process one time, if it fails
											break;
										// Unknown maps to an empty string in GetCallStateString,
										// so a transition back into Unknown appends a blank line.
										case eCallState.Unknown:
										case eCallState.Initialization:
										case eCallState.ConnectToInternet:
										case eCallState.CalcServerInternetDelay:
										case eCallState.ConnectToServer:
										case eCallState.WaitForServerCommand:
										case eCallState.ProcessServerCommand:
										case eCallState.ModemShutdown:
										case eCallState.ServerCommError:
										case eCallState.ServerDisconnect:
											UpdateDisplay(GetCallStateString(currentCallState));
											break;
										// A state not listed throws; the catch below reports it as
										// ProgramError.
										default:
											throw new ArgumentOutOfRangeException();
									}
								}
								break;
							case eCallStatus.Success:
								//in the event that there is no confirmation of the call status, we will timeout and other results will be posted
								if (firstStatusCheck)
								{
									counter++;
									if (counter > 30)
									{
										StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallComplete;
										monitorComplete = true;
										UpdateDisplay(Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallNotConfirmed);
									}
								}
								else
								{
									// Once InProgress has been seen, a Success status ends
									// monitoring and shows the completion message.
									StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallComplete;
									monitorComplete = true;
									//if the modem operation failed, then the message was already sent before
									//("ServerCommError").  Don't output the message again
									if (callState != eCallState.ServerCommError)
									{
										UpdateDisplay(Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallFailed);
									}
								}
								break;
							case eCallStatus.NoError:
								//no monitor status yet was received from the device, so timeout
								if (firstStatusCheck)
								{
									counter++;
									if (counter > 30)
									{
										StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallComplete;
										monitorComplete = true;
										UpdateDisplay(Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallNotConfirmed);
									}
								}
								else
								{
									// NoError after InProgress is the only outcome reported as
									// CallSuccess.
									StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallComplete;
									monitorComplete = true;
									UpdateDisplay(Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallSuccess);
								}
								break;
							default:
								// Any other status throws; the catch below stores it and the
								// completion handler shows ProgramError.
								throw new ArgumentOutOfRangeException();
						}
					}
				}
				catch (Exception ex)
				{
					// Storing the exception rather than letting it escape keeps args.Error empty,
					// so the completion handler can read args.Result without BackgroundWorker
					// rethrowing the error.
					args.Result = ex;
				}
			};
			// Runs on the UI thread. An FS950Exception's message is shown as is, and anything else
			// gets the generic ProgramError text. Either way both flags are reset, which
			// re-enables Call, Close and Save and lets the next tick poll again.
			monitorCall.RunWorkerCompleted += (sender2, args) =>
			{
				if (args.Result is Exception)
				{
					//an exception was thrown
					_logger.Log((args.Result as Exception).ToString(), Category.Exception, Priority.High);
					if (args.Result is FS950Exception)
					{
						StatusMessage = (args.Result as FS950Exception).Message;
					}
					else
					{
						StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ProgramError;
					}
				}
				IsCallComplete = true;
				IsCallInProgress = false;
			};
			// The UI culture is cloned and passed as the worker argument because a new worker
			// thread does not take it from the UI thread. DoWork applies it so resource lookups
			// there use the same language.
			monitorCall.RunWorkerAsync(CultureManager.UICulture.Clone());
		}
		//check if there is an existing outbound call.  If so, cancel the call.  Only 1 outbound call at a time is allowed.
		private void CheckAndCancelExistingCall(eCallStatus callStatus, ref int heartBeatCounter)
		{
			//check to see if there is an existing outbound call in progress
			if (callStatus != eCallStatus.InProgress) return;

			//cancel the outbound call
			UpdateDisplay(Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallAlreadyInProgress);
			var endCall = NBLProgramSequenceCodes.EndMdmCallProgSeq.Result_InProgress;
			while (endCall == NBLProgramSequenceCodes.EndMdmCallProgSeq.Result_InProgress)
			{
				if (endCall == NBLProgramSequenceCodes.EndMdmCallProgSeq.Result_Successful)
				{
					UpdateDisplay(Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallCancelled);
				}
				else if (endCall == NBLProgramSequenceCodes.EndMdmCallProgSeq.Result_InProgress)
				{
					ShowHeartbeat(ref heartBeatCounter);
					Thread.Sleep(1000);
				}
				else
				{
					UpdateDisplay(Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallCancelFailed);
				}
			}
		}

		/// <summary>
		/// Shares its rule with CloseCommandEnabled: both are disabled while any worker in this
		/// dialog holds IsCallInProgress.
		/// </summary>
		private bool CallServerCommandEnabled()
		{
			return (!IsCallInProgress);
		}
		#endregion
		#region Save modem file command

		/// <summary>
		/// Lazy like CallServerCommand. Its CanExecute is IsCallComplete, refreshed by that
		/// property's setter, so Save stays disabled until a server call or an earlier save has
		/// finished.
		/// </summary>
		public ICommand SaveModemDiagFileCommand
		{
			get
			{
				return _saveModemDiagFileCommand ??
					   (_saveModemDiagFileCommand = new DelegateCommand(OnSaveModemFileCommand, SaveModemFileCommandEnabled));
			}
		}

		private ICommand _saveModemDiagFileCommand;

		//executes the save modem file operation
		private void OnSaveModemFileCommand()
		{
			// The status text and busy flags are set on the UI thread before the worker starts.
			// IsCallInProgress being true also pauses polling and disables Call and Close.
			StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFile;

			IsCallInProgress = true;
			IsCallComplete = false;

			var saveFile = new BackgroundWorker();
			saveFile.DoWork += (sender2, args) =>
			{
				MemoryStream ms = null;

				//args.Argument is the culture info of the ui
				if (args == null || !(args.Argument is CultureInfo))
				{
					//no culture info, just use default
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
				}
				else
				{
					//reset the culture on the new thread to the same as the calling thread
					Thread.CurrentThread.CurrentUICulture = (args.Argument as CultureInfo);
				}

				// Waits, checking once a second, for any running poll to finish before going on.
				try
				{
					while (IsPolling) Thread.Sleep(1000);

					StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFile;

					_enableDiagnosticMode = true;
				}
				catch (FS950Exception ex)
				{
					if (ms != null) ms.Close();
					args.Result = ex;
				}
			};
			// Runs on the UI thread and handles all user interaction: the failure message, the
			// save dialog, the file write and the result message. The outer finally always clears
			// the busy flags, whether the user cancels, the write fails or the save succeeds.
			saveFile.RunWorkerCompleted += (sender2, args) =>
			{
				var dlg = ServiceLocator.Current.GetInstance<ICommonDialogService>();
				try
				{
					// A worker failure shows RetrieveModemDiagFileFailed in both a message box and
					// the status line; the return still passes through the finally below.
					if (args.Result is Exception)
					{
						_logger.Log((args.Result as Exception).ToString(), Category.Exception, Priority.High);

						dlg.ShowMessageBox(GetTopWindow(),
										   Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFileFailed,
										   Resources.FS950_Dialogs_ModemInfo_ModemInfoView_SaveFile);
						StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFileFailed;

						return;
					}

					//if user retrieved file, ask user where to save file
					var ms = (MemoryStream)args.Result;
					try
					{
						//ask for the file name and location
						var resultFileName = string.Empty;
						// The filter uses the standard description|pattern form with a single
						// *.bin entry, which the filter index 1 passed below selects.
						var filter = string.Format(CultureInfo.CurrentUICulture, "{0}|*.bin", Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemDiagFile);
						const string defaultExt = ".bin";

						//show dialog box
						var result = dlg.ShowSaveFileDialog(GetTopWindow(),
															Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFile,
															filter,
															1, defaultExt,
															ref resultFileName);

						//if user pressed the Cancel button, or there was a failure, then just exit
						if (result == false) return;

						//write out the file
						using (var fileStream = new FileStream(resultFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
						{
							// GetBuffer returns the whole internal array, which can be longer than
							// the data, so the write is limited to ms.Length bytes. For example,
							// 700 bytes held in a 1024-byte buffer writes exactly 700.
							// FileMode.Create overwrites any existing file at the chosen path.
							fileStream.Write(ms.GetBuffer(), 0, (int)ms.Length);
							fileStream.Flush();
						}
					}
					finally
					{
						// Closes the stream whether the user cancelled, the write failed or the
						// write succeeded.
						ms.Close();
					}

					// Reached only if the user picked a file and the write succeeded; a cancel
					// returns before this, skipping both success messages.
					dlg.ShowMessageBox(GetTopWindow(),
									   Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileSuccess,
									   Resources.FS950_Dialogs_ModemInfo_ModemInfoView_SaveFile);
					StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileComplete;
				}
				catch (Exception ex)
				{
					// File errors such as a bad path, denied access or a full disk end up here,
					// along with any other exception in the handler, and are reported as
					// UnableToWriteModemFile.
					_logger.Log(ex.ToString(), Category.Exception, Priority.High);
					dlg.ShowMessageBox(GetTopWindow(),
									   Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_UnableToWriteModemFile,
									   Resources.FS950_Dialogs_ModemInfo_ModemInfoView_SaveFile);
					StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_UnableToWriteModemFile;
				}
				finally
				{
					// Clearing the busy flag re-enables Call and Close and lets polling resume.
					// Setting IsCallComplete re-enables Save for another attempt.
					IsCallInProgress = false;
					IsCallComplete = true;
				}
			};
			// Same culture hand-off as the server call, so status text set on the worker uses the
			// user's language.
			saveFile.RunWorkerAsync(CultureManager.UICulture.Clone());
		}

		private bool SaveModemFileCommandEnabled()
		{
			return IsCallComplete;
		}
		#endregion

		#region CloseCommand

		public ICommand CloseCommand
		{
			get
			{
				return _closeCommand ?? (_closeCommand = new DelegateCommand(OnCloseCommand, CloseCommandEnabled));
			}
		}

		private ICommand _closeCommand;

		private void OnCloseCommand()
		{
			// Sets IsCallInProgress so Call and Close cannot be pressed again and no new poll
			// starts while the dialog winds down.
			StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_PreparingToExit;

			IsCallInProgress = true;
			IsCallComplete = false;

			var exit = new BackgroundWorker();
			exit.DoWork += (sender2, args) =>
			{
				//args.Argument is the culture info of the ui
				if (args == null || !(args.Argument is CultureInfo))
				{
					//no culture info, just use default
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
				}
				else
				{
					//reset the culture on the new thread to the same as the calling thread
					Thread.CurrentThread.CurrentUICulture = (args.Argument as CultureInfo);
				}

				//The FS950 may be communicating with the application.  Need to wait for it to finish before closing
				try
				{
					while (IsPolling) Thread.Sleep(1000);

					// Reached only after any in-flight poll has finished fetching.
					StatusMessage = Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_PreparingToExit;
				}
				catch (FS950Exception ex)
				{
					args.Result = ex;
					_logger.Log(ex.ToString(), Category.Exception, Priority.High);
				}
			};
			exit.RunWorkerCompleted += (sender2, args) =>
			{
				// Runs on the UI thread after the wait, and closes through the base class even if
				// the worker stored an exception.
				DoCloseWindow();
			};
			exit.RunWorkerAsync(CultureManager.UICulture.Clone());
		}

		private bool CloseCommandEnabled()
		{
			// Close stays blocked while a call, a save or an earlier close request is running.
			return (!IsCallInProgress);
		}
		#endregion

		#region Display Override Timer

		private DispatcherTimer Timer { get; set; }
		private int StatusTimerSeconds { get; set; }

		protected bool StatusTimerIsEnabled
		{
			set
			{
				// Acts only on a real change. It then resets the seconds count and notifies
				// StatusTimerValue, which therefore reads empty right after the switch.
				if (Timer.IsEnabled == value) return;

				StatusTimerSeconds = 0;
				Timer.IsEnabled = value;
				OnPropertyChanged("StatusTimerValue");
			}
		}

		public string StatusTimerValue
		{
			get
			{
				// Empty below one second so nothing shows until the count starts: 0 gives an empty
				// string and 12 gives "12". The invariant culture keeps the digits the same in
				// every locale.
				return StatusTimerSeconds >= 1 ? StatusTimerSeconds.ToString(CultureInfo.InvariantCulture) : string.Empty;
			}
		}
		#endregion

		#region Private Methods

		//Update 1 second to show that the application is monitoring the call
		private void ShowHeartbeat(ref int heartBeatCounter)
		{
			// Pre-increments, so the first beat shows 1. With the counter at 4, the next status
			// reads the MonitoringCall text followed by "...5", and the caller's counter is now 5.
			StatusMessage = string.Format("{0}...{1}", Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_MonitoringCall, ++heartBeatCounter);
		}

		private void ProcessModemActivationStatus(ref eModemActivationStatusCode previousStatus, bool firstTime)
		{
		}

		private void UpdateDisplay(string dispString)
		{
			var outline = new CallOutputLine { OutputLine = dispString };
			// CallStatusOutput is bound in the view, and WPF requires a bound collection to change
			// on its owning thread. Invoke blocks the worker until the line is added, which also
			// keeps lines in the order they were sent.
			_dispatcher.Invoke(new Action(() => CallStatusOutput.Add(outline)));
		}

		private void GetCallStatus(out eCallState callState, out eCallStatus callStatus)
		{
			callState = eCallState.Initialization;
			callStatus = eCallStatus.Success;
		}

		//translates the codes to the necessary strings for display
		private static string GetModemTypeString(eModemType modemType)
		{
			// Unlike ProcessDiagFile, this maps CdmaGenericMt128Verizon to Verizon and any unknown
			// value to the Unknown text instead of throwing. Because it runs before
			// ProcessDiagFile's switch, ModemType is updated even when that switch later throws.
			switch (modemType)
			{
				case eModemType.NotACellModem:
					return Resources.FS950_ExtensionMethods_eModemTypeExtensions_NotDetected;
				case eModemType.NotInitialized:
					return Resources.FS950_ExtensionMethods_eModemTypeExtensions_Detecting;
				case eModemType.Gprs:
					return Resources.FS950_ExtensionMethods_eModemTypeExtensions_GPRS;
				case eModemType.CdmaMultiTechVerizon:
					return Resources.FS950_ExtensionMethods_eModemTypeExtensions_Verizon;
				case eModemType.CdmaMultiTechSprint:
					return Resources.FS950_ExtensionMethods_eModemTypeExtensions_MultiTech_Sprint;
				case eModemType.Landline:
					return Resources.FS950_ExtensionMethods_eModemTypeExtensions_Landline;
				case eModemType.CdmaMultiTechGsmEv3Verizon:
					return Resources.FS950_ExtensionMethods_eModemTypeExtensions_EV3Verizon;
				case eModemType.GsmH5Gprs:
					return Resources.FS950_ExtensionMethods_eModemTypeExtensions_H5GPRS;
				case eModemType.GsmNimbelink3Att:
					return (@"TBD");
				case eModemType.CdmaGenericMt128Verizon:
					return Resources.FS950_ExtensionMethods_eModemTypeExtensions_Verizon;
				default:
					return Resources.FS950_ExtensionMethods_eModemTypeExtensions_Unknown;
			}
		}

		private static string GetModemOperatingFrequencyStringCdma(ModemOperatingFrequencyType modemFrequency)
		{
			// Each known CDMA band maps to its resource text. A value outside these cases throws
			// ArgumentOutOfRangeException, which the poll treats as a processing failure and stops
			// polling.
			switch (modemFrequency)
			{
				case ModemOperatingFrequencyType.Unknown:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Unknown;
				case ModemOperatingFrequencyType.Mhz_850:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_850_1900;
				case ModemOperatingFrequencyType.Mhz_1900:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1900;
				case ModemOperatingFrequencyType.Mhz_900_1900:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1900;
				case ModemOperatingFrequencyType.Mhz_800_1900:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_800_1900;
				case ModemOperatingFrequencyType.NotDetected:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_NotDetected;
				default:
					throw new ArgumentOutOfRangeException("modemFrequency");
			}
		}

		private static string GetModemOperatingFrequencyStringGprs(ModemOperatingFrequencyTypeGprs modemFrequency)
		{
			// Used only for the original Gprs modem, whose frequency enum lists single and dual
			// bands. Unlisted values throw in the same way as the CDMA table.
			switch (modemFrequency)
			{
				case ModemOperatingFrequencyTypeGprs.MonoBand850MHz:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand850MHz;
				case ModemOperatingFrequencyTypeGprs.MonoBand900MHz:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand900MHz;
				case ModemOperatingFrequencyTypeGprs.MonoBand1800MHz:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand1800MHz;
				case ModemOperatingFrequencyTypeGprs.MonoBand1900MHz:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand1900MHz;
				case ModemOperatingFrequencyTypeGprs.DualBand850_1900MHz:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand850_1900MHz;
				case ModemOperatingFrequencyTypeGprs.DualBand900_1800MHz:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand900_1800MHz;
				case ModemOperatingFrequencyTypeGprs.DualBand900_1900MHz:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand900_1900MHz;
				default:
					throw new ArgumentOutOfRangeException("modemFrequency");
			}
		}

		private static string GetModemOperatingFrequencyStringH5Gprs(ModemOperatingFrequencyTypeH5Gprs modemFrequency)
		{
			// The H5 modem has its own frequency enum with GSM/DCS and GSM/PCS pairs plus Unknown
			// and NotDetected. Unlisted values throw.
			switch (modemFrequency)
			{
				case ModemOperatingFrequencyTypeH5Gprs.Unknown:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_Unknown;
				case ModemOperatingFrequencyTypeH5Gprs.GSM900_DCS1800MHz:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz_DCS_1800MHz;
				case ModemOperatingFrequencyTypeH5Gprs.GSM900_PCS1900MHz:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz_PCS_1900MHz;
				case ModemOperatingFrequencyTypeH5Gprs.GSM850_DCS1800MHz:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MHz_DCS_1800_MHz;
				case ModemOperatingFrequencyTypeH5Gprs.GSM850_DCS1900MHz:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MHz_DCS_1900_MHz;
				case ModemOperatingFrequencyTypeH5Gprs.NotDetected:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_NotDetected;
				default:
					throw new ArgumentOutOfRangeException("modemFrequency");
			}
		}

		private static string GetModemSimCardPinStatusString(ModemSimCardPinStatusType pinStatus)
		{
			// Shared by the Gprs, H5 and Nimbelink files, which report SIM and PIN status with the
			// same enum. Unlisted values throw.
			switch (pinStatus)
			{
				case ModemSimCardPinStatusType.Unknown:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Unknown;
				case ModemSimCardPinStatusType.Disabled:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Disabled;
				case ModemSimCardPinStatusType.Enabled:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Enabled;
				case ModemSimCardPinStatusType.Failure:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Failure;
				case ModemSimCardPinStatusType.SimNotPresent:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_SimNotPresent;
				case ModemSimCardPinStatusType.NotSupported:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_NotSupported;
				default:
					throw new ArgumentOutOfRangeException("pinStatus");
			}
		}

		private static string GetRoamingStatusString(RoamingStatusType roamingStatus)
		{
			// Failure maps to an empty string, so the registration field goes blank rather than
			// showing an error text; unlisted values throw.
			switch (roamingStatus)
			{
				case RoamingStatusType.Unknown:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_Unknown;
				case RoamingStatusType.NotRegisteredAndNotSearching:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndNotSearching;
				case RoamingStatusType.RegisteredToHome:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredToHome;
				case RoamingStatusType.NotRegisteredAndSearching:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndSearching;
				case RoamingStatusType.RegistrationDenied:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegistrationDenied;
				case RoamingStatusType.StatusUnknown:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_StatusUnknown;
				case RoamingStatusType.RegisteredAndRoaming:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredAndRoaming;
				case RoamingStatusType.Failure:
					return string.Empty;
				default:
					throw new ArgumentOutOfRangeException("roamingStatus");
			}
		}

		private static string GetModemSignalQualityString(IModemInfoFile modemInfoFile)
		{
			// Turns the raw quality number into a word. For Gprs and H5, 99 is Poor, up to 2 is
			// Excellent, 3 to 5 is Good and 6 to 7 is Average. Anything else, such as 10 or 50,
			// falls through to an empty string.
			switch (modemInfoFile.ModemType)
			{
				case eModemType.Gprs:
				case eModemType.GsmH5Gprs:
					//GPRS modem and H5 GPRS modem have the same signal quality reporting
					var signalQuality = modemInfoFile.ModemType == eModemType.GsmH5Gprs
											? ((IH5GprsModemInfoFile)modemInfoFile).SignalQuality
											: ((IGprsModemInfoFile)modemInfoFile).SignalQuality;

					if (signalQuality == 99) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Poor;
					if (signalQuality <= 2) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Excellent;
					if (signalQuality >= 3 && signalQuality <= 5) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Good;
					if (signalQuality >= 6 && signalQuality <= 7) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Average;
					break;
				case eModemType.CdmaMultiTechSprint:
				case eModemType.CdmaMultiTechVerizon:
				case eModemType.CdmaMultiTechGsmEv3Verizon:
					var signalQualityCdma = modemInfoFile.ModemType == eModemType.CdmaMultiTechGsmEv3Verizon
												? ((IEv3VerizonModemInfoFile)modemInfoFile).SignalQuality
												: ((ICdmaModemInfoFile)modemInfoFile).SignalQuality;
					// The CDMA scale depends on the file's template version. Version 1 ranks 6 to
					// 7 as Excellent and 0 to 2 as Average, while versions 2, 3 and 6 rank 0 to 2
					// as Excellent. 99 is Unknown in both, and any other version or value gives an
					// empty string; for example, quality 1 is Average under version 1 but
					// Excellent under version 2.
					switch (modemInfoFile.ModemInfoTemplateVersion)
					{
						case 1:
							if (signalQualityCdma == 99) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Unknown;
							if (signalQualityCdma <= 2) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Average;
							if (signalQualityCdma >= 3 && signalQualityCdma <= 5) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Good;
							if (signalQualityCdma >= 6 && signalQualityCdma <= 7) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Excellent;
							break;
						case 2:
						case 3:
						case 6:
							if (signalQualityCdma == 99) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Unknown;
							if (signalQualityCdma <= 2) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Excellent;
							if (signalQualityCdma >= 3 && signalQualityCdma <= 5) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Good;
							if (signalQualityCdma >= 6 && signalQualityCdma <= 7) return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Average;
							break;
					}
					break;
				default:
					return string.Empty;
			}
			return string.Empty;
		}

		private static string GetCallStateString(eCallState callState)
		{
			// Unknown returns an empty string and unlisted states throw
			// ArgumentOutOfRangeException, which the call worker reports as ProgramError.
			switch (callState)
			{
				case eCallState.Unknown:
					return string.Empty;
				case eCallState.Initialization:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateInit;
				case eCallState.ActivateModem:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateActivateModem;
				case eCallState.ConnectToInternet:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateConnectInternet;
				case eCallState.CalcServerInternetDelay:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateCalcNetworkDelay;
				case eCallState.ConnectToServer:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateConnectToServer;
				case eCallState.WaitForServerCommand:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateWaitForServer;
				case eCallState.ProcessServerCommand:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateProcessServer;
				case eCallState.ServerCommError:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateServerCommError;
				case eCallState.ServerDisconnect:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateServerDisconnect;
				case eCallState.ModemShutdown:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateModemShutdown;
				default:
					throw new ArgumentOutOfRangeException("callState");
			}
		}

		private static string GetServerCallStatusString(eServerCallResultCode serverCallResultCode)
		{
			switch (serverCallResultCode)
			{
				case eServerCallResultCode.Success:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_Success;
				case eServerCallResultCode.ConnToDatabaseFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ConnToDatabaseFailed;
				case eServerCallResultCode.InstrDescrReadFromDeviceFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InstrDescrReadFromDeviceFailed;
				case eServerCallResultCode.AuthenticationFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_AuthenticationFailed;
				case eServerCallResultCode.SynchDeviceClockFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SynchDeviceClockFailed;
				case eServerCallResultCode.ReadRptempFromDeviceFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDeviceFailed;
				case eServerCallResultCode.ReadRptempFromDatabaseFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDatabaseFailed;
				case eServerCallResultCode.WriteRptempToDatabaseFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDatabaseFailed;
				case eServerCallResultCode.WriteRptempToDeviceFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDeviceFailed;
				case eServerCallResultCode.ReadSiterepoFromDatabaseFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSiterepoFromDatabaseFailed;
				case eServerCallResultCode.SaveSitefileFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveSitefileFailed;
				case eServerCallResultCode.ReadDatalogFromDeviceFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadDatalogFromDeviceFailed;
				case eServerCallResultCode.WriteCurrmeasToDbaseFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteCurrmeasToDbaseFailed;
				case eServerCallResultCode.FwFileNotfound:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwFileNotfound;
				case eServerCallResultCode.FwUpdateFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwUpdateFailed;
				case eServerCallResultCode.SaveElogDbFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveElogDbFailed;
				case eServerCallResultCode.SensorDetectionIncomplete:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SensorDetectionIncomplete;
				case eServerCallResultCode.ReadFilelogFromDeviceFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadFilelogFromDeviceFailed;
				case eServerCallResultCode.ReadSitetasksFromDbaseFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSitetasksFromDbaseFailed;
				case eServerCallResultCode.SitetaskDownloadDatalogFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskDownloadDatalogFailed;
				case eServerCallResultCode.SitetaskEraseEventlogFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseEventlogFailed;
				case eServerCallResultCode.SitetaskEraseDatalogFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseDatalogFailed;
				case eServerCallResultCode.SitetaskStartSensDiagFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskStartSensDiagFailed;
				case eServerCallResultCode.SitetaskRebootFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskRebootFailed;
				case eServerCallResultCode.ReadAlarmlogFromDeviceFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadAlarmlogFromDeviceFailed;
				case eServerCallResultCode.ReadSamplelogFromDeviceFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSamplelogFromDeviceFailed;
				case eServerCallResultCode.SitetaskSampGenFlowPulseFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampGenFlowPulseFailed;
				case eServerCallResultCode.SitetaskSampControlFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampControlFailed;
				case eServerCallResultCode.SitetaskEraseSampleLogFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseSampleLogFailed;
				case eServerCallResultCode.ReadCurrmeasFromDeviceFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadCurrmeasFromDeviceFailed;
				case eServerCallResultCode.ReadElogFromDeviceFailed:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadElogFromDeviceFailed;
				case eServerCallResultCode.InvalidSvc:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InvalidSvc;
				case eServerCallResultCode.InactiveCustAcct:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveCustAcct;
				case eServerCallResultCode.InactiveSerNum:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveSerNum;
				default:
					throw new ArgumentOutOfRangeException("serverCallResultCode");
			}
		}

		private static string GetServiceStatusString(ServiceStatusType serviceStatus)
		{
			// Used for the EV3 Verizon and H5 files. NotSetup is shown as Undetermined, and
			// unlisted values throw.
			switch (serviceStatus)
			{
				case ServiceStatusType.Unknown:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Unknown;
				case ServiceStatusType.NoService:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_NoService;
				case ServiceStatusType.Service_2G:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_2G;
				case ServiceStatusType.Service_3G:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_3G;
				case ServiceStatusType.NotSetup:
					return Resources.FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Undetermined;
				default:
					throw new ArgumentOutOfRangeException("serviceStatus");
			}
		}

		#endregion
	}
}
