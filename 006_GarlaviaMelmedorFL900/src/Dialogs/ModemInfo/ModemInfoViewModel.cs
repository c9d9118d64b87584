/*
 * Shows live modem diagnostics for a connected instrument and lets the user place a test server
 * call, save the modem capture file, or close the dialog. A three-second dispatcher timer starts a
 * background read on each tick. The read enables modem diagnostic mode and copies the modem info
 * file into memory; back on the UI thread, ProcessDiagFile maps the parsed file onto the bound
 * display properties through the small lookup helpers. Each command raises the IsCallInProgress
 * busy flag, so later ticks skip, and its worker then waits on the locked IsPolling flag until any
 * read in flight has finished before it disables diagnostic mode and drives the instrument. Call
 * progress is appended to CallStatusOutput through the dispatcher captured at construction, while
 * one-line progress and errors go to StatusMessage.
 */
namespace Garlavia.Melmedor.FL900.Dialogs.ModemInfo
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Exceptions;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Infrastructure.Services;
    using Infrastructure.Services.InstrumentConnection;
    using Infrastructure.ViewModels;
    using Infrastructure.Properties;
    using Modbus.Garlavia.NBL.ModemDiagnostics;
    using Modbus.Garlavia.NBL;

    /// <summary>
    /// FL900 Modem info ViewModel.
    /// </summary>
    public class ModemInfoViewModel : ViewModelBase
    {
        #region Private Variables

        /// <summary>
        /// The logger.
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// The instrument connection manager.
        /// </summary>
        private readonly IInstrumentConnectionManager _instrumentConnectionManager;

        /// <summary>
        /// The modem status data timer.
        /// </summary>
        private readonly System.Windows.Threading.DispatcherTimer _modemStatusTimer;

        /// <summary>
        /// The FL900 connection.
        /// </summary>
        private readonly Communications.IFL900Connection _fl900 = null;

        /// <summary>
        /// The Dispatcher.
        /// </summary>
        private readonly Dispatcher _dispatcher;

        /// <summary>
        /// The enable diagnostic mode.
        /// </summary>
        private bool _enableDiagnosticMode = true;

        /// <summary>
        /// Indicates whether the polling diagnostic information timer is active.
        /// </summary>
        private bool _isPolling = false;

        /// <summary>
        /// The program sequence retry timeout.
        /// </summary>
        private const UInt64 PgmSeqTimeout = 5000;

        /// <summary>
        /// The call status output.
        /// </summary>
        private ObservableCollection<CallOutputLine> _callStatusOutput;

        /// <summary>
        /// The operator index.
        /// </summary>
        private int _operatorIndex;

        /// <summary>
        /// The operator list.
        /// </summary>
        private ObservableCollection<string> _operatorList;

        /// <summary>
        /// Indicates whether <see cref="IsDisplayCallStatus"/> is true;
        /// </summary>
        private bool _isDisplayCallStatus = false;

        /// <summary>
        /// Indicates whether <see cref="IsCallInProgress"/> is true;
        /// </summary>
        private bool _isCallInProgress = false;

        /// <summary>
        /// Indicates whether <see cref="IsCallComplete"/> is true;
        /// </summary>
        private bool _isCallComplete = false;

        /// <summary>
        /// The status message.
        /// </summary>
        private string _statusMessage;

        /// <summary>
        /// The modem type.
        /// </summary>
        private string _modemType;

        /// <summary>
        /// The firmware version.
        /// </summary>
        private string _firmwareVersion;

        /// <summary>
        /// The UIP stack version.
        /// </summary>
        private string _uipStackVersion;

        /// <summary>
        /// The serial number.
        /// </summary>
        private string _serialNumber;

        /// <summary>
        /// The network provider.
        /// </summary>
        private string _networkProvider;

        /// <summary>
        /// The operating frequency label 1.
        /// </summary>
        private string _frequencyLabel1;

        /// <summary>
        /// The value of the operating frequency 1.
        /// </summary>
        private string _frequencyValue1;

        /// <summary>
        /// The operating frequency label 2.
        /// </summary>
        private string _frequencyLabel2;

        /// <summary>
        /// The value of the operating frequency 2.
        /// </summary>
        private string _frequencyValue2;

        /// <summary>
        /// The operating frequency label 3.
        /// </summary>
        private string _frequencyLabel3;

        /// <summary>
        /// The value of the operating frequency 3.
        /// </summary>
        private string _frequencyValue3;

        /// <summary>
        /// The wireless parameter 1 label.
        /// </summary>
        private string _wirelessParm1Label;

        /// <summary>
        /// The wireless parameter 1 data.
        /// </summary>
        private string _wirelessParm1Data;

        /// <summary>
        /// The wireless parameter 2 label.
        /// </summary>
        private string _wirelessParm2Label;

        /// <summary>
        /// The wireless parameter 2 data.
        /// </summary>
        private string _wirelessParm2Data;

        /// <summary>
        /// The registration status.
        /// </summary>
        private string _registrationStatus;

        /// <summary>
        /// The signal strength RSSI.
        /// </summary>
        private int _signalStrength;

        /// <summary>
        /// The signal strength gain.
        /// </summary>
        private int? _signalStrengthGain;

        /// <summary>
        /// The signal quality.
        /// </summary>
        private string _signalQualityString;

        /// <summary>
        /// A flag for whether this is a GPRS modem.
        /// </summary>
        private bool _isGprs;

        /// <summary>
        /// Is the signal strength readable.
        /// </summary>
        private bool _isSignalStrengthAvailable;

        /// <summary>
        /// The service status.
        /// </summary>
        private string _serviceStatus;

        /// <summary>
        /// Is the service status readable.
        /// </summary>
        private bool _isServiceStatusAvailable;

        /// <summary>
        /// Should the network provider value be displayed.
        /// </summary>
        private bool _isShowNetworkProvider;

        /// <summary>
        /// The call server command.
        /// </summary>
        private ICommand _callServerCommand;

        /// <summary>
        /// The save modem diagnostics file command.
        /// </summary>
        private ICommand _saveModemDiagFileCommand;

        /// <summary>
        /// The close command.
        /// </summary>
        private ICommand _closeCommand;

        /// <summary>
        /// The Ctrl+K command.
        /// </summary>
        private ICommand _ctrlKCommand;

        #endregion

        /// <summary>
        /// The lock.
        /// </summary>
        private readonly object _isPollingLock = new object();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ModemInfoViewModel
        /// </summary>
        public ModemInfoViewModel()
        {
            // The dialog service is used only by the Ctrl+K path, to open a viewer on the file it
            // writes. All services come from the global service locator, so this view model can be
            // built only after the container is set up. The instrument reference taken a few lines
            // below is cast with 'as', so it is null when the current instrument is not the
            // connection type this dialog drives; every later instrument call goes through that
            // reference.
            _FL900DialogService = ServiceLocator.Current.GetInstance<IFL900DialogService>();

            // get the MELMEDOR Logger
            this._logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            // Debug-level entry; exceptions from polling and from the commands are later logged
            // through the same logger at high priority.
            this._logger.Log("Creating ModemInfoViewModel.", Category.Debug, Priority.None);

            // get reference to instrument connection manager.
            this._instrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();

            // set reference to FL900
            this._fl900 = this._instrumentConnectionManager.Instrument as Communications.IFL900Connection;

            // wire up the PropertyChanged event on the InstrumentConnectionManager object
            PropertyChangedEventManager.AddListener(this._instrumentConnectionManager, this, string.Empty);

            // create the modem status data timer.
            this._modemStatusTimer = new System.Windows.Threading.DispatcherTimer(DispatcherPriority.Normal)
            {
                Interval = new TimeSpan(0, 0, 3),
            };
            // Because this is a DispatcherTimer, the handler runs on the thread that created it,
            // the same thread that owns the bound properties. The three-second interval is
            // effectively the gap between the end of one poll and the next tick. The handler stops
            // the timer before each read, and the timer is started again only after a successful
            // parse.
            this._modemStatusTimer.Tick += ModemStatusTimer_Tick;

            // The dispatcher of the constructing thread is kept so UpdateDisplay can add call
            // output lines from worker threads. The constructor therefore has to run on the UI
            // thread that owns the dialog.
            this._dispatcher = Dispatcher.CurrentDispatcher;

            // fields
            this._enableDiagnosticMode = true;
            // Until the first poll the two wireless rows use the SIM captions; ProcessDiagFile
            // overwrites both labels on every successful poll according to the modem type.
            this.WirelessParm1Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber;
            this.WirelessParm2Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus;

            // init variables to avoid warning.
            this.RunError = false;
            // These setters return early when the value is unchanged, and the fields already start
            // false, so most of these assignments raise no notifications.
            this.IsSignalStrengthAvailable = false;
            this.IsCallInProgress = false;
            // IsCallComplete has no equality check, so this assignment does raise a notification.
            // It also calls RaiseCanExecuteChanged on the save and Ctrl+K commands, which creates
            // both DelegateCommand instances now through their lazy getters. Both commands stay
            // disabled until a command run finishes.
            this.IsCallComplete = false;
            // No poll is in flight yet, so a command started before the first tick passes straight
            // through its IsPolling wait loop.
            this.IsPolling = false;
            this.IsGPRS = false;
            this.IsServiceStatusAvailable = false;

            // init operator list.
            this.OperatorList = new ObservableCollection<string>();
            // -1 is the selector convention for no selected item. The list stays empty until a
            // poll of the GPRS type, the only branch that reports operator codes.
            this.OperatorIndex = -1;

            // update events
            this.CallStatusOutput = new ObservableCollection<CallOutputLine>();
            // This text is shown until the first successful poll replaces it with the text from
            // GetModemTypeString.
            this.ModemType = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_Identifying;

            // start the timer
            this._modemStatusTimer.Start();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the call status output.
        /// </summary>
        public ObservableCollection<CallOutputLine> CallStatusOutput
        {
            get
            {
                return this._callStatusOutput;
            }

            set
            {
                // Replacing the collection raises a change so the view rebinds. UpdateDisplay and
                // OnCallServerCommand work on whichever instance is current when they run.
                this._callStatusOutput = value;
                this.OnPropertyChanged("CallStatusOutput");
            }
        }

        /// <summary>
        /// Gets or sets the operator index.
        /// </summary>
        public int OperatorIndex
        {
            get
            {
                return this._operatorIndex;
            }

            set
            {
                // There is no equality check here, so every assignment notifies, even when the
                // index is the same.
                this._operatorIndex = value;
                this.OnPropertyChanged("OperatorIndex");
            }
        }

        /// <summary>
        /// Gets or sets the operator list.
        /// </summary>
        public ObservableCollection<string> OperatorList
        {
            get
            {
                return this._operatorList;
            }

            set
            {
                // ProcessDiagFile clears and refills the existing instance rather than assigning a
                // new one. The view therefore sees those changes through collection events, not
                // through this setter.
                this._operatorList = value;
                this.OnPropertyChanged("OperatorList");
            }
        }

        /// <summary>
        /// Set true by the poll completion handler on either failure path, and assigned false only
        /// by the constructor. Once it is true, every later tick returns before starting a read, so
        /// one failed poll ends polling for the life of this instance.
        /// </summary>
        private bool RunError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the program should be polling for diagnostic information.
        /// </summary>
        private bool IsPolling
        {
            get
            {
                // Worker threads read this flag while they sleep in a loop waiting for it to turn
                // false. The UI thread writes it from the tick handler and its completion handler.
                // The lock keeps those reads and writes ordered across threads.
                lock (this._isPollingLock)
                {
                    return this._isPolling;
                }
            }

            set
            {
                lock (this._isPollingLock)
                {
                    // Writing the current value is a no-op. Unlike the bound properties, this one
                    // raises no change notification at all.
                    if (this._isPolling == value)
                    {
                        return;
                    }

                    this._isPolling = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the call status should be displayed.
        /// </summary>
        public bool IsDisplayCallStatus
        {
            get
            {
                return this._isDisplayCallStatus;
            }

            set
            {
                // Showing or hiding the call output makes the call and close commands re-query
                // their enabled state. The casts require both commands to be Prism DelegateCommand
                // instances, which their getters create.
                if (this._isDisplayCallStatus == value)
                {
                    return;
                }

                this._isDisplayCallStatus = value;
                this.OnPropertyChanged("IsDisplayCallStatus");
                ((DelegateCommand)this.CallServerCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)this.CloseCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a call is in progress.
        /// </summary>
        public bool IsCallInProgress
        {
            get
            {
                return this._isCallInProgress;
            }

            set
            {
                // This is the busy flag for the whole dialog: it disables the call and close
                // commands, and the tick handler skips polling while it is true. Every command
                // sets it on the UI thread before starting its worker, so no new poll can begin
                // once a command has started.
                if (this._isCallInProgress == value)
                {
                    return;
                }

                this._isCallInProgress = value;
                this.OnPropertyChanged("IsCallInProgress");
                ((DelegateCommand)this.CallServerCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)this.CloseCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether all communications with the modem is complete.
        /// </summary>
        public bool IsCallComplete
        {
            get
            {
                return this._isCallComplete;
            }

            set
            {
                // There is no equality check, so each assignment raises the change and re-queries
                // the save and Ctrl+K commands, whose enabled state is this flag itself.
                this._isCallComplete = value;
                this.OnPropertyChanged("IsCallComplete");
                ((DelegateCommand)this.SaveModemDiagFileCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)this.CtrlKCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets status message.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return this._statusMessage;
            }

            set
            {
                // Assigned both on the UI thread and from worker threads, for the heartbeat and
                // the retrieving and preparing-to-exit messages. The change notification can
                // therefore come from either kind of thread.
                this._statusMessage = value;
                this.OnPropertyChanged("StatusMessage");
            }
        }

        /// <summary>
        /// Gets the modem type.
        /// </summary>
        public string ModemType
        {
            get
            {
                return this._modemType;
            }

            private set
            {
                // This compare-then-notify pattern repeats in every read-only display property
                // below. A poll that reads the same value as before raises nothing, so only fields
                // whose text actually changed update the view. For example, a second poll that
                // returns the same firmware string leaves FirmwareVersion silent.
                if (this._modemType == value)
                {
                    return;
                }

                this._modemType = value;
                this.OnPropertyChanged("ModemType");
            }
        }

        /// <summary>
        /// Gets the firmware version.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return this._firmwareVersion;
            }

            private set
            {
                if (this._firmwareVersion == value)
                {
                    return;
                }

                this._firmwareVersion = value;
                this.OnPropertyChanged("FirmwareVersion");
            }
        }

        /// <summary>
        /// Gets the UIPStack version.
        /// </summary>
        public string UIPStackVersion
        {
            get
            {
                return this._uipStackVersion;
            }

            private set
            {
                if (this._uipStackVersion == value)
                {
                    return;
                }

                this._uipStackVersion = value;
                this.OnPropertyChanged("UIPStackVersion");
            }
        }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return this._serialNumber;
            }

            private set
            {
                if (this._serialNumber == value)
                {
                    return;
                }

                this._serialNumber = value;
                this.OnPropertyChanged("SerialNumber");
            }
        }

        /// <summary>
        /// Gets the network provider.
        /// </summary>
        public string NetworkProvider
        {
            get
            {
                return this._networkProvider;
            }

            private set
            {
                if (this._networkProvider == value)
                {
                    return;
                }

                this._networkProvider = value;
                this.OnPropertyChanged("NetworkProvider");
            }
        }

        /// <summary>
        /// Gets the operating frequency label 1.
        /// </summary>
        public string FrequencyLabel1
        {
            get
            {
                return this._frequencyLabel1;
            }

            private set
            {
                if (this._frequencyLabel1 == value)
                {
                    return;
                }

                this._frequencyLabel1 = value;
                this.OnPropertyChanged("FrequencyLabel1");
            }
        }

        /// <summary>
        /// Gets the value of the operating frequency 1..
        /// </summary>
        public string FrequencyValue1
        {
            get
            {
                return this._frequencyValue1;
            }

            private set
            {
                if (this._frequencyValue1 == value)
                {
                    return;
                }

                this._frequencyValue1 = value;
                this.OnPropertyChanged("FrequencyValue1");
            }
        }

        /// <summary>
        /// Gets the operating frequency label 2.
        /// </summary>
        public string FrequencyLabel2
        {
            get
            {
                return this._frequencyLabel2;
            }

            private set
            {
                if (this._frequencyLabel2 == value)
                {
                    return;
                }

                this._frequencyLabel2 = value;
                this.OnPropertyChanged("FrequencyLabel2");
            }
        }

        /// <summary>
        /// Gets the value of the operating frequency 2.
        /// </summary>
        public string FrequencyValue2
        {
            get
            {
                return this._frequencyValue2;
            }

            private set
            {
                if (this._frequencyValue2 == value)
                {
                    return;
                }

                this._frequencyValue2 = value;
                this.OnPropertyChanged("FrequencyValue2");
            }
        }

        /// <summary>
        /// Gets the operating frequency label 3.
        /// </summary>
        public string FrequencyLabel3
        {
            get
            {
                return this._frequencyLabel3;
            }

            private set
            {
                if (this._frequencyLabel3 == value)
                {
                    return;
                }

                this._frequencyLabel3 = value;
                this.OnPropertyChanged("FrequencyLabel3");
            }
        }

        /// <summary>
        /// Gets the value of the operating frequency 3.
        /// </summary>
        public string FrequencyValue3
        {
            get
            {
                return this._frequencyValue3;
            }

            private set
            {
                if (this._frequencyValue3 == value)
                {
                    return;
                }

                this._frequencyValue3 = value;
                this.OnPropertyChanged("FrequencyValue3");
            }
        }

        /// <summary>
        /// Gets the wireless parameter 1 label.
        /// </summary>
        public string WirelessParm1Label
        {
            get
            {
                return this._wirelessParm1Label;
            }

            private set
            {
                if (this._wirelessParm1Label == value)
                {
                    return;
                }

                this._wirelessParm1Label = value;
                this.OnPropertyChanged("WirelessParm1Label");
            }
        }

        /// <summary>
        /// Gets the wireless parameter 1 data.
        /// </summary>
        public string WirelessParm1Data
        {
            get
            {
                return this._wirelessParm1Data;
            }

            private set
            {
                if (this._wirelessParm1Data == value)
                {
                    return;
                }

                this._wirelessParm1Data = value;
                this.OnPropertyChanged("WirelessParm1Data");
            }
        }

        /// <summary>
        /// Gets the wireless parameter 2 label.
        /// </summary>
        public string WirelessParm2Label
        {
            get
            {
                return this._wirelessParm2Label;
            }

            private set
            {
                if (this._wirelessParm2Label == value)
                {
                    return;
                }

                this._wirelessParm2Label = value;
                this.OnPropertyChanged("WirelessParm2Label");
            }
        }

        /// <summary>
        ///  Gets the wireless parameter 2 data.
        /// </summary>
        public string WirelessParm2Data
        {
            get
            {
                return this._wirelessParm2Data;
            }

            private set
            {
                if (this._wirelessParm2Data == value)
                {
                    return;
                }

                this._wirelessParm2Data = value;
                this.OnPropertyChanged("WirelessParm2Data");
            }
        }

        /// <summary>
        /// Gets the registration status.
        /// </summary>
        public string RegistrationStatus
        {
            get
            {
                return this._registrationStatus;
            }

            private set
            {
                if (this._registrationStatus == value)
                {
                    return;
                }

                this._registrationStatus = value;
                this.OnPropertyChanged("RegistrationStatus");
            }
        }

        /// <summary>
        /// Gets the signal strength Rssi.
        /// </summary>
        public int SignalStrength
        {
            get
            {
                return this._signalStrength;
            }

            private set
            {
                if (this._signalStrength == value)
                {
                    return;
                }

                this._signalStrength = value;
                this.OnPropertyChanged("SignalStrength");
            }
        }

        /// <summary>
        /// Gets the signal strength gain.
        /// </summary>
        public int? SignalStrengthGain
        {
            get
            {
                return this._signalStrengthGain;
            }

            private set
            {
                // The value -113 forces SignalStrength to 0 before the equality test, so the
                // strength is zeroed even when the gain itself is unchanged. ProcessDiagFile
                // assigns SignalStrength first and SignalStrengthGain second, so a gain of -113
                // overrides the strength it has just read from the file.
                if (value == -113)
                {
                    this.SignalStrength = 0;
                }

                // Nullable comparison treats null as equal to null. The no-modem and landline
                // branches, which assign null, therefore raise a change only on the first such
                // poll.
                if (this._signalStrengthGain == value)
                {                    
                    return;
                }

                this._signalStrengthGain = value;
                this.OnPropertyChanged("SignalStrengthGain");
            }
        }

        /// <summary>
        /// Gets the signal quality.
        /// </summary>
        public string SignalQualityString
        {
            get
            {
                return this._signalQualityString;
            }

            private set
            {
                if (this._signalQualityString == value)
                {
                    return;
                }

                this._signalQualityString = value;
                this.OnPropertyChanged("SignalQualityString");
            }
        }

        /// <summary>
        /// Gets whether the modem type is GPRS.
        /// </summary>
        public bool IsGPRS
        {
            get { return this._isGprs; }
            private set
            {
                if (this._isGprs == value)
                {
                    return;
                }

                this._isGprs = value;
                this.OnPropertyChanged("IsGPRS");
            }
        }

        /// <summary>
        /// Is the signal strength readable.
        /// </summary>
        public bool IsSignalStrengthAvailable
        {
            get { return this._isSignalStrengthAvailable; }
            private set
            {
                if (this._isSignalStrengthAvailable == value)
                {
                    return;
                }

                this._isSignalStrengthAvailable = value;
                this.OnPropertyChanged("IsSignalStrengthAvailable");
            }
        }

        /// <summary>
        /// Gets the service status.
        /// </summary>
        public string ServiceStatus
        {
            get
            {
                return this._serviceStatus;
            }

            private set
            {
                if (this._serviceStatus == value)
                {
                    return;
                }

                this._serviceStatus = value;
                this.OnPropertyChanged("ServiceStatus");
            }
        }

        /// <summary>
        /// Is the service status readable.
        /// </summary>
        public bool IsServiceStatusAvailable
        {
            get { return this._isServiceStatusAvailable; }
            private set
            {
                if (this._isServiceStatusAvailable == value)
                {
                    return;
                }

                this._isServiceStatusAvailable = value;
                this.OnPropertyChanged("IsServiceStatusAvailable");
            }
        }

        /// <summary>
        /// Should the network provider value be displayed.
        /// </summary>
        public bool IsShowNetworkProvider
        {
            get
            {
                return this._isShowNetworkProvider;
            }

            private set
            {
                if (this._isShowNetworkProvider == value)
                {
                    return;
                }

                this._isShowNetworkProvider = value;
                this.OnPropertyChanged("IsShowNetworkProvider");
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Gets or sets FL900DialogService.
        /// </summary>
        private IFL900DialogService _FL900DialogService { get; set; }

        /// <summary>
        /// Handles poll timer event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Any event arguments.</param>
        private void ModemStatusTimer_Tick(object sender, EventArgs e)
        {
            // A new worker is created and wired on every tick, even when the checks below return
            // early without starting it. Only a worker that is actually started touches the
            // instrument.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender2, DoWorkEventArgs args)
            {
                // On success the buffer is handed to the completion handler as the result; it is
                // closed here only on failure, so ownership passes along with the result.
                MemoryStream memoryStream = new MemoryStream();
                try
                {
                    // The flag is only ever assigned true, so every poll first runs the enable
                    // sequence. Commands disable diagnostic mode and rely on the next poll to turn
                    // it back on.
                    if (this._enableDiagnosticMode)
                    {
                        this._fl900.RunProgramSequence(NBLProgramSequenceCodes.EnableMdmDignosticMode.Code, NBLProgramSequenceCodes.EnableMdmDignosticMode.Parameter, PgmSeqTimeout, wakeController: false);
                    }

                    // Reads the modem info file into memory on the worker thread. Only the
                    // instrument exception type caught below is converted into a result here.
                    this._fl900.ReadFile((short)NBLFileID.ModemInfoFile, memoryStream);

                    args.Result = memoryStream;
                }
                catch (FL900Exception exception)
                {
                    // On an instrument exception the stream is discarded and the exception itself
                    // becomes the result. The completion handler recognises it with an 'is
                    // Exception' test.
                    memoryStream.Close();
                    args.Result = exception;
                }
            };

            worker.RunWorkerCompleted += delegate(object sender2, RunWorkerCompletedEventArgs args)
            {
                Stream streamResult = null;
                // Cleared first, before any outcome is examined, so a command worker waiting in
                // its IsPolling loop is released on both the success and the failure paths.
                IsPolling = false;

                // On a read failure the handler logs, shows the retrieve-failure status, tries to
                // switch diagnostic mode off and marks RunError. Returning before the timer
                // restart leaves polling stopped.
                if (args.Result is Exception)
                {
                    this._logger.Log(args.Result.ToString(), Category.Exception, Priority.High);
                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfoFail;

                    // The disable sequence runs on the UI thread here. A failure to disable is
                    // only logged, so RunError is still set.
                    try
                    {
                        this._fl900.RunProgramSequence(NBLProgramSequenceCodes.DisableMdmDignosticMode.Code, NBLProgramSequenceCodes.DisableMdmDignosticMode.Parameter, PgmSeqTimeout, wakeController: false);
                    }
                    catch (Exception ex)
                    {
                        this._logger.Log(ex.Message, Category.Exception, Priority.High);
                    }

                    this.RunError = true;
                    return;
                }
                
                // A successful read clears any earlier status text before parsing.
                this.StatusMessage = string.Empty;

                try
                {
                    streamResult = (Stream)args.Result;
                    // Rewinds to the first byte so the parser reads the file from its start,
                    // whatever position the read into the stream left behind.
                    streamResult.Seek(0, SeekOrigin.Begin);
                    this.ProcessDiagFile(streamResult);
                }
                catch (Exception ex)
                {
                    // Any parse or mapping failure, including an unlisted modem type or a failed
                    // interface cast in ProcessDiagFile, ends polling the same way a read failure
                    // does, but with the process-failure status.
                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ProcessInfoFail;
                    this._logger.Log(ex.Message, Category.Exception, Priority.High);
                    try
                    {
                        this._fl900.RunProgramSequence(NBLProgramSequenceCodes.DisableMdmDignosticMode.Code, NBLProgramSequenceCodes.DisableMdmDignosticMode.Parameter, PgmSeqTimeout, wakeController: false);
                    }
                    catch (Exception disableException)
                    {
                        this._logger.Log(disableException.Message, Category.Exception, Priority.High);
                    }

                    this.RunError = true;
                    return;
                }
                finally
                {
                    // The finally closes the buffer on success and failure alike; on the failure
                    // path it runs after the return.
                    if (streamResult != null)
                    {
                        streamResult.Close();
                    }
                }

                // Restart the timer.
                this._modemStatusTimer.Start();
            };

            // The busy check comes before the error check and before stopping the timer. While a
            // command runs, any tick that arrives returns here without reading, and the first tick
            // after the command clears the flag polls again.
            if (IsCallInProgress)
            {
                return;
            }

            // If error occurred turn off timers.
            if (this.RunError == true)
            {
                // Once a poll has failed, later ticks never start another read for this instance.
                return;
            }

            // Order matters here. IsPolling is raised before the timer stops and the worker
            // starts, so any command worker that checks it from now on waits until the completion
            // handler clears it.
            this.IsPolling = true;
            // Stopping the timer keeps ticks from overlapping a read that may take longer than the
            // interval. Only the success path in the completion handler starts it again.
            this._modemStatusTimer.Stop();
            this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfo;
            // DoWork runs on a pool thread, while the completion handler runs back on this UI
            // thread, where the bound properties are updated.
            worker.RunWorkerAsync();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Parses the buffered modem info file and maps it onto every display property in one pass
        /// on the UI thread. Fields common to all types are set first; the switch on the reported
        /// modem type then fills or clears the type-specific fields. Each branch casts the parsed
        /// file to the interface for its type, so a mismatched object throws, and so does any type
        /// not listed. Exceptions are left to the poll completion handler.
        /// </summary>
        private void ProcessDiagFile(Stream stream)
        {
            // The loader decides the concrete file type, and ModemType on the result selects the
            // branch below.
            IModemInfoFile modemInfoFile = ModemInfoFile.LoadFromStream(stream);

            // Set before the switch, so the modem type text updates even when a later step throws.
            // GetModemTypeString has text for unlisted types, while the switch below throws for
            // them.
            this.ModemType = GetModemTypeString(modemInfoFile.ModemType);
            // The common step trims these values. Several branches below reassign SerialNumber
            // from the untrimmed property, so for those types the displayed serial keeps any
            // surrounding padding.
            this.FirmwareVersion = modemInfoFile.ModemFirmwareVersion.Trim();
            this.SerialNumber = modemInfoFile.ModemSerialNumber.Trim();

            // set default Frequency labels.
            this.FrequencyLabel1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoView_OperFreq;
            // These are defaults for a single-frequency layout: one generic label and two empty
            // rows. Only the two branches with separate network frequencies replace these labels
            // and fill all three values; the other branches fill FrequencyValue1 or clear it.
            this.FrequencyLabel2 = string.Empty;
            this.FrequencyValue2 = string.Empty;
            this.FrequencyLabel3 = string.Empty;
            this.FrequencyValue3 = string.Empty;

            // The provider is shown by default; the two three-band branches both empty it and hide
            // it.
            this.IsShowNetworkProvider = true;

            switch (modemInfoFile.ModemType)
            {
                // Both no-modem cases clear every value, disable the strength and service
                // displays, and fall back to the IMSI and ESN/MEID captions.
                case eModemType.NO_MODEM:
                case eModemType.NO_MODEM_DETECTED:
                    this.FirmwareVersion = string.Empty;
                    this.UIPStackVersion = string.Empty;
                    this.SerialNumber = string.Empty;
                    this.NetworkProvider = string.Empty;
                    this.FrequencyValue1 = string.Empty;
                    this.WirelessParm1Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_IMSI;
                    this.WirelessParm1Data = string.Empty;
                    this.WirelessParm2Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ESN_MEID;
                    this.WirelessParm2Data = string.Empty;
                    this.RegistrationStatus = string.Empty;
                    this.SignalStrength = 0;
                    this.SignalStrengthGain = null;
                    this.SignalQualityString = string.Empty;
                    this.IsSignalStrengthAvailable = false;
                    this.IsGPRS = false;
                    this.IsServiceStatusAvailable = false;
                    this.ServiceStatus = string.Empty;
                    break;
                // Only this branch fills the operator list; every other branch leaves the list
                // unchanged.
                case eModemType.GPRS:
                    {
                        var gprsModemInfoFile = (IGprsModemInfoFile) modemInfoFile;
                        this.UIPStackVersion = gprsModemInfoFile.ModemUipStackVersion;
                        this.NetworkProvider = gprsModemInfoFile.CurrentNetworkOperatorCode;
                        this.FrequencyValue1 = GetModemOperatingFrequencyStringGprs(gprsModemInfoFile.ModemOperatingFrequency);
                        this.WirelessParm1Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber;
                        this.WirelessParm1Data = gprsModemInfoFile.ModemSimCardNumber;
                        this.WirelessParm2Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus;
                        this.WirelessParm2Data = GetModemSimCardPinStatusString(gprsModemInfoFile.ModemSimCardPinStatus);
                        this.RegistrationStatus = GetRoamingStatusString(gprsModemInfoFile.RoamingStatus);
                        this.SignalStrength = gprsModemInfoFile.SignalStrengthRssi;
                        this.SignalStrengthGain = gprsModemInfoFile.SignalStrengthGain;
                        this.SignalQualityString = GetModemSignalQualityString(modemInfoFile, gprsModemInfoFile.SignalQuality);
                        // Clear-then-add refreshes the bound list in place on each poll, raising
                        // one reset and then one add per operator code.
                        this.OperatorList.Clear();
                        foreach (var op in gprsModemInfoFile.AvailableNetworkOperatorCodes)
                        {
                            this.OperatorList.Add(op);
                        }

                        this.IsSignalStrengthAvailable = true;
                        this.IsGPRS = true;
                        this.IsServiceStatusAvailable = false;
                        break;
                    }
                // Both types share one file layout, read through the same interface. They differ
                // only in the provider text chosen below.
                case eModemType.VERIZON:
                case eModemType.SPRINT_MULTITECH:
                    {
                        var cdmaModemInfoFile = (ICdmaModemInfoFile) modemInfoFile;
                        this.UIPStackVersion = cdmaModemInfoFile.ModemUipStackVersion;
                        this.SerialNumber = modemInfoFile.ModemSerialNumber;
                        // For these types the provider is not read from the file. The text comes
                        // from resources, according to which of the two types matched.
                        this.NetworkProvider = modemInfoFile.ModemType == eModemType.VERIZON
                            ? Resources.FL900_ExtensionMethods_eModemTypeExtensions_Verizon
                            : Resources.FL900_ExtensionMethods_eModemTypeExtensions_Sprint;
                        this.FrequencyValue1 = GetModemOperatingFrequencyStringCdma(cdmaModemInfoFile.ModemOperatingFrequency);
                        this.WirelessParm1Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_IMSI;
                        this.WirelessParm1Data = cdmaModemInfoFile.ModemImsiNumber;
                        this.WirelessParm2Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ESN_MEID;
                        this.WirelessParm2Data = cdmaModemInfoFile.ModemMeidNumber;
                        this.RegistrationStatus = GetRoamingStatusString(cdmaModemInfoFile.RoamingStatus);
                        this.SignalStrength = cdmaModemInfoFile.SignalStrengthRssi;
                        this.SignalStrengthGain = cdmaModemInfoFile.SignalStrengthGain;
                        this.SignalQualityString = GetModemSignalQualityString(modemInfoFile, cdmaModemInfoFile.SignalQuality);
                        this.IsSignalStrengthAvailable = true;
                        this.IsGPRS = false;
                        this.IsServiceStatusAvailable = false;
                        break;
                    }
                // Same fields as the previous branch, plus the service status this type reports;
                // its provider text is fixed.
                case eModemType.EV3_VERIZON:
                    {
                        var ev3ModemInfoFile = (IEv3VerizonModemInfoFile) modemInfoFile;
                        this.UIPStackVersion = ev3ModemInfoFile.ModemUipStackVersion;
                        this.SerialNumber = modemInfoFile.ModemSerialNumber;
                        this.NetworkProvider = Resources.FL900_ExtensionMethods_eModemTypeExtensions_Verizon;
                        this.FrequencyValue1 = GetModemOperatingFrequencyStringCdma(ev3ModemInfoFile.ModemOperatingFrequency);
                        this.WirelessParm1Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_IMSI;
                        this.WirelessParm1Data = ev3ModemInfoFile.ModemImsiNumber;
                        this.WirelessParm2Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ESN_MEID;
                        this.WirelessParm2Data = ev3ModemInfoFile.ModemMeidNumber;
                        this.RegistrationStatus = GetRoamingStatusString(ev3ModemInfoFile.RoamingStatus);
                        this.SignalStrength = ev3ModemInfoFile.SignalStrengthRssi;
                        this.SignalStrengthGain = ev3ModemInfoFile.SignalStrengthGain;
                        this.SignalQualityString = GetModemSignalQualityString(modemInfoFile, ev3ModemInfoFile.SignalQuality);
                        this.IsSignalStrengthAvailable = true;
                        this.IsGPRS = false;
                        this.IsServiceStatusAvailable = true;
                        this.ServiceStatus = GetServiceStatusString(ev3ModemInfoFile.ServiceStatus);
                        break;
                    }

                // Uses the SIM layout like the first GPRS type, but leaves the provider empty and
                // adds a service status. IsGPRS stays false, so only the first GPRS type counts as
                // GPRS for the view.
                case eModemType.H5_GPRS:
                    {
                        var h5ModemInfoFile = (IH5GprsModemInfoFile)modemInfoFile;
                        this.UIPStackVersion = h5ModemInfoFile.ModemUipStackVersion;
                        this.NetworkProvider = string.Empty;
                        this.FrequencyValue1 = GetModemOperatingFrequencyStringH5Gprs(h5ModemInfoFile.ModemOperatingFrequency);
                        this.WirelessParm1Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber;
                        this.WirelessParm1Data = h5ModemInfoFile.ModemSimCardNumber;
                        this.WirelessParm2Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus;
                        this.WirelessParm2Data = GetModemSimCardPinStatusString(h5ModemInfoFile.ModemSimCardPinStatus);
                        this.RegistrationStatus = GetRoamingStatusString(h5ModemInfoFile.RoamingStatus);
                        this.SignalStrength = h5ModemInfoFile.SignalStrengthRssi;
                        this.SignalStrengthGain = h5ModemInfoFile.SignalStrengthGain;
                        this.SignalQualityString = GetModemSignalQualityString(modemInfoFile, h5ModemInfoFile.SignalQuality);
                        this.IsSignalStrengthAvailable = true;
                        this.IsGPRS = false;
                        this.IsServiceStatusAvailable = true;
                        this.ServiceStatus = GetServiceStatusString(h5ModemInfoFile.ServiceStatus);
                        break;
                    }

                // This branch and the next hide the provider and fill three frequency rows through
                // a helper that sets both labels and values, replacing the defaults set above.
                // Signal strength here comes from a property named SignalStrength rather than from
                // an RSSI property.
                case eModemType.LAT3_ATT:
                    {
                        this.IsShowNetworkProvider = false;
                        this.NetworkProvider = string.Empty;
                        var lat3modemInfoFile = (ILat3AttModemInfoFile)modemInfoFile;
                        this.UIPStackVersion = string.Empty;
                        this.SerialNumber = modemInfoFile.ModemSerialNumber;
                        // This call returns nothing; it assigns FrequencyLabel1 to FrequencyLabel3
                        // and FrequencyValue1 to FrequencyValue3 directly.
                        this.GetModemOperatingFrequencyStringLat3Att(lat3modemInfoFile);
                        this.WirelessParm1Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber;
                        this.WirelessParm1Data = lat3modemInfoFile.SimCardNumber;
                        this.WirelessParm2Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus;
                        this.WirelessParm2Data = GetModemSimCardPinStatusString(lat3modemInfoFile.SimAndPinStatus);
                        this.RegistrationStatus = GetRoamingStatusString(lat3modemInfoFile.RoamingStatus);
                        this.SignalStrength = lat3modemInfoFile.SignalStrength;
                        this.SignalStrengthGain = lat3modemInfoFile.SignalStrengthGain;
                        this.SignalQualityString = GetModemSignalQualityString(modemInfoFile, lat3modemInfoFile.SignalQuality);
                        this.IsSignalStrengthAvailable = true;
                        this.IsGPRS = false;
                        this.IsServiceStatusAvailable = true;
                        this.ServiceStatus = GetServiceStatusStringLat3(lat3modemInfoFile.ServiceStatus);
                        break;
                    }

                // Same shape as the previous branch, with this type's own enum types for the
                // frequencies and the service status.
                case eModemType.LVW3_VERIZON:
                    {
                        this.IsShowNetworkProvider = false;
                        this.NetworkProvider = string.Empty;
                        var lvw3ModemInfoFile = (ILvw3VerizonModemInfoFile)modemInfoFile;
                        this.UIPStackVersion = string.Empty;
                        this.SerialNumber = modemInfoFile.ModemSerialNumber;
                        this.GetModemOperatingFrequencyStringlvw3Att(lvw3ModemInfoFile);
                        this.WirelessParm1Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber;
                        this.WirelessParm1Data = lvw3ModemInfoFile.SimCardNumber;
                        this.WirelessParm2Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus;
                        this.WirelessParm2Data = GetModemSimCardPinStatusString(lvw3ModemInfoFile.SimAndPinStatus);
                        this.RegistrationStatus = GetRoamingStatusString(lvw3ModemInfoFile.RoamingStatus);
                        this.SignalStrength = lvw3ModemInfoFile.SignalStrength;
                        this.SignalStrengthGain = lvw3ModemInfoFile.SignalStrengthGain;
                        this.SignalQualityString = GetModemSignalQualityString(modemInfoFile, lvw3ModemInfoFile.SignalQuality);
                        this.IsSignalStrengthAvailable = true;
                        this.IsGPRS = false;
                        this.IsServiceStatusAvailable = true;
                        this.ServiceStatus = GetServiceStatusStringLvw3(lvw3ModemInfoFile.ServiceStatus);
                        break;
                    }

                // Landline clears the wireless fields like the no-modem cases, but keeps the
                // firmware and trimmed serial from the common step. It leaves ServiceStatus
                // unchanged.
                case eModemType.LANDLINE:
                    {
                        this.UIPStackVersion = string.Empty;
                        this.NetworkProvider = string.Empty;
                        this.FrequencyValue1 = string.Empty;
                        this.WirelessParm1Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_IMSI;
                        this.WirelessParm1Data = string.Empty;
                        this.WirelessParm2Label = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ESN_MEID;
                        this.WirelessParm2Data = string.Empty;
                        this.RegistrationStatus = string.Empty;
                        this.SignalStrength = 0;
                        this.SignalStrengthGain = null;
                        this.SignalQualityString = string.Empty;
                        this.IsSignalStrengthAvailable = false;
                        this.IsGPRS = false;
                        this.IsServiceStatusAvailable = false;
                        break;
                    }

                // Any other modem type aborts processing with an exception. The poll completion
                // handler turns it into the process-failure status and polling stops.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Handles external events which are PropertyChangedEventArgs.
        /// </summary>
        /// <param name="managerType">The event ManagerType.</param>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Any event arguments.</param>
        /// <returns>Returns true if the sender is the instrument connection manager, else false.</returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Takes no action on the event. It only reports whether the event is a property change
            // raised by an instrument connection manager, the source the constructor registered
            // for all property names.
            var args = e as PropertyChangedEventArgs;

            // do nothing since we did not receive a PropertyChangedEventArgs object.
            if (args == null)
            {
                return false;
            }

            var manager = sender as IInstrumentConnectionManager;

            if (manager != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Increments the caller's counter through the reference and shows it after the monitoring
        /// text, so callers that share one counter show one rising count. For example, a counter at
        /// 4 becomes 5 and the status reads the monitoring text, three dots, then 5. It is called
        /// from worker threads.
        /// </summary>
        private void ShowHeartbeat(ref int heartBeatCounter)
        {
            this.StatusMessage = string.Format("{0}...{1}", Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_MonitoringCall, ++heartBeatCounter);
        }

        /// <summary>
        /// Reads the activation register once per call and reports it to the call output only when
        /// it has changed since the last report, or on the first call. previousStatus is updated
        /// through the reference before the switch, so a value that is not displayed is still
        /// remembered.
        /// </summary>
        private void ProcessModemActivationStatus(ref eModemActivationStatusCode previousStatus, bool firstTime)
        {
            var modemStatus = (eModemActivationStatusCode)this._fl900.ReadUInt16(NBLRegisters.ModemActivationStatus);

            if (previousStatus == modemStatus && !firstTime)
            {
                return;
            }

            previousStatus = modemStatus;

            switch (modemStatus)
            {
                // Not-activated is reported only on the first check; later returns to that value
                // are recorded but not shown.
                case eModemActivationStatusCode.NOT_ACTIVATED:
                    if (firstTime)
                    {
                        this.UpdateDisplay(Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CheckActivation);
                        break;
                    }

                    break;
                case eModemActivationStatusCode.ACTIVATED:
                    this.UpdateDisplay(Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ActivationDone);
                    break;
                // Relies on the numeric order of the enum: values strictly between not-activated
                // and activated are silent intermediate steps. Any value outside that range throws
                // and ends call monitoring with the program-error status.
                default:
                    // intermediate activation steps are not displayed.
                    if (modemStatus > eModemActivationStatusCode.NOT_ACTIVATED && modemStatus < eModemActivationStatusCode.ACTIVATED)
                    {
                        break;
                    }

                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Wraps the text in an output line and adds it through the dispatcher captured at
        /// construction, because a bound collection must change on the thread that owns the view.
        /// Invoke is synchronous, so the worker continues only after the line is in the list.
        /// </summary>
        private void UpdateDisplay(string dispString)
        {
            var outline = new CallOutputLine()
            {
                OutputLine = dispString
            };

            this._dispatcher.Invoke(new Action(() => this.CallStatusOutput.Add(outline)));
        }

        /// <summary>
        /// One register read yields both values: the low byte is the call state and the high byte
        /// the call status. For example, a reply of 0x0203 gives state 3 and status 2, cast to
        /// their enums with no range check. Unlisted values surface later as exceptions in the
        /// switches that consume them.
        /// </summary>
        private void GetCallStatus(out eCallState callState, out eCallStatus callStatus)
        {
            ushort replyData = this._fl900.ReadUInt16(NBLRegisters.ModemCallStatus);

            callState = (eCallState)(replyData & 0x00FF);

            callStatus = (eCallStatus)((replyData & 0xFF00) >> 8);
        }

        /// <summary>
        /// Unlike the switch in ProcessDiagFile, this lookup never throws: any unlisted type maps
        /// to the unknown text. NO_MODEM maps to the detecting text and NO_MODEM_DETECTED to the
        /// not-detected text.
        /// </summary>
        private static string GetModemTypeString(eModemType modemType)
        {
            switch (modemType)
            {
                case eModemType.NO_MODEM_DETECTED:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_NotDetected;

                case eModemType.NO_MODEM:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Detecting;

                case eModemType.GPRS:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_GPRS;

                case eModemType.VERIZON:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Verizon;

                case eModemType.SPRINT_MULTITECH:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_MultiTech_Sprint;

                case eModemType.LANDLINE:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Landline;

                case eModemType.EV3_VERIZON:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_EV3Verizon;

                case eModemType.H5_GPRS:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_H5GPRS;

                case eModemType.LAT3_ATT:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Lat3ATT;

                case eModemType.LVW3_VERIZON:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Lvw3Verizon;

                default:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Unknown;
            }
        }

        /// <summary>
        /// Maps the frequency enum shared by the CDMA-style file types to display text. Unknown and
        /// not-detected have their own texts; any unlisted value throws
        /// ArgumentOutOfRangeException, which ends polling through the process-failure path.
        /// </summary>
        private static string GetModemOperatingFrequencyStringCdma(ModemOperatingFrequencyType modemFrequency)
        {
            switch (modemFrequency)
            {
                case ModemOperatingFrequencyType.Unknwon:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Unknown;
                case ModemOperatingFrequencyType.Mhz050001900:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_850_1900;
                case ModemOperatingFrequencyType.Mhz090001900:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1900;
                case ModemOperatingFrequencyType.Mhz090001800:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1900;
                case ModemOperatingFrequencyType.Mhz080001900:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_800_1900;
                case ModemOperatingFrequencyType.NotDetected:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_NotDetected;
                default:
                    throw new ArgumentOutOfRangeException("modemFrequency");
            }
        }

        /// <summary>
        /// In the GPRS mapping each band or band pair has its own text. There is no unknown entry,
        /// so any value outside the seven listed throws.
        /// </summary>
        private static string GetModemOperatingFrequencyStringGprs(ModemOperatingFrequencyTypeGprs modemFrequency)
        {
            switch (modemFrequency)
            {
                case ModemOperatingFrequencyTypeGprs.MonoBand850MHz:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand850MHz;
                case ModemOperatingFrequencyTypeGprs.MonoBand900MHz:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand900MHz;
                case ModemOperatingFrequencyTypeGprs.MonoBand1800MHz:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand1800MHz;
                case ModemOperatingFrequencyTypeGprs.MonoBand1900MHz:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand1900MHz;
                case ModemOperatingFrequencyTypeGprs.DualBand850MHz1900MHz:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand850_1900MHz;
                case ModemOperatingFrequencyTypeGprs.DualBand900MHz1800MHz:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand900_1800MHz;
                case ModemOperatingFrequencyTypeGprs.DualBand900MHZ1900MHz:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand900_1900MHz;
                default:
                    throw new ArgumentOutOfRangeException("modemFrequency");
            }
        }

        /// <summary>
        /// Frequency text for the second GPRS type. Unknown and not-detected are listed; anything
        /// else throws.
        /// </summary>
        private static string GetModemOperatingFrequencyStringH5Gprs(ModemOperatingFrequencyTypeH5Gprs modemFrequency)
        {
            switch (modemFrequency)
            {
                case ModemOperatingFrequencyTypeH5Gprs.Unknown:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_Unknown;
                case ModemOperatingFrequencyTypeH5Gprs.GSM_900MHz_DCS_1800MHz:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz_DCS_1800MHz;
                case ModemOperatingFrequencyTypeH5Gprs.GSM_900MHz_PCS_1900MHz:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz_PCS_1900MHz;
                case ModemOperatingFrequencyTypeH5Gprs.GSM_850_MHz_DCS_1800_MHz:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MHz_DCS_1800_MHz;
                case ModemOperatingFrequencyTypeH5Gprs.GSM_850_MHz_DCS_1900_MHz:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MHz_DCS_1900_MHz;
                case ModemOperatingFrequencyTypeH5Gprs.NotDetected:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_NotDetected;
                default:
                    throw new ArgumentOutOfRangeException("modemFrequency");
            }
        }

        /// <summary>
        /// Sets all three frequency labels to the GSM, UMTS and LTE captions, then maps each band
        /// field to its value row. The GSM and UMTS fields throw on unlisted values, after the
        /// labels have already been replaced.
        /// </summary>
        private void GetModemOperatingFrequencyStringLat3Att(ILat3AttModemInfoFile mif)
        {
            this.FrequencyLabel1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoView_GsmOperFreq;
            this.FrequencyLabel2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoView_UmtsOperFreq;
            this.FrequencyLabel3 = Resources.FL900_Dialogs_ModemInfo_ModemInfoView_LteOperFreq;
            switch (mif.ModemOperatingFrequencyGsm)
            {
                case ModemOperatingFrequencyTypeLat3AttGsm.Mhz090001800:
                    this.FrequencyValue1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1800;
                    break;
                case ModemOperatingFrequencyTypeLat3AttGsm.Mhz090001900:
                    this.FrequencyValue1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1900;
                    break;
                case ModemOperatingFrequencyTypeLat3AttGsm.Mhz085001800:
                    this.FrequencyValue1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_850_1800;
                    break;
                case ModemOperatingFrequencyTypeLat3AttGsm.Mhz085001900:
                    this.FrequencyValue1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_850_1900;
                    break;
                case ModemOperatingFrequencyTypeLat3AttGsm.Unknown:
                    this.FrequencyValue1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Unknown;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("ModemOperatingFrequencyGsm");
            }
            switch (mif.ModemOperatingFrequencyUmts)
            {
                case ModemOperatingFrequencyTypeLat3AttUmts.Mhz212101900_850:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_1900_2100;
                    break;
                case ModemOperatingFrequencyTypeLat3AttUmts.Mhz19000:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_1900;
                    break;
                case ModemOperatingFrequencyTypeLat3AttUmts.Mhz8500:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_850;
                    break;
                case ModemOperatingFrequencyTypeLat3AttUmts.Mhz210019008500:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_2100_1900_850;
                    break;
                case ModemOperatingFrequencyTypeLat3AttUmts.Mhz19008500:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_1900_850;
                    break;
                case ModemOperatingFrequencyTypeLat3AttUmts.Mhz9000:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900;
                    break;
                case ModemOperatingFrequencyTypeLat3AttUmts.Mhz210019000:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_2100_900;
                    break;
                case ModemOperatingFrequencyTypeLat3AttUmts.Mhz170021000:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_1700_2100;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("ModemOperatingFrequencyUmts");
            }
            // The LTE field is a number rather than an enum: 0, 1 and 2 map to the band 1, 2 and 3
            // texts, and any other number is shown as its digits, so 7 displays as 7. This row
            // never throws.
            switch (mif.ModemOperatingFrequencyLte)
            {
                case 0:
                    this.FrequencyValue3 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Band1;
                    break;
                case 1:
                    this.FrequencyValue3 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Band2;
                    break;
                case 2:
                    this.FrequencyValue3 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Band3;
                    break;
                default:
                    this.FrequencyValue3 = mif.ModemOperatingFrequencyLte.ToString();
                    break;
            }
        }

        /// <summary>
        /// Same mapping as the helper above, over this modem type's own enum types. The label
        /// captions and value texts are the same resources.
        /// </summary>
        private void GetModemOperatingFrequencyStringlvw3Att(ILvw3VerizonModemInfoFile mif)
        {
            this.FrequencyLabel1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoView_GsmOperFreq;
            this.FrequencyLabel2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoView_UmtsOperFreq;
            this.FrequencyLabel3 = Resources.FL900_Dialogs_ModemInfo_ModemInfoView_LteOperFreq;
            switch (mif.ModemOperatingFrequencyGsm)
            {
                case ModemOperatingFrequencyTypeLvw3VerizonGsm.Mhz090001800:
                    this.FrequencyValue1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1800;
                    break;
                case ModemOperatingFrequencyTypeLvw3VerizonGsm.Mhz090001900:
                    this.FrequencyValue1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1900;
                    break;
                case ModemOperatingFrequencyTypeLvw3VerizonGsm.Mhz085001800:
                    this.FrequencyValue1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_850_1800;
                    break;
                case ModemOperatingFrequencyTypeLvw3VerizonGsm.Mhz085001900:
                    this.FrequencyValue1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_850_1900;
                    break;
                case ModemOperatingFrequencyTypeLvw3VerizonGsm.Unknown:
                    this.FrequencyValue1 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Unknown;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("ModemOperatingFrequencyGsm");
            }
            switch (mif.ModemOperatingFrequencyUmts)
            {
                case ModemOperatingFrequencyTypeLvw3VerizonUmts.Mhz212101900_850:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_1900_2100;
                    break;
                case ModemOperatingFrequencyTypeLvw3VerizonUmts.Mhz19000:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_1900;
                    break;
                case ModemOperatingFrequencyTypeLvw3VerizonUmts.Mhz8500:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_850;
                    break;
                case ModemOperatingFrequencyTypeLvw3VerizonUmts.Mhz210019008500:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_2100_1900_850;
                    break;
                case ModemOperatingFrequencyTypeLvw3VerizonUmts.Mhz19008500:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_1900_850;
                    break;
                case ModemOperatingFrequencyTypeLvw3VerizonUmts.Mhz9000:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900;
                    break;
                case ModemOperatingFrequencyTypeLvw3VerizonUmts.Mhz210019000:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_2100_900;
                    break;
                case ModemOperatingFrequencyTypeLvw3VerizonUmts.Mhz170021000:
                    this.FrequencyValue2 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_1700_2100;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("ModemOperatingFrequencyUmts");
            }
            switch (mif.ModemOperatingFrequencyLte)
            {
                case 0:
                    this.FrequencyValue3 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Band1;
                    break;
                case 1:
                    this.FrequencyValue3 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Band2;
                    break;
                case 2:
                    this.FrequencyValue3 = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Band3;
                    break;
                default:
                    this.FrequencyValue3 = mif.ModemOperatingFrequencyLte.ToString();
                    break;
            }
        }

        /// <summary>
        /// Shared by every type with a SIM layout; any pin status outside the six listed throws.
        /// </summary>
        private static string GetModemSimCardPinStatusString(ModemSimCardPinStatusType pinStatus)
        {
            switch (pinStatus)
            {
                case ModemSimCardPinStatusType.Unknown:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Unknown;
                case ModemSimCardPinStatusType.Disabled:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Disabled;
                case ModemSimCardPinStatusType.Enabled:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Enabled;
                case ModemSimCardPinStatusType.Failure:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Failure;
                case ModemSimCardPinStatusType.SimNotPresent:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_SimNotPresent;
                case ModemSimCardPinStatusType.NotSupported:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_NotSupported;
                default:
                    throw new ArgumentOutOfRangeException("pinStatus");
            }
        }

        /// <summary>
        /// Shared by every type that reports registration. NA maps to an empty string so nothing is
        /// displayed; any unlisted value throws.
        /// </summary>
        private static string GetRoamingStatusString(RoamingStatusType roamingStatus)
        {
            switch (roamingStatus)
            {
                case RoamingStatusType.Unknown:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_Unknown;
                case RoamingStatusType.NotRegisteredAndNotSearching:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndNotSearching;
                case RoamingStatusType.RegisteredToHome:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredToHome;
                case RoamingStatusType.NotRegisteredAndSearching:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndSearching;
                case RoamingStatusType.RegistrationDenied:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegistrationDenied;
                case RoamingStatusType.StatusUnknown:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_StatusUnknown;
                case RoamingStatusType.RegisteredAndRoaming:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredAndRoaming;
                case RoamingStatusType.NA:
                    return string.Empty;
                default:
                    throw new ArgumentOutOfRangeException("roamingStatus");
            }
        }

        /// <summary>
        /// Buckets the numeric quality differently by modem family and, for the CDMA-style types,
        /// by the file's template version. Values outside the listed buckets produce an empty
        /// string rather than an error: 8 to 98, anything above 99, and any value for an unlisted
        /// template version or modem type.
        /// </summary>
        private static string GetModemSignalQualityString(IModemInfoFile modemInfoFile, int signalQuality)
        {
            switch (modemInfoFile.ModemType)
            {
                case eModemType.GPRS:
                case eModemType.H5_GPRS:
                    // For the two GPRS types, 99 maps to poor and lower numbers rank better: 0 to
                    // 2 excellent, 3 to 5 good, 6 and 7 average. Negative values land in the
                    // excellent bucket through the '<= 2' test.
                    if (signalQuality == 99)
                    {
                        return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Poor;
                    }

                    if (signalQuality <= 2)
                    {
                        return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Excellent;
                    }

                    if ((signalQuality >= 3) && (signalQuality <= 5))
                    {
                        return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Good;
                    }

                    if ((signalQuality >= 6) && (signalQuality <= 7))
                    {
                        return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Average;
                    }
                    break;

                case eModemType.VERIZON:
                case eModemType.SPRINT_MULTITECH:
                case eModemType.EV3_VERIZON:
                case eModemType.LAT3_ATT:
                case eModemType.LVW3_VERIZON:
                    switch (modemInfoFile.ModemInfoTemplateVersion)
                    {
                        // Template version 1 inverts the scale: 0 to 2 is average and 6 or 7
                        // excellent, with 99 unknown. For example, a quality of 1 reads average
                        // under version 1 but excellent under versions 2, 3, 6, 7 and 8.
                        case 0x1:
                            if (signalQuality == 99)
                            {
                                return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Unknown;
                            }

                            if (signalQuality <= 2)
                            {
                                return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Average;
                            }

                            if ((signalQuality >= 3) && (signalQuality <= 5))
                            {
                                return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Good;
                            }

                            if ((signalQuality >= 6) && (signalQuality <= 7))
                            {
                                return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Excellent;
                            }
                            break;

                        // These versions use the same ordering as the GPRS types, except that 99
                        // means unknown rather than poor. Versions 4 and 5, or any other version
                        // not listed, fall through to the empty result.
                        case 0x2:
                        case 0x3:
                        case 0x6:
                        case 0x7:
                        case 0x8:

                            if (signalQuality == 99)
                            {
                                return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Unknown;
                            }

                            if (signalQuality <= 2)
                            {
                                return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Excellent;
                            }

                            if ((signalQuality >= 3) && (signalQuality <= 5))
                            {
                                return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Good;
                            }

                            if ((signalQuality >= 6) && (signalQuality <= 7))
                            {
                                return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Average;
                            }
                            break;
                    }
                    break;
            }

            // Reached by every bucket miss; the caller assigns the empty string and the view shows
            // nothing.
            return string.Empty;
        }

        /// <summary>
        /// NotActive maps to an empty string, so a change into that state adds an empty line to the
        /// call output. The other states have their own text, and unlisted states throw, ending
        /// call monitoring.
        /// </summary>
        private static string GetCallStateString(eCallState callState)
        {
            switch (callState)
            {
                case eCallState.NotActive:
                    return string.Empty;
                case eCallState.Init:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallStateInit;
                case eCallState.ActivateModem:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallStateActivateModem;
                case eCallState.ConnectInternet:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallStateConnectInternet;
                case eCallState.CalcNetworkDelay:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallStateCalcNetworkDelay;
                case eCallState.ConnectToServer:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallStateConnectToServer;
                case eCallState.WaitForServer:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallStateWaitForServer;
                case eCallState.ProcessServer:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallStateProcessServer;
                case eCallState.ServerCommError:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallStateServerCommError;
                case eCallState.ServerDisconnect:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallStateServerDisconnect;
                case eCallState.ModemShutDown:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallStateModemShutdown;
                default:
                    throw new ArgumentOutOfRangeException("callState");
            }
        }

        /// <summary>
        /// Maps the result code read after a server communication error to display text. The code
        /// comes straight from an instrument register cast to the enum, so an unlisted value throws
        /// and the call ends with the program-error status.
        /// </summary>
        private static string GetServerCallStatusString(eServerCallResultCode serverCallResultCode)
        {
            switch (serverCallResultCode)
            {
                case eServerCallResultCode.SUCCESS:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_Success;
                case eServerCallResultCode.CONN_TO_DATABASE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ConnToDatabaseFailed;
                case eServerCallResultCode.INSTR_DESCR_READ_FROM_DEVICE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InstrDescrReadFromDeviceFailed;
                case eServerCallResultCode.AUTHENTICATION_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_AuthenticationFailed;
                case eServerCallResultCode.SYNCH_DEVICE_CLOCK_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SynchDeviceClockFailed;
                case eServerCallResultCode.READ_RPTEMP_FROM_DEVICE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDeviceFailed;
                case eServerCallResultCode.READ_RPTEMP_FROM_DATABASE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDatabaseFailed;
                case eServerCallResultCode.WRITE_RPTEMP_TO_DATABASE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDatabaseFailed;
                case eServerCallResultCode.WRITE_RPTEMP_TO_DEVICE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDeviceFailed;
                case eServerCallResultCode.READ_SITEREPO_FROM_DATABASE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSiterepoFromDatabaseFailed;
                case eServerCallResultCode.SAVE_SITEFILE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveSitefileFailed;
                case eServerCallResultCode.READ_DATALOG_FROM_DEVICE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadDatalogFromDeviceFailed;
                case eServerCallResultCode.WRITE_CURRMEAS_TO_DBASE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteCurrmeasToDbaseFailed;
                case eServerCallResultCode.FW_FILE_NOTFOUND:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwFileNotfound;
                case eServerCallResultCode.FW_UPDATE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwUpdateFailed;
                case eServerCallResultCode.SAVE_ELOG_DB_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveElogDbFailed;
                case eServerCallResultCode.SENSOR_DETECTION_INCOMPLETE:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SensorDetectionIncomplete;
                case eServerCallResultCode.READ_FILELOG_FROM_DEVICE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadFilelogFromDeviceFailed;
                case eServerCallResultCode.READ_SITETASKS_FROM_DBASE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSitetasksFromDbaseFailed;
                case eServerCallResultCode.SITETASK_DOWNLOAD_DATALOG_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskDownloadDatalogFailed;
                case eServerCallResultCode.SITETASK_ERASE_EVENTLOG_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseEventlogFailed;
                case eServerCallResultCode.SITETASK_ERASE_DATALOG_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseDatalogFailed;
                case eServerCallResultCode.SITETASK_START_SENS_DIAG_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskStartSensDiagFailed;
                case eServerCallResultCode.SITETASK_REBOOT_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskRebootFailed;
                case eServerCallResultCode.READ_ALARMLOG_FROM_DEVICE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadAlarmlogFromDeviceFailed;
                case eServerCallResultCode.READ_SAMPLELOG_FROM_DEVICE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSamplelogFromDeviceFailed;
                case eServerCallResultCode.SITETASK_SAMP_GEN_FLOW_PULSE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampGenFlowPulseFailed;
                case eServerCallResultCode.SITETASK_SAMP_CONTROL_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampControlFailed;
                case eServerCallResultCode.SITETASK_ERASE_SAMPLE_LOG_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseSampleLogFailed;
                case eServerCallResultCode.READ_CURRMEAS_FROM_DEVICE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadCurrmeasFromDeviceFailed;
                case eServerCallResultCode.READ_ELOG_FROM_DEVICE_FAILED:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadElogFromDeviceFailed;
                case eServerCallResultCode.INVALID_SVC:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InvalidSvc;
                case eServerCallResultCode.INACTIVE_CUST_ACCT:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveCustAcct;
                case eServerCallResultCode.INACTIVE_SER_NUM:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveSerNum;
                default:
                    throw new ArgumentOutOfRangeException("serverCallResultCode");
            }
        }

        /// <summary>
        /// Service status for the two types that report up to 3G; unlisted values throw.
        /// </summary>
        private static string GetServiceStatusString(ServiceStatusType serviceStatus)
        {
            switch (serviceStatus)
            {
                case ServiceStatusType.Unknown:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Unknown;
                case ServiceStatusType.NoService:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_NoService;
                case ServiceStatusType.ServiceStatus2G:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_2G;
                case ServiceStatusType.ServiceStatus3G:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_3G;
                case ServiceStatusType.ServiceStatusUndetermined:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Undetermined;
                default:
                    throw new ArgumentOutOfRangeException("serviceStatus");
            }
        }

        /// <summary>
        /// Same texts as the helper above plus a 4G entry, over this type's own enum.
        /// </summary>
        private static string GetServiceStatusStringLat3(ServiceStatusTypeLat3Att serviceStatus)
        {
            switch (serviceStatus)
            {
                case ServiceStatusTypeLat3Att.Unknown:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Unknown;
                case ServiceStatusTypeLat3Att.NoService:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_NoService;
                case ServiceStatusTypeLat3Att.ServiceStatus2G:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_2G;
                case ServiceStatusTypeLat3Att.ServiceStatus3G:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_3G;
                case ServiceStatusTypeLat3Att.ServiceStatus4G:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_4G;
                case ServiceStatusTypeLat3Att.ServiceStatusUndetermined:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Undetermined;
                default:
                    throw new ArgumentOutOfRangeException("serviceStatus");
            }
        }

        /// <summary>
        /// Identical mapping to the helper above, over the other three-band type's enum.
        /// </summary>
        private static string GetServiceStatusStringLvw3(ServiceStatusTypeLvw3Verizon serviceStatus)
        {
            switch (serviceStatus)
            {
                case ServiceStatusTypeLvw3Verizon.Unknown:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Unknown;
                case ServiceStatusTypeLvw3Verizon.NoService:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_NoService;
                case ServiceStatusTypeLvw3Verizon.ServiceStatus2G:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_2G;
                case ServiceStatusTypeLvw3Verizon.ServiceStatus3G:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_3G;
                case ServiceStatusTypeLvw3Verizon.ServiceStatus4G:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_4G;
                case ServiceStatusTypeLvw3Verizon.ServiceStatusUndetermined:
                    return Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Undetermined;
                default:
                    throw new ArgumentOutOfRangeException("serviceStatus");
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets CallServerCommand command.
        /// </summary>
        public ICommand CallServerCommand
        {
            get
            {
                // Created lazily on first access and cached. The busy-flag setters cast it to
                // DelegateCommand to re-query CallServerCommandEnabled.
                return this._callServerCommand ?? (this._callServerCommand = new DelegateCommand(this.OnCallServerCommand, this.CallServerCommandEnabled));
            }
        }

        /// <summary>
        /// Called when CallServerCommand is executed to command the FL900 to call the server.
        /// </summary>
        private void OnCallServerCommand()
        {
            // Runs on the UI thread. The output is cleared and the busy flag raised before the
            // worker starts, so the call button disables at once and no new poll begins. Setting
            // IsCallComplete false disables the save and Ctrl+K commands for the duration of the
            // call.
            this.CallStatusOutput.Clear();
            this.IsCallInProgress = true;
            this.IsDisplayCallStatus = true;
            this.IsCallComplete = false;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(OnDoCallServerCommand);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompleted);
            // The user's current UI culture is cloned and passed as the worker argument, so the
            // worker can adopt it.
            worker.RunWorkerAsync(Infralution.Localization.Wpf.CultureManager.UICulture.Clone());
        }

        /// <summary>
        /// The whole call sequence runs on the worker thread. It waits out any poll, disables
        /// diagnostic mode, cancels a call already running, starts a new call, then reads the call
        /// status register once a second until the call ends. Every exception is stored as the
        /// result for OnRunWorkerCompleted; nothing is rethrown.
        /// </summary>
        private void OnDoCallServerCommand(object sender2, DoWorkEventArgs args)
        {
            try
            {
                // Adopting the argument culture makes resource strings looked up on this thread
                // follow the user's UI language. An argument that is not a CultureInfo falls back
                // to en-US.
                if ((args != null) && (args.Argument is CultureInfo))
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = args.Argument as CultureInfo;
                }
                else
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                }

                // Sleeps in one-second steps until the poll completion handler clears IsPolling,
                // so a poll and a call never drive the instrument at once. No new poll can start
                // meanwhile, because IsCallInProgress was set before this worker began.
                while (this.IsPolling)
                {
                    System.Threading.Thread.Sleep(1000);
                }

                // Diagnostic mode is switched off before the call, and the flag stays true so the
                // next poll switches it back on. Unlike the save path, a failure here is not
                // caught locally and aborts the whole call.
                this._enableDiagnosticMode = true;
                this._fl900.RunProgramSequence(NBLProgramSequenceCodes.DisableMdmDignosticMode.Code, NBLProgramSequenceCodes.DisableMdmDignosticMode.Parameter, PgmSeqTimeout, wakeController: false);

                int heartBeatCounter = 0;

                eCallState prevCallState;
                eCallStatus callStatus;

                // The first reading supplies the starting state for change detection and shows
                // whether a call is already active.
                this.GetCallStatus(out prevCallState, out callStatus);

                // if no call active continue
                this.CheckAndCancelExistingCall(callStatus, ref heartBeatCounter);

                this.UpdateDisplay(Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_StartCallToServer);
                // Only a Result_Failed return aborts; any other return is treated as a started
                // call. An early return leaves Result unset, so the completion handler simply
                // clears the busy flag.
                if (this._fl900.RunProgramSequence(NBLProgramSequenceCodes.TamperCallProgSeq.Code, NBLProgramSequenceCodes.TamperCallProgSeq.Parameter, PgmSeqTimeout, wakeController: false) ==
                    NBLProgramSequenceCodes.TamperCallProgSeq.Result_Failed)
                {
                    this.UpdateDisplay(Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_StartCallToServerFail);
                    return;
                }

                // read the modem call status values from the FL900
                eCallState callState = eCallState.NotActive;
                eModemActivationStatusCode modemStatus = eModemActivationStatusCode.NOT_ACTIVATED;

                // firstTime lets the first activation check show the not-activated text.
                // callNotActive stays true until an Idle status proves the new call is running.
                // inactiveCounter counts the Fail or Complete readings seen before that.
                bool firstTime       = true;
                bool callDone        = false;
                bool callNotActive   = true;
                int  inactiveCounter = 0;

                // Each pass sleeps one second, bumps the heartbeat and reads the state and status
                // from one register. The loop ends only through callDone or an exception.
                while (!callDone)
                {
                    Thread.Sleep(1000);
                    this.ShowHeartbeat(ref heartBeatCounter);
                    this.GetCallStatus(out callState, out callStatus);

                    switch (callStatus)
                    {
                        // An Idle status means a call is running, which matches the check in
                        // CheckAndCancelExistingCall. Display work happens only when the state
                        // differs from the last one seen, so a state that lasts many seconds adds
                        // a single line.
                        case eCallStatus.Idle:
                            callNotActive = false;
                            if (prevCallState != callState)
                            {
                                // Leaving the activation state checks the activation register once
                                // more, so a change made during that state is reported before the
                                // next state's line.
                                if (prevCallState == eCallState.ActivateModem)
                                {
                                    this.ProcessModemActivationStatus(ref modemStatus, firstTime);    
                                }
                                prevCallState = callState;

                                // Entering the activation state checks the register with the
                                // firstTime flag and then clears the flag. The other listed states
                                // add their text line; an unlisted state throws and ends
                                // monitoring.
                                switch (prevCallState)
                                {
                                    case eCallState.ActivateModem:
                                        this.ProcessModemActivationStatus(ref modemStatus, firstTime);
                                        firstTime = false;
                                        break;
                                    case eCallState.NotActive:
                                    case eCallState.Init:
                                    case eCallState.ConnectInternet:
                                    case eCallState.CalcNetworkDelay:
                                    case eCallState.ConnectToServer:
                                    case eCallState.WaitForServer:
                                    case eCallState.ProcessServer:
                                    case eCallState.ServerCommError:
                                    case eCallState.ServerDisconnect:
                                    case eCallState.ModemShutDown:
                                        this.UpdateDisplay(GetCallStateString(prevCallState));
                                        break;
                                    default:
                                        throw new ArgumentOutOfRangeException();
                                }
                            }
                            break;

                        // A Fail reading before any Idle is not taken as this call's result; it is
                        // only counted. After the 31st such reading the counter exceeds 30,
                        // roughly thirty seconds of one-second passes, and the loop ends with the
                        // not-confirmed text.
                        case eCallStatus.Fail:
                            if (callNotActive)
                            {
                                inactiveCounter++;
                                if (inactiveCounter > 30)
                                {
                                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallComplete;
                                    callDone = true;
                                    this.UpdateDisplay(Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallNotConfirmed);
                                }
                            }
                            else
                            {
                                this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallComplete;
                                callDone = true;
                                // After a confirmed running call, a Fail while in the
                                // server-communication-error state reads the server's result code
                                // register and shows its text. A Fail in any other state shows the
                                // generic failure line.
                                if (callState == eCallState.ServerCommError)
                                {
                                    eServerCallResultCode serverReturnCode = (eServerCallResultCode)this._fl900.ReadUInt16(NBLRegisters.CallResultCode);
                                    this.UpdateDisplay(GetServerCallStatusString(serverReturnCode));
                                }
                                else
                                {
                                    this.UpdateDisplay(Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallFailed);
                                }
                            }
                            break;

                        // Complete follows the same rule as Fail. Before any Idle it only counts
                        // toward the 31-reading limit; after one, it ends the loop with the
                        // success line.
                        case eCallStatus.Complete:
                            if (callNotActive)
                            {
                                inactiveCounter++;
                                if (inactiveCounter > 30)
                                {
                                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallComplete;
                                    callDone = true;
                                    this.UpdateDisplay(Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallNotConfirmed);
                                }
                            }
                            else
                            {
                                this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallComplete;
                                callDone = true;
                                this.UpdateDisplay(Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallSuccess);
                            }
                            break;

                        // Any other status value throws, and the catch below stores the exception
                        // as the result.
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    // end of while loop.
                }
            }
            catch (Exception ex)
            {
                // Because the catch takes every exception, the worker never reports through Error;
                // OnRunWorkerCompleted looks for an exception in Result instead.
                args.Result = ex;
            }
        }

        /// <summary>
        /// Runs on the UI thread after the call worker. An exception result is logged; the
        /// instrument exception type shows its own message as the status, anything else a generic
        /// program-error text. In every case the call is marked complete and the busy flag cleared.
        /// That re-enables all four commands and lets polling resume on a later tick, while the
        /// call output stays visible.
        /// </summary>
        private void OnRunWorkerCompleted(object sender2, RunWorkerCompletedEventArgs args)
        {
            if (args.Result is Exception)
            {
                this._logger.Log((args.Result as Exception).ToString(), Category.Exception, Priority.High);
                if (args.Result is FL900Exception)
                {
                    this.StatusMessage = (args.Result as FL900Exception).Message;
                }
                else
                {
                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ProgramError;
                }
            }

            this.IsCallComplete = true;
            this.IsCallInProgress = false;
        }

        /// <summary>
        /// Only an Idle status counts as an active call; any other status returns at once.
        /// Otherwise the instrument is asked to end the call, and the request is repeated each
        /// second while the answer is Result_InProgress. Success and any other answer both end the
        /// loop, with the cancelled or cancel-failed line respectively. A failed cancel does not
        /// stop the caller from starting a new call.
        /// </summary>
        private void CheckAndCancelExistingCall(eCallStatus callStatus, ref int heartBeatCounter)
        {
            // If no call is active just return
            if (callStatus != eCallStatus.Idle)
            {
                return;
            }

            // Otherwise cancel the existing call
            this.UpdateDisplay(Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallAlreadyInProgress);

            // Seeding the result with the in-progress value makes the loop body run at least once.
            ushort inProgress = NBLProgramSequenceCodes.EndMdmCallProgSeq.Result_InProgress;
            ushort programSeqResult = inProgress;
            while (programSeqResult == inProgress)
            {
                programSeqResult = this._fl900.RunProgramSequence(NBLProgramSequenceCodes.EndMdmCallProgSeq.Code, NBLProgramSequenceCodes.EndMdmCallProgSeq.Parameter, PgmSeqTimeout, wakeController: false);
                if (programSeqResult == NBLProgramSequenceCodes.EndMdmCallProgSeq.Result_Successful)
                {
                    this.UpdateDisplay(Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallCancelled);
                }
                else if (programSeqResult == NBLProgramSequenceCodes.EndMdmCallProgSeq.Result_InProgress)
                {
                    this.ShowHeartbeat(ref heartBeatCounter);
                    Thread.Sleep(1000);
                }
                else
                {
                    this.UpdateDisplay(Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_CallCancelFailed);
                }
            }
        }

        /// <summary>
        /// Can CallServerCommand execute.
        /// </summary>
        /// <returns>Returns true if CallServerCommand can execute, else false.</returns>
        private bool CallServerCommandEnabled()
        {
            // The call command is offered only while no command or call is running.
            return !this.IsCallInProgress;
        }

        /// <summary>
        /// Gets the SaveModemDiagFileCommand command.
        /// </summary>
        public ICommand SaveModemDiagFileCommand
        {
            get
            {
                // Lazily created and cached like the other commands. It is enabled only while
                // IsCallComplete is true, that is, after a call, save or Ctrl+K run has finished.
                return this._saveModemDiagFileCommand ?? (this._saveModemDiagFileCommand = new DelegateCommand(this.OnSaveModemFileCommand, this.SaveModemFileCommandEnabled));
            }
        }

        /// <summary>
        /// Called when the SaveModemFileCommand is executed to save the modem diagnostics file.
        /// </summary>
        private void OnSaveModemFileCommand()
        {
            // Setting the busy flag and clearing the complete flag pauses polling and disables
            // every command. The completion handler's finally restores both flags.
            this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFile;
            this.IsCallInProgress = true;
            this.IsCallComplete = false;

            BackgroundWorker worker = new BackgroundWorker();
            // The worker adopts the UI culture, waits out any poll, disables diagnostic mode, then
            // reads the capture file into memory. Only the instrument exception type becomes a
            // result. The stream goes to the completion handler on success and is closed here on
            // failure.
            worker.DoWork += delegate(object sender2, DoWorkEventArgs args)
            {
                MemoryStream memoryStream = null;

                if ((args != null) && (args.Argument is CultureInfo))
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = args.Argument as CultureInfo;
                }
                else
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                }

                try
                {
                    while (this.IsPolling)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }

                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFile;
                    this._enableDiagnosticMode = true;
                    try
                    {
                        // Unlike the call path, a failure to disable diagnostic mode is only
                        // logged, and the capture read still goes ahead.
                        this._fl900.RunProgramSequence(NBLProgramSequenceCodes.DisableMdmDignosticMode.Code, NBLProgramSequenceCodes.DisableMdmDignosticMode.Parameter, PgmSeqTimeout, wakeController: false);
                    }
                    catch (Exception e)
                    {
                        this._logger.Log(e.ToString(), Category.Exception, Priority.High);
                    }

                    memoryStream = new MemoryStream();
                    this._fl900.ReadFile((short)NBLFileID.ModemCaptureFile, memoryStream);

                    args.Result = memoryStream;
                }
                catch (FL900Exception exception)
                {
                    if (memoryStream != null)
                    {
                        memoryStream.Close();
                    }
                    args.Result = exception;
                }
            };

            // Runs on the UI thread. A failed read shows a message box and a status; otherwise a
            // save-file dialog asks for a path and the buffer is written there. The outer finally
            // restores the busy and complete flags on every path, including cancel and write
            // failures.
            worker.RunWorkerCompleted += delegate(object sender2, RunWorkerCompletedEventArgs args)
            {
                ICommonDialogService commonDialogService = ServiceLocator.Current.GetInstance<ICommonDialogService>();
                try
                {
                    if (args.Result is Exception)
                    {
                        this._logger.Log((args.Result as Exception).ToString(), Category.Exception, Priority.High);
                        commonDialogService.ShowMessageBox(
                            this.GetTopWindow(),
                            Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFileFailed,
                            Resources.FL900_Dialogs_ModemInfo_ModemInfoView_SaveFile);

                        this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFileFailed;
                        return;
                    }

                    MemoryStream streamResult = (MemoryStream)args.Result;

                    try
                    {
                        string fileName = string.Empty;
                        // A single filter of the form caption, pipe, *.bin, used with filter index
                        // 1 and default extension .bin.
                        string filter = string.Format(CultureInfo.CurrentUICulture, "{0}|*.bin", Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemDiagFile);
                        bool? result = commonDialogService.ShowSaveFileDialog(
                            this.GetTopWindow(),
                            Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFile,
                            filter,
                            1,
                            ".bin",
                            ref fileName);
                        // Cancelling the dialog returns without the success box. The inner finally
                        // still closes the buffer, and the outer finally still clears the busy
                        // flag.
                        if (result != true)
                        {
                            return;
                        }

                        using (var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                        {
                            // GetBuffer returns the whole underlying array, which can be longer
                            // than the data, so the write is limited to the stream's Length.
                            // FileMode.Create overwrites any existing file.
                            fileStream.Write(streamResult.GetBuffer(), 0, (int)streamResult.Length);
                            fileStream.Flush();
                        }
                    }
                    finally
                    {
                        streamResult.Close();
                    }

                    // The success box and status are reached only after a completed write.
                    commonDialogService.ShowMessageBox(
                        this.GetTopWindow(),
                        Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileSuccess,
                        Resources.FL900_Dialogs_ModemInfo_ModemInfoView_SaveFile);

                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileComplete;
                }
                catch (Exception e)
                {
                    // Any exception from the file dialog, the write or the result cast ends up
                    // here, with the unable-to-write message shown both as a box and as the
                    // status.
                    this._logger.Log(e.ToString(), Category.Exception, Priority.High);
                    commonDialogService.ShowMessageBox(
                        this.GetTopWindow(),
                        Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_UnableToWriteModemFile,
                        Resources.FL900_Dialogs_ModemInfo_ModemInfoView_SaveFile);
                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_UnableToWriteModemFile;
                }
                finally
                {
                    this.IsCallInProgress = false;
                    this.IsCallComplete = true;
                }
            };

            worker.RunWorkerAsync(Infralution.Localization.Wpf.CultureManager.UICulture.Clone());
        }

        /// <summary>
        /// Can SaveModemFileCommand execute.
        /// </summary>
        /// <returns>Returns true if SaveModemFileCommand can execute, else false.</returns>
        private bool SaveModemFileCommandEnabled()
        {
            // Because both save and Ctrl+K require IsCallComplete, and it starts false, the first
            // run after construction can only be a server call.
            return this.IsCallComplete;
        }

        /// <summary>
        /// Gets the CloseCommand command.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                // Close is offered while the busy flag is clear.
                return this._closeCommand ?? (this._closeCommand = new DelegateCommand(this.OnCloseCommand, this.CloseCommandEnabled));
            }
        }

        /// <summary>
        /// Called when CloseCommand is executed to turn of the diagnostic mode and close window.
        /// </summary>
        private void OnCloseCommand()
        {
            // Close raises the busy flag and never clears it. The worker disables diagnostic mode,
            // and the completion handler closes the window whatever the outcome.
            this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_PreparingToExit;
            this.IsCallInProgress = true;
            this.IsCallComplete = false;

            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender2, DoWorkEventArgs args)
            {
                if ((args != null) && (args.Argument is CultureInfo))
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = args.Argument as CultureInfo;
                }
                else
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                }

                try
                {
                    // The same wait as in the other commands, so the disable sequence does not
                    // overlap a poll.
                    while (this.IsPolling)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }

                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_PreparingToExit;
                    // An instrument exception here is stored and logged but not shown; the window
                    // still closes.
                    this._fl900.RunProgramSequence(NBLProgramSequenceCodes.DisableMdmDignosticMode.Code, NBLProgramSequenceCodes.DisableMdmDignosticMode.Parameter, PgmSeqTimeout, wakeController: false);
                }
                catch (FL900Exception exception)
                {
                    args.Result = exception;
                    this._logger.Log(exception.ToString(), Category.Exception, Priority.High);
                }
            };

            // Runs on the UI thread after the worker, whether or not diagnostic mode was disabled.
            worker.RunWorkerCompleted += delegate(object sender2, RunWorkerCompletedEventArgs args)
            {
                this.DoCloseWindow();
            };

            worker.RunWorkerAsync(Infralution.Localization.Wpf.CultureManager.UICulture.Clone());
        }

        /// <summary>
        /// Can CloseCommand execute.
        /// </summary>
        /// <returns>Returns true if CloseCommand can execute, else false.</returns>
        private bool CloseCommandEnabled()
        {
            return !this.IsCallInProgress;
        }

        /// <summary>
        /// Gets the CtrlKCommand command.
        /// </summary>
        public ICommand CtrlKCommand
        {
            get
            {
                return this._ctrlKCommand ?? (this._ctrlKCommand = new DelegateCommand(this.OnCtrlKCommand, this.CtrlKEnabled));
            }
        }

        /// <summary>
        /// Called when the CtrlKCommand is executed to save the ModemIOViewerFile.
        /// </summary>
        private void OnCtrlKCommand()
        {
            // Uses the same busy handling and capture read as the save command. The difference is
            // in the completion handler, which writes to a generated path without asking and opens
            // a viewer on it.
            this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFile;
            this.IsCallInProgress = true;
            this.IsCallComplete = false;

            // Captured by the completion handler, which assigns the generated path here and later
            // passes it to the viewer.
            var fileName = string.Empty;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender2, args) =>
            {
                MemoryStream memoryStream = null;

                if ((args != null) && (args.Argument is CultureInfo))
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = args.Argument as CultureInfo;
                }
                else
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                }

                try
                {
                    while (this.IsPolling)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }

                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFile;
                    this._enableDiagnosticMode = true;
                    try
                    {
                        this._fl900.RunProgramSequence(NBLProgramSequenceCodes.DisableMdmDignosticMode.Code, NBLProgramSequenceCodes.DisableMdmDignosticMode.Parameter, PgmSeqTimeout, wakeController: false);
                    }
                    catch (Exception ex)
                    {
                        this._logger.Log(ex.ToString(), Category.Exception, Priority.High);
                    }

                    memoryStream = new MemoryStream();
                    // The same capture file as the save command, read after diagnostic mode has
                    // been switched off.
                    this._fl900.ReadFile((short)NBLFileID.ModemCaptureFile, memoryStream);

                    args.Result = memoryStream;
                }
                catch (FL900Exception exception)
                {
                    if (memoryStream != null)
                    {
                        memoryStream.Close();
                    }

                    args.Result = exception;
                }
            };

            worker.RunWorkerCompleted += (sender2, args) =>
            {
                ICommonDialogService commonDialogService = ServiceLocator.Current.GetInstance<ICommonDialogService>();
                try
                {
                    if (args.Result is Exception)
                    {
                        this._logger.Log((args.Result as Exception).ToString(), Category.Exception, Priority.High);
                        commonDialogService.ShowMessageBox(
                            this.GetTopWindow(),
                            Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFileFailed,
                            Resources.FL900_Dialogs_ModemInfo_ModemInfoView_SaveFile);

                        this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFileFailed;
                        return;
                    }

                    MemoryStream streamResult = (MemoryStream)args.Result;

                    try
                    {
                        // Get the PC's My Documents directory.
                        var directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                        // The personal documents folder is preferred; if it does not exist, the
                        // application-data folder is used instead.
                        if (!Directory.Exists(directory))
                        {
                            directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        }

                        // append directory, file extension and path.
                        fileName = Path.Combine(directory, "GARLAVIA", string.Format("{0:MMddyyyyhhmmss}.bin", DateTime.Now));
                        // The path is the chosen folder, a fixed subfolder, and a name built from
                        // the current local time as month, day, four-digit year, 12-hour hour,
                        // minutes and seconds, with a .bin extension. CreateDirectory makes the
                        // subfolder when needed and does nothing when it already exists.
                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));

                        // write the file.
                        using (var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                        {
                            // As in the save command, only Length bytes of the underlying buffer
                            // are written.
                            fileStream.Write(streamResult.GetBuffer(), 0, (int)streamResult.Length);
                            fileStream.Flush();
                        }
                    }
                    finally
                    {
                        streamResult.Close();
                    }

                    // The viewer opens over the main application window with the written path. It
                    // is reached only after the write and the buffer close have succeeded.
                    this._FL900DialogService.ShowModemIOViewerDialog(Application.Current.MainWindow, fileName);

                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileComplete;
                }
                catch (Exception e)
                {
                    this._logger.Log(e.ToString(), Category.Exception, Priority.High);
                    commonDialogService.ShowMessageBox(
                        this.GetTopWindow(),
                        Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_UnableToWriteModemFile,
                        Resources.FL900_Dialogs_ModemInfo_ModemInfoView_SaveFile);
                    this.StatusMessage = Resources.FL900_Dialogs_ModemInfo_ModemInfoViewModel_UnableToWriteModemFile;
                }
                finally
                {
                    this.IsCallInProgress = false;
                    this.IsCallComplete = true;
                }
            };

            worker.RunWorkerAsync(Infralution.Localization.Wpf.CultureManager.UICulture.Clone());
        }

        /// <summary>
        /// Can CtrlKCommand execute.
        /// </summary>
        /// <returns>Returns true if CtrlKCommand can execute, else false.</returns>
        private bool CtrlKEnabled()
        {
            // The same condition as the save command: available only after a finished run.
            return this.IsCallComplete;
        }

        #endregion

        #region Variables

        /// <summary>
        /// Gets or sets the DispatcherTimer for this view model.
        /// </summary>
        private DispatcherTimer Timer { get; set; }

        /// <summary>
        /// Gets or sets the counter that displays the status timer's seconds.
        /// </summary>
        private int StatusTimerSeconds { get; set; }

        /// <summary>
        /// Gets or sets whether the status timer is enabled.
        /// </summary>
        protected bool StatusTimerIsEnabled
        {
            set
            {
                // Setting the current state is a no-op. Otherwise the seconds counter is reset to
                // 0 before the timer is switched, and StatusTimerValue is announced, which then
                // reads as empty because the counter is below 1.
                if (this.Timer.IsEnabled == value)
                {
                    return;
                }

                this.StatusTimerSeconds = 0;
                this.Timer.IsEnabled = value;
                this.OnPropertyChanged("StatusTimerValue");
            }
        }

        /// <summary>
        /// Gets the time since instantiation of this view model class.
        /// </summary>
        public string StatusTimerValue
        {
            get
            {
                // Counts below 1 show nothing; from 1 upward the value is shown in invariant
                // digits, so 12 displays as 12.
                if (this.StatusTimerSeconds < 1)
                {
                    return string.Empty;
                }

                return this.StatusTimerSeconds.ToString(CultureInfo.InvariantCulture);
            }
        }

        #endregion

        /// <summary>
        /// A line of call status output.
        /// </summary>
        public class CallOutputLine
        {
            /// <summary>
            /// Gets or sets the output line text.
            /// </summary>
            public string OutputLine { get; set; }
        }
    }
}
