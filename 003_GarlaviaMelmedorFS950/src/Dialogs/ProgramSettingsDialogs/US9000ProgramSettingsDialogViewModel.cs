namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Melmedor.Infrastructure.PrimaryDevices;
    using Melmedor.Infrastructure.Services.InstrumentConnection;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Modbus.Garlavia.FS950.Enumerations;
    using Programming;
    using Comparables;
    using Melmedor.Infrastructure.ViewModels;
    using Converters;

    #endregion

    /// <summary>
    ///     A view model which configures program setting dialogs.
    /// </summary>
    public class US9000ProgramSettingsDialogViewModel : ProgramSettingsDialogViewModelBase
    {
        #region Fields

        /// <summary>
        ///     The restore defaults command.
        /// </summary>
        private ICommand _restoreDefaultsCommand;

        /// <summary>
        ///     The calculate level calibration command.
        /// </summary>
        private ICommand _calculateLevelCalibrationCommand;

        /// <summary>
        ///     The select units command.
        /// </summary>
        private ICommand _selectUnitsCommand;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="US9000ProgramSettingsDialogViewModel" /> class.
        /// </summary>
        /// <param name="programmingData">The current programming data.</param>
        /// <param name="portNumber">The port this dialog view model represents.</param>
        public US9000ProgramSettingsDialogViewModel(Programming.IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            // Resolved once here and used by the level calibration command, so that dialog does
            // not look up the service on each click.
            Fs950DialogService = ServiceLocator.Current.GetInstance<IFS950DialogService>();

            // The sensor type getter matches against this list, so a sensor value stored in the
            // port settings but absent here makes SelectedSensorType null.
            UsSensorTypeList = new List<US9000SensorTypeComparable>
                {
                    new US9000SensorTypeComparable(Us9000SensorType.OpenChannel), 
                    new US9000SensorTypeComparable(Us9000SensorType.PipeFlow)
                };

            MedianFilterList = new List<MedianFilterComparable>
                {
                    new MedianFilterComparable(MedianFilterSizeType.Off),
                    new MedianFilterComparable(MedianFilterSizeType.Filter3),
                    new MedianFilterComparable(MedianFilterSizeType.Filter5),
                    new MedianFilterComparable(MedianFilterSizeType.Filter7),
                    new MedianFilterComparable(MedianFilterSizeType.Filter9),
                    new MedianFilterComparable(MedianFilterSizeType.Filter11)
                };
           
            // Entries are listed out of numeric order; this order is the order shown in the
            // drop-down, and matching relies only on GainProfileType, not on position.
            Us9000GainProfileTypeList = new List<US9000GainProfileComparable>
                {
                     new US9000GainProfileComparable(Us9000GainProfileType.Profile2),
                     new US9000GainProfileComparable(Us9000GainProfileType.Profile0),
                     new US9000GainProfileComparable(Us9000GainProfileType.Profile1),
                     new US9000GainProfileComparable(Us9000GainProfileType.Profile5),
                     new US9000GainProfileComparable(Us9000GainProfileType.Profile3),
                     new US9000GainProfileComparable(Us9000GainProfileType.Profile4)
                };

            // The dialog's own port is left out so a port cannot be chosen as its own velocity
            // source.
            LoadVelocityInputPortList(portNumber);

            // Connection tracking only applies when programming needs a live instrument; otherwise
            // InstrumentConnectionManager stays null and UiEnabled never reads it.
            if (ProgrammingData.ConnectionRequired)
            {
                InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
                // Weak listeners with an empty property name receive every property change and do
                // not keep this view model alive through the manager or the programming data.
                PropertyChangedEventManager.AddListener(
                    InstrumentConnectionManager, this, string.Empty);
                // Changes raised by the programming data arrive in ReceiveWeakEvent and fall
                // through to the final else branch there.
                PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Fs950DialogService
        /// </summary>
        private IFS950DialogService Fs950DialogService { get; set; }

        /// <summary>
        ///     Gets or sets the instrument connection manager.
        /// </summary>
        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        /// <summary>
        ///     Gets a value indicating whether the UI is enabled.
        /// </summary>
        /// <value><c>true</c> if [UI enabled]; otherwise, <c>false</c>.</value>
        public bool UiEnabled
        {
            get
            {
                if (!ProgrammingData.ConnectionRequired)
                {
                    return true;
                }

                // Any state other than Disconnected counts as enabled, so transitional states keep
                // the controls usable.
                return InstrumentConnectionManager.ConnectState != ConnectState.Disconnected;
            }
        }

        /// <summary>
        ///     Gets a list of US 9000 sensor types supplied by the Domain Model.
        /// </summary>
        public List<US9000SensorTypeComparable> UsSensorTypeList { get; private set; }

        /// <summary>
        ///     Gets or sets the selected US 9000 Sensor Type.
        /// </summary>
        public US9000SensorTypeComparable SelectedSensorType
        {
            get
            {
                return
                    UsSensorTypeList.Where(x => x.SensorType == PortInfo.US9000Settings.Sensor).FirstOrDefault();
            }

            set
            {
                // A null value throws here; bindings must only pass entries taken from
                // UsSensorTypeList.
                PortInfo.US9000Settings.Sensor = value.SensorType;

                OnPropertyChanged("SelectedSensorType");
            }
        }

        /// <summary>
        ///     Gets a list of US 9000 Median filter levels supplied by the Domain Model.
        /// </summary>
        public List<MedianFilterComparable> MedianFilterList { get; private set; }

        /// <summary>
        ///     Gets or sets the selected US 9000 Median Filter Level.
        /// </summary>
        public MedianFilterComparable SelectedLevelMedianFilter
        {
            get
            {
                return MedianFilterList.Where(x => x.FilterSize == PortInfo.US9000Settings.MedianFilterLevel).FirstOrDefault();
            }

            set
            {
                // A null value throws here; only entries from MedianFilterList may be assigned.
                PortInfo.US9000Settings.MedianFilterLevel = value.FilterSize;
                OnPropertyChanged("SelectedLevelMedianFilter");
            }
        }


        /// <summary>
        /// Gets a list of US 9000 Gain Profiles supplied by the Domain Model.
        /// </summary>
        public List<US9000GainProfileComparable> Us9000GainProfileTypeList { get; private set; }

        /// <summary>
        /// Gets or sets the selected Gain Profile
        /// </summary>
        public US9000GainProfileComparable SelectedGainProfile
        {
            get
            {
                return
                    Us9000GainProfileTypeList.Where(x => x.GainProfileType == PortInfo.US9000Settings.GainProfile).
                        FirstOrDefault();
            }

            set
            {
                // A null value throws here; only entries from Us9000GainProfileTypeList may be
                // assigned.
                PortInfo.US9000Settings.GainProfile = value.GainProfileType;
                OnPropertyChanged("SelectedGainProfile");
            }
        }

        /// <summary>
        /// Gets a list of velocity input ports which do not include the port this dialog represents
        /// </summary>
        public ObservableCollection<VelocitySourceComparable> VelocityInputPortList { get; private set; }

        /// <summary>
        /// Gets or sets the selected entry for the velocity ports detailing which port should be read for attaining velocity
        /// </summary>
        public VelocitySourceComparable SelectedVelocityInputPort
        {
            get
            {
                // Returns null when the stored source id is not in the current list, for example
                // the dialog's own port or an id dropped after the list was rebuilt.
                return VelocityInputPortList.Where(x => x.VelocityInputPort == PortInfo.FlowSettings.VelocityInputSourceId).
                    FirstOrDefault();
            }

            set
            {
                // A null value throws here; only entries from VelocityInputPortList may be
                // assigned.
                PortInfo.FlowSettings.VelocityInputSourceId = value.VelocityInputPort;
                OnPropertyChanged("SelectedVelocityInputPort");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Only the connection manager listener is removed here; the listener on
                    // ProgrammingData remains registered after disposal.
                    if (ProgrammingData.ConnectionRequired)
                    {
                        PropertyChangedEventManager.RemoveListener(
                            InstrumentConnectionManager, this, string.Empty);                        
                    }
                }
            }

            base.Dispose(disposing);
        }

        public override bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            var propertyArgs = e as PropertyChangedEventArgs;
            if (propertyArgs == null)
            {
                return false;
            }

            // Connection manager changes are consumed here and never passed to the base class.
            if (sender is IInstrumentConnectionManager)
            {
                switch (propertyArgs.PropertyName)
                {
                    case "ConnectState":
                        OnPropertyChanged("UiEnabled");
                        break;

                    default:
                        break;
                }


                return true;
            }

            if (sender is SensorPortManager)
            {
                switch (propertyArgs.PropertyName)
                {
                    case "InputRejectionFilterSize":
                    case "InputRejectionFilterLowerSize":
                    case "InputRejectionFilterUpperSize":
                        // cause all the bindings to refresh
                        OnPropertyChanged(null);
                        break;

                    default:
                        break;
                }

                // Sensor port changes are also forwarded so the base class can react to them.
                return base.ReceiveWeakEvent(managerType, sender, e);
            }
            else
            {
                switch (propertyArgs.PropertyName)
                {
                    case "Sensor":
                        OnPropertyChanged("SelectedSensorType");
                        break;

                    case "FlowUnit":
                    case "VelocityUnit":
                    case "LevelUnit":
                        // Unit changes are handled only by the base class, which returns its
                        // result directly.
                        return base.ReceiveWeakEvent(managerType, sender, e);

                    case "":
                    case null:

                        // cause all the bindings to refresh
                        OnPropertyChanged(null);
                        break;

                    case "AnalogInputsAvailable":
                        break;

                    case "AnalogsClear":
                        // re-create velocity source port collection
                        LoadVelocityInputPortList(PortNumber);

                        break;

                    default:
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the velocity input port list.
        /// </summary>
        /// <param name="portNumber">The port number to be ignored in the list.</param>
        private void LoadVelocityInputPortList(byte portNumber)
        {
            VelocityInputPortList = new ObservableCollection<VelocitySourceComparable>();

            VelocityInputPortList.Add(new VelocitySourceComparable(VelocityInputSourceType.A0Internal));

            // The loop relies on the A1 to A4 enum values being consecutive and equal to their
            // port numbers. Only these four ports are offered, plus the internal A0 source.
            for (var mapping = VelocityInputSourceType.A1__Ai1; mapping <= VelocityInputSourceType.A4__Ai4; mapping++)
            {
                if (portNumber != (byte)mapping)
                {
                    VelocityInputPortList.Add(new VelocitySourceComparable(mapping));
                }
            }
        }

        /// <summary>
        ///     Called when [setup wizard command].
        /// </summary>
        protected override void OnSetupWizardCommand()
        {
            // show the set up wizard
            bool setupSuccess = ServiceLocator.Current.GetInstance<IFS950DialogService>().ShowSetupWizardDialog(Application.Current.MainWindow, ProgrammingData, PortNumber, SensorType.US900X);
            if (setupSuccess)
            {
                // Reload only after a successful wizard run, so a cancelled wizard leaves the
                // shown primary device data unchanged.
                LoadPrimaryDeviceData();
            }         
        }

        /// <summary>
        ///     Gets the restore defaults command.
        /// </summary>
        public ICommand RestoreDefaultsCommand
        {
            get
            {
                return _restoreDefaultsCommand ?? (_restoreDefaultsCommand = new DelegateCommand(OnRestoreDefaultsCommand));
            }
        }

        /// <summary>
        ///     Called when [restore defaults command].
        /// </summary>
        private void OnRestoreDefaultsCommand()
        {
            var logMessage = string.Format("Defaults restored for the {0} on port {1}", 
                this.PortInfo.SensorType, this.PortNumber);
            _logger.Log(logMessage, Category.Info, Priority.Low);

            // Clear the sensor and flow settings first, because the primary device index below is
            // looked up from the cleared PrimaryDeviceId.
            PortInfo.US9000Settings.Clear();
            PortInfo.FlowSettings.Clear();
            // The nested flow settings may be absent, so they are cleared only when present.
            if (PortInfo.US9000Settings.US9000FlowSettings != null)
            {
                PortInfo.US9000Settings.US9000FlowSettings.Clear();
            }
            // FindIndex returns -1 when the default device id is not in PrimaryDeviceList, which
            // leaves nothing selected. Forgetting the current index makes the setter load the
            // device's defaults and a new device view also when the default device is already selected.
            _previousSelectedIndex = -1;
            PrimaryDeviceSelectedIndex = PrimaryDeviceList.FindIndex(item => (item.Type == PortInfo.FlowSettings.PrimaryDeviceId));

            // Units are reset after the clear, so the display units end up as the preferred units
            // rather than whatever the cleared values hold.
            PortInfo.SetDisplayUnitsToPreferredUnits();

            // cause all the bindings to refresh
            OnPropertyChanged(null);
        }

        /// <summary>
        ///     Gets the select units command.
        /// </summary>
        /// <value>The select units command.</value>
        public ICommand SelectUnitsCommand
        {
            get
            {
                return _selectUnitsCommand ?? (_selectUnitsCommand = new DelegateCommand(OnSelectUnitsCommand));
            }
        }

        /// <summary>
        ///     Called when [select units command].
        /// </summary>
        private void OnSelectUnitsCommand()
        {
            // Convert to unit types for the dialog and back afterwards; the values go through ref
            // and are written back only when the dialog returns true.
            var levelUnit = MeasurementUnitConverter.GetUnitType(LevelUserUnit);
            var velocityUnit = MeasurementUnitConverter.GetUnitType(VelocityUserUnit);
            var flowUnit = MeasurementUnitConverter.GetUnitType(FlowUserUnit);
            // This uses the _fs950DialogService field, not the Fs950DialogService property set in
            // the constructor.
            var dialogResult = _fs950DialogService.ShowProgramUnitsDialog(Application.Current.MainWindow, ref levelUnit, ref velocityUnit, ref flowUnit);

            if (dialogResult)
            {
                LevelUserUnit = MeasurementUnitConverter.GetUnitType(levelUnit);
                VelocityUserUnit = MeasurementUnitConverter.GetUnitType(velocityUnit);
                FlowUserUnit = MeasurementUnitConverter.GetUnitType(flowUnit);
            }
        }

        /// <summary>
        ///     Gets the calculate level calibration command.
        /// </summary>
        /// <value>The calculate level Calibration command.</value>
        public ICommand CalculateLevelCalibrationCommand
        {
            get
            {
                return _calculateLevelCalibrationCommand ?? (_calculateLevelCalibrationCommand = new DelegateCommand(OnCalculateLevelCalibration));
            }
        }

        /// <summary>
        ///     Opens the level calibration calculation dialog.
        /// </summary>
        private void OnCalculateLevelCalibration()
        {
            var logMessage = string.Format("Calculate the level calibration for the {0} on port {1}",
                this.PortInfo.SensorType, this.PortNumber);
            _logger.Log(logMessage, Category.Info, Priority.Low);

            // The dialog receives PortInfo itself, so anything it changes is written straight into
            // this port's settings.
            Fs950DialogService.ShowUS9000LevelCalCalcDialog(Application.Current.MainWindow, PortInfo);
        }

        #endregion
    }
}
