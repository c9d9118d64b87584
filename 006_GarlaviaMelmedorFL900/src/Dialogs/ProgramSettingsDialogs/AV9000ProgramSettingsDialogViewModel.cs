/*
 * Backs the AV9000 sensor's program settings dialog by reading and writing the port's
 * AV9000Settings through bindable properties, fixed option lists and commands. Each Selected...
 * property finds the list entry whose value matches the stored setting, and its setter writes that
 * value back and raises a change notification. The filter flags and median filter sizes are kept
 * consistent: when both filters of a channel are off the size is 0, and when either is on a size
 * of 0 becomes 3. The same rule runs from the property setters and, through ReceiveWeakEvent, from
 * changes that arrive as property-change events. When the programming data requires a connection,
 * the view model listens to the instrument connection manager to refresh UiEnabled, and it stops
 * listening on Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Dialogs.ProgramSettingsDialogs
{
    /// <summary>
    /// Adds AV9000-specific lists, filter rules, connection tracking and commands to the shared
    /// program settings behaviour of the base view model, which supplies PortInfo, PortNumber, the
    /// primary device list and the logger.
    /// </summary>
    public class AV9000ProgramSettingsDialogViewModel : ProgramSettingsDialogViewModelBase
    {
        #region Constructors

        /// <summary>
        /// The base constructor runs first, so ProgrammingData and the port data are available to
        /// the rest of this constructor.
        /// </summary>
        public AV9000ProgramSettingsDialogViewModel(IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            FL900DialogService = ServiceLocator.Current.GetInstance<IFL900DialogService>();

            // Median filter sizes offered in the dialog; 0 is the size the setters store when both
            // filters of a channel are off, and 3 is the size they fall back to when a filter is
            // switched on.
            MedianFilterList = new List<MedianFilterComparable>
            {
                new MedianFilterComparable(0), new MedianFilterComparable(3),
                new MedianFilterComparable(5), new MedianFilterComparable(7),
                new MedianFilterComparable(9), new MedianFilterComparable(11)
            };

            // The option lists hold fixed values, and each Selected... getter looks up the stored
            // setting among them, so a stored value outside a list shows no selection.
            TargetSetList = new List<AV9000TargetSetComparable>
            {
                new AV9000TargetSetComparable(0), new AV9000TargetSetComparable(1),
                new AV9000TargetSetComparable(2), new AV9000TargetSetComparable(3)
            };

            DiagnosticModeList = new List<AV9000DiagnosticModeComparable>
            {
                new AV9000DiagnosticModeComparable(0), new AV9000DiagnosticModeComparable(1),
                new AV9000DiagnosticModeComparable(2), new AV9000DiagnosticModeComparable(3),
                new AV9000DiagnosticModeComparable(4), new AV9000DiagnosticModeComparable(5)
            };

            ScaleSelectList = new List<AV9000ScaleSelectComparable>
            {
                new AV9000ScaleSelectComparable(0), new AV9000ScaleSelectComparable(1),
                new AV9000ScaleSelectComparable(2), new AV9000ScaleSelectComparable(3)
            };

            QualityParamList = new List<AV9000QualityParamComparable>
            {
                new AV9000QualityParamComparable(0), new AV9000QualityParamComparable(1),
                new AV9000QualityParamComparable(2), new AV9000QualityParamComparable(3)
            };

            // listen for updates from the Connect Manager
            if (ProgrammingData.ConnectionRequired)
            {
                // The manager is resolved only when a connection is required, so it stays null
                // otherwise; UiEnabled and Dispose both check ConnectionRequired before they touch
                // it.
                InstrumentConnectionManager = ServiceLocator.Current.GetInstance<Infrastructure.Services.InstrumentConnection.IInstrumentConnectionManager>();
                // An empty property name subscribes to every property change of the manager;
                // ReceiveWeakEvent then picks out ConnectState.
                PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set only in the constructor, and only when ProgrammingData.ConnectionRequired is true.
        /// </summary>
        private Infrastructure.Services.InstrumentConnection.IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        private IFL900DialogService FL900DialogService { get; set; }

        #region UiEnabled

        /// <summary>
        /// Lets the view lock editing while a connected instrument is in use; it is raised again
        /// from ReceiveWeakEvent whenever ConnectState changes.
        /// </summary>
        public bool UiEnabled
        {
            get
            {
                // The short-circuit is what keeps the null manager from being read: with no
                // connection required the result is true before ConnectState is evaluated, and
                // otherwise it is true only while the state is anything other than Connected.
                return !ProgrammingData.ConnectionRequired || InstrumentConnectionManager.ConnectState != ConnectState.Connected;
            }
        }

        #endregion

        #region VelocityHeadroom_or_GainLabel

        /// <summary>
        /// The same field is shown with a different caption depending on the gain mode;
        /// ReceiveWeakEvent raises this again when ManualGain changes.
        /// </summary>
        public string VelocityHeadroom_or_GainLabel
        {
            get
            {
                // ManualGain off picks the velocity headroom caption, and on picks the gain
                // caption.
                return !PortInfo.AV9000Settings.ManualGain ? Resources.FL900_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogViewModel_VelocityHeadroom : Resources.FL900_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogViewModel_Gain;
            }
        }

        #endregion

        #region VelocityFilterSizeEnabled

        public bool VelocityFilterSizeEnabled
        {
            // The velocity size selector is usable only while at least one velocity filter is on,
            // which matches the setters storing size 0 when both are off.
            get { return (PortInfo.AV9000Settings.VelocityAverageFilter || PortInfo.AV9000Settings.VelocityMedianFilter); }
        }

        #endregion

        #region LevelFilterSizeEnabled

        public bool LevelFilterSizeEnabled
        {
            get { return (PortInfo.AV9000Settings.LevelAverageFilter || PortInfo.AV9000Settings.LevelMedianFilter); }
        }

        #endregion

        #region VelocityAverageFilterEnabled

        /// <summary>
        /// Each of the four filter flag setters follows the same pattern: store the flag, bring the
        /// channel's size back in line, then refresh the flag, the size-enabled state and the
        /// selected size.
        /// </summary>
        public bool VelocityAverageFilterEnabled
        {
            get { return PortInfo.AV9000Settings.VelocityAverageFilter; }
            set
            {
                // Returning on an unchanged value skips the size adjustment and the notifications,
                // which also ends the nested setter calls made from
                // SelectedVelocityMedianFilterSize.
                if (PortInfo.AV9000Settings.VelocityAverageFilter == value)
                {
                    return;
                }

                PortInfo.AV9000Settings.VelocityAverageFilter = value;

                // Example: median is off and average is turned off, so the size becomes 0; if
                // average is turned on while the size is 0, the size becomes 3, and a nonzero size
                // is kept as it is.
                if (PortInfo.AV9000Settings.VelocityAverageFilter == false && PortInfo.AV9000Settings.VelocityMedianFilter == false)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeVelocity = 0;
                }
                else if (PortInfo.AV9000Settings.MedianFilterSizeVelocity == 0)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeVelocity = 3;
                }

                OnPropertyChanged("VelocityAverageFilterEnabled");
                OnPropertyChanged("VelocityFilterSizeEnabled");
                // The selected size is refreshed because the size value may have just changed to 0
                // or to 3.
                OnPropertyChanged("SelectedVelocityMedianFilterSize");
            }
        }

        #endregion

        #region LevelAverageFilterEnabled

        public bool LevelAverageFilterEnabled
        {
            get { return PortInfo.AV9000Settings.LevelAverageFilter; }
            set
            {
                if (PortInfo.AV9000Settings.LevelAverageFilter == value)
                {
                    return;
                }

                PortInfo.AV9000Settings.LevelAverageFilter = value;

                // Same rule as for velocity, applied to the level filters and
                // MedianFilterSizeLevel.
                if (PortInfo.AV9000Settings.LevelAverageFilter == false && PortInfo.AV9000Settings.LevelMedianFilter == false)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeLevel = 0;
                }
                else if (PortInfo.AV9000Settings.MedianFilterSizeLevel == 0)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeLevel = 3;
                }

                OnPropertyChanged("LevelAverageFilterEnabled");
                OnPropertyChanged("LevelFilterSizeEnabled");
                OnPropertyChanged("SelectedLevelMedianFilterSize");
            }
        }

        #endregion

        #region VelocityMedianFilterEnabled

        public bool VelocityMedianFilterEnabled
        {
            get { return PortInfo.AV9000Settings.VelocityMedianFilter; }
            set
            {
                if (PortInfo.AV9000Settings.VelocityMedianFilter == value)
                {
                    return;
                }

                PortInfo.AV9000Settings.VelocityMedianFilter = value;

                // Example: average is already off and median is switched off, so the size is
                // forced to 0; switching median on with a size of 0 sets it to 3.
                if (PortInfo.AV9000Settings.VelocityAverageFilter == false && PortInfo.AV9000Settings.VelocityMedianFilter == false)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeVelocity = 0;
                }
                else if (PortInfo.AV9000Settings.MedianFilterSizeVelocity == 0)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeVelocity = 3;
                }

                OnPropertyChanged("VelocityMedianFilterEnabled");
                OnPropertyChanged("VelocityFilterSizeEnabled");
                OnPropertyChanged("SelectedVelocityMedianFilterSize");
            }
        }

        #endregion

        #region LevelMedianFilterEnabled

        public bool LevelMedianFilterEnabled
        {
            get { return PortInfo.AV9000Settings.LevelMedianFilter; }
            set
            {
                if (PortInfo.AV9000Settings.LevelMedianFilter == value)
                {
                    return;
                }

                PortInfo.AV9000Settings.LevelMedianFilter = value;

                // Level counterpart of the median flag setter; the size goes to 0 when both level
                // filters are off and to 3 when one is on with size 0.
                if (PortInfo.AV9000Settings.LevelAverageFilter == false && PortInfo.AV9000Settings.LevelMedianFilter == false)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeLevel = 0;
                }
                else if (PortInfo.AV9000Settings.MedianFilterSizeLevel == 0)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeLevel = 3;
                }

                OnPropertyChanged("LevelMedianFilterEnabled");
                OnPropertyChanged("LevelFilterSizeEnabled");
                OnPropertyChanged("SelectedLevelMedianFilterSize");
            }
        }

        #endregion

        #region MedianFilterList

        /// <summary>
        /// Shared by both the level and the velocity size selectors, so both offer the same sizes.
        /// </summary>
        public List<MedianFilterComparable> MedianFilterList { get; private set; }

        #endregion

        #region SelectedLevelMedianFilterSize

        public MedianFilterComparable SelectedLevelMedianFilterSize
        {
            get
            {
                // Returns null when the stored size is not one of the listed sizes.
                return MedianFilterList.Where(x => x.FilterSize == PortInfo.AV9000Settings.MedianFilterSizeLevel).FirstOrDefault();
            }
            set
            {
                // The value must not be null, because its FilterSize is read without a check.
                PortInfo.AV9000Settings.MedianFilterSizeLevel = value.FilterSize;

                OnPropertyChanged("SelectedLevelMedianFilterSize");

                // Picking size 0 switches both level filters off through their setters. Example:
                // with both filters on, turning average off first leaves median on, so that setter
                // bumps the size back to 3; turning median off then leaves both off and sets the
                // size to 0 again, so the final state is size 0 with both filters off.
                if (PortInfo.AV9000Settings.MedianFilterSizeLevel == 0)
                {
                    LevelAverageFilterEnabled = false;
                    LevelMedianFilterEnabled = false;
                }
            }
        }

        #endregion

        #region SelectedVelocityMedianFilterSize

        public MedianFilterComparable SelectedVelocityMedianFilterSize
        {
            get
            {
                return MedianFilterList.Where(x => x.FilterSize == PortInfo.AV9000Settings.MedianFilterSizeVelocity).FirstOrDefault();
            }
            set
            {
                // Same as the level selector: the value must not be null, and choosing 0 turns
                // both velocity filters off through their setters.
                PortInfo.AV9000Settings.MedianFilterSizeVelocity = value.FilterSize;

                OnPropertyChanged("SelectedVelocityMedianFilterSize");

                if (PortInfo.AV9000Settings.MedianFilterSizeVelocity == 0)
                {
                    // The order matters only for intermediate values; after both setters have run,
                    // both flags are off and the size is 0.
                    VelocityAverageFilterEnabled = false;
                    VelocityMedianFilterEnabled = false;
                }
            }
        }

        #endregion

        #region TargetSetList

        public List<AV9000TargetSetComparable> TargetSetList { get; private set; }

        #endregion

        #region SelectedTargetSet

        public AV9000TargetSetComparable SelectedTargetSet
        {
            get
            {
                // The getter matches on TargetSets, and null means the stored value is not in
                // TargetSetList.
                return TargetSetList.Where(x => x.TargetSet == PortInfo.AV9000Settings.TargetSets).FirstOrDefault();
            }
            set
            {
                // Unlike the filter size selectors, this setter has no side effects on other
                // settings.
                PortInfo.AV9000Settings.TargetSets = value.TargetSet;
                OnPropertyChanged("SelectedTargetSet");
            }
        }

        #endregion

        #region DiagnosticModeList

        public List<AV9000DiagnosticModeComparable> DiagnosticModeList { get; private set; }

        #endregion

        #region SelectedDiagnosticMode

        public AV9000DiagnosticModeComparable SelectedDiagnosticMode
        {
            get
            {
                // Looked up by DiagnosticMode; the setter below writes the chosen entry's value
                // back and notifies only this property.
                return DiagnosticModeList.Where(x => x.DiagnosticMode == PortInfo.AV9000Settings.DiagnosticMode).FirstOrDefault();
            }
            set
            {
                PortInfo.AV9000Settings.DiagnosticMode = value.DiagnosticMode;
                OnPropertyChanged("SelectedDiagnosticMode");
            }
        }

        #endregion

        #region ScaleSelectList

        public List<AV9000ScaleSelectComparable> ScaleSelectList { get; private set; }

        #endregion

        #region SelectedScaleSelect

        public AV9000ScaleSelectComparable SelectedScaleSelect
        {
            get
            {
                // Looked up by ScaleSelect; null means no listed entry matches the stored value.
                return ScaleSelectList.Where(x => x.ScaleSelect == PortInfo.AV9000Settings.ScaleSelect).FirstOrDefault();
            }
            set
            {
                PortInfo.AV9000Settings.ScaleSelect = value.ScaleSelect;
                OnPropertyChanged("SelectedScaleSelect");
            }
        }

        #endregion

        #region QualityParamList

        public List<AV9000QualityParamComparable> QualityParamList { get; private set; }

        #endregion

        #region SelectedQualityParam

        public AV9000QualityParamComparable SelectedQualityParam
        {
            get
            {
                // Maps the selection onto the QualityParameters setting; the value passed to the
                // setter must not be null.
                return QualityParamList.Where(x => x.QualityParam == PortInfo.AV9000Settings.QualityParameters).FirstOrDefault();
            }
            set
            {
                PortInfo.AV9000Settings.QualityParameters = value.QualityParam;
                OnPropertyChanged("SelectedQualityParam");
            }
        }

        #endregion

        #endregion

        #region IDisposable

        /// <summary>
        /// Releases the unmanaged resources used by the object and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c>
        /// to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The listener is removed at most once, and only on an explicit dispose of a view
            // model that registered it; base.Dispose is called in every case.
            if (!Disposed)
            {
                if (disposing &&
                    ProgrammingData.ConnectionRequired)
                {
                    // remove listener for the Connect Manager
                    PropertyChangedEventManager.RemoveListener(InstrumentConnectionManager, this, string.Empty);
                }
            }

            // Mark the object as disposed, calling the base class implementation if required
            base.Dispose(disposing);
        }

        #endregion

        #region ReveiveWeakEvent

        /// <summary>
        /// Receives events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">The type of the <see cref="T:System.Windows.WeakEventManager"/> calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        /// <returns>
        /// true if the listener handled the event. It is considered an error by the <see cref="T:System.Windows.WeakEventManager"/> handling in WPF to register a listener for an event that the listener does not handle.
        /// Regardless, the method should return false if it receives an event that it does not recognize or handle.
        /// </returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property-change events are handled, and any other event args report false so
            // the event manager knows the event was not handled.
            var propertyChangedEventArgs = e as PropertyChangedEventArgs;
            if (propertyChangedEventArgs == null)
            {
                return false;
            }

            // For the connection manager, only a ConnectState change has an effect, but every one
            // of its property changes is reported as handled.
            if (sender is Infrastructure.Services.InstrumentConnection.IInstrumentConnectionManager)
            {
                switch (propertyChangedEventArgs.PropertyName)
                {
                    case "ConnectState":
                        OnPropertyChanged("UiEnabled");
                        break;
                }

                return true;
            }

            // Sensor port manager events are passed to the base class, which owns that handling.
            if (sender is SensorPortManager)
            {
                return base.ReceiveWeakEvent(managerType, sender, e);
            }

            // Events from any other sender are taken as changes to the AV9000 settings, so the
            // dependent view model properties are refreshed here.
            switch (propertyChangedEventArgs.PropertyName)
            {
                // A null or empty property name means the sender changed as a whole, so every
                // binding is refreshed.
                case null:
                case "":
                    OnPropertyChanged(null);
                    break;
                // Flag changes that bypass this view model's setters still need the size rule
                // applied, which the two update methods below do.
                case "VelocityAverageFilter":
                case "VelocityMedianFilter":
                    OnVelocityFilterUpdated();
                    break;
                case "LevelAverageFilter":
                case "LevelMedianFilter":
                    OnLevelFilterUpdated();
                    break;
                // Only the caption depends on ManualGain, so only that property is raised again.
                case "ManualGain":
                    OnPropertyChanged("VelocityHeadroom_or_GainLabel");
                    break;
            }

            return true;
        }

        #endregion

        #region OnVelocityFilterUpdated

        /// <summary>
        /// Applies the same size rule as the velocity flag setters to flag changes that arrived as
        /// events, and raises the selected size only when the size was actually changed.
        /// </summary>
        private void OnVelocityFilterUpdated()
        {
            if (PortInfo.AV9000Settings.VelocityAverageFilter == false && PortInfo.AV9000Settings.VelocityMedianFilter == false)
            {
                PortInfo.AV9000Settings.MedianFilterSizeVelocity = 0;
                OnPropertyChanged("SelectedVelocityMedianFilterSize");
            }
            else if (PortInfo.AV9000Settings.MedianFilterSizeVelocity == 0)
            {
                PortInfo.AV9000Settings.MedianFilterSizeVelocity = 3;
                OnPropertyChanged("SelectedVelocityMedianFilterSize");
            }

            // Raised in every case, because a flag change can toggle whether the size selector is
            // usable even when the size itself stays the same.
            OnPropertyChanged("VelocityFilterSizeEnabled");
        }

        #endregion

        #region OnLevelFilterUpdated

        /// <summary>
        /// Level counterpart of OnVelocityFilterUpdated, using MedianFilterSizeLevel and the level
        /// flags.
        /// </summary>
        private void OnLevelFilterUpdated()
        {
            if (PortInfo.AV9000Settings.LevelAverageFilter == false && PortInfo.AV9000Settings.LevelMedianFilter == false)
            {
                PortInfo.AV9000Settings.MedianFilterSizeLevel = 0;
                OnPropertyChanged("SelectedLevelMedianFilterSize");
            }
            else if (PortInfo.AV9000Settings.MedianFilterSizeLevel == 0)
            {
                PortInfo.AV9000Settings.MedianFilterSizeLevel = 3;
                OnPropertyChanged("SelectedLevelMedianFilterSize");
            }

            OnPropertyChanged("LevelFilterSizeEnabled");
        }

        #endregion

        #region Commands

        #region RestoreDefaultsCommand

        /// <summary>
        /// Gets the restore defaults command.
        /// </summary>
        /// <value>The restore defaults command.</value>
        public ICommand RestoreDefaultsCommand
        {
            // Created on first access and then cached, so the view always binds to the same
            // command instance.
            get { return _restoreDefaultsCommand ?? (_restoreDefaultsCommand = new DelegateCommand(OnRestoreDefaultsCommand)); }
        }

        private ICommand _restoreDefaultsCommand;

        /// <summary>
        /// Called when the restore defaults command is executed.
        /// </summary>
        private void OnRestoreDefaultsCommand()
        {
            // The sensor type and port number are logged before the settings are cleared.
            string message = string.Format("Defaults restored for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            // Both settings groups are cleared before the primary device lookup, so the lookup
            // below uses the cleared PrimaryDeviceId.
            PortInfo.AV9000Settings.Clear();
            PortInfo.FlowSettings.Clear();

            // set the primary selected index; forgetting the current one makes the setter load the
            // device's defaults and a new device view also when the default device is already selected
            _previousSelectedIndex = -1;
            // FindIndex returns -1 when no device in the list has that id.
            PrimaryDeviceSelectedIndex = PrimaryDeviceList.FindIndex(item => item.Type == PortInfo.FlowSettings.PrimaryDeviceId);
            // Display units are reset after the device is chosen, and the final whole-object
            // notification then refreshes every binding, including the AV9000 selections and
            // flags.
            PortInfo.SetDisplayUnitsToPreferredUnits();

            // notify the UI that everything has changed
            OnPropertyChanged((string)null);
        }
        #endregion

        #region SelectUnitsCommand

        /// <summary>
        /// Gets the select units command.
        /// </summary>
        /// <value>The event command.</value>
        public ICommand SelectUnitsCommand
        {
            get { return _selectUnitsCommand ?? (_selectUnitsCommand = new DelegateCommand(OnSelectUnitsCommand)); }
        }

        private ICommand _selectUnitsCommand;

        /// <summary>
        /// Called when the select units command is executed.
        /// </summary>
        private void OnSelectUnitsCommand()
        {
            // The current user units are turned into unit ids that the units dialog edits in place
            // by reference.
            var levelUnitId = Converters.MeasurementUnitConverter.GetUnitType(LevelUserUnit);
            var velocityUnitId = Converters.MeasurementUnitConverter.GetUnitType(VelocityUserUnit);
            var flowUnitId = Converters.MeasurementUnitConverter.GetUnitType(FlowUserUnit);

            // Only an accepted dialog writes the edited ids back through the unit properties, so
            // cancelling leaves all three units as they were.
            if (_fl900DialogService.ShowProgramUnitsDialog(Application.Current.MainWindow, ref levelUnitId, ref velocityUnitId, ref flowUnitId))
            {
                LevelUserUnit = Converters.MeasurementUnitConverter.GetUnitType(levelUnitId);
                VelocityUserUnit = Converters.MeasurementUnitConverter.GetUnitType(velocityUnitId);
                FlowUserUnit = Converters.MeasurementUnitConverter.GetUnitType(flowUnitId);
            }
        }
        #endregion

        #region OnSetupWizardCommand

        /// <summary>
        /// Called when the setup wizard command is executed.
        /// </summary>
        protected override void OnSetupWizardCommand()
        {
            // The dialog service is resolved again here and not taken from FL900DialogService; the
            // sensor type passed in tells the wizard to set up an AV9000.
            bool dialogOk = ServiceLocator.Current.GetInstance<IFL900DialogService>().ShowSetupWizardDialog(Application.Current.MainWindow, ProgrammingData, PortNumber, TNBLSensorTypes.eSensorTypeID.AV9000);

            // The primary device data is reloaded only when the wizard is accepted, because the
            // wizard can change the unit type that the lists are built from.
            if (dialogOk)
            {
                // update the lists with the new unit type
                LoadPrimaryDeviceData();
            }
        }
        #endregion

        #region CalculateLevelCalibrationCommand

        /// <summary>
        /// Gets the calculate level calibration command.
        /// </summary>
        /// <value>The event command.</value>
        public ICommand CalculateLevelCalibrationCommand
        {
            // Lazily created and cached like the other commands in this view model.
            get { return _calculateLevelCalibrationCommand ?? (_calculateLevelCalibrationCommand = new DelegateCommand(OnCalculateLevelCalibration)); }
        }

        private ICommand _calculateLevelCalibrationCommand;

        /// <summary>
        /// Called when the calculate level calibration command is executed.
        /// </summary>
        private void OnCalculateLevelCalibration()
        {
            var message = string.Format("Calculate the level calibration for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            // The dialog gets PortInfo itself, and its result is not checked here.
            this.FL900DialogService.ShowAV9000LevelCalCalcDialog(Application.Current.MainWindow, PortInfo);
        }
        #endregion

        #region CalculateSiteMultiplierCommand

        /// <summary>
        /// Gets the calculate site multiplier command.
        /// </summary>
        /// <value>The event command.</value>
        public ICommand CalculateSiteMultiplierCommand
        {
            // Cached after the first read, with OnCalculateSiteMultiplier as the action.
            get { return _calculateSiteMultiplierCommand ?? (_calculateSiteMultiplierCommand = new DelegateCommand(OnCalculateSiteMultiplier)); }
        }

        private ICommand _calculateSiteMultiplierCommand;

        /// <summary>
        /// Called when the calculate site multiplier command is executed.
        /// </summary>
        private void OnCalculateSiteMultiplier()
        {
            var message = string.Format("Calculate the site muliplier for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            // The action logs, then opens the site multiplier dialog on PortInfo, and nothing is
            // refreshed afterwards.
            FL900DialogService.ShowAV9000SiteMultCalcDialog(Application.Current.MainWindow, PortInfo);
        }
        #endregion

        #endregion
    }
}
