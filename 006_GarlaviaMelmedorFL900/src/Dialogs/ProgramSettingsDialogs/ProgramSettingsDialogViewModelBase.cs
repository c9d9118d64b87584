/*
 * Shared view model for the per-port program settings dialogs. It takes one of four sensor ports
 * from the programming data, exposes that port's level, velocity and flow units, and manages the
 * selected primary device and its editor view. The constructor resolves services, binds PortInfo,
 * builds the supported device list and calls LoadPrimaryDeviceData. That method selects a device
 * through PrimaryDeviceSelectedIndex, whose setter keeps the stored flow settings on a first
 * selection and loads device defaults on later ones. PortInfo is watched through a weak
 * PropertyChanged listener so that unit changes refresh all bindings, and Dispose removes it. The
 * setup wizard command stays disabled until a matching instrument descriptor arrives, which is
 * subscribed only for installation programming data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Events;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using System.Windows.Controls;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Dialogs.ProgramSettingsDialogs
{
    public class ProgramSettingsDialogViewModelBase : ViewModelBase
    {

        #region Services
        protected readonly ILoggerFacade _logger;
        protected readonly IFL900DialogService _fl900DialogService;
        #endregion


        /// <summary>
        /// Throws ArgumentException for any port number outside 1 to 4, after the services have
        /// already been resolved; derived constructors run after this body and may overwrite
        /// HasUnits and HasWizard.
        /// </summary>
        public ProgramSettingsDialogViewModelBase(IProgrammingData programmingData, byte portNumber)
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fl900DialogService = ServiceLocator.Current.GetInstance<IFL900DialogService>();
            // -1 means no device is selected yet, so the first assignment to
            // PrimaryDeviceSelectedIndex is never skipped as unchanged.
            _previousSelectedIndex = -1;

            ProgrammingData = programmingData;
            PortNumber = portNumber;

            switch (portNumber)
            {
                case 1:
                    PortInfo = programmingData.Port1Sensor;
                    break;
                case 2:
                    PortInfo = programmingData.Port2Sensor;
                    break;
                case 3:
                    PortInfo = programmingData.Port3Sensor;
                    break;
                case 4:
                    PortInfo = programmingData.Port4Sensor;
                    break;
                default:
                    throw new ArgumentException("Invalid Port Number");
            }
            // The device list depends on the sensor type, so PortInfo must be set first;
            // LoadPrimaryDeviceData then reads PortInfo.FlowSettings to choose an entry.
            PrimaryDeviceList = PrimaryDevices.GetSupportedPrimaryDevices(PortInfo.SensorType);
            LoadPrimaryDeviceData();
            HasUnits = true;
            HasWizard = true;

            if (ProgrammingData is ProgrammingDataInstallation)
            {
                // For any other programming data LoggerInstrumentDescriptor stays null, so
                // SetupWizardCommandEnabled returns false.
                ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<LoggerInstrumentDescriptorUpdatedEvent>().Subscribe(OnLoggerInstrumentDescriptorUpdated);
            }

            // An empty property name subscribes to every PropertyChanged raised by the port;
            // ReceiveWeakEvent filters them.
            System.ComponentModel.PropertyChangedEventManager.AddListener(PortInfo, this, string.Empty);

            var message = string.Format("Settings dialog initialized for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(message, Category.Info, Priority.Low);
        }

        #region Programming Properties

        public IProgrammingData ProgrammingData { get; private set; }
        public byte PortNumber { get; private set; }

        public SensorPortManager PortInfo { get; private set; }
        #endregion


        #region Level Calibration and Unit Properties

        /// <summary>
        /// Base units are constants; only the user units below follow the port settings.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit { get { return MeasurementUnitType.FEETINCH; } }

        public MeasurementUnitType LevelUserUnit
        {
            get { return PortInfo.LevelUnit.GetUnitType(); }
            set 
            { 
                // The null notification refreshes every binding, including LevelUserUnitText,
                // which is derived from this value.
                PortInfo.LevelUnit = value.GetUnitType();
                OnPropertyChanged(null);
            }
        }

        public string LevelUserUnitText { get { return LevelUserUnit.GetShortName(); } }

        public MeasurementUnitType VelocityBaseUnit { get { return MeasurementUnitType.FEET; } }

        public MeasurementUnitType VelocityUserUnit
        {
            get { return PortInfo.VelocityUnit.GetUnitType(); }
            set 
            { 
                PortInfo.VelocityUnit = value.GetUnitType();
                OnPropertyChanged(null);
            }
        }

        public string VelocityUserUnitText { get { return VelocityUserUnit.GetShortName(); } }


        #endregion

        #region Flow Calibration and Primary Device Properties

        public MeasurementUnitType FlowBaseUnit { get { return MeasurementUnitType.CUBICFEET; } }

        public MeasurementUnitType FlowUserUnit
        {
            get { return PortInfo.FlowUnit.GetUnitType(); }
            set 
            {
                PortInfo.FlowUnit = value.GetUnitType();
                OnPropertyChanged(null);
            }
        }

        public string FlowUserUnitText { get { return FlowUserUnit.GetShortName(); } }
  
        protected int _previousSelectedIndex;
        /// <summary>
        /// An index into PrimaryDeviceList; the backing field doubles as the current selection, and
        /// the setter replaces the device editor view each time the index changes.
        /// </summary>
        public int PrimaryDeviceSelectedIndex
        {
            get { return _previousSelectedIndex; }
            set
            {
                // Stays true only when no device view exists yet, i.e. the first selection since
                // construction or since LoadPrimaryDeviceData cleared the view.
                bool intitialValue = true;
                // Assigning the same index does nothing, which is why callers reset
                // _previousSelectedIndex to -1 to force a reload.
                if (value == _previousSelectedIndex) return;

                var message = string.Format("'{0}' selected for the {1} on port {2}", PrimaryDeviceList[value].Name, PortInfo.SensorType, PortNumber);
                _logger.Log(message, Category.Info, Priority.Low);

                if (_selectedPrimaryDevice != null)
                {
                    // Detaches the old view's DataContext and disposes it before a new view
                    // replaces it.
                    var temp = (IDisposable)_selectedPrimaryDevice.DataContext;
                    _selectedPrimaryDevice.DataContext = null;
                    if (temp != null) temp.Dispose();
                    intitialValue = false;
                }

                // On a change of device the previous device's flow settings are cleared; on a
                // first selection the stored values are kept and only the device id is written.
                if (intitialValue == false) PortInfo.FlowSettings.Clear();
                PortInfo.FlowSettings.PrimaryDeviceId = PrimaryDeviceList[value].Type;

                if (intitialValue == false)
                {
                    // Copies the new device's default maximum level and its five arguments into
                    // the cleared flow settings.
                    var value2 = PrimaryDeviceInitializer.Initialize(PortInfo.FlowSettings.PrimaryDeviceId);
                    PortInfo.FlowSettings.MaxLevel = value2.MaxLevel;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue1 = value2.Arg1;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue2 = value2.Arg2;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue3 = value2.Arg3;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue4 = value2.Arg4;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue5 = value2.Arg5;
                }

                // The view is created after FlowSettings hold this device's values, and it
                // receives the same programming data and port number.
                PrimaryDeviceView = PrimaryDevices.CreateView(PrimaryDeviceList[value].Type, ProgrammingData, PortNumber);

                // Stored only after the view exists, so an exception above leaves the previous
                // index in place.
                _previousSelectedIndex = value;
                OnPropertyChanged("PrimaryDeviceSelectedIndex");
            }
        }

        UserControl _selectedPrimaryDevice;
        public UserControl PrimaryDeviceView
        {
            get { return _selectedPrimaryDevice; }
            private set { _selectedPrimaryDevice = value; OnPropertyChanged("PrimaryDeviceView"); }
        }

        public List<PrimaryDeviceInfo> PrimaryDeviceList { get; private set; }

        #endregion

        #region Sensor Information Properties
        public bool HasUnits { get; protected set; }
        public bool HasWizard { get; protected set; }
        #endregion


        #region Cleanup
        protected override void Dispose(bool disposing)
        {
            if (!base.Disposed)
            {
                if (disposing)
                {
                    // Removes the PortInfo listener added in the constructor; derived classes
                    // remove their own listeners before calling this.
                    System.ComponentModel.PropertyChangedEventManager.RemoveListener(PortInfo, this, string.Empty);
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Events
        void OnLoggerInstrumentDescriptorUpdated(NBLCustomSlaveID instrumentDescriptor)
        {
            LoggerInstrumentDescriptor = instrumentDescriptor;
            // Makes the command re-evaluate SetupWizardCommandEnabled against the new descriptor.
            SetupWizardCommand.RaiseCanExecuteChanged();
        }

         public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
         {
             var pcea = e as System.ComponentModel.PropertyChangedEventArgs;
             if (pcea == null) return false;

             // Events from any other sender are reported as unhandled; derived classes intercept
             // their own senders before calling this.
             if (!(sender is SensorPortManager)) return false;

             switch (pcea.PropertyName)
             {
                 // A null or empty name means all properties changed; a unit change alters the
                 // unit texts, so every binding is refreshed.
                 case null:
                 case "":
                 case "LevelUnit":
                 case "VelocityUnit":
                 case "FlowUnit":
                     OnPropertyChanged(null);
                     break;
             }
             return true;
         }
        #endregion

        /// <summary>
        /// Rebuilds the device view from the current FlowSettings without loading device defaults,
        /// because clearing the view makes the next selection count as the first.
        /// </summary>
        public void LoadPrimaryDeviceData()
        {
            // Clear the current primary device UI
            if (_selectedPrimaryDevice != null)
            {
                var temp = (IDisposable)_selectedPrimaryDevice.DataContext;
                _selectedPrimaryDevice.DataContext = null;
                if (temp != null) temp.Dispose();
            }
            _previousSelectedIndex = -1;
            // Set on the field rather than the property, so no PrimaryDeviceView notification is
            // raised until the setter assigns the new view.
            _selectedPrimaryDevice = null;

            if (PrimaryDeviceList != null && PrimaryDeviceList.Count > 0)
            {
                var index = PrimaryDeviceList.FindIndex(item => item.Type == PortInfo.FlowSettings.PrimaryDeviceId);
                // A stored id missing from the list falls back to the first device, e.g. an
                // unknown id in a three-device list selects index 0, which overwrites the stored
                // id with that device's type but keeps the other flow values.
                if (index == -1) index = 0;

                PrimaryDeviceSelectedIndex = index;
            }
        }

        #region Setup Wizard

        private DelegateCommand _setupWizardCommand;
        public DelegateCommand SetupWizardCommand
        {
            get { return _setupWizardCommand ?? (_setupWizardCommand = new DelegateCommand(OnSetupWizardCommand, SetupWizardCommandEnabled)); }
        }

        protected virtual bool SetupWizardCommandEnabled()
        {
            // True only when a descriptor has arrived and it reports, for this port number, the
            // same sensor type that the port settings hold.
            if (PortInfo != null &&
                LoggerInstrumentDescriptor != null &&
                PortInfo.SensorType == LoggerInstrumentDescriptor.GetSensorType(PortNumber))
            {
                return true;
            }
            return false;
        }

        protected NBLCustomSlaveID LoggerInstrumentDescriptor { get; private set; }

        /// <summary>
        /// Does nothing here, so the wizard command has no effect unless a derived class overrides
        /// this, as the US9000 dialog does.
        /// </summary>
        protected virtual void OnSetupWizardCommand()
        {
        }

        #endregion
    }
}
