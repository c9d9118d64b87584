/*
 * Exposes the general settings page of a programming session: sensor types for ports 1 to 4, the
 * loggable channels of ports 0 to 4, one internal and two IO9000 analog inputs, and the display
 * units. Every value is read from and written to the shared IProgrammingData. The constructor
 * builds the fixed option lists, replaces ProgrammingData's input source list and selected-unit
 * map with empty ones, then fills the input source list from the channels already marked as
 * logged. Changes raised by ProgrammingData arrive through a weak PropertyChanged listener in
 * ReceiveWeakEvent, which re-raises the affected port and analog bindings. The selected item (a
 * port, a channel or an analog input) is wrapped by the nested PortChannel, which serves that
 * item's name, units and logging intervals to the detail panel. Several getters also write back
 * into ProgrammingData, notably the totalizer enable flags and the selected-unit map, so reading a
 * property can change shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.Infrastructure.Units;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ExtensionMethods;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.ExtensionMethods;
namespace Garlavia.Melmedor.FS950.ViewModels
{
    /// <summary>
    /// Implements IDataErrorInfo so that bindings to the four port sensor-type properties and to
    /// LoggedChannelCount can show a validation error. Error is always null, so only per-property
    /// errors are reported.
    /// </summary>
    public class ProgramGeneralSettingsViewModel : ViewModelBase, IDataErrorInfo

    {
        #region fields

        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Cached default collection views over each port's Channels collection, created on the
        /// first read of the matching PortNChannels property.
        /// </summary>
        private ICollectionView _port0Channels;
        private ICollectionView _port1Channels;
        private ICollectionView _port2Channels;
        private ICollectionView _port3Channels;
        private ICollectionView _port4Channels;
        /// <summary>
        /// Backing field for IsPort0Selected; SetSelectedPortChannel sets it to true only when port
        /// 0 as a whole becomes the selection.
        /// </summary>
        private bool _isPort0Selected;
        /// <summary>
        /// Created lazily by SelectedPortChannel and kept for the life of the view model; only its
        /// Source changes between selections.
        /// </summary>
        private PortChannel _selectedPortChannel;
        /// <summary>
        /// Mirror of ProgrammingData.IsIo9000Enabled. The IsIo9000Enabled getter refreshes it on
        /// every read, and ResetChannelUnits clears it directly without running the setter.
        /// </summary>
        private bool _isIo9000Enabled = false;
        private ICommand _logChannelsChangedCommand;
        private ICommand _portChannelSelectedCommand;
        private ICommand _checkErrorStatusCommand;
        /// <summary>
        /// Internal analog channel type in force before pulse mode. PulseModeEnabled restores it
        /// when pulse mode is switched off, and SelectedChannelTypeAnalogInternal shows it while
        /// the parameter type is VolumeCalc.
        /// </summary>
        private ChannelTypeComparable _selectedPriviousChannelForInternal;
        /// <summary>
        /// Mirror of the internal analog input's IsEnabled flag.
        /// IsAnalogInputInternalSourceTypeEnabled and SelectedChannelTypeAnalogInternal read this
        /// field rather than the settings, so they are current only after the selected getter or
        /// setter has run.
        /// </summary>
        private bool _isAnalogInputInternalSelected;
        private bool _isAnalogInputInternalSourceTypeEnabled;
        /// <summary>
        /// Last value assigned through SelectedChannelTypeAnalogInternal or reloaded in
        /// ReceiveWeakEvent. It serves only as the setter's change guard; the getter reads the
        /// settings.
        /// </summary>
        private ChannelTypeComparable _selectedChannelTypeAnalogInternal;
        private bool _analogInputInternalHasItems;
        /// <summary>
        /// Mirror of the analog settings' PulseModeEnabled flag, refreshed by the PulseModeEnabled
        /// getter. AnalogInputInternalName and GetUnitTypesForAnalogs read this field directly.
        /// </summary>
        private bool _pulseModeEnabled;
        private bool _isAnalogInputIo90001Selected;
        /// <summary>
        /// Change guard for the input A type setter. It is reloaded from the settings when
        /// ProgramInPutSettings changes and reset by ResetChannelUnits; the input B field below
        /// works the same way.
        /// </summary>
        public ChannelTypeComparable _selectedChannelTypeAnalogInputA;
        private bool _analogInputIo90001HasItems;
        private bool _isAnalogInputIo90002Selected;
        private ChannelTypeComparable _selectedChannelTypeAnalogInputB;
        private bool _analogInputIo90002HasItems;
        /// <summary>
        /// Each unit field caches the last value returned by its getter or passed to its setter,
        /// and the setters use it as their change guard.
        /// </summary>
        public MeasurementUnitComparable _levelUnit;
        public MeasurementUnitComparable _velocityUnit;
        private MeasurementUnitComparable _flowUnit;
        public MeasurementUnitComparable _temperatureUnit;
        private MeasurementUnitComparable _rainUnit;
        private MeasurementUnitComparable _volumeUnit;
        #endregion

        #region Units

        /// <summary>
        /// Preferred display units, resolved in the constructor; ResetChannelUnits applies them
        /// when the analog inputs are cleared.
        /// </summary>
        private UnitSettings UnitSettings { get; set; }
        #endregion


        #region ctor

        /// <summary>
        /// Order matters here. SensorTypeList and ChannelTypeList must exist before any binding
        /// reads the port or analog type properties, and LevelUnitList must be filled before the
        /// analog BaseUnit lines read it. ProgrammingData's InputSourceList must be replaced before
        /// GetInputputSourceList appends to it.
        /// </summary>
        public ProgramGeneralSettingsViewModel(IProgrammingData programmingData, Action<bool> setCurrentStatusPolling)
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();

            ProgrammingData = programmingData;

            SensorTypeList = new List<SensorTypeComparable>();
            // NotDetected is both the first list entry and the fallback that the
            // SelectedSensorTypePortN getters return when a port's type has no entry in the list.
            SensorTypeNotDetected = new SensorTypeComparable(SensorType.NotDetected);
            SensorTypeList.Add(SensorTypeNotDetected);
            SensorTypeList.Add(new SensorTypeComparable(SensorType.BL));
            SensorTypeList.Add(new SensorTypeComparable(SensorType.CO));
            SensorTypeList.Add(new SensorTypeComparable(SensorType.IS));
            SensorTypeList.Add(new SensorTypeComparable(SensorType.LU));
            SensorTypeList.Add(new SensorTypeComparable(SensorType.TU));
            SensorTypeList.Add(new SensorTypeComparable(SensorType.VE));
            SensorTypeList.Add(new SensorTypeComparable(SensorType.WAs));
            // Appends every remaining SensorType after the fixed entries above. Distinct collapses
            // enum members that share a numeric value, because Enum.GetValues returns one element
            // for each named member.
            foreach (SensorType item in Enum.GetValues(typeof(SensorType)).Cast<SensorType>().Distinct())
            {
                // Enum values whose numeric value is 3 or less are never listed. The switch below
                // also skips the types already added, plus WS10, which is left out of the list
                // entirely.
                if ((int)item <= 3) continue;
                switch (item)
                {
                    case SensorType.BL:
                    case SensorType.CO:
                    case SensorType.IS:
                    case SensorType.LU:
                    case SensorType.TU:
                    case SensorType.VE:
                    case SensorType.WS10:
                    case SensorType.WAs:
                        break;
                    default:
                        SensorTypeList.Add(new SensorTypeComparable(item));
                        break;
                }
            }
            // Fills ChannelTypeList, which the three analog type getters search.
            GetChannelTypes();

            UnitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();
            // GetUnitData also assigns the matching list property itself; the assignment here
            // stores the same list again.
            LevelUnitList = GetUnitData(ChannelType.LevelMain);
            VelocityUnitList = GetUnitData(ChannelType.Velocity);
            FlowUnitList = GetUnitData(ChannelType.FlowRate);
            TemperatureUnitList = GetUnitData(ChannelType.Temperature);
            RainUnitList = GetUnitData(ChannelType.Rain);
            // Volume units come from the fixed FlowVolumeUnitList rather than GetUnitData, which
            // has no VolumeCalc case and would return null.
            VolumeUnitList = new List<MeasurementUnitComparable>();
            foreach (UnitType item in FS950DataParamTypes.FlowVolumeUnitList)
            {
                VolumeUnitList.Add(new MeasurementUnitComparable(item));
            }
            // Replaces ProgrammingData's input source list and selected-unit map with empty
            // instances, discarding anything put there earlier. The unit getters repopulate
            // SelectedUnits on their first read.
            ProgrammingData.InputSourceList = new System.Collections.ObjectModel.ObservableCollection<SensorChannelManager>();
            ProgrammingData.SelectedUnits = new Dictionary<ChannelType, string>();
            LoggingIntervalList = new List<LoggingIntervalComparable>();
            // Every LoggingIntervalType member becomes a choice, in enum order. PortChannel looks
            // intervals up in this list, so a missing member would show as no selection.
            foreach (LoggingIntervalType item in Enum.GetValues(typeof(LoggingIntervalType)))
            {
                LoggingIntervalList.Add(new LoggingIntervalComparable(item));
            }
            // All three analog managers start with the first level unit as their base unit. This
            // assumes LevelMain's unit list has at least one entry: FirstOrDefault on an empty
            // list yields null, and the member access would then throw.
            ProgrammingData.AnalogInputInternalChannelManager.BaseUnit = LevelUnitList.FirstOrDefault().MeasurementUnit;
            ProgrammingData.AnalogInputAChannelManager.BaseUnit = LevelUnitList.FirstOrDefault().MeasurementUnit;
            ProgrammingData.AnalogInputBChannelManager.BaseUnit = LevelUnitList.FirstOrDefault().MeasurementUnit;
            // Weak subscription to every property of ProgrammingData; the empty name means all
            // properties. Events arrive in ReceiveWeakEvent, and Dispose removes the subscription.
            PropertyChangedEventManager.AddListener((INotifyPropertyChanged)ProgrammingData, this, String.Empty);
            // Builds the initial logged-channel list and the port totalizer flags from the current
            // channel state.
            GetInputputSourceList();
        }
        #endregion
        #region IDataErrorInfo Implementation

        public string Error { get { return null; } }
        /// <summary>
        /// Validation is looked up by bound property name. A port's sensor-type property reports an
        /// error when that port sensor's Validate returns false, and LoggedChannelCount reports one
        /// when it exceeds MaxLoggedChannelCount; any other name gives null. Validate runs on every
        /// query, so the result follows the sensor's current state. All cases use the same resource
        /// message.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;
                switch (columnName)
                {
                    case "SelectedSensorTypePort1":
                        if (ProgrammingData.Port1Sensor.Validate() == false)
                        {
                            result = Resources.FS950_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error;
                        }
                        break;

                    case "SelectedSensorTypePort2":
                        if (ProgrammingData.Port2Sensor.Validate() == false)
                        {
                            result = Resources.FS950_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error;
                        }
                        break;

                    case "SelectedSensorTypePort3":
                        if (ProgrammingData.Port3Sensor.Validate() == false)
                        {
                            result = Resources.FS950_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error;
                        }
                        break;

                    case "SelectedSensorTypePort4":
                        if (ProgrammingData.Port4Sensor.Validate() == false)
                        {
                            result = Resources.FS950_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error;
                        }
                        break;
                    case "LoggedChannelCount":
                        // Example: with MaxLoggedChannelCount at 16, a total of 17 logged channels
                        // across ports and analog inputs returns the error text, while exactly 16
                        // returns null.
                        if (LoggedChannelCount > ProgrammingData.MaxLoggedChannelCount)
                        {
                            result = Resources.FS950_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error;
                        }
                        break;

                }
                return result;
            }
        }
        #endregion
        #region Sensor Port Summary

        #region Properties

        public IProgrammingData ProgrammingData { get; private set; }
        private SensorTypeComparable SensorTypeNotDetected { get; set; }
        public List<SensorTypeComparable> SensorTypeList { get; private set; }
        public SensorTypeComparable SelectedSensorTypePort1
        {
            // The getter first copies the port type from ProgramSettings into Port1Sensor, so
            // reading the binding also resyncs the sensor. The lookup falls back to the
            // NotDetected entry when the list has no such type; Single throws if the list held two
            // entries of the same type.
            get
            {
                ProgrammingData.Port1Sensor.SensorType = ProgrammingData.ProgramSettings.Port1SensorType;
                return SensorTypeList
                      .Where(x => x.SensorType == ProgrammingData.Port1Sensor.SensorType)
                      .DefaultIfEmpty(SensorTypeNotDetected).Single();
            }
            // Writes the chosen type to both the sensor and ProgramSettings. If the port 1
            // totalizer was on, it is switched off in both TotalizerSettingsInfo and
            // TotalizerSettings, so the totalizer does not stay enabled on a port whose sensor
            // type has just changed. value must not be null.
            set
            {
                ProgrammingData.Port1Sensor.SensorType = value.SensorType;
                ProgrammingData.ProgramSettings.Port1SensorType = value.SensorType;
                if (ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort1Enable)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort1Enable = false;
                    ProgrammingData.TotalizerSettings.IsPort1Enabled = false;
                }
            }

        }
        /// <summary>
        /// Same pattern as SelectedSensorTypePort1, applied to port 2 and its totalizer flags.
        /// </summary>
        public SensorTypeComparable SelectedSensorTypePort2
        {
            get
            {
                ProgrammingData.Port2Sensor.SensorType = ProgrammingData.ProgramSettings.Port2SensorType;
                return SensorTypeList.Where(x => x.SensorType == ProgrammingData.Port2Sensor.SensorType).DefaultIfEmpty(SensorTypeNotDetected).Single();

            }
            set
            {
                ProgrammingData.Port2Sensor.SensorType = value.SensorType;
                ProgrammingData.ProgramSettings.Port2SensorType = value.SensorType;
                if (ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort2Enable)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort2Enable = false;
                    ProgrammingData.TotalizerSettings.IsPort2Enabled = false;
                }
            }
        }
        /// <summary>
        /// Same pattern as SelectedSensorTypePort1, applied to port 3 and its totalizer flags.
        /// </summary>
        public SensorTypeComparable SelectedSensorTypePort3
        {
            get
            {
                ProgrammingData.Port3Sensor.SensorType = ProgrammingData.ProgramSettings.Port3SensorType;
                return SensorTypeList.Where(x => x.SensorType == ProgrammingData.Port3Sensor.SensorType).DefaultIfEmpty(SensorTypeNotDetected).Single();

            }
            set
            {
                ProgrammingData.Port3Sensor.SensorType = value.SensorType;
                ProgrammingData.ProgramSettings.Port3SensorType = value.SensorType;
                if (ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort3Enable)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort3Enable = false;
                    ProgrammingData.TotalizerSettings.IsPort3Enabled = false;
                }
            }
        }
        /// <summary>
        /// Same pattern as SelectedSensorTypePort1, applied to port 4 and its totalizer flags.
        /// </summary>
        public SensorTypeComparable SelectedSensorTypePort4
        {
            get
            {
                ProgrammingData.Port4Sensor.SensorType = ProgrammingData.ProgramSettings.Port4SensorType;
                return SensorTypeList.Where(x => x.SensorType == ProgrammingData.Port4Sensor.SensorType).DefaultIfEmpty(SensorTypeNotDetected).Single();

            }
            set
            {
                ProgrammingData.Port4Sensor.SensorType = value.SensorType;
                ProgrammingData.ProgramSettings.Port4SensorType = value.SensorType;
                if (ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort4Enable)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort4Enable = false;
                    ProgrammingData.TotalizerSettings.IsPort4Enabled = false;
                }
            }
        }
        #endregion

        #region Port 0
        /// <summary>
        /// Port 0 is always named after SensorType.PC and never gets a sensor-type suffix.
        /// </summary>
        public string Port0Name
        {
            get { return SensorType.PC.GetName(); }
        }
        /// <summary>
        /// True when port 0 has at least one channel. ReceiveWeakEvent raises it again when
        /// Port0Sensor or all properties change.
        /// </summary>
        public bool Port0HasChannels
        {
            get { return Port0Channels.Cast<object>().Any(); }
        }
        public ICollectionView Port0Channels
        {
            // Default view over Port0Sensor.Channels, created on the first read and cached. It
            // keeps wrapping the collection that existed at that first read.
            get { return _port0Channels ?? (_port0Channels = CollectionViewSource.GetDefaultView(ProgrammingData.Port0Sensor.Channels)); }

        }
        /// <summary>
        /// Three-state summary of port 0's logged channels. Setting true or false logs or unlogs
        /// every channel and selects port 0 as a whole. Setting null (the indeterminate state)
        /// changes no channel but still selects the port.
        /// </summary>
        public bool? Port0CheckState
        {
            get
            {
                return GetTriStateCheck(Port0Channels);
            }
            set
            {
                SetTriStateCheck(Port0Channels, value);
                SetSelectedPortChannel(ProgrammingData.Port0Sensor, true);

            }
        }
        #endregion

        #region Port 1
        public string Port1Name
        {
            // Port label. The sensor type is appended only for types ordered after PC in the
            // SensorType enum, giving "{port} ({sensor})"; types at or before PC show the bare
            // port name.
            get
            {
                var result = ChannelSourceType.Port1.GetName();
                if (ProgrammingData.Port1Sensor.SensorType > SensorType.PC)
                {
                    result = String.Format("{0} ({1})", result, ProgrammingData.Port1Sensor.SensorType.GetName());
                }

                return result;
            }
        }

        /// <summary>
        /// Refreshed by ReceiveWeakEvent when Port1Sensor or all properties change.
        /// </summary>
        public bool Port1HasChannels
        {
            get { return Port1Channels.Cast<object>().Any(); }
        }
        public ICollectionView Port1Channels
        {
            // Lazily cached view over Port1Sensor.Channels, as for port 0.
            get { return _port1Channels ?? (_port1Channels = CollectionViewSource.GetDefaultView(ProgrammingData.Port1Sensor.Channels)); }

        }
        /// <summary>
        /// Same as Port0CheckState, except the selection is flagged as not port 0. That flag
        /// changes which interval fields PortChannel lets the user edit.
        /// </summary>
        public bool? Port1CheckState
        {
            get
            {
                return GetTriStateCheck(Port1Channels);
            }
            set
            {
                SetTriStateCheck(Port1Channels, value);
                SetSelectedPortChannel(ProgrammingData.Port1Sensor, false);
            }
        }
        #endregion

        #region Port 2
        public string Port2Name
        {
            // Same labelling rule as Port1Name, applied to port 2.
            get
            {
                var result = ChannelSourceType.Port2.GetName();
                if (ProgrammingData.Port2Sensor.SensorType > SensorType.PC)
                {
                    result = String.Format("{0} ({1})", result, ProgrammingData.Port2Sensor.SensorType.GetName());
                }

                return result;
            }
        }

        public bool Port2HasChannels
        {
            get { return Port2Channels.Cast<object>().Any(); }
        }
        public ICollectionView Port2Channels
        {
            // Lazily cached view over Port2Sensor.Channels.
            get { return _port2Channels ?? (_port2Channels = CollectionViewSource.GetDefaultView(ProgrammingData.Port2Sensor.Channels)); }

        }
        /// <summary>
        /// Tri-state log box for port 2; setting it also selects port 2 as a whole.
        /// </summary>
        public bool? Port2CheckState
        {
            get
            {
                return GetTriStateCheck(Port2Channels);
            }
            set
            {
                SetTriStateCheck(Port2Channels, value);
                SetSelectedPortChannel(ProgrammingData.Port2Sensor, false);
            }
        }
        #endregion

        #region Port 3
        public string Port3Name
        {
            // Same labelling rule as Port1Name, applied to port 3.
            get
            {
                var result = ChannelSourceType.Port3.GetName();
                if (ProgrammingData.Port3Sensor.SensorType > SensorType.PC)
                {
                    result = String.Format("{0} ({1})", result, ProgrammingData.Port3Sensor.SensorType.GetName());
                }
                return result;
            }
        }

        public bool Port3HasChannels
        {
            get { return Port3Channels.Cast<object>().Any(); }
        }
        public ICollectionView Port3Channels
        {
            // Lazily cached view over Port3Sensor.Channels.
            get { return _port3Channels ?? (_port3Channels = CollectionViewSource.GetDefaultView(ProgrammingData.Port3Sensor.Channels)); }

        }
        /// <summary>
        /// Tri-state log box for port 3; setting it also selects port 3 as a whole.
        /// </summary>
        public bool? Port3CheckState
        {
            get
            {
                return GetTriStateCheck(Port3Channels);
            }
            set
            {
                SetTriStateCheck(Port3Channels, value);
                SetSelectedPortChannel(ProgrammingData.Port3Sensor, false);
            }
        }
        #endregion

        #region Port 4
        public string Port4Name
        {
            // Same labelling rule as Port1Name, applied to port 4.
            get
            {
                var result = ChannelSourceType.Port4.GetName();
                if (ProgrammingData.Port4Sensor.SensorType > SensorType.PC)
                {
                    result = String.Format("{0} ({1})", result, ProgrammingData.Port4Sensor.SensorType.GetName());
                }
                return result;
            }
        }

        public bool Port4HasChannels
        {
            get { return Port4Channels.Cast<object>().Any(); }
        }
        public ICollectionView Port4Channels
        {
            // Lazily cached view over Port4Sensor.Channels.
            get { return _port4Channels ?? (_port4Channels = CollectionViewSource.GetDefaultView(ProgrammingData.Port4Sensor.Channels)); }

        }
        /// <summary>
        /// Tri-state log box for port 4; setting it also selects port 4 as a whole.
        /// </summary>
        public bool? Port4CheckState
        {
            get
            {
                return GetTriStateCheck(Port4Channels);
            }
            set
            {
                SetTriStateCheck(Port4Channels, value);
                SetSelectedPortChannel(ProgrammingData.Port4Sensor, false);

            }
        }
        #endregion

        #region Viewstate

        public int LoggedChannelCount
        {
            // Counts logged channels across all five ports, then adds one for each logged analog
            // input. Example: ports 0 to 4 with 2, 1, 0, 3 and 0 logged channels, with only the
            // internal analog input logged, give 2+1+0+3+0+1 = 7. Casting each view to
            // SensorChannelManager assumes every port's Channels holds only that type.
            get
            {
                var result = Port0Channels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged) +
                             Port1Channels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged) +
                             Port2Channels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged) +
                             Port3Channels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged) +
                             Port4Channels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged);

                if (ProgrammingData.AnalogInputInternalChannelManager.IsLogged)
                {
                    result++;
                }
                if (ProgrammingData.AnalogInputAChannelManager.IsLogged)
                {
                    result++;
                }
                if (ProgrammingData.AnalogInputBChannelManager.IsLogged)
                {
                    result++;
                }
                return result;
            }
        }

        public bool IsPort0Selected
        {

            get { return _isPort0Selected; }
            set
            {
                // Raised on every set, even when the value does not change.
                _isPort0Selected = value;
                OnPropertyChanged("IsPort0Selected");
            }
        }

        public PortChannel SelectedPortChannel
        {
            // Never null. The single PortChannel instance is rebound to a new source by
            // SetSelectedPortChannel rather than replaced, so bindings on it stay attached to the
            // same object.
            get { return _selectedPortChannel ?? (_selectedPortChannel = new PortChannel(this)); }
        }

        public bool IsIo9000Enabled
        {
            get
            {
                // The getter refreshes the backing field from ProgrammingData on every read, so
                // the field only records the last read or write.
                return _isIo9000Enabled = ProgrammingData.IsIo9000Enabled;
            }
            set
            {

                _isIo9000Enabled = value;
                ProgrammingData.IsIo9000Enabled = value;
                // Turning IO9000 off runs both IO9000 input setters with false. That clears their
                // enable flags, logging and totalizer flags, and it clears the current selection.
                if (!value)
                {
                    IsAnalogInputIo90002Selected = false;
                    IsAnalogInputIo90001Selected = false;
                }

                OnPropertyChanged("IsIO9000Enabled");
            }
        }

        public List<LoggingIntervalComparable> LoggingIntervalList { get; private set; }

        /// <summary>
        /// Bound command for when a channel's log box is ticked or unticked; it refreshes the
        /// logged count and all five port check states.
        /// </summary>
        public ICommand LogChannelsChangedCommand
        {
            get { return _logChannelsChangedCommand ?? (_logChannelsChangedCommand = new DelegateCommand(OnLogChannelsChangedCommand)); }
        }

        private void OnLogChannelsChangedCommand()
        {

            OnPropertyChanged("LoggedChannelCount");
            // Raises Port0CheckState through Port4CheckState. The names are built from the loop
            // index, so renaming those properties silently breaks the refresh.
            for (int p = 0; p < 5; p++)
            {
                OnPropertyChanged(String.Format("Port{0}CheckState", p));
            }


        }
        public ICommand PortChannelSelectedCommand
        {
            get { return _portChannelSelectedCommand ?? (_portChannelSelectedCommand = new DelegateCommand<object>(OnPortChannelSelectedCommand)); }
        }

        /// <summary>
        /// Turns what the user clicked into a selection source. A SensorChannelManager is used as
        /// it is. A FrameworkElement is mapped by its Tag: "0" to "4" give the port managers, and
        /// "5" to "7" give the internal, A and B analog managers. Any other value or Tag leaves the
        /// source null, which clears the selection. The Tag is cast to string, so a Tag of another
        /// type throws InvalidCastException.
        /// </summary>
        private void OnPortChannelSelectedCommand(object value)
        {
            object source = null;
            bool isPort0Selected = false;
            if (value is SensorChannelManager)
            {
                source = value;
            }
            else
            {
                var fe = value as FrameworkElement;
                if (fe != null)
                {
                    switch ((string)fe.Tag)
                    {
                        case "0":
                            source = ProgrammingData.Port0Sensor;
                            // Only the port 0 tag marks the selection as port 0. That flag is how
                            // PortChannel's interval rules tell the whole of port 0 apart from the
                            // other ports.
                            isPort0Selected = true;
                            break;

                        case "1":
                            source = ProgrammingData.Port1Sensor;
                            break;

                        case "2":
                            source = ProgrammingData.Port2Sensor;
                            break;

                        case "3":
                            source = ProgrammingData.Port3Sensor;
                            break;

                        case "4":
                            source = ProgrammingData.Port4Sensor;
                            break;

                        case "5":
                            source = ProgrammingData.AnalogInputInternalChannelManager;
                            break;

                        case "6":
                            source = ProgrammingData.AnalogInputAChannelManager;
                            break;
                        case "7":
                            source = ProgrammingData.AnalogInputBChannelManager;
                            break;
                    }
                }
            }

            SetSelectedPortChannel(source, isPort0Selected);
        }

        public ICommand CheckErrorStatusCommand
        {
            get { return _checkErrorStatusCommand ?? (_checkErrorStatusCommand = new DelegateCommand(OnCheckErrorStatusCommand)); }
        }

        /// <summary>
        /// Reruns validation on the four ports and the three analog managers, then raises their
        /// bound properties. WPF only re-queries IDataErrorInfo when a bound property changes, so
        /// the raises are what make a new validation result visible.
        /// </summary>
        private void OnCheckErrorStatusCommand()
        {
            ProgrammingData.Port1Sensor.Validate();
            ProgrammingData.Port2Sensor.Validate();
            ProgrammingData.Port3Sensor.Validate();
            ProgrammingData.Port4Sensor.Validate();
            OnPropertyChanged("SelectedSensorTypePort1");
            OnPropertyChanged("SelectedSensorTypePort2");
            OnPropertyChanged("SelectedSensorTypePort3");
            OnPropertyChanged("SelectedSensorTypePort4");
            ProgrammingData.AnalogInputInternalChannelManager.Validate();
            ProgrammingData.AnalogInputAChannelManager.Validate();
            ProgrammingData.AnalogInputBChannelManager.Validate();
            OnPropertyChanged("SelectedChannelTypeAnalogInternal");
            OnPropertyChanged("SelectedChannelTypeAnalogInputA");
            OnPropertyChanged("SelectedChannelTypeAnalogInputB");
        }

        /// <summary>
        /// Central selection path. Rebinding the PortChannel rebuilds its unit list and notifies
        /// every one of its properties. SelectedChannelUnits is then called for its side effect of
        /// refreshing the analog managers' unit names and units; its returned string is discarded.
        /// selection may be null or any object, and PortChannel treats unknown types as no
        /// selection.
        /// </summary>
        private void SetSelectedPortChannel(object selection, bool isPort0Selected)
        {
            SelectedPortChannel.Source = selection;
            IsPort0Selected = isPort0Selected;
            OnPropertyChanged("SelectedPortChannel");
            // DisplayName is passed in as the channel name, so unit matching in
            // SelectedChannelUnits depends on channel names equalling ChannelType names.
            SelectedChannelUnits(SelectedPortChannel.DisplayName);
        }

        /// <summary>
        /// Detaches the weak listener once, and only on an explicit dispose. The base Dispose is
        /// called in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)ProgrammingData, this, String.Empty);
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns false when no channel is logged, including an empty port; true when every
        /// channel is logged; and null otherwise. Examples: 2 of 5 logged gives null, 5 of 5 gives
        /// true, and 0 of 0 gives false.
        /// </summary>
        private bool? GetTriStateCheck(ICollectionView prtChannels)
        {
            int checkedCount = prtChannels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged);
            if (checkedCount < 1)
            {
                return false;
            }
            int totalCount = prtChannels.Cast<SensorChannelManager>().Count();
            if (checkedCount == totalCount)
            {
                return true;
            }
            return null;
        }

        private void SetTriStateCheck(ICollectionView prtChannels, bool? value)
        {
            // A null value (the indeterminate state) leaves every channel unchanged; true or false
            // is written to every channel in the view.
            if (!value.HasValue) return;
            foreach (SensorChannelManager item in prtChannels.Cast<SensorChannelManager>())
            {
                item.IsLogged = value.Value;
            }

            // Reuses the command handler so the logged count and every port's check state are
            // re-raised after the bulk change.
            OnLogChannelsChangedCommand();

        }
        /// <summary>
        /// Handles PropertyChanged from ProgrammingData. The switch reacts to the changed property
        /// and marks which ports need their Name, HasChannels and CheckState refreshed; the loop
        /// after it raises those. Returns false only when the event is not a property change or the
        /// sender is not IProgrammingData. Every other case returns true, including names the
        /// switch ignores.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var arg = e as PropertyChangedEventArgs;
            if (arg == null) return false;
            if (!(sender is IProgrammingData)) return false;
            var updatePortProperty = new[] { false, false, false, false, false };
            bool updateChannelData;

            switch (arg.PropertyName)
            {
                case "":
                case null:
                    // An empty or null name means all properties changed. It is passed on
                    // unchanged so this view model's own bindings refresh too, and every port is
                    // marked.
                    OnPropertyChanged(arg.PropertyName);
                    for (int i = 0; i < 5; i++)
                    {
                        updatePortProperty[i] = true;
                    }
                    break;
                case "IsModelTypeAdvanced":
                    // The same name is re-raised so bindings to this view model's
                    // IsModelTypeAdvanced pass-through refresh.
                    OnPropertyChanged(arg.PropertyName);
                    break;
                case "Port0Sensor":
                    updatePortProperty[0] = true;
                    break;
                case "Port1Sensor":
                    // When port 1's sensor is reported as not detected or not ready and the
                    // current selection belongs to port 1, the selection is cleared. This keeps
                    // the detail panel from showing a channel of a sensor that is no longer
                    // present.
                    if (ProgrammingData.Port1Sensor.SensorType == SensorType.NotDetected ||
                        ProgrammingData.Port1Sensor.SensorType == SensorType.NotReady)
                    {
                        if (SelectedPortChannel != null && SelectedPortChannel.PortNumber == 1)
                        {
                            SetSelectedPortChannel(null, false);
                        }
                    }
                    OnPropertyChanged("SelectedSensorTypePort1");
                    updatePortProperty[1] = true;

                    break;
                // Same handling as Port1Sensor, applied to port 2.
                case "Port2Sensor":
                    if (ProgrammingData.Port2Sensor.SensorType == SensorType.NotDetected ||
                        ProgrammingData.Port2Sensor.SensorType == SensorType.NotReady)
                    {
                        if (SelectedPortChannel != null && SelectedPortChannel.PortNumber == 2)
                        {
                            SetSelectedPortChannel(null, false);
                        }
                    }

                    OnPropertyChanged("SelectedSensorTypePort2");
                    updatePortProperty[2] = true;

                    break;
                // Same handling as Port1Sensor, applied to port 3.
                case "Port3Sensor":
                    if (ProgrammingData.Port3Sensor.SensorType == SensorType.NotDetected ||
                        ProgrammingData.Port3Sensor.SensorType == SensorType.NotReady)
                    {
                        if (SelectedPortChannel != null && SelectedPortChannel.PortNumber == 3)
                        {
                            SetSelectedPortChannel(null, false);
                        }
                    }

                    OnPropertyChanged("SelectedSensorTypePort3");
                    updatePortProperty[3] = true;

                    break;
                // Same handling as Port1Sensor, applied to port 4.
                case "Port4Sensor":
                    if (ProgrammingData.Port4Sensor.SensorType == SensorType.NotDetected ||
                        ProgrammingData.Port4Sensor.SensorType == SensorType.NotReady)
                    {
                        if (SelectedPortChannel != null && SelectedPortChannel.PortNumber == 4)
                        {
                            SetSelectedPortChannel(null, false);
                        }
                    }
                    OnPropertyChanged("SelectedSensorTypePort4");
                    updatePortProperty[4] = true;

                    break;
                case "ProgramInPutSettings":
                    {
                        // Settings were reloaded. The analog type guard fields are reset from the
                        // new parameter types without running their setters, then each analog
                        // input is shown or hidden by its IsEnabled flag. Indexes 0 and 1 of
                        // Io9000AnalogInputSettings are read, so that array must hold at least two
                        // entries.
                        var analogInputSettings = ProgrammingData.AnalogInputSettings;
                        _selectedChannelTypeAnalogInternal = new ChannelTypeComparable(analogInputSettings.InternalAnalogInputSettings.ParameterType);
                        _selectedChannelTypeAnalogInputA = new ChannelTypeComparable(analogInputSettings.Io9000AnalogInputSettings[0].ParameterType);
                        _selectedChannelTypeAnalogInputB = new ChannelTypeComparable(analogInputSettings.Io9000AnalogInputSettings[1].ParameterType);
                        // Each branch calls SetSelectedPortChannel, so the last one decides: the
                        // selection ends on input B when B is enabled, and is cleared otherwise.
                        // Example: with internal and A enabled and B disabled, the selection ends
                        // empty.
                        if (analogInputSettings.InternalAnalogInputSettings.IsEnabled)
                        {
                            AnalogInputInternalHasItems = true;
                            SetSelectedPortChannel(ProgrammingData.AnalogInputInternalChannelManager, false);
                        }
                        else
                        {
                            AnalogInputInternalHasItems = false;
                            SetSelectedPortChannel(null, false);
                        }
                        if (analogInputSettings.Io9000AnalogInputSettings[0].IsEnabled)
                        {
                            AnalogInputIo90001HasItems = true;
                            SetSelectedPortChannel(ProgrammingData.AnalogInputAChannelManager, false);
                        }
                        else
                        {
                            AnalogInputIo90001HasItems = false;
                            SetSelectedPortChannel(null, false);
                        }
                        if (analogInputSettings.Io9000AnalogInputSettings[1].IsEnabled)
                        {
                            AnalogInputIo90002HasItems = true;
                            SetSelectedPortChannel(ProgrammingData.AnalogInputBChannelManager, false);
                        }
                        else
                        {
                            AnalogInputIo90002HasItems = false;
                            SetSelectedPortChannel(null, false);
                        }
                        OnPropertyChanged("IsModelTypeAdvanced");
                        OnPropertyChanged("IsAnalogInputInternalSourceTypeEnabled");

                        break;
                    }
                case "AnalogsClear":
                    // Resets units and analog inputs to their defaults.
                    ResetChannelUnits();
                    break;
                case "InputSource":
                    // The list is cleared first because GetInputputSourceList only appends.
                    ProgrammingData.InputSourceList.Clear();
                    GetInputputSourceList();
                    break;
                default:
                    break;

            }
            // Raises the per-port properties for each marked port. If any port was marked, the
            // total log count and the selection are raised as well, since both depend on port
            // channels.
            updateChannelData = false;
            for (int i = 0; i < 5; i++)
            {
                if (updatePortProperty[i])
                {
                    updateChannelData = true;
                    OnPropertyChanged(String.Format("Port{0}Name", i));
                    OnPropertyChanged(String.Format("Port{0}HasChannels", i));
                    OnPropertyChanged(String.Format("Port{0}CheckState", i));
                }

            }
            if (updateChannelData)
            {
                OnPropertyChanged("LoggedChannelCount");
                OnPropertyChanged("SelectedPortChannel");
            }
            return true;
        }

        /// <summary>
        /// Adapter over whatever the user selected, exposed as SelectedPortChannel. The source may
        /// be a SensorChannelManager, a SensorPortManager or AnalogInputSettings; anything else,
        /// including null, behaves as no selection. Each property is computed from the source on
        /// every read, and the source itself can only be written.
        /// </summary>
        public class PortChannel : INotifyPropertyChanged
        {
            private object _source;

            public PortChannel(ProgramGeneralSettingsViewModel owner)
            {
                Owner = owner;
                // UnitList is a single ObservableCollection kept for the object's life and
                // refilled in place, so a bound list stays attached.
                UnitList = new System.Collections.ObjectModel.ObservableCollection<MeasurementUnitComparable>();
            }

            private ProgramGeneralSettingsViewModel Owner { get; set; }

            public object Source
            {
                // Order matters: the unit list is rebuilt before the notification, so BaseUnit and
                // UserUnit are looked up in the new list. A null property name tells WPF that
                // every property changed.
                set
                {
                    _source = value;
                    UpdateUnitList();
                    OnPropertyChanged(null);
                }
            }
            public string SelectedChannelUnits
            {
                get
                {
                    // Unit text for a channel source, resolved by the owner from the channel
                    // type's name. Ports, analog settings and an empty selection give an empty
                    // string.
                    var channel = _source as SensorChannelManager;
                    if (channel == null)
                    { return string.Empty; }
                    return Owner.SelectedChannelUnits(channel.ChannelType.GetName());
                }
            }

            public string DisplayName
            {
                // Channel sources show their ChannelName. Port sources show the owner's PortN name
                // for port numbers 0 to 4. Anything else, including other port numbers, gives an
                // empty string.
                get
                {
                    var sensor = _source as SensorChannelManager;
                    if (sensor != null)
                    {
                        return sensor.ChannelName;
                    }

                    var port = _source as SensorPortManager;
                    if (port != null)
                    {
                        switch (port.PortNumber)
                        {
                            case 0:
                                return Owner.Port0Name;

                            case 1:
                                return Owner.Port1Name;

                            case 2:
                                return Owner.Port2Name;

                            case 3:
                                return Owner.Port3Name;

                            case 4:
                                return Owner.Port4Name;
                        }
                    }

                    return string.Empty;
                }
            }

            public int PortNumber
            {
                // Port number of a channel or port source, or -1 for every other source;
                // IntervalsVisible and CanEditIntervals rely on the -1 case.
                get
                {
                    var sensor = _source as SensorChannelManager;
                    if (sensor != null) { return sensor.PortNumber; }

                    var port = _source as SensorPortManager;
                    if (port != null) { return port.PortNumber; }

                    return -1;
                }
            }
            public System.Collections.ObjectModel.ObservableCollection<MeasurementUnitComparable> UnitList { get; private set; }
            public bool CanEditUnit
            {
                // Returns false for every source.
                get
                {
                    var port = _source as SensorPortManager;
                    if (port != null)
                    {
                        return false;
                    }

                    return false;
                }
            }

            public bool UnitVisible
            {
                // Units are shown for single channels and for analog settings, never for whole
                // ports or an empty selection.
                get { return _source is SensorChannelManager || _source is AnalogInputSettings; }
            }

            public MeasurementUnitComparable BaseUnit
            {
                // Looks up the source's base unit in UnitList. For analog settings, the base unit
                // comes from the internal input's parameter type. Any other source uses fsaNONE.
                // When UnitList holds no matching entry the result is null, which a bound selector
                // shows as empty.
                get
                {
                    var unitType = UnitType.fsaNONE;
                    var channel = _source as SensorChannelManager;
                    if (channel != null)
                    {
                        unitType = channel.BaseUnit;
                    }

                    var analogInput = _source as AnalogInputSettings;
                    if (analogInput != null)
                    {
                        unitType = analogInput.InternalAnalogInputSettings.ParameterType.GetBaseUnit();
                    }
                    return UnitList.Where(x => x.MeasurementUnit == unitType).FirstOrDefault();

                }
            }

            public MeasurementUnitComparable UserUnit
            {
                // Same lookup as BaseUnit, using the user unit of a channel or analog settings
                // source.
                get
                {
                    var unitType = UnitType.fsaNONE;
                    var channel = _source as SensorChannelManager;
                    if (channel != null)
                    {
                        unitType = channel.UserUnit;
                    }

                    var analogInput = _source as AnalogInputSettings;
                    if (analogInput != null)
                    {
                        unitType = analogInput.UserUnit;
                    }

                    return UnitList.Where(x => x.MeasurementUnit == unitType).FirstOrDefault();
                }
                set
                {
                    // Null is ignored, as a bound selector may send null while UnitList is cleared
                    // and refilled. Sources other than a channel or analog settings are left
                    // unchanged apart from the notification.
                    if (value == null)
                    {
                        return;
                    }
                    var channel = _source as SensorChannelManager;
                    if (channel != null)
                    {
                        channel.UserUnit = value.MeasurementUnit;
                    }

                    var analogInput = _source as AnalogInputSettings;
                    if (analogInput != null)
                    {
                        analogInput.UserUnit = value.MeasurementUnit;
                    }
                    OnPropertyChanged("UserUnit");
                }
            }

            public bool IntervalsVisible
            {
                // Intervals are hidden when nothing with a port number is selected and when port 0
                // as a whole is selected. Port 0 channels and every port 1 to 4 item show them.
                get
                {
                    if (PortNumber == -1)
                    {
                        return false;
                    }

                    if (PortNumber == 0 && _source is SensorPortManager)
                    {
                        return false;
                    }

                    return true;
                }
            }
            public bool CanEditIntervals
            {
                // Port 0 intervals are edited per channel; those of the other ports are edited per
                // port. A port 0 channel or a port 1 to 4 manager is editable; a port 0 manager or
                // a port 1 to 4 channel is not. Example: a channel on port 2 gives false, port 2
                // itself gives true, and a source with PortNumber -1 gives false.
                get
                {
                    return PortNumber == 0 ? _source is SensorChannelManager : _source is SensorPortManager;
                }

            }
            public LoggingIntervalComparable PrimaryInterval
            {
                // Reads the interval from a channel or port source, defaulting to Every5Min for
                // other sources, and returns the matching LoggingIntervalList entry, or null when
                // the list has none.
                get
                {
                    var logInt = LoggingIntervalType.Every5Min;

                    var channel = _source as SensorChannelManager;
                    if (channel != null)
                    {
                        logInt = channel.PrimaryInterval;
                    }

                    var port = _source as SensorPortManager;
                    if (port != null)
                    {
                        logInt = port.PrimaryInterval;
                    }

                    return Owner.LoggingIntervalList.Where(x => x.LoggingInterval == logInt).FirstOrDefault();
                }
                set
                {
                    // Channels with a port number above 0 are redirected to their Owner, so a port
                    // manager owner receives the interval. The channel itself also keeps the write
                    // only for port numbers 5, 6 and 7. Port 0 channels are written directly.
                    // Example: a port 3 channel sets port 3's intervals and leaves its own
                    // untouched. value must not be null.
                    object intervalManager = _source;

                    var channel = intervalManager as SensorChannelManager;
                    if (channel != null && channel.PortNumber > 0)
                    {
                        intervalManager = channel.Owner;
                        if (channel.PortNumber != 5 && channel.PortNumber != 6 && channel.PortNumber != 7)
                        {
                            channel = null;
                        }
                    }

                    if (channel != null)
                    {
                        // Primary and secondary are both set to the chosen value, so picking a
                        // primary interval also resets the secondary one.
                        channel.PrimaryInterval = value.LoggingInterval;
                        channel.SecondaryInterval = value.LoggingInterval;
                    }

                    var port = intervalManager as SensorPortManager;
                    if (port != null)
                    {
                        port.PrimaryInterval = value.LoggingInterval;
                        port.SecondaryInterval = value.LoggingInterval;
                    }

                    OnPropertyChanged("PrimaryInterval");
                    OnPropertyChanged("SecondaryInterval");
                }
            }

            public LoggingIntervalComparable SecondaryInterval
            {
                get
                {
                    var logInt = LoggingIntervalType.Every5Min;

                    var channel = _source as SensorChannelManager;
                    if (channel != null)
                    {
                        logInt = channel.SecondaryInterval;
                    }

                    var port = _source as SensorPortManager;
                    if (port != null)
                    {
                        logInt = port.SecondaryInterval;
                    }

                    return Owner.LoggingIntervalList.Where(x => x.LoggingInterval == logInt).FirstOrDefault();
                }
                set
                {
                    // Uses the same routing as the PrimaryInterval setter, but writes only the
                    // secondary interval.
                    object intervalManager = _source;

                    var channel = intervalManager as SensorChannelManager;
                    if (channel != null && channel.PortNumber > 0)
                    {
                        intervalManager = channel.Owner;
                        if (channel.PortNumber != 5 && channel.PortNumber != 6 && channel.PortNumber != 7)
                        {
                            channel = null;
                        }
                    }
                    if (channel != null)
                    {
                        channel.SecondaryInterval = value.LoggingInterval;
                    }
                    var port = intervalManager as SensorPortManager;
                    if (port != null)
                    {
                        port.SecondaryInterval = value.LoggingInterval;
                    }

                    OnPropertyChanged("SecondaryInterval");
                }
            }

            private void UpdateUnitList()
            {
                // Rebuilds UnitList from the channel's own unit list or, for analog settings, from
                // the units of the internal input's parameter type. Any other source leaves it
                // empty.
                UnitList.Clear();
                var channel = _source as SensorChannelManager;
                if (channel != null)
                {
                    foreach (var item in channel.UnitList)
                    {
                        UnitList.Add(new MeasurementUnitComparable(item));
                    }
                }
                var analogInput = _source as AnalogInputSettings;
                if (analogInput != null)
                {
                    foreach (var item in analogInput.InternalAnalogInputSettings.ParameterType.GetUnitList())
                    {
                        UnitList.Add(new MeasurementUnitComparable(item));
                    }
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            [global::Garlavia.Melmedor.FS950.Annotations.NotifyPropertyChangedInvocator]
            protected virtual void OnPropertyChanged(string propertyName)
            {
                // The handler is copied to a local first, so a subscriber removed between the null
                // check and the call cannot cause a null invocation.
                var handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
        #endregion
        #endregion

        #region Analog
        #region Private Methods
        private void GetChannelTypes()
        {
            // Fixed set of types an analog input can measure. The analog type getters use
            // SingleOrDefault on it, so a parameter type outside these five shows as no selection.
            // ResetChannelUnits relies on LevelMain being the first entry.
            ChannelTypeList = new List<ChannelTypeComparable>
            {
                new ChannelTypeComparable(ChannelType.LevelMain),
                new ChannelTypeComparable(ChannelType.Velocity),
                new ChannelTypeComparable(ChannelType.FlowRate),
                new ChannelTypeComparable(ChannelType.Temperature),
                new ChannelTypeComparable(ChannelType.DigitalInput3),
            };
        }
        #endregion

        #region Properties
        public List<ChannelTypeComparable> ChannelTypeList { get; private set; }
        #endregion

        #region Internal
        public bool IsAnalogInputInternalSelected
        {
            get
            {
                // Reading resyncs the field from the internal input's IsEnabled and writes the
                // totalizer flag, which is on only when the input is enabled and measures
                // FlowRate. Example: enabled with Temperature gives IsAnalogInternalEnabled false.
                _isAnalogInputInternalSelected = ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled;
                if (_isAnalogInputInternalSelected)
                {
                    if (ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType == ChannelType.FlowRate)
                        ProgrammingData.TotalizerSettings.IsAnalogInternalEnabled = true;
                    else
                        ProgrammingData.TotalizerSettings.IsAnalogInternalEnabled = false;


                    _isAnalogInputInternalSourceTypeEnabled = true;
                }
                else
                {
                    ProgrammingData.TotalizerSettings.IsAnalogInternalEnabled = false;

                }
                return _isAnalogInputInternalSelected;
            }
            set
            {
                // Returns early when unchanged. Otherwise the setter updates the settings,
                // logging, visibility and selection, and raises four notifications.
                if (_isAnalogInputInternalSelected == value) return;
                _isAnalogInputInternalSelected = value;
                if (!_isAnalogInputInternalSelected)
                    _isAnalogInputInternalSourceTypeEnabled = false;

                // Deselecting also turns pulse mode off and clears both totalizer flags for the
                // internal input.
                if (!value)
                {
                    ProgrammingData.AnalogInputSettings.PulseModeEnabled = false;
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsInternalAIEnable = false;

                    ProgrammingData.TotalizerSettings.IsAnalogInternalEnabled = false;

                }
                // Refreshes the user unit from ProgrammingData.GetUserUnit when the channel type
                // is LevelMain, Velocity, FlowRate or Temperature; other channel types keep their
                // current unit.
                var userUnit = ProgrammingData.AnalogInputInternalChannelManager.ChannelType;
                if (userUnit == ChannelType.LevelMain)
                {
                    ProgrammingData.AnalogInputInternalChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.LevelMain);
                }
                userUnit = ProgrammingData.AnalogInputInternalChannelManager.ChannelType;
                if (userUnit == ChannelType.Velocity)
                {
                    ProgrammingData.AnalogInputInternalChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.Velocity);
                }
                userUnit = ProgrammingData.AnalogInputInternalChannelManager.ChannelType;
                if (userUnit == ChannelType.FlowRate)
                {
                    ProgrammingData.AnalogInputInternalChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.FlowRate);
                }
                userUnit = ProgrammingData.AnalogInputInternalChannelManager.ChannelType;
                if (userUnit == ChannelType.Temperature)
                {
                    ProgrammingData.AnalogInputInternalChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.Temperature);
                }
                // Enabling, logging and item visibility all follow value together, so a selected
                // internal input is always logged at the moment it is switched on.
                ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled = value;
                ProgrammingData.AnalogInputInternalChannelManager.IsLogged = value;
                AnalogInputInternalHasItems = value;
                SetSelectedPortChannel(value ? ProgrammingData.AnalogInputInternalChannelManager : null, false);
                OnPropertyChanged("IsAnalogInputInternalSelected");
                OnPropertyChanged("LoggedChannelCount");
                OnPropertyChanged("AnalogInputInternalCheckState");
                OnPropertyChanged("IsAnalogInputInternalSourceTypeEnabled");

            }
        }
        public bool IsAnalogInputInternalSourceTypeEnabled
        {
            get
            {
                // Follows the cached selection field rather than the settings.
                if (_isAnalogInputInternalSelected)
                {
                    _isAnalogInputInternalSourceTypeEnabled = true;
                }
                else if (!_isAnalogInputInternalSelected)
                {
                    _isAnalogInputInternalSourceTypeEnabled = false;
                }

                return _isAnalogInputInternalSourceTypeEnabled;
            }

        }
        public string AnalogInputInternalName
        {
            get
            {
                // In pulse mode the name is built for VolumeCalc. Otherwise it comes from the
                // current type, and reading the name also stores that type as the one to restore
                // after pulse mode.
                if (_pulseModeEnabled == true)
                {
                    return ChannelTypeConverters.GetChannelType
                        (ChannelType.VolumeCalc, ChannelSourceType.Analog, ChannelType.AI1).GetFullName();
                }
                else
                {
                    _selectedPriviousChannelForInternal = SelectedChannelTypeAnalogInternal;
                    return ChannelTypeConverters.GetChannelType
                        (SelectedChannelTypeAnalogInternal.ChannelType, ChannelSourceType.Analog, ChannelType.AI1).GetFullName();

                }
            }
        }
        public ChannelTypeComparable SelectedChannelTypeAnalogInternal
        {
            get
            {
                // While the parameter type is VolumeCalc (pulse mode), the type shown is the one
                // remembered before pulse mode, or LevelMain when none was remembered, so the
                // selector keeps a normal entry.
                if (ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType ==
                    ChannelType.VolumeCalc)
                {
                    if (_selectedPriviousChannelForInternal != null)
                    {
                        // Get selected previous channeltype
                        return ChannelTypeList
                     .Where(x => x.ChannelType == _selectedPriviousChannelForInternal.ChannelType).SingleOrDefault();

                    }
                    else
                    {
                        return ChannelTypeList
                   .Where(x => x.ChannelType == ChannelType.LevelMain).SingleOrDefault();
                    }
                }
                else
                {
                    // Resyncs the totalizer flags from the cached selection field. The
                    // TotalizerSettingsInfo flag is cleared whenever the input is not a selected
                    // FlowRate input, then the list entry for the current parameter type is
                    // returned.
                    if (_isAnalogInputInternalSelected)
                    {
                        if (ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType == ChannelType.FlowRate)
                            ProgrammingData.TotalizerSettings.IsAnalogInternalEnabled = true;
                        else
                        {
                            ProgrammingData.TotalizerSettings.IsAnalogInternalEnabled = false;
                            ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsInternalAIEnable = false;

                        }
                    }
                    else
                    {
                        ProgrammingData.TotalizerSettings.IsAnalogInternalEnabled = false;
                        ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsInternalAIEnable = false;
                    }
                    return ChannelTypeList.Where(x => x.ChannelType == ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType)
                       .SingleOrDefault();
                }
            }
            set
            {
                // The change guard compares with the last assigned object. value must not be null.
                if (_selectedChannelTypeAnalogInternal == value) return;
                _selectedChannelTypeAnalogInternal = value;
                _selectedPriviousChannelForInternal = _selectedChannelTypeAnalogInternal;
                // The new type goes to both the settings and the channel manager, receives its
                // base and user units, and every alarm on the channel is disabled. The internal
                // input is then shown, selected, and its name refreshed.
                ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType = value.ChannelType;
                ProgrammingData.AnalogInputInternalChannelManager.ChannelType = value.ChannelType;
                if (_isAnalogInputInternalSelected)
                {
                    ProgrammingData.TotalizerSettings.IsAnalogInternalEnabled = (value.ChannelType == ChannelType.FlowRate);
                }
                else
                {
                    ProgrammingData.TotalizerSettings.IsAnalogInternalEnabled = false;
                }
                ProgrammingData.AnalogInputInternalChannelManager.BaseUnit = FS950DataParamTypes.GetBaseUnit(value.ChannelType);
                ProgrammingData.AnalogInputInternalChannelManager.UserUnit = ProgrammingData.GetUserUnit(value.ChannelType);
                foreach (var item in ProgrammingData.AnalogInputInternalChannelManager.ChannelAlarms)
                {
                    item.IsEnabled = false;
                }

                AnalogInputInternalHasItems = true;
                SetSelectedPortChannel(ProgrammingData.AnalogInputInternalChannelManager, false);
                OnPropertyChanged("AnalogInputInternalName");
            }
        }
        public bool? AnalogInputInternalCheckState
        {
            get { return ProgrammingData.AnalogInputInternalChannelManager.IsLogged; }
            set
            {
                // Selection happens before the null check, so cycling to the indeterminate state
                // still selects the input without changing its logging.
                SetSelectedPortChannel(ProgrammingData.AnalogInputInternalChannelManager, false);
                if (!value.HasValue) return;
                ProgrammingData.AnalogInputInternalChannelManager.IsLogged = value.Value;
                OnPropertyChanged("LoggedChannelCount");
            }
        }
        public bool AnalogInputInternalHasItems
        {
            get { return _analogInputInternalHasItems; }
            set
            {
                // Change-guarded visibility flag for the internal input's detail rows.
                if (_analogInputInternalHasItems == value) return;
                _analogInputInternalHasItems = value;
                OnPropertyChanged("AnalogInputInternalHasItems");
            }
        }

        public bool PulseModeEnabled
        {
            get
            {
                // Reading refreshes the cached field that AnalogInputInternalName and
                // GetUnitTypesForAnalogs use.
                return _pulseModeEnabled = ProgrammingData.AnalogInputSettings.PulseModeEnabled;
            }
            set
            {
                if (_pulseModeEnabled == value) return;
                _pulseModeEnabled = value;

                // Enabling switches the internal input to VolumeCalc along with its base and user
                // units. Disabling restores the type remembered in
                // _selectedPriviousChannelForInternal, or LevelMain when nothing was remembered.
                // Example: with Velocity chosen, turning pulse on gives VolumeCalc, and turning it
                // off gives Velocity again.
                if (value)
                {
                    ProgrammingData.AnalogInputSettings.PulseModeEnabled = true;
                    var pulse = ChannelType.VolumeCalc;
                    ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType = pulse;
                    ProgrammingData.AnalogInputInternalChannelManager.ChannelType = pulse;
                    ProgrammingData.AnalogInputInternalChannelManager.BaseUnit = FS950DataParamTypes.GetBaseUnit(pulse);
                    ProgrammingData.AnalogInputInternalChannelManager.UserUnit = ProgrammingData.GetUserUnit(pulse);
                }
                else
                {
                    ProgrammingData.AnalogInputSettings.PulseModeEnabled = false;
                    if (_selectedPriviousChannelForInternal == null)
                    {
                        var channel = ChannelType.LevelMain;
                        ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType = channel;
                        ProgrammingData.AnalogInputInternalChannelManager.ChannelType = channel;
                        ProgrammingData.AnalogInputInternalChannelManager.BaseUnit = FS950DataParamTypes.GetBaseUnit(channel);
                        ProgrammingData.AnalogInputInternalChannelManager.UserUnit = ProgrammingData.GetUserUnit(channel);
                    }
                    else
                    {
                        var channel = _selectedPriviousChannelForInternal.ChannelType;
                        ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType = channel;
                        ProgrammingData.AnalogInputInternalChannelManager.ChannelType = channel;
                        ProgrammingData.AnalogInputInternalChannelManager.BaseUnit = FS950DataParamTypes.GetBaseUnit(channel);
                        ProgrammingData.AnalogInputInternalChannelManager.UserUnit = ProgrammingData.GetUserUnit(channel);

                    }

                }

                // Whichever way the mode changes, every alarm on the internal channel is disabled
                // and the internal input becomes the selection.
                foreach (var item in ProgrammingData.AnalogInputInternalChannelManager.ChannelAlarms)
                {
                    item.IsEnabled = false;
                }

                AnalogInputInternalHasItems = true;
                SetSelectedPortChannel(ProgrammingData.AnalogInputInternalChannelManager, false);
                OnPropertyChanged("AnalogInputInternalName");
                OnPropertyChanged("PulseModeEnabled");
                OnPropertyChanged("IsAnalogInputInternalSourceTypeEnabled");


            }
        }

        #endregion

        #region IO9000 Input A
        public bool IsAnalogInputIo90001Selected
        {
            get
            {
                // With IO9000 off, input A always reads false and its totalizer flag is cleared.
                // Otherwise the getter mirrors Io9000AnalogInputSettings[0].IsEnabled and enables
                // the totalizer flag only for FlowRate.
                if (IsIo9000Enabled)
                {
                    _isAnalogInputIo90001Selected = ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled;
                    if (_isAnalogInputIo90001Selected)
                    {
                        if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].ParameterType == ChannelType.FlowRate)
                            ProgrammingData.TotalizerSettings.IsIO90001Enabled = true;
                        else
                            ProgrammingData.TotalizerSettings.IsIO90001Enabled = false;
                    }
                    else
                    {
                        ProgrammingData.TotalizerSettings.IsIO90001Enabled = false;
                    }
                    return _isAnalogInputIo90001Selected;
                }
                ProgrammingData.TotalizerSettings.IsIO90001Enabled = false;
                return false;

            }
            set
            {
                // There is no change guard, so IsIo9000Enabled = false runs this setter in full
                // every time. Deselecting clears both AI1 totalizer flags; the rest mirrors the
                // internal input setter for index 0 and AnalogInputAChannelManager.
                _isAnalogInputIo90001Selected = value;
                if (!value)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsIO9000AI1Enable = false;
                    ProgrammingData.TotalizerSettings.IsIO90001Enabled = false;
                }
                var userUnit = ProgrammingData.AnalogInputAChannelManager.ChannelType;
                if (userUnit == ChannelType.LevelMain)
                {
                    ProgrammingData.AnalogInputAChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.LevelMain);
                }
                userUnit = ProgrammingData.AnalogInputAChannelManager.ChannelType;
                if (userUnit == ChannelType.Velocity)
                {
                    ProgrammingData.AnalogInputAChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.Velocity);
                }
                userUnit = ProgrammingData.AnalogInputAChannelManager.ChannelType;
                if (userUnit == ChannelType.FlowRate)
                {
                    ProgrammingData.AnalogInputAChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.FlowRate);
                }
                userUnit = ProgrammingData.AnalogInputAChannelManager.ChannelType;
                if (userUnit == ChannelType.Temperature)
                {
                    ProgrammingData.AnalogInputAChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.Temperature);
                }
                // Enabling, logging and visibility follow value together, and the selection moves
                // to input A or is cleared.
                ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled = value;
                ProgrammingData.AnalogInputAChannelManager.IsLogged = value;
                AnalogInputIo90001HasItems = value;
                SetSelectedPortChannel(value ? ProgrammingData.AnalogInputAChannelManager : null, false);
                OnPropertyChanged("IsAnalogInputIo90001Selected");
                OnPropertyChanged("LoggedChannelCount");
                OnPropertyChanged("AnalogInputIo90001CheckState");

            }
        }
        public string AnalogInputIo90001Name
        {
            get
            {
                // Name built from the selected type with the IO9000 source and the IO9001 slot, so
                // it relies on the type getter returning a ChannelTypeList entry.
                return ChannelTypeConverters.GetChannelType
                        (SelectedChannelTypeAnalogInputA.ChannelType, ChannelSourceType.IO9000, ChannelType.IO9001)
                        .GetFullName();
            }
        }
        public ChannelTypeComparable SelectedChannelTypeAnalogInputA
        {
            get
            {
                // Uses the cached selection field rather than the settings to decide the totalizer
                // flags, then returns the entry for index 0's parameter type, or null when that
                // type is not in ChannelTypeList.
                if (_isAnalogInputIo90001Selected)
                {
                    if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].ParameterType == ChannelType.FlowRate)
                        ProgrammingData.TotalizerSettings.IsIO90001Enabled = true;
                    else
                    {
                        ProgrammingData.TotalizerSettings.IsIO90001Enabled = false;
                        ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsIO9000AI1Enable = false;
                    }
                }
                else
                {
                    ProgrammingData.TotalizerSettings.IsIO90001Enabled = false;
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsIO9000AI1Enable = false;
                }
                return ChannelTypeList
                       .Where(x => x.ChannelType == ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].ParameterType)
                       .SingleOrDefault();
            }
            set
            {
                // Same sequence as the internal type setter, for index 0 and manager A, without
                // the pulse-mode memory. value must not be null.
                if (_selectedChannelTypeAnalogInputA == value) return;
                _selectedChannelTypeAnalogInputA = value;
                ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].ParameterType = value.ChannelType;
                ProgrammingData.AnalogInputAChannelManager.ChannelType = value.ChannelType;
                if (_isAnalogInputIo90001Selected)
                {
                    ProgrammingData.TotalizerSettings.IsIO90001Enabled = (value.ChannelType == ChannelType.FlowRate);
                }
                else
                {
                    ProgrammingData.TotalizerSettings.IsIO90001Enabled = false;
                }
                ProgrammingData.AnalogInputAChannelManager.BaseUnit = FS950DataParamTypes.GetBaseUnit(value.ChannelType);
                ProgrammingData.AnalogInputAChannelManager.UserUnit = ProgrammingData.GetUserUnit(value.ChannelType);
                foreach (var item in ProgrammingData.AnalogInputAChannelManager.ChannelAlarms)
                {
                    item.IsEnabled = false;
                }

                AnalogInputIo90001HasItems = true;
                OnPropertyChanged("AnalogInputIo90001Name");
                SetSelectedPortChannel(ProgrammingData.AnalogInputAChannelManager, false);
            }
        }
        public bool? AnalogInputIo90001CheckState
        {
            get { return ProgrammingData.AnalogInputAChannelManager.IsLogged; }
            set
            {
                // Selection happens before the null check, as for the internal input.
                SetSelectedPortChannel(ProgrammingData.AnalogInputAChannelManager, false);
                if (!value.HasValue) return;
                ProgrammingData.AnalogInputAChannelManager.IsLogged = value.Value;
                OnPropertyChanged("LoggedChannelCount");
            }
        }
        public bool AnalogInputIo90001HasItems
        {
            get { return _analogInputIo90001HasItems; }
            set
            {
                // Change-guarded visibility flag for input A's detail rows.
                if (_analogInputIo90001HasItems == value) return;
                _analogInputIo90001HasItems = value;
                OnPropertyChanged("AnalogInputIo90001HasItems");
            }
        }
        #endregion

        #region IO9000 Input B
        public bool IsAnalogInputIo90002Selected
        {
            get
            {
                // Same rules as input A, using Io9000AnalogInputSettings[1] and the IO90002
                // totalizer flag.
                if (IsIo9000Enabled)
                {
                    _isAnalogInputIo90002Selected = ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled;
                    if (_isAnalogInputIo90002Selected)
                    {
                        if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].ParameterType == ChannelType.FlowRate)
                            ProgrammingData.TotalizerSettings.IsIO90002Enabled = true;
                        else
                            ProgrammingData.TotalizerSettings.IsIO90002Enabled = false;
                    }
                    else
                    {
                        ProgrammingData.TotalizerSettings.IsIO90002Enabled = false;
                    }
                    return _isAnalogInputIo90002Selected;
                }
                ProgrammingData.TotalizerSettings.IsIO90002Enabled = false;
                return false;

            }
            set
            {
                // No change guard. Deselecting clears both AI2 totalizer flags; the rest mirrors
                // input A's setter for index 1 and AnalogInputBChannelManager.
                _isAnalogInputIo90002Selected = value;
                if (!value)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsIO9000AI2Enable = false;
                    ProgrammingData.TotalizerSettings.IsIO90002Enabled = false;
                }
                var userUnit = ProgrammingData.AnalogInputBChannelManager.ChannelType;
                if (userUnit == ChannelType.LevelMain)
                {
                    ProgrammingData.AnalogInputBChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.LevelMain);
                }
                userUnit = ProgrammingData.AnalogInputBChannelManager.ChannelType;
                if (userUnit == ChannelType.Velocity)
                {
                    ProgrammingData.AnalogInputBChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.Velocity);
                }
                userUnit = ProgrammingData.AnalogInputBChannelManager.ChannelType;
                if (userUnit == ChannelType.FlowRate)
                {
                    ProgrammingData.AnalogInputBChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.FlowRate);
                }
                userUnit = ProgrammingData.AnalogInputBChannelManager.ChannelType;
                if (userUnit == ChannelType.Temperature)
                {
                    ProgrammingData.AnalogInputBChannelManager.UserUnit = ProgrammingData.GetUserUnit(ChannelType.Temperature);
                }
                ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled = value;
                ProgrammingData.AnalogInputBChannelManager.IsLogged = value;
                AnalogInputIo90002HasItems = value;
                SetSelectedPortChannel(value ? ProgrammingData.AnalogInputBChannelManager : null, false);
                OnPropertyChanged("IsAnalogInputIo90002Selected");
                OnPropertyChanged("LoggedChannelCount");
                OnPropertyChanged("AnalogInputIo90002CheckState");

            }
        }
        public string AnalogInputIo90002Name
        {
            get
            {
                // Name built from input B's type with the IO9000 source and the IO9002 slot.
                return ChannelTypeConverters.GetChannelType
                        (SelectedChannelTypeAnalogInputB.ChannelType, ChannelSourceType.IO9000, ChannelType.IO9002)
                        .GetFullName();
            }
        }
        public ChannelTypeComparable SelectedChannelTypeAnalogInputB
        {
            get
            {
                // Same totalizer resync and lookup as input A, for index 1.
                if (_isAnalogInputIo90002Selected)
                {
                    if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].ParameterType == ChannelType.FlowRate)
                        ProgrammingData.TotalizerSettings.IsIO90002Enabled = true;
                    else
                    {
                        ProgrammingData.TotalizerSettings.IsIO90002Enabled = false;
                        ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsIO9000AI2Enable = false;
                    }
                }
                else
                {
                    ProgrammingData.TotalizerSettings.IsIO90002Enabled = false;
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsIO9000AI2Enable = false;
                }
                return ChannelTypeList
                       .Where(x => x.ChannelType == ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].ParameterType)
                       .SingleOrDefault();
            }
            set
            {
                // Same change guard as input A; value must not be null.
                if (_selectedChannelTypeAnalogInputB == value) return;
                _selectedChannelTypeAnalogInputB = value;
                ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].ParameterType = value.ChannelType;
                ProgrammingData.AnalogInputBChannelManager.ChannelType = value.ChannelType;
                // Sets IsIO90002Enabled only from whether the new type is FlowRate.
                ProgrammingData.TotalizerSettings.IsIO90002Enabled = (value.ChannelType == ChannelType.FlowRate);
                ProgrammingData.AnalogInputBChannelManager.BaseUnit = FS950DataParamTypes.GetBaseUnit(value.ChannelType);
                ProgrammingData.AnalogInputBChannelManager.UserUnit = ProgrammingData.GetUserUnit(value.ChannelType);
                foreach (var item in ProgrammingData.AnalogInputBChannelManager.ChannelAlarms)
                {
                    item.IsEnabled = false;
                }

                AnalogInputIo90002HasItems = true;
                OnPropertyChanged("AnalogInputIo90002Name");
                SetSelectedPortChannel(ProgrammingData.AnalogInputBChannelManager, false);
            }
        }
        public bool? AnalogInputIo90002CheckState
        {
            get { return ProgrammingData.AnalogInputBChannelManager.IsLogged; }
            set
            {
                // Selection happens before the null check, as for the other analog inputs.
                SetSelectedPortChannel(ProgrammingData.AnalogInputBChannelManager, false);
                if (!value.HasValue) return;
                ProgrammingData.AnalogInputBChannelManager.IsLogged = value.Value;
                OnPropertyChanged("LoggedChannelCount");
            }
        }
        public bool AnalogInputIo90002HasItems
        {
            get { return _analogInputIo90002HasItems; }
            set
            {
                // Change-guarded visibility flag for input B's detail rows.
                if (_analogInputIo90002HasItems == value) return;
                _analogInputIo90002HasItems = value;
                OnPropertyChanged("AnalogInputIo90002HasItems");
            }
        }
        #endregion
        #endregion

        #region Units

        #region Properties
        public MeasurementUnitComparable LevelUnit
        {
            get
            {
                // Looks up ProgrammingData.LevelUnit in LevelUnitList, falling back to the first
                // entry when it is absent. SingleOrDefault throws if the list holds the unit
                // twice, and an empty list leaves null, which the short-name read below then
                // dereferences.
                var levelUnit = LevelUnitList.Where(x => x.MeasurementUnit == ProgrammingData.LevelUnit).SingleOrDefault();
                if (levelUnit == null)
                {
                    levelUnit = LevelUnitList.FirstOrDefault();
                }
                // Reading records the unit's short name in SelectedUnits under LevelMain, adding
                // or overwriting it, so after the first read SelectedUnits always holds that key.
                if (ProgrammingData.SelectedUnits.ContainsKey(ChannelType.LevelMain))
                {
                    ProgrammingData.SelectedUnits[ChannelType.LevelMain] = levelUnit.DisplayNameShort;
                }
                else
                {
                    ProgrammingData.SelectedUnits.Add(ChannelType.LevelMain, levelUnit.DisplayNameShort);
                }
                return _levelUnit = levelUnit;

            }
            set
            {
                // The change guard compares with the last read or assigned object. Raising
                // SelectedPortChannel as well makes bindings through it re-read their unit text.
                if (_levelUnit == value) return;
                _levelUnit = value;
                ProgrammingData.LevelUnit = value.MeasurementUnit;
                OnPropertyChanged("LevelUnit");
                OnPropertyChanged("SelectedPortChannel");
            }
        }
        public MeasurementUnitComparable VelocityUnit
        {
            get
            {
                // Same pattern as LevelUnit: lookup with fallback to the first entry, then record
                // under Velocity in SelectedUnits.
                var velocityUnit = VelocityUnitList.Where(x => x.MeasurementUnit == ProgrammingData.VelocityUnit).SingleOrDefault();
                if (velocityUnit == null)
                {
                    velocityUnit = VelocityUnitList.FirstOrDefault();
                }
                if (ProgrammingData.SelectedUnits.ContainsKey(ChannelType.Velocity))
                {
                    ProgrammingData.SelectedUnits[ChannelType.Velocity] = velocityUnit.DisplayNameShort;
                }
                else
                {
                    ProgrammingData.SelectedUnits.Add(ChannelType.Velocity, velocityUnit.DisplayNameShort);
                }
                return _velocityUnit = velocityUnit;

            }
            set
            {
                // Same guard and notifications as LevelUnit's setter, for the velocity unit.
                if (_velocityUnit == value) return;
                _velocityUnit = value;
                ProgrammingData.VelocityUnit = value.MeasurementUnit;
                OnPropertyChanged("VelocityUnit");
                OnPropertyChanged("SelectedPortChannel");
            }
        }
        public MeasurementUnitComparable FlowUnit
        {
            get
            {
                // Same pattern as LevelUnit, keyed on FlowRate.
                var flowUnit = FlowUnitList.Where(x => x.MeasurementUnit == ProgrammingData.FlowUnit).SingleOrDefault();
                if (flowUnit == null)
                {
                    flowUnit = FlowUnitList.FirstOrDefault();
                }
                if (ProgrammingData.SelectedUnits.ContainsKey(ChannelType.FlowRate))
                {
                    ProgrammingData.SelectedUnits[ChannelType.FlowRate] = flowUnit.DisplayNameShort;
                }
                else
                {
                    ProgrammingData.SelectedUnits.Add(ChannelType.FlowRate, flowUnit.DisplayNameShort);
                }
                return _flowUnit = flowUnit;

            }
            set
            {
                // Same guard and notifications as LevelUnit's setter, for the flow unit.
                if (_flowUnit == value) return;
                _flowUnit = value;
                ProgrammingData.FlowUnit = value.MeasurementUnit;
                OnPropertyChanged("FlowUnit");
                OnPropertyChanged("SelectedPortChannel");
            }
        }
        public MeasurementUnitComparable TemperatureUnit
        {
            get
            {
                // Same pattern as LevelUnit, keyed on Temperature.
                var temperatureUnit = TemperatureUnitList.Where(x => x.MeasurementUnit == ProgrammingData.TemperatureUnit).SingleOrDefault();
                if (temperatureUnit == null)
                {
                    temperatureUnit = TemperatureUnitList.FirstOrDefault();
                }
                if (ProgrammingData.SelectedUnits.ContainsKey(ChannelType.Temperature))
                {
                    ProgrammingData.SelectedUnits[ChannelType.Temperature] = temperatureUnit.DisplayNameShort;
                }
                else
                {
                    ProgrammingData.SelectedUnits.Add(ChannelType.Temperature, temperatureUnit.DisplayNameShort);
                }
                return _temperatureUnit = temperatureUnit;

            }
            set
            {
                // Same guard and notifications as LevelUnit's setter, for the temperature unit.
                if (_temperatureUnit == value) return;
                _temperatureUnit = value;
                ProgrammingData.TemperatureUnit = value.MeasurementUnit;
                OnPropertyChanged("TemperatureUnit");
                OnPropertyChanged("SelectedPortChannel");
            }
        }
        public MeasurementUnitComparable RainUnit
        {
            get
            {
                // Same pattern as LevelUnit, keyed on Rain.
                var rainUnit = RainUnitList.Where(x => x.MeasurementUnit == ProgrammingData.RainUnit).SingleOrDefault();
                if (rainUnit == null)
                {
                    rainUnit = RainUnitList.FirstOrDefault();
                }
                if (ProgrammingData.SelectedUnits.ContainsKey(ChannelType.Rain))
                {
                    ProgrammingData.SelectedUnits[ChannelType.Rain] = rainUnit.DisplayNameShort;
                }
                else
                {
                    ProgrammingData.SelectedUnits.Add(ChannelType.Rain, rainUnit.DisplayNameShort);
                }
                return _rainUnit = rainUnit;

            }
            set
            {
                // Same guard and notifications as LevelUnit's setter, for the rain unit.
                if (_rainUnit == value) return;
                _rainUnit = value;
                ProgrammingData.RainUnit = value.MeasurementUnit;
                OnPropertyChanged("RainUnit");
                OnPropertyChanged("SelectedPortChannel");
            }
        }
        public MeasurementUnitComparable VolumeUnit
        {
            get
            {
                // Same pattern as LevelUnit, keyed on VolumeCalc in SelectedUnits.
                var volumeUnit = VolumeUnitList.Where(x => x.MeasurementUnit == ProgrammingData.VolumeUnit).SingleOrDefault();
                if (volumeUnit == null)
                {
                    volumeUnit = VolumeUnitList.FirstOrDefault();
                }
                if (ProgrammingData.SelectedUnits.ContainsKey(ChannelType.VolumeCalc))
                {
                    ProgrammingData.SelectedUnits[ChannelType.VolumeCalc] = volumeUnit.DisplayNameShort;
                }
                else
                {
                    ProgrammingData.SelectedUnits.Add(ChannelType.VolumeCalc, volumeUnit.DisplayNameShort);
                }
                return _volumeUnit = volumeUnit;

            }
            set
            {
                // This setter has no change guard and does not update _volumeUnit, so every
                // assignment writes ProgrammingData and raises both notifications.
                ProgrammingData.VolumeUnit = value.MeasurementUnit;
                OnPropertyChanged("VolumeUnit");
                OnPropertyChanged("SelectedPortChannel");

            }
        }

        /// <summary>
        /// Lists behind the unit selectors, filled in the constructor.
        /// </summary>
        public List<MeasurementUnitComparable> LevelUnitList { get; set; }
        public List<MeasurementUnitComparable> VelocityUnitList { get; set; }
        public List<MeasurementUnitComparable> FlowUnitList { get; set; }
        public List<MeasurementUnitComparable> TemperatureUnitList { get; set; }
        public List<MeasurementUnitComparable> RainUnitList { get; set; }
        public List<MeasurementUnitComparable> VolumeUnitList { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the selectable units for one channel type from that type's GetUnitList, also
        /// storing the list in the matching property. It returns null for any type other than
        /// LevelMain, FlowRate, Temperature, Rain and Velocity.
        /// </summary>
        public List<MeasurementUnitComparable> GetUnitData(ChannelType channelType)
        {
            switch (channelType)
            {
                case ChannelType.LevelMain:
                    LevelUnitList = new List<MeasurementUnitComparable>();
                    foreach (var item in ChannelType.LevelMain.GetUnitList())
                    {
                        LevelUnitList.Add(new MeasurementUnitComparable(item));
                    }

                    return LevelUnitList;
                case ChannelType.FlowRate:
                    FlowUnitList = new List<MeasurementUnitComparable>();
                    foreach (var item in ChannelType.FlowRate.GetUnitList())
                    {
                        FlowUnitList.Add(new MeasurementUnitComparable(item));
                    }

                    return FlowUnitList;
                case ChannelType.Temperature:
                    TemperatureUnitList = new List<MeasurementUnitComparable>();
                    foreach (var item in ChannelType.Temperature.GetUnitList())
                    {
                        TemperatureUnitList.Add(new MeasurementUnitComparable(item));
                    }

                    return TemperatureUnitList;
                case ChannelType.Rain:
                    RainUnitList = new List<MeasurementUnitComparable>();
                    foreach (var item in ChannelType.Rain.GetUnitList())
                    {
                        RainUnitList.Add(new MeasurementUnitComparable(item));
                    }

                    return RainUnitList;
                case ChannelType.Velocity:
                    VelocityUnitList = new List<MeasurementUnitComparable>();
                    foreach (var item in ChannelType.Velocity.GetUnitList())
                    {
                        VelocityUnitList.Add(new MeasurementUnitComparable(item));
                    }

                    return VelocityUnitList;
                default:
                    return null;
            }


        }

        /// <summary>
        /// First refreshes the analog managers' unit names and units. It then maps a channel name
        /// to a unit by comparing it with each ChannelType's GetName. VolumeCalc gives the volume
        /// unit. LevelMain, LevelOn, LevelRate and WaterHead give the level unit. Velocity,
        /// VelocityCalc and VelocityRate give the velocity unit. FlowRate, Temperature and Rain
        /// give their own units, and anything else gives the not-applicable text. Example: a name
        /// equal to LevelRate's name returns LevelUnit.DisplayNameShort.
        /// </summary>
        public string SelectedChannelUnits(string channelName)
        {
            GetUnitTypesForAnalogs();
            var result = Resources.FS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_NotApplicable;
            if (ChannelType.VolumeCalc.GetName() == channelName)
            {
                result = VolumeUnit.DisplayNameShort;
            }
            else if (ChannelType.LevelMain.GetName() == channelName ||
                        ChannelType.LevelOn.GetName() == channelName ||
                        ChannelType.LevelRate.GetName() == channelName ||
                        ChannelType.WaterHead.GetName() == channelName)
            {
                result = LevelUnit.DisplayNameShort;
            }
            else if (ChannelType.Velocity.GetName() == channelName ||
                     ChannelType.VelocityCalc.GetName() == channelName ||
                     ChannelType.VelocityRate.GetName() == channelName)
            {
                result = VelocityUnit.DisplayNameShort;
            }
            else if (ChannelType.FlowRate.GetName() == channelName)
            {
                result = FlowUnit.DisplayNameShort;
            }
            else if (ChannelType.Temperature.GetName() == channelName)
            {
                result = TemperatureUnit.DisplayNameShort;
            }
            else if (ChannelType.Rain.GetName() == channelName)
            {
                result = RainUnit.DisplayNameShort;
            }
            return result;
        }
        /// <summary>
        /// For each analog manager, an enabled input gets its unit text and units from
        /// GetUnitNameBasedOnChannel with index 0, 1 or 2, and a disabled input gets an empty unit
        /// name. Because the unit getters are called along the way, SelectedUnits is refreshed too.
        /// </summary>
        private void GetUnitTypesForAnalogs()
        {
            // Internal AI
            if (ProgrammingData.AnalogInputInternalChannelManager != null)
            {
                if (ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled)
                {
                    // Uses the cached pulse flag, so pulse mode is seen here only after
                    // PulseModeEnabled has been read or set.
                    if (_pulseModeEnabled == false)
                    {
                        var channelType = SelectedChannelTypeAnalogInternal.ChannelType;
                        ProgrammingData.AnalogInputInternalChannelManager.UnitTypeName = GetUnitNameBasedOnChannel(channelType);
                    }
                    else
                    {
                        var channelType = ChannelType.VolumeCalc;
                        ProgrammingData.AnalogInputInternalChannelManager.UnitTypeName = GetUnitNameBasedOnChannel(channelType);
                    }
                }
                else
                {
                    ProgrammingData.AnalogInputInternalChannelManager.UnitTypeName = string.Empty;
                }
            }
            // IO 9000 AI A
            if (ProgrammingData.AnalogInputAChannelManager != null)
            {
                if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled)
                {
                    var channelType = SelectedChannelTypeAnalogInputA.ChannelType;
                    ProgrammingData.AnalogInputAChannelManager.UnitTypeName = GetUnitNameBasedOnChannel(channelType, 1);
                }
                else
                {
                    ProgrammingData.AnalogInputAChannelManager.UnitTypeName = string.Empty;
                }
            }
            // IO 9000 AI B
            if (ProgrammingData.AnalogInputAChannelManager != null)
            {
                if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled)
                {
                    var channelType = SelectedChannelTypeAnalogInputB.ChannelType;
                    ProgrammingData.AnalogInputBChannelManager.UnitTypeName = GetUnitNameBasedOnChannel(channelType, 2);
                }
                else
                {
                    ProgrammingData.AnalogInputBChannelManager.UnitTypeName = string.Empty;
                }
            }
        }
        /// <summary>
        /// Returns the short unit text for channelType. As side effects, it sets the base and user
        /// unit of the analog manager chosen by type: 0 is the internal input, 1 is input A, 2 is
        /// input B, and any other value updates none. Example: FlowRate with type 1 sets A's base
        /// unit to FlowRate's base unit and its user unit to FlowUnit, and returns FlowUnit's short
        /// name.
        /// </summary>
        public string GetUnitNameBasedOnChannel(ChannelType channelType, int type = 0)
        {

            // When ProgrammingData has a SelectedInputSource, its base unit is taken from
            // channelType while its user unit follows its own channel type.
            if (ProgrammingData.SelectedInputSource != null)
            {
                ProgrammingData.SelectedInputSource.BaseUnit = FS950DataParamTypes.GetBaseUnit(channelType);
                switch (ProgrammingData.SelectedInputSource.ChannelType)
                {
                    case ChannelType.VolumeCalc/*Pulse*/:
                        break;
                    case ChannelType.LevelMain:
                        ProgrammingData.SelectedInputSource.UserUnit = LevelUnit.MeasurementUnit;
                        break;
                    case ChannelType.Velocity:
                        ProgrammingData.SelectedInputSource.UserUnit = VelocityUnit.MeasurementUnit;
                        break;
                    case ChannelType.FlowRate:
                        ProgrammingData.SelectedInputSource.UserUnit = FlowUnit.MeasurementUnit;
                        break;
                    case ChannelType.Temperature:
                        ProgrammingData.SelectedInputSource.UserUnit = TemperatureUnit.MeasurementUnit;
                        break;
                    // If the selected input source is DigitalInput3, the method returns empty
                    // before touching any analog manager.
                    case ChannelType.DigitalInput3:
                        return string.Empty;
                }
            }

            switch (type)
            {
                case 0:
                    ProgrammingData.AnalogInputInternalChannelManager.BaseUnit = FS950DataParamTypes.GetBaseUnit(channelType);
                    break;
                case 1:
                    ProgrammingData.AnalogInputAChannelManager.BaseUnit = FS950DataParamTypes.GetBaseUnit(channelType);
                    break;
                case 2:
                    ProgrammingData.AnalogInputBChannelManager.BaseUnit = FS950DataParamTypes.GetBaseUnit(channelType);
                    break;

            }



            switch (channelType)
            {
                case ChannelType.LevelMain:
                    switch (type)
                    {
                        case 0:
                            ProgrammingData.AnalogInputInternalChannelManager.UserUnit = LevelUnit.MeasurementUnit;
                            break;
                        case 1:
                            ProgrammingData.AnalogInputAChannelManager.UserUnit = LevelUnit.MeasurementUnit;
                            break;
                        case 2:
                            ProgrammingData.AnalogInputBChannelManager.UserUnit = LevelUnit.MeasurementUnit;
                            break;
                    }
                    return LevelUnit.DisplayNameShort;

                case ChannelType.Velocity:
                    switch (type)
                    {
                        case 0:
                            ProgrammingData.AnalogInputInternalChannelManager.UserUnit = VelocityUnit.MeasurementUnit;
                            break;
                        case 1:
                            ProgrammingData.AnalogInputAChannelManager.UserUnit = VelocityUnit.MeasurementUnit;
                            break;
                        case 2:
                            ProgrammingData.AnalogInputBChannelManager.UserUnit = VelocityUnit.MeasurementUnit;
                            break;
                    }
                    return VelocityUnit.DisplayNameShort;

                case ChannelType.FlowRate:
                    switch (type)
                    {
                        case 0:
                            ProgrammingData.AnalogInputInternalChannelManager.UserUnit = FlowUnit.MeasurementUnit;
                            break;
                        case 1:
                            ProgrammingData.AnalogInputAChannelManager.UserUnit = FlowUnit.MeasurementUnit;
                            break;
                        case 2:
                            ProgrammingData.AnalogInputBChannelManager.UserUnit = FlowUnit.MeasurementUnit;
                            break;
                    }
                    return FlowUnit.DisplayNameShort;

                case ChannelType.Temperature:
                    switch (type)
                    {
                        case 0:
                            ProgrammingData.AnalogInputInternalChannelManager.UserUnit = TemperatureUnit.MeasurementUnit;
                            break;
                        case 1:
                            ProgrammingData.AnalogInputAChannelManager.UserUnit = TemperatureUnit.MeasurementUnit;
                            break;
                        case 2:
                            ProgrammingData.AnalogInputBChannelManager.UserUnit = TemperatureUnit.MeasurementUnit;
                            break;
                    }
                    return TemperatureUnit.DisplayNameShort;

                case ChannelType.DigitalInput3/*Rain*/:
                    // DigitalInput3 and any type without a case return an empty string; the base
                    // unit above has still been set.
                    return string.Empty;

                case ChannelType.VolumeCalc/*Pulse*/:
                    // VolumeCalc updates only the internal manager's user unit, but the base unit
                    // above is set for whichever index was passed.
                    if (type == 0)
                        ProgrammingData.AnalogInputInternalChannelManager.UserUnit = VolumeUnit.MeasurementUnit;
                    return VolumeUnit.DisplayNameShort;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Appends logged channels to InputSourceList in a fixed order: port 0 in collection order,
        /// the internal analog input, ports 1 to 4 each sorted by numeric ChannelType, then analog
        /// inputs A and B. It only appends, so a rebuild must clear the list first. ProgrammingData
        /// is notified through LoggedChannelListUpdated at the end.
        /// </summary>
        private void GetInputputSourceList()
        {
            if (ProgrammingData.Port0Sensor != null)
            {
                foreach (var item in ProgrammingData.Port0Sensor.Channels)
                {
                    if (item.IsLogged)
                    {
                        ProgrammingData.InputSourceList.Add(item);
                    }
                }
            }
            if (ProgrammingData.AnalogInputInternalChannelManager != null && ProgrammingData.AnalogInputInternalChannelManager.IsLogged == true)
            {
                ProgrammingData.InputSourceList.Add(ProgrammingData.AnalogInputInternalChannelManager);
            }

            if (ProgrammingData.Port1Sensor != null)
            {
                // Sets the port's totalizer flag from its FlowRate channels: a logged one turns it
                // on and an unlogged one turns it off. With several FlowRate channels, the last
                // one enumerated decides.
                foreach (var item in ProgrammingData.Port1Sensor.Channels)
                {
                    if (item.IsLogged)
                    {
                        if (item.ChannelType == ChannelType.FlowRate)
                            ProgrammingData.TotalizerSettings.IsPort1Enabled = true;
                    }
                    else
                    {
                        if (item.ChannelType == ChannelType.FlowRate)
                            ProgrammingData.TotalizerSettings.IsPort1Enabled = false;
                    }

                }

                // Example: logged channels whose ChannelType values are 7, 2 and 4 are added in
                // the order 2, 4, 7.
                var query = ProgrammingData.Port1Sensor.Channels.Where(x => x.IsLogged).OrderBy(x => (int)x.ChannelType).ToList();

                if (query != null)
                {
                    foreach (var item in query)
                    {
                        ProgrammingData.InputSourceList.Add(item);
                    }
                }
            }

            if (ProgrammingData.Port2Sensor != null)
            {
                // Same totalizer update and sorted append as port 1, for port 2.
                foreach (var item in ProgrammingData.Port2Sensor.Channels)
                {
                    if (item.IsLogged)
                    {
                        if (item.ChannelType == ChannelType.FlowRate)
                            ProgrammingData.TotalizerSettings.IsPort2Enabled = true;
                    }
                    else
                    {
                        if (item.ChannelType == ChannelType.FlowRate)
                            ProgrammingData.TotalizerSettings.IsPort2Enabled = false;
                    }
                }

                var query = ProgrammingData.Port2Sensor.Channels.Where(x => x.IsLogged).OrderBy(x => (int)x.ChannelType).ToList();
                if (query != null)
                {
                    foreach (var item in query)
                    {
                        ProgrammingData.InputSourceList.Add(item);
                    }
                }
            }

            if (ProgrammingData.Port3Sensor != null)
            {
                // Same totalizer update and sorted append as port 1, for port 3.
                foreach (var item in ProgrammingData.Port3Sensor.Channels)
                {
                    if (item.IsLogged)
                    {
                        if (item.ChannelType == ChannelType.FlowRate)
                            ProgrammingData.TotalizerSettings.IsPort3Enabled = true;
                    }
                    else
                    {
                        if (item.ChannelType == ChannelType.FlowRate)
                            ProgrammingData.TotalizerSettings.IsPort3Enabled = false;
                    }
                }
                var query = ProgrammingData.Port3Sensor.Channels.Where(x => x.IsLogged).OrderBy(x => (int)x.ChannelType).ToList();
                if (query != null)
                {
                    foreach (var item in query)
                    {
                        ProgrammingData.InputSourceList.Add(item);
                    }
                }
            }

            if (ProgrammingData.Port4Sensor != null)
            {
                // Same totalizer update and sorted append as port 1, for port 4.
                foreach (var item in ProgrammingData.Port4Sensor.Channels)
                {
                    if (item.IsLogged)
                    {
                        if (item.ChannelType == ChannelType.FlowRate)
                            ProgrammingData.TotalizerSettings.IsPort4Enabled = true;
                    }
                    else
                    {
                        if (item.ChannelType == ChannelType.FlowRate)
                            ProgrammingData.TotalizerSettings.IsPort4Enabled = false;
                    }
                }
                var query = ProgrammingData.Port4Sensor.Channels.Where(x => x.IsLogged).OrderBy(x => (int)x.ChannelType).ToList();
                if (query != null)
                {
                    foreach (var item in query)
                    {
                        ProgrammingData.InputSourceList.Add(item);
                    }
                }
            }
            // Analog inputs A and B come last, after every port channel.
            if (ProgrammingData.AnalogInputAChannelManager != null && ProgrammingData.AnalogInputAChannelManager.IsLogged == true)
            {
                ProgrammingData.InputSourceList.Add(ProgrammingData.AnalogInputAChannelManager);
            }
            if (ProgrammingData.AnalogInputBChannelManager != null && ProgrammingData.AnalogInputBChannelManager.IsLogged == true)
            {
                ProgrammingData.InputSourceList.Add(ProgrammingData.AnalogInputBChannelManager);
            }

            ProgrammingData.LoggedChannelListUpdated();
        }
        /// <summary>
        /// Returns units and analog inputs to their defaults after AnalogsClear.
        /// </summary>
        private void ResetChannelUnits()
        {
            // These fields are cleared directly, so none of the IO9000 or internal-selection
            // setter side effects run.
            _isIo9000Enabled = false;
            _isAnalogInputInternalSelected = false;
            // Each unit setter receives a new MeasurementUnitComparable built from UnitSettings'
            // preferred display units, which writes the unit into ProgrammingData and raises its
            // notifications.
            LevelUnit = new MeasurementUnitComparable(MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForLength.MeasurementUnitType));
            VelocityUnit = new MeasurementUnitComparable(MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForVelocity.MeasurementUnitType));
            FlowUnit = new MeasurementUnitComparable(MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForFlow.MeasurementUnitType));
            TemperatureUnit = new MeasurementUnitComparable(MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForTemperature.MeasurementUnitType));
            RainUnit = new MeasurementUnitComparable(MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForRain.MeasurementUnitType));
            VolumeUnit = new MeasurementUnitComparable(MeasurementUnitConverter.GetUnitType(UnitSettings.PreferredDisplayUnitsForVolume.MeasurementUnitType));

            // Each analog manager is unlogged and given the level user unit; because the unit
            // setters above ran first, this is the preferred length unit.
            ProgrammingData.AnalogInputInternalChannelManager.IsLogged = false;
            ProgrammingData.AnalogInputInternalChannelManager.UserUnit = LevelUnit.MeasurementUnit;
            // The first ChannelTypeList entry, LevelMain, becomes the guard value for all three
            // type setters and the type remembered for pulse mode; all three fields share one
            // instance.
            _selectedChannelTypeAnalogInternal = ChannelTypeList.FirstOrDefault();
            _selectedPriviousChannelForInternal = _selectedChannelTypeAnalogInternal;

            ProgrammingData.AnalogInputAChannelManager.IsLogged = false;
            ProgrammingData.AnalogInputAChannelManager.UserUnit = LevelUnit.MeasurementUnit;
            _selectedChannelTypeAnalogInputA = _selectedChannelTypeAnalogInternal;

            ProgrammingData.AnalogInputBChannelManager.IsLogged = false;
            ProgrammingData.AnalogInputBChannelManager.UserUnit = LevelUnit.MeasurementUnit;
            _selectedChannelTypeAnalogInputB = _selectedChannelTypeAnalogInternal;

            // The input source list is emptied here but not rebuilt.
            ProgrammingData.InputSourceList.Clear();

            AnalogInputInternalHasItems = false;
            AnalogInputIo90001HasItems = false;
            AnalogInputIo90002HasItems = false;

            // All three analog managers go back to LevelMain with 5-minute primary and secondary
            // intervals.
            ProgrammingData.AnalogInputInternalChannelManager.ChannelType = ChannelType.LevelMain;
            ProgrammingData.AnalogInputInternalChannelManager.PrimaryInterval = LoggingIntervalType.Every5Min;
            ProgrammingData.AnalogInputInternalChannelManager.SecondaryInterval = LoggingIntervalType.Every5Min;

            ProgrammingData.AnalogInputAChannelManager.ChannelType = ChannelType.LevelMain;
            ProgrammingData.AnalogInputAChannelManager.PrimaryInterval = LoggingIntervalType.Every5Min;
            ProgrammingData.AnalogInputAChannelManager.SecondaryInterval = LoggingIntervalType.Every5Min;

            ProgrammingData.AnalogInputBChannelManager.ChannelType = ChannelType.LevelMain;
            ProgrammingData.AnalogInputBChannelManager.PrimaryInterval = LoggingIntervalType.Every5Min;
            ProgrammingData.AnalogInputBChannelManager.SecondaryInterval = LoggingIntervalType.Every5Min;

            // These calls pass a ChannelType value, which PortChannel matches to none of its
            // source types. The selection therefore ends as an empty panel with PortNumber -1, and
            // only the last call's source remains.
            SetSelectedPortChannel(ProgrammingData.AnalogInputInternalChannelManager.ChannelType, false);
            SetSelectedPortChannel(ProgrammingData.AnalogInputAChannelManager.ChannelType, false);
            SetSelectedPortChannel(ProgrammingData.AnalogInputBChannelManager.ChannelType, false);

            // Only IsIo9000Enabled is announced; the other reset values appear when their bindings
            // next re-read.
            OnPropertyChanged("IsIo9000Enabled");


        }
        /// <summary>
        /// Read-only pass-through; ReceiveWeakEvent raises it when ProgrammingData reports
        /// IsModelTypeAdvanced or the input settings are reloaded.
        /// </summary>
        public bool IsModelTypeAdvanced
        {
            get
            {
                return ProgrammingData.IsModelTypeAdvanced;
            }
        }
        #endregion
        #endregion
    }
}
