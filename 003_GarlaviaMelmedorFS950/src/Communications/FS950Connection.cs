/*
 * Drives one serial Modbus instrument link for a WPF client. Every public request is wrapped in an
 * Action and put on a ConcurrentQueue. A single long-running background task takes those actions
 * off one at a time, in FIFO order, so queued requests never overlap on the wire. Each action
 * checks the link, talks to the instrument through FS950ModbusSerial and its FS950Modbus helper,
 * and reports to the caller's completion object either a result payload or an exception, often
 * also showing a message box. Connection state, SiteId and the port list are posted back to the
 * dispatcher captured at construction, general settings read earlier are cached and written back
 * with program settings, and reboot-style operations share one disconnect-wait-reconnect routine.
 */
namespace Garlavia.Melmedor.FS950.Communications
{
    using System;
    using TimeZone = Garlavia.Melmedor.FS950.TimeZone;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Threading;

    using Garlavia.Melmedor.FS950.ClearData;
    using Garlavia.Melmedor.FS950.Communications.Payloads;
    using Garlavia.Melmedor.FS950.Communications.Progress;
    using Garlavia.Melmedor.FS950.Comparables;
    using Garlavia.Melmedor.FS950.Dialogs;
    using Garlavia.Melmedor.FS950.DownloadData;
    using Garlavia.Melmedor.FS950.Exceptions;
    using Garlavia.Melmedor.FS950.FirmwareUpdate;
    using Garlavia.Melmedor.FS950.Programming;
    using Garlavia.Melmedor.FS950.SensorDiagnostics;
    using Garlavia.Melmedor.Infrastructure;
    using Garlavia.Melmedor.Infrastructure.Comparables;
    using Garlavia.Melmedor.Infrastructure.Communications;
    using Garlavia.Melmedor.Infrastructure.Drivers;
    using Garlavia.Melmedor.Infrastructure.Properties;
    using Garlavia.Melmedor.Infrastructure.Services;
    using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
    using Infralution.Localization.Wpf;
    using static IODevice.IOSerial;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;

    using Modbus;
    using Modbus.Garlavia;
    using Modbus.Garlavia.FS950;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.FileLog;
    using Modbus.Garlavia.FS950.ProgramSettings;
    using Modbus.Garlavia.FS950.SiteFile;
    using static Modbus.ModbusErrors;

    /// <summary>
    /// MEF exports the class under the contract name and under IFS950Connection. With the Shared
    /// creation policy, one container hands out the same object for both contracts. The
    /// constructor's static guard adds a second rule: any later construction in the same process
    /// throws.
    /// </summary>
    [Export("Garlavia FL1500", typeof(IInstrument))]
    [Export(typeof(IFS950Connection))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FS950Connection : IFS950Connection
    {
        #region External Services
        /// <summary>
        /// Assigned first in the constructor, before any Log call. The background task, every
        /// queued command and every helper log through it, so it must be set before that task is
        /// started.
        /// </summary>
        private ILoggerFacade Logger { get; set; }
        /// <summary>
        /// Resolved from the global ServiceLocator inside the constructor rather than injected.
        /// ShowError routes every user-facing failure text through it.
        /// </summary>
        private readonly ICommonDialogService _commonDialog;
        #endregion

        #region Fields

        /// <summary>
        /// Guards only _isDetectingHardware. The pump thread writes that flag during connect and
        /// firmware update, while the reboot ticker task in UpdateFirmware reads it once a second.
        /// The lock is static, so it would be shared across instances, though only one instance can
        /// exist.
        /// </summary>
        private static readonly object DetectingHardwareLock = new object();
        /// <summary>
        /// Makes the check-and-set of _instance in the constructor atomic, so two threads
        /// constructing at the same moment cannot both pass the null check.
        /// </summary>
        private static readonly object InstanceLock = new object();

        private readonly CultureInfo _enUSCulture;

        /// <summary>
        /// Modbus slave address passed to the descriptor, file, time, register and program-sequence
        /// calls in this class. SendTimeToInstrument passes a literal 0 instead, which is the same
        /// value.
        /// </summary>
        private const byte DeviceAddress = 0;
        /// <summary>
        /// Public name string. It equals the contract name used in the Export attribute above, so
        /// code that looks the part up by name and code that reads this constant agree.
        /// </summary>
        public const string InstrumentType = "Garlavia FL1500";

        /// <summary>
        /// Upper bound, in seconds, for the reboot progress ticker in UpdateFirmware, because it is
        /// compared with whole elapsed seconds. The value 300 equals the 120 s sleep plus the 180 s
        /// reconnect window that WaitForRebootToComplete uses on that path.
        /// </summary>
        private const int WaitAfterRebootTimeMaximum = 300;

        /// <summary>
        /// Dispatcher of the thread that ran the constructor. UpdateConnectionState, UpdateSiteId
        /// and RefreshAvailablePorts post to it with BeginInvoke, so ConnectState, SiteId and
        /// AvailablePorts change on that thread and the pump thread never blocks waiting for the
        /// UI.
        /// </summary>
        private readonly Dispatcher _dispatcher;

        /// <summary>
        /// The single live instance. It is set in the constructor under InstanceLock and is not
        /// cleared anywhere in this class, so after one construction every later one throws
        /// FS950Exception, even if the first was disposed.
        /// </summary>
        private static FS950Connection _instance;

        /// <summary>
        /// Backing field for ConnectState. It is written only through the property setter, which
        /// raises PropertyChanged on a real change.
        /// </summary>
        private ConnectState _connectState;
        private CommunicationsPortComparable _selectedPort;
        private string _siteId;
        /// <summary>
        /// Read and written only through IsDetectingHardwareInProgress, which wraps each access in
        /// DetectingHardwareLock.
        /// </summary>
        private bool _isDetectingHardware;
        #endregion

        #region Properties

        /// <summary>
        /// Created once in the constructor and never replaced, so WPF bindings keep the same
        /// collection object. RefreshAvailablePorts clears and refills its contents on the
        /// dispatcher thread.
        /// </summary>
        public ObservableCollection<CommunicationsPortComparable> AvailablePorts { get; private set; }

        /// <summary>
        /// The private setter is used from two places: Connect on the caller's thread, and
        /// UpdateConnectionState on the dispatcher. Bound views therefore see the Connecting state
        /// right away and later states after the posted work runs.
        /// </summary>
        public ConnectState ConnectState
        {
            get
            {
                return _connectState;
            }
            private set
            {
                // Equal values are ignored, so repeated posts of the same state, such as several
                // NotConnected updates from DisconnectNow and OnConnectionChanged, produce no
                // extra notifications.
                if (value != _connectState)
                {
                    _connectState = value;
                    this.OnPropertyChanged("ConnectState");
                }
            }
        }

        /// <summary>
        /// Setting a new port does not touch the serial link here. UpdateModbusPort queues the name
        /// change, so it takes effect in order with commands already waiting and before any Connect
        /// queued after it.
        /// </summary>
        public CommunicationsPortComparable SelectedPort
        {
            get
            {
                return _selectedPort;
            }
            set
            {
                // An unchanged value returns early, so no notification is raised and no port
                // change is queued.
                if (value == _selectedPort)
                {
                    return;
                }

                _selectedPort = value;
                this.OnPropertyChanged("SelectedPort");
                // Called after the notification. The real SerialPortName assignment happens later,
                // on the pump thread, when the queued action runs.
                this.UpdateModbusPort(value);
            }
        }

        /// <summary>
        /// The public setter raises PropertyChanged on change. Connect and Disconnect assign it
        /// directly on the caller's thread, while pump-side code goes through UpdateSiteId, which
        /// posts to the dispatcher. WriteProgramSettingsToInstrument compares the new site id
        /// against the backing field.
        /// </summary>
        public string SiteId
        {
            get
            {
                return _siteId;
            }
            set
            {
                if (value == _siteId)
                {
                    return;
                }

                _siteId = value;
                this.OnPropertyChanged("SiteId");
            }
        }

        /// <summary>
        /// Work list of the operation pump. Public methods enqueue Actions from any thread, and
        /// StartOperationPump dequeues and runs them one by one on the pump thread, so commands
        /// execute strictly in the order they were enqueued.
        /// </summary>
        private ConcurrentQueue<Action> Queue { get; set; }
        /// <summary>
        /// Token taken from OperationPumpCancellationTokenSource in the constructor.
        /// StartOperationPump stops looping once it is cancelled, and skips a command it has just
        /// dequeued. CancelIfRequested turns it into an OperationCanceledException inside
        /// ConnectNow and the download loop.
        /// </summary>
        private CancellationToken OperationPumpCancellationToken { get; set; }
        private CancellationTokenSource OperationPumpCancellationTokenSource { get; set; }
        private ushort _securityFlag;
        /// <summary>
        /// Cached from the last successful ReadGeneralSettings. WriteProgramSettingsToInstrument
        /// copies it, and the three fields below, into programmingData.GeneralSettings, so these
        /// values pass through a program write unchanged. Until a read succeeds they hold their
        /// type defaults.
        /// </summary>
        private ushort _userPasswordforUiSecurity;
        private TimeFormatType _timeFormat;
        private BacklightIntensityLevelType _backlightIntensityLevel;
        private byte _languageId;
        /// <summary>
        /// The slide-show fields start at the initializers shown, with flags at 1 and duration at
        /// 5, and are overwritten by ReadGeneralSettings. WriteProgramSettingsToInstrument always
        /// sends whichever values are current, replacing what the caller set in programmingData.
        /// </summary>
        private byte _slideShowEnable = 1;
        private byte _slideShowDisplayLoggedChannels = 1;
        private byte _slideShowDisplayAlarms = 1;
        private byte _slideShowDisplayTotalizers = 1;
        private byte _slideShowSlideDuration = 5;

        /// <summary>
        /// Injected in the constructor and used only by ShowDownloadDataDialog.
        /// </summary>
        private IFS950DialogService FS950DialogService { get; set; }

        /// <summary>
        /// Lock-wrapped flag. ConnectNow sets it from InDetectionMode on every descriptor read, and
        /// UpdateFirmware clears it at the start. The reboot ticker task in UpdateFirmware reads it
        /// concurrently and copies it into the IsDetectingHardware field of its progress reports.
        /// </summary>
        private bool IsDetectingHardwareInProgress
        {
            get
            {
                lock (DetectingHardwareLock)
                {
                    return _isDetectingHardware;
                }
            }
            set
            {
                lock (DetectingHardwareLock)
                {
                    _isDetectingHardware = value;
                }
            }
        }

        /// <summary>
        /// While either flag is true, OnConnectionChanged ignores port events, so the UI is not
        /// flipped between Connected and NotConnected partway through. The owning method clears its
        /// flag in a finally block, then calls OnConnectionChanged once to publish the final state.
        /// </summary>
        private bool IsConnectInProgress { get; set; }
        private bool IsRebootInProgress { get; set; }

        /// <summary>
        /// Created on the pump thread by InitializeModbusSerial, so it is null until that task has
        /// run. Queued commands always see it initialized, because the same thread runs the pump
        /// after building it. Dispose sets it back to null.
        /// </summary>
        private FS950ModbusSerial ModbusSerial { get; set; }

        /// <summary>
        /// Backing field for ModbusAddress. It is not passed to any Modbus call in this class.
        /// </summary>
        private byte _modbusAddress;

        #endregion

        #region Constructor

        /// <summary>
        /// MEF calls this constructor with the logger and dialog service. It enforces the
        /// single-instance rule, captures the dispatcher, builds the queue and token source, and
        /// then starts the long-running task that creates the serial link and runs the pump.
        /// </summary>
        [ImportingConstructor]
        public FS950Connection(ILoggerFacade logger, IFS950DialogService fs950DialogService)
        {
            this.Logger = logger;

            this.Logger.Log("Creating FS950 connection", Category.Info, Priority.None);
            // Resolved once, here, from the global ServiceLocator. ShowError depends on it being
            // non-null.
            this._commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();

            // Only allow one FL1500 or FS950 instance
            lock (InstanceLock)
            {
                // A second instance is refused before any other state is built, so a failed
                // construction leaves the first instance untouched.
                if (_instance != null)
                {
                    throw new FS950Exception(
                        Resources.FS950_Communications_FS950Connection_Constructor_Error_OnlyOneConnectionAllowed,
                        "Only one FS950 can be connected at a time.");
                }

                _instance = this;
            }

            // Kept only for ShowDownloadDataDialog.
            this.FS950DialogService = fs950DialogService;

            // Dispatcher.CurrentDispatcher returns, or creates, the dispatcher of the constructing
            // thread. Constructing on the UI thread is what makes the posted updates in this class
            // run on the UI thread.
            this._dispatcher = Dispatcher.CurrentDispatcher;
            // Set before any work is queued, so the first notification, if a listener is already
            // attached, reports NotConnected.
            this.ConnectState = ConnectState.NotConnected;
            this.AvailablePorts = new ObservableCollection<CommunicationsPortComparable>();

            // The queue and token source must exist before the task starts, because the pump reads
            // both as soon as InitializeModbusSerial reaches StartOperationPump.
            this.Queue = new ConcurrentQueue<Action>();
            this.OperationPumpCancellationTokenSource = new CancellationTokenSource();
            this.OperationPumpCancellationToken = this.OperationPumpCancellationTokenSource.Token;

            // LongRunning asks the scheduler for a dedicated thread. This task does not return
            // while the pump runs, so a pool thread would otherwise be held for the object's whole
            // lifetime. InitializeModbusSerial builds the link and then enters the pump loop on
            // this same thread.
            Task.Factory.StartNew(() =>
                                      {
                // Copies the application's UI culture to the pump thread, so localized Resources
                // strings built in queued commands match the language chosen in the UI.
                Thread.CurrentThread.CurrentUICulture = CultureManager.UICulture;
                                          this.InitializeModbusSerial();
                                      }, TaskCreationOptions.LongRunning);

            this.Logger.Log("FS950Connection constructor completed", Category.Info, Priority.None);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets ConnectState to Connecting and clears SiteId at once, on the caller's thread, so
        /// the UI reacts before the queued work runs. The port is actually opened, and the
        /// instrument checked, later on the pump thread by ConnectNow.
        /// </summary>
        public void Connect()
        {
            this.ConnectState = ConnectState.Connecting;
            this.SiteId = string.Empty;

            // The lambda runs later on the pump thread and nothing in Connect waits for it.
            // Callers learn the outcome only from ConnectState changes, SiteId and any error
            // message box.
            Action connectCommand = () =>
            {
                try
                {
                    this.Logger.Log("FS950 connecting", Category.Debug, Priority.Medium);
                    // ConnectNow returns at once if the port is already open. Otherwise it opens
                    // the port and polls the descriptor for up to 120 s while the instrument
                    // reports hardware detection.
                    this.ConnectNow();
                }
                catch (FS950Exception exception)
                {
                    this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);
                    this.Logger.Log("FS950 connection failed to establish a connection", Category.Debug, Priority.Medium);
                    // A failed attempt closes the port, so the next Connect starts from a closed
                    // link. DisconnectNow's finally block republishes the real port state,
                    // replacing the Connecting state set earlier.
                    this.DisconnectNow();
                    this.ShowError(exception.Message);
                }
                catch (Exception exception)
                {
                    // Any other exception, including OperationCanceledException from
                    // CancelIfRequested, is wrapped so the user sees the localized general-failure
                    // text while the log keeps the inner exception.
                    FS950Exception fs950Exception =
                        new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_Connect_Error_GeneralConnectFailure,
                            "An exception caused the connect to fail and is given in the inner exception.",
                            exception);
                    this.ShowError(fs950Exception.Message);

                    this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);
                    this.Logger.Log("FS950 downloading data failed", Category.Debug, Priority.Medium);
                    this.DisconnectNow();
                }
            };

            // Enqueued behind every pending command, including a port change queued by the
            // SelectedPort setter, so the new port name is in place when this runs.
            this.Queue.Enqueue(connectCommand);

            this.Logger.Log("FS950 connect operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Clears SiteId at once on the caller's thread, then queues the close, so the port closes
        /// only after every command already waiting has run.
        /// </summary>
        public void Disconnect()
        {
            this.SiteId = string.Empty;
            Action disconnectCommand = () =>
            {
                try
                {
                    this.Logger.Log("FS950 disconnecting", Category.Debug, Priority.Medium);
                    // On a port that is already closed, DisconnectNow only clears SiteId and
                    // republishes the state, so a repeated Disconnect is harmless.
                    this.DisconnectNow();
                    this.Logger.Log("FS950 disconnect succeeded", Category.Debug, Priority.Medium);
                }
                catch (Exception exception)
                {
                    this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);
                    this.ShowError(exception.Message);
                }
            };

            this.Queue.Enqueue(disconnectCommand);

            this.Logger.Log("FS950 disconnect operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Queued command that erases one data category on the instrument. It runs a program
        /// sequence chosen by clearDataType and polls it until the instrument leaves the
        /// in-progress code. Success and every failure are both reported to completionStatus.
        /// </summary>
        public void ClearData(ClearDataType clearDataType,
                              ICompletionStatus<ClearDataPayload> completionStatus)
        {
            // Captures clearDataType and completionStatus. Both are read only when the pump
            // eventually runs the command.
            Action command = () =>
            {
                try
                {
                    this.Logger.Log(string.Format("FS950 clear data starting: '{0}'", clearDataType), Category.Debug,
                                  Priority.Medium);

                    // The link is checked when the command runs, not when it was queued, because
                    // an earlier queued command may have closed it in between.
                    if (!this.ModbusSerial.Connected)
                    {
                        this.Logger.Log("Serial port open failed.", Category.Debug, Priority.Medium);
                        throw new FS950Exception(
                            Resources.
                                FS950_Communications_FS950Connection_ClearData_Error_NoConnectionSensorDiagnostic,
                            "The instrument was not connected when starting to clear data. The connection may have been lost. Please reconnect and try again.");
                    }

                    ushort clearDataProgramSequenceCode;
                    ushort clearDataProgramSequenceStartParameter;
                    ushort clearDataProgramSequenceRequestStatusParameter;
                    ushort clearDataProgramSequenceInProgressResultCode;
                    ushort clearDataProgramSequenceDoneResultCode;

                    // Each data type picks its own sequence code. The start parameter, the
                    // status-request parameter 0, the in-progress code 2 and the done code 1 are
                    // the same for all five types. Any other enum value throws
                    // ArgumentOutOfRangeException, which the general catch below wraps and
                    // reports.
                    switch (clearDataType)
                    {
                        case ClearDataType.MeasurementData:
                            clearDataProgramSequenceCode = 0x8002;
                            clearDataProgramSequenceStartParameter = 44835;
                            clearDataProgramSequenceRequestStatusParameter = 0;
                            clearDataProgramSequenceInProgressResultCode = 2;
                            clearDataProgramSequenceDoneResultCode = 1;
                            break;
                        case ClearDataType.AlarmData:
                            clearDataProgramSequenceCode = 0x800F;
                            clearDataProgramSequenceStartParameter = 44835;
                            clearDataProgramSequenceRequestStatusParameter = 0;
                            clearDataProgramSequenceInProgressResultCode = 2;
                            clearDataProgramSequenceDoneResultCode = 1;
                            break;
                        case ClearDataType.EventData:
                            clearDataProgramSequenceCode = 0x8006;
                            clearDataProgramSequenceStartParameter = 44835;
                            clearDataProgramSequenceRequestStatusParameter = 0;
                            clearDataProgramSequenceInProgressResultCode = 2;
                            clearDataProgramSequenceDoneResultCode = 1;
                            break;
                        case ClearDataType.SampleData:
                            clearDataProgramSequenceCode = 0x8005;
                            clearDataProgramSequenceStartParameter = 44835;
                            clearDataProgramSequenceRequestStatusParameter = 0;
                            clearDataProgramSequenceInProgressResultCode = 2;
                            clearDataProgramSequenceDoneResultCode = 1;
                            break;
                        case ClearDataType.SensorDiagnosticData:
                            clearDataProgramSequenceCode = 0x8008;
                            clearDataProgramSequenceStartParameter = 44835;
                            clearDataProgramSequenceRequestStatusParameter = 0;
                            clearDataProgramSequenceInProgressResultCode = 2;
                            clearDataProgramSequenceDoneResultCode = 1;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(
                                "clearDataType", string.Format("Clear data type invalid: {0}", clearDataType));
                    }

                    ushort clearDataProgramSequenceResult;
                    // Trace for MeasurementData: the start call returns code 2, so
                    // RunProgramSequence sleeps 1 s and polls again with parameter 0. When a poll
                    // returns 1, the loop ends with NOERROR, and that 1 is compared with the done
                    // code below.
                    ModbusErrorCodes result = this.RunProgramSequence(clearDataProgramSequenceCode,
                                                                      clearDataProgramSequenceStartParameter,
                                                                      clearDataProgramSequenceRequestStatusParameter,
                                                                      clearDataProgramSequenceInProgressResultCode,
                                                                      true,
                                                                      out clearDataProgramSequenceResult);

                    // A Modbus-level failure, such as a timeout or a bad response, is kept apart
                    // from the instrument reporting a failed sequence, so the two cases get
                    // different localized messages.
                    if (result != ModbusErrorCodes.NOERROR)
                    {
                        this.Logger.Log(string.Format("Program sequence returned modbus error: {0}", clearDataType),
                                        Category.Debug,
                                        Priority.Medium);
                        throw new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_ClearData_Error_CommunicationError,
                            string.Format(
                                "RunProgramSequence returned modbus error: {0}", result));
                    }

                    // Polling stops on any code other than the in-progress code 2. A final code
                    // such as 0 or 3 therefore arrives here with NOERROR and is treated as a
                    // failed clear.
                    if (clearDataProgramSequenceResult != clearDataProgramSequenceDoneResultCode)
                    {
                        throw new FS950Exception(Resources.FS950_Communications_FS950Connection_ClearData_Error_ClearDataFailed,
                                                 string.Format(
                                                     "RunProgramSequence returned error: {0}",
                                                     clearDataProgramSequenceResult));
                    }

                    // The success payload carries only the type that was cleared and no data.
                    ClearDataPayload clearDataPayload = new ClearDataPayload
                                                            {
                                                                ClearDataType = clearDataType,
                                                            };

                    completionStatus.Report(clearDataPayload);

                    this.Logger.Log(string.Format("FS950 clear data succeeded: {0}", clearDataType), Category.Debug,
                                    Priority.Medium);
                }
                catch (FS950Exception exception)
                {
                    // An FS950Exception already carries a user-facing message, so it goes into the
                    // payload unchanged.
                    this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                    ClearDataPayload clearDataPayload = new ClearDataPayload
                                                            {
                                                                Exception = exception,
                                                                ClearDataType = clearDataType,
                                                            };

                    completionStatus.Report(clearDataPayload);

                    this.Logger.Log(string.Format("FS950 clear data failed: {0}", clearDataType), Category.Debug,
                                    Priority.Medium);
                    // The caller is sent the failure report before ShowError runs.
                    this.ShowError(exception.Message);
                }
                catch (Exception exception)
                {
                    // Other exceptions, including the ArgumentOutOfRangeException from the switch
                    // and an OperationCanceledException, are wrapped with a localized
                    // general-failure message. The data type is placed in the log text.
                    FS950Exception fs950Exception =
                        new FS950Exception(Resources.FS950_Communications_FS950Connection_ClearData_Error_GeneralFailure,
                                           string.Format(
                                               "An exception caused the clear data ({0}) operation to fail.",
                                               clearDataType),
                                           exception);
                    this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                    ClearDataPayload clearDataPayload = new ClearDataPayload
                                                            {
                                                                Exception = fs950Exception,
                                                                ClearDataType = clearDataType,
                                                            };

                    completionStatus.Report(clearDataPayload);

                    this.Logger.Log(string.Format("FS950 clear data failed: ({0})", clearDataType), Category.Debug,
                                    Priority.Medium);
                    // The message box shows the inner exception's own message, while the payload
                    // holds the wrapped FS950Exception.
                    this.ShowError(exception.Message);
                }
            };

            this.Queue.Enqueue(command);

            this.Logger.Log(string.Format("FS950 clear data ({0}) added to queue.", clearDataType), Category.Debug,
                            Priority.Low);
        }

        /// <summary>
        /// Queued full download. It reads the instrument clock first, then every settings and log
        /// file, into one site file, sending byte progress to progressStatus. The result, or the
        /// failure, is reported to completionStatus.
        /// </summary>
        public void DownloadData(DownloadType downloadType, ICompletionStatus<DownloadDataPayload> completionStatus,
                                 Infrastructure.Communications.IProgress<FileTransferProgress> progressStatus)
        {
            Action command = () =>
            {
                try
                {
                    this.Logger.Log("FS950 downloading data", Category.Debug, Priority.Medium);

                    // The open link is checked when the command runs, since an earlier command may
                    // have dropped it.
                    if (!this.ModbusSerial.Connected)
                    {
                        throw new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_DownloadData_Error_NoConnectionDuringDownload,
                            "The instrument was not connected when starting to download data. The connection may have been lost. Please reconnect and try again.");
                    }

                    // The time is read before the long transfer, so InstrumentTime is the clock at
                    // the start of the download, not at its end.
                    DateTime instrumentTime = this.ReadTime();
                    // Throws FS950Exception on any failed step, or OperationCanceledException if
                    // the pump is cancelled between files. Either way, one of the catches below
                    // reports a payload that holds only the exception.
                    ISiteFile siteFile = this.DownloadDataFromInstrument(downloadType, progressStatus);

                    DownloadDataPayload downloadDataPayload = new DownloadDataPayload
                                                                  {
                                                                      SiteFileContents = siteFile,
                                                                      InstrumentTime = instrumentTime,
                                                                  };

                    completionStatus.Report(downloadDataPayload);

                    this.Logger.Log("FS950 downloading data succeeded", Category.Debug, Priority.Medium);
                }
                catch (FS950Exception exception)
                {
                    this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                    // On failure the payload carries no site file and no time, only the exception.
                    DownloadDataPayload downloadDataPayload = new DownloadDataPayload
                                                                  {
                                                                      Exception = exception,
                                                                  };

                    completionStatus.Report(downloadDataPayload);

                    this.Logger.Log("FS950 downloading data failed", Category.Debug, Priority.Medium);
                    this.ShowError(exception.Message);
                }
                catch (Exception exception)
                {
                    // Unexpected exceptions, including cancellation, are wrapped so the user sees
                    // the localized download-failure text, with the original kept as the inner
                    // exception.
                    FS950Exception fs950Exception =
                        new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_DownloadData_Error_GeneralDownloadFailure,
                            "An exception caused the download to fail and is given in the inner exception.",
                            exception);

                    this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                    DownloadDataPayload downloadDataPayload = new DownloadDataPayload
                                                                  {
                                                                      Exception = fs950Exception,
                                                                  };

                    completionStatus.Report(downloadDataPayload);

                    this.Logger.Log("FS950 downloading data failed", Category.Debug, Priority.Medium);
                    this.ShowError(fs950Exception.Message);
                }
            };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 download data operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Queued read of the instrument descriptor. The helper reads the descriptor as an object
        /// and saves it to a stream. It is parsed again here into the concrete library type that
        /// the payload carries.
        /// </summary>
        public void ReadInstrumentDescriptor(ICompletionStatus<ReadInstrumentDescriptorPayload> completionStatus)
        {
            Action command = () =>
                             {
                                 try
                                 {
                                     this.Logger.Log("FS950 reading the instrument descriptor", Category.Debug, Priority.Medium);

                                     if (!this.ModbusSerial.Connected)
                                     {
                                         return;
                                     }

                                     Stream instrumentDescriptorStream =
                                         this.DownloadInstrumentDescriptorFromInstrument();
                                     // The helper's MemoryStream is left positioned after the
                                     // bytes it wrote, so it is rewound before parsing.
                                     instrumentDescriptorStream.Position = 0;

                                     // The payload exposes the library descriptor as is. The
                                     // synchronous overload below wraps it in the application's
                                     // InstrumentDescriptor type instead.
                                     Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor instrumentDescriptor =
                                         new Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor();
                                     instrumentDescriptor.LoadFromStream(instrumentDescriptorStream);

                                     ReadInstrumentDescriptorPayload readInstrumentDescriptorPayload =
                                         new ReadInstrumentDescriptorPayload
                                         {
                                             InstrumentDescriptor = instrumentDescriptor,
                                         };

                                     completionStatus.Report(readInstrumentDescriptorPayload);

                                     this.Logger.Log("FS950 reading instrument descriptor succeeded", Category.Debug,
                                                Priority.Medium);
                                 }
                                 catch (FS950Exception exception)
                                 {
                                     this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                                     ReadInstrumentDescriptorPayload readInstrumentDescriptorPayload =
                                         new ReadInstrumentDescriptorPayload
                                         {
                                             Exception = exception,
                                         };

                                     completionStatus.Report(readInstrumentDescriptorPayload);

                                     this.Logger.Log("FS950 reading instrument descriptor failed", Category.Debug, Priority.Medium);
                                 }
                                 catch (Exception exception)
                                 {
                                     // Wraps unexpected exceptions in the general descriptor-read
                                     // failure and shows its message.
                                     FS950Exception fs950Exception =
                                         new FS950Exception(
                                             Resources.FS950_Communications_FS950Connection_ReadInstrumentDescriptor_Error_GeneralReadInstrumentDescriptorFailure,
                                             "An exception caused the reading instrument descriptor operation to fail and is given in the inner exception.",
                                             exception);

                                     this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                                     ReadInstrumentDescriptorPayload readInstrumentDescriptorPayload =
                                         new ReadInstrumentDescriptorPayload
                                         {
                                             Exception = fs950Exception,
                                         };

                                     completionStatus.Report(readInstrumentDescriptorPayload);

                                     this.Logger.Log("FS950 reading instrument descriptor failed", Category.Debug, Priority.Medium);
                                     this.ShowError(fs950Exception.Message);
                                 }
                             };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 read instrument descriptor operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Reads the instrument descriptor on the caller's thread.
        /// </summary>
        public FS950.Programming.InstrumentDescriptor ReadInstrumentDescriptor()
        {
            // Runs on the caller's thread and outside the queue. The caller must therefore not run
            // it at the same time as a queued command. An FS950Exception from the helper
            // propagates straight to the caller.
            Stream instrumentDescriptorStream = this.DownloadInstrumentDescriptorFromInstrument();
            instrumentDescriptorStream.Position = 0;
            var instrumentDescriptor = new Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor();
            instrumentDescriptor.LoadFromStream(instrumentDescriptorStream);
            // Wraps the library descriptor in the application's InstrumentDescriptor type before
            // returning it.
            return new FS950.Programming.InstrumentDescriptor(instrumentDescriptor);
        }

        /// <summary>
        /// Reads the program template on the caller's thread.
        /// </summary>
        public Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings ReadProgramTemplate()
        {
            // The same stream pattern as the descriptor read: download the ProgramSettings file,
            // rewind it, parse it. This also runs outside the queue.
            Stream programSettingsStream = this.ReadProgramTemplateFromInstrument();
            programSettingsStream.Position = 0;
            var programSettings = new Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings();
            programSettings.LoadFromStream(programSettingsStream);
            return programSettings;
        }

        /// <summary>
        /// Queued read of the program template, which is the instrument's ProgramSettings file,
        /// parsed and reported to completionStatus.
        /// </summary>
        public void ReadProgramTemplate(ICompletionStatus<ReadProgramTemplatePayload> completionStatus)
        {
            Action command = () =>
                             {
                                 try
                                 {
                                     this.Logger.Log("FS950 reading the program template", Category.Debug, Priority.Medium);

                                     // Unlike the queued descriptor read, a closed link here is
                                     // raised as an FS950Exception, so the caller still gets a
                                     // failure report.
                                     if (!this.ModbusSerial.Connected)
                                     {
                                         throw new FS950Exception(
                                             Resources.FS950_Communications_FS950Connection_ReadProgramSettings_Error_NoConnectionDuringReadProgramSettings,
                                             "The instrument was not connected when starting to read the program template. The connection may have been lost. Please reconnect and try again.");
                                     }

                                     // ReadProgramTemplateFromInstrument only downloads the
                                     // ProgramSettings file. A Modbus error surfaces as
                                     // FS950Exception.
                                     Stream programSettingsStream =
                                         this.ReadProgramTemplateFromInstrument();
                                     programSettingsStream.Position = 0;

                                     Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings programSettings =
                                         new Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings();
                                     // The library's LoadFromStream parses the rewound bytes into
                                     // the ProgramSettings object that the payload carries.
                                     programSettings.LoadFromStream(programSettingsStream);

                                     ReadProgramTemplatePayload readProgramSettingsPayload =
                                         new ReadProgramTemplatePayload
                                         {
                                             InstProgramSettings = programSettings,
                                         };

                                     completionStatus.Report(readProgramSettingsPayload);

                                     this.Logger.Log("FS950 reading program template succeeded", Category.Debug,
                                                Priority.Medium);
                                 }
                                 catch (FS950Exception exception)
                                 {
                                     this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                                     ReadProgramTemplatePayload readProgramSettingsPayload =
                                         new ReadProgramTemplatePayload
                                         {
                                             Exception = exception,
                                         };

                                     completionStatus.Report(readProgramSettingsPayload);

                                     this.Logger.Log("FS950 reading program template failed", Category.Debug, Priority.Medium);
                                     this.ShowError(exception.Message);
                                 }
                                 catch (Exception exception)
                                 {
                                     FS950Exception fs950Exception =
                                         new FS950Exception(
                                             Resources.FS950_Communications_FS950Connection_ReadProgramSettings_Error_GeneralReadProgramSettingsFailure,
                                             "An exception caused the reading program template operation to fail and is given in the inner exception.",
                                             exception);

                                     this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                                     ReadProgramTemplatePayload readProgramSettingsPayload =
                                         new ReadProgramTemplatePayload
                                         {
                                             Exception = fs950Exception,
                                         };

                                     completionStatus.Report(readProgramSettingsPayload);

                                     this.Logger.Log("FS950 reading program template failed", Category.Debug, Priority.Medium);
                                     this.ShowError(fs950Exception.Message);
                                 }
                             };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 read program template operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Read and set the General Settings Values.
        /// </summary>
        /// <param name="completionStatus"></param>
        public void ReadGeneralSettings(ICompletionStatus<ReadGeneralSettingsPayload> completionStatus)
        {
            Action command = () =>
            {
                try
                {
                    this.Logger.Log("FS950 reading the General Settings", Category.Debug, Priority.Medium);

                    if (!this.ModbusSerial.Connected)
                    {
                        throw new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_ReadGeneralSettings_Error_NoConnectionDuringReadGeneralSettings,
                            "No Connection when trying to Read General Settings." +
                            "The instrument was not connected when starting to read the general settings. The connection may have been lost. Please reconnect and try again.");
                    }

                    // DownloadFileBytes throws FS950Exception on a Modbus error, which lands in
                    // the first catch below.
                    Stream generalSettingsStream =
                        this.DownloadFileBytes(FileType.GeneralSettings);
                    generalSettingsStream.Position = 0;

                    Modbus.Garlavia.FS950.GeneralSettings.GeneralSettings generalSettings =
                        new Modbus.Garlavia.FS950.GeneralSettings.GeneralSettings();
                    generalSettings.LoadFromStream(generalSettingsStream);

                    //Set Private variables so that it is available while writing back the slideshow settings
                    _slideShowEnable = generalSettings.SlideShowEnable;
                    _slideShowDisplayLoggedChannels = generalSettings.SlideShowDisplayLoggedChannels;
                    _slideShowDisplayAlarms = generalSettings.SlideShowDisplayAlarms;
                    _slideShowDisplayTotalizers = generalSettings.SlideShowDisplayTotalizers;
                    _slideShowSlideDuration = generalSettings.SlideShowSlideDuration;
                    _userPasswordforUiSecurity = generalSettings.UserPasswordforUiSecurity;

                    // Time format, backlight level and language are cached too.
                    // WriteProgramSettingsToInstrument copies all nine cached values back, so a
                    // write made before this read has succeeded sends the fields' initial values
                    // instead.
                    _timeFormat = generalSettings.TimeFormat;
                    _backlightIntensityLevel = generalSettings.BacklightIntensityLevel;
                    _languageId = generalSettings.LanguageId;

                    // The parsed object goes to the caller as well, so at this point the caller
                    // and the cache hold the same values.
                    ReadGeneralSettingsPayload readGeneralSettingsPayload =
                        new ReadGeneralSettingsPayload
                        {
                            GeneralProgramSettings = generalSettings,
                        };

                    completionStatus.Report(readGeneralSettingsPayload);

                    this.Logger.Log("FS950 reading general settings succeeded", Category.Debug, Priority.Medium);
                }
                catch (FS950Exception exception)
                {
                    this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                    ReadGeneralSettingsPayload readGeneralSettingsPayload =
                        new ReadGeneralSettingsPayload
                        {
                            Exception = exception,
                        };

                    completionStatus.Report(readGeneralSettingsPayload);

                    this.Logger.Log("FS950 reading general settings failed", Category.Debug, Priority.Medium);
                    this.ShowError(exception.Message);
                }
                catch (Exception)
                {
                    // Unexpected exceptions are replaced by a localized general read failure. That
                    // failure is reported and shown.
                    FS950Exception fs950Exception =
                        new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_ReadGeneralSettings_Error_GeneralReadGeneralSettingsFailure,
                            "The general settings could not be read from the instrument. If this error continues to occur, please contact Garlavia Technical Support." +
                            "An inner exception caused the general settings read operation to fail.");

                    this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                    ReadGeneralSettingsPayload readGeneralSettingsPayload =
                        new ReadGeneralSettingsPayload
                        {
                            Exception = fs950Exception,
                        };

                    completionStatus.Report(readGeneralSettingsPayload);

                    this.Logger.Log("FS950 reading general settings failed", Category.Debug, Priority.Medium);
                    this.ShowError(fs950Exception.Message);
                }
            };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 read general settings operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Read and set the Mfg Settings Values.
        /// </summary>
        /// <param name="completionStatus"></param>
        public void ReadMfgSettings(ICompletionStatus<ReadMfgSettingsPayload> completionStatus)
        {
            Action command = () =>
            {
                try
                {
                    this.Logger.Log("FS950 reading the Manufacturing Settings", Category.Debug, Priority.Medium);

                    if (!this.ModbusSerial.Connected)
                    {
                        throw new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_ReadMfgSettings_Error_NoConnectionDuringReadManufacturingSettings,
                            "No Connection when trying to Read Manufacturing Settings." +
                            "The instrument was not connected when starting to read the manufacturing settings. The connection may have been lost. Please reconnect and try again.");
                    }

                    // The ManufacturingSettings file is fetched with the same single ReadFile call
                    // used for every file in this class.
                    Stream mfgSettingsStream =
                        this.DownloadFileBytes(FileType.MfgSettings);
                    mfgSettingsStream.Position = 0;

                    Modbus.Garlavia.FS950.MfgSettings.MfgSettings mfgSettings =
                        new Modbus.Garlavia.FS950.MfgSettings.MfgSettings();
                    // The MfgSettings library type parses the rewound stream. It is not cached
                    // here.
                    mfgSettings.LoadFromStream(mfgSettingsStream);
                    
                    ReadMfgSettingsPayload readMfgSettingsPayload =
                        new ReadMfgSettingsPayload
                        {
                            MfgProgramSettings = mfgSettings,
                        };

                    completionStatus.Report(readMfgSettingsPayload);

                    this.Logger.Log("FS950 reading manufacturing settings succeeded", Category.Debug, Priority.Medium);
                }
                catch (FS950Exception exception)
                {
                    this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                    ReadMfgSettingsPayload readMfgSettingsPayload =
                        new ReadMfgSettingsPayload
                        {
                            Exception = exception,
                        };

                    completionStatus.Report(readMfgSettingsPayload);

                    this.Logger.Log("FS950 reading manufacturing settings failed", Category.Debug, Priority.Medium);
                }
                catch (Exception)
                {
                    FS950Exception fs950Exception =
                        new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_ReadManufacturingSettings_Error_GeneralReadManufacturingSettingsFailure,
                            "The manufacturing settings could not be read from the instrument. If this error continues to occur, please contact Garlavia Technical Support." +
                            "An exception caused the reading manufacturing settings operation to fail and is given in the inner exception.");

                    this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                    ReadMfgSettingsPayload readMfgSettingsPayload =
                        new ReadMfgSettingsPayload
                        {
                            Exception = fs950Exception,
                        };

                    completionStatus.Report(readMfgSettingsPayload);

                    this.Logger.Log("FS950 reading manufacturing settings failed", Category.Debug, Priority.Medium);
                }
            };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 read general settings operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Queued two-stage command. It first runs the restore sequence with polling, then runs the
        /// reboot sequence without polling, drops the link and reconnects. A separate ticker task
        /// reports elapsed seconds for each stage once a second, and the outcome is reported to
        /// completionStatus.
        /// </summary>
        public void RestoreFactoryDefaults(ICompletionStatus<FS950ConnectionPayloadBase> completionStatus, Infrastructure.Communications.IProgress<RestoreFactoryDefaultsProgress> progressStatus)
        {
            Action command = () =>
                                 {
                                     try
                                     {
                                         this.Logger.Log("FS950 restoring factory defaults", Category.Debug, Priority.Medium);

                                         if (!this.ModbusSerial.Connected)
                                         {
                                             throw new FS950Exception(
                                                 Resources.FS950_Communications_FS950Connection_RestoreFactoryDefaults_Error_NoConnection,
                                                 "The instrument was not connected when starting to restore factory defaults. The connection may have been lost. Please reconnect and try again.");
                                         }

                                         // Token for the first ticker only. It is cancelled once
                                         // the restore sequence has returned without a Modbus
                                         // error, or just before the error is raised.
                                         CancellationTokenSource restoreFactoryDefaultsCancellationTokenSource =
                                             new CancellationTokenSource();
                                         CancellationToken restoreFactoryDefaultsCancellationToken =
                                             restoreFactoryDefaultsCancellationTokenSource.Token;
                                         // A fire-and-forget ticker on a pool thread. Each pass
                                         // builds a progress record, stops if cancelled, and
                                         // otherwise reports the record and sleeps 1 s.
                                         // ElapsedSeconds truncates, so at 2.7 s it reports 2.
                                         Task.Factory.StartNew(
                                             () =>
                                             {
                                                 // startTime is local to the ticker, so elapsed
                                                 // seconds count from the moment the ticker task
                                                 // actually starts.
                                                 DateTime startTime = DateTime.Now;

                                                 while (true)
                                                 {
                                                     RestoreFactoryDefaultsProgress restoreFactoryDefaultsProgress =
                                                         new RestoreFactoryDefaultsProgress
                                                         {
                                                             ConnectionTaskType = ConnectionTaskType.RestoringFactoryDefaults,
                                                             ElapsedSeconds = (int) (DateTime.Now - startTime).TotalSeconds
                                                         };

                                                     // Cancellation is checked after the record is built
                                                     // but before Report, so nothing is reported once the
                                                     // token is set. The record built in that last pass
                                                     // is discarded.
                                                     if (restoreFactoryDefaultsCancellationToken.IsCancellationRequested)
                                                     {
                                                         break;
                                                     }

                                                     progressStatus.Report(restoreFactoryDefaultsProgress);
                                                     // With a 1 s sleep, cancellation is noticed up to
                                                     // about a second late, and progressStatus.Report is
                                                     // called from this pool thread, not the pump thread.
                                                     Thread.Sleep(1000);
                                                 }
                                             });

                                         this.Logger.Log(
                                             "Program sequence for restoring factory defaults started",
                                             Category.Debug,
                                             Priority.Medium);

                                         ushort restoreFactoryDefaultsSequenceResult;
                                         // Polling mode. The start parameter begins the sequence,
                                         // status parameter 0 polls it, and the loop continues
                                         // while the code is 2. The numbers are passed through
                                         // unchanged.
                                         ModbusErrorCodes result = RunProgramSequence(
                                             0x8001,
                                             44835,
                                             0,
                                             2,
                                             true,
                                             out restoreFactoryDefaultsSequenceResult);

                                         // A Modbus error becomes a plain Exception, which the
                                         // general catch below wraps in the localized
                                         // restore-failure FS950Exception.
                                         if (result != ModbusErrorCodes.NOERROR)
                                         {
                                             this.Logger.Log(
                                                 string.Format(
                                                     "Program sequence for restoring factory defaults returned modbus error: {0}",
                                                     result),
                                                 Category.Debug,
                                                 Priority.Medium);

                                             // Cancelled before throwing, so the restore ticker
                                             // also stops on this error path.
                                             restoreFactoryDefaultsCancellationTokenSource.Cancel();
                                             throw new Exception(
                                                 string.Format(
                                                     "RunProgramSequence for restoring factory defaults returned modbus error: {0}",
                                                     result));
                                         }

                                         this.Logger.Log(
                                             "Program sequence for restoring factory defaults was executed successfully.",
                                             Category.Info,
                                             Priority.None);
                                         // Stops the restore ticker before the reboot ticker
                                         // starts, so only one ticker reports at a time. The final
                                         // restore result code is not compared with any value.
                                         restoreFactoryDefaultsCancellationTokenSource.Cancel();

                                         CancellationTokenSource rebootCancellationTokenSource =
                                             new CancellationTokenSource();
                                         CancellationToken rebootCancellationToken = rebootCancellationTokenSource.Token;
                                         // The second ticker reports RebootingLogger until the
                                         // reconnect wait below finishes, successfully or not.
                                         Task.Factory.StartNew(
                                             () =>
                                             {
                                                 DateTime startTime = DateTime.Now;

                                                 while (true)
                                                 {
                                                     RestoreFactoryDefaultsProgress restoreFactoryDefaultsProgress =
                                                         new RestoreFactoryDefaultsProgress
                                                         {
                                                             ConnectionTaskType = ConnectionTaskType.RebootingLogger,
                                                             ElapsedSeconds = (int)(DateTime.Now - startTime).TotalSeconds
                                                         };

                                                     if (rebootCancellationToken.IsCancellationRequested)
                                                     {
                                                         break;
                                                     }

                                                     progressStatus.Report(restoreFactoryDefaultsProgress);
                                                     Thread.Sleep(1000);
                                                 }
                                             });

                                         this.Logger.Log("Program sequence for rebooting started", Category.Debug, Priority.Medium);

                                         // checkProgramSequenceResult is false, so this is a
                                         // single call with a 1000 sequence timeout and no
                                         // polling. The result code written to
                                         // restoreFactoryDefaultsSequenceResult is not examined.
                                         result = RunProgramSequence(
                                             0x8009,
                                             50132,
                                             0,
                                             0,
                                             false,
                                             out restoreFactoryDefaultsSequenceResult);

                                         switch (result)
                                         {
                                             case ModbusErrorCodes.NOERROR:
                                             // BADRESPLEN is handled exactly like NOERROR, so a
                                             // reply of unexpected length to the reboot command
                                             // still counts as a started reboot.
                                             case ModbusErrorCodes.BADRESPLEN:
                                                 this.Logger.Log(
                                                     "Program sequence for rebooting was executed successfully.",
                                                     Category.Info,
                                                     Priority.None);
                                                 // The port is closed here and again at the start of
                                                 // WaitForRebootToComplete. The second call finds it
                                                 // closed and only clears SiteId and republishes the
                                                 // state.
                                                 this.DisconnectNow();
                                                 this.Logger.Log(
                                                     "Attempting to reconnect after reboot.", Category.Info, Priority.None);
                                                 try
                                                 {
                                                     // Waits 5 s before the first reconnect attempt, then
                                                     // keeps trying once a second for up to 180 s. It
                                                     // throws FS950Exception if it never reconnects, and
                                                     // the outer catch reports that.
                                                     this.WaitForRebootToComplete(5000);
                                                 }
                                                 finally
                                                 {
                                                     // The finally block stops the reboot ticker whether
                                                     // the reconnect succeeds or throws.
                                                     rebootCancellationTokenSource.Cancel();
                                                 }
                                                 this.Logger.Log(
                                                     "Reconnect after reboot successful.", Category.Info, Priority.None);
                                                 // An empty payload, with Exception unset, signals
                                                 // success to the caller.
                                                 FS950ConnectionPayloadBase fs950ConnectionPayloadBase =
                                                     new FS950ConnectionPayloadBase();
                                                 completionStatus.Report(fs950ConnectionPayloadBase);
                                                  this.Logger.Log("FS950 restore factory defaults succeeded", Category.Debug, Priority.Medium);
                                                  break;
                                             default:
                                                 this.Logger.Log(string.Format("Program sequence for restoring factory defaults (reboot) returned modbus error: {0}", result), Category.Debug, Priority.Medium);
                                                 // Stops the reboot ticker before the error is raised
                                                 // and wrapped by the general catch.
                                                 rebootCancellationTokenSource.Cancel();
                                                 throw new Exception(
                                                     string.Format(
                                                         "RunProgramSequence for restoring factory defaults (reboot) returned modbus error: {0}",
                                                         result));
                                         }
                                     }
                                     catch (FS950Exception exception)
                                     {
                                         this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                                         FS950ConnectionPayloadBase fs950ConnectionPayloadBase =
                                             new FS950ConnectionPayloadBase
                                             {
                                                 Exception = exception,
                                             };

                                         completionStatus.Report(fs950ConnectionPayloadBase);
                                         this.ShowError(exception.Message);
                                         this.Logger.Log("FS950 restore factory defaults failed", Category.Debug, Priority.Medium);
                                     }
                                     catch (Exception exception)
                                     {
                                         // Wraps plain exceptions, including the Modbus-error
                                         // exceptions thrown above, in the localized
                                         // restore-failure text, keeping the original as the inner
                                         // exception.
                                         FS950Exception fs950Exception =
                                             new FS950Exception(
                                                 Resources.FS950_Communications_FS950Connection_RestoreFactoryDefaults_Error_GeneralFailure,
                                                 "An exception caused the restore factory defaults to fail and is given in the inner exception.", exception);

                                         this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                                         FS950ConnectionPayloadBase fs950ConnectionPayloadBase =
                                             new FS950ConnectionPayloadBase
                                             {
                                                 Exception = fs950Exception,
                                             };

                                         completionStatus.Report(fs950ConnectionPayloadBase);
                                         this.Logger.Log("FS950 restore factory defaults failed", Category.Debug, Priority.Medium);
                                         this.ShowError(fs950Exception.Message);
                                     }
                                 };

            this.Queue.Enqueue(command);

            this.Logger.Log(
                "FS950 restore factory defaults operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Reboots the logger and reconnects, with the calls RestoreFactoryDefaults ends with: the
        /// logger takes new RS-232 settings at a reboot.
        /// </summary>
        public void RebootLogger(ICompletionStatus<FS950ConnectionPayloadBase> completionStatus)
        {
            Action command = () =>
                                 {
                                     // One payload instance serves both outcomes. Its Exception is
                                     // set only when something threw, and it is reported after the
                                     // try block.
                                     var payload = new FS950ConnectionPayloadBase();
                                     try
                                     {
                                         ushort sequenceResult;
                                         ModbusErrorCodes result = RunProgramSequence(0x8009, 50132, 0, 0, false, out sequenceResult);
                                         // BADRESPLEN is accepted alongside NOERROR, the same rule
                                         // RestoreFactoryDefaults applies to the reboot sequence.
                                         if (result != ModbusErrorCodes.NOERROR && result != ModbusErrorCodes.BADRESPLEN)
                                         {
                                             throw new Exception(string.Format("RunProgramSequence for rebooting returned modbus error: {0}", result));
                                         }

                                         // Closing first means the disconnect and reconnect happen
                                         // in the same order as in RestoreFactoryDefaults.
                                         this.DisconnectNow();
                                         this.WaitForRebootToComplete(5000);
                                     }
                                     catch (Exception exception)
                                     {
                                         // Exceptions here are logged and stored unwrapped, and no
                                         // message box is shown.
                                         this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);
                                         payload.Exception = exception;
                                     }

                                     completionStatus.Report(payload);
                                 };

            this.Queue.Enqueue(command);
        }

        /// <summary>
        /// Queued firmware update. It can back up the settings, uploads the firmware file with
        /// percent progress, waits for the reboot and reconnects, checks the new version against
        /// the file's, and can write the saved settings back. Progress goes to progressStatus at
        /// each stage, and the outcome goes to completionStatus.
        /// </summary>
        public void UpdateFirmware(
            FirmwareFile firmwareFile,
            bool areSettingsToBeRestored,
            ICompletionStatus<FS950ConnectionPayloadBase> completionStatus,
            Infrastructure.Communications.IProgress<UpdateFirmwareProgress> progressStatus)
        {
            Action command = () =>
                             {
                                 try
                                 {
                                     this.Logger.Log("FS950 updating firmware", Category.Debug, Priority.Medium);

                                     // Cleared first, so the reboot ticker below reports false
                                     // until ConnectNow, during the reconnect, finds sensors in
                                     // detection mode and sets it again.
                                     IsDetectingHardwareInProgress = false;

                                     if (!this.ModbusSerial.Connected)
                                     {
                                         throw new FS950Exception(
                                             Resources.FS950_Communications_FS950Connection_UpdateFirmware_Error_NoConnection,
                                             "The instrument was not connected when starting to update firmware. The connection may have been lost. Please reconnect and try again.");
                                     }

                                     UpdateFirmwareProgress updateFirmwareProgress;
                                     // These stay null when settings are not to be restored. They
                                     // are used only under the same flag further down.
                                     Stream oldProgramSettingsStream = null;
                                     Stream oldGeneralSettingsStream = null;
                                     Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings oldProgramSettings = null;
                                     Modbus.Garlavia.FS950.GeneralSettings.GeneralSettings oldGeneralSettings = null;

                                     // When settings are to be restored, both files are read and
                                     // parsed now, before the firmware is written. After the
                                     // reboot they are saved again in the versions the new
                                     // descriptor reports.
                                     if (areSettingsToBeRestored)
                                     {
                                         this.Logger.Log("FS950 settings being downloaded", Category.Debug, Priority.Medium);

                                         updateFirmwareProgress = new UpdateFirmwareProgress
                                                                  {
                                                                      ConnectionTaskType =
                                                                          ConnectionTaskType.ReadingLoggerProgramSettings,
                                                                  };

                                         progressStatus.Report(updateFirmwareProgress);

                                         // Program settings are downloaded and parsed first, then
                                         // general settings. Neither download attaches a progress
                                         // handler, so no percentages are reported for these
                                         // reads.
                                         oldProgramSettingsStream = this.DownloadFileBytes(FileType.ProgramSettings);
                                         oldProgramSettingsStream.Position = 0;
                                         oldProgramSettings = new Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings();
                                         oldProgramSettings.LoadFromStream(oldProgramSettingsStream);

                                         oldGeneralSettingsStream = this.DownloadFileBytes(FileType.GeneralSettings);
                                         oldGeneralSettingsStream.Position = 0;
                                         oldGeneralSettings = new Modbus.Garlavia.FS950.GeneralSettings.GeneralSettings();
                                         oldGeneralSettings.LoadFromStream(oldGeneralSettingsStream);

                                         this.Logger.Log("FS950 settings being downloaded succeeded", Category.Debug, Priority.Medium);
                                     }

                                     // Maps the library's transfer callback to a percentage. For
                                     // example, 2040 of 8160 bytes gives 25.0. A total of 0 gives
                                     // 0 instead of dividing by zero.
                                     Action<object, FileTransferState, ulong, ulong> transferFirmwareProgress =
                                         (sender, transferState, bytesWritten, totalBytes) =>
                                             {
                                                 UpdateFirmwareProgress progress =
                                                     new UpdateFirmwareProgress
                                                     {
                                                         ConnectionTaskType =
                                                             ConnectionTaskType.WritingFirmwareToLogger,
                                                         PercentComplete =
                                                             (totalBytes > 0)
                                                                 ? (float)bytesWritten * 100 /
                                                                   (float)totalBytes
                                                                 : 0
                                                     };
                                                 progressStatus.Report(progress);
                                             };

                                     this.Logger.Log("FS950 firmware being uploaded", Category.Debug, Priority.Medium);
                                     // Sends the firmware from its file path. The callback is
                                     // subscribed only for this transfer and removed in
                                     // UploadFileBytesToInstrument's finally block.
                                     this.UploadFileBytesToInstrument(
                                         FileType.InstrumentFirmware,
                                         firmwareFile.FileName,
                                         transferFirmwareProgress);
                                     this.Logger.Log("FS950 firmware being uploaded succeeded", Category.Debug,
                                                Priority.Medium);

                                     // Start reboot timer
                                     CancellationTokenSource elapsedTimeCancellationTokenSource =
                                         new CancellationTokenSource();
                                     // Token for the reboot ticker. It is cancelled right after
                                     // WaitForRebootToComplete returns.
                                     CancellationToken elapsedTimeCancellationToken =
                                         elapsedTimeCancellationTokenSource.Token;
                                     // A ticker reporting RebootingLogger once a second. Unlike
                                     // the restore tickers, it also stops on its own once
                                     // elapsedSeconds reaches WaitAfterRebootTimeMaximum, which is
                                     // 300. Each report carries the current detection flag.
                                     Task.Factory.StartNew(
                                         () =>
                                             {
                                                 DateTime startTime = DateTime.Now;
                                                 int elapsedSeconds;

                                                 do
                                                     {
                                                         // elapsedSeconds, taken at the top of each pass,
                                                         // drives the loop condition. The record below
                                                         // recomputes the same quantity for its own field.
                                                         elapsedSeconds = (int)(DateTime.Now - startTime).TotalSeconds;

                                                         UpdateFirmwareProgress elapsedTimeProgress =
                                                             new UpdateFirmwareProgress
                                                                 {
                                                                     ConnectionTaskType =
                                                                         ConnectionTaskType.RebootingLogger,
                                                                     ElapsedSeconds =
                                                                         (int)
                                                                         (DateTime.Now - startTime).TotalSeconds,
                                                                     IsDetectingHardware = IsDetectingHardwareInProgress
                                                                 };

                                                         if (elapsedTimeCancellationToken.IsCancellationRequested)
                                                             {
                                                                 break;
                                                             }

                                                         progressStatus.Report(elapsedTimeProgress);
                                                         Thread.Sleep(1000);
                                                     }
                                                 while (elapsedSeconds < WaitAfterRebootTimeMaximum);
                                             });

                                     // Sleeps 120000 ms before the first reconnect attempt, then
                                     // retries for up to 180 s. Together that makes the 300 s the
                                     // ticker is limited to.
                                     this.WaitForRebootToComplete(120000);
                                     elapsedTimeCancellationTokenSource.Cancel();

                                     this.Logger.Log("FS950 firmware being validated", Category.Debug, Priority.Medium);

                                     updateFirmwareProgress = new UpdateFirmwareProgress
                                                              {
                                                                  ConnectionTaskType =
                                                                      ConnectionTaskType.ValidatingLoggerFirmware
                                                              };

                                     progressStatus.Report(updateFirmwareProgress);

                                     // Read after the reconnect, so the descriptor reflects the
                                     // firmware now running.
                                     Stream instrumentDescriptorStream =
                                         this.DownloadInstrumentDescriptorFromInstrument();
                                     instrumentDescriptorStream.Position = 0;

                                     Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor instrumentDescriptor =
                                         new Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor();
                                     instrumentDescriptor.LoadFromStream(instrumentDescriptorStream);

                                     // Versions are compared with a tolerance of 0.009, so values
                                     // that print alike with two decimals pass. For example, 2.05
                                     // against 2.05 passes, while 2.04 against 2.05 differs by
                                     // 0.01 and throws.
                                     if (Math.Abs(
                                             instrumentDescriptor.ApplicationFirmwareVersion - firmwareFile.Version)
                                         > 0.009)
                                     {
                                         throw new FS950Exception(Resources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialog_Exception_FirmwareUpdateFailed,
                                                                  string.Format(
                                                                      "Target version: {0:F2}, Logger version: {1:F2}",
                                                                      firmwareFile.Version,
                                                                      instrumentDescriptor.ApplicationFirmwareVersion));
                                     }

                                     // The confirmed version goes out in its own progress record,
                                     // separate from the ValidatingLoggerFirmware stage above.
                                     updateFirmwareProgress = new UpdateFirmwareProgress
                                                              {
                                                                  ConnectionTaskType =
                                                                      ConnectionTaskType.InstrumentDescriptorRead,
                                                                  FirmwareVersion =
                                                                      instrumentDescriptor.ApplicationFirmwareVersion
                                                              };

                                     progressStatus.Report(updateFirmwareProgress);

                                     this.Logger.Log("FS950 firmware validated", Category.Debug, Priority.Medium);

                                     // The restore step runs only if the settings were backed up
                                     // at the start, so oldGeneralSettings and oldProgramSettings
                                     // are non-null here.
                                     if (areSettingsToBeRestored)
                                     {
                                         this.Logger.Log("FS950 settings being restored", Category.Debug, Priority.Medium);

                                         updateFirmwareProgress = new UpdateFirmwareProgress
                                                                  {
                                                                      ConnectionTaskType =
                                                                          ConnectionTaskType.WritingLoggerProgramSettings,
                                                                  };

                                         progressStatus.Report(updateFirmwareProgress);

                                         this.Logger.Log(
                                             string.Format(
                                                 "Writing General Settings version: {0}",
                                                 instrumentDescriptor.GeneralSettingsVersion),
                                             Category.Debug,
                                             Priority.Medium);

                                         // General settings are written before program settings.
                                         // Each is saved again in the version number read from the
                                         // new descriptor.
                                         MemoryStream newGeneralSettingsStream = new MemoryStream
                                         {
                                             Position = 0
                                         };

                                         // SaveToStream is given the target version from the new
                                         // descriptor. The old values are written in the layout
                                         // for that version, and any conversion between layouts is
                                         // done by the settings classes.
                                         oldGeneralSettings.SaveToStream(
                                             newGeneralSettingsStream, instrumentDescriptor.GeneralSettingsVersion);
                                         // Rewound before the upload, as every stream upload in
                                         // this class is.
                                         newGeneralSettingsStream.Seek(0, SeekOrigin.Begin);

                                         this.UploadFileBytesToInstrument(
                                             FileType.GeneralSettings, newGeneralSettingsStream, null);

                                         this.Logger.Log(
                                             string.Format(
                                                 "Writing Program Settings version: {0}",
                                                 instrumentDescriptor.ProgramTemplateVersion),
                                             Category.Debug,
                                             Priority.Medium);
                                         MemoryStream newProgramSettingsStream = new MemoryStream
                                         {
                                             Position = 0
                                         };
                                         // Program settings are saved in the
                                         // ProgramTemplateVersion the new descriptor reports, then
                                         // rewound and uploaded like the general settings.
                                         oldProgramSettings.SaveToStream(
                                             newProgramSettingsStream,
                                             instrumentDescriptor.ProgramTemplateVersion);
                                         newProgramSettingsStream.Seek(
                                             0, SeekOrigin.Begin);
                                         this.UploadFileBytesToInstrument(
                                             FileType.ProgramSettings, newProgramSettingsStream, null);

                                         // Removes NUL padding, so "A12" followed by two NUL
                                         // characters becomes "A12". This call only posts a change
                                         // to the local SiteId property and writes nothing to the
                                         // instrument.
                                         this.UpdateSiteId(
                                             oldGeneralSettings.SiteId.Replace("\0", string.Empty));
                                         this.Logger.Log("FS950 settings being restored succeeded", Category.Debug, Priority.Medium);
                                     }

                                     FS950ConnectionPayloadBase fs950ConnectionPayloadBase =
                                         new FS950ConnectionPayloadBase();
                                     // Success is reported only after validation and, if
                                     // requested, the settings restore.
                                     completionStatus.Report(fs950ConnectionPayloadBase);
                                     this.Logger.Log("FS950 firmware update succeeded", Category.Debug, Priority.Medium);
                                 }
                                 catch (FS950Exception exception)
                                 {
                                     this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                                     FS950ConnectionPayloadBase fs950ConnectionPayloadBase =
                                         new FS950ConnectionPayloadBase { Exception = exception };
                                     completionStatus.Report(fs950ConnectionPayloadBase);

                                     this.Logger.Log("FS950 firmware update failed", Category.Debug, Priority.Medium);
                                     this.ShowError(exception.Message);
                                 }
                                 catch (Exception exception)
                                 {
                                     // Unexpected exceptions are wrapped with the localized
                                     // firmware-failure text and shown to the user.
                                     FS950Exception fs950Exception =
                                         new FS950Exception(
                                             Resources.FS950_Communications_FS950Connection_UpdateFirmware_Error_GeneralUpdateFirmwareFailure,
                                             "An exception caused the firmware update to fail and is given in the inner exception.",
                                             exception);

                                     this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                                     FS950ConnectionPayloadBase fs950ConnectionPayloadBase =
                                         new FS950ConnectionPayloadBase { Exception = fs950Exception };
                                     completionStatus.Report(fs950ConnectionPayloadBase);
                                     this.Logger.Log("FS950 firmware update failed", Category.Debug, Priority.Medium);
                                     this.ShowError(fs950Exception.Message);
                                 }
                             };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 update firmware operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Queued snapshot of the instrument. It reads the descriptor, the program settings, the
        /// real-time channel values and the clock, converts the clock to the instrument's time
        /// zone, and reports all of it in one CurrentStatusPayload.
        /// </summary>
        public void ReadCurrentStatus(ICompletionStatus<CurrentStatusPayload> completionStatus)
        {
            Action command = () =>
                                 {
                                     // functionResult names the step in progress, so the failure
                                     // log says which of the descriptor, program-settings or
                                     // real-time reads was running.
                                     string functionResult = string.Empty;

                                     try
                                     {
                                         this.Logger.Log("FS950 reading the current status", Category.Debug, Priority.Medium);

                                         if (!this.ModbusSerial.Connected)
                                         {
                                             return;
                                         }

                                         functionResult = Resources.Communications_FS950Connection_ReadingInstrumentDescriptor;
                                         Stream instrumentDescriptorStream =
                                             this.DownloadInstrumentDescriptorFromInstrument();
                                         instrumentDescriptorStream.Position = 0;

                                         Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor
                                             instrumentDescriptor =
                                                 new Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor();
                                         instrumentDescriptor.LoadFromStream(instrumentDescriptorStream);
                                         // Wraps the library descriptor in the application type,
                                         // which also carries the two security bytes set below.
                                         InstrumentDescriptor fs950InstrumentDescriptor =
                                             new InstrumentDescriptor(instrumentDescriptor);

                                         functionResult = Resources.Communications_FS950Connection_ReadingProgramSettings;
                                         Stream programSettingsStream =
                                             this.ReadProgramTemplateFromInstrument();
                                         Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings programSettings =
                                             new Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings();
                                         // Rewound after construction but before loading. The
                                         // order of these two lines could be swapped.
                                         programSettingsStream.Position = 0;
                                         programSettings.LoadFromStream(programSettingsStream);

                                         functionResult = Resources.Communications_FS950Connection_ReadingRealtimeData;
                                         // Sized by FS950_RegisterInfo.RealtimeChannelDataCount,
                                         // one float per channel. It is passed by ref because the
                                         // read helper fills it in place.
                                         float[] realTimeData =
                                             new float[(int)FS950_RegisterInfo.RealtimeChannelDataCount];
                                         this.ReadRealTimeChannelData(
                                             ref realTimeData);

                                         // The clock value is treated as UTC and shifted into the
                                         // instrument's own zone. That zone is found by mapping
                                         // the descriptor's TimeZoneId to a system zone id. An
                                         // unknown id makes FindSystemTimeZoneById throw, and the
                                         // general catch wraps that error.
                                         DateTime utcNow = this.ReadTime();
                                         var timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(
                                             TimeZone.GetTimeZoneStandardTime((int)instrumentDescriptor.TimeZoneId));
                                         utcNow = TimeZoneInfo.ConvertTimeFromUtc(utcNow, timeZoneInfo);

                                         // Splits the 16-bit security flag into two bytes. For
                                         // example, 0x1234 gives UpperByte 0x12 and LowerByte
                                         // 0x34.
                                         fs950InstrumentDescriptor.UpperByte =
                                             (byte)(instrumentDescriptor.SecurityFlag >> 8);
                                         fs950InstrumentDescriptor.LowerByte =
                                             (byte)(instrumentDescriptor.SecurityFlag & 0x00ff);

                                         // The payload gets the wrapped descriptor, the parsed
                                         // program settings, the raw channel floats and the
                                         // converted local time.
                                         CurrentStatusPayload currentStatusPayload =
                                             new CurrentStatusPayload(
                                             fs950InstrumentDescriptor, programSettings, realTimeData, utcNow);

                                         completionStatus.Report(currentStatusPayload);

                                         this.Logger.Log("FS950 reading current status succeeded", Category.Debug, Priority.Medium);
                                     }
                                     catch (FS950Exception exception)
                                     {
                                         this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                                         // The failure payload is built with the exception-only
                                         // constructor and carries none of the partial data read
                                         // so far.
                                         CurrentStatusPayload clearDataPayload = new CurrentStatusPayload(exception);

                                         completionStatus.Report(clearDataPayload);

                                         this.Logger.Log("FS950 - Read Current Status: " + functionResult + " failed.", Category.Debug, Priority.Medium);
                                         this.ShowError(exception.Message);
                                     }
                                     catch (Exception exception)
                                     {
                                         // Reuses the descriptor-read failure text for any
                                         // unexpected error, including a failed time-zone lookup
                                         // or a real-time read error.
                                         FS950Exception fs950Exception =
                                             new FS950Exception(
                                                 Resources.FS950_Communications_FS950Connection_ReadInstrumentDescriptor_Error_GeneralReadInstrumentDescriptorFailure,
                                                 "An exception caused the read current status operation to fail and is given in the inner exception.",
                                                 exception);

                                         this.Logger.Log(
                                             fs950Exception.ToString(), Category.Exception, Priority.High);

                                         CurrentStatusPayload clearDataPayload = new CurrentStatusPayload(fs950Exception);

                                         completionStatus.Report(clearDataPayload);

                                         this.Logger.Log("Exception - Read Current Status: " + functionResult + " failed.", Category.Debug, Priority.Medium);
                                         this.ShowError(fs950Exception.Message);
                                     }
                                 };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 read current status operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Queued diagnostic read for one port. It can first check the sensor type, then reads the
        /// program settings, runs a polled program sequence that prepares the port's diagnostic
        /// file, downloads that file and parses one record from it. The record, the port and the
        /// settings are reported together.
        /// </summary>
        public void GetSensorData(byte portNumber, bool checkSensorType, SensorType sensorType,
                                  bool applyCalibrations,
                                  CompletionStatus<ReadSensorDiagnosticPayload> completionStatus)
        {
            Action command = () =>
                                 {
                                     try
                                     {
                                         this.Logger.Log("FS950 reading a Sensor Diagnostic. (GetSensorData)", Category.Debug,
                                                    Priority.Medium);

                                         if (!this.ModbusSerial.Connected)
                                         {
                                             throw new FS950Exception(
                                                 Resources.FS950_Communications_FS950Connection_GetSensorData_Error_NoConnectionDuringGetSensorData,
                                                 "No Connection when trying to Get Sensor Data." +
                                                 "The instrument was not connected when requesting a diagnostic record. The connection may have been lost. Please reconnect and try again.");
                                         }

                                         // Optional guard. It reads the descriptor and stops if
                                         // the sensor type on portNumber differs from sensorType,
                                         // naming both types in the message. The FS950Exception it
                                         // throws has an empty second text.
                                         if (checkSensorType)
                                         {
                                             Stream instrumentDescriptorStream = this.DownloadInstrumentDescriptorFromInstrument();
                                             instrumentDescriptorStream.Position = 0;

                                             Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor
                                                 instrumentDescriptor =
                                                     new Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor();
                                             instrumentDescriptor.LoadFromStream(instrumentDescriptorStream);
                                             InstrumentDescriptor fs950InstrumentDescriptor =
                                                 new InstrumentDescriptor(instrumentDescriptor);

                                             SensorType portSensorType =
                                                 fs950InstrumentDescriptor.GetSensorType(portNumber);

                                             if (portSensorType != sensorType)
                                             {
                                                 throw new FS950Exception(
                                                     string.Format(
                                                         "Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                                                         FS950SensorTypes.GetName(sensorType), portNumber,
                                                         FS950SensorTypes.GetName(portSensorType)), string.Empty);
                                             }
                                         }

                                         // Program settings are read on every call and returned in
                                         // the payload next to the diagnostic record.
                                         Stream programSettingsStream = this.ReadProgramTemplateFromInstrument();
                                         programSettingsStream.Position = 0;

                                         Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings programSettings =
                                             new Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings();
                                         programSettings.LoadFromStream(programSettingsStream);

                                         ushort dataOption;
                                         FileType fileType;

                                         // Ports 1 to 4 choose both the data set, processed when
                                         // applyCalibrations is true and raw otherwise, and the
                                         // matching diagnostic file. For example, port 3 with
                                         // calibrations gives ProcessedSensorData3 and
                                         // Port3DiagnosticData. Any other port throws
                                         // ArgumentOutOfRangeException, reported through the
                                         // general catch.
                                         switch (portNumber)
                                         {
                                             case 1:
                                                 dataOption =
                                                     applyCalibrations
                                                         ? (ushort)FileLogDataSet.ProcessedSensorData1
                                                         : (ushort)FileLogDataSet.RawSensorData1;
                                                 fileType = FileType.Port1DiagnosticData;
                                                 break;
                                             case 2:
                                                 dataOption =
                                                      applyCalibrations
                                                          ? (ushort)FileLogDataSet.ProcessedSensorData2
                                                          : (ushort)FileLogDataSet.RawSensorData2;
                                                 fileType = FileType.Port2DiagnosticData;
                                                 break;
                                             case 3:
                                                 dataOption =
                                                      applyCalibrations
                                                          ? (ushort)FileLogDataSet.ProcessedSensorData3
                                                          : (ushort)FileLogDataSet.RawSensorData3;
                                                 fileType = FileType.Port3DiagnosticData;
                                                 break;
                                             case 4:
                                                 dataOption =
                                                      applyCalibrations
                                                          ? (ushort)FileLogDataSet.ProcessedSensorData4
                                                          : (ushort)FileLogDataSet.RawSensorData4;
                                                 fileType = FileType.Port4DiagnosticData;
                                                 break;
                                             default:
                                                 throw new ArgumentOutOfRangeException("portNumber");
                                         }

                                         // 0x800A is used unless the expected sensor type is the
                                         // controller type tested below, which takes 0x8019.
                                         // GetBubblerUncallibratedLevelData always uses 0x8019.
                                         ushort programSequenceCode = 0x800A;

                                         if (sensorType == SensorType.FL900Controller)
                                         {
                                             programSequenceCode = 0x8019;
                                         }

                                         ushort receivedProgramSequenceResultCode;
                                         // Starts with dataOption as the start parameter, then
                                         // polls with parameter 0 while the code is 2.
                                         ModbusErrorCodes result = RunProgramSequence(
                                             programSequenceCode, dataOption, 0, 2, true, out receivedProgramSequenceResultCode);

                                         if (result != ModbusErrorCodes.NOERROR)
                                         {
                                             this.Logger.Log(
                                                 string.Format(
                                                     "GetSensorData - Program sequence returned modbus error: {0}",
                                                     result), Category.Debug, Priority.Medium);
                                             throw new FS950Exception(
                                                 Resources.FS950_Communications_FS950Connection_ClearData_Error_CommunicationError,
                                                 string.Format(
                                                     "RunProgramSequence returned modbus error: {0}", result));
                                         }

                                         // Only a final code of 1 counts as success. Polling has
                                         // already stopped on any code other than 2.
                                         if (receivedProgramSequenceResultCode != 1)
                                             {
                                             throw new FS950Exception(Resources.FS950_Communications_FS950Connection_GetSensorDataFailed,
                                                                      string.Format(
                                                                          "RunProgramSequence returned error: {0}",
                                                                          receivedProgramSequenceResultCode));
                                         }

                                         // The file is downloaded only after the sequence has
                                         // succeeded. FileLog.GetFileBody parses the rewound
                                         // stream into one record.
                                         Stream fileLogStream = this.DownloadFileBytes(fileType);
                                         fileLogStream.Position = 0;
                                         IFileLogRecord diagRecord = FileLog.GetFileBody(fileLogStream);

                                         ReadSensorDiagnosticPayload readDiagnosticPayload =
                                             new ReadSensorDiagnosticPayload
                                             {
                                                 DiagRecord = diagRecord,
                                                 PortNumber = portNumber,
                                                 ProgramSettings = programSettings
                                             };

                                         completionStatus.Report(readDiagnosticPayload);

                                         this.Logger.Log("FS950 reading sensor diag record succeeded",Category.Debug, Priority.Medium);
                                     }
                                     catch (FS950Exception exception)
                                     {
                                         this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                                         // Failure payloads still carry the port number, so the
                                         // caller can tell which port failed.
                                         ReadSensorDiagnosticPayload readDiagnosticPayload =
                                             new ReadSensorDiagnosticPayload { Exception = exception };
                                         readDiagnosticPayload.PortNumber = portNumber;
                                         completionStatus.Report(
                                             readDiagnosticPayload);
                                         this.Logger.Log(
                                             "FS950 reading sensor diag record failed", Category.Debug, Priority.Medium);
                                         this.ShowError(exception.Message);
                                     }
                                     catch (Exception)
                                     {
                                         // Unexpected errors, including an out-of-range port, are
                                         // wrapped with a localized general failure and shown.
                                         FS950Exception fs950Exception =
                                             new FS950Exception(
                                                 Resources.FS950_Communications_FS950Connection_ReadManufacturingSettings_Error_GeneralReadManufacturingSettingsFailure,
                                                 "The sensor diagnostic data could not be read from the instrument. If this error continues to occur, please contact Garlavia Technical Support." +
                                                 "An exception caused the reading manufacturing settings operation to fail and is given in the inner exception.");

                                         this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                                         ReadSensorDiagnosticPayload readDiagnosticPayload =
                                             new ReadSensorDiagnosticPayload { Exception = fs950Exception };
                                         readDiagnosticPayload.PortNumber = portNumber;
                                         completionStatus.Report(
                                             readDiagnosticPayload);
                                         this.Logger.Log(
                                             "FS950 reading manufacturing settings failed", Category.Debug, Priority.Medium);
                                         this.ShowError(fs950Exception.Message);
                                     }
                                 };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 GetSensorData operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Queued command that checks the link is open and then reports an empty
        /// FS950ConnectionPayloadBase. durationMinutes is used in the log and error texts.
        /// </summary>
        public void StartSensorDiagnostics(Int16 durationMinutes,
                                           CompletionStatus<FS950ConnectionPayloadBase> completionStatus)
        {
            Action command = () =>
            {
                try
                {
                    this.Logger.Log(string.Format("FS950 start sensor diags starting: duration '{0}' mins.", durationMinutes), Category.Debug,
                                   Priority.Medium);

                    // The localized message used here is the clear-data no-connection text, shared
                    // with the clear-data command.
                    if (!this.ModbusSerial.Connected)
                    {
                        this.Logger.Log("Serial port open failed.", Category.Debug, Priority.Medium);
                        throw new FS950Exception(
                            Resources.
                                FS950_Communications_FS950Connection_ClearData_Error_NoConnection,
                            "No Connection - start sensor diagnostics." +
                            "The instrument was not connected when trying to start sensor diagnostics. The connection may have been lost. Please reconnect and try again.");
                    }


                    FS950ConnectionPayloadBase payload = new FS950ConnectionPayloadBase();

                    completionStatus.Report(payload);

                    this.Logger.Log(string.Format("FS950 Start Sensor diagnostics succeeded: duration '{0}' mins.", durationMinutes), Category.Debug,
                                    Priority.Medium);
                }
                catch (FS950Exception exception)
                {
                    this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                    FS950ConnectionPayloadBase payload = new FS950ConnectionPayloadBase
                    {
                        Exception = exception,                        
                    };

                    completionStatus.Report(payload);

                    this.Logger.Log(string.Format("FS950 Start Sensor diagnostics failed: duration '{0}' mins.", durationMinutes), Category.Debug,
                                    Priority.Medium);
                    this.ShowError(exception.Message);
                }
                catch (Exception exception)
                {
                    // Unexpected errors are wrapped with the clear-data general-failure resource,
                    // and the duration is placed in the log text.
                    FS950Exception fs950Exception =
                        new FS950Exception(Resources.FS950_Communications_FS950Connection_ClearData_Error_GeneralFailure,
                                           string.Format(
                                               "An exception caused the start sensor diagnostics: duration ({0}) mins. operation to fail.", durationMinutes),
                                           exception);
                    this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                    FS950ConnectionPayloadBase payload = new FS950ConnectionPayloadBase
                    {
                        Exception = fs950Exception,                        
                    };

                    completionStatus.Report(payload);

                    this.Logger.Log(string.Format("FS950 Start Sensor diagnostics failed: duration '{0}' mins.", durationMinutes), Category.Debug,
                                    Priority.Medium);
                    this.ShowError(fs950Exception.Message);
                }
            };

            this.Queue.Enqueue(command);

            this.Logger.Log(string.Format("FS950 Start Sensor diagnostics added to queue."),
                            Category.Debug, Priority.Low);
        }
        #endregion

        /// <summary>
        /// Queued write of dt to the instrument clock, with success or failure reported to
        /// completionStatus.
        /// </summary>
        public void SendTimeToInstrument(DateTime dt,
                                         CompletionStatus<FS950ConnectionPayloadBase> completionStatus)
        {
            Action command = () =>
            {
                try
                {
                    this.Logger.Log("FS950 Send Time to Instrument (FL1500)", Category.Debug, Priority.Medium);

                    if (!this.ModbusSerial.Connected)
                    {
                        throw new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_ReadGeneralSettings_Error_NoConnectionDuringUpdateTimeOfInstrument,
                            "No Connection when trying to update time of the instrument." +
                            "The instrument was not connected when starting to write the time. The connection may have been lost. Please reconnect and try again.");
                    }


                    // Writes dt to the ControllerTime registers at address 0, the same value as
                    // DeviceAddress. dt is passed through unchanged, with no time-zone conversion
                    // here.
                    ModbusErrorCodes result = this.ModbusSerial.FS950Modbus.WriteTime((ushort)0, Registers.ControllerTime, false, dt);

                    // A non-zero Modbus result becomes an FS950Exception that carries the
                    // download-failure resource and the Modbus code in its detail text.
                    if (result != ModbusErrorCodes.NOERROR)
                    {
                        throw new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_DownloadData_Error_GeneralDownloadFailure, "Failed to write time to the logger." +
                            string.Format(
                            "Could not write the time. Modbus error: '{0}'", result));
                    }

                    FS950ConnectionPayloadBase payload = new FS950ConnectionPayloadBase();

                    completionStatus.Report(payload);

                    this.Logger.Log("FS950 writing instrument time succeeded", Category.Debug,
                                    Priority.Medium);
                }
                catch (FS950Exception exception)
                {
                    this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                    FS950ConnectionPayloadBase payload = new FS950ConnectionPayloadBase
                    {
                        Exception = exception,
                    };

                    completionStatus.Report(payload);

                    this.Logger.Log("FS950 writing time to instrument failed", Category.Debug,
                                    Priority.Medium);
                    this.ShowError(exception.Message);
                }
                catch (Exception exception)
                {
                    FS950Exception fs950Exception =
                        new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_WriteTime_Error,
                            "The time could not be written to the instrument. If this error continues to occur, please contact Garlavia Technical Support." +
                            "An exception caused the write time operation to fail and is given in the inner exception.", exception);
                    this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                    FS950ConnectionPayloadBase payload = new FS950ConnectionPayloadBase
                    {
                        Exception = fs950Exception,
                    };

                    completionStatus.Report(payload);

                    this.Logger.Log("FS950 writing time to instrument failed", Category.Debug,
                                    Priority.Medium);
                    this.ShowError(fs950Exception.Message);
                }
            };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 writing time to instrument operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Queued write of a full configuration. It overwrites parts of programmingData with cached
        /// and derived values, uploads the general settings, then the program settings, reports
        /// success, and updates the local SiteId if it changed.
        /// </summary>
        public void WriteProgramSettingsToInstrument(IProgrammingData programmingData,
                                         CompletionStatus<FS950ConnectionPayloadBase> completionStatus)
        {
            Action command = () =>
            {
                try
                {
                    this.Logger.Log("FS950 WriteProgramSettingsToInstrument (FL1500)", Category.Debug, Priority.Medium);

                    if (!this.ModbusSerial.Connected)
                    {
                        throw new FS950Exception(
                            Resources.
                                FS950_Communications_FS950Connection_ReadGeneralSettings_Error_NoConnectionDuringWriteSettingsToInstrument,
                            "No Connection when trying to write settings to the instrument." +
                            "The instrument was not connected when starting to write the program settings. The connection may have been lost. Please reconnect and try again.");
                    }

                    // Filled only after every change to GeneralSettings below has been made.
                    MemoryStream generalSettingsStream = new MemoryStream();

                    // Validate slide show register values 
                    programmingData.GeneralSettings.SlideShowEnable = _slideShowEnable;
                    // These overwrite whatever the caller placed in programmingData with the
                    // values cached by the last ReadGeneralSettings, or with the initial field
                    // values if no read has succeeded.
                    programmingData.GeneralSettings.SlideShowDisplayLoggedChannels = _slideShowDisplayLoggedChannels;
                    programmingData.GeneralSettings.SlideShowDisplayAlarms = _slideShowDisplayAlarms;
                    programmingData.GeneralSettings.SlideShowDisplayTotalizers = _slideShowDisplayTotalizers;
                    programmingData.GeneralSettings.SlideShowSlideDuration = _slideShowSlideDuration;
                    // Update other general settings values
                    programmingData.GeneralSettings.TimeFormat = _timeFormat;
                    // The cached password replaces any value in programmingData, so this write
                    // keeps the password last read from the instrument.
                    programmingData.GeneralSettings.UserPasswordforUiSecurity = _userPasswordforUiSecurity;
                    programmingData.GeneralSettings.BacklightIntensityLevel = _backlightIntensityLevel;
                    programmingData.GeneralSettings.LanguageId = _languageId;

                    // A port's totalizer is forced off in TotalizerSettingsInfo whenever the port
                    // itself is not enabled. An enabled port keeps whatever totalizer flag it
                    // already had.
                    if (!programmingData.TotalizerSettings.IsPort1Enabled)
                    {
                        programmingData.TotalizerSettings.TotalizerSettingsInfo.IsPort1Enable = false;
                    }
                    if (!programmingData.TotalizerSettings.IsPort2Enabled)
                    {
                        programmingData.TotalizerSettings.TotalizerSettingsInfo.IsPort2Enable = false;
                    }
                    if (!programmingData.TotalizerSettings.IsPort3Enabled)
                    {
                        programmingData.TotalizerSettings.TotalizerSettingsInfo.IsPort3Enable = false;
                    }
                    if (!programmingData.TotalizerSettings.IsPort4Enabled)
                    {
                        programmingData.TotalizerSettings.TotalizerSettingsInfo.IsPort4Enable = false;
                    }
                    

                    //Set System Alarm Array Values from Settings.

                    if (programmingData.ActiveSystemAlarms != null && programmingData.ActiveSystemAlarms.Count > 0)
                    {
                        // Active alarms fill slots from index 0 in list order, and every later
                        // slot up to 31 is reset. With 3 active alarms, slots 0 to 2 are copied
                        // and slots 3 to 31 become NotConfigured. An empty or null list clears all
                        // 32.
                        int count = 0;
                        //Update active system alarm values
                        foreach (var systemAlarm in programmingData.ActiveSystemAlarms)
                        {
                            // Only AlarmAction and AlarmSource are copied into each slot. Other
                            // fields of the slot keep their existing values.
                            programmingData.ProgramSettings.SystemAlarms[count].AlarmAction = systemAlarm.AlarmAction;
                            programmingData.ProgramSettings.SystemAlarms[count].AlarmSource = systemAlarm.AlarmSource;
                            count = count + 1;
                        }
                        //Set other system alarms
                        for (int i = programmingData.ActiveSystemAlarms.Count; i < 32; i++)
                        {
                            programmingData.ProgramSettings.SystemAlarms[i].AlarmAction =
                                AlarmActionType.NotConfigured;
                            programmingData.ProgramSettings.SystemAlarms[i].AlarmSource =
                                SystemAlarmSourceType.NotConfigured;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 32; i++)
                        {
                            programmingData.ProgramSettings.SystemAlarms[i].AlarmAction =
                                AlarmActionType.NotConfigured;
                            programmingData.ProgramSettings.SystemAlarms[i].AlarmSource =
                                SystemAlarmSourceType.NotConfigured;
                        }
                    }

                    // General settings are uploaded before program settings. If this upload
                    // throws, the program settings are not sent.
                    programmingData.GeneralSettings.SaveToStream(generalSettingsStream);
                    generalSettingsStream.Seek(0, SeekOrigin.Begin);

                    this.UploadFileBytesToInstrument(FileType.GeneralSettings, generalSettingsStream, null);

                    MemoryStream programSettingsStream = new MemoryStream();
                    programmingData.ToXml();
                    // Adjusts the per-port display end times in programmingData.ProgramSettings
                    // before it is saved, so those changes are part of the uploaded bytes.
                    WriteLogDiagnosticsToInstrument(programmingData);
                    programmingData.ProgramSettings.SaveToStream(programSettingsStream);
                    programSettingsStream.Seek(0, SeekOrigin.Begin);

                    this.UploadFileBytesToInstrument(FileType.ProgramSettings, programSettingsStream, null);
                    FS950ConnectionPayloadBase payload = new FS950ConnectionPayloadBase();

                    // Completion is reported before the site id comparison. UpdateSiteId only
                    // posts a change to the local SiteId property.
                    completionStatus.Report(payload);

                    // Compares with the backing field directly, reading it from the pump thread
                    // without going through the dispatcher.
                    if (_siteId != programmingData.SiteId)
                    {
                        this.UpdateSiteId(programmingData.SiteId);
                    }

                    this.Logger.Log("FS950 write settings to instrument (FL1500) succeeded", Category.Debug,
                                    Priority.Medium);
                }
                catch (FS950Exception exception)
                {
                    this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                    FS950ConnectionPayloadBase payload = new FS950ConnectionPayloadBase
                                                             {
                                                                 Exception = exception,
                                                             };

                    completionStatus.Report(payload);

                    this.Logger.Log("FS950 write settings to instrument failed", Category.Debug,
                                    Priority.Medium);
                    this.ShowError(exception.Message);
                }
                catch (Exception)
                {
                    // Unexpected errors are reported with the descriptor-read failure resource and
                    // shown to the user.
                    FS950Exception fs950Exception =
                        new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_ReadInstrumentDescriptor_Error_GeneralReadInstrumentDescriptorFailure,
                            "The program settings could not be written to the instrument. If this error continues to occur, please contact Garlavia Technical Support." +
                            "An exception caused the write time operation to fail and is given in the inner exception.");
                    this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                    FS950ConnectionPayloadBase payload = new FS950ConnectionPayloadBase
                    {
                        Exception = fs950Exception,
                    };

                    completionStatus.Report(payload);

                    this.Logger.Log("FS950 write settings to instrument failed", Category.Debug,
                                    Priority.Medium);
                    this.ShowError(fs950Exception.Message);
                }
            };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 writing settings to instrument operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Runs for each of the four ports. A port whose diagnostics are not running, and whose
        /// display end time is not Y2KTime.Y2K, gets its end time reset to UtcNow plus DisplayTime
        /// minutes, and its IsBeforeWriteToLogger flag cleared. Ports with a running diagnostic, or
        /// an end time equal to Y2KTime.Y2K, keep their values.
        /// </summary>
        private static void WriteLogDiagnosticsToInstrument(IProgrammingData programmingData)
        {
            if (!programmingData.IsPort1DiagnosticsRunning && programmingData.ProgramSettings.Port1DisplayEndTime != Y2KTime.Y2K)
            {
                // DisplayTime is in minutes and is multiplied by 60 for AddSeconds, so a
                // DisplayTime of 15 puts the end 900 seconds after the current UTC time.
                programmingData.ProgramSettings.Port1DisplayEndTime = DateTime.UtcNow.AddSeconds(
                    programmingData.ProgramSettings.Port1DisplayTime * 60);
                programmingData.IsBeforeWriteToLoggerPort1 = false;
            }

            if (!programmingData.IsPort2DiagnosticsRunning && programmingData.ProgramSettings.Port2DisplayEndTime != Y2KTime.Y2K)
            {
                programmingData.ProgramSettings.Port2DisplayEndTime = DateTime.UtcNow.AddSeconds(
                    programmingData.ProgramSettings.Port2DisplayTime * 60);
                programmingData.IsBeforeWriteToLoggerPort2 = false;
            }

            if (!programmingData.IsPort3DiagnosticsRunning && programmingData.ProgramSettings.Port3DisplayEndTime != Y2KTime.Y2K)
            {
                programmingData.ProgramSettings.Port3DisplayEndTime = DateTime.UtcNow.AddSeconds(
                    programmingData.ProgramSettings.Port3DisplayTime * 60);
                programmingData.IsBeforeWriteToLoggerPort3 = false;
            }

            if (!programmingData.IsPort4DiagnosticsRunning && programmingData.ProgramSettings.Port4DisplayEndTime != Y2KTime.Y2K)
            {
                programmingData.ProgramSettings.Port4DisplayEndTime = DateTime.UtcNow.AddSeconds(
                    programmingData.ProgramSettings.Port4DisplayTime * 60);
                programmingData.IsBeforeWriteToLoggerPort4 = false;
            }
        }

        /// <summary>
        /// Runs synchronously on the caller's thread and checks ConnectState, the UI-side state,
        /// not the port itself. Any state other than Connected, including Connecting, throws.
        /// </summary>
        public void ShowDownloadDataDialog(object owner, bool allowFileOpen)
        {
            if (this.ConnectState != ConnectState.Connected)
            {
                throw new FS950Exception(
                    Resources.FS950_Communications_FS950Connection_ShowDownloadDataDialog_Error_NotConnected,
                    string.Format(
                        "Data could not be downloaded because an instrument is not connected. ConnectState = {0}",
                        this.ConnectState));
            }

            this.FS950DialogService.ShowDownloadDialog(owner, allowFileOpen);
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region OnPropertyChanged

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                PropertyChangedEventArgs args = new PropertyChangedEventArgs(propertyName);
                handler(this, args);
            }
        }

        #endregion

        #region Dispose
        protected bool Disposed
        {
            get; set;
        }

        public void Dispose()
        {
            // Cleanup runs first, then GC.SuppressFinalize, as in the standard dispose pattern.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing: the first sets Disposed, and later ones skip the
            // cleanup.
            if (!this.Disposed)
            {
                if (disposing)
                {
                    //Free unmanaged resources
                    if (ModbusSerial != null)
                    {
                        ((TIOSerial)ModbusSerial).Dispose();
                        // Nulled after disposal, so a second disposing pass does not touch the
                        // serial object again.
                        ModbusSerial = null;
                    }
                }
            }
            this.Disposed = true;
        }
        #endregion

        /// <summary>
        /// Returns true when any port in the descriptor reports SensorType.Reserved. ConnectNow
        /// treats that as hardware detection still running and keeps polling.
        /// </summary>
        private bool InDetectionMode(Modbus.Garlavia.FS950.InstrumentDescriptor.IInstrumentDescriptor instrumentDescriptor)
        {
            return instrumentDescriptor.PortSensors.Any(sensorType => sensorType == SensorType.Reserved);
        }

        /// <summary>
        /// Connect step that runs on the pump thread. It checks that the named port exists and
        /// opens it. It then reads the descriptor until it identifies the expected instrument with
        /// detection finished, for at most 120 s.
        /// </summary>
        private void ConnectNow()
        {
            // An already open port counts as connected. No descriptor check is made, and SiteId is
            // left unchanged.
            if (this.ModbusSerial.Connected)
            {
                return;
            }

            this.IsConnectInProgress = true;
            // SiteId is cleared first, so a stale id from an earlier instrument is never shown
            // during the attempt.
            this.UpdateSiteId(string.Empty);

            try
            {
                this.UpdateConnectionState(ConnectState.Connecting);

                // The name must appear in the driver's current port list. Otherwise the attempt
                // fails before any open call.
                if (this.ModbusSerial.PortList.FirstOrDefault((p) => p.PortName == this.ModbusSerial.SerialPortName) == null)
                {
                    throw new FS950Exception(
                        Resources.FS950_Communications_FS950Connection_Connect_Error_GeneralConnectFailure,
                        string.Format(
                            "Port '{0}' is not available.", this.ModbusSerial.SerialPortName));
                }

                // SerialOpen returning false means the named port could not be opened. The message
                // uses SelectedPort's display name.
                if (!this.ModbusSerial.SerialOpen())
                {
                    throw new FS950Exception(
                        Resources.FS950_Communications_FS950Connection_Connect_Error_GeneralConnectFailure,
                        string.Format(
                            "Could not open communication port: '{0}'.", this.SelectedPort.DisplayName));
                }

                ModbusErrorCodes readResult = ModbusErrorCodes.GENERALFAILURE;
                int connectStartTime = Environment.TickCount;
                // Differences of Environment.TickCount stay correct across its wrap-around,
                // because the int subtraction overflows back to the right small value in the
                // default unchecked context. 120000 ms gives a two-minute window. A descriptor
                // read error breaks out at once, so only detection mode makes the loop repeat.
                while (Environment.TickCount - connectStartTime < 120000)
                {
                    // Lets a cancelled pump abort a long detection wait with
                    // OperationCanceledException.
                    this.CancelIfRequested();

                    Modbus.Garlavia.FS950.InstrumentDescriptor.IInstrumentDescriptor instrumentDescriptor;
                    readResult = this.ModbusSerial.FS950Modbus.ReadInstrumentDescriptor(DeviceAddress, out instrumentDescriptor);
                    _securityFlag = instrumentDescriptor.SecurityFlag;

                    if (readResult != ModbusErrorCodes.NOERROR)
                    {
                        break;
                    }

                    // The descriptor's InstrumentId must match the one expected instrument type.
                    // Any other instrument fails at once, not after the timeout.
                    if ((int)instrumentDescriptor.InstrumentId !=
                        (int)InstrumentTypes.FL1500FaradayTrans1)
                    {
                        throw new FS950Exception(Resources.FS950_Communications_FS950Connection_Connect_Error_WrongInstrumentType,
                                                 "The detected instrument is not a Garlavia FL1500");
                    }

                    // Recorded on every pass, so the firmware-update ticker sees detection start
                    // and end as it happens.
                    this.IsDetectingHardwareInProgress = this.InDetectionMode(instrumentDescriptor);

                    // While detection runs, readResult is set to SENSORNOTREADY, so the message
                    // thrown after 120 s names that code. The loop repeats at once with no sleep,
                    // each pass paced only by the Modbus read.
                    if (this.IsDetectingHardwareInProgress)
                    {
                        readResult = ModbusErrorCodes.SENSORNOTREADY;
                        continue;
                    }

                    // On success the finally block still runs. It clears IsConnectInProgress and
                    // publishes Connected through OnConnectionChanged.
                    this.UpdateSiteId(instrumentDescriptor.SiteId);
                    this.Logger.Log("FS950 connection established", Category.Debug, Priority.Medium);
                    return;
                }

                // Reached either by a read error, whose code is reported, or by the timeout while
                // still detecting, which reports SENSORNOTREADY.
                throw new FS950Exception(
                    Resources.FS950_Communications_FS950Connection_Connect_Error_GeneralConnectFailure,
                    string.Format("Modbus function returned error code: {0}.", readResult));
            }
            finally
            {
                // Cleared before OnConnectionChanged, so that call is not suppressed and the real
                // port state reaches the UI.
                this.IsConnectInProgress = false;
                this.OnConnectionChanged();
            }
        }

        /// <summary>
        /// Clears SiteId, and if the port is open, posts Disconnecting and closes it. The finally
        /// block always republishes the port state, so even the early return for a closed port
        /// yields NotConnected, unless a connect or reboot is in progress.
        /// </summary>
        private void DisconnectNow()
        {
            try
            {
                this.UpdateSiteId(string.Empty);
                if (!this.ModbusSerial.Connected)
                {
                    return;
                }

                this.UpdateConnectionState(ConnectState.Disconnecting);
                this.ModbusSerial.SerialClose();
            }
            finally
            {
                this.OnConnectionChanged();
            }
        }

        /// <summary>
        /// Throws OperationCanceledException when the pump token is cancelled. Callers let it
        /// propagate, and the queued command's general catch reports it like any other failure.
        /// </summary>
        private void CancelIfRequested()
        {
            if (this.OperationPumpCancellationToken.IsCancellationRequested)
            {
                this.Logger.Log("FS950 operation currently executing will be cancelled.", Category.Debug, Priority.High);
                this.OperationPumpCancellationToken.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Loads each non-null stream into a new SiteFile by task type, rewinding each stream
        /// first. None is skipped, and any other unknown key throws ArgumentOutOfRangeException.
        /// </summary>
        private static ISiteFile CreateSiteFileInstance(IEnumerable<KeyValuePair<DownloadTaskType, Stream>> dictionary)
        {
            SiteFile siteFile = new SiteFile();

            foreach (KeyValuePair<DownloadTaskType, Stream> downloadTasks in dictionary.Where(s => s.Value != null))
            {
                // Each stream is rewound here because the download helpers return streams
                // positioned after their data.
                downloadTasks.Value.Seek(0, SeekOrigin.Begin);

                switch (downloadTasks.Key)
                {
                    case DownloadTaskType.None:
                        break;
                    case DownloadTaskType.InstrumentDescriptor:
                        siteFile.LoadInstrumentDescriptor(downloadTasks.Value);
                        break;
                    case DownloadTaskType.ProgramSettings:
                        siteFile.LoadProgramSettings(downloadTasks.Value);
                        break;
                    case DownloadTaskType.GeneralSettings:
                        siteFile.LoadGeneralSettings(downloadTasks.Value);
                        break;
                    case DownloadTaskType.MfgSettings:
                        siteFile.LoadMfgSettings(downloadTasks.Value);
                        break;
                    case DownloadTaskType.DataLog:
                        siteFile.LoadDataLog(downloadTasks.Value);
                        break;
                    case DownloadTaskType.EventLog:
                        siteFile.LoadEventLog(downloadTasks.Value);
                        break;
                    case DownloadTaskType.FileLog:
                        siteFile.LoadFileLog(downloadTasks.Value);
                        break;
                    case DownloadTaskType.AlarmLog:
                        siteFile.LoadAlarmLog(downloadTasks.Value);
                        break;
                    case DownloadTaskType.SampleLog:
                        siteFile.LoadSampleLog(downloadTasks.Value);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return siteFile;
        }

        /// <summary>
        /// Switches the instrument into file-transfer mode, then downloads the descriptor and eight
        /// files in a fixed order with cancellation checks between them, and assembles them into
        /// one site file.
        /// </summary>
        private ISiteFile DownloadDataFromInstrument(DownloadType downloadType,
                                                     Infrastructure.Communications.IProgress<FileTransferProgress> progressStatus)
        {
            ushort result;
            // This call goes directly to the library rather than through RunProgramSequence. It is
            // not polled and runs with the current ReadTimeout. The parameter is 0 for
            // DownloadAll and 1 for any other download type.
            ModbusErrorCodes startupResult =
                this.ModbusSerial.FS950Modbus.RunProgramSequence
                    (
                    DeviceAddress,
                    0x8000,
                    (ushort)(downloadType == DownloadType.DownloadAll ? 0 : 1),
                    5000,
                    out result);

            // A Modbus error on the mode switch stops the download before any file is read.
            if (startupResult != ModbusErrorCodes.NOERROR)
            {
                throw new FS950Exception(
                    Resources.FS950_Communications_FS950Connection_DownloadData_Error_GeneralDownloadFailure,
                    string.Format(
                    "Could not set file transfer mode. Modbus error: '{0}'", startupResult));
            }
            
            // Only a result of 1 is accepted. Any other code from this single, unpolled call fails
            // the download.
            if (result != 1)
            {
                throw new FS950Exception(
                    Resources.FS950_Communications_FS950Connection_DownloadData_Error_GeneralDownloadFailure,
                    string.Format(
                        "Could not set file transfer mode: Program sequence result: '{0}'", result));
            }

            // Turns the library's transfer events into FileTransferProgress byte counts. It is
            // subscribed for the whole download and removed in the finally block, even when a step
            // throws or is cancelled.
            XferProgressEventHandler xferProgressEventHandler = (sender, state, bytes, maxBytes) =>
                {
                    FileTransferProgress fileTransferProgress =
                        new FileTransferProgress
                        {
                            BytesTransferred = bytes,
                            TotalBytesToTransfer = maxBytes
                        };

                    progressStatus.Report(fileTransferProgress);
                };
            this.ModbusSerial.FS950Modbus.OnXferProgressEvent += xferProgressEventHandler;

            try
            {

            // Each step first honours cancellation, then reports a status text, then downloads. A
            // cancel therefore takes effect between files, not inside one.
            this.CancelIfRequested();
            progressStatus.Report(
                new FileTransferProgress
                {
                    StatusMessage = Resources.FS950_Communications_FS950Connection_DownloadData_DownloadInProgress_InstrumentDescriptor,
                });
            Stream instrumentDescriptorStream = this.DownloadInstrumentDescriptorFromInstrument();

            this.CancelIfRequested();
            progressStatus.Report(
                new FileTransferProgress { StatusMessage = Resources.FS950_Communications_FS950Connection_DownloadData_DownloadInProgress_ProgramSettings, });
            Stream programSettingsStream = this.DownloadFileBytes(FileType.ProgramSettings);

            this.CancelIfRequested();
            progressStatus.Report(
                new FileTransferProgress { StatusMessage = Resources.FS950_Communications_FS950Connection_DownloadData_DownloadInProgress_GeneralSettings, });
            Stream generalSettingsStream = this.DownloadFileBytes(FileType.GeneralSettings);

            this.CancelIfRequested();
            progressStatus.Report(
                new FileTransferProgress { StatusMessage = Resources.FS950_Communications_FS950Connection_DownloadData_DownloadInProgress_ManufacturerSettings, });
            Stream mfgSettingsStream = this.DownloadFileBytes(FileType.MfgSettings);

            this.CancelIfRequested();
            progressStatus.Report(
                new FileTransferProgress { StatusMessage = Resources.FS950_Communications_FS950Connection_DownloadData_DownloadInProgress_DataLog, });
            // The log files follow the settings files. Each is a separate ReadFile call, and its
            // byte progress flows through the handler above.
            Stream dataLogStream = this.DownloadFileBytes(FileType.DataLog);

            this.CancelIfRequested();
            progressStatus.Report(
                new FileTransferProgress { StatusMessage = Resources.FS950_Communications_FS950Connection_DownloadData_DownloadInProgress_EventLog, });
            Stream eventLogStream = this.DownloadFileBytes(FileType.EventLog);

            this.CancelIfRequested();
            progressStatus.Report(
                new FileTransferProgress { StatusMessage = Resources.FS950_Communications_FS950Connection_DownloadData_DownloadInProgress_FileLog, });
            Stream fileLogStream = this.DownloadFileBytes(FileType.FileLog);

            this.CancelIfRequested();
            progressStatus.Report(
                new FileTransferProgress { StatusMessage = Resources.FS950_Communications_FS950Connection_DownloadData_DownloadInProgress_AlarmLog, });
            Stream alarmLogStream = this.DownloadFileBytes(FileType.AlarmLog);

            this.CancelIfRequested();
            progressStatus.Report(
                new FileTransferProgress { StatusMessage = Resources.FS950_Communications_FS950Connection_DownloadData_DownloadInProgress_SampleLog, });
            Stream sampleLogStream = this.DownloadFileBytes(FileType.SampleLog);

            // All nine streams are non-null, because DownloadFileBytes and the descriptor helper
            // throw instead of returning null, so CreateSiteFileInstance loads every part.
            Dictionary<DownloadTaskType, Stream> downloadedData = new Dictionary<DownloadTaskType, Stream>();
            downloadedData.Add(DownloadTaskType.InstrumentDescriptor, instrumentDescriptorStream);
            downloadedData.Add(DownloadTaskType.ProgramSettings, programSettingsStream);
            downloadedData.Add(DownloadTaskType.GeneralSettings, generalSettingsStream);
            downloadedData.Add(DownloadTaskType.MfgSettings, mfgSettingsStream);
            downloadedData.Add(DownloadTaskType.DataLog, dataLogStream);
            downloadedData.Add(DownloadTaskType.EventLog, eventLogStream);
            downloadedData.Add(DownloadTaskType.FileLog, fileLogStream);
            downloadedData.Add(DownloadTaskType.AlarmLog, alarmLogStream);
            downloadedData.Add(DownloadTaskType.SampleLog, sampleLogStream);

            // A last check after the final file, so a cancel during the last transfer still aborts
            // before the site file is built.
            this.CancelIfRequested();

            return CreateSiteFileInstance(downloadedData);
            }
            finally
            {
                this.ModbusSerial.FS950Modbus.OnXferProgressEvent -= xferProgressEventHandler;
            }
        }

        /// <summary>
        /// Reads one file, identified by its FileType number, into a MemoryStream passed by ref, so
        /// the library may return a different stream. The returned stream's position is wherever
        /// the library left it, which is why callers rewind it.
        /// </summary>
        private Stream DownloadFileBytes(FileType fileType)
        {
            Stream stream = new MemoryStream();

            ModbusErrorCodes readFileResult = this.ModbusSerial.FS950Modbus.ReadFile(DeviceAddress, (ushort)fileType, false, ref stream);

            if (readFileResult != ModbusErrorCodes.NOERROR)
            {
                throw new FS950Exception(
                    Resources.FS950_Communications_FS950Connection_DownloadData_Error_GeneralDownloadFailure,
                    string.Format(
                        "Could not read a file. Modbus error: '{0}'", readFileResult));
            }

            return stream;
        }

        /// <summary>
        /// Reads the descriptor as an object and serialises it with SaveToStream, so callers parse
        /// it from a stream just like the downloaded files. The MemoryStream is left positioned
        /// after the written bytes.
        /// </summary>
        private Stream DownloadInstrumentDescriptorFromInstrument()
        {
            Modbus.Garlavia.FS950.InstrumentDescriptor.IInstrumentDescriptor instrumentDescriptor;
            ModbusErrorCodes readResult =
                this.ModbusSerial.FS950Modbus.ReadInstrumentDescriptor(DeviceAddress, out instrumentDescriptor);

            if (readResult != ModbusErrorCodes.NOERROR)
            {
                throw new FS950Exception(
                    Resources.FS950_Communications_FS950Connection_DownloadData_Error_GeneralDownloadFailure,
                    string.Format(
                        "Could not read instrument descriptor. Modbus error: '{0}'", readResult));
            }

            var instrumentDescriptorStream = new MemoryStream();
            instrumentDescriptor.SaveToStream(instrumentDescriptorStream);

            return instrumentDescriptorStream;
        }

        /// <summary>
        /// The program template is simply the ProgramSettings file.
        /// </summary>
        private Stream ReadProgramTemplateFromInstrument()
        {
            return this.DownloadFileBytes(FileType.ProgramSettings);
        }

        /// <summary>
        /// Runs on the long-running constructor task. It configures the link for 115200 baud, 8
        /// data bits, no parity and one stop bit, with 200 ms timeouts and no automatic retries,
        /// and sets the helper's transfer options. It then hooks the port events and blocks in the
        /// pump, so it must stay the last call on that thread.
        /// </summary>
        private void InitializeModbusSerial()
        {
            this.ModbusSerial =
                new FS950ModbusSerial
                    {
                        ReadTimeout = 200,
                        WriteTimeout = 200,
                        SerialParity = IODevice.IOSerial.eParity.ParityNone,
                        SerialStopBits = IODevice.IOSerial.eStopBits.StopBits1,
                        SerialDataBits = 8,
                        SerialDtrEnable = false,
                        SerialRtsEnable = false,
                        SerialDiscardNull = false,
                        NumRetries = 0,
                        SerialBaudRate = 115200
                    };

            // These helper settings apply to every later transfer. RunProgramSequence overrides
            // only ReadTimeout, and only for the length of one call.
            this.ModbusSerial.FS950Modbus.UseModbusProtocolExtensions = true;
            this.ModbusSerial.FS950Modbus.AutoResizeBuffer = true;
            this.ModbusSerial.FS950Modbus.CommandDelay = 0;
            this.ModbusSerial.FS950Modbus.FileXferCommandDelay = 5;
            this.ModbusSerial.FS950Modbus.RetryDelay = 20;
            this.ModbusSerial.FS950Modbus.VarBlockSize = 4080;

            this.IsConnectInProgress = false;

            // Events are hooked before the pump starts, so the port list is loaded and connection
            // changes are tracked before any queued Connect runs.
            this.MonitorCommunicationEvents();
            this.StartOperationPump();
        }

        private void MonitorCommunicationEvents()
        {
            this.MonitorConnectionChanges();
            this.MonitorPortListChanges();
        }

        /// <summary>
        /// Open and close events from the port are routed to OnConnectionChanged, which ignores
        /// them while a connect or reboot is in progress.
        /// </summary>
        private void MonitorConnectionChanges()
        {
            // The handler is never removed and lives as long as the serial object.
            this.ModbusSerial.OnConnectedChangeEvent += (sender, args) => this.OnConnectionChanged();
        }

        /// <summary>
        /// Loads the list once now, then again on every port-list change event from the driver.
        /// </summary>
        private void MonitorPortListChanges()
        {
            this.RefreshAvailablePorts();
            this.ModbusSerial.OnPortListChangedEvent += (sender, args) => this.RefreshAvailablePorts();
        }

        /// <summary>
        /// Derives the state from the port alone: open means Connected and closed means
        /// NotConnected. During a connect or reboot it does nothing, and the owning methods call it
        /// again once their flag is cleared.
        /// </summary>
        private void OnConnectionChanged()
        {
            if (this.IsConnectInProgress || this.IsRebootInProgress)
            {
                return;
            }

            ConnectState connectState = this.ModbusSerial.Connected ? ConnectState.Connected : ConnectState.NotConnected;
            this.UpdateConnectionState(connectState);
        }

        /// <summary>
        /// Reads the instrument clock into a DateTime that callers treat as UTC. DateTime.MinValue
        /// is only the starting value; a successful read overwrites it, and a failed read throws.
        /// </summary>
        private DateTime ReadTime()
        {
            DateTime utcNow = DateTime.MinValue;

            ModbusErrorCodes readResult = this.ModbusSerial.FS950Modbus.ReadTime
                (DeviceAddress, Registers.ControllerTime, false, ref utcNow);

            if (readResult != ModbusErrorCodes.NOERROR)
            {
                throw new FS950Exception(
                    Resources.FS950_Communications_FS950Connection_DownloadData_Error_GeneralDownloadFailure,
                    string.Format(
                        "Could not read the time. Modbus error: '{0}'", readResult));
            }

            return utcNow;
        }

        /// <summary>
        /// Reads RealtimeChannelDataCount floats starting at holding register 40004. The register
        /// count is doubled because each 32-bit float spans two 16-bit Modbus registers. A failure
        /// throws InvalidOperationException, which callers' general catch handles.
        /// </summary>
        private void ReadRealTimeChannelData(ref float[] data)
        {
            var result = this.ModbusSerial.FS950Modbus.ReadHoldingRegisters(DeviceAddress, 40004, (ushort)(FS950_RegisterInfo.RealtimeChannelDataCount * 2), ref data, false);
            if (result != ModbusErrorCodes.NOERROR)
            {
                throw new InvalidOperationException(string.Format("ReadRealTimeChannelData status: {0}.", result));
            }
        }

        /// <summary>
        /// Builds the new list on the event thread, then swaps the contents on the dispatcher, so
        /// AvailablePorts changes only on its owning thread. Non-USB ports are always listed.
        /// </summary>
        private void RefreshAvailablePorts()
        {
            this.Logger.Log("FS950 refreshing list of available ports", Category.Debug, Priority.Medium);

            ObservableCollection<CommunicationsPortComparable> availablePorts =
                new ObservableCollection<CommunicationsPortComparable>();

            foreach (var portInfo in this.ModbusSerial.PortList)
            {
                this.Logger.Log(string.Format(
                    "Detected: {0} ({1})", portInfo.PortName, portInfo.DeviceDesc), Category.Debug, Priority.Medium);

                // A USB serial port is kept only if its DeviceDesc contains the model text tested
                // here. String.Contains is case-sensitive, so a description differing only in case
                // is skipped.
                if (portInfo.IsUSBSER && !portInfo.DeviceDesc.Contains("FL1500"))
                {
                    continue;
                }

                CommunicationsPortComparable port =
                    new CommunicationsPortComparable(portInfo.PortName, portInfo.IsUSBSER, portInfo.DeviceDesc);

                availablePorts.Add(port);
            }

            // Posted asynchronously, so AvailablePorts may briefly show the previous list after
            // this method returns.
            this._dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                                                                                   {
                                                                                       this.AvailablePorts.Clear();

                                                                                       foreach (
                                                                                           var availablePort in availablePorts)
                                                                                       {
                                                                                           this.AvailablePorts.Add(
                                                                                               availablePort);
                                                                                       }
                                                                                   }));
        }

        /// <summary>
        /// Starts a program sequence. When checkProgramSequenceResult is true, it polls once a
        /// second with the status parameter while the instrument answers with the in-progress code.
        /// It returns the first Modbus error, or NOERROR, with the last result code in
        /// programSequenceResultCode.
        /// </summary>
        private ModbusErrorCodes RunProgramSequence(ushort programSequenceCode,
                                                    ushort programSequenceStartParameter,
                                                    ushort programSequenceRequestStatusParameter,
                                                    ushort programSequenceInProgressResultCode,
                                                    bool checkProgramSequenceResult,
                                                    out ushort programSequenceResultCode)
        {
            // The sequence timeout is 5000 when the result is checked and 1000 for a single
            // unpolled call such as the reboot.
            ulong programSequenceTimeout = checkProgramSequenceResult ? (ulong) 5000 : (ulong) 1000;
            // The previous serial ReadTimeout, 200 after initialization, is saved and restored in
            // the finally block even if a call throws, so the 500 used here does not carry over
            // into later file transfers.
            uint previousModbusTimeout = this.ModbusSerial.ReadTimeout;

            try
            {
                this.ModbusSerial.ReadTimeout = 500;
                ModbusErrorCodes result =
                    this.ModbusSerial.FS950Modbus.RunProgramSequence(DeviceAddress,
                                                                     programSequenceCode,
                                                                     programSequenceStartParameter,
                                                                     programSequenceTimeout,
                                                                     out programSequenceResultCode);

                // A Modbus error, or an unchecked call, returns right away. For the reboot calls
                // the result code is never examined.
                if (result != ModbusErrorCodes.NOERROR || !checkProgramSequenceResult)
                {
                    return result;
                }

                result = ModbusErrorCodes.NOERROR;
                // Loops while the link works and the code equals the in-progress value. With an
                // in-progress value of 2, the codes 2, 2, 1 mean two 1 s sleeps and three calls in
                // all. Polling ends only when the code changes or a Modbus error occurs.
                while (result == ModbusErrorCodes.NOERROR &&
                       programSequenceResultCode == programSequenceInProgressResultCode)
                {
                    Thread.Sleep(1000);
                    // Later polls send the status-request parameter instead of the start
                    // parameter.
                    result = this.ModbusSerial.FS950Modbus.RunProgramSequence(DeviceAddress, programSequenceCode,
                                                                              programSequenceRequestStatusParameter,
                                                                              programSequenceTimeout,
                                                                              out programSequenceResultCode);
                }

                return result;
            }
            finally
            {
                this.ModbusSerial.ReadTimeout = previousModbusTimeout;
            }
        }

        /// <summary>
        /// Single consumer of Queue. It sleeps 2 s when the queue is empty, otherwise runs one
        /// command synchronously, so a command added to an empty queue may wait up to about 2 s.
        /// Each command catches its own exceptions; one that escapes ends this loop, and no later
        /// command runs.
        /// </summary>
        private void StartOperationPump()
        {
            try
            {
                while (!this.OperationPumpCancellationToken.IsCancellationRequested)
                {
                    if (this.Queue.IsEmpty)
                    {
                        Thread.Sleep(1000*2);
                    }
                    else
                    {
                        Action command;
                        // If TryDequeue finds nothing, the loop sleeps 100 ms and checks again.
                        if (this.Queue.TryDequeue(out command))
                        {
                            this.Logger.Log("FS950 pulled operation from the queue", Category.Debug, Priority.Low);

                            // A command dequeued after cancellation is dropped without running.
                            if (!this.OperationPumpCancellationToken.IsCancellationRequested)
                            {
                                // Runs inline on the pump thread, so a long command such as a
                                // firmware update delays every command behind it.
                                command();
                            }
                        }
                        else
                        {
                            Thread.Sleep(100);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);
            }
        }

        /// <summary>
        /// Logs at once but applies the state asynchronously on the dispatcher, so ConnectState may
        /// briefly lag the port. NotConnected also sets SiteId to null rather than the empty string
        /// used elsewhere.
        /// </summary>
        private void UpdateConnectionState(ConnectState connectState)
        {
            this.Logger.Log(string.Format("FS950 Connect State: {0}", connectState), Category.Debug, Priority.Medium);
            this._dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                                                                                   {
                                                                                       this.ConnectState =
                                                                                           connectState;

                                                                                       if (connectState ==
                                                                                           ConnectState.NotConnected)
                                                                                       {
                                                                                           this.SiteId = null;
                                                                                       }
                                                                                   }));
        }

        /// <summary>
        /// Queued, so the serial port name changes only between commands, never during one. A null
        /// port becomes the empty string, which ConnectNow then fails to find in the port list.
        /// </summary>
        private void UpdateModbusPort(CommunicationsPortComparable port)
        {
            var portName = port != null ? port.PortName : string.Empty;

            this.Queue.Enqueue(new Action(() =>
                                              {
                                                  this.ModbusSerial.SerialPortName = portName;
                                              }));
        }

        /// <summary>
        /// Posts the change to the dispatcher, so SiteId and its notification update on the UI
        /// thread. It writes nothing to the instrument.
        /// </summary>
        private void UpdateSiteId(string siteId)
        {
            this._dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                         new Action(() => { this.SiteId = siteId; }));
        }

        /// <summary>
        /// Uploads a stream under a FileType number. The optional progress callback is attached
        /// only for this call and always detached in the finally block, so handlers do not pile up
        /// on the shared helper.
        /// </summary>
        private void UploadFileBytesToInstrument(FileType fileType, Stream stream,
                                                 Action<object, FileTransferState, ulong, ulong> progressAction)
        {
            XferProgressEventHandler xferProgressEventHandler = null;

            if (progressAction != null)
            {
                xferProgressEventHandler =
                    (sender, transferState, bytesRead, totalBytes) => progressAction(sender, transferState, bytesRead,
                                                                                     totalBytes);
            }

            try
            {
                if (xferProgressEventHandler != null)
                {
                    this.ModbusSerial.FS950Modbus.OnXferProgressEvent += xferProgressEventHandler;
                }

                // The stream is sent as given, so callers rewind it first.
                ModbusErrorCodes writeFileResult =
                    this.ModbusSerial.FS950Modbus.WriteFile(DeviceAddress, (ushort)fileType, false, stream);

                if (writeFileResult != ModbusErrorCodes.NOERROR)
                {
                    throw new FS950Exception(
                        "A file could not be sent to the instrument. If this error continues to occur, please contact Garlavia Technical Support",
                        string.Format(
                            "Could not write file '{0}'. Modbus error: '{1}'", fileType, writeFileResult));
                }
            }
            finally
            {
                if (xferProgressEventHandler != null)
                {
                    this.ModbusSerial.FS950Modbus.OnXferProgressEvent -= xferProgressEventHandler;
                }
            }
        }

        /// <summary>
        /// Same as the stream overload, but the library reads the data from a file path.
        /// UpdateFirmware uses it to send the firmware.
        /// </summary>
        private void UploadFileBytesToInstrument(FileType fileType, string filename,
                                                 Action<object, FileTransferState, ulong, ulong> progressAction)
        {
            XferProgressEventHandler xferProgressEventHandler = null;

            if (progressAction != null)
            {
                xferProgressEventHandler =
                    (sender, transferState, bytesRead, totalBytes) => progressAction(sender, transferState, bytesRead,
                                                                                     totalBytes);
            }

            try
            {
                if (xferProgressEventHandler != null)
                {
                    this.ModbusSerial.FS950Modbus.OnXferProgressEvent += xferProgressEventHandler;
                }

                ModbusErrorCodes writeFileResult =
                    this.ModbusSerial.FS950Modbus.WriteFile(DeviceAddress, (ushort)fileType, false, filename);

                if (writeFileResult != ModbusErrorCodes.NOERROR)
                {
                    throw new FS950Exception(
                        Resources.FS950_Communications_FS950Connection_DownloadData_Error_GeneralDownloadFailure,
                        string.Format(
                            "Could not write file '{0}'. Modbus error: '{1}'", fileType, writeFileResult));
                }
            }
            finally
            {
                if (xferProgressEventHandler != null)
                {
                    this.ModbusSerial.FS950Modbus.OnXferProgressEvent -= xferProgressEventHandler;
                }
            }
        }

        /// <summary>
        /// Remembers the port name, closes the link, sleeps for waitTimeToReconnect ms, then tries
        /// ConnectNow once a second for up to 180 s. IsRebootInProgress hides intermediate
        /// connection events from the UI and is cleared in the finally block before the state is
        /// republished.
        /// </summary>
        private void WaitForRebootToComplete(int waitTimeToReconnect)
        {
            try
            {
                this.Logger.Log("FS950 waiting for reboot and reconnect", Category.Debug, Priority.Medium);
                var port = this.ModbusSerial.SerialPortName;

                this.DisconnectNow();

                // Blocks the pump thread for the whole wait, so queued commands wait too.
                Thread.Sleep(waitTimeToReconnect);

                // Set only after the sleep. The disconnect above has already published
                // NotConnected.
                this.IsRebootInProgress = true;

                int startTime = Environment.TickCount;
                Exception lastException = null;

                do
                {
                    try
                    {
                        // Each attempt can itself poll for up to 120 s inside ConnectNow, so one
                        // attempt may take up most of the 180 s window.
                        this.ConnectNow();
                        return;
                    }
                    catch (Exception exception)
                    {
                        // The last failure is kept so its message goes into the final error.
                        lastException = exception;
                        this.Logger.Log(
                            string.Format("WaitForRebootToComplete exception. {0}", exception), Category.Exception,
                            Priority.High);
                    }
                    Thread.Sleep(1000);
                }
                while (Environment.TickCount - startTime < 180000);

                // Leaves the port closed before reporting that the reconnect failed.
                this.DisconnectNow();

                // The localized format receives the port name and the last attempt's message.
                throw new FS950Exception(
                    string.Format(
                        Resources.FS950_Communications_FS950Connection_Exception_ReconnectFailed,
                        port, lastException.Message), string.Format("Could not reconnect to the FS950 on COM{0}.", port));
            }
            finally
            {
                this.IsRebootInProgress = false;
                this.OnConnectionChanged();
            }

        }

        /// <summary>
        /// Shows the text through the common dialog service, with the application name as the title
        /// and the Hand icon. It is called from the pump thread.
        /// </summary>
        private void ShowError(string message)
        {
            _commonDialog.ShowMessageBoxFromModelClass(message, Resources.FSDataDesktop_App_AppName, MessageBoxImage.Hand);
        }

        #region Not Implemented
        /// <summary>
        /// Protocol, BaudRate and Parity are plain auto-properties with no change notification and
        /// no effect on the serial settings fixed in InitializeModbusSerial.
        /// </summary>
        public ProtocolComparable Protocol { get; set; }

        public BaudRateComparable BaudRate { get; set; }

        public ParityComparable Parity { get; set; }

        /// <summary>
        /// Raises PropertyChanged on a real change. No Modbus call uses this value; the calls use
        /// DeviceAddress.
        /// </summary>
        public byte ModbusAddress
        {
            get { return this._modbusAddress; }
            set {
                if (value != this._modbusAddress)
                {
                    this._modbusAddress = value;
                    this.OnPropertyChanged("ModbusAddress");
                }
            }
        }

        /// <summary>
        /// Always reads false, and assignments are ignored.
        /// </summary>
        public bool BulkCommandMode
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Queued sequence 0x8017 for one port, polled while the code is 2, where a final code of 0
        /// or 1 counts as success. It does not check the link first and shows no message box on
        /// failure.
        /// </summary>
        public void BubblerProgramCodeSequence(int portNumber, CompletionStatus<FS950ConnectionPayloadBase> completionStatus)
        {
            Action command = () =>
            {
                try
                {
                    this.Logger.Log("FS950 reading a Bubbler Sensor. (BubblerProgramCodeSequence)", Category.Debug,
                                    Priority.Medium);
                    
                    ushort dataOption;
                    // Port n maps to data option 0x0200 plus n, so port 3 gives 0x0203. Ports
                    // outside 1 to 4 throw, and the general catch reports them.
                    switch (portNumber)
                    {
                        case 1:
                            dataOption = 0x0201;
                            break;
                        case 2:
                            dataOption = 0x0202;
                            break;
                        case 3:
                            dataOption = 0x0203;
                            break;
                        case 4:
                            dataOption = 0x0204;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("portNumber");
                    }

                    ushort programSequenceCode = 0x8017;

                    ushort receivedProgramSequenceResultCode;
                    ModbusErrorCodes result = RunProgramSequence(
                        programSequenceCode, dataOption, 0, 2, true, out receivedProgramSequenceResultCode);

                    if (result != ModbusErrorCodes.NOERROR)
                    {
                        this.Logger.Log(
                            string.Format(
                                "BubblerProgramCodeSequence - Program sequence returned modbus error: {0}",
                                result), Category.Debug, Priority.Medium);
                        throw new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_ClearData_Error_CommunicationError,
                            string.Format(
                                "RunProgramSequence returned modbus error: {0}", result));
                    }
                    if (result == ModbusErrorCodes.NOERROR)
                    {
                        if (receivedProgramSequenceResultCode != 0 && receivedProgramSequenceResultCode != 1)
                        {
                            throw new FS950Exception(Resources.FS950_Communications_FS950Connection_GetSensorDataFailed,
                                                     string.Format(
                                                         "RunProgramSequence returned error: {0}",
                                                         receivedProgramSequenceResultCode));
                        }
                    }

                    // The success payload carries only the port number.
                    completionStatus.Report(new ReadSensorDiagnosticPayload { PortNumber = (byte) portNumber });

                    this.Logger.Log("FS950 reading Bubbler Program Code Sequence", Category.Debug, Priority.Medium);
                }
                catch (FS950Exception exception)
                {
                    this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                    ReadSensorDiagnosticPayload readDiagnosticPayload =
                        new ReadSensorDiagnosticPayload { Exception = exception };
                    readDiagnosticPayload.PortNumber = (byte) portNumber;
                    completionStatus.Report(
                        readDiagnosticPayload);
                    this.Logger.Log(
                        "FS950 reading Bubbler Program Code Sequence failed", Category.Debug, Priority.Medium);
                }
                catch (Exception)
                {
                    FS950Exception fs950Exception =
                        new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_ReadManufacturingSettings_Error_GeneralReadManufacturingSettingsFailure,
                            "The sensor diagnostic data could not be read from the instrument. If this error continues to occur, please contact Garlavia Technical Support." +
                            "An exception caused the reading manufacturing settings operation to fail and is given in the inner exception.");

                    this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                    ReadSensorDiagnosticPayload readDiagnosticPayload =
                        new ReadSensorDiagnosticPayload { Exception = fs950Exception };
                    readDiagnosticPayload.PortNumber = (byte) portNumber;
                    completionStatus.Report(
                        readDiagnosticPayload);
                    this.Logger.Log(
                        "FS950 reading Bubbler Program Code Sequence failed", Category.Debug, Priority.Medium);
                }
            };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 BubblerProgramCodeSequence operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Runs sequence 0x8018 for one bubbler port; only a final result of 1 counts as success.
        /// Success and failure are both reported through completionStatus.
        /// </summary>
        public void BubblerManualPurge(int portNumber, CompletionStatus<ReadSensorDiagnosticPayload> completionStatus, out string message1)
        {
            message1 = string.Empty;
            Action command = () =>
                                 {
                                     // functionResult holds the latest failure text. It is logged,
                                     // not returned.
                                     string functionResult = string.Empty;
                                     try
                                     {
                                         this.Logger.Log("FS950 reading a Bubbler Sensor. (BubblerManualPurge)", Category.Debug,
                                                    Priority.Medium);
                                         ushort dataOption;
                                         switch (portNumber)
                                         {
                                             case 1:
                                                 dataOption = 0x0201;
                                                 break;
                                             case 2:
                                                 dataOption = 0x0202;
                                                 break;
                                             case 3:
                                                 dataOption = 0x0203;
                                                 break;
                                             case 4:
                                                 dataOption = 0x0204;
                                                 break;
                                             default:
                                                 throw new ArgumentOutOfRangeException("portNumber");
                                         }

                                         ushort programSequenceCode = 0x8018;

                                         ushort receivedProgramSequenceResultCode;
                                         ModbusErrorCodes result = RunProgramSequence(
                                             programSequenceCode, dataOption, 0, 2, true, out receivedProgramSequenceResultCode);

                                         if (result != ModbusErrorCodes.NOERROR)
                                         {
                                             functionResult = string.Format(
                                                   "BubblerManualPurge - Program sequence returned modbus error: {0}", result);
                                                    this.Logger.Log(
                                                   functionResult, Category.Debug, Priority.Medium);
                                             throw new FS950Exception(
                                                 Resources.FS950_Communications_FS950Connection_ClearData_Error_CommunicationError,
                                                 string.Format(
                                                     "RunProgramSequence returned modbus error: {0}", result));
                                         }
                                         // Only 1 succeeds, so a final 0, which
                                         // BubblerProgramCodeSequence accepts, fails here.
                                         if (receivedProgramSequenceResultCode != 1)
                                         {
                                             functionResult = string.Format(
                                                         "RunProgramSequence returned error: {0}",
                                                         receivedProgramSequenceResultCode);
                                             throw new FS950Exception(Resources.FS950_Communications_FS950Connection_GetSensorDataFailed,
                                                                      functionResult);
                                         }

                                         this.Logger.Log("FS950 reading Bubbler Program Code Sequence", Category.Debug,
                                                    Priority.Medium);
                                         completionStatus.Report(new ReadSensorDiagnosticPayload { PortNumber = (byte) portNumber });

                                     }
                                     catch (FS950Exception exception)
                                     {
                                         functionResult = exception.ToString();
                                         this.Logger.Log(functionResult, Category.Exception, Priority.High);

                                         ReadSensorDiagnosticPayload readDiagnosticPayload =
                                             new ReadSensorDiagnosticPayload { Exception = exception };
                                         readDiagnosticPayload.PortNumber = (byte) portNumber;
                                         completionStatus.Report(
                                             readDiagnosticPayload);
                                         this.Logger.Log(
                                             "FS950 reading Bubbler Program Code Sequence failed", Category.Debug, Priority.Medium);
                                     }
                                     catch (Exception exception)
                                     {
                                         functionResult = exception.ToString();
                                         FS950Exception fs950Exception =
                                             new FS950Exception(
                                                 Resources.FS950_Communications_FS950Connection_ReadManufacturingSettings_Error_GeneralReadManufacturingSettingsFailure,
                                                 "The sensor diagnostic data could not be read from the instrument. If this error continues to occur, please contact Garlavia Technical Support." +
                                                 "An exception caused the reading manufacturing settings operation to fail and is given in the inner exception.");

                                         this.Logger.Log(functionResult, Category.Exception, Priority.High);

                                         ReadSensorDiagnosticPayload readDiagnosticPayload =
                                             new ReadSensorDiagnosticPayload { Exception = fs950Exception };
                                         readDiagnosticPayload.PortNumber = (byte) portNumber;
                                         completionStatus.Report(
                                             readDiagnosticPayload);
                                         this.Logger.Log(
                                             "FS950 reading Bubbler Program Code Sequence failed", Category.Debug, Priority.Medium);
                                     }
                                 this.Logger.Log("FS950 BubblerManualPurge operation added to the queue", Category.Debug, Priority.Low);
                                 };
                                 this.Queue.Enqueue(command);
                                 Logger.Log("FS950 BubblerProgramCodeSequence operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// The same flow as GetSensorData, including the optional sensor check and the per-port
        /// data set and file, except that the sequence code is always 0x8019 whatever sensorType
        /// is.
        /// </summary>
        public void GetBubblerUncallibratedLevelData(byte portNumber, bool checkSensorType, SensorType sensorType,
                                  bool applyCalibrations,
                                  CompletionStatus<ReadSensorDiagnosticPayload> completionStatus)
        {
            Action command = () =>
                                 {
                                     try
                                     {
                                         this.Logger.Log("FS950 reading a Sensor Diagnostic. (GetSensorData)", Category.Debug,
                                                    Priority.Medium);

                                         if (!this.ModbusSerial.Connected)
                                         {
                                             throw new FS950Exception(
                                                 Resources.FS950_Communications_FS950Connection_GetSensorData_Error_NoConnectionDuringGetSensorData,
                                                 "No Connection when trying to Get Sensor Data." +
                                                 "The instrument was not connected when requesting a diagnostic record. The connection may have been lost. Please reconnect and try again.");
                                         }

                                         if (checkSensorType)
                                         {
                                             Stream instrumentDescriptorStream = this.DownloadInstrumentDescriptorFromInstrument();
                                             instrumentDescriptorStream.Position = 0;

                                             Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor
                                                 instrumentDescriptor =
                                                     new Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor();
                                             instrumentDescriptor.LoadFromStream(instrumentDescriptorStream);
                                             InstrumentDescriptor fs950InstrumentDescriptor =
                                                 new InstrumentDescriptor(instrumentDescriptor);

                                             SensorType portSensorType =
                                                 fs950InstrumentDescriptor.GetSensorType(portNumber);

                                             if (portSensorType != sensorType)
                                             {
                                                 throw new FS950Exception(
                                                     string.Format(
                                                         "Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                                                         FS950SensorTypes.GetName(sensorType), portNumber,
                                                         FS950SensorTypes.GetName(portSensorType)), string.Empty);
                                             }
                                         }

                                         Stream programSettingsStream = this.ReadProgramTemplateFromInstrument();
                                         programSettingsStream.Position = 0;

                                         Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings programSettings =
                                             new Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings();
                                         programSettings.LoadFromStream(programSettingsStream);

                                         ushort dataOption;
                                         FileType fileType;

                                         switch (portNumber)
                                         {
                                             case 1:
                                                 dataOption =
                                                     applyCalibrations
                                                         ? (ushort)FileLogDataSet.ProcessedSensorData1
                                                         : (ushort)FileLogDataSet.RawSensorData1;
                                                 fileType = FileType.Port1DiagnosticData;
                                                 break;
                                             case 2:
                                                 dataOption =
                                                     applyCalibrations
                                                         ? (ushort)FileLogDataSet.ProcessedSensorData2
                                                         : (ushort)FileLogDataSet.RawSensorData2;
                                                 fileType = FileType.Port2DiagnosticData;
                                                 break;
                                             case 3:
                                                 dataOption =
                                                     applyCalibrations
                                                         ? (ushort)FileLogDataSet.ProcessedSensorData3
                                                         : (ushort)FileLogDataSet.RawSensorData3;
                                                 fileType = FileType.Port3DiagnosticData;
                                                 break;
                                             case 4:
                                                 dataOption =
                                                     applyCalibrations
                                                         ? (ushort)FileLogDataSet.ProcessedSensorData4
                                                         : (ushort)FileLogDataSet.RawSensorData4;
                                                 fileType = FileType.Port4DiagnosticData;
                                                 break;
                                             default:
                                                 throw new ArgumentOutOfRangeException("portNumber");
                                         }

                                         // Fixed code, with no choice by sensorType.
                                         ushort programSequenceCode = 0x8019;

                                         ushort receivedProgramSequenceResultCode;
                                         ModbusErrorCodes result = RunProgramSequence(
                                             programSequenceCode, dataOption, 0, 2, true, out receivedProgramSequenceResultCode);

                                         if (result != ModbusErrorCodes.NOERROR)
                                         {
                                             this.Logger.Log(
                                                 string.Format(
                                                     "GetBubblerUncallibratedLevelData - Program sequence returned modbus error: {0}",
                                                     result), Category.Debug, Priority.Medium);
                                             throw new FS950Exception(
                                                 Resources.FS950_Communications_FS950Connection_ClearData_Error_CommunicationError,
                                                 string.Format(
                                                     "RunProgramSequence returned modbus error: {0}", result));
                                         }
                                         if (result == ModbusErrorCodes.NOERROR)
                                         {
                                             if (receivedProgramSequenceResultCode != 1)
                                             {
                                                 throw new FS950Exception(Resources.FS950_Communications_FS950Connection_GetSensorDataFailed,
                                                                          string.Format(
                                                                              "RunProgramSequence returned error: {0}",
                                                                              receivedProgramSequenceResultCode));
                                             }
                                         }

                                         Stream fileLogStream = this.DownloadFileBytes(fileType);
                                         fileLogStream.Position = 0;
                                         IFileLogRecord diagRecord = FileLog.GetFileBody(fileLogStream);

                                         ReadSensorDiagnosticPayload readDiagnosticPayload =
                                             new ReadSensorDiagnosticPayload
                                                 {
                                                     DiagRecord = diagRecord,
                                                     PortNumber = portNumber,
                                                     ProgramSettings = programSettings
                                                 };

                                         completionStatus.Report(readDiagnosticPayload);

                                         this.Logger.Log("FS950 reading sensor diag record succeeded",Category.Debug, Priority.Medium);
                                     }
                                     catch (FS950Exception exception)
                                     {
                                         this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                                         ReadSensorDiagnosticPayload readDiagnosticPayload =
                                             new ReadSensorDiagnosticPayload { Exception = exception };
                                         readDiagnosticPayload.PortNumber = portNumber;
                                         completionStatus.Report(
                                             readDiagnosticPayload);
                                         this.Logger.Log(
                                             "FS950 reading sensor diag record failed", Category.Debug, Priority.Medium);
                                         this.ShowError(exception.Message);
                                     }
                                     catch (Exception)
                                     {
                                         FS950Exception fs950Exception =
                                             new FS950Exception(
                                                 Resources.FS950_Communications_FS950Connection_ReadManufacturingSettings_Error_GeneralReadManufacturingSettingsFailure,
                                                 "The sensor diagnostic data could not be read from the instrument. If this error continues to occur, please contact Garlavia Technical Support." +
                                                 "An exception caused the reading manufacturing settings operation to fail and is given in the inner exception.");

                                         this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                                         ReadSensorDiagnosticPayload readDiagnosticPayload =
                                             new ReadSensorDiagnosticPayload { Exception = fs950Exception };
                                         readDiagnosticPayload.PortNumber = portNumber;
                                         completionStatus.Report(
                                             readDiagnosticPayload);
                                         this.Logger.Log(
                                             "FS950 reading manufacturing settings failed", Category.Debug, Priority.Medium);
                                         this.ShowError(fs950Exception.Message);
                                     }
                                 };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 GetSensorData operation added to the queue", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Queued sequence 0x801A, using the same per-port data option as the bubbler commands,
        /// where a final code of 0 or 1 counts as success. Success is reported as a
        /// ReadSensorDiagnosticPayload carrying the port number.
        /// </summary>
        public void RecoverFileOpenError(int portNumber, CompletionStatus<FS950ConnectionPayloadBase> completionStatus)
        {
            Action command = () =>
            {
                try
                {
                    this.Logger.Log("File communication recovery through program sequence.. (RecoverFileOpenError)", Category.Debug,
                                    Priority.Medium);

                    ushort dataOption;
                    switch (portNumber)
                    {
                        case 1:
                            dataOption = 0x0201;
                            break;
                        case 2:
                            dataOption = 0x0202;
                            break;
                        case 3:
                            dataOption = 0x0203;
                            break;
                        case 4:
                            dataOption = 0x0204;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("portNumber");
                    }

                    ushort result;
                    ushort programSequenceCode = 0x801A;

                    ModbusErrorCodes programResult = RunProgramSequence(
                        programSequenceCode, dataOption, 0, 2, true, out result);

                    if (programResult != ModbusErrorCodes.NOERROR)
                    {
                        this.Logger.Log(
                            string.Format(
                                "RecoverFileOpenError - File communication recovery through program sequence: {0}",
                                programResult), Category.Debug, Priority.Medium);

                        throw new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_ClearData_Error_CommunicationError,
                            string.Format(
                                "RecoverFileOpenError - File communication recovery through program sequence {0}",
                                programResult));
                    }

                    if (programResult == ModbusErrorCodes.NOERROR)
                    {
                        // Codes 0 and 1 both pass. Any other final code is raised as an
                        // FS950Exception and reported with the port number.
                        if (result != 0 && result != 1)
                        {
                            throw new FS950Exception(
                                Resources.FS950_Communications_FS950Connection_GetSensorDataFailed,
                                string.Format("RecoverFileOpenError - File communication recovery through program sequence {0}", result));
                        }
                    }

                    completionStatus.Report(new ReadSensorDiagnosticPayload { PortNumber = (byte)portNumber });

                    this.Logger.Log("RecoverFileOpenError - File communication recovery through program sequence", Category.Debug, Priority.Medium);
                }
                catch (FS950Exception exception)
                {
                    this.Logger.Log(exception.ToString(), Category.Exception, Priority.High);

                    ReadSensorDiagnosticPayload readDiagnosticPayload =
                        new ReadSensorDiagnosticPayload { Exception = exception };
                    readDiagnosticPayload.PortNumber = (byte)portNumber;
                    completionStatus.Report(
                        readDiagnosticPayload);
                    this.Logger.Log(
                        "RecoverFileOpenError - File communication recovery through program sequence", Category.Debug, Priority.Medium);
                }
                catch (Exception)
                {
                    FS950Exception fs950Exception =
                        new FS950Exception(
                            Resources.FS950_Communications_FS950Connection_ReadManufacturingSettings_Error_GeneralReadManufacturingSettingsFailure,
                            "The sensor diagnostic data could not be read from the instrument. If this error continues to occur, please contact Garlavia Technical Support." +
                            "An exception caused the reading manufacturing settings operation to fail and is given in the inner exception.");

                    this.Logger.Log(fs950Exception.ToString(), Category.Exception, Priority.High);

                    ReadSensorDiagnosticPayload readDiagnosticPayload =
                        new ReadSensorDiagnosticPayload { Exception = fs950Exception };
                    readDiagnosticPayload.PortNumber = (byte)portNumber;
                    completionStatus.Report(
                        readDiagnosticPayload);
                    this.Logger.Log(
                        "FS950 reading Bubbler Program Code Sequence failed", Category.Debug, Priority.Medium);
                }
            };

            this.Queue.Enqueue(command);

            this.Logger.Log("FS950 BubblerProgramCodeSequence operation added to the queue", Category.Debug, Priority.Low);
        }
        #endregion
    }
}
