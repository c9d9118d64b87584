/*
 * Holds the editable program settings for an FL900 logger. A TProgramTemplate carries the site,
 * logging and alarm data, and an InstrumentDescriptor carries the modem details and a packed
 * per-port sensor type table. Settings objects for the serial ports, network, SMS, alarms and five
 * sensor ports wrap parts of the template and report changes through weak PropertyChanged
 * listeners, which this class turns into its own notifications and into an aggregated
 * ProgramSettingsModifiedFlags value. Before the template is read out (save, XML export, copy),
 * ValueTypeDataToSource pushes sensor types, units and logged channels back into it. After the
 * template is reset or overwritten (clear, load, XML import), ValueTypeDataFromSource rebuilds the
 * port managers from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.AlarmLog;
using Modbus.Garlavia.NBL.RPTemplate;
using eDataParamID = Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID;
using eSensorTypeID = Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID;
using eNBLUnitID = Modbus.Garlavia.NBL.TNBLUnits.eNBLUnitID;
using eDataSourceID = Modbus.Garlavia.NBL.TNBLDataSource.eDataSourceID;
using TimeZoneID = Modbus.Garlavia.NBL.NBLTimeZones.TimeZoneID;
using Garlavia.Melmedor.Infrastructure.Units;

namespace Garlavia.Melmedor.FL900.Programming
{
    public class ProgrammingData : IProgrammingData, IValidateData, INotifyPropertyChanged, IDisposable, IWeakEventListener, IDataErrorInfo
    {
        #region Public Constant Data

        /// <summary>
        /// Extensions are matched case-insensitively by LoadFromFile and SaveToFile. All four can
        /// be loaded, but only FL9PRG_Ext and BIN_Ext can be saved.
        /// </summary>
        private const string FL9PRG_Ext = ".fl9prg";
        private const string FL9_Ext = ".fl9";
        private const string SDF_Ext = ".sdf";
        private const string BIN_Ext = ".bin";
        /// <summary>
        /// Description and pattern pairs for a file dialog make five entries, the fifth combining
        /// all four extensions. That is why ProgramOpenFileFilterIndexAll is 5 under the dialog's
        /// 1-based filter index.
        /// </summary>
        public const string ProgramOpenFileFilter = "*.fl9prg|*.fl9prg|*.fl9|*.fl9|*.sdf|*.sdf|*.bin|*.bin|FL900|*.fl9prg;*.fl9;*.sdf;*.bin";
        public const byte ProgramOpenFileFilterIndexAll = 5;
        /// <summary>
        /// Two entries, matching the two formats SaveToFile can write; index 1 selects the
        /// FL9PRG_Ext entry.
        /// </summary>
        public const string ProgramSaveFileFilter = "*.fl9prg|*.fl9prg|*.bin|*.bin";
        public const string ProgramSaveFileDefaultExt = FL9PRG_Ext;
        public const byte ProgramSaveFileFilterIndexFl9Prg = 1;
        /// <summary>
        /// A single-entry filter, so its only valid index is 1.
        /// </summary>
        public const string SiteFileFilter = "fl9|*.fl9";
        public const byte SiteFileFilterIndexFl9 = 1;

        #endregion Public Constant Data

        #region Public Data

        /// <summary>
        /// Float comparison precision constent.
        /// </summary>
        public static float FloatModifiedCheck = 0.00000001f;

        #endregion Public Data

        #region Constructor

        /// <summary>
        /// Order matters here. The template must exist before the settings wrappers are built from
        /// its parts, and listeners must be attached before Clear(true) so its notifications reach
        /// this object. Clear's own setters (ModemEnabled, ModemType, network values) mark settings
        /// modified, so the flags are cleared last and the object starts with nothing modified.
        /// </summary>
        public ProgrammingData()
        {
            // A fixed en-US culture is used for formatted messages, the PortNSensor property names
            // and the XML exchanged in ToXml, FromXml and CopyFrom. This keeps the same decimal
            // separator whatever the user's locale.
            _enUsCultureInfo = CultureInfo.GetCultureInfo("en-US");
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _logger.Log("Creating ProgrammingData service.", Category.Debug, Priority.None);

            // Resolved before Clear(true), which reads the preferred rain and volume units from
            // it.
            UnitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();
            this.InstrumentDescriptor = new InstrumentDescriptor(new NBLCustomSlaveID());
            _programTemplate = new TProgramTemplate();

            Rs232PortSettings = new PortSettings(_programTemplate.RS232PortSettings);
            ModemPortSettings = new PortSettings(_programTemplate.ModemPortSettings);
            UsbPortSettings = new PortSettings(_programTemplate.USBPortSettings);
            this.NetworkSettings = new NetworkSettings(_programTemplate.NetworkSettings);
            this.SmsSettings = new SmsSettings(_programTemplate.SMSSettings);
            this.SystemAlarmSettings = new SystemAlarmSettings(_programTemplate.SystemAlarms);
            this.AlarmRecipients = new AlarmRecipients(_programTemplate.AlarmRecipients);

            // Port 0 is handled as the rain gauge port by SensorTypeFromInstrumentDescriptor,
            // while ports 1-4 take their sensor type from the descriptor table.
            Port0Sensor = new SensorPortManager(0);
            Port1Sensor = new SensorPortManager(1);
            Port2Sensor = new SensorPortManager(2);
            Port3Sensor = new SensorPortManager(3);
            Port4Sensor = new SensorPortManager(4);
            SupportedChannels = new ObservableCollection<SensorChannelManager>();

            // With weak listeners the sources hold no strong reference back to this object, and
            // every event arrives in ReceiveWeakEvent. An empty property name subscribes to all
            // properties. Each AddListener here has a matching RemoveListener in Dispose.
            PropertyChangedEventManager.AddListener(this.InstrumentDescriptor, this, string.Empty);
            PropertyChangedEventManager.AddListener(Rs232PortSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(ModemPortSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(UsbPortSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(this.NetworkSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(this.SmsSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(this.SystemAlarmSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(this.AlarmRecipients, this, string.Empty);
            PropertyChangedEventManager.AddListener(Port0Sensor, this, string.Empty);
            PropertyChangedEventManager.AddListener(Port1Sensor, this, string.Empty);
            PropertyChangedEventManager.AddListener(Port2Sensor, this, string.Empty);
            PropertyChangedEventManager.AddListener(Port3Sensor, this, string.Empty);
            PropertyChangedEventManager.AddListener(Port4Sensor, this, string.Empty);

            Clear(true);
            ClearProgramSettingsModifiedFlags();
            _logger.Log("ProgrammingData service created successfully.", Category.Debug, Priority.None);
        }

        #endregion Constructor

        #region Implementation of IDisposable

        /// <summary>
        /// Standard dispose pattern; the finalizer is suppressed because the only cleanup is
        /// detaching listeners.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the first call detaches the listeners. Later calls find Disposed already set and do
        /// nothing further.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    PropertyChangedEventManager.RemoveListener(this.InstrumentDescriptor, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Rs232PortSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(ModemPortSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(UsbPortSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(this.NetworkSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(this.SmsSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(this.SystemAlarmSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(this.AlarmRecipients, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Port0Sensor, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Port1Sensor, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Port2Sensor, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Port3Sensor, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Port4Sensor, this, string.Empty);
                }
            }
            Disposed = true;
        }

        #endregion Implementation of IDisposable

        #region Implementation of IWeakEventListener

        /// <summary>
        /// Handles receipt of a weak event.
        /// </summary>
        /// <returns>
        /// true if the event was handled; otherwise, false.
        /// </returns>
        /// <param name="managerType">The type of manager that routed the event.</param><param name="sender">The source object for the event.</param><param name="e">Event args that are specific to the event.</param>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property-change events are handled; anything else returns false so the weak
            // event manager knows the event was not consumed.
            var args = e as PropertyChangedEventArgs;
            if (args == null)
            {
                return false;
            }

            // Cast once up front. Non-port senders leave it null and fall through to the later
            // branches.
            var sensorPortManager = sender as SensorPortManager;
            if (sender is InstrumentDescriptor)
            {
                // A null or empty name from the descriptor means it changed as a whole. The modem
                // properties read from it are re-announced, and so are the five port properties,
                // whose sensor types it stores.
                switch (args.PropertyName)
                {
                    case null:
                    case "":
                        OnPropertyChanged("ModemType");
                        OnPropertyChanged("ServerVerificationCode");
                        OnPropertyChanged("Port0Sensor");
                        OnPropertyChanged("Port1Sensor");
                        OnPropertyChanged("Port2Sensor");
                        OnPropertyChanged("Port3Sensor");
                        OnPropertyChanged("Port4Sensor");
                        break;
                }
            }
            else if (sensorPortManager != null)
            {
                // For example, the manager for port 3 yields "Port3Sensor", the property that
                // exposes it.
                var targetPropertyName = string.Format(_enUsCultureInfo, "Port{0}Sensor", sensorPortManager.PortNumber);
                switch (args.PropertyName)
                {
                    // A whole-port change can alter that port's channel list, so SupportedChannels
                    // is rebuilt and the aggregated flags are re-announced.
                    case null:
                    case "":
                        OnPropertyChanged(targetPropertyName);
                        UpdateSupportedChannels();
                        OnPropertyChanged("ProgramSettingsModifiedFlags");
                        break;
                    // A change in a channel's logged state re-announces only the port property;
                    // the flags are not re-raised on this path.
                    case "IsLogged":
                        OnPropertyChanged(targetPropertyName);
                        break;
                    // While ClearProgramSettingsModifiedFlags resets each child, their flag
                    // notifications are dropped here. One notification is raised at the end
                    // instead of one per child.
                    case "ProgramSettingsModifiedFlags":
                        if (! IsClearingProgramSettingsModifiedFlags)
                        {
                            OnPropertyChanged(args.PropertyName);
                        }
                        break;
                }
            }
            else if (sender is PortSettings || sender is NetworkSettings ||
                sender is SmsSettings || sender is SystemAlarmSettings || sender is AlarmRecipients)
            {
                // Settings objects other than port managers only affect the aggregated flags. Both
                // a whole-object change and a flags change are forwarded as
                // ProgramSettingsModifiedFlags, and the latter is again suppressed during
                // clearing.
                switch (args.PropertyName)
                {
                    case null:
                    case "":
                        OnPropertyChanged("ProgramSettingsModifiedFlags");
                        break;
                    case "ProgramSettingsModifiedFlags":
                        if (!IsClearingProgramSettingsModifiedFlags)
                        {
                            OnPropertyChanged("ProgramSettingsModifiedFlags");
                        }
                        break;
                }
            }
            else
            {
                // Senders of any other type are reported as not handled.
                return false;
            }
            return true;
        }

        #endregion Implementation of IWeakEventListener

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref = "ProgrammingData.PropertyChanged" /> event.
        /// </summary>
        /// <param name = "propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that a handler removed between the null check
            // and the call cannot cause a null reference.
            var eventHandler = PropertyChanged;
            if (eventHandler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                eventHandler(this, e);
            }
        }

        #endregion INotifyPropertyChanged

        #region Implementation of IDataErrorInfo

        /// <summary>
        /// This property is not used for Validation in this class
        /// </summary>
        public string Error
        {
            // Reading this property throws NotImplementedException; per-property messages come
            // from the indexer below.
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// <returns>
        /// The error message for the <paramref name="columnName"/> property. The default is null.
        /// </returns>
        /// <param name="columnName">The name of the property whose error message to get.</param>
        public string this[string columnName]
        {
            get
            {
                // Null means the property is valid, and names not listed below always yield null.
                string result = null;
                switch (columnName)
                {
                    case "SiteId":
                        // SiteId must contain at least one non-whitespace character and be at most
                        // 16 characters long.
                        if (string.IsNullOrWhiteSpace(SiteId) || (SiteId.Length > 16))
                        {
                            result = Resources.FL900_Programming_ProgrammingData_FieldError_SiteId;
                        }
                        break;
                    case "Location":
                        // Location may be empty but may not be longer than 30 characters.
                        if (Location.Length > 30)
                        {
                            result = Resources.FL900_Programming_ProgrammingData_FieldError_Location;
                        }
                        break;
                    case "ModbusAddress":
                        // Accepts 1-247 inclusive, which is narrower than the 0-255 range the
                        // ModbusAddress setter will store.
                        if ((ModbusAddress < 1) || (ModbusAddress > 247))
                        {
                            result = Resources.FL900_Programming_ProgrammingData_FieldError_ModbusAddress;
                        }
                        break;
                    case "ServerVerificationCode":
                        // The code is checked only while the modem is enabled, which is why the
                        // ModemEnabled setter also raises ServerVerificationCode. When checked, it
                        // must be exactly 8 characters.
                        if (ModemEnabled)
                        {
                            if (ServerVerificationCode.Length != 8)
                            {
                                result = Resources.FL900_Programming_ValueInvalidMsg;
                            }
                        }
                        break;
                }
                return result;
            }
        }

        #endregion Implementation of IDataErrorInfo

        #region Implementation of IValidateData

        /// <summary>
        /// Stops at the first failing check and returns false. The top-level fields go through the
        /// indexer, so the same rules drive both bound error messages and this result.
        /// </summary>
        public bool Validate()
        {
            if (this["SiteId"] != null)
            {
                return false;
            }

            if (this["Location"] != null)
            {
                return false;
            }

            if (this["ModbusAddress"] != null)
            {
                return false;
            }

            // The verification code and network settings are checked only for modem types other
            // than ModemGPRS; with GPRS selected, both checks are skipped.
            if (ModemType != eModemType.ModemGPRS)
            {
                if (this["ServerVerificationCode"] != null)
                {
                    return false;
                }

                if (!this.NetworkSettings.Validate())
                {
                    return false;
                }
            }

            if (!Port0Sensor.Validate())
            {
                return false;
            }

            if (!Port1Sensor.Validate())
            {
                return false;
            }

            if (!Port2Sensor.Validate())
            {
                return false;
            }

            if (!Port3Sensor.Validate())
            {
                return false;
            }

            if (!Port4Sensor.Validate())
            {
                return false;
            }

            if (!this.SystemAlarmSettings.Validate())
            {
                return false;
            }

            if (!this.AlarmRecipients.Validate())
            {
                return false;
            }

            // Logged channels are gathered across all five ports the same way SaveChannels gathers
            // them, so passing this check means SaveChannels will not reject the logged count.
            // Enabled channel alarms are counted only there.
            var logChannels = new List<SensorChannelManager>(Port0Sensor.Channels.Where(c => c.IsLogged));
            logChannels.AddRange(Port1Sensor.Channels.Where(c => c.IsLogged));
            logChannels.AddRange(Port2Sensor.Channels.Where(c => c.IsLogged));
            logChannels.AddRange(Port3Sensor.Channels.Where(c => c.IsLogged));
            logChannels.AddRange(Port4Sensor.Channels.Where(c => c.IsLogged));

            return logChannels.Count <= MaxLoggedChannelCount;
        }

        #endregion Implementation of IValidateData

        #region Private Fields

        private readonly ILoggerFacade _logger;
        private bool Disposed { get; set; }
        /// <summary>
        /// The settings object that most properties read and write directly. Clear resets it, and
        /// LoadFromFile, CopyFrom and FromXml overwrite it; the port managers must then be reloaded
        /// through ValueTypeDataFromSource.
        /// </summary>
        protected readonly TProgramTemplate _programTemplate;
        /// <summary>
        /// Typed as IFormatProvider but cast back to CultureInfo wherever the template's XML
        /// methods need a culture.
        /// </summary>
        private readonly IFormatProvider _enUsCultureInfo;
        /// <summary>
        /// Holds this object's own modified bits plus those collected from children by
        /// GetProgramSettingsModifiedFlags. Only ClearProgramSettingsModifiedFlags resets it.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;
        /// <summary>
        /// Cache of the template's byte address. The getter and setter refresh it from the template
        /// before use, and Clear sets it to null.
        /// </summary>
        private int? _modbusAddress;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Derived classes can override this; the base value is false.
        /// </summary>
        public virtual bool ConnectionRequired
        {
            get { return false; }
        }

        /// <summary>
        /// Holds the modem type, the verification code and the packed sensor type table for ports
        /// 1-4. The instance present at construction is the one observed by the listener attached
        /// in the constructor.
        /// </summary>
        public InstrumentDescriptor InstrumentDescriptor { get; set; }

        #endregion Public Properties

        #region Protected Properties

        /// <summary>
        /// Gets the unit settings.
        /// </summary>
        /// <value>The unit settings.</value>
        protected UnitSettings UnitSettings { get; private set; }

        #endregion Protected Properties

        #region Implementation of IProgrammingData

        #region Properties of IProgrammingData

        /// <summary>
        /// True only while ClearProgramSettingsModifiedFlags resets the children, so that
        /// ReceiveWeakEvent drops their flag notifications.
        /// </summary>
        private bool IsClearingProgramSettingsModifiedFlags { get; set; }

        /// <summary>
        /// Reading merges the children's flags into the stored field. Writing is private and
        /// follows the two rules below.
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return GetProgramSettingsModifiedFlags(); }
            private set
            {
                // Clearing rule: if either modified bit is set and NothingModified is assigned,
                // the field is reset and exactly one notification is raised.
                if (((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0) &&
                    (value == SettingsModifiedType.NothingModified))
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }

                // Otherwise the assignment is skipped when it adds no new bits. Example: stored
                // NonDestructiveModified and assigned NonDestructiveModified|DestructiveModified
                // gives an AND of NonDestructiveModified, which differs from the value, so it is
                // stored and announced. Assigning NothingModified while nothing is modified also
                // returns here.
                if ((_programSettingsModifiedFlags & value) == value)
                {
                    return;
                }
                // Callers use |= through the aggregating getter, so the value already contains the
                // previous bits and the children's bits, and plain assignment loses nothing.
                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        /// <summary>
        /// The number of log channel slots in the template. It is also the limit for enabled
        /// channel alarms and the bound of both slot loops in SaveChannels.
        /// </summary>
        public int MaxLoggedChannelCount
        {
            get { return 16; }
        }

        /// <summary>
        /// This and the other template-backed properties below share one pattern. An equal value
        /// returns early with no event and no flag change; otherwise the template is written, the
        /// property announced and a modified bit added. SiteId and TimeZoneId add
        /// DestructiveModified, and the rest add NonDestructiveModified.
        /// </summary>
        public string SiteId
        {
            get { return _programTemplate.SiteID; }
            set
            {
                if (_programTemplate.SiteID == value)
                {
                    return;
                }
                _programTemplate.SiteID = value;
                OnPropertyChanged("SiteId");
                // The |= reads the aggregated getter first, then assigns through the private
                // setter with its rules.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public string Location
        {
            get { return _programTemplate.Location; }
            set
            {
                if (_programTemplate.Location == value)
                {
                    return;
                }
                _programTemplate.Location = value;
                OnPropertyChanged("Location");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float Latitude
        {
            get { return _programTemplate.GPSLatitude; }
            set
            {
                // Floats are compared against the FloatModifiedCheck tolerance instead of with ==,
                // so a difference below 1e-8 counts as no change. For example, setting 51.5 when
                // 51.5 is stored returns here.
                if (Math.Abs(_programTemplate.GPSLatitude - value) < FloatModifiedCheck)
                {
                    return;
                }
                _programTemplate.GPSLatitude = value;
                OnPropertyChanged("Latitude");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float Longitude
        {
            get { return _programTemplate.GPSLongitude; }
            set
            {
                if (Math.Abs(_programTemplate.GPSLongitude - value) < FloatModifiedCheck)
                {
                    return;
                }
                _programTemplate.GPSLongitude = value;
                OnPropertyChanged("Longitude");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public TimeZoneID TimeZoneId
        {
            get { return _programTemplate.TimeZoneID; }
            set
            {
                if (_programTemplate.TimeZoneID == value)
                {
                    return;
                }
                _programTemplate.TimeZoneID = value;
                OnPropertyChanged("TimeZoneId");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public int ModbusAddress
        {
            get
            {
                // Read back from the template on every access, so an address set by Clear or a
                // load is seen without going through the setter.
                _modbusAddress = _programTemplate.ModbusAddress;
                return _modbusAddress.Value;
            }
            set
            {
                _modbusAddress = _programTemplate.ModbusAddress;
                // The int is compared with the nullable cache refreshed from the template, so only
                // an equal stored value returns early.
                if (value == _modbusAddress)
                {
                    return;
                }

                _modbusAddress = value;
                // Only 0-255 fits the template's byte field. Any other value is not written, but
                // the change event and modified flag below are still raised, and the getter keeps
                // returning the stored byte.
                if ((_modbusAddress >= 0) && (_modbusAddress <= 255))
                {
                    _programTemplate.ModbusAddress = Convert.ToByte(_modbusAddress);
                }

                OnPropertyChanged("ModbusAddress");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public eCallInterval PrimaryServerCallInterval
        {
            get { return _programTemplate.PrimaryServerCallInterval; }
            set
            {
                if (_programTemplate.PrimaryServerCallInterval == value)
                {
                    return;
                }
                _programTemplate.PrimaryServerCallInterval = value;
                OnPropertyChanged("PrimaryServerCallInterval");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public eCallInterval SecondaryServerCallInterval
        {
            get { return _programTemplate.SecondaryServerCallInterval; }
            set
            {
                if (_programTemplate.SecondaryServerCallInterval == value)
                {
                    return;
                }
                _programTemplate.SecondaryServerCallInterval = value;
                OnPropertyChanged("SecondaryServerCallInterval");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public eMemoryMode MemoryMode
        {
            get { return _programTemplate.MemoryMode; }
            set
            {
                if (_programTemplate.MemoryMode == value)
                {
                    return;
                }
                _programTemplate.MemoryMode = value;
                OnPropertyChanged("MemoryMode");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool ModemEnabled
        {
            // Stored inverted in the template as ModemDisabled, so the setter compares and writes
            // the negation.
            get { return !_programTemplate.ModemDisabled; }
            set
            {
                if (_programTemplate.ModemDisabled == !value)
                {
                    return;
                }
                _programTemplate.ModemDisabled = !value;
                OnPropertyChanged("ModemEnabled");
                // The indexer's ServerVerificationCode rule depends on ModemEnabled, so announcing
                // it makes bound validation run again.
                OnPropertyChanged("ServerVerificationCode");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public eModemType ModemType
        {
            // Modem type and verification code live on the instrument descriptor, not the
            // template. This is why ReceiveWeakEvent re-announces them when the descriptor changes
            // as a whole.
            get { return InstrumentDescriptor.Source.ModemType; }
            set
            {
                if (InstrumentDescriptor.Source.ModemType == value)
                {
                    return;
                }
                InstrumentDescriptor.Source.ModemType = value;
                OnPropertyChanged("ModemType");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public string ServerVerificationCode
        {
            get { return this.InstrumentDescriptor.Source.ServerVerificationCode; }
            set
            {
                if (this.InstrumentDescriptor.Source.ServerVerificationCode == value)
                {
                    return;
                }
                this.InstrumentDescriptor.Source.ServerVerificationCode = value;
                OnPropertyChanged("ServerVerificationCode");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// The settings objects below wrap parts of the template and are observed through the weak
        /// listeners attached in the constructor.
        /// </summary>
        public PortSettings Rs232PortSettings { get; set; }

        public PortSettings ModemPortSettings { get; set; }

        public PortSettings UsbPortSettings { get; set; }

        public NetworkSettings NetworkSettings { get; set; }

        public SmsSettings SmsSettings { get; set; }

        public SensorPortManager Port0Sensor { get; set; }

        public SensorPortManager Port1Sensor { get; set; }

        public SensorPortManager Port2Sensor { get; set; }

        public SensorPortManager Port3Sensor { get; set; }

        public SensorPortManager Port4Sensor { get; set; }

        /// <summary>
        /// A flattened list of every channel of ports 0-4, grouped by port with port 0 first.
        /// UpdateSupportedChannels rebuilds it when a port manager reports a whole change.
        /// </summary>
        public ObservableCollection<SensorChannelManager> SupportedChannels { get; set; }

        public SystemAlarmSettings SystemAlarmSettings { get; set; }

        public AlarmRecipients AlarmRecipients { get; set; }

        public eNBLUnitID SamplerPacingUnit
        {
            get { return _programTemplate.SamplerPacingUnit; }
            set
            {
                if (_programTemplate.SamplerPacingUnit == value)
                {
                    return;
                }
                _programTemplate.SamplerPacingUnit = value;
                OnPropertyChanged("SamplerPacingUnit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public byte SamplerPacingFlowSource
        {
            get { return _programTemplate.SamplerPacingFlowSource; }
            set
            {
                if (_programTemplate.SamplerPacingFlowSource == value)
                {
                    return;
                }
                _programTemplate.SamplerPacingFlowSource = value;
                OnPropertyChanged("SamplerPacingFlowSource");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public double SamplerPacingInterval
        {
            get { return _programTemplate.SamplerPacingInterval; }
            set
            {
                // A double compared with the same float tolerance used for the coordinates.
                if (Math.Abs(_programTemplate.SamplerPacingInterval - value) < FloatModifiedCheck)
                {
                    return;
                }
                _programTemplate.SamplerPacingInterval = value;
                OnPropertyChanged("SamplerPacingInterval");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public eNBLUnitID RainTotalizerUnit
        {
            get { return _programTemplate.RainTotalizerUnit; }
            set
            {
                if (_programTemplate.RainTotalizerUnit == value)
                {
                    return;
                }
                _programTemplate.RainTotalizerUnit = value;
                OnPropertyChanged("RainTotalizerUnit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Read straight from the template; ValueTypeDataToSource is not run first.
        /// </summary>
        public int TemplateCrc { get { return _programTemplate.TemplateCRC; } }

        #endregion Properties of IProgrammingData

        #region Functions of IProgrammingData

        /// <summary>
        /// ORs each child's flags into the stored field in a fixed order, and stops consulting
        /// children once the field equals both modified bits together. The field keeps what it
        /// collects, so a child's bits stay here even after that child alone is cleared; only
        /// ClearProgramSettingsModifiedFlags resets this field.
        /// </summary>
        private SettingsModifiedType GetProgramSettingsModifiedFlags()
        {
            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= Rs232PortSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= ModemPortSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= UsbPortSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= this.NetworkSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= this.SmsSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= Port0Sensor.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= Port1Sensor.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= Port2Sensor.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= Port3Sensor.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= Port4Sensor.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= this.SystemAlarmSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= this.AlarmRecipients.ProgramSettingsModifiedFlags;
            }

            return _programSettingsModifiedFlags;
        }

        /// <summary>
        /// Resets every child first, then this object's own field; the final assignment raises one
        /// ProgramSettingsModifiedFlags notification if a modified bit was set. The children must
        /// be cleared before the field, otherwise the next getter read would OR their old bits back
        /// in.
        /// </summary>
        public void ClearProgramSettingsModifiedFlags()
        {
            IsClearingProgramSettingsModifiedFlags = true;

            Rs232PortSettings.ClearProgramSettingsModifiedFlags();
            ModemPortSettings.ClearProgramSettingsModifiedFlags();
            UsbPortSettings.ClearProgramSettingsModifiedFlags();
            this.NetworkSettings.ClearProgramSettingsModifiedFlags();
            this.SmsSettings.ClearProgramSettingsModifiedFlags();
            Port0Sensor.ClearProgramSettingsModifiedFlags();
            Port1Sensor.ClearProgramSettingsModifiedFlags();
            Port2Sensor.ClearProgramSettingsModifiedFlags();
            Port3Sensor.ClearProgramSettingsModifiedFlags();
            Port4Sensor.ClearProgramSettingsModifiedFlags();
            this.SystemAlarmSettings.ClearProgramSettingsModifiedFlags();
            this.AlarmRecipients.ClearProgramSettingsModifiedFlags();

            IsClearingProgramSettingsModifiedFlags = false;

            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        /// <summary>
        /// For ports 1-4, empties the settings blocks that belong to sensor types other than the
        /// one selected. FlowSettings is also emptied unless the port has one of four flow sensor
        /// types. Each emptied block except IM9001Settings also has its modified flags reset, and
        /// port 0 is left alone.
        /// </summary>
        public void SetUnusedSettingsToDefaults()
        {
            for (var port = 1; port <= 4; port++)
            {
                // The switch has no case for port 0, and the loop starts at 1.
                SensorPortManager sensorPort = null;
                switch (port)
                {
                    case 1:
                        sensorPort = Port1Sensor;
                        break;
                    case 2:
                        sensorPort = Port2Sensor;
                        break;
                    case 3:
                        sensorPort = Port3Sensor;
                        break;
                    case 4:
                        sensorPort = Port4Sensor;
                        break;
                }

                if (sensorPort != null)
                {
                    var isFlowDevice = false;
                    // Only FloDar, FloTote3, AV9000 and US9000 keep their FlowSettings.
                    switch (sensorPort.SensorType)
                    {
                        case eSensorTypeID.eSensorTypeFloDar:
                        case eSensorTypeID.eSensorTypeFloTote3:
                        case eSensorTypeID.eSensorTypeAV9000:
                        case eSensorTypeID.eSensorTypeUS9000:
                            isFlowDevice = true;
                            break;
                    }

                    if (sensorPort.SensorType != eSensorTypeID.eSensorTypeAV9000)
                    {
                        sensorPort.AV9000Settings.Clear();
                        sensorPort.AV9000Settings.ClearProgramSettingsModifiedFlags();
                    }

                    if (sensorPort.SensorType != eSensorTypeID.eSensorTypeFloDar)
                    {
                        sensorPort.FloDarSettings.Clear();
                        sensorPort.FloDarSettings.ClearProgramSettingsModifiedFlags();
                    }

                    if (sensorPort.SensorType != eSensorTypeID.eSensorTypeFloTote3)
                    {
                        sensorPort.FloTote3Settings.Clear();
                        sensorPort.FloTote3Settings.ClearProgramSettingsModifiedFlags();
                    }

                    // IM9001Settings is kept only for the eSensorTypeRS232PressureMantaroy type.
                    if (sensorPort.SensorType != eSensorTypeID.eSensorTypeRS232PressureMantaroy)
                    {
                        sensorPort.IM9001Settings.Clear();
                    }

                    if (sensorPort.SensorType != eSensorTypeID.eSensorTypeUS9000)
                    {
                        sensorPort.US9000Settings.Clear();
                        sensorPort.US9000Settings.ClearProgramSettingsModifiedFlags();
                    }

                    if (!isFlowDevice)
                    {
                        sensorPort.FlowSettings.Clear();
                        sensorPort.FlowSettings.ClearProgramSettingsModifiedFlags();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the list, then re-adds the channels of ports 0-4 in order, so the collection
        /// raises its own change notifications for bound views.
        /// </summary>
        private void UpdateSupportedChannels()
        {
            SupportedChannels.Clear();
            foreach (var channel in Port0Sensor.Channels)
            {
                SupportedChannels.Add(channel);
            }

            foreach (var channel in Port1Sensor.Channels)
            {
                SupportedChannels.Add(channel);
            }

            foreach (var channel in Port2Sensor.Channels)
            {
                SupportedChannels.Add(channel);
            }

            foreach (var channel in Port3Sensor.Channels)
            {
                SupportedChannels.Add(channel);
            }

            foreach (var channel in Port4Sensor.Channels)
            {
                SupportedChannels.Add(channel);
            }
        }

        /// <summary>
        /// Ports 1-4 each own one byte of the 32-bit SensorTypeTable, with port 1 in the low byte,
        /// and port 0 is always the rain gauge. Example: a table of 0x00000304 gives port 1 type
        /// 0x04 and port 2 type 0x03. Any failure, including a port above 4, is wrapped in
        /// FL900Exception.
        /// </summary>
        protected eSensorTypeID SensorTypeFromInstrumentDescriptor(byte portNumber)
        {
            try
            {
                if (portNumber > 4)
                {
                    throw new ArgumentException("Value must be 0 - 4", "portNumber");
                }

                if (portNumber == 0)
                {
                    return eSensorTypeID.eSensorTypeRainGauge;
                }

                // The shift moves the port's byte to the bottom, and the (byte) cast discards the
                // bytes of the higher ports.
                return (eSensorTypeID)(byte)((this.InstrumentDescriptor.Source.SensorTypeTable) >> (8 * (portNumber - 1)));
            }
            catch (Exception ex)
            {
                throw new FL900Exception(
                    string.Format(_enUsCultureInfo, Resources.FL900_Programming_ProgrammingData_Error_CouldNotIdentifySensorFmt, portNumber),
                    string.Format("Could not identify sensor for port {0}", portNumber),
                    ex);
            }
        }

        /// <summary>
        /// Mirrors SensorTypeFromInstrumentDescriptor. The port's byte is cleared with a mask and
        /// the new type is ORed in, leaving the other three bytes untouched. Port 0 returns without
        /// writing because its type is fixed.
        /// </summary>
        private void SensorTypeToInstrumentDescriptor(byte portNumber, eSensorTypeID sensorType)
        {
            try
            {
                if (portNumber > 4)
                {
                    throw new ArgumentException("Value must be 0 - 4", "portNumber");
                }

                if (portNumber == 0)
                {
                    return;
                }

                // Example: port 3 gives a shift of 16 and a mask of 0x00FF0000, and the unsigned
                // literal keeps port 4's mask 0xFF000000 unsigned.
                var mask = 0xFFu << (8 * (portNumber - 1));
                this.InstrumentDescriptor.Source.SensorTypeTable &= (~mask);
                this.InstrumentDescriptor.Source.SensorTypeTable |= ((uint)sensorType << (8 * (portNumber - 1)));
            }
            catch (Exception ex)
            {
                throw new FL900Exception(
                    string.Format(_enUsCultureInfo, Resources.FL900_Programming_ProgrammingData_Error_CouldNotIdentifySensorFmt, portNumber),
                    string.Format("Could not identify sensor for port {0}", portNumber),
                    ex);
            }
        }

        /// <summary>
        /// Pushes the current port, unit and channel state into the template, then returns a
        /// separate template populated from its XML. Later edits here therefore do not show in the
        /// copy. Errors from ValueTypeDataToSource occur before the try and are not rewrapped here.
        /// </summary>
        public TProgramTemplate GetProgramTemplateCopy()
        {
            ValueTypeDataToSource();
            try
            {
                var copy = new TProgramTemplate();
                // Make a copy of _programTemplate 
                copy.SetXMLString(_programTemplate.GetXMLString());
                return copy;
            }
            catch (Exception ex)
            {
                throw new FL900Exception(Resources.FL900_Programming_ProgrammingData_Error_CouldNotReadProgramSettings, "Error reading program settings.", ex);
            }
        }

        #endregion Functions of IProgrammingData

        #endregion Implementation of IProgrammingData

        #region ValueType Data Functions

        /// <summary>
        /// Writes the in-memory state back into the descriptor and template. Sensor types go into
        /// the descriptor table; then, for ports 1-4, the level, velocity and flow unit preferences
        /// and each port manager's own data; finally the logged channels and alarms. This must run
        /// before the template is read out, as SaveToFile, ToXml and GetProgramTemplateCopy do.
        /// </summary>
        private void ValueTypeDataToSource()
        {
            SensorTypeToInstrumentDescriptor(0, Port0Sensor.SensorType);
            SensorTypeToInstrumentDescriptor(1, Port1Sensor.SensorType);
            SensorTypeToInstrumentDescriptor(2, Port2Sensor.SensorType);
            SensorTypeToInstrumentDescriptor(3, Port3Sensor.SensorType);
            SensorTypeToInstrumentDescriptor(4, Port4Sensor.SensorType);

            for (var port = 1; port <= 4; port++)
            {
                PortUnitPreferences preferences;
                SensorPortManager sensorPort;
                switch (port)
                {
                    case 1:
                        preferences = _programTemplate.UnitPreferences.Port1UnitPreferences;
                        sensorPort = Port1Sensor;
                        break;
                    case 2:
                        preferences = _programTemplate.UnitPreferences.Port2UnitPreferences;
                        sensorPort = Port2Sensor;
                        break;
                    case 3:
                        preferences = _programTemplate.UnitPreferences.Port3UnitPreferences;
                        sensorPort = Port3Sensor;
                        break;
                    case 4:
                        preferences = _programTemplate.UnitPreferences.Port4UnitPreferences;
                        sensorPort = Port4Sensor;
                        break;
                    default:
                        continue;
                }

                // The units chosen on the port manager are copied into the template's per-port
                // preferences, so they travel with saved or exported data.
                preferences.LevelUnitId = sensorPort.LevelUnit;
                preferences.VelocityUnitId = sensorPort.VelocityUnit;
                preferences.FlowUnitId = sensorPort.FlowUnit;

                sensorPort.ValueTypeDataToSource();
            }

            SaveChannels();
        }

        /// <summary>
        /// Reverse direction: each port manager is rebuilt from the template using the sensor type
        /// decoded from the descriptor, so the descriptor must already hold the right table.
        /// usePreferredUnits is passed on to LoadSettings; loaders pass false, and Clear passes its
        /// own argument.
        /// </summary>
        protected virtual void ValueTypeDataFromSource(bool usePreferredUnits = true)
        {
            Port0Sensor.LoadSettings(0, SensorTypeFromInstrumentDescriptor(0), _programTemplate, usePreferredUnits);
            Port1Sensor.LoadSettings(1, SensorTypeFromInstrumentDescriptor(1), _programTemplate, usePreferredUnits);
            Port2Sensor.LoadSettings(2, SensorTypeFromInstrumentDescriptor(2), _programTemplate, usePreferredUnits);
            Port3Sensor.LoadSettings(3, SensorTypeFromInstrumentDescriptor(3), _programTemplate, usePreferredUnits);
            Port4Sensor.LoadSettings(4, SensorTypeFromInstrumentDescriptor(4), _programTemplate, usePreferredUnits);
        }

        /// <summary>
        /// Rebuilds the template's 16 log channel slots and 16 channel alarm slots from the logged
        /// channels of ports 0-4. Log slots are assigned in port order, then in channel order
        /// within each port.
        /// </summary>
        private void SaveChannels()
        {
            try
            {
                var logChannels = new List<SensorChannelManager>(
                    // Port 0 is always Rainfall.
                    Port0Sensor.Channels.Where(c => c.IsLogged));
                // The first 4 ports are variable.
                logChannels.AddRange(Port1Sensor.Channels.Where(c => c.IsLogged));
                logChannels.AddRange(Port2Sensor.Channels.Where(c => c.IsLogged));
                logChannels.AddRange(Port3Sensor.Channels.Where(c => c.IsLogged));
                logChannels.AddRange(Port4Sensor.Channels.Where(c => c.IsLogged));

                // Too many logged channels, or too many enabled alarms on them, aborts before
                // anything is written, so the template keeps its previous channels.
                if (logChannels.Count > MaxLoggedChannelCount)
                {
                    throw new FL900Exception(Resources.FL900_Programming_ProgrammingData_Error_MaxLoggedChannels, "Too many log channels are selected.");
                }

                // Counts every enabled alarm across the logged channels against the same limit as
                // the number of alarm slots.
                if (logChannels.SelectMany(c => c.ChannelAlarms, (c, a) => new { c, a }).Where(a => a.a.IsEnabled).Select(a => a.a).ToList().Count > MaxLoggedChannelCount)
                {
                    throw new FL900Exception(Resources.FL900_Programming_ProgrammingData_Error_MaxLoggedChannels, "Too many log channels are selected.");
                }

                // All alarm slots are first reset to disabled defaults, because the fill below
                // touches only as many slots as there are enabled alarms.
                for (var index = 0; index < MaxLoggedChannelCount; index++)
                {
                    var alarmSettings = _programTemplate.GetChannelAlarmSettings(index);
                    alarmSettings.Enabled = false;
                    alarmSettings.MeasurementSource = eLogChannel.eMeasurementSource0;
                    alarmSettings.TriggerType = TChannelAlarmSettings.eTriggerType.FixedThresholdMinimum;
                    alarmSettings.TriggerValue = 0.0f;
                    alarmSettings.Deadband = 1.0f;
                    alarmSettings.TimePeriodMinutes = 60;
                    alarmSettings.AlarmActionFlags = 0;
                }

                TChannelAlarmSettings channelAlarmSettings;
                var alarmIndex = 0;
                // Example: port 0 logs one channel with two enabled alarms, and port 1 logs one
                // channel with one alarm. Log slots 0 and 1 are filled and 2-15 blanked. Alarm
                // slots 0 and 1 point to log channel 0, slot 2 points to log channel 1, and slots
                // 3-15 stay disabled.
                for (var index = 0; index < MaxLoggedChannelCount; index++)
                {
                    var logChannel = _programTemplate.GetLogChannel(index);

                    var sensorChannel = index < logChannels.Count ? logChannels[index] : null;
                    if (sensorChannel == null)
                    {
                        // Unused slots are blanked with an undefined source, no sensor, and both
                        // intervals disabled.
                        logChannel.DataSource = eDataSourceID.eDataSourceUndefined;
                        logChannel.SensorType = eSensorTypeID.eSensorTypeNone;
                        logChannel.ParameterType = eDataParamID.eParamCount;
                        logChannel.Unit = eNBLUnitID.eUnitNone;
                        logChannel.PrimaryInterval = eLoggingInterval.eLogDisabled;
                        logChannel.SecondaryInterval = eLoggingInterval.eLogDisabled;
                        continue;
                    }

                    // The data source is the port number cast to the enum, so port N maps to
                    // source value N. LoadFromFile relies on the same mapping when it matches log
                    // channels to ports.
                    logChannel.DataSource = (eDataSourceID)sensorChannel.PortNumber;
                    logChannel.SensorType = sensorChannel.SensorType;

                    logChannel.ParameterType = sensorChannel.ChannelType;
                    logChannel.Unit = sensorChannel.UserUnit;
                    logChannel.PrimaryInterval = sensorChannel.PrimaryInterval;
                    logChannel.SecondaryInterval = sensorChannel.SecondaryInterval;

                    foreach (var alarm in sensorChannel.ChannelAlarms.Where(alarm => alarm.IsEnabled))
                    {
                        // alarmIndex runs across all log channels, so alarms are packed into
                        // consecutive slots; the count check above keeps it within the 16 slots.
                        channelAlarmSettings = _programTemplate.GetChannelAlarmSettings(alarmIndex++);
                        channelAlarmSettings.Enabled = true;
                        // Each alarm refers to its log channel by slot index, not by port number.
                        channelAlarmSettings.MeasurementSource = (eLogChannel)index;
                        channelAlarmSettings.TriggerType = alarm.TriggerType;
                        channelAlarmSettings.TriggerValue = alarm.TriggerValue;
                        channelAlarmSettings.Deadband = alarm.Deadband;
                        channelAlarmSettings.TimePeriodMinutes = alarm.TimePeriodMinutes;
                        // Action flags start at 0 from the reset loop, and each selected action is
                        // added through AddAlarmAction.
                        if (alarm.SendSMSFromLogger)
                        {
                            channelAlarmSettings.AddAlarmAction(TAlarmLogRec.eAlarmAction.SendSMSFromLogger);
                        }
                        if (alarm.SendEmailFromLogger)
                        {
                            channelAlarmSettings.AddAlarmAction(TAlarmLogRec.eAlarmAction.SendEmailFromLogger);
                        }
                        if (alarm.TriggerSampler)
                        {
                            channelAlarmSettings.AddAlarmAction(TAlarmLogRec.eAlarmAction.TriggerSampler);
                        }
                        if (alarm.SwitchToSecondaryLogInterval)
                        {
                            channelAlarmSettings.AddAlarmAction(TAlarmLogRec.eAlarmAction.SwitchToSecondLogInterval);
                        }
                        if (alarm.SwitchToSecondaryCallInterval)
                        {
                            channelAlarmSettings.AddAlarmAction(TAlarmLogRec.eAlarmAction.SwitchToSecondCallInterval);
                        }
                        if (alarm.SendSMSFromServer)
                        {
                            channelAlarmSettings.AddAlarmAction(TAlarmLogRec.eAlarmAction.SendSMSFromServer);
                        }
                        if (alarm.SendEmailFromServer)
                        {
                            channelAlarmSettings.AddAlarmAction(TAlarmLogRec.eAlarmAction.SendEmailFromServer);
                        }
                    }
                }
            }
            catch (FL900Exception)
            {
                // FL900Exceptions, including the count errors above, pass through unchanged; any
                // other exception is wrapped.
                throw;
            }
            catch (Exception ex)
            {
                throw new FL900Exception(Resources.FL900_Programming_ProgrammingData_Error_CouldNotSaveChannelInfo, "Error saving channel information.", ex);
            }
        }

        #endregion ValueType Data Functions

        #region Public Functions

        /// <summary>
        /// Resets the descriptor and template to defaults, sets both call intervals to no call and
        /// disables every log channel. It can also take rain and volume units from the user's
        /// preferences, then applies default modem and server settings before rebuilding the port
        /// managers. The modem and network setters mark settings modified, so a caller that needs
        /// an unmodified state must clear the flags afterwards, as the constructor does.
        /// </summary>
        public void Clear(bool usePreferredUnits = true)
        {
            try
            {
                // Drops the cached address; ModbusAddress reloads it from the template on the next
                // access.
                _modbusAddress = null;
                this.InstrumentDescriptor.Clear();
                _programTemplate.Clear();
                _programTemplate.PrimaryServerCallInterval = eCallInterval.eNoCall;
                _programTemplate.SecondaryServerCallInterval = eCallInterval.eNoCall;
                // Every log channel starts disabled; SaveChannels later fills them from the logged
                // sensor channels.
                foreach (var logChannel in _programTemplate.LogChannels)
                {
                    logChannel.PrimaryInterval = eLoggingInterval.eLogDisabled;
                    logChannel.SecondaryInterval = eLoggingInterval.eLogDisabled;
                }
                // LoadFromFile passes false here because the units then come from the loaded file.
                if (usePreferredUnits)
                {
                    _programTemplate.RainTotalizerUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForRain.MeasurementUnitType);
                    _programTemplate.SamplerPacingUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForVolume.MeasurementUnitType);
                }
                // These go through the property setters, so they raise notifications and add
                // NonDestructiveModified. ModemType writes to the descriptor that was just cleared
                // above.
                ModemEnabled = true;
                ModemType = eModemType.ModemGPRS;
                NetworkSettings.ServerIPAddress = "203.0.113.10";
                NetworkSettings.ServerPortNumber = 4020;

                // The port managers are rebuilt only after the template and descriptor hold their
                // defaults.
                ValueTypeDataFromSource(usePreferredUnits);
                // A null property name tells bindings that every property may have changed.
                OnPropertyChanged(null);
            }
            catch (Exception e)
            {
                // Any failure, including one from ValueTypeDataFromSource, becomes an
                // FL900Exception that carries the original as its inner exception.
                throw new FL900Exception(Resources.FL900_Programming_ProgrammingData_Error_CouldNotClearProgrammingData, "Could not clear the FL900 program settings.", e);
            }
        }

        /// <summary>
        /// The extension is checked before anything is cleared, so an unknown file type leaves the
        /// current settings intact. A failure after Clear(false) leaves this object cleared or
        /// partly loaded.
        /// </summary>
        public void LoadFromFile(string fileName)
        {
            try
            {
                var ext = Path.GetExtension(fileName);
                // Compared case-insensitively, so "SITE.FL9PRG" is accepted.
                if (string.IsNullOrEmpty(ext) || !new[] { FL9PRG_Ext, FL9_Ext, SDF_Ext, BIN_Ext }.Contains(ext, StringComparer.OrdinalIgnoreCase))
                {
                    throw new ArgumentException(string.Format("File type unknown for '{0}'.", fileName));
                }

                Clear(false);

                // FL9PRG_Ext, FL9_Ext and SDF_Ext all go through the site file reader, which
                // yields both a descriptor and a template.
                if (ext.Equals(FL9PRG_Ext, StringComparison.OrdinalIgnoreCase) ||
                    ext.Equals(FL9_Ext, StringComparison.OrdinalIgnoreCase) ||
                    ext.Equals(SDF_Ext, StringComparison.OrdinalIgnoreCase))
                {
                    var siteFile = new TNBLSiteData();
                    siteFile.LoadFromSiteFile(fileName);
                    this.InstrumentDescriptor.SetSource(siteFile.InstrumentDescriptor);
                    _programTemplate.SetXMLString(siteFile.ProgramTemplate.GetXMLString());
                    // Units come from the file, so preferred units are not applied.
                    ValueTypeDataFromSource(false);
                    OnPropertyChanged(null);
                } 
                else if (ext.Equals(BIN_Ext, StringComparison.OrdinalIgnoreCase))
                {
                    // A .bin file holds the descriptor followed directly by the program template
                    // in one stream, the same order SaveToFile writes them, so the two reads must
                    // stay in this order.
                    using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        var instrumentDescriptor = new NBLCustomSlaveID();
                        // Failure is reported by return value here, so it is turned into an
                        // exception that the outer catch wraps.
                        if (!instrumentDescriptor.LoadFromStream(fs))
                        {
                            throw new InvalidOperationException(string.Format(_enUsCultureInfo, "NBLCustomSlaveID.LoadFromStream failed for '{0}'", fileName));
                        }
                        var siteFile = new TProgramTemplate();
                        var programTemplateError = siteFile.LoadFromStream(fs);
                        if (programTemplateError != eProgramTemplateError.KeOk)
                        {
                            throw new InvalidOperationException(string.Format(_enUsCultureInfo, "TProgramTemplate.LoadFromFile returned: {0} for '{1}'", programTemplateError, fileName));
                        }

                        // The live descriptor and template are replaced only after both reads have
                        // succeeded.
                        this.InstrumentDescriptor.SetSource(instrumentDescriptor);
                        _programTemplate.SetXMLString(siteFile.GetXMLString());
                    }

                    // For ports 1-4 whose descriptor sensor type sorts below eSensorTypeRainGauge
                    // in the enum, the type is taken from the first log channel sourced from that
                    // port whose type sorts above eSensorTypeRainGauge. It is written into the
                    // descriptor table before the ports are rebuilt.
                    for (byte port = 1; port <= 4; port++)
                    {
                        if (this.InstrumentDescriptor.GetSensorType(port) < eSensorTypeID.eSensorTypeRainGauge)
                        {
                            for (var index = 0; index < MaxLoggedChannelCount; index++)
                            {
                                var logChannel = _programTemplate.GetLogChannel(index);
                                if ((logChannel.DataSource == (eDataSourceID)port) && (logChannel.SensorType > eSensorTypeID.eSensorTypeRainGauge))
                                {
                                    SensorTypeToInstrumentDescriptor(port, logChannel.SensorType);
                                    break;
                                }
                            }
                        }
                    }

                    // Runs after the table fix-up so the port managers see the recovered sensor
                    // types.
                    ValueTypeDataFromSource(false);
                    OnPropertyChanged(null);
                }
            }
            catch (Exception e)
            {
                // Application exceptions propagate unchanged. Everything else, including the
                // ArgumentException for an unknown extension, is wrapped in FL900Exception.
                if (e is Infrastructure.Exceptions.AppException)
                {
                    throw;
                }
                throw new FL900Exception(Resources.FL900_Programming_ProgrammingData_Error_CouldNotLoadProgrammingData, "Could not load program settings", e);
            }
        }

        public void SaveToFile(string fileName)
        {
            try
            {
                // Pushes the current state into the template before writing, so the saved data
                // includes pending port and channel edits. This happens even when the extension is
                // then rejected.
                ValueTypeDataToSource();

                var ext = Path.GetExtension(fileName);
                // A name with no extension gets FL9PRG_Ext appended; for example, "site1" is saved
                // as "site1.fl9prg".
                if (string.IsNullOrEmpty(ext))
                {
                    ext = FL9PRG_Ext;
                    fileName += ext;
                }

                if (ext.Equals(BIN_Ext, StringComparison.InvariantCultureIgnoreCase))
                {
                    // FileMode.Create truncates an existing file before the descriptor and
                    // template are written.
                    using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                    {
                        if (!this.InstrumentDescriptor.Source.SaveToStream(fs))
                        {
                            throw new InvalidOperationException(string.Format(_enUsCultureInfo, "NBLCustomSlaveID.SaveToStream failed for '{0}'", fileName));
                        }

                        // Written after the descriptor into the same stream, matching the order
                        // LoadFromFile reads.
                        var programTemplateError = _programTemplate.SaveToStream(fs);
                        if (programTemplateError != eProgramTemplateError.KeOk)
                        {
                            throw new FileLoadException(string.Format(_enUsCultureInfo, "TProgramTemplate.SaveToFile returned: {0} for '{1}'", programTemplateError, fileName));
                        }
                    }
                }
                else if (ext.Equals(FL9PRG_Ext, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Only FL9PRG_Ext is written as a site file. FL9_Ext and SDF_Ext can be
                    // loaded, but saving under them reaches the ArgumentException below.
                    var siteFile = new TNBLSiteData 
                    { 
                        InstrumentDescriptor = InstrumentDescriptor.Source, 
                        ProgramTemplate = _programTemplate 
                    };
                    siteFile.SaveToSiteFile(fileName);
                }
                else
                {
                    throw new ArgumentException(string.Format(_enUsCultureInfo, "File type unknown for '{0}'.", fileName));
                }
            }
            catch (Exception e)
            {
                // Same wrapping rule as LoadFromFile: application exceptions pass through, and
                // others become FL900Exception.
                if (e is Infrastructure.Exceptions.AppException)
                {
                    throw;
                }
                throw new FL900Exception(Resources.FL900_Programming_ProgrammingData_Error_CouldNotSaveProgrammingData, "Could not save program settings", e);
            }
        }

        /// <summary>
        /// Copies only the template, through an en-US XML round trip. The instrument descriptor is
        /// not touched, so port sensor types still come from the current descriptor when the ports
        /// are reloaded.
        /// </summary>
        public void CopyFrom(TProgramTemplate source)
        {
            try
            {
                // Serialising with the same fixed culture later used by SetXMLString keeps number
                // formatting consistent between the two calls.
                var xml = source.GetXMLString((CultureInfo)_enUsCultureInfo);

                try
                {
                    _programTemplate.SetXMLString((CultureInfo)_enUsCultureInfo, xml);
                    ValueTypeDataFromSource(false);
                    OnPropertyChanged(null);
                }
                catch (Exception ex)
                {
                    throw new FL900Exception(Resources.FL900_Programming_ProgrammingData_Error_CouldNotReadProgrammingData, "Could not read the FL900 program settings.", ex);
                }
            }
            catch (Exception e)
            {
                throw new FL900Exception(Resources.FL900_Programming_ProgrammingData_Error_CouldNotReadProgrammingData, "Could not read the FL900 program settings.", e);
            }
        }

        /// <summary>
        /// The source's ToXml pushes its own pending state into its template first. Only template
        /// data is transferred, not the source's descriptor.
        /// </summary>
        public void CopyFrom(IProgrammingData source)
        {
            FromXml(source.ToXml());
        }

        /// <summary>
        /// Pending port and channel state is written into the template before it is serialised, so
        /// the XML reflects the current edits.
        /// </summary>
        public string ToXml()
        {
            try
            {
                ValueTypeDataToSource();
                return _programTemplate.GetXMLString((CultureInfo)_enUsCultureInfo);
            }
            catch (Exception e)
            {
                throw new FL900Exception(Resources.FL900_Programming_ProgrammingData_Error_CouldNotReadProgrammingData, "Could not read the FL900 program settings.", e);
            }
        }

        /// <summary>
        /// Overwrites the template from XML in the same culture ToXml uses, then rebuilds the ports
        /// with the units stored in the data (usePreferredUnits false).
        /// </summary>
        public void FromXml(string xml)
        {
            try
            {
                _programTemplate.SetXMLString((CultureInfo)_enUsCultureInfo, xml);
            
                ValueTypeDataFromSource(false);
                OnPropertyChanged(null);
            }
            catch (Exception e)
            {
                throw new FL900Exception(Resources.FL900_Programming_ProgrammingData_Error_CouldNotReadProgrammingData, "Could not read the FL900 program settings.", e);
            }
        }

        /// <summary>
        /// Applies the preferred volume and rain units to sampler pacing and the rain totalizer
        /// through their setters, which add NonDestructiveModified, then updates port 0. A plain
        /// Exception is thrown when no volume preference is available.
        /// </summary>
        public void SetDisplayUnitsToPreferredUnitsForLogger()
        {
            if (UnitSettings.PreferredDisplayUnitsForVolume == null)
            {
                throw new Exception("Preferred Units for volume are not available");
            }
            SamplerPacingUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForVolume.MeasurementUnitType);
            RainTotalizerUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForRain.MeasurementUnitType);

            Port0Sensor.SetDisplayUnitsToPreferredUnits();
        }

        #endregion Public Functions
    }
}
