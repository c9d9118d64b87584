using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
{
    /// <summary>
    /// AV9000 ProgramSettingsDialogView model. The dialog model stores program setting data and also
    /// performs validation and binding of the dialog.
    /// </summary>
    public class AV9000ProgramSettingsDialogViewModel : ProgramSettingsDialogViewModelBase
    {
        #region Fields

        private System.Windows.Input.ICommand _restoreDefaultsCommand;
        private System.Windows.Input.ICommand _selectUnitsCommand;
        private System.Windows.Input.ICommand _calculateLevelCalibrationCommand;
        private System.Windows.Input.ICommand _calculateSiteMultiplierCommand;
        #endregion

        #region Constructor, destructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="programmingData">IProgrammingData</param>
        /// <param name="portNumber">The current port number</param>
        public AV9000ProgramSettingsDialogViewModel(IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            // Get the dialog service from the container
            FS950DialogService = ServiceLocator.Current.GetInstance<IFS950DialogService>();

            // Available median filter sizes
            MedianFilterList = new List<MedianFilterComparable>
                                   {
                                       new MedianFilterComparable(MedianFilterSizeType.Disabled), 
                                       new MedianFilterComparable(MedianFilterSizeType.ThreeSamples), 
                                       new MedianFilterComparable(MedianFilterSizeType.FiveSamples), 
                                       new MedianFilterComparable(MedianFilterSizeType.SevenSamples),
                                       new MedianFilterComparable(MedianFilterSizeType.NineSamples),
                                       new MedianFilterComparable(MedianFilterSizeType.ElevenSamples)
                                   };

            // Available target sets
            TargetSetList = new List<AV9000TargetSetComparable>
                                {
                                    new AV9000TargetSetComparable(Av9000TargetSetsType.NoTargets), 
                                    new AV9000TargetSetComparable(Av9000TargetSetsType.FiveTargets), 
                                    new AV9000TargetSetComparable(Av9000TargetSetsType.TenTargets), 
                                    new AV9000TargetSetComparable(Av9000TargetSetsType.FifteenTargets)
                                };

            // Available diagnostic modes
            DiagnosticModeList = new List<AV9000DiagnosticModeComparable>
                                     {
                                         new AV9000DiagnosticModeComparable(Av9000DiagnosticsModeType.EchoShot), 
                                         new AV9000DiagnosticModeComparable(Av9000DiagnosticsModeType.SurfaceTest), 
                                         new AV9000DiagnosticModeComparable(Av9000DiagnosticsModeType.Hirschmean), 
                                         new AV9000DiagnosticModeComparable(Av9000DiagnosticsModeType.StaffPlateTest), 
                                         new AV9000DiagnosticModeComparable(Av9000DiagnosticsModeType.Temperature), 
                                         new AV9000DiagnosticModeComparable(Av9000DiagnosticsModeType.CtsValues)
                                     };

            // Available scale selections
            ScaleSelectList = new List<AV9000ScaleSelectComparable>
                                  {
                                      new AV9000ScaleSelectComparable(Av9000ScaleSelectType.Fvs), 
                                      new AV9000ScaleSelectComparable(Av9000ScaleSelectType.StdAuto), 
                                      new AV9000ScaleSelectComparable(Av9000ScaleSelectType.Manual),
                                      new AV9000ScaleSelectComparable(Av9000ScaleSelectType.Cumulative)
                                  };

            // Available quality parameters
            QualityParamList = new List<AV9000QualityParamComparable>
                                   {
                                       new AV9000QualityParamComparable(Av9000QualityParameterType.VelocityRaw), 
                                       new AV9000QualityParamComparable(Av9000QualityParameterType.VelocityCooked), 
                                       new AV9000QualityParamComparable(Av9000QualityParameterType.ProbeEcho), 
                                       new AV9000QualityParamComparable(Av9000QualityParameterType.Temperature)
                                   };

            // Only connect if is required
            if(!ProgrammingData.ConnectionRequired)
                return;

            // Store the instrument connection
            InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // Subscribe to the ConnectState change
            PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);
        }

        /// <summary>
        /// Gets and sets the Instrument Connection reference
        /// </summary>
        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        /// <summary>
        /// Gets or sets the FS950 dialog service
        /// </summary>
        private IFS950DialogService FS950DialogService { get; set; }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the UI enable state
        /// </summary>
        public bool UiEnabled
        {
            //
            // This is only true if we are connected to an instrument.
            // It is set up this way to facilitate the major problem
            // when we downloaded from this dialog and got an exception
            // because we were connected, but the connection was lost
            // before the download could complete. We would have had
            // state syncrynization problems, which would have made
            // all of this really messy. This prevents this from being
            // able to happen.
            //
            get
            {
                // Order matters: when ConnectionRequired is false the constructor returns before
                // InstrumentConnectionManager is assigned, so the first operand must short-circuit
                // before the manager is read. Any state other than Disconnected counts as enabled.
                return !ProgrammingData.ConnectionRequired ||
                       InstrumentConnectionManager.ConnectState != ConnectState.Disconnected;
            }
        }

        /// <summary>
        /// Gets the correct label for the levelDescription on which the
        /// Velocity Headroom or Gain is entered.
        /// </summary>
        public string VelocityHeadroom_or_GainLabel
        {
            get
            {
                if (!PortInfo.AV9000Settings.ManualGain)
                    return Resources.FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogViewModel_VelocityHeadroom;
                else
                    return Resources.FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogViewModel_Gain;
            }
        }

        /// <summary>
        /// Gets whether the velocity average filter and velocity median filter list is enabled
        /// </summary>
        public bool VelocityFilterSizeEnabled
        {
            get { return PortInfo.AV9000Settings.VelocityAverageFilter || PortInfo.AV9000Settings.VelocityMedianFilter; }
        }

        /// <summary>
        /// Gets whether the level average filter and level median filter list is enabled
        /// </summary>
        public bool LevelFilterSizeEnabled
        {
            get { return PortInfo.AV9000Settings.LevelAverageFilter || PortInfo.AV9000Settings.LevelMedianFilter; }
        }

        /// <summary>
        /// Gets and sets the velocity filter set checkbox enabled state
        /// </summary>
        public bool VelocityAverageFilterEnabled
        {
            get { return PortInfo.AV9000Settings.VelocityAverageFilter; }

            set
            {
                // The equality guard keeps unchanged values from raising notifications. It also
                // ends the chain started by SelectedVelocityMedianFilterSize, which assigns false
                // here.
                if (PortInfo.AV9000Settings.VelocityAverageFilter == value) return;
                PortInfo.AV9000Settings.VelocityAverageFilter = value;

                // Check to see if average or median settings are still set
                // if not then set the select average filter size to 0
                if (!PortInfo.AV9000Settings.VelocityAverageFilter && !PortInfo.AV9000Settings.VelocityMedianFilter)
                {
                    // This keeps the rule that the velocity size is Disabled exactly when both
                    // velocity filters are off. For example, turning average on while the size is
                    // Disabled gives ThreeSamples, and turning the last filter off gives Disabled.
                    PortInfo.AV9000Settings.MedianFilterSizeVelocity = MedianFilterSizeType.Disabled;
                }
                    // If the velocity filter combo box selected index is 0 set it to the first non-zero item
                else if (PortInfo.AV9000Settings.MedianFilterSizeVelocity == MedianFilterSizeType.Disabled)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeVelocity = MedianFilterSizeType.ThreeSamples;
                }
                // All three are raised because the checkbox, the combo's enabled state and the
                // combo's selection can all change from one toggle.
                OnPropertyChanged("VelocityAverageFilterEnabled");
                OnPropertyChanged("VelocityFilterSizeEnabled");
                OnPropertyChanged("SelectedVelocityMedianFilterSize");
            }
        }

        /// <summary>
        /// Gets or set the level filter checkbox enabled state
        /// </summary>
        public bool LevelAverageFilterEnabled
        {
            get { return PortInfo.AV9000Settings.LevelAverageFilter; }

            set
            {
                // As with velocity, the guard drops unchanged values and stops the re-entry that
                // comes from SelectedLevelMedianFilterSize.
                if (PortInfo.AV9000Settings.LevelAverageFilter == value) return;
                PortInfo.AV9000Settings.LevelAverageFilter = value;

                // Check to see if average or median settings are still set
                // if not then set the select average filter size to 0
                if (!PortInfo.AV9000Settings.LevelAverageFilter && !PortInfo.AV9000Settings.LevelMedianFilter)
                {
                    // This is the same rule for level: the size is Disabled only when both level
                    // filters are off, and ThreeSamples is the first size used once a filter is on
                    // again.
                    PortInfo.AV9000Settings.MedianFilterSizeLevel = MedianFilterSizeType.Disabled;
                }
                    // If the level filter combo box selected index is 0 set it to the first non-zero item
                else if (PortInfo.AV9000Settings.MedianFilterSizeLevel == MedianFilterSizeType.Disabled)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeLevel = MedianFilterSizeType.ThreeSamples;
                }
                OnPropertyChanged("LevelAverageFilterEnabled");
                OnPropertyChanged("LevelFilterSizeEnabled");
                OnPropertyChanged("SelectedLevelMedianFilterSize");
            }
        }

        /// <summary>
        /// Gets or sets the velocity median filter checkbox enabled state
        /// </summary>
        public bool VelocityMedianFilterEnabled
        {
            get { return PortInfo.AV9000Settings.VelocityMedianFilter; }

            set
            {
                if (PortInfo.AV9000Settings.VelocityMedianFilter == value) return;
                PortInfo.AV9000Settings.VelocityMedianFilter = value;

                // Check to see if average or median settings are still set
                // if not then set the select median filter size to 0
                if (!PortInfo.AV9000Settings.VelocityAverageFilter && !PortInfo.AV9000Settings.VelocityMedianFilter)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeVelocity = MedianFilterSizeType.Disabled;
                }
                    // If the velocity filter combo box selected index is 0 set it to the first non-zero item
                else if (PortInfo.AV9000Settings.MedianFilterSizeVelocity == MedianFilterSizeType.Disabled)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeVelocity = MedianFilterSizeType.ThreeSamples;
                }
                OnPropertyChanged("VelocityMedianFilterEnabled");
                OnPropertyChanged("VelocityFilterSizeEnabled");
                OnPropertyChanged("SelectedVelocityMedianFilterSize");
            }
        }

        /// <summary>
        /// Gets or set the level filter checkbox enabled state
        /// </summary>
        public bool LevelMedianFilterEnabled
        {
            get { return PortInfo.AV9000Settings.LevelMedianFilter; }

            set
            {
                if (PortInfo.AV9000Settings.LevelMedianFilter == value) return;
                PortInfo.AV9000Settings.LevelMedianFilter = value;

                // Check to see if average or median settings are still set
                // if not then set the select level median filter size to 0
                if (!PortInfo.AV9000Settings.LevelAverageFilter && !PortInfo.AV9000Settings.LevelMedianFilter)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeLevel = MedianFilterSizeType.Disabled;
                }
                    // If the level filter combo box selected index is 0 set it to the first non-zero item
                else if (PortInfo.AV9000Settings.MedianFilterSizeLevel == MedianFilterSizeType.Disabled)
                {
                    PortInfo.AV9000Settings.MedianFilterSizeLevel = MedianFilterSizeType.ThreeSamples;
                }
                OnPropertyChanged("LevelMedianFilterEnabled");
                OnPropertyChanged("LevelFilterSizeEnabled");
                OnPropertyChanged("SelectedLevelMedianFilterSize");
            }
        }

        /// <summary>
        /// Gets the list of Median Filters Sizes
        /// </summary>
        public List<MedianFilterComparable> MedianFilterList { get; private set; }

        /// <summary>
        /// Gets or sets the selected selected level mediain filter
        /// </summary>
        public MedianFilterComparable SelectedLevelMedianFilterSize
        {
            // FirstOrDefault gives null when the stored size is not one of the six list entries,
            // so the combo then shows no selection.
            get { return MedianFilterList.Where(x => x.FilterSize == PortInfo.AV9000Settings.MedianFilterSizeLevel).FirstOrDefault(); }

            set
            {
                // value is dereferenced without a check, so the binding must supply an item from
                // MedianFilterList.
                PortInfo.AV9000Settings.MedianFilterSizeLevel = value.FilterSize;
                OnPropertyChanged("SelectedLevelMedianFilterSize");

                // Picking Disabled clears both checkboxes, and the order of the two calls matters.
                // Clearing average while median is still on makes that setter bump the size to
                // ThreeSamples. Clearing median afterwards finds both off and writes Disabled
                // again. Clearing only one would leave the size at ThreeSamples.
                if (PortInfo.AV9000Settings.MedianFilterSizeLevel != MedianFilterSizeType.Disabled)
                    return;

                LevelAverageFilterEnabled = false;
                LevelMedianFilterEnabled = false;
            }
        }

        /// <summary>
        /// Gets or sets the selected selected velocity mediain filter
        /// </summary>
        public MedianFilterComparable SelectedVelocityMedianFilterSize
        {
            get
            {
                return
                    MedianFilterList.Where(x => x.FilterSize == PortInfo.AV9000Settings.MedianFilterSizeVelocity)
                        .FirstOrDefault();
            }
            set
            {
                PortInfo.AV9000Settings.MedianFilterSizeVelocity = value.FilterSize;
                OnPropertyChanged("SelectedVelocityMedianFilterSize");

                // Any size other than Disabled leaves the checkboxes as they are. Disabled clears
                // both, in the order required above.
                if (PortInfo.AV9000Settings.MedianFilterSizeVelocity != MedianFilterSizeType.Disabled)
                    return;

                VelocityAverageFilterEnabled = false;
                VelocityMedianFilterEnabled = false;
            }
        }

        /// <summary>
        /// Gets the list of Target Sets
        /// </summary>
        public List<AV9000TargetSetComparable> TargetSetList { get; private set; }

        /// <summary>
        /// Gets or sets the current sensor port Target Sets.
        /// </summary>
        public AV9000TargetSetComparable SelectedTargetSet
        {
            // This uses the same lookup as the filter sizes. A stored value missing from
            // TargetSetList yields null.
            get { return TargetSetList.Where(x => x.TargetSet == PortInfo.AV9000Settings.TargetSets).FirstOrDefault(); }

            set
            {
                PortInfo.AV9000Settings.TargetSets = value.TargetSet;
                OnPropertyChanged("SelectedTargetSet");
            }
        }

        /// <summary>
        /// Gets the list of Diagnostic Modes
        /// </summary>
        public List<AV9000DiagnosticModeComparable> DiagnosticModeList { get; private set; }

        /// <summary>
        /// Gets or sets the current sensor port Diagnostic Mode.
        /// </summary>
        public AV9000DiagnosticModeComparable SelectedDiagnosticMode
        {
            get { return DiagnosticModeList.Where(x => x.DiagnosticMode == PortInfo.AV9000Settings.DiagnosticMode).FirstOrDefault(); }

            set
            {
                PortInfo.AV9000Settings.DiagnosticMode = value.DiagnosticMode;
                OnPropertyChanged("SelectedDiagnosticMode");
            }
        }

        /// <summary>
        /// Gets the list of Scale Selects
        /// </summary>
        public List<AV9000ScaleSelectComparable> ScaleSelectList { get; private set; }

        /// <summary>
        /// Gets or sets the current sensor port Scale Select.
        /// </summary>
        public AV9000ScaleSelectComparable SelectedScaleSelect
        {
            get { return ScaleSelectList.Where(x => x.ScaleSelect == PortInfo.AV9000Settings.ScaleSelect).FirstOrDefault(); }

            set
            {
                PortInfo.AV9000Settings.ScaleSelect = value.ScaleSelect;
                OnPropertyChanged("SelectedScaleSelect");
            }
        }

        /// <summary>
        /// Gets the list of Quality Parameters
        /// </summary>
        public List<AV9000QualityParamComparable> QualityParamList { get; private set; }

        /// <summary>
        /// Gets or sets the current sensor port Quality Param.
        /// </summary>
        public AV9000QualityParamComparable SelectedQualityParam
        {
            get { return QualityParamList.Where(x => x.QualityParam == PortInfo.AV9000Settings.QualityParameters).FirstOrDefault(); }

            set
            {
                PortInfo.AV9000Settings.QualityParameters = value.QualityParam;
                OnPropertyChanged("SelectedQualityParam");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The listener is removed under the same ConnectionRequired test that added it in the
            // constructor. The flag must therefore not change while the dialog is open, or the
            // manager is read unassigned or the listener is left registered.
            if (!Disposed)
            {
                if (disposing && ProgrammingData.ConnectionRequired)
                {
                    // Unsubscribe to the ConnectState change
                    PropertyChangedEventManager.RemoveListener(InstrumentConnectionManager, this, string.Empty);
                }
            }

            // Call the base class
            base.Dispose(disposing);
        }

        /// <summary>
        /// Receive weak event routine for sensor port properties that change while
        /// this dialog is open.
        /// </summary>
        /// <param name="managerType">The Type of WeakEventManager calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property-change events are handled here; any other event type returns false.
            var propertyChangedEventArgs = e as System.ComponentModel.PropertyChangedEventArgs;
            if (propertyChangedEventArgs == null)
                return false;

            // From the connection manager, only ConnectState matters, and it only affects whether
            // editing is allowed.
            if (sender is IInstrumentConnectionManager)
            {
                switch (propertyChangedEventArgs.PropertyName)
                {
                    case "ConnectState":
                        OnPropertyChanged("UiEnabled");
                        break;
                    default:
                        break;
                }
            }

            else if (sender is SensorPortManager)
            {
                // Sensor port manager events are left entirely to the base class.
                return base.ReceiveWeakEvent(managerType, sender, e);
            }

            else
            {
                // Any other sender is treated as the sensor port settings source.
                switch (propertyChangedEventArgs.PropertyName)
                {
                    // A null or empty property name means every property changed, so all bindings
                    // are refreshed.
                    case null:
                    case "":
                        OnPropertyChanged(null);
                        break;
                    // The filter flags can change on the settings object without going through the
                    // setters above, so the size rule is re-applied here.
                    case "VelocityAverageFilter":
                    case "VelocityMedianFilter":
                        OnVelocityFilterUpdated();
                        break;
                    case "LevelAverageFilter":
                    case "LevelMedianFilter":
                        OnLevelFilterUpdated();
                        break;
                    case "ManualGain":
                        OnPropertyChanged("VelocityHeadroom_or_GainLabel");
                        break;
                    case "LevelUnit":
                    case "VelocityUnit":
                    case "FlowUnit":
                        // Unit changes are handled by the base class, which supplies the user unit
                        // properties.
                        return base.ReceiveWeakEvent(managerType, sender, e);
                    default:
                        break;
                }
            }
            // Names that are not listed are ignored but still reported as handled.
            return true;
        }

        /// <summary>
        /// Velocity Average and Median Filter updated
        /// </summary>
        private void OnVelocityFilterUpdated()
        {
            // Check to see if average or median settings are still set
            // if not then set the select average filter size to 0
            if (!PortInfo.AV9000Settings.VelocityAverageFilter && !PortInfo.AV9000Settings.VelocityMedianFilter)
            {
                // This only writes the size and never the flags. It therefore cannot raise another
                // filter-flag change and loop back into this handler.
                PortInfo.AV9000Settings.MedianFilterSizeVelocity = MedianFilterSizeType.Disabled;
                OnPropertyChanged("SelectedVelocityMedianFilterSize");
            }
                // If the velocity filter combo box selected index is 0 set it to the first non-zero item
            else if (PortInfo.AV9000Settings.MedianFilterSizeVelocity == MedianFilterSizeType.Disabled)
            {
                PortInfo.AV9000Settings.MedianFilterSizeVelocity = MedianFilterSizeType.ThreeSamples;
                OnPropertyChanged("SelectedVelocityMedianFilterSize");
            }

            // These last checks are necessary to display the velocity filter list as enabled
            // or disabled based on the current settings
            OnPropertyChanged("VelocityFilterSizeEnabled");
        }

        /// <summary>
        /// Level Average and Median Filter updated
        /// </summary>
        private void OnLevelFilterUpdated()
        {
            // Check to see if average or median settings are still set
            // if not then set the select average filter size to 0
            if (!PortInfo.AV9000Settings.LevelAverageFilter && !PortInfo.AV9000Settings.LevelMedianFilter)
            {
                PortInfo.AV9000Settings.MedianFilterSizeLevel = MedianFilterSizeType.Disabled;
                OnPropertyChanged("SelectedLevelMedianFilterSize");
            }
                // If the level filter combo box selected index is 0 set it to the first non-zero item
            else if (PortInfo.AV9000Settings.MedianFilterSizeLevel == MedianFilterSizeType.Disabled)
            {
                PortInfo.AV9000Settings.MedianFilterSizeLevel = MedianFilterSizeType.ThreeSamples;
                OnPropertyChanged("SelectedLevelMedianFilterSize");
            }

            // These last checks are necessary to display the level filter list as enabled
            // or disabled based on the current settings
            OnPropertyChanged("LevelFilterSizeEnabled");
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets the reset command.
        /// </summary>
        public System.Windows.Input.ICommand RestoreDefaultsCommand
        {
            get
            {
                // The command is created on first read and then reused, so every binding gets the
                // same instance.
                return _restoreDefaultsCommand ?? (_restoreDefaultsCommand = new DelegateCommand(OnRestoreDefaultsCommand));
            }
        }

        /// <summary>
        /// Hanadles the click of the RestoreDefaultsCommand
        /// </summary>
        private void OnRestoreDefaultsCommand()
        {
            string msg = String.Format("Defaults restored for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
            // AV9000FlowSettings is null-checked only after AV9000Settings.Clear, so the check
            // sees the state that Clear leaves behind.
            PortInfo.AV9000Settings.Clear();
            PortInfo.FlowSettings.Clear();
            if (PortInfo.AV9000Settings.AV9000FlowSettings != null)
            {
                PortInfo.AV9000Settings.AV9000FlowSettings.Clear();
            }
            // This runs after FlowSettings.Clear because the default PrimaryDeviceId can differ
            // from the previous one. FindIndex returns -1 when the id is not in PrimaryDeviceList.
            // Forgetting the current index makes the setter load the device's defaults and a new
            // device view also when the default device is already selected.
            _previousSelectedIndex = -1;
            PrimaryDeviceSelectedIndex = PrimaryDeviceList.FindIndex(item => item.Type == PortInfo.FlowSettings.PrimaryDeviceId);

            // Change all Flows to their preferred unit
            PortInfo.SetDisplayUnitsToPreferredUnits();
            // Passing null refreshes every binding at once, since defaults and units replace many
            // values together.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Gets the select units command.
        /// </summary>
        public System.Windows.Input.ICommand SelectUnitsCommand
        {
            get { return _selectUnitsCommand ?? (_selectUnitsCommand = new DelegateCommand(OnSelectUnitsCommand)); }
        }

        /// <summary>
        /// Hanadles the click of the SelectUnitsCommand
        /// </summary>
        private void OnSelectUnitsCommand()
        {
            // The dialog works in UnitType and writes its choices back through the ref arguments,
            // so the current user units are converted before the call.
            UnitType levelUnit = MeasurementUnitConverter.GetUnitType(LevelUserUnit);
            UnitType velocityUnit = MeasurementUnitConverter.GetUnitType(VelocityUserUnit);
            UnitType flowUnit = MeasurementUnitConverter.GetUnitType(FlowUserUnit);
            bool bResult = _fs950DialogService.ShowProgramUnitsDialog(Application.Current.MainWindow, ref levelUnit, ref velocityUnit, ref flowUnit);

            // A false result keeps all three units exactly as they were.
            if (!bResult)
                return;

            // The chosen units are converted back and assigned through the user unit properties,
            // not written to the settings directly.
            LevelUserUnit = MeasurementUnitConverter.GetUnitType(levelUnit);
            VelocityUserUnit = MeasurementUnitConverter.GetUnitType(velocityUnit);
            FlowUserUnit = MeasurementUnitConverter.GetUnitType(flowUnit);
        }

        /// <summary>
        /// Hanadles the click of the SetupWizardCommand
        /// </summary>
        protected override void OnSetupWizardCommand()
        {
            // Only a successful wizard reloads primary device data; a cancelled wizard leaves the
            // dialog's data as it was.
            var dialogResult = ServiceLocator.Current.GetInstance<IFS950DialogService>().ShowSetupWizardDialog(
                Application.Current.MainWindow, ProgrammingData, PortNumber, SensorType.AV9000);

            // If the Setup Wizard completes successfully, then reload the primary device data. 
            if (dialogResult)
                LoadPrimaryDeviceData();
        }

        /// <summary>
        /// Gets the select calcualte level calibration command.
        /// </summary>
        public System.Windows.Input.ICommand CalculateLevelCalibrationCommand
        {
            get
            {
                return _calculateLevelCalibrationCommand ?? (_calculateLevelCalibrationCommand = new DelegateCommand(OnCalculateLevelCalibration));
            }
        }

        /// <summary>
        /// Logs the request and then opens the level calibration calculator on the same PortInfo
        /// this dialog edits. Nothing is refreshed here after it closes.
        /// </summary>
        private void OnCalculateLevelCalibration()
        {
            string msg = string.Format("Calculate the level calibration for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
            FS950DialogService.ShowAV9000LevelCalCalcDialog(Application.Current.MainWindow, PortInfo);
        }

        /// <summary>
        /// Gets the select calcualte site multiplier command.
        /// </summary>
        public System.Windows.Input.ICommand CalculateSiteMultiplierCommand
        {
            get
            {
                return _calculateSiteMultiplierCommand ?? (_calculateSiteMultiplierCommand = new DelegateCommand(OnCalculateSiteMultiplier));
            }
        }

        /// <summary>
        /// Logs the request and then opens the site multiplier calculator on the same PortInfo. As
        /// with level calibration, no refresh follows.
        /// </summary>
        private void OnCalculateSiteMultiplier()
        {
            string msg = string.Format("Calculate the site muliplier for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
            FS950DialogService.ShowAV9000SiteMultCalcDialog(Application.Current.MainWindow, PortInfo);
        }

        #endregion
    }
}
