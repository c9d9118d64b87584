/*
 * Backs the settings dialog for a FloTote 3 sensor port. It offers a sample count from 1 to 5 and
 * shared median filter sizes for velocity and level, mapping each choice to and from
 * PortInfo.FloTote3Settings. Commands open the units dialog, the setup wizard, a site coefficient
 * dialog and a level calibration dialog, and both calculation dialogs are handed PortInfo. When
 * the programming data needs a live connection, the constructor registers a weak listener on the
 * connection manager, ReceiveWeakEvent refreshes UiEnabled when ConnectState changes, and Dispose
 * removes that listener.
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

    #region Public Class - FloToteProgramSettingsDialogViewModel

    public class FloToteProgramSettingsDialogViewModel : ProgramSettingsDialogViewModelBase
    {

        #region Private Fields

        /// <summary>
        /// Each command field stays null until its property is first read and then holds the one
        /// DelegateCommand that the property returns.
        /// </summary>
        private ICommand _restoreDefaultsCommand;
        private ICommand _selectUnitsCommand;
        private ICommand _calculateSiteCoefCommand;
        private ICommand _calculateLevelCalibrationCommand;
        #endregion

        #region Constructors

        public FloToteProgramSettingsDialogViewModel(IProgrammingData programmingData, byte portNumber) : base(programmingData, portNumber)
        {
            // Initialize Comparable Lists
            FL900DialogService = ServiceLocator.Current.GetInstance<IFL900DialogService>();
            // Both median filter selections look up their stored size in this single list.
            MedianFilterList = new List<MedianFilterComparable> { new MedianFilterComparable(0), new MedianFilterComparable(3), new MedianFilterComparable(5), new MedianFilterComparable(7), new MedianFilterComparable(9), new MedianFilterComparable(11) };
            // Sample counts are plain bytes, so the list entries are the values that are stored.
            SamplesList = new List<byte>{1, 2, 3, 4, 5};

            // With no required connection, the connection manager is never fetched and stays null;
            // UiEnabled and Dispose check this same flag before using it.
            if (!ProgrammingData.ConnectionRequired) return;
            InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // An empty property name subscribes to all of the manager's property changes through
            // the weak event manager, and they arrive in ReceiveWeakEvent.
            System.ComponentModel.PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);
        }

        #endregion

        #region Private Properties

        private IFL900DialogService FL900DialogService { get; set; }
        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// True when offline; with a connection, false only while the state is Connecting.
        /// </summary>
        public bool UiEnabled
        {
            get
            {
                if (!ProgrammingData.ConnectionRequired) return true;
                return InstrumentConnectionManager.ConnectState != ConnectState.Connecting;
            }
        }

        public List<byte> SamplesList { get; private set; }
        public byte SelectedSamples
        {
            get
            {
                // FirstOrDefault on bytes yields 0 when the stored count is outside 1 to 5, and 0
                // is not an entry in the list.
                return (SamplesList.Where(x => x == PortInfo.FloTote3Settings.SampleCount)).FirstOrDefault();
            }
            set
            {
                // The count is written directly into FloTote3Settings.
                PortInfo.FloTote3Settings.SampleCount = value;
            }
        }

        public List<MedianFilterComparable> MedianFilterList { get; private set; }

        public MedianFilterComparable SelectedVelocityMedianFilter
        {
            get
            {
                // A stored size that is not in the list makes this return null, so the selector
                // shows no choice.
                return (MedianFilterList.Where(x => x.FilterSize == PortInfo.FloTote3Settings.MedianFilterVelocitySize)).FirstOrDefault();
            }
            set
            {
                // value is dereferenced, so a null selection from the binding cannot be stored.
                PortInfo.FloTote3Settings.MedianFilterVelocitySize = value.FilterSize;
                OnPropertyChanged("SelectedVelocityMedianFilter");
            }
        }

        public MedianFilterComparable SelectedLevelMedianFilter
        {
            get
            {
                return (MedianFilterList.Where(x => x.FilterSize == PortInfo.FloTote3Settings.MedianFilterLevelSize)).FirstOrDefault();
            }
            set
            {
                PortInfo.FloTote3Settings.MedianFilterLevelSize = value.FilterSize;
                OnPropertyChanged("SelectedLevelMedianFilter");
            }
        }
        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // The Disposed check keeps the listener from being removed twice, and the inner
            // condition matches the one under which the constructor added it.
            if (!Disposed)
            {
                if (disposing && ProgrammingData.ConnectionRequired)
                {
                    System.ComponentModel.PropertyChangedEventManager.RemoveListener(InstrumentConnectionManager, this, string.Empty);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only PropertyChangedEventArgs are handled; sensor port changes go to the base class, and
        /// other senders are acknowledged with true.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var propertyChangedArgs = e as System.ComponentModel.PropertyChangedEventArgs;
            if (propertyChangedArgs == null)
            {
                return false;
            }
            if (sender is SensorPortManager)
            {
                return base.ReceiveWeakEvent(managerType, sender, e);
            }
            if (sender is IInstrumentConnectionManager)
            {
                switch (propertyChangedArgs.PropertyName)
                {
                    // UiEnabled depends only on ConnectState, so no other property name raises a
                    // notification.
                    case "ConnectState":
                        OnPropertyChanged("UiEnabled");
                        break;
                }
                return true;
            }
            return true;
        }

        protected override void OnSetupWizardCommand()
        {
            var serviceLocator = ServiceLocator.Current.GetInstance<IFL900DialogService>();
            // The wizard is opened for the FloTote 3 sensor type, and the primary device data is
            // reloaded only when it returns true.
            var result = serviceLocator.ShowSetupWizardDialog(Application.Current.MainWindow, ProgrammingData, PortNumber, TNBLSensorTypes.eSensorTypeID.eSENSOR_FLOTOTE_3);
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

            // Both settings blocks are cleared first, so the lookup below finds the default
            // primary device id; OnPropertyChanged(null) then makes every binding re-read.
            PortInfo.FloTote3Settings.Clear();
            PortInfo.FlowSettings.Clear();

            // Forgetting the current index makes the setter load the device's defaults and a new
            // device view also when the default device is already selected.
            _previousSelectedIndex = -1;
            PrimaryDeviceSelectedIndex = PrimaryDeviceList.FindIndex(item => item.Type == PortInfo.FlowSettings.PrimaryDeviceId);
            PortInfo.SetDisplayUnitsToPreferredUnits();

            OnPropertyChanged(null);
        }

        public ICommand SelectUnitsCommand
        {
            get { return _selectUnitsCommand ?? (_selectUnitsCommand = new DelegateCommand(OnSelectUnitsCommand)); }
        }

        private void OnSelectUnitsCommand()
        {
            // The current units are converted to ids and handed over by ref; when the dialog
            // returns false, the unit properties keep their old values.
            TNBLUnits.eNBLUnitID selectedLevelUnit = MeasurementUnitConverter.GetUnitType(LevelUserUnit);
            TNBLUnits.eNBLUnitID selectedVelocityUnit = MeasurementUnitConverter.GetUnitType(VelocityUserUnit);
            TNBLUnits.eNBLUnitID selectedFlowUnit = MeasurementUnitConverter.GetUnitType(FlowUserUnit);

            if (!_fl900DialogService.ShowProgramUnitsDialog(Application.Current.MainWindow, ref selectedLevelUnit, ref selectedVelocityUnit, ref selectedFlowUnit))
            {
                return;
            }
            LevelUserUnit = MeasurementUnitConverter.GetUnitType(selectedLevelUnit);
            VelocityUserUnit = MeasurementUnitConverter.GetUnitType(selectedVelocityUnit);
            FlowUserUnit = MeasurementUnitConverter.GetUnitType(selectedFlowUnit);
        }

        public ICommand CalculateSiteCoefCommand
        {
            get { return _calculateSiteCoefCommand ?? (_calculateSiteCoefCommand = new DelegateCommand(OnCalculateSiteCoef)); }
        }

        private void OnCalculateSiteCoef()
        {
            var msgText = string.Format("Calculate the Co-efficient for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(msgText, Category.Info, Priority.Low);

            // The dialog receives PortInfo itself, so any coefficient it computes goes onto this
            // port's object.
            FL900DialogService.ShowFloToteSiteCoefCalcDialog(Application.Current.MainWindow, PortInfo);
        }

        public ICommand CalculateLevelCalibrationCommand
        {
            get { return _calculateLevelCalibrationCommand ?? (_calculateLevelCalibrationCommand = new DelegateCommand(OnCalculateLevelCal)); }
        }

        private void OnCalculateLevelCal()
        {
            var msgText = string.Format("Calculate the level calibration for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(msgText, Category.Info, Priority.Low);

            // This matches the coefficient dialog: the action is logged, then the level
            // calibration dialog opens on PortInfo itself.
            FL900DialogService.ShowFloToteLevelCalCalcDialog(Application.Current.MainWindow, PortInfo);
        }
        #endregion
    }
    #endregion
}
