/*
 * Presents the general settings of a programming model with five sensor ports: port 0 is internal
 * and ports 1 to 4 are external sensors. The constructor builds the sensor type and logging
 * interval lists, then subscribes weakly to every property change of the model, and Dispose
 * removes that subscription. Per port, the view model exposes a selectable sensor type, a display
 * name, a cached view of the port's channels and a three-state "log all" checkbox.
 * ReceiveWeakEvent turns model changes into the matching UI notifications. The nested PortChannel
 * wraps whichever port or channel is selected for the details pane, and takes its units and
 * intervals from that source.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

using Garlavia.Melmedor.FL900.Annotations;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.ExtensionMethods;
using Garlavia.Melmedor.FL900.Programming;

using Garlavia.Melmedor.Infrastructure.ViewModels;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

using Modbus.Garlavia.NBL;

#endregion

namespace Garlavia.Melmedor.FL900.ViewModels
{
    /// <summary>
    /// Implements IDataErrorInfo so WPF bindings with validation ask the string indexer for
    /// per-property errors; there is no object-level error.
    /// </summary>
    public class ProgramGeneralSettingsViewModel : ViewModelBase, IDataErrorInfo
    {
        #region Data members

        /// <summary>
        /// Number of ports, 0 to 4. It sizes the change flags in ReceiveWeakEvent and drives the
        /// loops that build names such as "Port3CheckState", so it must match the PortN properties
        /// below.
        /// </summary>
        private const int PortCount = 5;

        /// <summary>
        /// Sensor type ids whose integer value is at or below this are not offered from the enum
        /// loop in the constructor and are not appended to port names.
        /// </summary>
        private const int MaxNonSensorTypeId = 3;

        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Each port's channel view is created on first access and then reused; see Port0Channels.
        /// </summary>
        private ICollectionView _port0Channels;

        private ICollectionView _port1Channels;

        private ICollectionView _port2Channels;

        private ICollectionView _port3Channels;

        private ICollectionView _port4Channels;

        /// <summary>
        /// True only when port 0 itself, not one of its channels, is selected in the details pane.
        /// </summary>
        private bool _isPort0Selected;

        /// <summary>
        /// Created on the first read of SelectedPortChannel and kept for the object's lifetime;
        /// after that only its Source changes.
        /// </summary>
        private PortChannel _selectedPortChannel;

        /// <summary>
        /// The three commands are created on first read and cached, so every binding gets the same
        /// command instance.
        /// </summary>
        private ICommand _logChannelsChangedCommand;

        private ICommand _portChannelSelectedCommand;

        private ICommand _checkErrorStatusCommand;

        #endregion Data members

        #region ctor, dtor

        /// <summary>
        /// The lists are filled before the weak listener is added, because change events read them.
        /// The weak subscription with an empty property name delivers every change of the
        /// programming data to ReceiveWeakEvent without the model keeping this view model alive.
        /// </summary>
        public ProgramGeneralSettingsViewModel(IProgrammingData programmingData, Action<bool> setCurrentStatusPolling)
        {
            // Requires the Prism service locator to be set up before any instance is constructed.
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();

            ProgrammingData = programmingData;

            this.SensorTypeList = new List<SensorTypeComparable>();
            // Kept apart from the list as well, because the SelectedSensorTypePortN getters fall
            // back to it when no list entry matches.
            this.SensorTypeNotDetected = new SensorTypeComparable(TNBLSensorTypes.eSensorTypeID.eSTID_NotDetected);

            this.SensorTypeList.Add(this.SensorTypeNotDetected);
            this.SensorTypeList.Add(new SensorTypeComparable(TNBLSensorTypes.eSensorTypeID.eSTID_CartridgeFilter));
            this.SensorTypeList.Add(new SensorTypeComparable(TNBLSensorTypes.eSensorTypeID.eSTID_APINBL));
            this.SensorTypeList.Add(new SensorTypeComparable(TNBLSensorTypes.eSensorTypeID.eSTID_CMLNBL));
            this.SensorTypeList.Add(new SensorTypeComparable(TNBLSensorTypes.eSensorTypeID.eSTID_EKF));
            this.SensorTypeList.Add(new SensorTypeComparable(TNBLSensorTypes.eSensorTypeID.eSTID_AmtaxNBL));
            this.SensorTypeList.Add(new SensorTypeComparable(TNBLSensorTypes.eSensorTypeID.eSTID_CMLTxLDC1));

            // Enum.GetValues yields one entry per enum name, so aliased names would repeat a
            // value; Distinct keeps each value once.
            foreach (TNBLSensorTypes.eSensorTypeID dsId in Enum.GetValues(typeof(TNBLSensorTypes.eSensorTypeID)).Cast<TNBLSensorTypes.eSensorTypeID>().Distinct())
            {
                // Ids at or below the limit are skipped here. Only those added explicitly above
                // appear in the list from that range.
                if ((int)dsId <= MaxNonSensorTypeId)
                    continue;

                // The six types added explicitly above are excluded so they do not appear twice;
                // every other enum value is appended in Enum.GetValues order.
                switch (dsId)
                {
                case TNBLSensorTypes.eSensorTypeID.eSTID_APINBL:
                case TNBLSensorTypes.eSensorTypeID.eSTID_CMLNBL:
                case TNBLSensorTypes.eSensorTypeID.eSTID_EKF:
                case TNBLSensorTypes.eSensorTypeID.eSTID_AmtaxNBL:
                case TNBLSensorTypes.eSensorTypeID.eSTID_CMLTxLDC1:
                case TNBLSensorTypes.eSensorTypeID.eSTID_CartridgeFilter:
                    break;
                default:
                    this.SensorTypeList.Add(new SensorTypeComparable(dsId));
                    break;
                }
            }

            // One entry per distinct eLoggingInterval value, so the PortChannel interval getters
            // can map any defined interval to its list item.
            LoggingIntervalList = new List<LoggingIntervalComparable>();

            foreach (eLoggingInterval tmpLI in Enum.GetValues(typeof(eLoggingInterval)).Cast<eLoggingInterval>().Distinct())
                LoggingIntervalList.Add(new LoggingIntervalComparable(tmpLI));

            // listen for property changes of the programming data
            PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);
        }

        #endregion

        #region Data for general tab

        /// <summary>
        /// Always null, so only the per-property indexer reports errors.
        /// </summary>
        public string Error
        {
            get 
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the shared resource error text, or null when the property is valid or not
        /// checked. Ports 1 to 4 fail when their sensor's Validate() returns false.
        /// LoggedChannelCount fails when the sum exceeds the model's maximum: with a maximum of 20,
        /// a count of 21 errors and 20 does not.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string error = null;
                switch (columnName)
                {
                    case "SelectedSensorTypePort1":
                        // Validate runs on every query, so the result follows the current sensor
                        // state. OnCheckErrorStatusCommand raises the property change that makes
                        // WPF ask again.
                        if (!ProgrammingData.Port1Sensor.Validate())
                            error = Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error;
                        break;
                    case "SelectedSensorTypePort2":
                        if (!ProgrammingData.Port2Sensor.Validate())
                            error = Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error;
                        break;
                    case "SelectedSensorTypePort3":
                        if (!ProgrammingData.Port3Sensor.Validate())
                            error = Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error;
                        break;
                    case "SelectedSensorTypePort4":
                        if (!ProgrammingData.Port4Sensor.Validate())
                            error = Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error;
                        break;
                    case "LoggedChannelCount":
                        // LoggedChannelCount is recounted over all five channel views on every
                        // query.
                        if (LoggedChannelCount > ProgrammingData.MaxLoggedChannelCount)
                            error = Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error;
                        break;
                }
                return error;
            }
        }

        /// <summary>
        ///     Gets the device data model class abstraction.
        /// </summary>
        public IProgrammingData ProgrammingData { get; private set; }

        private SensorTypeComparable SensorTypeNotDetected { get; set; }

        public List<SensorTypeComparable> SensorTypeList { get; private set; }

        /// <summary>
        /// Maps port 1's sensor type to its list entry, or to NotDetected when none matches. Single
        /// needs at most one matching entry, which the constructor's exclusion switch is meant to
        /// keep. The setter dereferences value, so a null selection throws.
        /// </summary>
        public SensorTypeComparable SelectedSensorTypePort1
        {
            get
            {
                return SensorTypeList.Where(x => x.SensorType == ProgrammingData.Port1Sensor.SensorType).DefaultIfEmpty(SensorTypeNotDetected).Single();
            }
            set
            {
                ProgrammingData.Port1Sensor.SensorType = value.SensorType;
            }
        }

        /// <summary>
        /// Same mapping as port 1, for port 2's sensor.
        /// </summary>
        public SensorTypeComparable SelectedSensorTypePort2
        {
            get
            {
                return SensorTypeList.Where(x => x.SensorType == ProgrammingData.Port2Sensor.SensorType).DefaultIfEmpty(SensorTypeNotDetected).Single();
            }
            set
            {
                ProgrammingData.Port2Sensor.SensorType = value.SensorType;
            }
        }

        /// <summary>
        /// Same mapping as port 1, for port 3's sensor.
        /// </summary>
        public SensorTypeComparable SelectedSensorTypePort3
        {
            get
            {
                return SensorTypeList.Where(x => x.SensorType == ProgrammingData.Port3Sensor.SensorType).DefaultIfEmpty(SensorTypeNotDetected).Single();
            }
            set
            {
                ProgrammingData.Port3Sensor.SensorType = value.SensorType;
            }
        }

        /// <summary>
        /// Same mapping as port 1, for port 4's sensor.
        /// </summary>
        public SensorTypeComparable SelectedSensorTypePort4
        {
            get
            {
                return SensorTypeList.Where(x => x.SensorType == ProgrammingData.Port4Sensor.SensorType).DefaultIfEmpty(SensorTypeNotDetected).Single();
            }
            set
            {
                ProgrammingData.Port4Sensor.SensorType = value.SensorType;
            }
        }
        
        /// <summary>
        /// Unlike ports 1 to 4, the internal port's name never includes a sensor type.
        /// </summary>
        public string Port0Name
        {
            get
            {
                return TNBLDataSource.eDataSourceID.eDSID_Int.GetName();
            }
        }

        /// <summary>
        /// Cast&lt;object&gt; is needed because ICollectionView is only a non-generic IEnumerable.
        /// Any stops after the first item.
        /// </summary>
        public bool Port0HasChannels
        {
            get { return Port0Channels.Cast<object>().Any(); }
        }

        /// <summary>
        /// The view is created once and kept, so it stays tied to the Channels collection the port
        /// sensor held at first access. Every channel getter below casts its items to
        /// SensorChannelManager.
        /// </summary>
        public ICollectionView Port0Channels
        {
            get
            {
                return _port0Channels ??
                       (_port0Channels =
                        CollectionViewSource.GetDefaultView(ProgrammingData.Port0Sensor.Channels));
            }
        }

        /// <summary>
        /// The getter gives false when no channel is logged, true when all are, and null when some
        /// are. The setter applies a definite value to every channel, then shows port 0 in the
        /// details pane with IsPort0Selected set. A null value changes no channel but still selects
        /// the port.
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

        /// <summary>
        /// Appends the sensor type name only for real sensor ids, for example "&lt;port name&gt;
        /// (&lt;sensor name&gt;)". For ids at or below MaxNonSensorTypeId, only the data source
        /// name is returned.
        /// </summary>
        public string Port1Name
        {
            get
            {
                var name = TNBLDataSource.eDataSourceID.eDSID_ExtDSID1.GetName();
                if ((int)ProgrammingData.Port1Sensor.SensorType > MaxNonSensorTypeId)
                {
                    return string.Format("{0} ({1})", name, TNBLSensorTypes.GetName(ProgrammingData.Port1Sensor.SensorType));
                }
                return name;
            }
        }

        public bool Port1HasChannels
        {
            get { return Port1Channels.Cast<object>().Any(); }
        }

        public ICollectionView Port1Channels
        {
            get
            {
                return _port1Channels ??
                       (_port1Channels =
                        CollectionViewSource.GetDefaultView(ProgrammingData.Port1Sensor.Channels));
            }
        }

        /// <summary>
        /// Same as Port0CheckState, except the details pane is flagged as not showing port 0.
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

        public string Port2Name
        {
            get
            {
                var name = TNBLDataSource.eDataSourceID.eDSID_ExtDSID2.GetName();
                if ((int)ProgrammingData.Port2Sensor.SensorType > MaxNonSensorTypeId)
                {
                    return string.Format("{0} ({1})", name, TNBLSensorTypes.GetName(ProgrammingData.Port2Sensor.SensorType));
                }
                return name;
            }
        }

        public bool Port2HasChannels
        {
            get { return Port2Channels.Cast<object>().Any(); }
        }

        public ICollectionView Port2Channels
        {
            get
            {
                return _port2Channels ??
                       (_port2Channels =
                        CollectionViewSource.GetDefaultView(ProgrammingData.Port2Sensor.Channels));
            }
        }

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

        public string Port3Name
        {
            get
            {
                var name = TNBLDataSource.eDataSourceID.eDSID_ExtDSID3.GetName();
                if ((int)ProgrammingData.Port3Sensor.SensorType > MaxNonSensorTypeId)
                {
                    return string.Format("{0} ({1})", name, TNBLSensorTypes.GetName(ProgrammingData.Port3Sensor.SensorType));
                }
                return name;
            }
        }

        public bool Port3HasChannels
        {
            get { return Port3Channels.Cast<object>().Any(); }
        }

        public ICollectionView Port3Channels
        {
            get
            {
                return _port3Channels ??
                       (_port3Channels =
                        CollectionViewSource.GetDefaultView(ProgrammingData.Port3Sensor.Channels));
            }
        }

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

        public string Port4Name
        {
            get
            {
                var name = TNBLDataSource.eDataSourceID.eDSID_ExtDSID4.GetName();
                if ((int)ProgrammingData.Port4Sensor.SensorType > MaxNonSensorTypeId)
                {
                    return string.Format("{0} ({1})", name, TNBLSensorTypes.GetName(ProgrammingData.Port4Sensor.SensorType));
                }
                return name;
            }
        }

        public bool Port4HasChannels
        {
            get { return Port4Channels.Cast<object>().Any(); }
        }

        public ICollectionView Port4Channels
        {
            get
            {
                return _port4Channels ??
                       (_port4Channels =
                        CollectionViewSource.GetDefaultView(ProgrammingData.Port4Sensor.Channels));
            }
        }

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

        /// <summary>
        /// Counts logged channels over all five ports, for example 2+3+0+1+0 = 6. Nothing raises
        /// this property when a channel's IsLogged changes by itself. LogChannelsChangedCommand,
        /// SetTriStateCheck and ReceiveWeakEvent raise it.
        /// </summary>
        public int LoggedChannelCount
        {
            get
            {
                return Port0Channels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged) +
                       Port1Channels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged) +
                       Port2Channels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged) +
                       Port3Channels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged) +
                       Port4Channels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged);
            }
        }

        /// <summary>
        /// The setter raises the notification even when the value is unchanged.
        /// </summary>
        public bool IsPort0Selected
        {
            get { return _isPort0Selected; }
            set
            {
                _isPort0Selected = value;
                OnPropertyChanged("IsPort0Selected");
            }
        }

        /// <summary>
        /// Never returns null; the first read creates the instance.
        /// </summary>
        public PortChannel SelectedPortChannel
        {
            // Lazy loading
            get { return _selectedPortChannel ?? (_selectedPortChannel = new PortChannel(this)); }
        }

        /// <summary>
        /// Also read by PortChannel to turn a stored interval into the matching list item.
        /// </summary>
        public List<LoggingIntervalComparable> LoggingIntervalList { get; private set; }

        /// <summary>
        /// Invoking it refreshes the totals after channels' IsLogged flags have been changed.
        /// </summary>
        public ICommand LogChannelsChangedCommand
        {
            get { return _logChannelsChangedCommand ?? (_logChannelsChangedCommand = new DelegateCommand(OnLogChannelsChangedCommand)); }
        }

        /// <summary>
        /// Raises LoggedChannelCount, which also makes WPF re-run the count check in the indexer,
        /// then every port's check state, from "Port0CheckState" to "Port4CheckState".
        /// </summary>
        private void OnLogChannelsChangedCommand()
        {
            OnPropertyChanged("LoggedChannelCount");
            for (int portNumber = 0; portNumber < PortCount; portNumber++)
                OnPropertyChanged(string.Format("Port{0}CheckState", portNumber));
        }

        /// <summary>
        /// The parameter is either a SensorChannelManager or a FrameworkElement whose Tag names a
        /// port.
        /// </summary>
        public ICommand PortChannelSelectedCommand
        {
            get { return _portChannelSelectedCommand ?? (_portChannelSelectedCommand = new DelegateCommand<object>(OnPortChannelSelectedCommand)); }
        }
        
        /// <summary>
        /// A channel is shown directly. An element with Tag "0" to "4" shows that port's sensor,
        /// and only "0" sets IsPort0Selected, so a port 0 channel leaves it false. A null value,
        /// another type, or an unmatched or null Tag passes null, which clears the details pane. A
        /// Tag that is not a string throws InvalidCastException at the cast.
        /// </summary>
        private void OnPortChannelSelectedCommand(object value)
        {
            object selection = null;
            var isPort0Selected = false;

            if (value is SensorChannelManager)
                selection = value;
            else
            {
                var element = value as FrameworkElement;
                if (element != null)
                {
                    switch ((string)element.Tag)
                    {
                        case "0":
                            selection = ProgrammingData.Port0Sensor;
                            isPort0Selected = true;
                            break;
                        case "1":
                            selection = ProgrammingData.Port1Sensor;
                            break;
                        case "2":
                            selection = ProgrammingData.Port2Sensor;
                            break;
                        case "3":
                            selection = ProgrammingData.Port3Sensor;
                            break;
                        case "4":
                            selection = ProgrammingData.Port4Sensor;
                            break;
                    }
                }
            }
            SetSelectedPortChannel(selection, isPort0Selected);
        }

        /// <summary>
        /// Exposes a parameterless command that re-checks and re-displays the sensor type errors of
        /// ports 1 to 4.
        /// </summary>
        public ICommand CheckErrorStatusCommand
        {
            get { return _checkErrorStatusCommand ?? (_checkErrorStatusCommand = new DelegateCommand(OnCheckErrorStatusCommand)); }
        }

        /// <summary>
        /// The Validate results are not used here. The notifications that follow make bound
        /// controls re-read the values and the indexer, which validates again and shows or clears
        /// the error text.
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
        }

        /// <summary>
        /// Order matters. Setting Source rebuilds PortChannel's unit list and raises all of its
        /// properties; then the port 0 flag is set; then the owner reports SelectedPortChannel. A
        /// null selection leaves PortChannel with PortNumber -1.
        /// </summary>
        private void SetSelectedPortChannel(object selection, bool isPort0Selected)
        {
            SelectedPortChannel.Source = selection;
            IsPort0Selected = isPort0Selected;
            OnPropertyChanged("SelectedPortChannel");
        }

        #endregion

        /// <summary>
        /// The weak listener is removed only on an explicit Dispose and only while not yet
        /// disposed. The base Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                    PropertyChangedEventManager.RemoveListener(ProgrammingData, this, string.Empty);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns false for no logged channels, which includes an empty port. It returns true when
        /// every channel is logged and null when only some are: 5 of 5 gives true and 2 of 5 gives
        /// null. The view is enumerated twice.
        /// </summary>
        private bool? GetTriStateCheck(ICollectionView prtChannels)
        {
            var numChecked = prtChannels.Cast<SensorChannelManager>().Count(ch => ch.IsLogged);

            if (numChecked < 1) return false;

            var totalNum = prtChannels.Cast<SensorChannelManager>().Count();
            return (numChecked == totalNum) ? true : default(bool?);
        }

        /// <summary>
        /// Null, the indeterminate state, is ignored. Otherwise every channel in the view is set to
        /// the value, then the count and all five check states are raised again.
        /// </summary>
        private void SetTriStateCheck(ICollectionView prtChannels, bool? value)
        {
            if (!value.HasValue)
                return;

            foreach (SensorChannelManager channel in prtChannels.Cast<SensorChannelManager>())
                channel.IsLogged = value.Value;
            OnLogChannelsChangedCommand();
        }

        #region Handle Property changed from above (or from anyone sending a message)

        /// <summary>
        /// Returns false, not handled, for non-PropertyChanged events or senders that are not
        /// IProgrammingData; otherwise it returns true. Values are read from this.ProgrammingData,
        /// not from the sender. Property names other than the port sensors and null/empty mark no
        /// port and raise nothing.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;
            if (args == null)
                return false;

            var sensorsChanged = sender as IProgrammingData;
            if (sensorsChanged == null)
                return false;

            bool[] sensorChanged = new bool[PortCount];
            var anythingChanged = false;

            switch (args.PropertyName)
            {
                // Port 0 is only marked for refresh; its selection is never cleared here.
                case "Port0Sensor":
                    sensorChanged[0] = true;
                    break;
                case "Port1Sensor":
                    // When port 1 now has no usable sensor and the details pane shows port 1 or
                    // one of its channels, the selection is cleared. The selected sensor type is
                    // raised again for every kind of change.
                    if (ProgrammingData.Port1Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_NotDetected ||
                        ProgrammingData.Port1Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_Unknown ||
                        ProgrammingData.Port1Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_NotUsed)
                    {
                        if (SelectedPortChannel != null && SelectedPortChannel.PortNumber == 1)
                        {
                            SetSelectedPortChannel(null, false);
                        }
                    }
                    OnPropertyChanged("SelectedSensorTypePort1");
                    sensorChanged[1] = true;
                    break;
                case "Port2Sensor":
                    if (ProgrammingData.Port2Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_NotDetected ||
                        ProgrammingData.Port2Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_Unknown ||
                        ProgrammingData.Port2Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_NotUsed)
                    {
                        if (SelectedPortChannel != null && SelectedPortChannel.PortNumber == 2)
                        {
                            SetSelectedPortChannel(null, false);
                        }
                    }
                    OnPropertyChanged("SelectedSensorTypePort2");
                    sensorChanged[2] = true;
                    break;
                case "Port3Sensor":
                    if (ProgrammingData.Port3Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_NotDetected ||
                        ProgrammingData.Port3Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_Unknown ||
                        ProgrammingData.Port3Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_NotUsed)
                    {
                        if (SelectedPortChannel != null && SelectedPortChannel.PortNumber == 3)
                        {
                            SetSelectedPortChannel(null, false);
                        }
                    }
                    OnPropertyChanged("SelectedSensorTypePort3");
                    sensorChanged[3] = true;
                    break;
                case "Port4Sensor":
                    if (ProgrammingData.Port4Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_NotDetected ||
                        ProgrammingData.Port4Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_Unknown ||
                        ProgrammingData.Port4Sensor.SensorType == TNBLSensorTypes.eSensorTypeID.eSTID_NotUsed)
                    {
                        if (SelectedPortChannel != null && SelectedPortChannel.PortNumber == 4)
                        {
                            SetSelectedPortChannel(null, false);
                        }
                    }
                    OnPropertyChanged("SelectedSensorTypePort4");
                    sensorChanged[4] = true;
                    break;
                // A null or empty name means the whole model changed. The same all-properties
                // notification is passed on and every port is marked.
                case null:
                case "":
                    OnPropertyChanged(args.PropertyName);
                    for (int ix = 0; ix < PortCount; ix++)
                        sensorChanged[ix] = true;
                    break;
            }

            // see if anything is changed
            anythingChanged = false;
            // For each marked port, its name, channel presence and check state are raised; for
            // example, "Port2Sensor" raises Port2Name, Port2HasChannels and Port2CheckState.
            for (int sensorIx = 0; sensorIx < PortCount; sensorIx++)
            {
                if (sensorChanged[sensorIx])
                {
                    anythingChanged = true;
                    OnPropertyChanged(string.Format("Port{0}Name", sensorIx));
                    OnPropertyChanged(string.Format("Port{0}HasChannels", sensorIx));
                    OnPropertyChanged(string.Format("Port{0}CheckState", sensorIx));
                }
            }
            // Raised once after the loop, because any port change can alter the logged total and
            // the details pane's text.
            if (anythingChanged)
            {
                OnPropertyChanged("LoggedChannelCount");
                OnPropertyChanged("SelectedPortChannel");
            }
            return true;
        }


        /// <summary>
        /// Wraps the current selection: a SensorChannelManager, a SensorPortManager, or null. Every
        /// getter branches on its runtime type. Source is write-only, and each assignment rebuilds
        /// UnitList and then raises a change for all properties. Owner supplies the port names and
        /// the logging interval list.
        /// </summary>
        public class PortChannel : INotifyPropertyChanged
        {
            #region Data members

            private object _source;

            #endregion

            #region ctor

            /// <summary>
            /// UnitList is created once and changed in place, so bound combo boxes keep the same
            /// collection.
            /// </summary>
            public PortChannel(ProgramGeneralSettingsViewModel owner)
            {
                Owner = owner;
                UnitList = new System.Collections.ObjectModel.ObservableCollection<MeasurementUnitComparable>();
            }

            #endregion

            private ProgramGeneralSettingsViewModel Owner { get; set; }

            public object Source
            {
                set
                {
                    _source = value;
                    UpdateUnitList();
                    // A null property name tells WPF that every property of this object may have
                    // changed.
                    OnPropertyChanged(null);
                }
            }

            #region General properties
            /// <summary>
            /// This property provides a universal name for either a port or a channel based on the source
            /// </summary>
            public string DisplayName
            {
                // A channel's own name is used before any port check. A port uses the owner's
                // name, which can include its sensor type. Port numbers outside 0 to 4, or a null
                // source, give an empty string.
                get
                {
                    var channel = _source as SensorChannelManager;
                    if (channel != null) // channel selected
                    {
                        return channel.ChannelName;
                    }

                    // port selected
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
                    return String.Empty;
                }
            }

            /// <summary>
            /// Provides the port number either from the port or the port containing the channel
            /// </summary>
            public int PortNumber
            {
                // For a channel, this is the port that holds it. It is -1 for a null or
                // unrecognised source, which ReceiveWeakEvent and the interval properties rely on.
                get
                {
                    var channel = _source as SensorChannelManager;
                    if (channel != null) // channel selected
                    {
                        return channel.PortNumber;
                    }

                    // port selected
                    var port = _source as SensorPortManager;
                    if (port != null)
                    {
                        return port.PortNumber;
                    }
                    return -1;
                }
            }
            #endregion
            
            #region Unit list handling

            /// <summary>
            /// Provides the list of units for the combo box
            /// </summary>
            public System.Collections.ObjectModel.ObservableCollection<MeasurementUnitComparable> UnitList { get; private set; }

            public bool CanEditUnit
            {
                // A null source leaves UnitList empty, so this also returns false.
                get
                {
                    // Port does not have a unit.  Channel is the only entity with a unit.
                    if (_source is SensorPortManager)
                        return false;

                    // Otherwise base on if there are any units to select from
                    return UnitList.Count > 0;
                }
            }

            /// <summary>
            /// Only the Channel has a unit visible here
            /// </summary>
            public bool UnitVisible
            {
                // True only when a channel is selected.
                get { return _source is SensorChannelManager; }
            }

            public MeasurementUnitComparable BaseUnit
            {
                // Returns the UnitList entry matching the channel's base unit, or null when the
                // unit is not listed. For a port or null source, UnitList is empty, so the
                // eUN_None lookup also returns null.
                get
                {
                    var unit = TNBLUnits.eNBLUnitID.eUN_None;
                    var ch = _source as SensorChannelManager;
                    if (ch != null)
                    {
                        unit = ch.BaseUnit;
                    }
                    return UnitList.Where(x => x.MeasurementUnit == unit).FirstOrDefault();
                }
            }

            public MeasurementUnitComparable UserUnit
            {
                // Looks up the channel's user unit in UnitList in the same way as BaseUnit.
                get
                {
                    var unit = TNBLUnits.eNBLUnitID.eUN_None;
                    var ch = _source as SensorChannelManager;
                    if (ch != null)
                    {
                        unit = ch.UserUnit;
                    }
                    return UnitList.Where(x => x.MeasurementUnit == unit).FirstOrDefault();
                }
                set
                {
                    // A null value is ignored, so the channel's unit is not touched.
                    if (value == null)
                        return;

                    var ch = _source as SensorChannelManager;
                    if (ch != null)
                    {
                        ch.UserUnit = value.MeasurementUnit;
                    }
                    // Raised even when the source is not a channel and nothing was written.
                    OnPropertyChanged("UserUnit");
                }
            }
            #endregion
            #region Logging interval handling

            public bool IntervalsVisible
            {
                // Hidden when nothing is selected and for port 0 itself. Shown for port 0's
                // channels, for ports 1 to 4 and for their channels.
                get
                {
                    if (PortNumber == -1)
                        return false;
                    if (PortNumber == 0 && _source is SensorPortManager)
                        return false; // Internal channels, the port cannot show intervals
                    return true;
                }
            }

            public bool CanEditIntervals
            {
                // On port 0, only individual channels have editable intervals. On ports 1 to 4,
                // only the port itself does. A null source gives PortNumber -1 and falls through
                // to false.
                get
                {
                    if (PortNumber == 0) // internal
                    {
                        return _source is SensorChannelManager;
                    }
                    return _source is SensorPortManager;
                }
            }

            public LoggingIntervalComparable PrimaryInterval
            {
                // The interval is read from the channel or the port, or is eLOGINT_NONE for no
                // source, then mapped to the owner's list. Because that list holds every distinct
                // defined value, a defined interval finds its entry.
                get
                {
                    var logInt = eLoggingInterval.eLOGINT_NONE;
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
                // A channel on ports 1 to 4 redirects the write to its Owner, while port 0
                // channels are written directly. Setting the primary interval also sets the
                // secondary one to the same value, so both are raised. value must not be null.
                set
                {
                    var owner = _source;
                    if (owner is SensorChannelManager && ((SensorChannelManager)owner).PortNumber > 0)
                    {
                        owner = ((SensorChannelManager)owner).Owner;
                    }

                    var channel = owner as SensorChannelManager;
                    if (channel != null)
                    {
                        channel.PrimaryInterval = value.LoggingInterval;
                        channel.SecondaryInterval = value.LoggingInterval;
                    }
                    var port = owner as SensorPortManager;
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
                    var logInt = eLoggingInterval.eLOGINT_NONE;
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
                // The same redirect as PrimaryInterval applies here, but only the secondary
                // interval is written.
                set
                {
                    var owner = _source;
                    if (owner is SensorChannelManager && ((SensorChannelManager)owner).PortNumber > 0)
                    {
                        owner = ((SensorChannelManager)owner).Owner;
                    }

                    var channel = owner as SensorChannelManager;
                    if (channel != null)
                    {
                        channel.SecondaryInterval = value.LoggingInterval;
                    }
                    var port = owner as SensorPortManager;
                    if (port != null)
                    {
                        port.SecondaryInterval = value.LoggingInterval;
                    }
                    OnPropertyChanged("SecondaryInterval");
                }
            }
            #endregion

            #region Utilities
            /// <summary>
            /// Called before Source raises its notifications, so CanEditUnit, BaseUnit and UserUnit
            /// read the new list. Ports and a null source leave the list empty.
            /// </summary>
            private void UpdateUnitList()
            {
                UnitList.Clear();

                var ch = _source as SensorChannelManager;
                if (ch != null)
                {
                    foreach (TNBLUnits.eNBLUnitID unit in ch.UnitList)
                        UnitList.Add(new MeasurementUnitComparable(unit));
                }
            }
            #endregion

            #region Property Changed
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The handler is copied to a local first, so an unsubscribe between the null check and
            /// the call cannot cause a null dereference.
            /// </summary>
            [NotifyPropertyChangedInvocator]
            protected virtual void OnPropertyChanged(string propertyName)
            {
                var handler = PropertyChanged;
                if (handler != null)
                    handler(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion
        }

        #endregion
    }
}
