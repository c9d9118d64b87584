/*
 * Backs the settings dialog for a FloDar sensor port. The constructor builds fixed option lists
 * for transducer type, velocity method, median filter size and SVS source port. Each Selected
 * property finds the list entry that matches a field of PortInfo.FloDarSettings, and writes the
 * chosen entry back to that field. Commands open the units dialog, the setup wizard and four
 * calculation dialogs, and each calculation dialog is handed PortInfo. When the programming data
 * needs a live connection, the constructor subscribes weakly to the connection manager,
 * ReceiveWeakEvent turns its ConnectState changes into UiEnabled notifications, and Dispose
 * removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Dialogs.ProgramSettingsDialogs
{

    #region Public Class - FloDarProgramSettingsDialogViewModel

    /// <summary>
    /// PortInfo, PortNumber, the primary device list and its selected index, the unit properties,
    /// the logger and the setup wizard hook all come from ProgramSettingsDialogViewModelBase.
    /// </summary>
    public class FloDarProgramSettingsDialogViewModel : ProgramSettingsDialogViewModelBase
    {

        #region Private Fields

        /// <summary>
        /// Each command field starts null and is filled the first time its property is read, so
        /// every read of that property returns the same DelegateCommand.
        /// </summary>
        private ICommand _restoreDefaultsCommand;
        private ICommand _selectUnitsCommand;
        private ICommand _calculateSiteMultiplierCommand;
        private ICommand _calculateSensorHeightCommand;
        private ICommand _calculateLevelCalibrationCommand;
        private ICommand _calculateSurchargeLevelCalibrationCommand;
        #endregion

        #region Constructors

        /// <summary>
        /// portNumber picks the sensor port whose settings this dialog edits, and it is also the
        /// port left out of the SVS source list.
        /// </summary>
        public FloDarProgramSettingsDialogViewModel(IProgrammingData programmingData, byte portNumber) : base(programmingData, portNumber)
        {
            // Initialize Comparable Lists
            FL900DialogService = ServiceLocator.Current.GetInstance<IFL900DialogService>();
            // Only these two transducer types are offered, so a stored type outside them makes
            // SelectedTransducerType return null.
            TransducerTypeList = new List<FloDarTransducerTypeComparable> { new FloDarTransducerTypeComparable(eFloDarUSonicType.eIRSONIC), new FloDarTransducerTypeComparable(eFloDarUSonicType.eSONAR) };

            VelocityMethodList = new List<FloDarVelocityMethodComparable> { new FloDarVelocityMethodComparable(eFloDarVelocityMethod.eSVS), new FloDarVelocityMethodComparable(eFloDarVelocityMethod.eCROSSC) };
            // The velocity and level filters share this one list of sizes, so a stored size that
            // is not among them gives no selection.
            MedianFilterList = new List<MedianFilterComparable> { new MedianFilterComparable(0), new MedianFilterComparable(3), new MedianFilterComparable(5), new MedianFilterComparable(7), new MedianFilterComparable(9), new MedianFilterComparable(11) }; 

            SVSPortList = new List<SVSPortComparable>();
            // The unassigned entry is added before the loop, so it stays available whatever the
            // port number is.
            SVSPortList.Add(new SVSPortComparable(TNBLDataSource.eDataSourceID.eDS_UNASSIGNED));
            // Steps through the enum values from the first to the last sensor port, inclusive.
            for (var port = TNBLDataSource.eDataSourceID.eDS_SENSOR_PORT1; port <= TNBLDataSource.eDataSourceID.eDS_SENSOR_PORT4; port ++)
            {
                // The byte port number is cast to the data source enum and compared with it, so
                // the entry equal to this dialog's own port is skipped and a sensor cannot pick
                // itself as its SVS source.
                if(port != (TNBLDataSource.eDataSourceID)portNumber)
                    SVSPortList.Add(new SVSPortComparable(port));
            }

            // Without a required connection, InstrumentConnectionManager stays null and no
            // listener is registered; UiEnabled and Dispose test the same flag before they touch
            // the manager.
            if (!ProgrammingData.ConnectionRequired) return;
            InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // An empty property name listens to every property change, and the weak event manager
            // keeps no strong reference from the manager to this view model, so changes arrive
            // through ReceiveWeakEvent.
            System.ComponentModel.PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);
        }

        #endregion

        #region Private Properties

        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }
        private IFL900DialogService FL900DialogService { get; set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// Offline editing is always enabled; with a connection, the UI is disabled only while the
        /// state is Connecting and is re-read whenever ConnectState changes.
        /// </summary>
        public bool UiEnabled
        {
            get
            {
                if (!ProgrammingData.ConnectionRequired) return true;
                return InstrumentConnectionManager.ConnectState != ConnectState.Connecting;
            }
        }

        public List<FloDarTransducerTypeComparable> TransducerTypeList { get; private set; }
        public FloDarTransducerTypeComparable SelectedTransducerType
        {
            get
            {
                // The list entry whose type equals the stored setting is returned, or null if no
                // entry matches.
                return (TransducerTypeList.Where(x => x.TransducerType == PortInfo.FloDarSettings.USonicSensorType)).FirstOrDefault();
            }
            set
            {
                // The setter reads a member of value, so the binding must pass a non-null entry;
                // the change goes straight into the port's settings object.
                PortInfo.FloDarSettings.USonicSensorType = value.TransducerType;
                OnPropertyChanged("SelectedTransducerType");
            }
        }

        public List<FloDarVelocityMethodComparable> VelocityMethodList { get; private set; }
        public FloDarVelocityMethodComparable SelectedVelocityMethod
        {
            get
            {
                return (VelocityMethodList.Where(x => x.VelocityMethod == PortInfo.FloDarSettings.VelocityMethod)).FirstOrDefault();
            }
            set
            {
                PortInfo.FloDarSettings.VelocityMethod = value.VelocityMethod;
                OnPropertyChanged("SelectedVelocityMethod");
            }
        }

        public List<MedianFilterComparable> MedianFilterList { get; private set; }

        public MedianFilterComparable SelectedVelocityMedianFilter
        {
            get
            {
                return (MedianFilterList.Where(x => x.FilterSize == PortInfo.FloDarSettings.MedianFilterVelocitySize)).FirstOrDefault();
            }
            set
            {
                PortInfo.FloDarSettings.MedianFilterVelocitySize = value.FilterSize;
                OnPropertyChanged("SelectedVelocityMedianFilter");
            }
        }

        public MedianFilterComparable SelectedLevelMedianFilter
        {
            get
            {
                return (MedianFilterList.Where(x => x.FilterSize == PortInfo.FloDarSettings.MedianFilterLevelSize)).FirstOrDefault();
            }
            set
            {
                PortInfo.FloDarSettings.MedianFilterLevelSize = value.FilterSize;
                OnPropertyChanged("SelectedLevelMedianFilter");
            }
        }

        public List<SVSPortComparable> SVSPortList { get; private set; }
        public SVSPortComparable SelectedSVSPort
        {
            get
            {
                // The entries come from the constructor loop, so a stored source equal to this
                // dialog's own port has no entry and returns null.
                return (SVSPortList.Where(x => x.SVSPort == PortInfo.FloDarSettings.SVSSource)).FirstOrDefault();
                
            }
            set
            {
                PortInfo.FloDarSettings.SVSSource = value.SVSPort;
                OnPropertyChanged("SelectedSVSPort");
            }
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // The Disposed guard stops a second Dispose call from removing the listener again.
            if (!Disposed)
            {
                // The listener is removed only on managed disposal and only when the constructor
                // added it; base.Dispose runs in every case.
                if (disposing && ProgrammingData.ConnectionRequired)
                {
                    System.ComponentModel.PropertyChangedEventManager.RemoveListener(InstrumentConnectionManager, this, string.Empty);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returning false tells the weak event manager that this event was not handled; only
        /// events carrying PropertyChangedEventArgs get past the first check.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var propertyChangedArgs = e as System.ComponentModel.PropertyChangedEventArgs;
            if (propertyChangedArgs == null)
            {
                return false;
            }
            // Sensor port changes are left to the base class handling.
            if (sender is SensorPortManager)
            {
                return base.ReceiveWeakEvent(managerType, sender, e);
            }
            if (sender is IInstrumentConnectionManager)
            {
                // Of the connection manager's properties, only ConnectState matters here, because
                // UiEnabled depends on nothing else.
                switch (propertyChangedArgs.PropertyName)
                {
                    case "ConnectState":
                        OnPropertyChanged("UiEnabled");
                        break;
                }
                return true;
            }
            // Events from any other sender are reported as handled and ignored.
            return true;
        }

        protected override void OnSetupWizardCommand()
        {
            var serviceLocator = ServiceLocator.Current.GetInstance<IFL900DialogService>();
            // The wizard is opened for the FloDar ultrasonic sensor type, and the primary device
            // data is reloaded only when the wizard returns true.
            var result = serviceLocator.ShowSetupWizardDialog(Application.Current.MainWindow, ProgrammingData, PortNumber, TNBLSensorTypes.eSensorTypeID.eSENSOR_FLOWDAR_USONIC);
            if(result)  LoadPrimaryDeviceData();
        }

        #endregion

        #region Command Actions
        public ICommand RestoreDefaultsCommand
        {
            get { return _restoreDefaultsCommand ?? (_restoreDefaultsCommand = new DelegateCommand(OnRestoreDefaultsCommand)); }
        }

        private void OnRestoreDefaultsCommand()
        {

            var msgText = string.Format("Defaults restored for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(msgText, Category.Info, Priority.Low);

            // Both settings blocks are cleared before the index lookup below, so FindIndex
            // searches for the default primary device id instead of the old one.
            PortInfo.FloDarSettings.Clear();
            PortInfo.FlowSettings.Clear();

            // Forgetting the current index makes the setter load the device's defaults and a new
            // device view also when the default device is already selected.
            _previousSelectedIndex = -1;
            // FindIndex returns -1 when no device in the list has the restored id.
            PrimaryDeviceSelectedIndex = PrimaryDeviceList.FindIndex(item => item.Type == PortInfo.FlowSettings.PrimaryDeviceId);
            PortInfo.SetDisplayUnitsToPreferredUnits();

            // A null property name tells WPF that every property changed, so each bound selection
            // re-reads the cleared settings.
            OnPropertyChanged(null);
        }

        public ICommand SelectUnitsCommand
        {
            get { return _selectUnitsCommand ?? (_selectUnitsCommand = new DelegateCommand(OnSelectUnitsCommand)); }
        }

        private void OnSelectUnitsCommand()
        {
            // The current user units are converted to unit ids and passed by ref, so the dialog
            // opens with them and can replace them.
            TNBLUnits.eNBLUnitID selectedLevelUnit = MeasurementUnitConverter.GetUnitType(LevelUserUnit);
            TNBLUnits.eNBLUnitID selectedVelocityUnit = MeasurementUnitConverter.GetUnitType(VelocityUserUnit);
            TNBLUnits.eNBLUnitID selectedFlowUnit = MeasurementUnitConverter.GetUnitType(FlowUserUnit);
            // When the dialog returns false, the three unit properties are left unchanged.
            if (!_fl900DialogService.ShowProgramUnitsDialog(Application.Current.MainWindow, ref selectedLevelUnit, ref selectedVelocityUnit, ref selectedFlowUnit))
            {
                return;
            }
            LevelUserUnit = MeasurementUnitConverter.GetUnitType(selectedLevelUnit);
            VelocityUserUnit = MeasurementUnitConverter.GetUnitType(selectedVelocityUnit);
            FlowUserUnit = MeasurementUnitConverter.GetUnitType(selectedFlowUnit);
        }

        public ICommand CalculateSiteMultiplierCommand
        {
            get { return _calculateSiteMultiplierCommand ?? (_calculateSiteMultiplierCommand = new DelegateCommand(OnCalculateSiteMultiplier)); }
        }

        private void OnCalculateSiteMultiplier()
        {
            var msgText = string.Format("Calculate the site muliplier for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(msgText, Category.Info, Priority.Low);

            // PortInfo itself is passed, so the calculation dialog works on the same port object
            // that this view model edits.
            FL900DialogService.ShowFloDarSiteMultCalcDialog(Application.Current.MainWindow, PortInfo);
        }

        public ICommand CalculateSensorHeightCommand
        {
            get { return _calculateSensorHeightCommand ?? (_calculateSensorHeightCommand  = new DelegateCommand(OnCalculateSensorHeight)); }
        }

        private void OnCalculateSensorHeight()
        {
            var msgText = string.Format("Calculate the sensor height for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(msgText, Category.Info, Priority.Low);

            FL900DialogService.ShowFloDarSensorHeightCalcDialog(Application.Current.MainWindow, PortInfo);
        }

        public ICommand CalculateLevelCalibrationCommand
        {
            get { return _calculateLevelCalibrationCommand ?? (_calculateLevelCalibrationCommand = new DelegateCommand(OnCalculateLevelCalibration)); }
        }

        private void OnCalculateLevelCalibration()
        {
            var msgText = string.Format("Calculate the level calibration for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(msgText, Category.Info, Priority.Low);

            FL900DialogService.ShowFloDarLevelCalCalcDialog(Application.Current.MainWindow, PortInfo);
        }

        public ICommand CalculateSurchargeLevelCalibrationCommand
        {
            get { return _calculateSurchargeLevelCalibrationCommand ?? (_calculateSurchargeLevelCalibrationCommand = new DelegateCommand(OnCalculateSurchargeLevelCalibration)); }
        }

        private void OnCalculateSurchargeLevelCalibration()
        {
            var msgText = string.Format("Calculate the surcharge level calibration for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(msgText, Category.Info, Priority.Low);

            FL900DialogService.ShowFloDarSurchargeLevelCalCalcDialog(Application.Current.MainWindow, PortInfo);
        }
        #endregion
    }
    #endregion
}
