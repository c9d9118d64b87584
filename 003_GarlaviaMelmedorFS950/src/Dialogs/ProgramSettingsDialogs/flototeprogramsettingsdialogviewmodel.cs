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
    /// The flo tote program settings dialog view model.
    /// </summary>
    public class FloToteProgramSettingsDialogViewModel : ProgramSettingsDialogViewModelBase
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FloToteProgramSettingsDialogViewModel"/> class.
        /// </summary>
        /// <param name="programmingData">
        /// The programming data.
        /// </param>
        /// <param name="portNumber">
        /// The port number.
        /// </param>
        public FloToteProgramSettingsDialogViewModel(IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            // Resolved once here, so the calculator commands open their dialogs through this
            // property.
            this.FS950DialogService = ServiceLocator.Current.GetInstance<IFS950DialogService>();

            // Both the velocity and the level filter selections use this list. A stored size that
            // is not in it leaves that selection empty.
            this.MedianFilterList = new List<MedianFilterComparable>
            {
                new MedianFilterComparable(MedianFilterSizeType.NoFilter),
                new MedianFilterComparable(MedianFilterSizeType.N3Surface),
                new MedianFilterComparable(MedianFilterSizeType.N5Surface),
                new MedianFilterComparable(MedianFilterSizeType.N7Surface),
                new MedianFilterComparable(MedianFilterSizeType.N9Surface),
                new MedianFilterComparable(MedianFilterSizeType.N11Surface),
            };

            // Only sample counts from 1 to 5 can be chosen.
            this.SamplesList = new List<byte>
            {
                1,
                2,
                3,
                4,
                5,
            };

            // Programming data that needs no connection gets no connection manager. UiEnabled and
            // Dispose test the same flag before they use it.
            if (this.ProgrammingData.ConnectionRequired == false)
            {
                return;
            }

            this.InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // A weak listener on every property change; ReceiveWeakEvent acts only on
            // ConnectState.
            PropertyChangedEventManager.AddListener((INotifyPropertyChanged)this.InstrumentConnectionManager, this, string.Empty);
        }

        #endregion

        #region Service Instance Objects

        private IFS950DialogService FS950DialogService { get; set; }

        /// <summary>
        /// Gets or sets the instrument connection manager.
        /// </summary>
        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Determines if UI is enabled (not disabled).
        /// </summary>
        public bool UiEnabled
        {
            get
            {
                // Without a required connection the editor is always enabled. Otherwise every
                // state except Disconnected enables it.
                if (this.ProgrammingData.ConnectionRequired == false)
                {
                    return true;
                }

                return this.InstrumentConnectionManager.ConnectState != ConnectState.Disconnected;
            }
        }

        /// <summary>
        /// Gets or sets the velocity samples list.
        /// </summary>
        public List<byte> SamplesList { get; private set; }

        /// <summary>
        /// Gets or sets the selected velocity samples.
        /// </summary>
        public byte SelectedSamples
        {
            get
            {
                // A stored count outside 1 to 5 matches nothing, so this returns 0, the byte
                // default, which is not in the list. For example, a stored 8 shows as 0.
                return this.SamplesList.Where(x => x == this.PortInfo.FloTote3Settings.SampleCount).FirstOrDefault();
            }
            set
            {
                this.PortInfo.FloTote3Settings.SampleCount = value;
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
                    this.MedianFilterList.Where(x => x.FilterSize == this.PortInfo.FloTote3Settings.MedianFilterVelocitySize).FirstOrDefault();
            }
            set
            {
                // Only the enum value is written to the port settings; the list item itself is not
                // kept.
                this.PortInfo.FloTote3Settings.MedianFilterVelocitySize = value.FilterSize;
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
                    this.MedianFilterList.Where(x => x.FilterSize == this.PortInfo.FloTote3Settings.MedianFilterLevelSize).FirstOrDefault();
            }
            set
            {
                this.PortInfo.FloTote3Settings.MedianFilterLevelSize = value.FilterSize;
                this.OnPropertyChanged("SelectedLevelMedianFilter");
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
            this.PortInfo.FloTote3Settings.Clear();
            this.PortInfo.FlowSettings.Clear();

            // The nested flow settings may be absent, so they are cleared only when present.
            if (this.PortInfo.FloTote3Settings.FloTote3FlowSettings != null)
            {
                this.PortInfo.FloTote3Settings.FloTote3FlowSettings.Clear();
            }

            // FindIndex gives -1 when the default primary device id is not in the list, which
            // leaves no selection. Forgetting the current index makes the setter load the
            // device's defaults and a new device view also when it is already selected.
            this._previousSelectedIndex = -1;
            this.PrimaryDeviceSelectedIndex = this.PrimaryDeviceList.FindIndex(item => item.Type == this.PortInfo.FlowSettings.PrimaryDeviceId);
            this.PortInfo.SetDisplayUnitsToPreferredUnits();

            // A null property name tells bindings that every property changed, including
            // SelectedSamples.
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
            var level = MeasurementUnitConverter.GetUnitType(this.LevelUserUnit);
            var velocity = MeasurementUnitConverter.GetUnitType(this.VelocityUserUnit);
            var flow = MeasurementUnitConverter.GetUnitType(this.FlowUserUnit);

            // The user units are replaced only when the dialog returns true. A cancelled dialog
            // leaves all three unchanged.
            if (!this._fs950DialogService.ShowProgramUnitsDialog(Application.Current.MainWindow, ref level, ref velocity, ref flow))
            {
                return;
            }

            this.LevelUserUnit = MeasurementUnitConverter.GetUnitType(level);
            this.VelocityUserUnit = MeasurementUnitConverter.GetUnitType(velocity);
            this.FlowUserUnit = MeasurementUnitConverter.GetUnitType(flow);
        }

        /// <summary>
        /// Gets the calculate site coefficient command.
        /// </summary>
        public ICommand CalculateSiteCoefCommand
        {
            get
            {
                return this._calculateSiteCoefCommand ?? (this._calculateSiteCoefCommand = new DelegateCommand(this.OnCalculateSiteCoef));
            }
        }

        /// <summary>
        /// Called when calculate site coefficient command is executed.
        /// </summary>
        private void OnCalculateSiteCoef()
        {
            var message = string.Format("Calculate the Co-efficient for the {0} on port {1}", this.PortInfo.SensorType, this.PortNumber);
            this._logger.Log(message, Category.Info, Priority.Medium);

            // The log entry is written before the dialog opens.
            FS950DialogService.ShowFloToteSiteCoefCalcDialog(Application.Current.MainWindow, this.PortInfo);
        }

        /// <summary>
        /// Gets the calculate level calibration command.
        /// </summary>
        public ICommand CalculateLevelCalibrationCommand
        {
            get
            {
                return this._calculateLevelCalibrationCommand ?? (this._calculateLevelCalibrationCommand = new DelegateCommand(this.OnCalculateLevelCal));
            }
        }

        /// <summary>
        /// Called when calculate level calibration command is executed.
        /// </summary>
        private void OnCalculateLevelCal()
        {
            var message = string.Format("Calculate the level calibration for the {0} on port {1}", this.PortInfo.SensorType, this.PortNumber);
            this._logger.Log(message, Category.Info, Priority.Medium);

            FS950DialogService.ShowFloToteLevelCalCalcDialog(Application.Current.MainWindow, this.PortInfo);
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
                    // The listener exists only when a connection is required, so it is removed
                    // under the same condition.
                    if (this.ProgrammingData.ConnectionRequired)
                    {
                        PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)this.InstrumentConnectionManager, this, string.Empty);
                    }
                }
            }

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
            // Any event that is not a property change is reported as not handled.
            if (eventArgs == null)
            {
                return false;
            }

            if (sender is SensorPortManager)
            {
                return base.ReceiveWeakEvent(managerType, sender, e);
            }

            if (sender is IInstrumentConnectionManager)
            {
                // Only ConnectState refreshes UiEnabled. Other manager properties are still
                // reported as handled.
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
                // Only the three unit changes reach the base; every other programming data
                // property is ignored but reported as handled.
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

            return true;
        }

        /// <summary>
        /// Called when setup wizard command is executed.
        /// </summary>
        protected override void OnSetupWizardCommand()
        {
            // Primary device data is reloaded only when the wizard returns true.
            if (ServiceLocator.Current.GetInstance<IFS950DialogService>().ShowSetupWizardDialog(Application.Current.MainWindow, this.ProgrammingData, this.PortNumber, SensorType.FloTote))
            {
                this.LoadPrimaryDeviceData();
            }
        }

        #endregion

        #region Private instance fields

        /// <summary>
        /// Each command is created on its first get and cached after that.
        /// </summary>
        private ICommand _restoreDefaultsCommand;
        private ICommand _selectUnitsCommand;
        private ICommand _calculateSiteCoefCommand;
        private ICommand _calculateLevelCalibrationCommand;

        #endregion
    }
}
