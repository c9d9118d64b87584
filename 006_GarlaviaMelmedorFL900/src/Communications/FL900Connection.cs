/*
 * Owns a single serial Modbus link to one instrument and exposes it to the rest of the application
 * as a shared, exported service. The constructor builds and configures the serial master. The
 * port, protocol, baud, parity and address properties push their values straight into that master,
 * and ConnectState plus PropertyChanged let bound views follow the link. Connect opens the port
 * and polls the slave ID until the device reports the expected type and has left detection. After
 * that, each operation takes _commLock, checks the state, switches to BulkCommandMode while it
 * talks to the device, and restores Connected in a finally block unless the caller has turned
 * BulkCommandMode on. Library events for traffic, transfer progress, link loss and port-list
 * changes are re-raised as this object's own events, and the progress and port-list handlers are
 * marshalled onto the dispatcher captured at construction.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Threading;

using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;

using static IODevice.IOSerial;

using Microsoft.Practices.Prism.Logging;

using Modbus;
using Modbus.Garlavia;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Modbus.Garlavia.NBL.RPTemplate;

using Garlavia.Melmedor.FL900.Dialogs;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.Infrastructure.Comparables;
using Garlavia.Melmedor.Infrastructure.Drivers;

using LocalizedResources = Garlavia.Melmedor.Infrastructure.Properties.Resources;

namespace Garlavia.Melmedor.FL900.Communications
{
    /// <summary>
    /// The instance is exported under both a contract name and the IFL900Connection interface, and
    /// Shared asks the container for one instance. The static _instance check in the constructor
    /// also throws if anything builds a second one directly.
    /// </summary>
    [Export("Garlavia FL900", typeof(IInstrument))]
    [Export(typeof(IFL900Connection))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FL900Connection : IFL900Connection
    {
        #region Constants

        /// <summary>
        /// Same text as the export contract name above, so code that looks instruments up by type
        /// string resolves to this class.
        /// </summary>
        public const string InstrumentType = "Garlavia FL900";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Assigned only as the last step of a successful constructor run. Dispose does not reset
        /// it, so constructing another instance in the same process throws even after the first one
        /// has been disposed.
        /// </summary>
        private static FL900Connection _instance;
        /// <summary>
        /// The one serial Modbus master that every request goes through. Dispose sets it to null,
        /// so no member should be called after disposal.
        /// </summary>
        private TNBLModbusSerial _modbusSerial;
        /// <summary>
        /// Serialises traffic on the single port. Connect, the state update at the end of
        /// Disconnect, and every read, write or program-sequence call run inside it, so two Modbus
        /// exchanges cannot interleave on the wire.
        /// </summary>
        private readonly object _commLock = new object();
        /// <summary>
        /// The dispatcher of the thread that ran the constructor. ModbusTransferProgress and
        /// ModbusPortListChanged invoke onto it so their handlers and AvailablePorts run on that
        /// thread.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        /// <summary>
        /// Formats the second, fixed-language message of each exception. The first message comes
        /// from localized resources in the current UI culture.
        /// </summary>
        private readonly CultureInfo _enUSCultureInfo;
        /// <summary>
        /// The last slave ID read by Connect or WriteProgramSettings; SiteId is derived from it.
        /// ModbusConnectedChanged sets it to null when the link drops, and ReadInstrumentDescriptor
        /// does not replace it.
        /// </summary>
        private NBLCustomSlaveID _instrumentDescriptor;
        private readonly ILoggerFacade _logger;
        private readonly IFL900DialogService _fl900DialogService;
        private CommunicationsPortComparable _selectedPort;
        /// <summary>
        /// When true, an operation's finally block leaves ConnectState at BulkCommandMode instead
        /// of returning it to Connected. A run of calls can then go through without the state
        /// flipping between them.
        /// </summary>
        private bool _bulkCommandMode;
        private ConnectState _connectState;
        private ProtocolComparable _protocol;
        private BaudRateComparable _baudRate;
        private ParityComparable _parity;
        /// <summary>
        /// Slave address sent with every request. Changing it affects only later calls, not the
        /// serial settings.
        /// </summary>
        private byte _modbusAddress;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// A second construction throws before any work is done. _instance is set only after every
        /// step below succeeds, so a constructor that throws partway leaves no registered instance
        /// behind.
        /// </summary>
        [ImportingConstructor]
        public FL900Connection(ILoggerFacade logger, IFL900DialogService fl900DialogService)
        {
            if (_instance != null)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_OnlyOneConnectionAllowed, "Only one FL900 can be connected at a time.");
            }

            _logger = logger;
            _fl900DialogService = fl900DialogService;

            _logger.Log("Creating FL900Connection", Category.Debug, Priority.None);
            // GetCultureInfo returns a cached, read-only culture object, so keeping one reference
            // for the lifetime of the connection costs nothing.
            _enUSCultureInfo = CultureInfo.GetCultureInfo("en-US");
            // CurrentDispatcher returns the dispatcher of the constructing thread, creating one if
            // that thread has none, so the object should be built on the UI thread for the
            // marshalling below to reach the UI.
            _dispatcher = Dispatcher.CurrentDispatcher;

            // NOTE: Setup modbusSerial.  
            // (The values passed in here will get overridden when we set the port, protocol, baud rate, parity, 
            //  and dataBits with values from the user interface.)
            _modbusSerial = new TNBLModbusSerial
                                {
                                    SerialBaudRate = 115200,
                                    SerialParity = eParity.pNone,
                                    SerialStopBits = eStopBits.s1,
                                    SerialDataBits = 8,
                                    ReadTimeout = 150,
                                    WriteTimeout = 50,
                                    SerialDtrEnable = false,
                                    SerialRtsEnable = false,
                                    SerialDiscardNull = false
                                };

            // NOTE: Setup modbusSerial events. 
            _modbusSerial.OnCommReceiveEvent += ModbusDataReceived;
            _modbusSerial.OnCommTransmitEvent += ModbusDataSent;
            // The progress event comes from the nested NBLModbus object rather than the serial
            // wrapper. Its handler checks thread access itself, because the event may be raised
            // off the dispatcher thread.
            _modbusSerial.NBLModbus.OnXferProgressEvent += ModbusTransferProgress;

            // NOTE: Setup modbusSerial 'delay' and 'retry' attributes.
            _modbusSerial.NBLModbus.CommandDelay = 0;
            _modbusSerial.NBLModbus.FileXferCommandDelay = 0;
            // No pause is configured between ordinary commands or file-transfer commands. Failed
            // requests are retried by the library using the retry count and delay set here.
            _modbusSerial.NumRetries = 3;
            _modbusSerial.NBLModbus.RetryDelay = 5;

            // NOTE: Protocol, Baud, and Parity will GET initialized later, when the UI sets them.  Right here we just
            //       need to set them to compatible values so the port will open. & we'll set the DataBits here as well.
            _modbusSerial.NBLModbus.Mode = ModbusMaster.ModbusMode.Rtu;
            // RTU mode is only a starting value; the Protocol setter overwrites Mode once the user
            // interface assigns a protocol.
            _modbusSerial.NBLModbus.UseModbusProtocolExtensions = true;
            _modbusSerial.NBLModbus.VarBlockSize = 1024;

            // Attached before any Connect call, so a link lost later in the session clears the
            // descriptor and state even if no operation is running.
            _modbusSerial.OnConnectedChangeEvent += ModbusConnectedChanged;

            // Written to the field directly, so no PropertyChanged is raised during construction.
            _modbusAddress = 0;

            // No handler can be subscribed while the constructor runs. This call only sets the
            // field, and it raises PropertyChanged only when the field did not already equal
            // NotConnected.
            ConnectState = ConnectState.NotConnected;
            // The collection must exist before the port-list handler is attached and before
            // RefreshAvailablePorts runs, because both call Clear and Add on it.
            AvailablePorts = new ObservableCollection<CommunicationsPortComparable>();
            _modbusSerial.OnPortListChangedEvent += ModbusPortListChanged;
            RefreshAvailablePorts();

            // Set last, so the only-one check passes again if any earlier step threw.
            _instance = this;

            _logger.Log("FL900Connection created", Category.Debug, Priority.None);
        }

        #endregion Constructor

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The delegate is copied to a local first, so a handler that unsubscribes on another
        /// thread between the null test and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;

            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        #endregion INotifyPropertyChanged Members

        #region IDisposable Members
        /// <summary>
        /// Becomes true after the first Dispose call whatever the disposing flag was, so later
        /// calls skip all cleanup.
        /// </summary>
        protected bool Disposed { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the serial master only when called with disposing true; with false it only
        /// marks the object disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    if (_modbusSerial != null)
                    {
                        _modbusSerial.Dispose();
                        _modbusSerial = null;
                    }
                }
            }

            // note disposing has been done.
            Disposed = true;
        }

        #endregion IDisposable Members


        #region IFL900Connection Members

        /// <summary>
        /// Filled in place by RefreshAvailablePorts rather than replaced, so views bound to this
        /// collection keep receiving change notifications. The private setter is used only in the
        /// constructor.
        /// </summary>
        public ObservableCollection<CommunicationsPortComparable> AvailablePorts { get; private set; }

        /// <summary>
        /// The setter copies the port name into the serial master at once, using an empty string
        /// for null. The name takes effect at the next SerialOpen in Connect.
        /// </summary>
        public CommunicationsPortComparable SelectedPort
        {
            get
            {
                return _selectedPort;
            }

            set
            {
                if (value == _selectedPort)
                {
                    return;
                }

                _selectedPort = value;
                _modbusSerial.SerialPortName = _selectedPort != null ? _selectedPort.PortName : string.Empty;
                OnPropertyChanged("SelectedPort");
            }
        }

        /// <summary>
        /// Toggling while the state is anything other than NotConnected switches ConnectState at
        /// once. For example, Connected with the flag set to true becomes BulkCommandMode, and
        /// setting it back to false returns to Connected. While NotConnected, only the flag
        /// changes.
        /// </summary>
        public bool BulkCommandMode
        {
            get
            {
                return _bulkCommandMode;
            }

            set
            {
                if (value == _bulkCommandMode)
                {
                    return;
                }

                _bulkCommandMode = value;

                if (ConnectState != ConnectState.NotConnected)
                {
                    ConnectState = _bulkCommandMode ? ConnectState.BulkCommandMode : ConnectState.Connected;
                }

                OnPropertyChanged("BulkCommandMode");
            }
        }

        /// <summary>
        /// Only this class can change the state. Each real change also raises SiteId, so bindings
        /// re-read the site after a connect, a disconnect or a switch into or out of bulk mode.
        /// </summary>
        public ConnectState ConnectState
        {
            get
            {
                return _connectState;
            }

            private set
            {
                if (value == _connectState)
                {
                    return;
                }

                _connectState = value;
                OnPropertyChanged("ConnectState");
                OnPropertyChanged("SiteId");
            }
        }

        /// <summary>
        /// Empty string while no descriptor is held, for example before the first Connect or after
        /// the link drops.
        /// </summary>
        public string SiteId
        {
            get
            {
                return _instrumentDescriptor != null ? _instrumentDescriptor.SiteID : string.Empty;
            }
        }

        /// <summary>
        /// The value must not be null, because the setter reads its ModbusProtocol straight away to
        /// set the master's Mode.
        /// </summary>
        public ProtocolComparable Protocol
        {
            get
            {
                return _protocol;
            }

            set
            {
                if (value == _protocol)
                {
                    return;
                }

                _protocol = value;
                _modbusSerial.NBLModbus.Mode = _protocol.ModbusProtocol.GetProtocolType();
                OnPropertyChanged("Protocol");
            }
        }

        /// <summary>
        /// The value must not be null; its BaudRate is copied to the serial master, and the new
        /// rate takes effect when the port is next opened.
        /// </summary>
        public BaudRateComparable BaudRate
        {
            get
            {
                return _baudRate;
            }

            set
            {
                if (value == _baudRate)
                {
                    return;
                }

                _baudRate = value;
                _modbusSerial.SerialBaudRate = _baudRate.BaudRate;
                OnPropertyChanged("BaudRate");
            }
        }

        /// <summary>
        /// The value must not be null; its Parity is converted to the library's parity type before
        /// being stored on the serial master.
        /// </summary>
        public ParityComparable Parity
        {
            get
            {
                return _parity;
            }

            set
            {
                if (value == _parity)
                {
                    return;
                }

                _parity = value;
                _modbusSerial.SerialParity = _parity.Parity.GetParityType();
                OnPropertyChanged("Parity");
            }
        }

        public byte ModbusAddress
        {
            get
            {
                return _modbusAddress;
            }

            set
            {
                if (value == _modbusAddress)
                {
                    return;
                }

                _modbusAddress = value;
                OnPropertyChanged("ModbusAddress");
            }
        }

        /// <summary>
        /// Returns at once if the port is already open. Otherwise it opens the port and keeps
        /// reading the slave ID until the device reports the expected instrument ID and is out of
        /// detection mode, allowing up to 120 s. Any failure closes the port and sets NotConnected.
        /// FL900Exception errors pass through unchanged; anything else is wrapped.
        /// </summary>
        public void Connect()
        {
            if (_modbusSerial.Connected)
            {
                return;
            }

            try
            {
                lock (_commLock)
                {
                    _logger.Log("FL900Connection connecting", Category.Info, Priority.None);
                    ConnectState = ConnectState.Connecting;


                    try
                    {
                        // NOTE: Open modbus interface.
                        if (!_modbusSerial.SerialOpen())
                        {
                            throw new FL900Exception(
                                string.Format(CultureInfo.CurrentUICulture, LocalizedResources.FL900_Communications_FL900Connection_Error_SerialOpenErrorFmt, SelectedPort.DisplayName),
                                string.Format("Could not open communication port: '{0}'.", SelectedPort.DisplayName));
                        }

                        // NOTE: Do a modbus read.  If the port is open and everything is connected, then
                        //       we should be able to retrieve info from the sensor.
                        var err = ModbusErrors.ModbusErrorCodes.TimeoutError;
                        // The field is replaced before polling, and the ref argument lets each
                        // read fill it in place. After a successful connect, SiteId therefore
                        // shows the last read.
                        _instrumentDescriptor = new NBLCustomSlaveID();
                        var start = Environment.TickCount;
                        const int TimeoutMilliseconds = 120000;
                        // Subtracting from the start tick count stays correct across the wrap of
                        // Environment.TickCount, because int subtraction is unchecked by default.
                        while (Environment.TickCount - start < TimeoutMilliseconds)
                        {
                            // Any Modbus error ends polling at once through the break. Only
                            // detection mode keeps the loop going.
                            err = _modbusSerial.NBLModbus.ReadCustomSlaveID(ModbusAddress, ref _instrumentDescriptor);

                            if (err != ModbusErrors.ModbusErrorCodes.None)
                            {
                                break;
                            }

                            // A device that answers with another instrument ID aborts the connect
                            // with a dedicated message. The outer catch rethrows it as is, after
                            // closing the port.
                            if (_instrumentDescriptor.InstrumentID != (ushort)NBLRegisters.SlaveDevices.FL900)
                            {
                                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_WrongInstrumentType, "The detected instrument is not a Garlavia FL900");
                            }

                            // Detection mode means a sensor port or the modem still reports an
                            // unknown type. The loop retries with no pause, and if the window
                            // closes first, err holds Timeout for the message below.
                            if (InDetectionMode(_instrumentDescriptor))
                            {
                                err = ModbusErrors.ModbusErrorCodes.Timeout;
                                continue;
                            }

                            // Success: the finally block sets Connected before the method returns,
                            // while the lock is still held.
                            return;
                        }

                        // Reached only through the break, carrying that read's error code, or
                        // through the 120 s window running out while the device stayed in
                        // detection mode, carrying Timeout.
                        throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Modbus function returned error code: {0}.", err));
                    }
                    finally
                    {
                        // Runs on every exit from the polling block. The state is derived from
                        // whether the port is actually open, not from which path was taken.
                        ConnectState = _modbusSerial.Connected ? ConnectState.Connected : ConnectState.NotConnected;
                        _logger.Log(string.Format("FL900Connection ConnectState: {0}", ConnectState), Category.Info, Priority.None);
                    }
                }
            }
            catch (Exception e)
            {
                // NOTE: In a failure case, we handle cleanup.
                _modbusSerial.SerialClose();
                ConnectState = ConnectState.NotConnected;

                // Errors already raised as FL900Exception, such as a port that will not open or
                // the wrong instrument type, keep their specific message. Everything else,
                // including the InvalidOperationException above, is wrapped with a generic
                // could-not-connect message.
                if (e is FL900Exception)
                {
                    throw;
                }

                throw new FL900Exception(
                    LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotConnect, 
                    "Could not connect to the FL900.", e);
            }
        }

        /// <summary>
        /// Returns at once if the port is not open. The close itself runs outside _commLock, and an
        /// exception from it is only logged. The final state is then read back from the serial
        /// master under the lock.
        /// </summary>
        public void Disconnect()
        {
            if (!_modbusSerial.Connected)
            {
                return;
            }

            _logger.Log("FL900Connection disconnecting", Category.Info, Priority.None);
            ConnectState = ConnectState.Disconnecting;

            try
            {
                try
                {
                    // NOTE: close the comm port.
                    _modbusSerial.SerialClose();
                }
                catch (Exception e)
                {
                    // NOTE: Every time we unplug, we always get an error... but it isn't useful.  So we log it and move on.
                    _logger.Log(e.ToString(), Category.Exception, Priority.High);
                }

                lock (_commLock)
                {
                    ConnectState = _modbusSerial.Connected ? ConnectState.Connected : ConnectState.NotConnected;
                    _logger.Log(string.Format("FL900Connection ConnectState: {0}", ConnectState), Category.Info, Priority.None);
                }
            }
            catch (Exception e)
            {
                // Wraps only what escapes the inner block, because errors from SerialClose are
                // already logged and swallowed.
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotDisconnect, "Could not disconnect from the FL900.", e);
            }
        }

        /// <summary>
        /// Shows a file download dialog box.
        /// </summary>
        /// <param name="owner">Owner of the modeless dialog box if not null, otherwise the dialog box 
        /// is shown with no owner window.</param>
        /// <param name="allowFileOpen">If true, shows the file download dialog box if clicking on a 
        /// output file name in the file list opens the file using the default application for the file type 
        /// if false, files are never opened</param>
        public void ShowDownloadDataDialog(object owner, bool allowFileOpen)
        {
            // Requires exactly Connected. Bulk mode, connecting and disconnecting all count as
            // busy, and the dialog is not shown.
            if (ConnectState != ConnectState.Connected)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
            }

            _fl900DialogService.ShowDownloadDialog(owner, allowFileOpen);
        }

        ///<summary>
        ///Reads the custom slave ID from the FL900 instrument
        ///</summary>
        ///<returns>The custom slave ID of the FL900 instrument</returns>
        ///<exception cref="FL900Exception">There is a problem reading from the FL900 instrument</exception>
        public NBLCustomSlaveID ReadInstrumentDescriptor()
        {
            // Reads the slave ID into a new local object, repeating until the device is out of
            // detection mode. It does not update _instrumentDescriptor.
            try
            {
                lock (_commLock)
                {
                    // This guard appears in every operation. With BulkCommandMode off, the state
                    // must be exactly Connected, so a call arriving while the state is Connecting,
                    // Disconnecting or BulkCommandMode is refused as busy. With BulkCommandMode
                    // on, any state except NotConnected passes, including the BulkCommandMode that
                    // an earlier call left behind.
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    // Shows the device as busy for the whole exchange. The finally block below
                    // undoes this unless bulk mode is on.
                    ConnectState = ConnectState.BulkCommandMode;

                    var instrumentDescriptor = new NBLCustomSlaveID();
                    try
                    {
                        var start = Environment.TickCount;
                        const int TimeoutMilliseconds = 60000;
                        // The do-while makes at least one read. Any Modbus error throws on the
                        // spot, and the loop ends only when InDetectionMode returns false.
                        do
                        {
                            var modbusError = _modbusSerial.NBLModbus.ReadCustomSlaveID(ModbusAddress, ref instrumentDescriptor);
                            if (modbusError != ModbusErrors.ModbusErrorCodes.None)
                            {
                                throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", modbusError));
                            }

                            // Checked after each successful read, so a read that finishes at 59.9
                            // s still gets one more attempt and the total can run past 60 s.
                            if (Environment.TickCount - start > TimeoutMilliseconds)
                            {
                                throw new InvalidOperationException("Sensor detection error. Please check sensor connections and try again.");
                            }
                        }
                        while (InDetectionMode(instrumentDescriptor));
                    }
                    finally
                    {
                        // Returns the state to Connected only when the caller is not in bulk mode
                        // and the state is still BulkCommandMode. A state that
                        // ModbusConnectedChanged has already set to NotConnected is left alone.
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }

                    return instrumentDescriptor;
                }
            }
            catch (Exception e)
            {
                // Every exception is wrapped here, including the busy FL900Exception from the
                // guard, so a caller sees the could-not-read message with the real cause as the
                // inner exception.
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
            finally
            {
                // Raised on every exit, success or failure, so bindings re-read SiteId after the
                // exchange.
                OnPropertyChanged("SiteId");
            }
        }

        ///<summary>
        ///Reads the program template that is written to the FL900 instrument
        ///</summary>
        ///<returns>The program template that is written to the FL900</returns>
        ///<exception cref="FL900Exception">There is a problem reading from the FL900 instrument</exception>
        public TProgramTemplate ReadProgramTemplate()
        {
            // Downloads the program template file into memory and parses it. A Modbus error and a
            // parse error are each turned into an exception, and both end up wrapped with the
            // could-not-read message.
            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    var programTemplate = new TProgramTemplate();
                    try
                    {

                        using (var memoryStream = new MemoryStream())
                        {
                            // A ref parameter must be a variable of exactly type Stream, so the
                            // MemoryStream is held in a Stream-typed local before being passed.
                            Stream modbusStream = memoryStream;
                            var modbusError = _modbusSerial.NBLModbus.VarBlockReadFile(ModbusAddress, NBLFileID.ProgramTemplate, false, ref modbusStream);

                            if (modbusError != ModbusErrors.ModbusErrorCodes.None)
                            {
                                throw new InvalidOperationException(string.Format(_enUSCultureInfo, "ReadFile(fileNumber={0}) returned modbus error: {1}.", NBLFileID.ProgramTemplate, modbusError));
                            }

                            // The download leaves the position at the end of the data. Rewinding
                            // lets LoadFromStream parse from the first byte.
                            modbusStream.Position = 0;

                            var loadFileErrors = programTemplate.LoadFromStream(modbusStream);

                            if (loadFileErrors != eProgramTemplateError.peNone)
                            {
                                throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", loadFileErrors));
                            }
                        }
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }                        
                    }

                    return programTemplate;
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
        }

        ///<summary>
        ///Writes the program template, clock and serverVerificationCode to the FL900 instrument
        ///</summary>
        ///<param name="programTemplate">The program template to write to the FL900 instrument</param>
        ///<param name="instClock">The clock to write to the FL900 instrument or null if the clock shouldn't be written to the instrument</param>
        ///<param name="serverVerificationCode">The service verification code to write to the FL900 instrument</param>
        ///<exception cref="FL900Exception">There is a problem writing to the FL900 instrument</exception>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Strings are not user visible.")]
        public void WriteProgramSettings(TProgramTemplate programTemplate, DateTime? instClock, string serverVerificationCode)
        {
            // Taken before waiting for the lock, so the clock adjustment below also counts the
            // time spent waiting for other operations.
            int start = Environment.TickCount;

            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;
                    
                    try
                    {
                        var customSlaveId = new NBLCustomSlaveID();
                        // This read is needed twice below: its ServerVerificationCode decides
                        // whether the code is rewritten, and its ProgramTemplateVersion selects
                        // the format the template is saved in.
                        var err = _modbusSerial.NBLModbus.ReadCustomSlaveID(ModbusAddress, ref customSlaveId);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }

                        // The verification code is written only when it differs, saving one
                        // exchange when the device already holds it.
                        if (customSlaveId.ServerVerificationCode != serverVerificationCode)
                        {
                            err = _modbusSerial.NBLModbus.WriteServerVerificationCode(ModbusAddress, serverVerificationCode);
                            if (err != ModbusErrors.ModbusErrorCodes.None)
                            {
                                throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                            }
                        }
                        
                        if (instClock.HasValue)
                        {
                            var newTime = instClock.Value;
                            // Moves the requested time forward by the milliseconds elapsed since
                            // the method started plus a fixed 2000. For example, a requested
                            // 10:00:00.000 with 1500 ms elapsed is written as 10:00:03.500.
                            newTime = newTime.AddMilliseconds(Environment.TickCount - start + 2000);
                            err = _modbusSerial.NBLModbus.WriteTime(ModbusAddress, Registers.ControllerTime, false, newTime);
                            if (err != ModbusErrors.ModbusErrorCodes.None)
                            {
                                throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                            }
                        }

                        using (var memoryStream = new MemoryStream())
                        {
                            // Saves the template in the format version the device reported above,
                            // so the file matches what the device expects.
                            var programTemplateError = programTemplate.SaveToStream(memoryStream, customSlaveId.ProgramTemplateVersion);
                            if (programTemplateError != eProgramTemplateError.peNone)
                            {
                                throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", programTemplateError));
                            }

                            // SaveToStream leaves the position at the end. Without seeking back,
                            // the write would send nothing.
                            memoryStream.Seek(0, SeekOrigin.Begin);

                            err = _modbusSerial.NBLModbus.VarBlockWriteFile(ModbusAddress, NBLFileID.ProgramTemplate, false, memoryStream);

                            if (err != ModbusErrors.ModbusErrorCodes.None)
                            {
                                throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                            }
                        }

                        // Re-reads into the field rather than a local, so SiteId and later reads
                        // reflect the settings just written. The finally block then raises SiteId.
                        err = _modbusSerial.NBLModbus.ReadCustomSlaveID(ModbusAddress, ref _instrumentDescriptor);

                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }                        
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotWriteToInstrument, "FL900_Communications_FL900Connection_Error_CouldNotWriteToInstrument", e);
            }
            finally
            {
                OnPropertyChanged("SiteId");
            }
        }

        ///<summary>
        ///Reads a file from the FL900 instrument and saves it to the specified file name
        ///</summary>
        ///<param name="fileNumber">The file number to read from the FL900 instrument</param>
        ///<param name="fileName">The file name to save the information from the connected instrument by fileNumber</param>
        ///<exception cref="FL900Exception">There is a problem reading from the FL900 instrument</exception>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "visualbasic", Justification = "The VB keyword is not used.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Strings are not user visible.")]
        public void ReadFile(short fileNumber, string fileName)
        {
            // FileMode.Create overwrites an existing file, and the file is created before the busy
            // check or any transfer. A refused or failed read therefore still leaves an empty or
            // partly written file at that path.
            try
            {
                using (var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    ReadFile(fileNumber, fileStream);
                }
            }
            catch (Exception e)
            {
                // The stream overload wraps all of its own failures in FL900Exception, so they
                // pass through unchanged. Only errors from creating, writing or closing the file
                // get the file-name message.
                if (e is FL900Exception)
                {
                    throw;
                }

                throw new FL900Exception(
                    string.Format(
                        CultureInfo.CurrentUICulture,
                        LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotCreateFileFmt,
                        fileName), string.Format(_enUSCultureInfo, "Could not create file: '{0}'.", fileName), e);
            }
        }

        ///<summary>
        ///Reads a file from the FL900 instrument and writes it to the specified stream
        ///</summary>
        ///<param name="fileNumber">The file number to read from the FL900 instrument</param>
        ///<param name="stream">The stream to write the file from the FL900 instrument</param>
        ///<exception cref="FL900Exception">There is a problem reading from the FL900 instrument</exception>
        public void ReadFile(short fileNumber, Stream stream)
        {
            // Downloads file fileNumber straight into the caller's stream, surrounded by
            // FileTransferStarting and FileTransferCompleted events. Progress is reported in
            // between through ModbusTransferProgress.
            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    // NOTE: This doesn't leave much chance for partially correct transfers...  any failure either erases
                    //       the file, or bad read errors show up on an inconsistent basis.. so this approach is our best option.
                    var err = ModbusErrors.ModbusErrorCodes.TimeoutError;
                    try
                    {
                        // Raised only after the guard has passed, so a busy refusal produces
                        // neither the starting nor the completed event.
                        DoFileTransferStarting();

                        err = _modbusSerial.NBLModbus.VarBlockReadFile(ModbusAddress, (ushort)fileNumber, false, ref stream);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            // This specific FL900Exception is still wrapped by the outer catch as
                            // the inner exception of a could-not-read error.
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ReadError, string.Format(_enUSCultureInfo, "ReadFile(fileNumber={0}) returned modbus error: {1}.", fileNumber, err));
                        }
                    }
                    finally
                    {
                        // The success flag is taken from the last Modbus result, so listeners see
                        // true only when the whole download returned None.
                        DoFileTransferCompleted(err == ModbusErrors.ModbusErrorCodes.None);

                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
        }

        ///<summary>
        ///Writes a file from the specified file name to the FL900 instrument
        ///</summary>
        ///<param name="fileNumber">The file number to write to the FL900 instrument</param>
        ///<param name="fileName">The file name to use to load the file from</param>
        ///<exception cref="FL900Exception">There is a problem writing to the FL900 instrument</exception>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "visualbasic", Justification = "The VB keyword is not used.")]
        public void WriteFile(short fileNumber, string fileName)
        {
            // FileMode.Open requires the file to exist. Every failure, including an FL900Exception
            // from the stream overload, is wrapped again with the could-not-write message.
            try
            {                
                using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    WriteFile(fileNumber, fileStream);
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotWriteToInstrument, "Could not write information to the connected FL900.", e);
            }
        }

        ///<summary>
        ///Writes a file to the FL900 instrument from the specified stream
        ///</summary>
        ///<param name="fileNumber">The file number to write to the FL900 instrument</param>
        ///<param name="stream">The stream to use to load the file from the FL900 instrument.</param>
        ///<exception cref="FL900Exception">There is a problem writing to the FL900 instrument</exception>
        public void WriteFile(short fileNumber, Stream stream)
        {
            // Starts as a failure code, and the finally block sits outside both the guard and the
            // lock. Any exit before a successful transfer, including a busy refusal, therefore
            // reports FileTransferCompleted with false.
            var result = ModbusErrors.ModbusErrorCodes.TimeoutError;
            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    DoFileTransferStarting();
                    // The stream is sent from its current position, so a caller passing a stream
                    // it has just written must rewind it first.
                    result = _modbusSerial.NBLModbus.VarBlockWriteFile(ModbusAddress, (ushort)fileNumber, false, stream);
                    if (result != ModbusErrors.ModbusErrorCodes.None)
                    {
                        throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_WriteError, string.Format(_enUSCultureInfo, "WriteFile (fileNumber={0}) returned modbus error: {1}.", fileNumber, result));
                    }
                }
            }
            finally
            {
                DoFileTransferCompleted(result == ModbusErrors.ModbusErrorCodes.None);
                if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                {
                    ConnectState = ConnectState.Connected;
                }
            }
        }

        ///<summary>
        ///Reads the current status from the FL900 instrument.
        ///</summary>
        ///<param name="programTemplate">The TProgramTemplate to use to get additional information for the current status.</param>
        ///<returns>The current status from the connected instrument</returns>
        ///<exception cref="FL900Exception">There is a problem reading from the FL900 instrument</exception>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Parameter validation is not required.")]
        public CurrentStatus ReadCurrentStatus(TProgramTemplate programTemplate)
        {
            // Collects four pieces of status from one exchange sequence: the slave ID, a program
            // template (the caller's, or one read from the device when null), the realtime channel
            // values, and the device clock. All four are combined into one CurrentStatus.
            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    var localProgramTemplate = programTemplate;
                    var instrumentDescriptor = new NBLCustomSlaveID();
                    // Holds one float per channel. Each float spans two 16-bit Modbus registers,
                    // which is why the read below asks for twice the channel count.
                    var realtimeData = new float[(int)NBLRegisters.RealtimeChannelDataCount];
                    var clock = DateTime.MinValue;

                    try
                    {
                        var err = _modbusSerial.NBLModbus.ReadCustomSlaveID(ModbusAddress, ref instrumentDescriptor);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }

                        // A null argument costs one extra file download and parse. Passing a
                        // template the caller already holds skips both.
                        if (localProgramTemplate == null)
                        {
                            localProgramTemplate = new TProgramTemplate();

                            using (var memoryStream = new MemoryStream())
                            {
                                Stream modbusStream = memoryStream;
                                err = _modbusSerial.NBLModbus.VarBlockReadFile(ModbusAddress, NBLFileID.ProgramTemplate, false, ref modbusStream);
                                if (err != ModbusErrors.ModbusErrorCodes.None)
                                {
                                    throw new InvalidOperationException(string.Format(_enUSCultureInfo, "ReadFile(fileNumber={0}) returned modbus error: {1}.", NBLFileID.ProgramTemplate, err));
                                }

                                modbusStream.Position = 0;

                                var templateFileError = localProgramTemplate.LoadFromStream(modbusStream);

                                if (templateFileError != eProgramTemplateError.peNone)
                                {
                                    throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", templateFileError));
                                }                                
                            }
                        }

                        // The register count is the channel count times two. For example, 8
                        // channels would request 16 registers and fill 8 floats.
                        err = _modbusSerial.NBLModbus.ReadHoldingRegisters(ModbusAddress, NBLRegisters.RealtimeChannelData, (ushort)(NBLRegisters.RealtimeChannelDataCount * 2), ref realtimeData, false);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }

                        err = _modbusSerial.NBLModbus.ReadTime(ModbusAddress, Registers.ControllerTime, false, ref clock);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }

                    // Built after the finally block has already restored the state, while
                    // _commLock is still held.
                    return new CurrentStatus(instrumentDescriptor, localProgramTemplate, realtimeData, clock);
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadCurrentStatus, "Could not read current status from the connected instrument.", e);
            }
        }

        ///<summary>
        ///Erases the logged data from the instrument
        ///</summary>
        ///<param name="timeoutSeconds">The timeout in seconds</param>
        ///<exception cref="FL900Exception">There is a problem writing to the FL900 instrument</exception>
        public void EraseLoggedData(int timeoutSeconds = 60)
        {
            // Starts the erase sequence, then polls its status about once a second until it stops
            // reporting in progress or timeoutSeconds have passed. Any final result other than
            // success throws, including a result still in progress when time runs out.
            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    try
                    {
                        ushort sequenceResultCode;
                        var err = _modbusSerial.NBLModbus.RunProgramSequence(ModbusAddress, NBLProgramSequenceCodes.EraseDataLog.Code, NBLProgramSequenceCodes.EraseDataLog.Param_Start, 5000, out sequenceResultCode);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }

                        // With the default of 60, the deadline is 60000 ms after the start call
                        // returns. Each status call may itself wait up to 5000, so the last poll
                        // can end a little after the deadline.
                        var endTime = Environment.TickCount + (timeoutSeconds * 1000);
                        while (endTime > Environment.TickCount && sequenceResultCode == NBLProgramSequenceCodes.EraseDataLog.Result_InProgress)
                        {
                            Thread.Sleep(1000);

                            err = _modbusSerial.NBLModbus.RunProgramSequence(ModbusAddress, NBLProgramSequenceCodes.EraseDataLog.Code, NBLProgramSequenceCodes.EraseDataLog.Param_GetStatus, 5000, out sequenceResultCode);
                            if (err != ModbusErrors.ModbusErrorCodes.None)
                            {
                                // A failed status call counts as still in progress, so a transient
                                // communication error keeps the loop going instead of ending it
                                // early.
                                sequenceResultCode = NBLProgramSequenceCodes.EraseDataLog.Result_InProgress;
                            }
                        }

                        // The thrown message carries the sequence result code, not a Modbus error.
                        // A loop that ran out of time reports the in-progress code here.
                        if (sequenceResultCode != NBLProgramSequenceCodes.EraseDataLog.Result_Successful)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", sequenceResultCode));
                        }
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotDeleteLoggedData, "Could not erase logged data in the connected instrument.", e);
            }
        }

        ///<summary>
        ///Gets the sensor data either with or without applied calibrations
        ///</summary>
        ///<param name="portNumber">The sensor to get the data from</param>
        ///<param name="applyCalibrations">If calibration values should be applied to the data</param>
        ///<returns>The sensor data</returns>
        ///<exception cref="FL900Exception">There is a problem reading from the instrument</exception><exception cref="ArgumentOutOfRangeException"><paramref name="portNumber"/> is invalid.</exception>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Parameter validation is not required.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Strings are not user visible.")]
        public IFileBody GetSensorData(byte portNumber, bool applyCalibrations)
        {
            // Forces a fresh sensor query on port 1 to 4, waits for it to finish, then downloads
            // and parses that port's sensor information file. Only then is the file read, so the
            // data returned reflects the query just run.
            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    try
                    {
                        ushort fileId;
                        // Ports are numbered 1 to 4. Any other value throws
                        // ArgumentOutOfRangeException inside the try, so the state is still
                        // restored, and the outer catch wraps it because it is not an
                        // FL900Exception.
                        switch (portNumber)
                        {
                            case 1:
                                fileId = NBLFileID.SensorInfoPort1;
                                break;
                            case 2:
                                fileId = NBLFileID.SensorInfoPort2;
                                break;
                            case 3:
                                fileId = NBLFileID.SensorInfoPort3;
                                break;
                            case 4:
                                fileId = NBLFileID.SensorInfoPort4;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException("portNumber");
                        }

                        int parameter;
                        if (applyCalibrations)
                        {
                            // The port number goes in the low bits and the calibration choice is
                            // OR'ed in as a flag, so a single parameter value selects both.
                            parameter = portNumber | NBLProgramSequenceCodes.ForceSensorQuery.Param_WithCalibrations;
                        }
                        else
                        {
                            parameter = portNumber | NBLProgramSequenceCodes.ForceSensorQuery.Param_WithoutCalibrations;
                        }

                        ushort sequenceResultCode;
                        var err = _modbusSerial.NBLModbus.RunProgramSequence(ModbusAddress, NBLProgramSequenceCodes.ForceSensorQuery.Code, (ushort)parameter, 5000, out sequenceResultCode);

                        // Status is polled about once a second until the result leaves InProgress,
                        // for up to 60 s; a query still in progress then fails below as not successful.
                        var endTime = Environment.TickCount + 60000;
                        while (endTime > Environment.TickCount && sequenceResultCode == NBLProgramSequenceCodes.ForceSensorQuery.Result_InProgress)
                        {
                            Thread.Sleep(1000);

                            err = _modbusSerial.NBLModbus.RunProgramSequence(ModbusAddress, NBLProgramSequenceCodes.ForceSensorQuery.Code, NBLProgramSequenceCodes.ForceSensorQuery.Param_GetStatus, 5000, out sequenceResultCode);
                        }

                        // Checked only after polling, so err holds the result of the most recent
                        // call, whether that was the starting call or the last status poll.
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new FL900Exception(string.Format(LocalizedResources.FL900_Communications_FL900Connection_Error_ErrorCodeFmt, err), string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }

                        // A query still in progress when the 60 s window closes also ends up here,
                        // because its result code is not the success code.
                        if (sequenceResultCode != NBLProgramSequenceCodes.ForceSensorQuery.Result_Successful)
                        {
                            throw new FL900Exception(string.Format(CultureInfo.CurrentUICulture, LocalizedResources.FL900_Communications_FL900Connection_Error_ErrorCodeFmt, sequenceResultCode), string.Format(_enUSCultureInfo, "Connection status: {0}.", sequenceResultCode));
                        }

                        using (var memoryStream = new MemoryStream())
                        {
                            Stream modbusStream = memoryStream;
                            var modbusErr = _modbusSerial.NBLModbus.VarBlockReadFile(ModbusAddress, fileId, false, ref modbusStream);

                            if (modbusErr != ModbusErrors.ModbusErrorCodes.None)
                            {
                                throw  new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ReadError, string.Format(_enUSCultureInfo, "ReadFile(fileNumber={0}) returned modbus error: {1}.", NBLFileID.ProgramTemplate, modbusErr));
                            }

                            modbusStream.Position = 0;
                            // The finally block runs after parsing completes, so the state returns
                            // to Connected only once the file body has been built.
                            return TFileLog.GetFileBody(modbusStream);
                        }
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Busy, error-code and read-error exceptions keep their specific messages.
                // Anything else, such as a bad port number or a parse failure, gets the generic
                // sensor-data message.
                if (e is FL900Exception)
                {
                    throw;
                }

                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotGetSensorData, "Could not read sensor data from instrument.", e);
            }
        }

        ///<summary>
        ///Reads the clock from the connected instrument
        ///</summary>
        ///<returns>The clock from the connected instrument.</returns>
        ///<exception cref="FL900Exception">There is a problem reading from the instrument</exception>
        public DateTime ReadClock()
        {
            // Reads the device clock under the usual guard. The default DateTime.MinValue is
            // always overwritten or an exception is thrown.
            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    try
                    {
                        var clock = DateTime.MinValue;
                        var err = _modbusSerial.NBLModbus.ReadTime(ModbusAddress, Registers.ControllerTime, false, ref clock);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }

                        return clock;
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
        }

        ///<summary>
        ///Starts the Sensor diagnostics on the connected instrument
        ///</summary>
        ///<param name="durationMinutes">The amount of time in minutes to run sensor diagnostics for.</param>
        ///<exception cref="FL900Exception">There was a problem reading from the instrument.</exception>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Strings are not user visible.")]
        public void StartSensorDiagnostics(short durationMinutes)
        {
            // Only starts the diagnostic sequence and does not wait for it. The duration in
            // minutes is sent as the sequence parameter.
            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    try
                    {
                        ushort sequenceResult;
                        // In an unchecked context the cast turns a negative duration into a large
                        // value; for example, -1 becomes 65535.
                        var startErr = _modbusSerial.NBLModbus.RunProgramSequence(ModbusAddress, NBLProgramSequenceCodes.SensorDiagnosticMode.Code, (ushort)durationMinutes, 5000, out sequenceResult);
                        if (startErr != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", startErr));
                        }

                        // Both success and in-progress are accepted, because the sequence is
                        // expected to keep running on the device after this call returns.
                        if (sequenceResult != NBLProgramSequenceCodes.SensorDiagnosticMode.Result_Successful && sequenceResult != NBLProgramSequenceCodes.SensorDiagnosticMode.Result_InProgress)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "SensorDiagnosticMode program sequence error: {0}", sequenceResult));
                        }
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
        }

        /// <summary>
        /// Single-register accessors follow. Each reads or writes one value at the given register
        /// address under the standard guard and bulk-state handling, turning a Modbus error into an
        /// exception that is then wrapped in FL900Exception.
        /// </summary>
        public byte ReadUInt8(ushort registerAddress)
        {
            try
            {
                // Declared outside the lock so it can be returned after the lock is released. The
                // out argument assigns it before any normal exit.
                byte result;
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    try
                    {
                        var err = _modbusSerial.NBLModbus.ReadUInt8(ModbusAddress, registerAddress, out result);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
        }

        public void WriteUInt8(ushort registerAddress, byte value)
        {
            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    try
                    {
                        var err = _modbusSerial.NBLModbus.WriteUInt8(ModbusAddress, registerAddress, value);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }            
        }

        public ushort ReadUInt16(ushort registerAddress)
        {
            try
            {
                // Same pattern as ReadUInt8, for a 16-bit register value.
                ushort result;
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    try
                    {
                        var err = _modbusSerial.NBLModbus.ReadUInt16(ModbusAddress, registerAddress, out result);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
        }

        public void WriteUInt16(ushort registerAddress, ushort value)
        {
            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    try
                    {
                        var err = _modbusSerial.NBLModbus.WriteUInt16(ModbusAddress, registerAddress, value);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
        }

        public uint ReadUInt32(ushort registerAddress)
        {
            try
            {
                // Same pattern for a 32-bit value, which spans two 16-bit registers. The library
                // call takes an extra boolean, passed as false here.
                uint result;
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    try
                    {
                        var err = _modbusSerial.NBLModbus.ReadUInt32(ModbusAddress, registerAddress, false, out result);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
        }

        public void WriteUInt32(ushort registerAddress, uint value)
        {
            try
            {
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    try
                    {
                        var err = _modbusSerial.NBLModbus.WriteUInt32(ModbusAddress, registerAddress, false, value);
                        if (err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }
                    }
                    finally
                    {
                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
        }

        /// <summary>
        /// Starts a program sequence and polls its status about once a second until it returns the
        /// success or failure code, or the timeout plus 10000 ms has passed. For example, a 30000
        /// timeout allows about 40 s of polling. The last result is returned even if it is neither
        /// code, so callers must check it.
        /// </summary>
        public ushort RunProgramSequence(ushort programSequenceCode, ushort programSequenceParameter, ushort programSequenceGetStatusCode, ushort programSequenceSuccessCode, ushort programSequenceFailedCode, ulong waitForResultTimeout, bool wakeController = false)
        {
            try
            {
                // Keeps the state at BulkCommandMode across the separate start and status calls,
                // each of which takes the lock on its own. The finally block always turns bulk
                // mode off, which returns the state to Connected even if the caller had enabled
                // bulk mode beforehand.
                BulkCommandMode = true;

                var result = RunProgramSequence(programSequenceCode, programSequenceParameter, 5000);

                var endTime = Environment.TickCount + (int)waitForResultTimeout + 10000;
                while (endTime > Environment.TickCount && (result != programSequenceSuccessCode && result != programSequenceFailedCode))
                {
                    Thread.Sleep(1000);

                    result = RunProgramSequence(programSequenceCode, programSequenceGetStatusCode, 5000);
                }

                return result;
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
            finally
            {
                BulkCommandMode = false;
            }
        }

        /// <summary>
        /// Runs one program-sequence call, with the read timeout lowered to 500 for its duration
        /// and restored in finally. A Modbus error throws only when waitForResultTimeout is above
        /// zero; with zero the error is ignored and the result is returned as the library left it.
        /// </summary>
        public ushort RunProgramSequence(ushort programSequenceCode, ushort programSequenceParameter, ulong waitForResultTimeout, bool wakeController = false)
        {
            try
            {
                ushort result;
                lock (_commLock)
                {
                    if (!BulkCommandMode || ConnectState == ConnectState.NotConnected)
                    {
                        if (ConnectState != ConnectState.Connected)
                        {
                            throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_ConnectionBusy, string.Format(_enUSCultureInfo, "Connection status: {0}.", ConnectState));
                        }
                    }

                    ConnectState = ConnectState.BulkCommandMode;

                    // Saved inside the lock so the restore in finally cannot race with another
                    // operation that also changes the timeout.
                    var oldTimeout = _modbusSerial.ReadTimeout;

                    try
                    {
                        _modbusSerial.ReadTimeout = 500;
                        var err = _modbusSerial.NBLModbus.RunProgramSequence(ModbusAddress, programSequenceCode, 
                                                                             programSequenceParameter,
                                                                             waitForResultTimeout, out result,
                                                                             wakeController);

                        if (waitForResultTimeout > 0 && err != ModbusErrors.ModbusErrorCodes.None)
                        {
                            throw new InvalidOperationException(string.Format(_enUSCultureInfo, "Connection status: {0}.", err));
                        }
                    }
                    finally
                    {
                        _modbusSerial.ReadTimeout = oldTimeout;

                        if (!BulkCommandMode && ConnectState == ConnectState.BulkCommandMode)
                        {
                            ConnectState = ConnectState.Connected;
                        }
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                throw new FL900Exception(LocalizedResources.FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument, "Could not read information from the connected FL900.", e);
            }
        }

        #endregion IFL900Connection Members

        #region Events

        /// <summary>
        /// These two are raised directly on whatever thread the library reports traffic on, without
        /// dispatcher marshalling, so handlers that touch the UI must marshal the call themselves.
        /// </summary>
        public event EventHandler<DataTransferEventArgs> DataReceived;
        public event EventHandler<DataTransferEventArgs> DataSent;

        public event EventHandler<FileTransferProgressEventArgs> FileTransferProgress;
        public event EventHandler<EventArgs> FileTransferStarting;
        public event EventHandler<FileTransferCompleteEventArgs> FileTransferCompleted;

        private void ModbusDataReceived(object sender, int bytes, string data)
        {
            var handler = DataReceived;

            if (handler != null)
            {
                handler(this, new DataTransferEventArgs(bytes, data));
            }
        }

        private void ModbusDataSent(object sender, int bytes, string data)
        {
            var handler = DataSent;

            if (handler != null)
            {
                handler(this, new DataTransferEventArgs(bytes, data));
            }
        }

        /// <summary>
        /// Only loss of the link is handled: the descriptor is cleared and the state set to
        /// NotConnected, which also raises SiteId so bindings show an empty site. A change to
        /// connected is ignored, because Connect sets the state itself.
        /// </summary>
        private void ModbusConnectedChanged(object sender, EventArgs args)
        {
            if (_modbusSerial.Connected)
            {
                return;
            }

            _instrumentDescriptor = null;
            ConnectState = ConnectState.NotConnected;
        }

        /// <summary>
        /// Invoke is synchronous, so the library's transfer thread waits until the UI-side handlers
        /// have run. The re-entrant call then passes CheckAccess and reports progress. Get and Put
        /// progress are reported the same way, and any other transfer state is dropped.
        /// </summary>
        private void ModbusTransferProgress(object sender, FileTransferState xferState, ulong curBytes, ulong maxBytes)
        {
            if (!_dispatcher.CheckAccess())
            {
                _dispatcher.Invoke(new Action(() => ModbusTransferProgress(sender, xferState, curBytes, maxBytes)));
                return;
            }

            if (xferState == FileTransferState.Get)
            {
                DoFileTransferProgress((long)curBytes, (long)maxBytes);
            }
            else if (xferState == FileTransferState.Put)
            {
                DoFileTransferProgress((long)curBytes, (long)maxBytes);
            }
        }

        /// <summary>
        /// AvailablePorts is changed only on the dispatcher thread, because collection-change
        /// notifications go to bindings that live there.
        /// </summary>
        private void ModbusPortListChanged(object sender, EventArgs args)
        {
            if (!_dispatcher.CheckAccess())
            {
                _dispatcher.Invoke(new Action(() => ModbusPortListChanged(sender, args)));
                return;
            }

            RefreshAvailablePorts();
        }

        /// <summary>
        /// Returns true while the device is still detecting hardware: the modem type is unknown, or
        /// any of sensor ports 1 to 3 reports an unknown type. For example, known sensors on ports
        /// 1 and 2 with port 3 unknown gives true. Port 4 is not checked.
        /// </summary>
        private bool InDetectionMode(NBLCustomSlaveID instrumentDescriptor)
        {
            const byte Port1 = 1;
            const byte Port3 = 3;

            for (var i = Port1; i <= Port3; i++)
            {
                // The modem test does not depend on i, so an unknown modem returns true on the
                // first pass of the loop.
                if (instrumentDescriptor.GetSensorType(i) == TNBLSensorTypes.eSensorTypeID.stUnknown
                    || instrumentDescriptor.ModemType == eModemType.eMT_Unknown)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the list from the library's current port list. Non-USB serial ports are always
        /// listed, while USB serial ports are kept only when their device description contains
        /// "FL-9XX". SelectedPort is not changed, even if its port is no longer in the list.
        /// </summary>
        private void RefreshAvailablePorts()
        {
            _logger.Log("FL900Connection.RefreshAvailablePorts()", Category.Info, Priority.None);
            AvailablePorts.Clear();
            foreach (var portInfo in _modbusSerial.PortList)
            {
                _logger.Log(string.Format("Detected: {0} ({1})", portInfo.PortName, portInfo.DeviceDesc), Category.Info, Priority.None);
                if (portInfo.IsUSBSER && !portInfo.DeviceDesc.Contains("FL-9XX"))
                {
                    continue;
                }

                var ccp = new CommunicationsPortComparable(portInfo.PortName, portInfo.IsUSBSER, portInfo.DeviceDesc);
                AvailablePorts.Add(ccp);
            }
        }

        /// <summary>
        /// Called from ModbusTransferProgress after marshalling, so progress handlers run on the
        /// dispatcher thread.
        /// </summary>
        private void DoFileTransferProgress(long curBytes, long maxBytes)
        {
            var handler = FileTransferProgress;

            if (handler != null)
            {
                handler(this, new FileTransferProgressEventArgs(curBytes, maxBytes));
            }
        }

        /// <summary>
        /// Raised on the thread that ran the transfer call, at the end of ReadFile or WriteFile on
        /// the stream.
        /// </summary>
        private void DoFileTransferCompleted(bool success)
        {
            var handler = FileTransferCompleted;

            if (handler != null)
            {
                handler(this, new FileTransferCompleteEventArgs(success));
            }
        }

        private void DoFileTransferStarting()
        {
            var handler = FileTransferStarting;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion Events
    }
}
