namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    using Garlavia.Melmedor.FS950.Comparables;
    using Garlavia.Melmedor.FS950.Converters;
    using Garlavia.Melmedor.FS950.Programming;
    using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;

    using Modbus.Garlavia.FS950.Enumerations;

    /// <summary>
    /// The flo dar program settings dialog view model.
    /// </summary>
    public class FloDarProgramSettingsDialogViewModel : ProgramSettingsDialogViewModelBase
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FloDarProgramSettingsDialogViewModel"/> class.
        /// </summary>
        /// <param name="programmingData">
        /// The programming Data.
        /// </param>
        /// <param name="portNumber">
        /// The port number.
        /// </param>
        public FloDarProgramSettingsDialogViewModel(IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            // Resolved once here, so every calculator command opens its dialog through this
            // property.
            this.FS950DialogService = ServiceLocator.Current.GetInstance<IFS950DialogService>();

            // Each Selected* getter finds the item in its list that matches the stored setting. A
            // stored value that is not in the list matches nothing, so FirstOrDefault returns the
            // default and nothing shows as selected.
            this.TransducerTypeList = new List<FloDarTransducerTypeComparable>
            {
                new FloDarTransducerTypeComparable(FloDarUltrasonicSensorType.ex100_100khz),
                new FloDarTransducerTypeComparable(FloDarUltrasonicSensorType.ex50_50khz),
            };

            this.VelocityMethodList = new List<FloDarVelocityMethodComparable>
            {
                new FloDarVelocityMethodComparable(FloDarVelocityMethodType.Independent),
                new FloDarVelocityMethodComparable(FloDarVelocityMethodType.Secondary),
            };

            // Both the velocity and the level filter selections use this list, so either one can
            // be set only to these six sizes.
            this.MedianFilterList = new List<MedianFilterComparable>
            {
                new MedianFilterComparable(MedianFilterSizeType.NoFilter),
                new MedianFilterComparable(MedianFilterSizeType.N3Surface),
                new MedianFilterComparable(MedianFilterSizeType.N5Surface),
                new MedianFilterComparable(MedianFilterSizeType.N7Surface),
                new MedianFilterComparable(MedianFilterSizeType.N9Surface),
                new MedianFilterComparable(MedianFilterSizeType.N11Surface),
            };

            // The backup velocity source list holds the auto-detect entry first, then every port
            // except the one this dialog edits. A sensor therefore cannot name its own port as its
            // source.
            this.SVSPortList = new List<SVSPortComparable>();
            this.SVSPortList.Add(
                new SVSPortComparable(FloDarSvsSourceType.AutodetedOrigin));

            // This loop relies on Port1 to Port4 being consecutive enum values. For example, if
            // they are 1 to 4 and portNumber is 2, the list becomes auto-detect, Port1, Port3,
            // Port4.
            for (var port = FloDarSvsSourceType.Port1; port <= FloDarSvsSourceType.Port4; port++)
            {
                // The byte port number is compared with the enum by numeric value. The own port is
                // skipped only when the two numberings match.
                if (port == (FloDarSvsSourceType)portNumber)
                {
                    continue;
                }
                this.SVSPortList.Add(new SVSPortComparable(port));
            }

            // Programming data that needs no connection gets no connection manager and no
            // subscription. UiEnabled and Dispose test the same flag, so neither of them ever
            // reaches the unset manager.
            if (this.ProgrammingData.ConnectionRequired == false)
            {
                return;
            }

            this.InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // A weak listener lets this view model be collected while the manager lives on. The
            // empty property name subscribes to every property change, and ReceiveWeakEvent picks
            // out the ones it uses.
            PropertyChangedEventManager.AddListener((INotifyPropertyChanged)this.InstrumentConnectionManager, this, string.Empty);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the instrument connection manager.
        /// </summary>
        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        /// <summary>
        /// Gets or sets the FS950 dialog service.
        /// </summary>
        private IFS950DialogService FS950DialogService { get; set; }

        /// <summary>
        /// Gets a value indicating whether the user interface is enabled.
        /// </summary>
        public bool UiEnabled
        {
            get
            {
                // Without a required connection the editor is always enabled. Otherwise every
                // state except Disconnected enables it, including any state between connected and
                // disconnected.
                if (this.ProgrammingData.ConnectionRequired == false)
                {
                    return true;
                }

                return (this.InstrumentConnectionManager.ConnectState != ConnectState.Disconnected) ? true : false;
            }
        }

        /// <summary>
        /// Gets or sets the transducer type list.
        /// </summary>
        public List<FloDarTransducerTypeComparable> TransducerTypeList { get; private set; }

        /// <summary>
        /// Gets or sets the selected transducer type.
        /// </summary>
        public FloDarTransducerTypeComparable SelectedTransducerType
        {
            // The getter reads the port settings directly, so a change made elsewhere appears only
            // after a notification for this property or a null-name notification.
            get
            {
                return
                    this.TransducerTypeList.Where(x => x.TransducerType == this.PortInfo.FloDarSettings.USonicSensorType)
                        .FirstOrDefault();
            }
            set
            {
                // Only the enum value is written to the port settings; the list item itself is not
                // kept.
                this.PortInfo.FloDarSettings.USonicSensorType = value.TransducerType;
                this.OnPropertyChanged("SelectedTransducerType");
            }
        }

        /// <summary>
        /// Gets or sets the velocity method list.
        /// </summary>
        public List<FloDarVelocityMethodComparable> VelocityMethodList { get; private set; }

        /// <summary>
        /// Gets or sets the selected velocity method.
        /// </summary>
        public FloDarVelocityMethodComparable SelectedVelocityMethod
        {
            get
            {
                return this.VelocityMethodList.Where(x => x.VelocityMethod == this.PortInfo.FloDarSettings.VelocityMethod).FirstOrDefault();
            }
            set
            {
                this.PortInfo.FloDarSettings.VelocityMethod = value.VelocityMethod;
                this.OnPropertyChanged("SelectedVelocityMethod");
            }
        }

        /// <summary>
        /// Gets or sets the median filter list.
        /// </summary>
        public List<MedianFilterComparable> MedianFilterList { get; private set; }

        /// <summary>
        /// Gets or sets the selected velocity median filter.
        /// </summary>
        public MedianFilterComparable SelectedVelocityMedianFilter
        {
            get
            {
                return
                    this.MedianFilterList.Where(
                        x => x.FilterSize == this.PortInfo.FloDarSettings.MedianFilterVelocitySize).FirstOrDefault();
            }
            set
            {
                this.PortInfo.FloDarSettings.MedianFilterVelocitySize = value.FilterSize;
                this.OnPropertyChanged("SelectedVelocityMedianFilter");
            }
        }

        /// <summary>
        /// Gets or sets the selected level median filter.
        /// </summary>
        public MedianFilterComparable SelectedLevelMedianFilter
        {
            get
            {
                return
                    this.MedianFilterList.Where(
                        x => x.FilterSize == this.PortInfo.FloDarSettings.MedianFilterLevelSize).FirstOrDefault();
            }
            set
            {
                this.PortInfo.FloDarSettings.MedianFilterLevelSize = value.FilterSize;
                this.OnPropertyChanged("SelectedLevelMedianFilter");
            }
        }

        /// <summary>
        /// Gets or sets the SVS port list.
        /// </summary>
        public List<SVSPortComparable> SVSPortList { get; private set; }

        /// <summary>
        /// Gets or sets the selected SVS port.
        /// </summary>
        public SVSPortComparable SelectedSVSPort
        {
            get
            {
                return
                    this.SVSPortList.Where(
                        x => x.SVSPort == this.PortInfo.FloDarSettings.SVSSource).FirstOrDefault();
            }
            set
            {
                this.PortInfo.FloDarSettings.SVSSource = value.SVSPort;
                this.OnPropertyChanged("SelectedSVSPort");
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the restore defaults command.
        /// </summary>
        public ICommand RestoreDefaultsCommand
        {
            get
            {
                return this._restoreDefaultsCommand ?? (this._restoreDefaultsCommand = new DelegateCommand(this.OnRestoreDefaultsCommand));
            }
        }

        /// <summary>
        /// Called when restore defaults command is executed.
        /// </summary>
        private void OnRestoreDefaultsCommand()
        {
            // Log the button click event.
            var message = string.Format("Defaults restored for the {0} on port {1}", this.PortInfo.SensorType, this.PortNumber);
            this._logger.Log(message, Category.Info, Priority.Medium);

            // Clearing has to come first, because the primary device index and the display units
            // below are recomputed from the cleared settings.
            this.PortInfo.FloDarSettings.Clear();
            this.PortInfo.FlowSettings.Clear();

            // The nested flow settings may be absent, so they are cleared only when present.
            if (this.PortInfo.FloDarSettings.FloDarFlowSettings != null)
            {
                this.PortInfo.FloDarSettings.FloDarFlowSettings.Clear();
            }

            // FindIndex gives -1 when the default primary device id is not in the list, which
            // leaves no primary device selected. Forgetting the current index makes the setter
            // load the device's defaults and a new device view also when it is already selected.
            this._previousSelectedIndex = -1;
            this.PrimaryDeviceSelectedIndex = this.PrimaryDeviceList.FindIndex(item => item.Type == this.PortInfo.FlowSettings.PrimaryDeviceId);
            this.PortInfo.SetDisplayUnitsToPreferredUnits();

            // A null property name tells bindings that every property changed, so all Selected*
            // getters re-read the restored settings.
            this.OnPropertyChanged(null);
        }

        /// <summary>
        /// Gets the select units command.
        /// </summary>
        public ICommand SelectUnitsCommand
        {
            get
            {
                return this._selectUnitsCommand ?? (this._selectUnitsCommand = new DelegateCommand(this.OnSelectUnitsCommand));
            }
        }

        /// <summary>
        /// Called when is select units command is executed.
        /// </summary>
        private void OnSelectUnitsCommand()
        {
            // The user units are converted to the dialog's unit type and converted back only after
            // the dialog returns true. A cancelled dialog leaves all three units as they were.
            var level = MeasurementUnitConverter.GetUnitType(this.LevelUserUnit);
            var velocity = MeasurementUnitConverter.GetUnitType(this.VelocityUserUnit);
            var flow = MeasurementUnitConverter.GetUnitType(this.FlowUserUnit);

            if (!this._fs950DialogService.ShowProgramUnitsDialog(Application.Current.MainWindow, ref level, ref velocity, ref flow))
            {
                return;
            }

            this.LevelUserUnit = MeasurementUnitConverter.GetUnitType(level);
            this.VelocityUserUnit = MeasurementUnitConverter.GetUnitType(velocity);
            this.FlowUserUnit = MeasurementUnitConverter.GetUnitType(flow);
        }

        /// <summary>
        /// Gets the calculate site multiplier command.
        /// </summary>
        public ICommand CalculateSiteMultiplierCommand
        {
            get
            {
                return this._calculateSiteMultiplierCommand ?? (this._calculateSiteMultiplierCommand = new DelegateCommand(this.OnCalculateSiteMultiplier));
            }
        }

        /// <summary>
        /// Called when calculate site multiplier command is executed.
        /// </summary>
        private void OnCalculateSiteMultiplier()
        {
            // Log the button click event.
            var message = string.Format("Calculate the site muliplier for the {0} on port {1}", this.PortInfo.SensorType, this.PortNumber);
            this._logger.Log(message, Category.Info, Priority.Medium);

            // The log entry is written before the dialog opens, so it is recorded even if the
            // dialog throws.
            FS950DialogService.ShowFloDarSiteMultCalcDialog(Application.Current.MainWindow, this.PortInfo);
        }

        /// <summary>
        /// Gets the calculate sensor height command.
        /// </summary>
        public ICommand CalculateSensorHeightCommand
        {
            get
            {
                return this._calculateSensorHeightCommand ?? (this._calculateSensorHeightCommand = new DelegateCommand(this.OnCalculateSensorHeight));
            }
        }

        /// <summary>
        /// Called when calculate sensor height command is executed.
        /// </summary>
        private void OnCalculateSensorHeight()
        {
            var message = string.Format("Calculate the sensor height for the {0} on port {1}", this.PortInfo.SensorType, this.PortNumber);
            this._logger.Log(message, Category.Info, Priority.Medium);

            FS950DialogService.ShowFloDarSensorHeightCalcDialog(Application.Current.MainWindow, this.PortInfo);
        }

        /// <summary>
        /// Gets the calculate level calibration command.
        /// </summary>
        public ICommand CalculateLevelCalibrationCommand
        {
            get
            {
                return this._calculateLevelCalibrationCommand ?? (this._calculateLevelCalibrationCommand = new DelegateCommand(this.OnCalculateLevelCalibration));
            }
        }

        /// <summary>
        /// Called when calculate level calibration command is executed.
        /// </summary>
        private void OnCalculateLevelCalibration()
        {
            var message = string.Format("Calculate the level calibration for the {0} on port {1}", this.PortInfo.SensorType, this.PortNumber);
            this._logger.Log(message, Category.Info, Priority.Medium);

            FS950DialogService.ShowFloDarLevelCalCalcDialog(Application.Current.MainWindow, this.PortInfo);
        }

        /// <summary>
        /// Gets the calculate surcharge level calibration command.
        /// </summary>
        public ICommand CalculateSurchargeLevelCalibrationCommand
        {
            get
            {
                return this._calculateSurchargeLevelCalibrationCommand ?? (this._calculateSurchargeLevelCalibrationCommand = new DelegateCommand(this.OnCalculateSurchargeLevelCalibration));
            }
        }

        /// <summary>
        /// Called when calculate surcharge level calibration command is executed.
        /// </summary>
        private void OnCalculateSurchargeLevelCalibration()
        {
            var message = string.Format("Calculate the surcharge level calibration for the {0} on port {1}", this.PortInfo.SensorType, this.PortNumber);
            this._logger.Log(message, Category.Info, Priority.Medium);

            FS950DialogService.ShowFloDarSurchargeLevelCalCalcDialog(Application.Current.MainWindow, this.PortInfo);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                if (disposing)
                {
                    // The listener was added only when a connection is required, so it is removed
                    // under the same condition.
                    if (this.ProgrammingData.ConnectionRequired)
                    {
                        PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)this.InstrumentConnectionManager, this, string.Empty);
                    }
                }
            }

            // The base is called whether or not this instance was already disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Receives events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">
        /// The type of the <see cref="WeakEventManager"/> calling this method.
        /// </param>
        /// <param name="sender">
        /// Object that originated the event.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        /// <returns>
        /// True if the listener handled the event. It is considered an error by the <see cref="WeakEventManager"/> handling in WPF 
        /// to register a listener for an event that the listener does not handle. Regardless, the method should return false 
        /// if it receives an event that it does not recognize or handle. 
        /// </returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // ReSharper disable once PossibleNullReferenceException
            var eventArgs = e as System.ComponentModel.PropertyChangedEventArgs;
            // Only property-change events are handled; any other event is reported as not handled.
            if (eventArgs == null)
            {
                return false;
            }

            // All sensor port changes are left to the base class.
            if (sender is SensorPortManager)
            {
                return base.ReceiveWeakEvent(managerType, sender, e);
            }

            if (sender is IInstrumentConnectionManager)
            {
                // Only ConnectState affects this dialog, and it refreshes UiEnabled. Other manager
                // properties are still reported as handled, because the subscription covers every
                // property.
                switch (eventArgs.PropertyName)
                {
                    case "ConnectState":
                        this.OnPropertyChanged("UiEnabled");
                        break;
                }

                return true;
            }

            if (sender is ProgrammingData)
            {
                // From programming data, only the three unit changes are passed to the base; every
                // other property is ignored but reported as handled.
                switch (eventArgs.PropertyName)
                {
                    case "LevelUnit":
                    case "VelocityUnit":
                    case "FlowUnit":
                        return base.ReceiveWeakEvent(managerType, sender, e);
                    default:
                        return true;
                }
            }

            // An event from any other sender is acknowledged without action.
            return true;
        }

        /// <summary>
        /// Called when setup wizard command is executed.
        /// </summary>
        protected override void OnSetupWizardCommand()
        {
            // Primary device data is reloaded only when the wizard returns true.
            if (ServiceLocator.Current.GetInstance<IFS950DialogService>().ShowSetupWizardDialog(Application.Current.MainWindow, this.ProgrammingData, this.PortNumber, SensorType.FloDar))
            {
                this.LoadPrimaryDeviceData();
            }
        }

        #endregion

        #region Private instance fields

        /// <summary>
        /// Each command is created on its first get and then cached, so bindings always receive the
        /// same instance.
        /// </summary>
        private ICommand _restoreDefaultsCommand;
        private ICommand _selectUnitsCommand;
        private ICommand _calculateSiteMultiplierCommand;
        private ICommand _calculateSensorHeightCommand;
        private ICommand _calculateLevelCalibrationCommand;
        private ICommand _calculateSurchargeLevelCalibrationCommand;

        #endregion
    }
}
