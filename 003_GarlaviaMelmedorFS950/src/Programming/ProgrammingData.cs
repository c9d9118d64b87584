/*
 * Holds one instrument's editable program and sits between the views and the underlying general,
 * manufacturing and program settings and the instrument descriptor. The constructor wraps these
 * objects in child managers for ports, sensors, alarms, analog and digital I/O and totalizers. All
 * of those children share the same program template, and this class listens to them through weak
 * property-change events so it can rebuild the channel list and re-raise notifications.
 * ValueTypeDataFromSource pushes template contents into the managers, and ValueTypeDataToSource
 * pulls the managers' state back into the template and descriptor, so every load, copy, export and
 * save calls one of them first. Modified-state flags are gathered from every child, and validation
 * walks the children in a fixed order.
 */
namespace Garlavia.Melmedor.FS950.Programming
{
    using Garlavia.Melmedor.FS950.Comparables;
    using Garlavia.Melmedor.FS950.Converters;
    using Garlavia.Melmedor.FS950.Exceptions;
    using Garlavia.Melmedor.Infrastructure;
    using Garlavia.Melmedor.Infrastructure.Exceptions;
    using Garlavia.Melmedor.Infrastructure.Units;
    using Garlavia.Melmedor.Infrastructure.ValidationRules;
    using Modbus.Garlavia.FS950.ExtensionMethods;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.GeneralSettings;
    using Modbus.Garlavia.FS950.InstrumentDescriptor;
    using Modbus.Garlavia.FS950.MfgSettings;
    using Modbus.Garlavia.FS950.ProgramSettings;
    using Modbus.Garlavia.FS950.SiteFile;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using System;
    using TimeZone = Garlavia.Melmedor.FS950.TimeZone;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows; // for System.Windows.IWeakEventListener
    using Properties = Garlavia.Melmedor.Infrastructure.Properties;

    /// <summary>
    /// The class raises PropertyChanged for its own properties. Through IWeakEventListener, child
    /// managers report their changes without holding a strong reference back to this object. The
    /// IDataErrorInfo indexer supplies per-field messages, and both Validate overloads reuse it for
    /// the general-settings checks before asking each child to validate itself.
    /// </summary>
    public class ProgrammingData : INotifyPropertyChanged, IDisposable, IWeakEventListener, IProgrammingData, IValidateData, IValidateDataWithErrorMessages, IDataErrorInfo
    {
        /// <summary>
        /// Only the TimeZoneId setter reads and clears this field. As a result, only the first real
        /// time-zone change passes through the modified-flags setter; later changes just store the
        /// value and raise TimeZoneId.
        /// </summary>
        private bool _firstTime = true;

        #region Constants

        /// <summary>
        /// LoadFromFile accepts only FS9PRG_Ext, FS9_Ext and SDF_Ext, compared without regard to
        /// case. SaveToFile writes only FS9PRG_Ext and appends it when the given name has no
        /// extension.
        /// </summary>
        private const string FS9PRG_Ext = ".fl1prg";
        private const string FS9_Ext = ".fl1";
        private const string SDF_Ext = ".sdf";
        private const string BIN_Ext = ".bin";

        /// <summary>
        /// All file types that can be opened, both program and data.
        /// </summary>
        public const string ProgramOpenFileFilter = "*.fl1prg|*.fl1prg|*.fl1|*.fl1|*.sdf|*.sdf|FL1500|*.fl1prg;*.fl1;*.sdf;*";

        /// <summary>
        /// Index of file type that can be open both program and data
        /// </summary>
        public const byte ProgramOpenFileFilterIndexAll = 5;

        /// <summary>
        /// Filter for saving program files.
        /// </summary>
        public const string ProgramSaveFileFilter = "*.fl1prg|*.fl1prg";

        /// <summary>
        /// Default extension for saving program files.
        /// </summary>
        public const string ProgramSaveFileDefaultExt = ".fl1prg";

        /// <summary>
        /// 1-based index of ".fl1prg" type file in the program save filter.
        /// </summary>
        public const byte ProgramSaveFileFilterIndexFl9Prg = 1;

        /// <summary>
        /// Filter for saving site files (to be used with _Filters).
        /// </summary>
        public const string SiteFileFilter = "fl1|*.fl1";

        /// <summary>
        /// 1-based index of ".FL1" type file in the site save filter.
        /// </summary>
        public const byte SiteFileFilterIndexFl9 = 1;
        #endregion

        /// <summary>
        /// The logger is resolved from the service locator in the constructor and used only to
        /// write debug entries at the start and end of construction. If construction throws, only
        /// the first entry appears.
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// This is the one program template handed to every child settings object in the
        /// constructor. Because the reference is readonly, loads change its contents through Clear
        /// or SetXMLString instead of replacing it, so the children keep pointing at the live data.
        /// </summary>
        protected readonly ProgramSettings _programTemplate;
        /// <summary>
        /// SiteId, Location, GPS coordinates, Modbus address, RS-485 baud rate and parity, and the
        /// time zone all read and write through this object. LoadFromFile refills it from the
        /// file's XML.
        /// </summary>
        protected readonly GeneralSettings _generalSettings;
        protected readonly MfgSettings _mfgSettings;
        /// <summary>
        /// This field is not readonly because LoadFromFile passes it by ref to the file
        /// descriptor's CopyTo. Afterwards the InstrumentDescriptor wrapper is re-pointed with
        /// SetSource so both refer to the same object.
        /// </summary>
        protected Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor _instrumentDescriptor;

        /// <summary>
        /// The en-US culture is used for string formatting and for every XML read and write of the
        /// template. Numbers are therefore written and parsed with '.' as the decimal separator
        /// whatever the user's culture.
        /// </summary>
        private readonly IFormatProvider _enUsCultureInfo;

        #region Private fields
        /// <summary>
        /// The constructor seeds these three port objects once from the general settings. The usb
        /// object gets only its timeouts, with no baud rate, parity or register order. Each is then
        /// wrapped in a PortSettings view model.
        /// </summary>
        private Modbus.Garlavia.FS950.ProgramSettings.PortSettings rs485Settings;
        private Modbus.Garlavia.FS950.ProgramSettings.PortSettings modemSettings;
        private Modbus.Garlavia.FS950.ProgramSettings.PortSettings usbSettings;
        /// <summary>
        /// This is the backing field for IsModelTypeAdvanced. LoadFromFile writes it directly from
        /// the file's manufacturing settings, bypassing the property's notification. SaveToFile
        /// turns it back into the model type it writes.
        /// </summary>
        private bool _isModelTypeAdvanced;
        /// <summary>
        /// These seven fields hold the totalizer enable flags that SetTotalizerSettings copies from
        /// the template right after a file load. UpdateViewModels writes them back into the
        /// template when no instrument connection is required.
        /// </summary>
        private bool _isPort1Enable;
        private bool _isPort2Enable;
        private bool _isPort3Enable;
        private bool _isPort4Enable;
        private bool _isInternalEnable;
        private bool _isIo90001Enable;
        private bool _isIo90002Enable;

        /// <summary>
        /// This field holds this object's own flags. The ProgramSettingsModifiedFlags getter ORs
        /// every child's flags into it, so it accumulates. Only the setter's reset branch, reached
        /// through ClearProgramSettingsModifiedFlags, sets it back to NothingModified.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;
        #endregion

        #region Constructors

        public ProgrammingData()
        {
            _enUsCultureInfo = CultureInfo.GetCultureInfo("en-US");

            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _logger.Log("Creating ProgrammingData service.", Category.Debug, Priority.None);

            // UnitSettings must be resolved before the Clear call at the end of the constructor,
            // because Clear reads the preferred display units for length, rain, velocity, flow,
            // volume and temperature.
            UnitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();


            IsModelTypeAdvanced = true;
            
            // The raw descriptor is created first and then wrapped. ModemType,
            // ServerVerificationCode and the port sensor types all go through the wrapper's
            // Source, which starts as this same object.
            _instrumentDescriptor = new Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor();
            InstrumentDescriptor = new Programming.InstrumentDescriptor(_instrumentDescriptor);


            // The three settings objects must exist before any child is built, because the port,
            // network, SMS, alarm, analog, digital and totalizer objects below all take them or
            // their parts as constructor arguments.
            _programTemplate = new ProgramSettings();
            _generalSettings = new GeneralSettings();
            _mfgSettings = new MfgSettings();

            // The RS-485 port object receives the general settings' current baud rate, timeouts,
            // parity and register order. The public wrapper built from it is named
            // Rs232PortSettings.
            rs485Settings = new Modbus.Garlavia.FS950.ProgramSettings.PortSettings();
            rs485Settings.BaudRate = _generalSettings.Rs485BaudRate;
            rs485Settings.MinResponseTime = _generalSettings.Rs485MinimumTimeout;
            rs485Settings.MaxResponseTime = _generalSettings.Rs485MaximumTimeout;
            rs485Settings.Parity = _generalSettings.Rs485Parity;
            rs485Settings.RegisterOrder = _generalSettings.Rs485RegisterDataOrder;

            modemSettings = new Modbus.Garlavia.FS950.ProgramSettings.PortSettings();
            modemSettings.BaudRate = _generalSettings.ModemBaudRate;
            modemSettings.MinResponseTime = _generalSettings.ModemMinimumTimeout;
            modemSettings.MaxResponseTime = _generalSettings.ModemMaximumTimeout;
            modemSettings.Parity = _generalSettings.ModemParity;
            modemSettings.RegisterOrder = _generalSettings.ModemRegisterDataOrder;

            usbSettings = new Modbus.Garlavia.FS950.ProgramSettings.PortSettings();
            usbSettings.MinResponseTime = _generalSettings.UsbMinimumTimeout;
            usbSettings.MaxResponseTime = _generalSettings.UsbMaximumTimeout;

            Rs232PortSettings = new PortSettings(rs485Settings);
            ModemPortSettings = new PortSettings(modemSettings);
            UsbPortSettings = new PortSettings(usbSettings);

            // The network and SMS view models wrap the server-settings parts of the general
            // settings, not the program template.
            NetworkSettings = new NetworkSettings(_generalSettings.ServerSettings);
            SmsSettings = new SmsSettings(_generalSettings.SmsServerSettings);

            // The alarm, recipient, analog, digital and totalizer objects all receive the same
            // _programTemplate. A later SetXMLString on the template is therefore visible to them
            // without rebuilding them.
            SystemAlarmSettings = new SystemAlarmSettings(_programTemplate);
            ChannelAlarmSettings = new ChannelAlarmSettings(_programTemplate);
            AlarmRecipients = new AlarmRecipients(_programTemplate.AlarmRecipients);
            SystemAlarmRecipients = new AlarmRecipients(_programTemplate.SystemAlarmRecipients);

            // Port managers 0 to 4 each get a back-reference to this object.
            // SensorTypeFromInstrumentDescriptor always gives port 0 the SINGLE_AI_MODULE sensor
            // type, while ports 1 to 4 take their types from the descriptor.
            Port0Sensor = new SensorPortManager(0, this);
            Port1Sensor = new SensorPortManager(1, this);
            Port2Sensor = new SensorPortManager(2, this);
            Port3Sensor = new SensorPortManager(3, this);
            Port4Sensor = new SensorPortManager(4, this);

            AnalogInputSettings = new AnalogInputSettings(_programTemplate);
            AnalogOutputSettings = new AnalogOutputSettings(_programTemplate);
            DigitalInputSettings = new DigitalInputSettings(_programTemplate);
            DigitalOutputSettings = new DigitalOutputSettings(_programTemplate);

            // These three analog-input channel managers start with a fixed analog channel type.
            // ValueTypeDataFromSource later sets ChannelType to the configured parameter type, and
            // SaveChannels relies on OriginalChannelType to write them back under the Internal or
            // IO9000 source.
            AnalogInputInternalChannelManager = new SensorChannelManager(null, Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInput0_20Milliamps, this, AnalogInputSettings);
            AnalogInputAChannelManager = new SensorChannelManager(null, Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInputA0_20Milliamps, this, AnalogInputSettings);
            AnalogInputBChannelManager = new SensorChannelManager(null, Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInputB0_20Milliamps, this, AnalogInputSettings);
            TotalizerSettings = new TotalizerSettings(_programTemplate);

            // The list stays empty until the first UpdateSupportedChannels call, which is
            // triggered from ReceiveWeakEvent.
            SupportedChannels = new ObservableCollection<SensorChannelManager>();

            // Passing string.Empty subscribes to changes of every property. The weak event manager
            // keeps no strong reference from the children to this object. Registration happens
            // before Clear, so the changes Clear makes in the children are routed through
            // ReceiveWeakEvent.
            PropertyChangedEventManager.AddListener(InstrumentDescriptor, this, string.Empty);
            PropertyChangedEventManager.AddListener(Rs232PortSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(ModemPortSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(UsbPortSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(NetworkSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(SmsSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(SystemAlarmSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(ChannelAlarmSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(AlarmRecipients, this, string.Empty);
            PropertyChangedEventManager.AddListener(Port0Sensor, this, string.Empty);
            PropertyChangedEventManager.AddListener(Port1Sensor, this, string.Empty);
            PropertyChangedEventManager.AddListener(Port2Sensor, this, string.Empty);
            PropertyChangedEventManager.AddListener(Port3Sensor, this, string.Empty);
            PropertyChangedEventManager.AddListener(Port4Sensor, this, string.Empty);
            PropertyChangedEventManager.AddListener(AnalogInputInternalChannelManager, this, string.Empty);
            PropertyChangedEventManager.AddListener(AnalogInputAChannelManager, this, string.Empty);
            PropertyChangedEventManager.AddListener(AnalogInputBChannelManager, this, string.Empty);
            PropertyChangedEventManager.AddListener(AnalogOutputSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(AnalogInputSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(DigitalInputSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(DigitalOutputSettings, this, string.Empty);
            PropertyChangedEventManager.AddListener(TotalizerSettings, this, string.Empty);
            ActiveSystemAlarms = new ObservableCollection<ActiveSystemAlarm>();
            // The list gets one entry per BaudRateType value, stored as its integer value.
            // SelectedBaudRate finds the current entry by comparing that integer with the stored
            // enum cast to int.
            BaudRateList = new List<BaudRateComparable>();
            foreach (BaudRateType br in Enum.GetValues(typeof(BaudRateType)))
            {
                BaudRateList.Add(new BaudRateComparable((int)br));
            }
            ParityList = new List<ParityComparable>();
            foreach (ParityType pt in Enum.GetValues(typeof(ParityType)))
            {
                ParityList.Add(new ParityComparable(pt));
            }

            // Clear assigns defaults through setters that mark the program as modified; for
            // example, the SiteId setter adds DestructiveModified. Clearing the flags afterwards
            // makes a freshly built instance report nothing modified.
            Clear();
            ClearProgramSettingsModifiedFlags();

            _logger.Log("ProgrammingData service created successfully.", Category.Debug, Priority.None);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Dispose (release unmanaged resources, if any), and do other cleanup.
        /// </summary>
        public void Dispose()
        {
            // The public Dispose runs the managed cleanup and then tells the garbage collector
            // that no finalizer run is needed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Disposed is set even when disposing is false. A second call therefore skips the
            // listener removal.
            if (!Disposed)
            {
                if (disposing)
                {
                    // This removes the weak listeners registered in the constructor, so the child
                    // objects stop calling ReceiveWeakEvent on this instance after disposal.
                    PropertyChangedEventManager.RemoveListener(InstrumentDescriptor, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Rs232PortSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(ModemPortSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(UsbPortSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(NetworkSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(SmsSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(SystemAlarmSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(ChannelAlarmSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(AlarmRecipients, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(SystemAlarmRecipients, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Port0Sensor, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Port1Sensor, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Port2Sensor, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Port3Sensor, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(Port4Sensor, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(AnalogInputSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(AnalogOutputSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(DigitalInputSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(DigitalOutputSettings, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(TotalizerSettings, this, string.Empty);
                }
            }

            Disposed = true;
        }

        #endregion IDisposable

        #region IWeakEventListener
        /// <summary>
        /// Dispatches each child's property change according to the type of the sender. It returns
        /// false when the arguments are not PropertyChangedEventArgs or when the sender matches
        /// none of the handled types, and true once a branch has handled the change.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var e1 = e as PropertyChangedEventArgs;
            if (e1 == null)
            {
                return false;
            }
            // Only whole-object notifications from the descriptor wrapper (a null or empty
            // property name) are acted on. They re-raise the modem properties and all five port
            // properties, whose values are read from the descriptor.
            if (sender is InstrumentDescriptor)
            {
                switch (e1.PropertyName)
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
                    default:
                        break;
                }
                return true;
            }
            var spm = sender as SensorPortManager;
            if (spm != null)
            {
                // The name of the matching property is built from the port number; for example,
                // PortNumber 3 gives "Port3Sensor". The en-US culture keeps the digit formatting
                // fixed.
                var portName = string.Format(_enUsCultureInfo, "Port{0}Sensor", spm.PortNumber);
                switch (e1.PropertyName)
                {
                    case null:
                    case "":
                        // A whole-port refresh can change the port's channel set, so the
                        // supported-channel list is rebuilt and the aggregated modified flags are
                        // re-announced.
                        OnPropertyChanged(portName);
                        UpdateSupportedChannels();
                        OnPropertyChanged("ProgramSettingsModifiedFlags");
                        break;
                    case "IsLogged":
                        OnPropertyChanged(portName);
                        OnPropertyChanged("InputSource");
                        break;
                    case "ProgramSettingsModifiedFlags":
                        // During ClearProgramSettingsModifiedFlags each child's reset raises this
                        // name. Dropping it here avoids one notification per child; the clear ends
                        // with a single reset through the setter.
                        if (IsClearingProgramSettingsModifiedFlags)
                        {
                            break;
                        }
                        OnPropertyChanged(e1.PropertyName);
                        break;
                    case "UserUnit":
                        OnPropertyChanged(e1.PropertyName);
                        break;
                    default:
                        break;
                }
                return true;
            }
            // A ChannelAlarmManager sender raises Units and does not return here. Execution
            // continues to the type checks below, which decide the return value.
            var chm = sender as ChannelAlarmManager;
            if(null != chm)
            {
                OnPropertyChanged("Units");
            }
            var cm = sender as SensorChannelManager;
            if (cm != null)
            {
                switch (e1.PropertyName)
                {
                    case null:
                    case "":
                        // A whole-manager change from an analog channel can alter logging or
                        // enablement, so the channel list is rebuilt and the flags, ChannelAlarms
                        // and AnalogInputsAvailable are re-announced.
                        UpdateSupportedChannels();
                        OnPropertyChanged("ProgramSettingsModifiedFlags");
                        OnPropertyChanged("ChannelAlarms");
                        OnPropertyChanged("AnalogInputsAvailable");
                        break;
                    case "IsLogged":
                        OnPropertyChanged("ProgramSettingsModifiedFlags");
                        OnPropertyChanged("InputSource");
                        break;
                    case "ProgramSettingsModifiedFlags":
                        if (IsClearingProgramSettingsModifiedFlags)
                        {
                            break;
                        }
                        OnPropertyChanged("ProgramSettingsModifiedFlags");
                        break;
                    case "AnalogInputsAvailable":
                        OnPropertyChanged("AnalogInputsAvailable");
                        break;
                    default:
                        break;
                }
                return true;
            }
            var ts = sender as TotalizerSettings;
            if (ts != null)
            {
                // Flow, analog and IO totalizer property names are forwarded under the same name.
                // Any other property from TotalizerSettings, except ProgramSettingsModifiedFlags,
                // is handled without further notification.
                switch (e1.PropertyName)
                {
                    case "Flow1":
                        OnPropertyChanged("Flow1");
                        break;
                    case "Flow2":
                        OnPropertyChanged("Flow2");
                        break;
                    case "Flow3":
                        OnPropertyChanged("Flow3");
                        break;
                    case "Flow4":
                        OnPropertyChanged("Flow4");
                        break;
                    case "AnalogAI":
                        OnPropertyChanged("AnalogAI");
                        break;
                    case "IO90001":
                        OnPropertyChanged("IO90001");
                        break;
                    case "IO90002":
                        OnPropertyChanged("IO90002");
                        break;
                    case "ProgramSettingsModifiedFlags":
                        if (IsClearingProgramSettingsModifiedFlags)
                        {
                            break;
                        }
                        OnPropertyChanged("ProgramSettingsModifiedFlags");
                        break;
                    default:
                        break;
                }
                return true;
            }

            if (sender is PortSettings || sender is NetworkSettings
                || sender is SmsSettings || sender is SystemAlarmSettings
                || sender is ChannelAlarmSettings || sender is AlarmRecipients
                || sender is AnalogOutputSettings || sender is AnalogInputSettings
                || sender is DigitalInputSettings || sender is DigitalOutputSettings)
            {
                // For the settings objects, a null property name rebuilds the supported channels,
                // because analog-input enablement lives in AnalogInputSettings. An empty name only
                // re-announces the modified flags.
                switch (e1.PropertyName)
                {
                    case null:
                        UpdateSupportedChannels();
                        break;
                    case "":
                        OnPropertyChanged("ProgramSettingsModifiedFlags");
                        break;
                    case "ProgramSettingsModifiedFlags":
                        if (IsClearingProgramSettingsModifiedFlags)
                        {
                            break;
                        }
                        OnPropertyChanged("ProgramSettingsModifiedFlags");
                        break;
                    // Changing digital input or output enablement re-raises the alarm arrays, so
                    // views bound to SystemAlarms and ChannelAlarms read them again.
                    case "DigitalInputsEnabled":
                        OnPropertyChanged("SystemAlarms");
                        break;
                    case "DigitalOutputsEnabled":
                        OnPropertyChanged("ChannelAlarms");
                        OnPropertyChanged("SystemAlarms");
                        break;
                    case "PulseModeEnabled":
                        OnPropertyChanged("PulseModeEnabled");
                        break;
                    default:
                        break;
                }
                return true;
            }
            return false;
        }
        #endregion IWeakEventListener

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation. A null propertyName tells WPF
            // bindings that all properties changed.
            var handler = PropertyChanged;
            if (handler != null)
            {
                var args = new PropertyChangedEventArgs(propertyName);
                handler(this, args);
            }
        }
        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            // No object-level error is reported; all messages come from the column indexer below.
            get { return null; }
        }

        /// <summary>
        /// Column names are from Excel spreadsheet control names
        /// </summary>
        /// <param name="columnName">Name of column on Excel sheet</param>
        /// <returns>Error message</returns>
        public string this[string columnName]
        {
            get
            {
                // The indexer returns null when a field is valid and a resource message otherwise.
                // SiteId must be non-blank and at most 16 characters, so "   " and a 17-character
                // id both fail. Location may have at most 30 characters, and ModbusAddress must be
                // between 1 and 247. Unlisted column names always return null.
                string result = null;
                switch (columnName)
                {
                    case "SiteId":
                        if (string.IsNullOrWhiteSpace(SiteId) || SiteId.Length > 16)
                        {
                            result = Properties.Resources.FS950_Programming_ProgrammingData_FieldError_SiteId;
                        }
                        break;
                    case "Location":
                        if (Location.Length > 30)
                        {
                            result = Properties.Resources.FS950_Programming_ProgrammingData_FieldError_Location;
                        }
                        break;
                    case "ModbusAddress":
                        if (ModbusAddress < 1 || ModbusAddress > 247)
                        {
                            result = Properties.Resources.FS950_Programming_ProgrammingData_FieldError_ModbusAddress;
                        }
                        break;
                    case "ServerVerificationCode":
                        // The verification code is a byte array and must be exactly 8 bytes long,
                        // but only while ModemEnabled is true. With the modem disabled, any length
                        // passes.
                        if (ModemEnabled && ServerVerificationCode.Length != 8)
                        {
                            result = Properties.Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    default:
                        break;
                }
                return (result);
            }
        }

        #endregion IDataErrorInfo Members

        #region IValidateData Members

        /// <summary>
        /// This is the base version of this function
        /// </summary>
        /// <returns>true if valid, else false</returns>
        public bool Validate()
        {
            // Validate checks in a fixed order and returns false at the first failure, so later
            // children are not validated at all. The general fields come first, then the modem
            // checks, ports 0 to 4, alarms, recipients, analog, totalizer and digital settings.
            if (null != this["SiteId"])
            {
                return false;
            }
            if (null != this["Location"])
            {
                return false;
            }
            if (null != this["ModbusAddress"])
            {
                return false;
            }
            // Verification-code and network checks apply only when a modem type is installed,
            // whatever ModemEnabled says.
            if (ModemType != ModemType.NotInstalled) 
            { 
                if (null != this["ServerVerificationCode"])
                {
                    return false;
                }
                if (!NetworkSettings.Validate())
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
            if (!SystemAlarmSettings.Validate())
            {
                return false;
            }
            if (!ChannelAlarmSettings.Validate())
            {
                return false;
            }
            if (!AlarmRecipients.Validate())
            {
                return false;
            }
            if (!SystemAlarmRecipients.Validate())
            {
                return false;
            }
            if (!AnalogInputSettings.Validate())
            {
                return false;
            }
            if (!AnalogOutputSettings.Validate())
            {
                return false;
            }
            if (!TotalizerSettings.Validate())
            {
                return false;
            }
            if (!DigitalInputSettings.Validate())
            {
                return false;
            }
            if (!DigitalOutputSettings.Validate())
            {
                return false;
            }
            // Logged channels are counted across the five sensor ports only and compared with
            // MaxLoggedChannelCount. For example, 17 logged port channels exceed 16 and make
            // validation fail.
            var loggedSensorChannels = Port0Sensor.Channels.Where(c => c.IsLogged).ToList();
            loggedSensorChannels.AddRange(Port1Sensor.Channels.Where(c => c.IsLogged));
            loggedSensorChannels.AddRange(Port2Sensor.Channels.Where(c => c.IsLogged));
            loggedSensorChannels.AddRange(Port3Sensor.Channels.Where(c => c.IsLogged));
            loggedSensorChannels.AddRange(Port4Sensor.Channels.Where(c => c.IsLogged));
            if(loggedSensorChannels.Count > MaxLoggedChannelCount)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is the base version of this function.
        /// </summary>
        /// <param name="errorsInTabs">Errors in every tab.</param>
        /// <returns>True if valid, else false</returns>
        public bool Validate(out string errorsInTabs)
        {
            // Unlike Validate, this overload runs every check and collects every message. The
            // result is true only when no text was collected and the logged-channel limit holds.
            errorsInTabs = string.Empty;
            var errorsInGroup = string.Empty;
            var flag = false;

            if (null != this["SiteId"])
            {
                // The SiteId message starts with a newline even when it is the first entry. The
                // Location and ModbusAddress messages are each prefixed with a newline.
                errorsInTabs = "\n" + Properties.Resources.FS950_Programming_ProgrammingData_ErrorSiteIDGeneralSettings;
            }
            if (null != this["Location"])
            {
                errorsInTabs = errorsInTabs + "\n" + Properties.Resources.FS950_Programming_ProgrammingData_ErrorLocationGeneralSettings;
            }

            if (null != this["ModbusAddress"])
            {
                errorsInTabs = errorsInTabs + "\n" + Properties.Resources.FS950_Programming_ProgrammingData_ErrorModbusAddress;
            }
            if (ModemType != ModemType.NotInstalled)
            {
                if (null != this["ServerVerificationCode"])
                {
                    errorsInTabs = errorsInTabs + "\n" + Properties.Resources.FS950_Programming_ProgrammingData_ErrorServerVerificationCode;
                }
                // Network messages are appended as returned, with no separator added here.
                if (!NetworkSettings.Validate(out errorsInGroup))
                {
                    if (errorsInGroup != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }

            // Every child block below follows one pattern: a non-empty message is appended,
            // prefixed by a newline only when text has already been collected. Overall validity is
            // then decided from the collected text alone.
            if (!Port0Sensor.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }

            if (!Port1Sensor.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }
            if (!Port2Sensor.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }

            if (!Port3Sensor.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }
            if (!Port4Sensor.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }

            if (!SystemAlarmSettings.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }
            if (!ChannelAlarmSettings.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }

            if (!AlarmRecipients.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }
            if (!SystemAlarmRecipients.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }
            if (!AnalogInputSettings.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }
            if (!AnalogOutputSettings.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }
            if (!TotalizerSettings.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }
            if (!DigitalInputSettings.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }
            if (!DigitalOutputSettings.Validate(out errorsInGroup))
            {
                if (errorsInGroup != string.Empty)
                {
                    if (errorsInTabs != string.Empty)
                    {
                        errorsInTabs = errorsInTabs + "\n" + errorsInGroup;
                    }
                    else
                    {
                        errorsInTabs = errorsInTabs + errorsInGroup;
                    }
                }
            }

            // flag becomes true only when no child or field produced any text.
            if (errorsInTabs==string.Empty)
            {
                flag = true;
            }
            if (flag)
            {
                // This count also includes the internal, A and B analog managers when they are
                // logged. For example, 14 logged port channels plus all three analog inputs make
                // 17, which exceeds 16 and yields the logged-channels message.
                var loggedSensorChannels = Port0Sensor.Channels.Where(c => c.IsLogged).ToList();
                loggedSensorChannels.AddRange(Port1Sensor.Channels.Where(c => c.IsLogged));
                loggedSensorChannels.AddRange(Port2Sensor.Channels.Where(c => c.IsLogged));
                loggedSensorChannels.AddRange(Port3Sensor.Channels.Where(c => c.IsLogged));
                loggedSensorChannels.AddRange(Port4Sensor.Channels.Where(c => c.IsLogged));
                int ChkLogChannelCnt = loggedSensorChannels.Count;
                if (AnalogInputInternalChannelManager.IsLogged) { ChkLogChannelCnt++; }
                if (AnalogInputAChannelManager.IsLogged) { ChkLogChannelCnt++; }
                if (AnalogInputBChannelManager.IsLogged) { ChkLogChannelCnt++; }
                if (ChkLogChannelCnt > MaxLoggedChannelCount)
                {
                    // This point is reached only when no other message was collected, so the
                    // single limit message replaces the empty text.
                    errorsInTabs = Properties.Resources.FS950_Programming_ProgrammingData_LoggedChannelsErrorMessage;
                    return false;
                }
            }
            return flag;
        }
        #endregion

        #region General Settings Properties

        /// <summary>
        /// LoadFromFile fills this collection from the template's system alarms, and SaveToFile
        /// writes it back into the template's system alarm table in order.
        /// </summary>
        public ObservableCollection<ActiveSystemAlarm> ActiveSystemAlarms { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not this instance requires a connection to
        /// an instrument (started from a logger program).
        /// </summary>
        public virtual bool ConnectionRequired
        {
            // Returns false in this class and can be overridden. When true, LoadFromFile rejects a
            // file whose model type differs from IsModelTypeAdvanced, XML loads take port sensor
            // types from the template, and UpdateViewModels skips restoring the totalizer flags.
            get { return false; }
        }

        private bool Disposed { get; set; }

        public InstrumentDescriptor InstrumentDescriptor { get; set; }

        public GeneralSettings GeneralSettings
        {
            get
            {
                return _generalSettings;
            }
        }

        public MfgSettings MfgSettings
        {
            get
            {
                return _mfgSettings;
            }
        }

        public ProgramSettings ProgramSettings
        {
            get
            {
                return _programTemplate;
            }
        }

        /// <summary>
        /// True only while ClearProgramSettingsModifiedFlags runs. ReceiveWeakEvent checks it to
        /// drop the children's ProgramSettingsModifiedFlags notifications.
        /// </summary>
        private bool IsClearingProgramSettingsModifiedFlags { get; set; }

        /// <summary>
        /// Resolved once in the constructor. Clear and SetDisplayUnitsToPreferredUnitsForLogger
        /// read its preferred display units.
        /// </summary>
        protected UnitSettings UnitSettings { get; private set; }

        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                // Reading the flags also merges every child's current flags into the private
                // field; see GetProgramSettingsModifiedFlags.
                return GetProgramSettingsModifiedFlags();
            }
            set
            {
                // The reset branch applies only when the stored flags contain a destructive or
                // non-destructive bit and exactly NothingModified is assigned; the field is then
                // overwritten and one notification is raised.
                if ((_programSettingsModifiedFlags & (SettingsModifiedType.DestructiveModified | SettingsModifiedType.NonDestructiveModified)) != 0 && value == SettingsModifiedType.NothingModified)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }
               
                // If every bit of the new value is already stored, the assignment is a no-op. For
                // example, with NonDestructiveModified stored, a setter that ORs in
                // NonDestructiveModified changes nothing. Adding DestructiveModified gives a value
                // with a new bit, so it is stored and announced.
                if ((_programSettingsModifiedFlags & value) == value)
                {
                    // Either this flag is already set or it is a None flag, so don't set it again.
                    return;
                }

                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }
        /// <summary>
        /// This limit of 16 is shared by both Validate overloads and SaveChannels, which always
        /// writes exactly this many log-channel slots.
        /// </summary>
        public int MaxLoggedChannelCount => 16;

        public string SiteId
        {
            get { return _generalSettings.SiteId; }
            set
            {
                // Assigning an unchanged value returns early, so it neither notifies nor marks the
                // program modified.
                if (_generalSettings.SiteId == value)
                {
                    return;
                }

                _generalSettings.SiteId = value;
                OnPropertyChanged("SiteId");
                // A SiteId change is flagged as destructive; Location, coordinates, Modbus address
                // and the other general fields are flagged as non-destructive.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public string Location
        {
            get { return _generalSettings.Location; }
            set
            {
                if (_generalSettings.Location == value)
                {
                    return;
                }

                _generalSettings.Location = value;
                OnPropertyChanged("Location");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// This shared tolerance is used for float change detection on latitude, longitude and
        /// sampler pacing interval. For a value near 45, neighbouring float values are about 3.8e-6
        /// apart, so in practice only an identical value counts as unchanged.
        /// </summary>
        public static float FloatModifiedCheck = 0.00000001f;

        public float Latitude
        {
            get { return _generalSettings.GpsLatitude; }
            set
            {
                // Latitude is kept as a float in the general settings. Assigning 45.0 when 45.0 is
                // stored gives a difference of 0, which is below the tolerance, so the setter
                // returns early.
                if (Math.Abs(_generalSettings.GpsLatitude - value) < FloatModifiedCheck)
                {
                    return;
                }

                _generalSettings.GpsLatitude = value;
                OnPropertyChanged("Latitude");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }


        public bool IsIo9000Enabled
        {
            get { return _generalSettings.Io9000Enabled; }
            set
            {
                // This setter has no equality check and no modified flag; it always stores the
                // value and raises IsIo9000Enabled.
                _generalSettings.Io9000Enabled = value;
                OnPropertyChanged("IsIo9000Enabled");
            }
        }

        public float Longitude
        {
            get { return _generalSettings.GpsLongitude; }
            set
            {
                if (Math.Abs(_generalSettings.GpsLongitude - value) < FloatModifiedCheck)
                {
                    return;
                }

                _generalSettings.GpsLongitude = value;
                OnPropertyChanged("Longitude");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public TimeZoneType TimeZoneId
        {
            get
            {
                // Every read copies the descriptor's time zone into the general settings, so
                // SaveToFile's UTC-offset lookup sees the value the descriptor holds.
                _generalSettings.TimeZone = _instrumentDescriptor.TimeZoneId;
                return _generalSettings.TimeZone;
            }
            set
            {
                // The comparison uses the descriptor's time zone, not the general settings' copy.
                // Both are then written, so they agree after a change.
                if(_instrumentDescriptor.TimeZoneId == value)
                {
                    return;
                }
                _generalSettings.TimeZone = value;
                _instrumentDescriptor.TimeZoneId = value;
                OnPropertyChanged("TimeZoneId");
                if (_firstTime)
                {
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NothingModified;
                    _firstTime = false;
                }

            }

        }
        /// <summary>
        /// Clear sets this field to null, but both accessors reload it from the general settings
        /// before using it. The getter's Value is therefore always present.
        /// </summary>
        private int? _modbusAddress;

        public int ModbusAddress
        {
            get 
            {
                _modbusAddress = _generalSettings.ModbusAddress;
                return _modbusAddress.Value; 
            }
            set 
            {
                _modbusAddress = _generalSettings.ModbusAddress;
                if (value == _modbusAddress)
                {
                    return;
                }

                _modbusAddress = value;
                // The general settings store the address as a byte. Values from 0 to 255 are
                // converted; Convert.ToByte would throw OverflowException for anything outside
                // that range.
                if(_modbusAddress >= 0 && _modbusAddress <= 255)
                {
                    _generalSettings.ModbusAddress = Convert.ToByte(_modbusAddress);
                }
                OnPropertyChanged("ModbusAddress");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public List<BaudRateComparable> BaudRateList { get; private set; }

        public BaudRateComparable SelectedBaudRate 
        { 
            get 
            { 
                // Returns the list entry whose integer baud matches the stored enum, or null when
                // none matches.
                return (BaudRateList.Where(x => x.BaudRate == (int)_generalSettings.Rs485BaudRate)).FirstOrDefault();
            }
            set 
            {
                // The value must be non-null. Unlike SelectedParity, this setter adds no modified
                // flag.
                _generalSettings.Rs485BaudRate = (BaudRateType)value.BaudRate;
                OnPropertyChanged("SelectedBaudRate");
            }
        }

        public List<ParityComparable> ParityList { get; private set; }

        public ParityComparable SelectedParity
        {
            get 
            {
                // Returns the ParityList entry for the stored RS-485 parity, or null when none
                // matches.
                return (ParityList.Where(x => x.Parity == _generalSettings.Rs485Parity)).FirstOrDefault();
            }
            set 
            { 
                _generalSettings.Rs485Parity = value.Parity;
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("SelectedParity");
            }
        }

        public CallInterval PrimaryServerCallInterval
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

        public CallInterval SecondaryServerCallInterval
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

        public MemoryMode MemoryMode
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
            // Because modem is disabled in program (true == disabled)
            // and enabled in UI (checkbox, true == enabled) but 
            // the ViewModel handles the check box to enable/disable the radio 
            // buttons it must be backwards.
            get { return (!_programTemplate.ModemDisabled); }
            set
            {
                // The template stores the inverse, ModemDisabled, so an assignment is a no-op when
                // ModemDisabled already equals !value.
                if (_programTemplate.ModemDisabled == !value)
                {
                    return;
                }

                _programTemplate.ModemDisabled = !value;
                OnPropertyChanged("ModemEnabled");
                // ServerVerificationCode is also re-raised because its IDataErrorInfo rule applies
                // only while the modem is enabled.
                OnPropertyChanged("ServerVerificationCode");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public ModemType ModemType
        {
            get
            {
                // Modem type and verification code live in the descriptor, not the program
                // template, which is why the descriptor branch of ReceiveWeakEvent re-raises both.
                return InstrumentDescriptor.Source.ModemType;
            }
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

        public byte[] ServerVerificationCode
        {
            get
            {
                return InstrumentDescriptor.Source.ServerVerificationCode;
            }
            set
            {
                // Arrays are compared by reference. A new array with the same eight bytes still
                // counts as a change and marks the program modified.
                if (InstrumentDescriptor.Source.ServerVerificationCode == value)
                {
                    return;
                }

                InstrumentDescriptor.Source.ServerVerificationCode = value;
                OnPropertyChanged("ServerVerificationCode");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool IsModelTypeAdvanced
        {
            get
            {
                return _isModelTypeAdvanced;
            }
            set
            {
                // Model type changes raise a notification but add no modified flag. SaveToFile
                // turns this value into the manufacturing model type it writes.
                if (value == _isModelTypeAdvanced)
                {
                    return;
                }

                _isModelTypeAdvanced = value;
                OnPropertyChanged("IsModelTypeAdvanced");
            }
        }

        

        public PortSettings Rs232PortSettings { get; set; }

        public PortSettings ModemPortSettings { get; set; }

        public PortSettings UsbPortSettings { get; set; }

        public NetworkSettings NetworkSettings { get; set; }

        public SmsSettings SmsSettings { get; set; }

        #endregion General Settings Properties

        #region Sensor Properties
        /// <summary>
        /// Port 0 always has the SINGLE_AI_MODULE sensor type and is skipped by the per-port loops
        /// over ports 1 to 4 in SetUnusedSettingsToDefaults and ValueTypeDataToSource.
        /// </summary>
        public SensorPortManager Port0Sensor { get; set; }

        public SensorPortManager Port1Sensor { get; set; }

        public SensorPortManager Port2Sensor { get; set; }

        public SensorPortManager Port3Sensor { get; set; }

        public SensorPortManager Port4Sensor { get; set; }

        #endregion Sensor Properties

        #region Input Source Properties
        public SensorChannelManager SelectedInputSource { get; set; }

        /// <summary>
        /// These three managers are logged through their own IsLogged flag rather than a port's
        /// channel list. SaveChannels places the internal one after port 0's channels and A and B
        /// after port 4's.
        /// </summary>
        public SensorChannelManager AnalogInputInternalChannelManager { get; set; }
        public SensorChannelManager AnalogInputAChannelManager { get; set; }
        public SensorChannelManager AnalogInputBChannelManager { get; set; }

        #endregion

        #region New Summary Settings section
        /// <summary>
        /// Nothing in this class assigns this collection; Clear empties it only when it has been
        /// set.
        /// </summary>
        public ObservableCollection<SensorChannelManager> InputSourceList { get; set; }

        public void LoggedChannelListUpdated()
        {
            // The raised name is not a property of this class; it serves as a signal for listeners
            // that watch PropertyChanged.
            OnPropertyChanged("LoggedChannelListChanged");
        }
       
        public Dictionary<ChannelType, string> SelectedUnits { get; set; }

        public UnitType LevelUnit
        {
            // The unit setters in this section store into the template, notify and add
            // NonDestructiveModified every time, with no equality check.
            get { return _programTemplate.LevelUnit; }
            set
            {
                _programTemplate.LevelUnit = value;
                OnPropertyChanged("LevelUnit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public UnitType VelocityUnit
        {
            get { return _programTemplate.VelocityUnit; }
            set
            {
                _programTemplate.VelocityUnit = value;
                OnPropertyChanged("VelocityUnit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public UnitType FlowUnit
        {
            get { return _programTemplate.FlowUnit; }
            set
            {
                _programTemplate.FlowUnit = value;
                OnPropertyChanged("FlowUnit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public UnitType TemperatureUnit
        {
            get { return _programTemplate.TemperatureUnit; }
            set
            {
                _programTemplate.TemperatureUnit = value;
                OnPropertyChanged("TemperatureUnit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public UnitType RainUnit
        {
            get { return _programTemplate.RainUnit; }
            set
            {
                _programTemplate.RainUnit = value;
                OnPropertyChanged("RainUnit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public UnitType VolumeUnit
        {
            // VolumeUnit is backed by the template's FlowVolumeUnit.
            get { return _programTemplate.FlowVolumeUnit; }
            set
            {
                _programTemplate.FlowVolumeUnit = value;
                OnPropertyChanged("VolumeUnit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        #endregion

        #region I/O Section
        public AnalogInputSettings AnalogInputSettings { get; set; }

        public AnalogOutputSettings AnalogOutputSettings { get; set; }

        public DigitalInputSettings DigitalInputSettings { get; set; }

        public DigitalOutputSettings DigitalOutputSettings { get; set; }

        #endregion

        #region Totalizer Settings
        public TotalizerSettings TotalizerSettings { get; set; }
        #endregion
       
        #region Alarm Section

        public ObservableCollection<SensorChannelManager> SupportedChannels { get; set; }
        public ChannelAlarmSettings ChannelAlarmSettings { get; set; }

        public SystemAlarmSettings SystemAlarmSettings { get; set; }

        public AlarmRecipients SystemAlarmRecipients { get; set; }
        public AlarmRecipients AlarmRecipients { get; set; }

        public IChannelAlarm[] ChannelAlarms
        {
            // This exposes the template's channel alarm table, which SaveChannels resets and
            // refills from the enabled alarms of the logged channels.
            get { return (_programTemplate.ChannelAlarms); }
        }

        public ISystemAlarm[] SystemAlarms
        {
            get { return (_programTemplate.SystemAlarms); }
        }

        #endregion
        #region Program Readonly
        public UnitType SamplerPacingUnit
        {
            // The sampler pacing properties are backed by the template's FlowPace fields. Clear
            // and SetDisplayUnitsToPreferredUnitsForLogger set the pacing unit from the preferred
            // volume unit.
            get { return _programTemplate.FlowPaceUnit; }
            set
            {
                if (_programTemplate.FlowPaceUnit == value)
                {
                    return;
                }

                _programTemplate.FlowPaceUnit = value;
                OnPropertyChanged("SamplerPacingUnit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public FlowSourceType SamplerPacingFlowSource
        {
            get { return _programTemplate.FlowPaceSource; }
            set
            {
                if (_programTemplate.FlowPaceSource == value)
                {
                    return;
                }

                _programTemplate.FlowPaceSource = value;
                OnPropertyChanged("SamplerPacingFlowSource");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float SamplerPacingInterval
        {
            get { return _programTemplate.FlowPaceInterval; }
            set
            {
                if (Math.Abs(_programTemplate.FlowPaceInterval - value) < FloatModifiedCheck)
                {
                    return;
                }

                _programTemplate.FlowPaceInterval = value;
                OnPropertyChanged("SamplerPacingInterval");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public UnitType RainTotalizerUnit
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
        #endregion Program Readonly

        public int TemplateCrc
        {
            // Returns the template's body CRC as stored in the template; it is not recomputed from
            // the current view-model state.
            get { return _programTemplate.BodyCrc; }
        }

        #region Diagnostics Properties

        /// <summary>
        /// The diagnostics and load-origin properties are plain auto-properties with no change
        /// notification.
        /// </summary>
        public bool IsPort1DiagnosticsRunning { get; set; }

        public bool IsPort2DiagnosticsRunning { get; set; }

        public bool IsPort3DiagnosticsRunning { get; set; }

        public bool IsPort4DiagnosticsRunning { get; set; }

        public bool IsBeforeWriteToLoggerPort1 { get; set; }

        public bool IsBeforeWriteToLoggerPort2 { get; set; }

        public bool IsBeforeWriteToLoggerPort3 { get; set; }

        public bool IsBeforeWriteToLoggerPort4 { get; set; }

        /// <summary>
        /// LoadFromFile sets this to true after a file passes the model check; nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool IsFromDataLoad { get; set; }

        public bool IsFromConnectOrReadFromLogger { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// ORs each child's flags into the private field in a fixed order. Once both the
        /// destructive and non-destructive bits are set, the remaining children are skipped,
        /// because nothing more can be added to those two bits. Since the merge writes into the
        /// field, a flag seen once stays until the next clear.
        /// </summary>
        private SettingsModifiedType GetProgramSettingsModifiedFlags()
        {
            // For example, if the port settings report NonDestructiveModified and Port2Sensor
            // reports DestructiveModified, the field holds both bits after Port2Sensor, and
            // Port3Sensor through TotalizerSettings are not read.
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
                _programSettingsModifiedFlags |= NetworkSettings.ProgramSettingsModifiedFlags;
            }


            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= SmsSettings.ProgramSettingsModifiedFlags;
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
                _programSettingsModifiedFlags |= SystemAlarmSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= ChannelAlarmSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= AlarmRecipients.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= SystemAlarmRecipients.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= AnalogInputSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= AnalogOutputSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= DigitalInputSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= DigitalOutputSettings.ProgramSettingsModifiedFlags;
            }

            if (_programSettingsModifiedFlags != (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified))
            {
                _programSettingsModifiedFlags |= TotalizerSettings.ProgramSettingsModifiedFlags;
            }

            return _programSettingsModifiedFlags;
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            // Raising the guard first makes ReceiveWeakEvent ignore the
            // ProgramSettingsModifiedFlags notifications each child raises while it resets.
            IsClearingProgramSettingsModifiedFlags = true;

            Rs232PortSettings.ClearProgramSettingsModifiedFlags();
            ModemPortSettings.ClearProgramSettingsModifiedFlags();
            UsbPortSettings.ClearProgramSettingsModifiedFlags();
            NetworkSettings.ClearProgramSettingsModifiedFlags();
            SmsSettings.ClearProgramSettingsModifiedFlags();
            Port0Sensor.ClearProgramSettingsModifiedFlags();
            Port1Sensor.ClearProgramSettingsModifiedFlags();
            Port2Sensor.ClearProgramSettingsModifiedFlags();
            Port3Sensor.ClearProgramSettingsModifiedFlags();
            Port4Sensor.ClearProgramSettingsModifiedFlags();
            SystemAlarmSettings.ClearProgramSettingsModifiedFlags();
            ChannelAlarmSettings.ClearProgramSettingsModifiedFlags();
            AlarmRecipients.ClearProgramSettingsModifiedFlags();
            SystemAlarmRecipients.ClearProgramSettingsModifiedFlags();
            
            AnalogInputInternalChannelManager.ClearProgramSettingsModifiedFlags();
            AnalogInputAChannelManager.ClearProgramSettingsModifiedFlags();
            AnalogInputBChannelManager.ClearProgramSettingsModifiedFlags();
            AnalogOutputSettings.ClearProgramSettingsModifiedFlags();
            AnalogInputSettings.ClearProgramSettingsModifiedFlags();
            DigitalInputSettings.ClearProgramSettingsModifiedFlags();
            DigitalOutputSettings.ClearProgramSettingsModifiedFlags();
            TotalizerSettings.ClearProgramSettingsModifiedFlags();

            // The guard is lowered before the final assignment, so later child changes are
            // forwarded again. The assignment then resets the private field and raises one
            // notification when it held a modified bit.
            IsClearingProgramSettingsModifiedFlags = false;

            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        /// <summary>
        /// For ports 1 to 4, every sensor-specific settings block that does not belong to the
        /// port's sensor type is reset, and its flags are cleared so the reset does not mark the
        /// program modified. For example, a bubbler port keeps BL9000Settings and FlowSettings,
        /// while its AV9000, FloDar, FloTote3, US9000 and pH blocks are cleared.
        /// </summary>
        public void SetUnusedSettingsToDefaults()
        {
            for (int i = 1; i <= 4; ++i)
            {
                SensorPortManager spm = null;
                switch (i)
                {
                    case 1: spm = Port1Sensor; break;
                    case 2: spm = Port2Sensor; break;
                    case 3: spm = Port3Sensor; break;
                    case 4: spm = Port4Sensor; break;
                }
                if (null != spm)
                {
                    // Despite its name, is_not_level is true for the five sensor types whose flow
                    // settings are kept. Any other type, such as ph_orp, has its FlowSettings
                    // cleared.
                    bool is_not_level = false;
                    switch (spm.SensorType)
                    {
                        case SensorType.tri_beam:
                        case SensorType.flo_tote_3:
                        case SensorType.pulse_area_velocity:
                        case SensorType.us9000_pulse:
                        case SensorType.bubbler:
                            is_not_level = true;
                            break;
                    }
                    if (spm.SensorType != SensorType.pulse_area_velocity)
                    {
                        spm.AV9000Settings.Clear();
                        spm.AV9000Settings.ClearProgramSettingsModifiedFlags();
                    }
                    if (spm.SensorType != SensorType.tri_beam)
                    {
                        spm.FloDarSettings.Clear();
                        spm.FloDarSettings.ClearProgramSettingsModifiedFlags();
                    }
                    if (spm.SensorType != SensorType.flo_tote_3)
                    {
                        spm.FloTote3Settings.Clear();
                        spm.FloTote3Settings.ClearProgramSettingsModifiedFlags();
                    }
                    if (spm.SensorType != SensorType.us9000_pulse)
                    {
                        spm.US9000Settings.Clear();
                        spm.US9000Settings.ClearProgramSettingsModifiedFlags();
                    }
                    if (spm.SensorType != SensorType.bubbler)
                    {
                        spm.BL9000Settings.Clear();
                        spm.BL9000Settings.ClearProgramSettingsModifiedFlags();
                    }
                    if (spm.SensorType != SensorType.ph_orp)
                    {
                        spm.pHSettings.Clear();
                        spm.pHSettings.ClearProgramSettingsModifiedFlags();
                    }
                    if (!is_not_level)
                    {
                        spm.FlowSettings.Clear();
                        spm.FlowSettings.ClearProgramSettingsModifiedFlags();
                    }
                }

            }
        }

        /// <summary>
        /// Rebuilds the alarm-capable channel list from scratch in a fixed order: port 0's
        /// channels, then the internal analog input when it is enabled and its Type is false, then
        /// ports 1 to 4, then the A and B analog inputs when enabled. Observers see a Clear
        /// followed by one Add per channel.
        /// </summary>
        private void UpdateSupportedChannels()
        {
            SupportedChannels.Clear();
            foreach (var item in Port0Sensor.Channels)
            {                
                SupportedChannels.Add(item);
            }

            if (AnalogInputSettings.InternalAnalogInputSettings.IsEnabled && !AnalogInputSettings.InternalAnalogInputSettings.Type)
            {
                SupportedChannels.Add(AnalogInputInternalChannelManager);
            }

            foreach (var item in Port1Sensor.Channels)
            {
                SupportedChannels.Add(item);
            }

            foreach (var item in Port2Sensor.Channels)
            {            
                SupportedChannels.Add(item);
            }

            foreach (var item in Port3Sensor.Channels)
            {            
                SupportedChannels.Add(item);
            }

            foreach (var item in Port4Sensor.Channels)
            {            
                SupportedChannels.Add(item);
            }


            if (AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled)
            {
                SupportedChannels.Add(AnalogInputAChannelManager);
            }

            if (AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled)
            {
                SupportedChannels.Add(AnalogInputBChannelManager);
            }
        }

        #endregion

        #region Private Methods
         /// <summary>
         /// Port 0 always returns SINGLE_AI_MODULE, and ports 1 to 4 read the descriptor's
         /// PortSensors at index port minus one, so port 3 reads index 2. A port number above 4
         /// throws an ArgumentException, which the catch wraps like any other failure.
         /// </summary>
         protected SensorType SensorTypeFromInstrumentDescriptor(byte portNumber, bool isFromXML = false)
        {
            try
            {
                if (portNumber > 4)
                {
                    throw new ArgumentException("Value must be 0 - 4", "portNumber");
                }

                if (0 == (int)portNumber)
                {
                    return SensorType.SINGLE_AI_MODULE;
                }

                SensorType ret = InstrumentDescriptor.Source.PortSensors[(int)portNumber - 1];
                // On an XML load that requires a connection, the template's stored port sensor
                // types replace the descriptor's values.
                if (isFromXML && ConnectionRequired)
                {
                    if (portNumber == 1)
                    {
                        ret = _programTemplate.Port1SensorType;
                    }
                    if (portNumber == 2)
                    {
                        ret = _programTemplate.Port2SensorType;
                    }
                    if (portNumber == 3)
                    {
                        ret = _programTemplate.Port3SensorType;
                    }
                    if (portNumber == 4)
                    {
                        ret = _programTemplate.Port4SensorType;
                    }
                }
                return (ret);
            }
            catch (Exception ex)
            {
                // Every failure, including the argument check, becomes an FS950Exception with a
                // localized message, an English message and the original exception as inner
                // exception.
                throw new FS950Exception(string.Format(_enUsCultureInfo, Properties.Resources.FS950_Programming_ProgrammingData_Error_CouldNotIdentifySensorFmt, portNumber),
                                                                          string.Format("Could not identify sensor for port {0}", portNumber),
                                                                          ex);
            }
        }

        /// <summary>
        /// Writes a port's sensor type into the descriptor. Port 0 is ignored, since its type is
        /// fixed, and ports above 4 fail with a wrapped ArgumentException.
        /// </summary>
        private void SensorTypeToInstrumentDescriptor(byte portNumber, SensorType sensorType)
        {
            try
            {
                if (portNumber > 4)
                {
                    throw new ArgumentException("Value must be 0 - 4", "portNumber");
                }

                if (0 == (int)portNumber)
                {
                    return;
                }

                InstrumentDescriptor.Source.SetSensorType(portNumber, sensorType);
            }
            catch (Exception ex)
            {
                throw new FS950Exception(string.Format(_enUsCultureInfo, Properties.Resources.FS950_Programming_ProgrammingData_Error_CouldNotIdentifySensorFmt, portNumber),
                                                                          string.Format("Could not identify sensor for port {0}", portNumber),
                                                                          ex);
            }
        }

        public ProgramSettings GetProgramTemplateCopy()
        {
            // The template is first brought up to date from the managers. Failures here, such as
            // too many logged channels in SaveChannels, propagate unwrapped because this call is
            // outside the try.
            ValueTypeDataToSource();
            try
            {
                var pt = new ProgramSettings();
                // The copy is a new ProgramSettings instance filled from the template's XML text,
                // so it holds a snapshot of the template as it is at this moment.
                pt.SetXMLString(_programTemplate.GetXMLString());
                return (pt);
            }
            catch (Exception ex)
            {
                throw new FS950Exception(Properties.Resources.FS950_Programming_ProgrammingData_Error_CouldNotReadProgramSettings,
                                                                          "Error reading program settings.",
                                                                          ex);
            }
        }

        /// <summary>
        /// The order matters: sensor types go to the descriptor first, then each of ports 1 to 4
        /// writes its own values, and SaveChannels runs last to rebuild the log-channel and
        /// channel-alarm tables from the managers' logged channels.
        /// </summary>
        private void ValueTypeDataToSource()
        {
            // Instrument Descriptor
            // -------------------------

            // Sensor Port 
            SensorTypeToInstrumentDescriptor(0, Port0Sensor.SensorType);
            SensorTypeToInstrumentDescriptor(1, Port1Sensor.SensorType);
            SensorTypeToInstrumentDescriptor(2, Port2Sensor.SensorType);
            SensorTypeToInstrumentDescriptor(3, Port3Sensor.SensorType);
            SensorTypeToInstrumentDescriptor(4, Port4Sensor.SensorType);

            for (int i = 1; i <= 4; ++i)
            {
                SensorPortManager spm;
                switch (i)
                {
                    case 1: spm = Port1Sensor; break;
                    case 2: spm = Port2Sensor; break;
                    case 3: spm = Port3Sensor; break;
                    case 4: spm = Port4Sensor; break;
                    default: continue;
                }
                spm.ValueTypeDataToSource();
            }
            SaveChannels();
        }

        /// <summary>
        /// Loads ports 0 to 4 with their sensor types and the template, then restores the three
        /// analog-input managers from the template's log channels. usePreferredUnits is passed
        /// through to each port, and isFromXML selects where port sensor types come from.
        /// </summary>
        protected virtual void ValueTypeDataFromSource(bool usePreferredUnits = true, bool isFromXML= false)
        {
            Port0Sensor.LoadSettings(0, SensorTypeFromInstrumentDescriptor(0,isFromXML), _programTemplate, usePreferredUnits);
            Port1Sensor.LoadSettings(1, SensorTypeFromInstrumentDescriptor(1, isFromXML), _programTemplate, usePreferredUnits);
            Port2Sensor.LoadSettings(2, SensorTypeFromInstrumentDescriptor(2, isFromXML), _programTemplate, usePreferredUnits);
            Port3Sensor.LoadSettings(3, SensorTypeFromInstrumentDescriptor(3, isFromXML), _programTemplate, usePreferredUnits);
            Port4Sensor.LoadSettings(4, SensorTypeFromInstrumentDescriptor(4, isFromXML), _programTemplate, usePreferredUnits);

            // All three analog inputs are first marked unlogged, so an input that has no log
            // channel in the template stays unlogged after the scan.
            AnalogInputInternalChannelManager.IsLogged = false;
            AnalogInputAChannelManager.IsLogged = false;
            AnalogInputBChannelManager.IsLogged = false;

            var pts = AnalogInputSettings;
            foreach (var logChannel in _programTemplate.LogChannels.Where(logChannel => logChannel != null))
            {
                if (logChannel.LogChannelParameter == Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInput0_20Milliamps)
                {
                    AnalogInputInternalChannelManager.IsLogged = true;
                    AnalogInputInternalChannelManager.PrimaryInterval = logChannel.LogChannelPrimaryInterval;
                    AnalogInputInternalChannelManager.SecondaryInterval = logChannel.LogChannelSecondaryInterval;
                    var inputType = pts.InternalAnalogInputSettings.ParameterType;
                    AnalogInputInternalChannelManager.ChannelType = inputType;
                    AnalogInputInternalChannelManager.BaseUnit = inputType.GetBaseUnit();
                    
                    AnalogInputInternalChannelManager.UserUnit = AnalogInputInternalChannelManager.GetPreferredUnits(true);
                    AnalogInputInternalChannelManager.UnitList = inputType.GetUnitList();

                    // An alarm belongs to this input when its source is installed and the log
                    // channel at index (byte)AlarmSource has this input's parameter. That index is
                    // the slot number SaveChannels writes. The Single() call requires exactly one
                    // manager alarm per trigger type and throws otherwise.
                    foreach (var alm in _programTemplate.ChannelAlarms.Where(alarm =>
                                                                               alarm.AlarmSource != LogChannelSourceType.NotInstalled &&
                                                                               _programTemplate.LogChannels[(byte)alarm.AlarmSource].LogChannelParameter == Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInput0_20Milliamps))
                    {
                        var cam = AnalogInputInternalChannelManager.ChannelAlarms.Where(a => a.TriggerType == alm.AlarmTriggerType).Single();
                        AnalogInputLoadAlarmSettings(cam, alm);
                    }
                    // The continue skips the A and B checks once a log channel has matched the
                    // internal input.
                    continue;
                }

                if (logChannel.LogChannelParameter == Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInputA0_20Milliamps)
                {
                    AnalogInputAChannelManager.IsLogged = true;
                    AnalogInputAChannelManager.PrimaryInterval = logChannel.LogChannelPrimaryInterval;
                    AnalogInputAChannelManager.SecondaryInterval = logChannel.LogChannelSecondaryInterval;
                    var inputType = pts.Io9000AnalogInputSettings[0].ParameterType;
                    AnalogInputAChannelManager.ChannelType = inputType;
                    AnalogInputAChannelManager.BaseUnit = inputType.GetBaseUnit();
                    AnalogInputAChannelManager.UserUnit = AnalogInputAChannelManager.GetPreferredUnits(true);
                    AnalogInputAChannelManager.UnitList = inputType.GetUnitList();

                    foreach (var alm in _programTemplate.ChannelAlarms.Where(alarm =>
                                                                               alarm.AlarmSource != LogChannelSourceType.NotInstalled &&
                                                                               _programTemplate.LogChannels[(byte)alarm.AlarmSource].LogChannelParameter == Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInputA0_20Milliamps))
                    {
                        var cam = AnalogInputAChannelManager.ChannelAlarms.Where(a => a.TriggerType == alm.AlarmTriggerType).Single();
                        AnalogInputLoadAlarmSettings(cam, alm);
                    }
                    continue;
                }

                if (logChannel.LogChannelParameter == Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInputB0_20Milliamps)
                {
                    AnalogInputBChannelManager.IsLogged = true;
                    AnalogInputBChannelManager.PrimaryInterval = logChannel.LogChannelPrimaryInterval;
                    AnalogInputBChannelManager.SecondaryInterval = logChannel.LogChannelSecondaryInterval;
                    var inputType = pts.Io9000AnalogInputSettings[1].ParameterType;
                    AnalogInputBChannelManager.ChannelType = inputType;
                    AnalogInputBChannelManager.BaseUnit = inputType.GetBaseUnit();
                    AnalogInputBChannelManager.UserUnit = AnalogInputBChannelManager.GetPreferredUnits(true);
                    AnalogInputBChannelManager.UnitList = inputType.GetUnitList();

                    foreach (var alm in _programTemplate.ChannelAlarms.Where(alarm => 
                                                                               alarm.AlarmSource != LogChannelSourceType.NotInstalled && 
                                                                               _programTemplate.LogChannels[(byte)alarm.AlarmSource].LogChannelParameter == Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInputB0_20Milliamps))
                    {
                        var cam = AnalogInputBChannelManager.ChannelAlarms.Where(a => a.TriggerType == alm.AlarmTriggerType).Single();
                        AnalogInputLoadAlarmSettings(cam, alm);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the alarm's values into the manager and marks it enabled. Each action flag
        /// present in AlarmActionType sets the matching checkbox to true; checkboxes whose flags
        /// are absent are left as they were.
        /// </summary>
        protected void AnalogInputLoadAlarmSettings(ChannelAlarmManager cam, IChannelAlarm alm)
        {
            cam.IsEnabled = true;
            cam.TriggerValue = alm.AlarmTriggerValue;
            cam.Deadband = alm.AlarmDeadbandValue;
            cam.AlarmActionType = alm.AlarmActionType;
            cam.TimePeriodMinutes = (ushort)alm.AlarmRateOfChangeMinutes;
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerInternalDigitalOutput1))
            {
                cam.ActivateInternalDigitalOutput1 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerInternalDigitalOutput2))
            {
                cam.ActivateInternalDigitalOutput2 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerInternalRelay1))
            {
                cam.ActivateInternalRelay1 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerInternalRelay2))
            {
                cam.ActivateInternalRelay2 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerIO9000DigitalOutput1))
            {
                cam.ActivateIO9000DigitalOutput1 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerIO9000DigitalOutput2))
            {
                cam.ActivateIO9000DigitalOutput2 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerIO9000DigitalOutput3))
            {
                cam.ActivateIO9000DigitalOutput3 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerIO9000DigitalOutput4))
            {
                cam.ActivateIO9000DigitalOutput4 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerIO9000Relay1))
            {
                cam.ActivateIO9000Relay1 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerIO9000Relay2))
            {
                cam.ActivateIO9000Relay2 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerIO9000Relay3))
            {
                cam.ActivateIO9000Relay3 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerIO9000Relay4))
            {
                cam.ActivateIO9000Relay4 = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.TriggerSampler))
            {
                cam.TriggerSampler = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.RecordAlarmInAlarmLog))
            {
                cam.LogInAlarmLog = true;
            }
            if (alm.AlarmActionType.HasFlag(AlarmActionType.SwitchToSecondaryLoggingIntervalDuringAlarm))
            {
                cam.SwitchToSecondaryLogInterval = true;
            }
        }

        /// <summary>
        /// Rebuilds the template's 16 log-channel slots and 32 channel-alarm slots from the
        /// currently logged channels. Slot order is port 0's channels in list order, the internal
        /// analog input, ports 1 to 4 each sorted by numeric ChannelType, then analog A and B. For
        /// example, two logged port 0 channels and the internal input fill slots 0 to 2, and port
        /// 1's logged channel types 5 and 3 take slots 3 and 4 in that order.
        /// </summary>
        private void SaveChannels()
        {
            // Must be limited to 16

            try
            {

                var lcs = Port0Sensor.Channels.Where(c => c.IsLogged).ToList();
                if (AnalogInputInternalChannelManager.IsLogged)
                {
                    lcs.Add(AnalogInputInternalChannelManager);
                }
                lcs.AddRange(Port1Sensor.Channels.Where(c => c.IsLogged).OrderBy(x => (int)x.ChannelType));
                lcs.AddRange(Port2Sensor.Channels.Where(c => c.IsLogged).OrderBy(x => (int)x.ChannelType));
                lcs.AddRange(Port3Sensor.Channels.Where(c => c.IsLogged).OrderBy(x => (int)x.ChannelType));
                lcs.AddRange(Port4Sensor.Channels.Where(c => c.IsLogged).OrderBy(x => (int)x.ChannelType));
                if (AnalogInputAChannelManager.IsLogged)
                {
                    lcs.Add(AnalogInputAChannelManager);
                }
                if (AnalogInputBChannelManager.IsLogged)
                {
                    lcs.Add(AnalogInputBChannelManager);
                }

                // check for MAX allowed channels log count
                if (lcs.Count > MaxLoggedChannelCount)
                {
                    // More than 16 logged channels, or more than 32 enabled alarms across them,
                    // aborts before the template is touched. Both checks throw the same message.
                    throw new FS950Exception(Properties.Resources.FS950_Programming_ProgrammingData_Error_MaxLoggedChannels, "Too many log channels are selected.");
                }

                // Check for MAX allowed alarm level = 32
                if (lcs.SelectMany(c => c.ChannelAlarms, (c, a) => new { channel = c, alarm = a }).Where(a => a.alarm.IsEnabled).Select(a => a.alarm).ToList().Count() > 32)
                {
                    throw new FS950Exception(Properties.Resources.FS950_Programming_ProgrammingData_Error_MaxLoggedChannels, "Too many log channels are selected.");
                }

                // All 32 alarm slots are reset to defaults before refilling, so alarms from
                // channels that are no longer logged do not remain.
                for (int i = 0; i < 32; ++i)
                {
                    var alarm = _programTemplate.ChannelAlarms[i];
                    alarm.AlarmSource = LogChannelSourceType.NotInstalled;
                    alarm.AlarmTriggerType = ChannelAlarmTriggerType.Setpoint;
                    alarm.AlarmTriggerValue = 0;
                    alarm.AlarmDeadbandValue = 1;
                    alarm.AlarmRateOfChangeMinutes = 60;
                    alarm.AlarmActionType = AlarmActionType.NotSet;
                }
                int alarms_added = 0;
                for (int i = 0; i < MaxLoggedChannelCount; ++i)
                {
                    var logChannel = _programTemplate.GetLogChannel(i);
                    // Slots beyond the logged list become NotInstalled placeholders with Battery
                    // parameter, no units and fifteen-minute intervals.
                    var selectedChannel = i < lcs.Count ? lcs[i] : null;
                    if (null == selectedChannel)
                    {
                        logChannel.LogChannelSource = ChannelSourceType.NotInstalled;
                        logChannel.LogChannelSensor = SensorType.None;
                        logChannel.LogChannelParameter = Modbus.Garlavia.FS950.Enumerations.ChannelType.Battery;
                        logChannel.Unit = UnitType.NoUnits;
                        logChannel.LogChannelPrimaryInterval = LoggingIntervalType.FifteenMinutes;
                        logChannel.LogChannelSecondaryInterval = LoggingIntervalType.FifteenMinutes;
                    }
                    else
                    {
                        // By default the source is the channel's port number cast to the source
                        // enum. The analog inputs are recognised by OriginalChannelType below and
                        // are rewritten to the IO9000 or Internal source with their fixed sensor
                        // type.
                        logChannel.LogChannelSource = (ChannelSourceType)(byte)selectedChannel.PortNumber;
                        logChannel.LogChannelSensor = selectedChannel.SensorType;
                        logChannel.LogChannelParameter = selectedChannel.ChannelType;
                        if (selectedChannel.OriginalChannelType == Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInputA0_20Milliamps ||
                            selectedChannel.OriginalChannelType == Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInputB0_20Milliamps)
                        {

                            logChannel.LogChannelSource = ChannelSourceType.IO9000;
                            logChannel.LogChannelSensor = SensorType.IO_9000_AI;
                            logChannel.LogChannelParameter = selectedChannel.OriginalChannelType;
                        }

                        if (selectedChannel.OriginalChannelType == Modbus.Garlavia.FS950.Enumerations.ChannelType.AnalogInput0_20Milliamps)
                        {
                            logChannel.LogChannelSource = ChannelSourceType.Internal;
                            logChannel.LogChannelSensor = SensorType.SINGLE_AI_MODULE;
                            logChannel.LogChannelParameter = selectedChannel.OriginalChannelType;
                        }

                        logChannel.Unit = selectedChannel.UserUnit;
                        logChannel.LogChannelPrimaryInterval = selectedChannel.PrimaryInterval;
                        logChannel.LogChannelSecondaryInterval = selectedChannel.SecondaryInterval;

                        // Write alarms for the specified channels. Add up to 32 alarm levels.
                        foreach (var alarm in selectedChannel.ChannelAlarms)
                        {
                            if (alarm.IsEnabled)
                            {
                                // Enabled alarms fill the alarm table consecutively, and each
                                // records its log-channel slot i as its source, which
                                // ValueTypeDataFromSource later uses as an index. The 32-alarm
                                // check above keeps alarms_added in range.
                                var output_alarm = _programTemplate.ChannelAlarms[alarms_added++];
                                output_alarm.AlarmSource = (LogChannelSourceType)(byte)i;
                                output_alarm.AlarmTriggerType = alarm.TriggerType;
                                output_alarm.AlarmTriggerValue = alarm.TriggerValue;
                                output_alarm.AlarmDeadbandValue = alarm.Deadband;
                                output_alarm.AlarmRateOfChangeMinutes = alarm.TimePeriodMinutes;
                                output_alarm.AlarmActionType = alarm.AlarmActionType;
                            }
                        }
                    }
                }
            }
            catch (FS950Exception)
            {
                // FS950Exceptions, such as the limit errors above, pass through unchanged; any
                // other failure is wrapped with the save-channel message.
                throw;
            }
            catch (Exception ex)
            {
                throw new FS950Exception(Properties.Resources.FS950_Programming_ProgrammingData_Error_CouldNotSaveChannelInfo,
                                                          "Error saving channel information.",
                                                          ex);
            }
        }

        /// <summary>
        /// Resets the program settings to their defaults.
        /// </summary>
        /// <param name="usePreferredUnits">Whether the preferred display units are applied to the pacing and rain totalizer units.</param>
        public void Clear(bool usePreferredUnits = true)
        {
            try
            {
                // Resets every program setting to defaults. usePreferredUnits controls only the
                // rain totalizer and flow pace units; all other unit types always come from the
                // preferred display units.
                _modbusAddress = null;
                if (InputSourceList != null)
                {
                    InputSourceList.Clear();
                }
                IsIo9000Enabled = false;
                // The descriptor and template are cleared before the defaults are assigned, so the
                // property setters below compare against the cleared values.
                InstrumentDescriptor.Clear();
                _programTemplate.Clear();
                Location = string.Empty;
                SiteId = string.Empty;
                _programTemplate.PrimaryServerCallInterval = CallInterval.FifteenMinutes;
                _programTemplate.SecondaryServerCallInterval = CallInterval.FifteenMinutes;
                foreach (var logChannel in _programTemplate.LogChannels)
                {
                    logChannel.LogChannelPrimaryInterval = LoggingIntervalType.FifteenMinutes;
                    logChannel.LogChannelSecondaryInterval = LoggingIntervalType.FifteenMinutes;
                }
                if (usePreferredUnits)
                {
                    _programTemplate.RainTotalizerUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForRain.MeasurementUnitType);
                    _programTemplate.FlowPaceUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForVolume.MeasurementUnitType);
                }
                _programTemplate.LevelUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForLength.MeasurementUnitType);
                _programTemplate.RainUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForRain.MeasurementUnitType);
                _programTemplate.VelocityUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForVelocity.MeasurementUnitType);
                _programTemplate.FlowUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForFlow.MeasurementUnitType);
                _programTemplate.FlowVolumeUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForVolume.MeasurementUnitType);
                _programTemplate.TemperatureUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForTemperature.MeasurementUnitType);
                // The defaults below go through the public setters, so they raise notifications
                // and can add modified flags; the constructor clears those flags afterwards. The
                // TimeZoneId setter only acts when the cleared descriptor's zone differs.
                ModemEnabled = true;
                ModemType = ModemType.NotInstalled;
                NetworkSettings.ServerIPAddress = "203.0.113.10";
                NetworkSettings.ServerPortNumber = 4020;
                ModbusAddress = 2;
                SelectedBaudRate = new BaudRateComparable(115200);
                SelectedParity = new ParityComparable(ParityType.None);
                TimeZoneId = TimeZoneType.Mountain;
                Rs232PortSettings.BaudRate = BaudRateType.Baud115200;
                // The managers are reloaded from the cleared template last, so they reflect all
                // the defaults set above.
                ValueTypeDataFromSource(usePreferredUnits, false);
                OnPropertyChanged("AnalogsClear");
                OnPropertyChanged("ClearAlarms");
                // After the named signals for analog and alarm listeners, a null name asks
                // bindings to re-read every property.
                OnPropertyChanged(null);
            }
            catch (Exception ex)
            {
                throw new FS950Exception(Properties.Resources.FS950_Programming_ProgrammingData_Error_CouldNotClearProgrammingData,
                                                                          "Could not clear the FS950 program settings.",
                                                                          ex);
            }
        }

        public void LoadFromFile(string fileName)
        {
            // Each type of file may require different actions.
            try
            {
                // A name with no extension or one of another type is refused before the data is
                // cleared.
                var ext = Path.GetExtension(fileName);
                if (string.IsNullOrEmpty(ext) || !new[] { FS9PRG_Ext, FS9_Ext, SDF_Ext }.Contains(ext, StringComparer.OrdinalIgnoreCase))
                {
                    throw new ArgumentException(string.Format("File type unknown for '{0}'.", fileName));
                }

                // Clear(false) leaves the rain totalizer and pacing units for the file to supply.
                Clear(false);

                if (ext.Equals(FS9PRG_Ext, StringComparison.OrdinalIgnoreCase) || ext.Equals(FS9_Ext, StringComparison.OrdinalIgnoreCase) || ext.Equals(SDF_Ext, StringComparison.OrdinalIgnoreCase))
                {
                    var file = new SiteFile();
                    file.LoadFile(fileName);
                    // When a connection is required and the file's model type differs from the
                    // current one, a message is shown and the method returns without loading the
                    // file's settings.
                    if (ConnectionRequired)
                    {
                        if (((file.MfgSettings.ModelType == ModelType.Advanced) != _isModelTypeAdvanced))
                        {
                            MessageBox.Show(_isModelTypeAdvanced
                                ? Properties.Resources.FS950_Programming_ProgrammingData_BasicInstrumentModelType
                                : Properties.Resources.FS950_Programming_ProgrammingData_AdvancedInstrumentModelType);
                            return;
                        }
                    }
                    else
                    {
                        // Without a connection requirement the model type is taken from the file.
                        // The field is set directly, and the later OnPropertyChanged(null)
                        // announces it.
                        _isModelTypeAdvanced = file.MfgSettings.ModelType == ModelType.Advanced;
                    }

                    IsFromDataLoad = true;
                    // The file's descriptor is copied into the field by ref, and the wrapper is
                    // then re-pointed at it, so ModemType and the sensor getters read the file's
                    // values.
                    file.InstrumentDescriptor.CopyTo(ref _instrumentDescriptor);
                    InstrumentDescriptor.SetSource(_instrumentDescriptor);
                    // General and program settings are filled through XML text into the existing
                    // readonly objects, keeping the children's references valid.
                    _generalSettings.SetXMLString(file.GeneralSettings.GetXMLString());
                    _programTemplate.SetXMLString(file.ProgramSettings.GetXMLString());
                    // The totalizer enable flags are captured here, right after the template load,
                    // and UpdateViewModels restores them at the end.
                    SetTotalizerSettings();

                    // attempting to set up active system alarm list from xml written to   .fl1~ at programmer side.
                    var ssas = _programTemplate.SystemAlarms;
                    ActiveSystemAlarms.Clear();
                    if (ssas.Length > 0)
                    {
                        
                        foreach (var alarm in ssas)
                        {
                            // Only system alarms with both an action set and an installed source
                            // become active entries. SaveToFile writes these entries back in the
                            // same order.
                            if (alarm.AlarmAction != AlarmActionType.NotSet && alarm.AlarmSource != SystemAlarmSourceType.NotInstalled)
                            {
                                ActiveSystemAlarms.Add(new ActiveSystemAlarm(this)
                                {
                                    AlarmAction = alarm.AlarmAction,
                                    AlarmSource = alarm.AlarmSource,
                                    IsEnabled = true,
                                    ChannelShortName = AlarmSourceTypeConverters.GetAlarmActionType(alarm.AlarmSource),
                                    SelectedAlarmActionType = new AlarmActionTypeComparable(alarm.AlarmAction),
                                    selectedAlarmActionType = alarm.AlarmAction
                                });
                            }
                        }
                    }

                    // The managers are loaded only after the descriptor and template hold the
                    // file's data, because ValueTypeDataFromSource reads both.
                    ValueTypeDataFromSource(false, false);
                    OnPropertyChanged(null);
                    UpdateViewModels();
                }
            }
            catch (Exception ex)
            {
                // AppException instances propagate unchanged; anything else is wrapped with the
                // load-failure message.
                if (ex is AppException)
                {
                    throw;
                }
                throw new FS950Exception(Properties.Resources.FS950_Programming_ProgrammingData_Error_CouldNotLoadProgrammingData,
                                                                          "Could not load program settings",
                                                                          ex);
            }
        }

        private void SetTotalizerSettings()
        {
            // As ProgramSettings.TotalizerSettings doesnt have IsEnabled fields, assigning programSettings values to fields, 
            // so that these can be assigned to ProgrammingData class values just before writing to logger or writing .fl1prg file
            _isPort1Enable = _programTemplate.TotalizerSettings.IsPort1Enable;
            // Besides the snapshot fields, the port and mechanical enable flags are copied into
            // the TotalizerSettings view model's info object.
            _isPort2Enable = _programTemplate.TotalizerSettings.IsPort2Enable;
            _isPort3Enable = _programTemplate.TotalizerSettings.IsPort3Enable;
            _isPort4Enable = _programTemplate.TotalizerSettings.IsPort4Enable;

            _isInternalEnable = _programTemplate.TotalizerSettings.IsInternalAIEnable;
            _isIo90001Enable = _programTemplate.TotalizerSettings.IsIO9000AI1Enable;
            _isIo90002Enable = _programTemplate.TotalizerSettings.IsIO9000AI2Enable;

            TotalizerSettings.TotalizerSettingsInfo.IsMechanicalTotalizerEnable = _programTemplate.TotalizerSettings.IsMechanicalTotalizerEnable;

            TotalizerSettings.TotalizerSettingsInfo.IsPort1Enable = _programTemplate.TotalizerSettings.IsPort1Enable;
            TotalizerSettings.TotalizerSettingsInfo.IsPort2Enable = _programTemplate.TotalizerSettings.IsPort2Enable;
            TotalizerSettings.TotalizerSettingsInfo.IsPort3Enable = _programTemplate.TotalizerSettings.IsPort3Enable;
            TotalizerSettings.TotalizerSettingsInfo.IsPort4Enable = _programTemplate.TotalizerSettings.IsPort4Enable;
        }

        public void SaveToFile(string fileName)
        {
            // Each type of file may require different actions.
            try
            {
                // Managers are pushed into the template before anything is written, so the channel
                // and alarm limits in SaveChannels can abort the save before a file is created.
                ValueTypeDataToSource();
                var ext = Path.GetExtension(fileName);
                if (string.IsNullOrEmpty(ext))
                {
                    // A name without an extension gets ".fl1prg" appended, so "site" is saved as
                    // "site.fl1prg".
                    ext = ".fl1prg";

                    fileName += ext;
                }

                if (ext.Equals(FS9PRG_Ext, StringComparison.InvariantCultureIgnoreCase))
                {
                    var file = new SiteFile();

                    Array.Clear(_programTemplate.SystemAlarms, 0, _programTemplate.SystemAlarms.Length);

                    // The system alarm table is rebuilt from ActiveSystemAlarms: entries are
                    // copied in order, and later slots up to 32 are marked NotInstalled with no
                    // action.
                    for (int i = 0; i < _programTemplate.SystemAlarms.Length; i++)
                    {
                        _programTemplate.SystemAlarms[i].AlarmSource = SystemAlarmSourceType.NotInstalled;
                    }

                    if (ActiveSystemAlarms!=null && ActiveSystemAlarms.Count > 0)
                    {
                        var tmp_count = 0;
                        foreach (var alarm in ActiveSystemAlarms)
                        {
                            _programTemplate.SystemAlarms[tmp_count].AlarmAction = alarm.AlarmAction;
                            _programTemplate.SystemAlarms[tmp_count].AlarmSource = alarm.AlarmSource;
                            tmp_count++;
                        }
                        for (int i = ActiveSystemAlarms.Count; i < 32; i++)
                        {
                            _programTemplate.SystemAlarms[i].AlarmSource = SystemAlarmSourceType.NotInstalled;
                            _programTemplate.SystemAlarms[i].AlarmAction = AlarmActionType.NotSet;
                        }
                    }

                    // Each port with a sensor stores a fixed code (0, 1, 2 and 3 for ports 1 to 4)
                    // and its sensor type; a port without a sensor stores 4 and SensorType.None.
                    if (Port1Sensor.SensorType != SensorType.None)
                    {
                        _programTemplate.Port1 = 0; //RS-232
                        _programTemplate.Port1SensorType = Port1Sensor.SensorType;
                    }
                    else
                    {
                        _programTemplate.Port1 = 4;//internal
                        _programTemplate.Port1SensorType = SensorType.None;
                    }
                    if (Port2Sensor.SensorType != SensorType.None)
                    {
                        _programTemplate.Port2 = 1; //Modem
                        _programTemplate.Port2SensorType = Port2Sensor.SensorType;
                    }
                    else
                    {
                        _programTemplate.Port2 = 4;//internal
                        _programTemplate.Port2SensorType = SensorType.None;
                    }
                    if (Port3Sensor.SensorType != SensorType.None)
                    {
                        _programTemplate.Port3 = 2; //RS485
                        _programTemplate.Port3SensorType = Port3Sensor.SensorType;
                    }
                    else
                    {
                        _programTemplate.Port3 = 4;//internal
                        _programTemplate.Port3SensorType = SensorType.None;
                    }
                    if (Port4Sensor.SensorType != SensorType.None)
                    {
                        _programTemplate.Port4 = 3; //RS-232
                        _programTemplate.Port4SensorType = Port4Sensor.SensorType;
                    }
                    else
                    {
                        _programTemplate.Port4 = 4;//internal
                        _programTemplate.Port4SensorType = SensorType.None;
                    }

                    // A port's totalizer flag in the info object is cleared when TotalizerSettings
                    // reports that port as not enabled.
                    if (!TotalizerSettings.IsPort1Enabled)
                    {
                        TotalizerSettings.TotalizerSettingsInfo.IsPort1Enable = false;
                    }

                    if (TotalizerSettings.TotalizerSettingsInfo.IsMechanicalTotalizerEnable)
                    {
                        TotalizerSettings.TotalizerSettingsInfo.IsMechanicalTotalizerEnable = true;
                    }

                    if (!TotalizerSettings.IsPort2Enabled)
                    {
                        TotalizerSettings.TotalizerSettingsInfo.IsPort2Enable = false;
                    }

                    if (!TotalizerSettings.IsPort3Enabled)
                    {
                        TotalizerSettings.TotalizerSettingsInfo.IsPort3Enable = false;
                    }

                    if (!TotalizerSettings.IsPort4Enabled)
                    {
                        TotalizerSettings.TotalizerSettingsInfo.IsPort4Enable = false;
                    }

                    try
                    {
                        // The stored time-zone number is mapped to a system zone id, and its base
                        // UTC offset is saved in seconds, so a zone with a −7 hour base offset
                        // stores −25200. Daylight saving time is not included.
                        var zone = TimeZoneInfo.FindSystemTimeZoneById((TimeZone.GetTimeZoneStandardTime((int)_generalSettings.TimeZone)));
                        _generalSettings.TimeOffsetWithRespectToUTC = (int)zone.BaseUtcOffset.TotalSeconds;
                    }
                    catch (Exception)
                    {
                        // If the zone id cannot be found or the lookup fails in any other way, the
                        // local machine's base offset is stored instead.
                        _generalSettings.TimeOffsetWithRespectToUTC = (int)TimeZoneInfo.Local.BaseUtcOffset.TotalSeconds;
                    }

                    
                    // The serial number comes from the descriptor and the model type from
                    // IsModelTypeAdvanced before the manufacturing settings are copied into the
                    // file.
                    _mfgSettings.SerialNumber = _instrumentDescriptor.SerialNumber;
                    
                    if (IsModelTypeAdvanced)
                    {
                        _mfgSettings.ModelType = ModelType.Advanced;
                    }
                    else
                    {
                        _mfgSettings.ModelType = ModelType.Basic;
                    }
                    
                    file.CopyFrom(_mfgSettings);
                    file.CopyFrom(_generalSettings);
                    file.CopyFrom(_programTemplate);

                    // The descriptor is saved to a memory stream and loaded into a new instance
                    // for the file. The Seek back to the start is required, otherwise
                    // LoadFromStream would begin reading at the end of the written data.
                    var memoryStream = new MemoryStream();
                    var instDesc = new Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor();
                    InstrumentDescriptor.Source.SaveToStream(memoryStream);
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    instDesc.LoadFromStream(memoryStream);
                    file.CopyFrom(instDesc);

                    file.SaveFile(fileName);
                    
                    return;
                }

                // Reached for any extension other than ".fl1prg", compared ignoring case; the
                // catch below handles it like other errors.
                throw new ArgumentException(string.Format(_enUsCultureInfo, "File type unknown for '{0}'.", fileName));
            }
            catch (Exception ex)
            {
                if (ex is AppException)
                {
                    throw;
                }
                throw new FS950Exception(Properties.Resources.FS950_Programming_ProgrammingData_Error_CouldNotSaveProgrammingData,
                                                                          "Could not save program settings",
                                                                          ex);
            }
        }

        /// <summary>
        /// Copy from Program settings' object to another object that share the same fields as ProgrammingData
        /// </summary>
        /// <param name="source">ProgramSettings object to be copied from.</param>
        public void CopyFrom(ProgramSettings source)
        {
            try
            {
                // The source is serialized and parsed with the en-US culture, then the managers
                // are reloaded with the descriptor's sensor types (isFromXML false) and all
                // properties are re-announced.
                var xml = source.GetXMLString((CultureInfo)_enUsCultureInfo);
                try
                {
                    _programTemplate.SetXMLString((CultureInfo)_enUsCultureInfo, xml);
                    ValueTypeDataFromSource(false, false);
                    OnPropertyChanged(null);
                }
                catch (Exception ex)
                {
                    throw new FS950Exception(Properties.Resources.FS950_Programming_ProgrammingData_Error_CouldNotReadProgrammingData,
                                                                              "Could not read the FS950 program settings.",
                                                                              ex);
                }
            }
            catch (Exception ex)
            {
                throw new FS950Exception(Properties.Resources.FS950_Programming_ProgrammingData_Error_CouldNotReadProgrammingData,
                                                                          "Could not read the FS950 program settings.",
                                                                          ex);
            }
        }

        /// <summary>
        /// Copy from Program settings' object to another object that share the same fields as ProgrammingData
        /// </summary>
        /// <param name="source">ProgramSettings object to be copied from.</param>
        public void CopyFrom(IProgrammingData source)
        {
            // Goes through the source's ToXml, which first pushes the source's managers into its
            // template, and then through FromXml on this instance.
            FromXml(source.ToXml()); 
        }
        /// <summary>
        /// Returns program settings in xml
        /// </summary>
        /// <returns>Xml in string format</returns>
        public string ToXml()
        {
            try
            {
                // The template is refreshed from the managers before serializing, so the XML
                // includes the current log channels and alarms.
                ValueTypeDataToSource();

                return _programTemplate.GetXMLString((CultureInfo)_enUsCultureInfo);
            }
            catch(Exception ex)
            {
                throw new FS950Exception(Properties.Resources.FS950_Programming_ProgrammingData_Error_CouldNotReadProgrammingData,
                                                                          "Could not read the FS950 program settings.",
                                                                          ex);
            }
        }

        /// <summary>
        /// converts program xml string to Program settings object
        /// </summary>
        /// <param name="xml">Xml in string format</param>
        public void FromXml(string xml)
        {
            try
            {
                // An XML load passes isFromXML true, so when a connection is required the port
                // sensor types come from the template instead of the descriptor.
                _programTemplate.SetXMLString((CultureInfo)_enUsCultureInfo,xml);
                ValueTypeDataFromSource(false, true);
                OnPropertyChanged(null);
            }
            catch (Exception ex)
            {
                throw new FS950Exception(Properties.Resources.FS950_Programming_ProgrammingData_Error_CouldNotReadProgrammingData,
                                                                          "Could not read the FS950 program settings.",
                                                                          ex);
            }
        }
        /// <summary>
        /// Reads each parameter type and sets units to the value originally stored in program file or set default.
        /// </summary>
        public void SetDisplayUnitsToPreferredUnitsForLogger()
        {
            // A missing preferred volume unit throws a plain Exception before anything changes.
            // The preferred rain unit is not checked. Both values go through the property setters,
            // so any change adds NonDestructiveModified, and only port 0 is asked to apply its
            // preferred units.
            if (UnitSettings.PreferredDisplayUnitsForVolume == null)
            {
                throw new Exception("Preferred Units for volume are not available");
            }
            SamplerPacingUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForVolume.MeasurementUnitType);
            RainTotalizerUnit = MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForRain.MeasurementUnitType);

            Port0Sensor.SetDisplayUnitsToPreferredUnits();
        }

        public UnitType GetUserUnit(ChannelType channelType)
        {
            // Maps a channel type to the unit it is shown in. The totalizer, area, volume and
            // external-input types always use USGallons whatever FlowUnit or VolumeUnit hold.
            // Battery has no units, and any type not listed returns Undefined.
            switch (channelType)
            {
                case ChannelType.TenthArea:
                case ChannelType.TenthTotalizeFlow:
                case ChannelType.TenthVolume:
                case ChannelType.TenthFlow:
                case ChannelType.TenthFlow2:
                case ChannelType.TenthVolume2:
                case ChannelType.TenthVolume3:
                case ChannelType.Totalizer:
                case ChannelType.ExternalInputFlowRate:
                case ChannelType.ExternalInputVolume:
                    return UnitType.USGallons;
                case ChannelType.Battery:
                    return UnitType.NoUnits;
                case ChannelType.OpenChannelFlow:
                    return FlowUnit;
                case ChannelType.Depth:
                case ChannelType.Level:
                case ChannelType.PlatformDistance:
                case ChannelType.DistanceToSurface:
                case ChannelType.DepthAndPH:
                case ChannelType.Distance:
                    return LevelUnit;
                case ChannelType.Surge:
                case ChannelType.Velocity:
                case ChannelType.Velocity2:
                    return VelocityUnit;
                case ChannelType.Temperature:
                    return TemperatureUnit;
                case ChannelType.Rain:
                    return RainUnit;
                case ChannelType.pH:
                    return Modbus.Garlavia.FS950.Enumerations.UnitType.pH;
                default:
                    return UnitType.Undefined;
            }
        }
        
        /// <summary>
        /// Updates different view models when a new file is loaded.
        /// </summary>
        public void UpdateViewModels()
        {
            // Without a connection requirement, the totalizer enable flags captured by
            // SetTotalizerSettings are written back into the template, replacing whatever loading
            // the managers may have set.
            if (!ConnectionRequired)
            {
                _programTemplate.TotalizerSettings.IsPort1Enable = _isPort1Enable;
                _programTemplate.TotalizerSettings.IsPort2Enable = _isPort2Enable;
                _programTemplate.TotalizerSettings.IsPort3Enable = _isPort3Enable;
                _programTemplate.TotalizerSettings.IsPort4Enable = _isPort4Enable;
                _programTemplate.TotalizerSettings.IsInternalAIEnable = _isInternalEnable;
                _programTemplate.TotalizerSettings.IsIO9000AI1Enable = _isIo90001Enable;
                _programTemplate.TotalizerSettings.IsIO9000AI2Enable = _isIo90002Enable;
            }

            // These names act as signals for listening view models to refresh after a load; only
            // TotalizerSettings and DigitalOutputSettings correspond to properties of this class.
            OnPropertyChanged("ProgramInPutSettings");
            OnPropertyChanged("ProgramOutPutSettings");
            OnPropertyChanged("Alarms");
            OnPropertyChanged("TotalizerSettings");
            OnPropertyChanged("DigitalOutputSettings");
        }
        #endregion
    }
}
