/*
 * Backs a program's communications page: it builds the lists that combo boxes bind to and exposes
 * Selected properties that map list entries to and from the enum values held in IProgrammingData.
 * It subscribes to the programming data through a weak PropertyChanged listener, and
 * ReceiveWeakEvent re-raises the dependent properties and reruns InitModemType to refresh the
 * modem parameter labels and the derived network provider. Choosing a network provider preset
 * rewrites the modem and SMS settings. One command pauses status polling around a modem
 * information dialog; the other reads the program template and then the instrument descriptor
 * through chained callbacks before opening a Modbus map viewer. Dispose removes the listener.
 */
using Garlavia.Melmedor.FS950.Dialogs.ModbusMap;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.Infrastructure.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using static Modbus.Garlavia.FS950.GeneralSettings.NetworkSettings;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.FS950.Dialogs;
using Modbus.Garlavia.FS950.ProgramSettings;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.ViewModels
{
    /// <summary>
    /// Relies on ViewModelBase for OnPropertyChanged, Disposed, Dispose(bool) and the overridable
    /// ReceiveWeakEvent used by the weak listener below.
    /// </summary>
    public class ProgramCommunicationsViewModel : ViewModelBase
    {
        #region Public constructor

        /// <summary>
        /// setCurrentStatusPolling may be null, and the modem diagnostics command checks for that.
        /// The dialog service is resolved here, so IFS950DialogService must be registered with the
        /// service locator before construction.
        /// </summary>
        public ProgramCommunicationsViewModel(IProgrammingData programmingData, Action<bool> setCurrentStatusPolling)
        {
            _FS950DialogService = ServiceLocator.Current.GetInstance<IFS950DialogService>();
            _setCurrentStatusPolling = setCurrentStatusPolling;
            // Must be assigned before the modem type list is built, because IsInProgramEditorMode
            // reads ProgrammingData.
            ProgrammingData = programmingData;
            TimeZoneList = new List<TimeZoneComparable>();
            // Distinct drops repeated values that Enum.GetValues returns when several enum names
            // share one number, so each time zone gets only one entry.
            foreach (TimeZoneType timeZoneType in Enum.GetValues(typeof(TimeZoneType)).Cast<TimeZoneType>().Distinct())
            {
                TimeZoneList.Add(new TimeZoneComparable(timeZoneType));
            }
            //now create a comparable list for combo box to use
            BaudRateList = new List<BaudRateComparable>();
            // No Distinct is applied here, so any baud rate names sharing a number would each get
            // their own entry.
            foreach (BaudRateType baudRateType in Enum.GetValues(typeof(BaudRateType)))
            {
                // The rate is stored as an Int32, and SelectedBaudRate matches entries by
                // comparing it with the settings' enum cast to Int32.
                BaudRateList.Add(new BaudRateComparable((Int32)baudRateType));
            }
            //now create a comparable list for combo box to use
            ParityList = new List<ParityComparable>();
            foreach (ParityType parityType in Enum.GetValues(typeof(ParityType)))
            {
                ParityList.Add(new ParityComparable(parityType));
            }
            ModemFrequencyList = new List<ModemFrequencyComparable>();
            foreach (eFrequencyID frequencyId in Enum.GetValues(typeof(eFrequencyID)))
            {
                ModemFrequencyList.Add(new ModemFrequencyComparable(frequencyId));
            }
            ModemTypeList = new List<ModemTypeComparable>();
            if(IsInProgramEditorMode)
            {
                // In editor mode the NotDetected entry is added first, flagged with
                // UseNoneForNotDetected, so it heads the list.
                ModemTypeList.Add(new ModemTypeComparable(ModemType.NotDetected) { UseNoneForNotDetected = true});
                // NotDetected is filtered out here because it was already added above, and
                // Disabled and NotSupported are left out of the editor list.
                foreach (ModemType modemType in Enum.GetValues(typeof(ModemType)).Cast<ModemType>().Where( x => x != ModemType.NotSupported && x != ModemType.NotDetected && x != ModemType.Disabled))
                {
                    ModemTypeList.Add(new ModemTypeComparable(modemType));
                }
            }
            else
            {
                // Outside editor mode every type except NotSupported is offered, including
                // NotDetected and Disabled.
                foreach (ModemType modemType in Enum.GetValues(typeof(ModemType)).Cast<ModemType>().Where(x => x != ModemType.NotSupported))
                {
                    ModemTypeList.Add(new ModemTypeComparable(modemType));
                }
            }
            NetworkProviderList = new List<NetworkProviderComparable>();
            foreach (NetworkProviderComparable.NetworkProviderType networkProviderType in Enum.GetValues(typeof(NetworkProviderComparable.NetworkProviderType)))
            {
                NetworkProviderList.Add(new NetworkProviderComparable(networkProviderType));
            }
            CallIntervalList = new List<CallIntervalComparable>();
            foreach (CallInterval callInterval in Enum.GetValues(typeof(CallInterval)))
            {
                CallIntervalList.Add(new CallIntervalComparable(callInterval));
            }
            // The empty property name subscribes to every property change of ProgrammingData, and
            // each change is delivered to ReceiveWeakEvent. Because the listener is weak, the data
            // object holds no strong reference to this view model.
            PropertyChangedEventManager.AddListener(ProgrammingData, this, String.Empty);

            // Runs after ModemTypeList is filled, because SelectedModemType searches that list and
            // would find nothing before it exists.
            this.InitModemType();
            // Only a program that needs no connection and was not loaded from data gets the time
            // zone of the machine this runs on, taken from LocalTimeZone.
            if (ProgrammingData.ConnectionRequired == false && ProgrammingData.IsFromDataLoad == false)
            {
                this.ProgrammingData.TimeZoneId = TimeZone.GetTimeZoneID(this.LocalTimeZone.Id);
            }
        }

        #endregion Public constructor

        #region Public properties

        public IProgrammingData ProgrammingData { get; private set; }

        public List<TimeZoneComparable> TimeZoneList { get; private set; }

        public TimeZoneComparable SelectedTimeZone
        {
            get
            {
                // Reads from the descriptor source and returns null when no list entry has that
                // id.
                return (TimeZoneList.Where(x => x.TimeZoneId == ProgrammingData.InstrumentDescriptor.Source.TimeZoneId)).FirstOrDefault();
            }
            set
            {
                // The setter writes the id to both ProgrammingData and the descriptor source so
                // that the getter reads back the new choice.
                this.ProgrammingData.TimeZoneId = value.TimeZoneId;
                ProgrammingData.InstrumentDescriptor.Source.TimeZoneId = value.TimeZoneId;
            }
        }

        public List<BaudRateComparable> BaudRateList { get; private set; }

        public BaudRateComparable SelectedBaudRate
        {
            get
            {
                // Returns null when the stored rate has no matching entry in BaudRateList.
                return BaudRateList.Where(x => x.BaudRate == (Int32)ProgrammingData.Rs232PortSettings.BaudRate).FirstOrDefault();
            }
            set
            {
                // Both the enum value and the comparable itself are stored. A null value throws,
                // because value is dereferenced.
                this.ProgrammingData.Rs232PortSettings.BaudRate = (BaudRateType)value.BaudRate;
                this.ProgrammingData.SelectedBaudRate = value;
            }
        }

        /// <summary>
        /// Modem settings panel
        /// </summary>
        public bool AreRemoteSettingsVisible
        {
            get
            {
                // Based on the program's modem type, whereas ModemDiagCommandEnabled checks the
                // instrument descriptor's modem type.
                return this.ProgrammingData.ModemType != ModemType.NotDetected;
            }
        }

        public Boolean IsInProgramEditorMode
        {
            get
            {
                // True only when the data object is a ProgrammingDataEditor, which also picks the
                // modem type list built in the constructor.
                return this.ProgrammingData is ProgrammingDataEditor;
            }
        }

        public List<ParityComparable> ParityList { get; private set; }

        public ParityComparable SelectedParity
        {
            get
            {
                return ParityList.Where(x => x.Parity == ProgrammingData.Rs232PortSettings.Parity).FirstOrDefault();
            }
            set
            {
                ProgrammingData.Rs232PortSettings.Parity = value.Parity;
                ProgrammingData.SelectedParity = value;
            }
        }

        public List<ModemFrequencyComparable> ModemFrequencyList { get; private set; }

        public ModemFrequencyComparable SelectedModemFrequency
        {
            get
            {
                return ModemFrequencyList.Where(x => x.ModemFrequency == ProgrammingData.NetworkSettings.ModemFrequency).FirstOrDefault();
            }
            set
            {
                ProgrammingData.NetworkSettings.ModemFrequency = value.ModemFrequency;
            }
        }

        public bool ModemFrequencyRequired
        {
            get
            {
                // Only AirLinkGsm needs a frequency; when no modem type is selected the result is
                // false.
                if (this.SelectedModemType != null)
                {
                    switch (this.SelectedModemType.ModemType)
                    {
                        case ModemType.AirLinkGsm:
                            return true;
                        default:
                            return false;
                    }
                }
                return false;
            }
        }

        public List<ModemTypeComparable> ModemTypeList { get; private set; }

        public ModemTypeComparable SelectedModemType
        {
            get
            {
                return ModemTypeList.Where(x => x.ModemType == ProgrammingData.ModemType).FirstOrDefault();
            }
            set
            {
                this.ProgrammingData.ModemType = value.ModemType;
            }
        }

        public List<NetworkProviderComparable> NetworkProviderList { get; private set; }

        public NetworkProviderComparable SelectedNetworkProvider
        {
            get
            {
                // The provider is held only in this view model's field, not in ProgrammingData.
                // InitModemType works it out from the saved access point and service centre
                // address.
                return NetworkProviderList.Where(x => x.NetworkProvider == this._selectedNetworkProviderType).FirstOrDefault();
            }
            set
            {
                // The field must be set before InitNetworkProvider runs, because that method reads
                // SelectedNetworkProvider back to choose the preset.
                this._selectedNetworkProviderType = value.NetworkProvider;
                this.InitNetworkProvider();
            }
        }

        public bool NetworkProviderRequired
        {
            get
            {
                if (this.SelectedModemType != null)
                {
                    // AirLinkGsm and AirLinkMc55 need a provider. The three ModemParameterRequired
                    // properties below use the same two cases.
                    switch (this.SelectedModemType.ModemType)
                    {
                        case ModemType.AirLinkGsm:
                        case ModemType.AirLinkMc55:
                            return true;
                        default:
                            return false;
                    }
                }
                return false;
            }
        }

        public String ModemParameter1Name
        {
            get
            {
                return this._modemParameter1Name;
            }
            set
            {
                // Unlike the other two parameter names, this setter is public.
                this._modemParameter1Name = value;
                this.OnPropertyChanged("ModemParameter1Name");
            }
        }

        public Boolean ModemParameter1Required
        {
            get
            {
                if (this.SelectedModemType != null)
                {
                    switch (this.SelectedModemType.ModemType)
                    {
                        case ModemType.AirLinkGsm:
                        case ModemType.AirLinkMc55:
                            return true;
                        default:
                            return false;
                    }
                }
                return false;
            }
        }

        public String ModemParameter2Name
        {
            get
            {
                return this._modemParameter2Name;

            }
            private set
            {
                this._modemParameter2Name = value;
                this.OnPropertyChanged("ModemParameter2Name");
            }
        }

        public Boolean ModemParameter2Required
        {
            get
            {
                if (this.SelectedModemType != null)
                {
                    switch (this.SelectedModemType.ModemType)
                    {
                        case ModemType.AirLinkGsm:
                        case ModemType.AirLinkMc55:
                            return true;
                        default:
                            return false;
                    }
                }
                return false;
            }
        }

        public String ModemParameter3Name
        {
            get
            {
                return this._modemParameter3Name;

            }
            private set
            {
                this._modemParameter3Name = value;
                this.OnPropertyChanged("ModemParameter3Name");
            }
        }

        public Boolean ModemParameter3Required
        {
            get
            {
                if (this.SelectedModemType != null)
                {
                    switch (this.SelectedModemType.ModemType)
                    {
                        case ModemType.AirLinkGsm:
                        case ModemType.AirLinkMc55:
                            return true;
                        default:
                            return false;
                    }
                }
                return false;
            }
        }

        public List<CallIntervalComparable> CallIntervalList { get; private set; }

        public CallIntervalComparable SelectedPrimaryCallInterval
        {
            get
            {
                // Returns null when the stored interval has no entry in CallIntervalList.
                return CallIntervalList.Where(x => x.CallInterval == ProgrammingData.PrimaryServerCallInterval).FirstOrDefault();
            }
            set
            {
                // Choosing a primary interval also sets the secondary to the same value. The
                // secondary can then be changed on its own through SelectedSecondaryCallInterval.
                ProgrammingData.PrimaryServerCallInterval = value.CallInterval;
                ProgrammingData.SecondaryServerCallInterval = value.CallInterval;
            }
        }

        public CallIntervalComparable SelectedSecondaryCallInterval
        {
            get
            {
                return CallIntervalList.Where(x => x.CallInterval == ProgrammingData.SecondaryServerCallInterval).FirstOrDefault();
            }
            set
            {
                ProgrammingData.SecondaryServerCallInterval = value.CallInterval;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The Disposed guard stops the listener from being removed twice, and removal happens
            // only on the disposing path.
            if (this.Disposed == false)
            {
                if (disposing == true)
                {
                    // free managed objects here
                    PropertyChangedEventManager.RemoveListener(ProgrammingData, this, String.Empty);
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Receives ProgrammingData changes from the weak listener and maps each one to the view
        /// model properties and command state that depend on it.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            PropertyChangedEventArgs propertyChangedArgs = e as PropertyChangedEventArgs;
            // Returns false for any event that is not a property change, or whose sender is not an
            // IProgrammingData.
            if (propertyChangedArgs == null)
            {
                return false;
            }
            if (sender is IProgrammingData == false)
            {
                return false;
            }
            switch (propertyChangedArgs.PropertyName)
            {
                // A null or empty name means every property changed. It is re-raised unchanged so
                // that all of this view model's bindings refresh too, and then command state and
                // modem labels are recomputed.
                case null:
                case "":
                    {
                        this.OnPropertyChanged(propertyChangedArgs.PropertyName);
                        ((DelegateCommand)this.ModemDiagCommand).RaiseCanExecuteChanged();
                        this.InitModemType();
                        break;
                    }
                case "ModemType":
                    {
                        // InitModemType raises the visibility, required flags and provider
                        // notifications that depend on the modem type.
                        this.InitModemType();
                        break;
                    }
                case "PrimaryServerCallInterval":
                    {
                        this.OnPropertyChanged("SelectedPrimaryCallInterval");
                        break;
                    }
                case "SecondaryServerCallInterval":
                    {
                        this.OnPropertyChanged("SelectedSecondaryCallInterval");
                        break;
                    }
                case "ModemEnabled":
                    {
                        ((DelegateCommand)this.ModemDiagCommand).RaiseCanExecuteChanged();
                        break;
                    }

            }
            // Returns true for any property name, including names with no case above.
            return true;
        }

        #endregion Public properties

        #region ModemType

        /// <summary>
        /// Sets the three parameter labels from the selected modem type. For the two AirLink types
        /// it also derives the network provider from the saved values, so the combo shows the
        /// matching preset.
        /// </summary>
        private void InitModemType()
        {
            // The finally block raises the dependent notifications on both the early return and
            // the fall-through path.
            try
            {
                if (this.SelectedModemType != null)
                {
                    switch (this.SelectedModemType.ModemType)
                    {
                        case ModemType.AirLinkGsm:
                        case ModemType.AirLinkMc55:
                            ModemParameter1Name = Resources.FS950_ViewModels_ProgramCommunicationsViewModel_AccessPoint;
                            ModemParameter2Name = Resources.FS950_ViewModels_ProgramCommunicationsViewModel_UserName;
                            ModemParameter3Name = Resources.FS950_ViewModels_ProgramCommunicationsViewModel_Password;
                            // Only _selectedNetworkProviderType is assigned, not
                            // SelectedNetworkProvider, so InitNetworkProvider does not run and the
                            // stored values are not rewritten.
                            _selectedNetworkProviderType = NetworkProviderComparable.GetNetworkProviderType(ProgrammingData.NetworkSettings.ModemParameterString1, ProgrammingData.SmsSettings.ServiceCenterAddress);
                            // The preset is not applied here, so the saved values are left alone.

                            return;
                    }
                }

                // Any other modem type, or no selection, clears the labels. The derived provider
                // is left as it was.
                ModemParameter1Name = String.Empty;
                ModemParameter2Name = String.Empty;
                ModemParameter3Name = String.Empty;
            }
            finally
            {
                // SelectedNetworkProvider is raised so that a provider derived above reaches the
                // binding.
                OnPropertyChanged("AreRemoteSettingsVisible");
                OnPropertyChanged("ModemParameter1Required");
                OnPropertyChanged("ModemParameter2Required");
                OnPropertyChanged("ModemParameter3Required");
                OnPropertyChanged("SelectedNetworkProvider");
                OnPropertyChanged("NetworkProviderRequired");
                OnPropertyChanged("ModemFrequencyRequired");

            }
        }

        /// <summary>
        /// Clears and refills the access point, user, password, fourth parameter, email gateway and
        /// service centre address from the selected carrier preset. Unknown leaves whatever the
        /// user typed.
        /// </summary>
        private void InitNetworkProvider()
        {
            // Unknown returns before anything is cleared, so values the user typed by hand survive
            // the selection.
            if (SelectedNetworkProvider.NetworkProvider == NetworkProviderComparable.NetworkProviderType.Unknown)
            {
                //do not overwrite manual entry settings
                return;
            }
            // The six fields are cleared before the preset is applied, so nothing from a previous
            // preset survives. For example, moving from a preset that sets a user name and
            // password to one that sets only the access point leaves the user name and password
            // empty.
            ProgrammingData.NetworkSettings.ModemParameterString1 = string.Empty;
            ProgrammingData.NetworkSettings.ModemParameterString2 = string.Empty;
            ProgrammingData.NetworkSettings.ModemParameterString3 = string.Empty;
            ProgrammingData.NetworkSettings.ModemParameterString4 = String.Empty;
            ProgrammingData.SmsSettings.EmailGateway = String.Empty;
            ProgrammingData.SmsSettings.ServiceCenterAddress = String.Empty;

            // Any provider without a case here, other than Unknown, ends with all six fields
            // empty. Fields a case does not assign also stay empty.
            switch (SelectedNetworkProvider.NetworkProvider)
            {
                case NetworkProviderComparable.NetworkProviderType.USTMobile:
                    ProgrammingData.NetworkSettings.ModemParameterString1 = "INTERNET2.VOICESTREAM.COM";
                    ProgrammingData.SmsSettings.ServiceCenterAddress = "+12063130004";
                    ProgrammingData.SmsSettings.EmailGateway = "500";
                    break;
                case NetworkProviderComparable.NetworkProviderType.USATTCingular:
                    ProgrammingData.NetworkSettings.ModemParameterString1 = "ISP.CINGULAR";
                    ProgrammingData.SmsSettings.ServiceCenterAddress = "+12099042010";
                    ProgrammingData.SmsSettings.EmailGateway = "111";
                    break;
                case NetworkProviderComparable.NetworkProviderType.EUMobistar1:
                    ProgrammingData.NetworkSettings.ModemParameterString1 = "web.pro.be";
                    ProgrammingData.NetworkSettings.ModemParameterString2 = "Mobistar";
                    ProgrammingData.NetworkSettings.ModemParameterString3 = "Mobistar";
                    ProgrammingData.SmsSettings.ServiceCenterAddress = "+3295955205";
                    break;
                case NetworkProviderComparable.NetworkProviderType.EUMobistar2:
                    ProgrammingData.NetworkSettings.ModemParameterString1 = "web.pro.be";
                    ProgrammingData.NetworkSettings.ModemParameterString2 = "Mobistar";
                    ProgrammingData.NetworkSettings.ModemParameterString3 = "Mobistar";
                    ProgrammingData.SmsSettings.ServiceCenterAddress = "+32495002530";
                    break;
                case NetworkProviderComparable.NetworkProviderType.CanadaRogers1:
                    ProgrammingData.NetworkSettings.ModemParameterString1 = "m2minternet.apn";
                    break;
                case NetworkProviderComparable.NetworkProviderType.CanadaRogers2:
                    ProgrammingData.NetworkSettings.ModemParameterString1 = "mbbinternet.apn";
                    break;
            }
        }

        ICommand _modemDiagCommand;
        public ICommand ModemDiagCommand
        {
            // Created on first use and then reused. Its enabled state is re-evaluated only when
            // ReceiveWeakEvent calls RaiseCanExecuteChanged.
            get { return this._modemDiagCommand ?? (this._modemDiagCommand = new DelegateCommand(OnModemDiagCommand, ModemDiagCommandEnabled)); }
        }

        private void OnModemDiagCommand()
        {
            // Status polling is switched off while the modem information dialog is shown, and only
            // when a callback was supplied.
            if (this._setCurrentStatusPolling != null)
            {
                this._setCurrentStatusPolling(false);
            }
            this._FS950DialogService.ShowModemInfoDialog(Application.Current.MainWindow);
            if (this._setCurrentStatusPolling != null)
            {
                // Polling is switched back on after ShowModemInfoDialog returns.
                this._setCurrentStatusPolling(true);
            }

        }
        private Boolean ModemDiagCommandEnabled()
        {
            // Enabled only when the instrument descriptor reports a modem other than NotDetected
            // and the data is not a ProgrammingDataEditor.
            return (this.ProgrammingData.InstrumentDescriptor.ModemType != Modbus.Garlavia.FS950.Enumerations.ModemType.NotDetected && this.IsInProgramEditorMode == false);
        }

        #endregion ModemType

        #region ModbusMap

        ICommand _modbusMapCommand;
        /// <summary>
        /// Assigned in OnModbusMapCommand, and both completion callbacks log through it, so they
        /// depend on that command having run first.
        /// </summary>
        ILoggerFacade _logger { get; set; }
        IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        public ICommand ModbusMapCommand
        {
            get { return this._modbusMapCommand ?? (this._modbusMapCommand = new DelegateCommand(OnModbusMapCommand, ModbusMapCommandEnabled)); }
        }

        private IFS950DialogService _FS950DialogService { get; set; }

        /// <summary>
        /// Starts a two-step read. The template callback starts the descriptor read, and the
        /// descriptor callback opens the map viewer with both results.
        /// </summary>
        private void OnModbusMapCommand()
        {
            // The logger and connection manager are resolved again on every invocation.
            this._logger = ServiceLocator.Current.GetInstance<Microsoft.Practices.Prism.Logging.ILoggerFacade>();
            this._logger.Log("Creating FS950 ModbusMapViewModel.", Category.Debug, Priority.None);
            this.InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();

            // The cast throws InvalidCastException if the connected instrument does not implement
            // IFS950Connection.
            this._fs950Connection = (IFS950Connection)this.InstrumentConnectionManager.Instrument;

            var payload = new CompletionStatus<FS950.Communications.Payloads.ReadProgramTemplatePayload>(this.OnReadProgramSettingsComplete);
            this._fs950Connection.ReadProgramTemplate(payload);
        }

        Boolean ModbusMapCommandEnabled()
        {
            // Always enabled, so the command can run without a prior check of the connection.
            return true;
        }

        private void OnReadProgramSettingsComplete(FS950.Communications.Payloads.ReadProgramTemplatePayload payload)
        {
            this._logger.Log("OnReadProgramTemplateComplete", Category.Info, Priority.None);
            // On a failed read the exception is logged and OnPropertyChanged(null) tells all
            // bindings to refresh. The chain stops there, so no dialog opens.
            if (payload.Exception != null)
            {
                this._logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                this.OnPropertyChanged(null);
                return;
            }

            // Kept in a field because the descriptor callback needs it to open the map viewer.
            this._instrumentProgramSettings = payload.InstProgramSettings;

            var payload2 = new CompletionStatus<FS950.Communications.Payloads.ReadInstrumentDescriptorPayload>(this.OnReadInstDescriptorComplete);
            this._fs950Connection.ReadInstrumentDescriptor(payload2);

        }

        private void OnReadInstDescriptorComplete(FS950.Communications.Payloads.ReadInstrumentDescriptorPayload payload)
        {
            this._logger.Log("OnReadInstrumentDescriptorComplete", Category.Info, Priority.None);
            // On failure this step ends the same way as the template read, with no dialog.
            if (payload.Exception != null)
            {
                this._logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                this.OnPropertyChanged(null);
                return;
            }

            var modbusMapDialogOwner = Application.Current.MainWindow;
            var modbusMapViewModel = new ModbusMapViewModel();
            // The map viewer is owned by the main window and receives the settings from the first
            // read and the descriptor from this one.
            modbusMapViewModel.ShowMapViewerDialog(modbusMapDialogOwner, this._instrumentProgramSettings, payload.InstrumentDescriptor);
        }

        /// <summary>
        /// May be null; OnModemDiagCommand calls it only when it is set.
        /// </summary>
        readonly Action<Boolean> _setCurrentStatusPolling;

        /// <summary>
        /// Set each time the Modbus map command runs, and used by its callbacks for the second
        /// read.
        /// </summary>
        IFS950Connection _fs950Connection;
        private IProgramSettings _instrumentProgramSettings;

        #endregion
        /// <summary>
        /// The network provider shown in the combo, set by the SelectedNetworkProvider setter or
        /// derived in InitModemType.
        /// </summary>
        NetworkProviderComparable.NetworkProviderType _selectedNetworkProviderType;
        String _modemParameter1Name;
        String _modemParameter2Name;
        String _modemParameter3Name;

        /// <summary>
        /// Captured once when the view model is created and used only to pick a default time zone
        /// in the constructor.
        /// </summary>
        readonly TimeZoneInfo LocalTimeZone = TimeZoneInfo.Local;
    }
}
