/*
 * Extends the shared port settings view model for a port configured through US9000Settings. It
 * offers choices for sensor kind, level median filter size, gain profile and velocity input
 * source, plus commands that restore defaults, pick units, open the level calibration calculator
 * and run the setup wizard. Each choice list is built once in the constructor; each Selected
 * property finds the list entry that matches the stored setting and writes the chosen entry's
 * value back. Change notifications arrive through ReceiveWeakEvent from the connection manager,
 * when one is required, and from the sensor port, whose events then go on to the base handler.
 */
using Garlavia.Melmedor.DataModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Dialogs.ProgramSettingsDialogs
{
    public class US9000ProgramSettingsDialogViewModel : ProgramSettingsDialogViewModelBase
    {

        #region Services
        /// <summary>
        /// Resolved separately from the inherited _fl900DialogService; the level calibration
        /// command uses this one.
        /// </summary>
        IFL900DialogService FL900DialogService { get; set; }
        #endregion

        public US9000ProgramSettingsDialogViewModel(IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            FL900DialogService = ServiceLocator.Current.GetInstance<IFL900DialogService>();

            // This body runs after the base constructor, so PortInfo and the primary device view
            // already exist here.
            USSensorTypeList = new List<US9000SensorTypeComparable> 
            {   new US9000SensorTypeComparable(US9000SensorType.Intelligent),
                new US9000SensorTypeComparable(US9000SensorType.NonIntelligent)
            };

            // Entries match the stored filter size by numeric value; a stored size that is not in
            // this list leaves SelectedLevelMedianFilter null.
            MedianFilterList = new List<MedianFilterComparable>
            {
                new MedianFilterComparable(0),
                new MedianFilterComparable(3),
                new MedianFilterComparable(5),
                new MedianFilterComparable(7),
                new MedianFilterComparable(9),
                new MedianFilterComparable(11)
            };
            
            US9000GainProfileTypeList = new List<US9000GainProfileComparable>
            {
                new US9000GainProfileComparable(US9000GainProfileType.SewerLow),
                new US9000GainProfileComparable(US9000GainProfileType.SewerMed),
                new US9000GainProfileComparable(US9000GainProfileType.SewerHigh),
                new US9000GainProfileComparable(US9000GainProfileType.RiverAuto),
                new US9000GainProfileComparable(US9000GainProfileType.OpenChannel),
                new US9000GainProfileComparable(US9000GainProfileType.Pump)   
            };
            
            // None always comes first, followed by the other ports.
            VelocityInputPortList = new List<VelocitySourceComparable>
            {
                new VelocitySourceComparable(TNBLDataSource.eDataSourceID.None)
            };
            // Walks the enum range Port1 to Port4 inclusive and skips the entry whose numeric
            // value equals portNumber, so the port being configured is never offered as its own
            // velocity source.
            for (var i = TNBLDataSource.eDataSourceID.Port1; i <= TNBLDataSource.eDataSourceID.Port4; i++)
            {
                if (portNumber != (int)i)
                {
                    VelocityInputPortList.Add(new VelocitySourceComparable(i));
                }
            }

            // Without a required connection the manager stays null; UiEnabled and Dispose check
            // the same flag.
            if (!ProgrammingData.ConnectionRequired) return;
            InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);
        }

        #region Programming Properties

        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        public bool UiEnabled
        {
            get
            {
                // Disabled only while a required connection reports Fault.
                return (ProgrammingData.ConnectionRequired) ? InstrumentConnectionManager.ConnectState != ConnectState.Fault : true;
            }
        }

        #endregion

        #region Sensor Information Properties

        public List<US9000SensorTypeComparable> USSensorTypeList { get; private set; }

        public US9000SensorTypeComparable SelectedSensorType
        {
            // Returns null when the stored sensor kind matches neither list entry.
            get { return USSensorTypeList.Where(x => x.SensorType == PortInfo.US9000Settings.Sensor).FirstOrDefault(); }
            set
            {
                // Raises only SelectedSensorType; no other binding is refreshed by this setter.
                PortInfo.US9000Settings.Sensor = value.SensorType;
                OnPropertyChanged("SelectedSensorType");
            }
        }
        #endregion

        #region Filters


        public List<MedianFilterComparable> MedianFilterList { get; private set; }

        public MedianFilterComparable SelectedLevelMedianFilter
        {
            // The stored enum is cast to byte for the comparison, e.g. a stored value whose byte
            // is 7 matches the MedianFilterComparable(7) entry.
            get { return MedianFilterList.Where(x => x.FilterSize == (byte)PortInfo.US9000Settings.MedianFilterLevel).FirstOrDefault(); }
            set
            {
                // The reverse cast turns the chosen size back into the enum kept in the settings.
                PortInfo.US9000Settings.MedianFilterLevel = (US9000MedianFilterSize)value.FilterSize;
                OnPropertyChanged("SelectedLevelMedianFilter");
            }
        }
        #endregion

        #region Gain Process
        
        public List<US9000GainProfileComparable> US9000GainProfileTypeList { get; private set; }

        public US9000GainProfileComparable SelectedGainProfile
        {
            get { return US9000GainProfileTypeList.Where(x => x.GainProfileType == PortInfo.US9000Settings.GainProfile).FirstOrDefault(); }
            set
            {
                PortInfo.US9000Settings.GainProfile = value.GainProfileType;
                OnPropertyChanged("SelectedGainProfile");
            }
        }
        #endregion

        #region Flow Calibration and Primary Device Properties
      
        public List<VelocitySourceComparable> VelocityInputPortList { get; private set; }

        public VelocitySourceComparable SelectedVelocityInputPort
        {
            // Null when the stored source is this dialog's own port or is otherwise absent from
            // the list.
            get { return VelocityInputPortList.Where(x => x.VelocityInputPort == PortInfo.FlowSettings.VelocityInputSourceId).FirstOrDefault(); }
            set
            {
                PortInfo.FlowSettings.VelocityInputSourceId = value.VelocityInputPort;
                OnPropertyChanged("SelectedVelocityInputPort");
            }
        }
  
        #endregion

        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            if (!base.Disposed)
            {
                if (disposing)
                {
                    if (ProgrammingData.ConnectionRequired)
                    {
                        // Matches the registration, which the constructor made only when a
                        // connection is required.
                        System.ComponentModel.PropertyChangedEventManager.RemoveListener(InstrumentConnectionManager, this, string.Empty);
                    }
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region DataUpdateEvents

        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
         {
             var pcea = e as System.ComponentModel.PropertyChangedEventArgs;
             if (pcea == null) return false;

             // Connection-manager events are checked first; only ConnectState changes UiEnabled.
             if (sender is IInstrumentConnectionManager)
             {
                 switch (pcea.PropertyName)
                 {
                     case "ConnectState":
                         OnPropertyChanged("UiEnabled");
                         break;
                 }
                 return true;
             }
             else if (sender is SensorPortManager)
             {
                 switch (pcea.PropertyName)
                 {
                     // Changes to the input rejection filter sizes refresh every binding, and then
                     // the base handler also sees the event for its unit and refresh-all cases.
                     case "InputRejectionFilterSize":
                     case "InputRejectionFilterLowerSize":
                     case "InputRejectionFilterUpperSize":
                         OnPropertyChanged(null);
                         break;
                 }
                 return base.ReceiveWeakEvent(managerType, sender, e);
             }

             // Senders other than the two above: a null or empty name refreshes everything, and
             // Sensor refreshes only the sensor selection.
             switch (pcea.PropertyName)
             {
                 case null:
                 case "":
                     OnPropertyChanged(null);
                     break;
                 case "Sensor":
                     OnPropertyChanged("SelectedSensorType");
                     break;
                 default:
                     break;
             }
             return true;
         }
        #endregion

        #region Setup Wizard
        protected override void OnSetupWizardCommand()
        {
            // Opens the wizard for submersible-meter sensors; on success LoadPrimaryDeviceData
            // rebuilds the device view and keeps the current flow settings instead of loading
            // device defaults.
            if (ServiceLocator.Current.GetInstance<IFL900DialogService>().ShowSetupWizardDialog(Application.Current.MainWindow, ProgrammingData, PortNumber, TNBLSensorTypes.eSensorTypeID.SubmersibleMeter))
            {
                LoadPrimaryDeviceData();
            }
        }
        #endregion

        #region RestoreDefaultsCommand

        private ICommand _restoreDefaultsCommand;
        public ICommand RestoreDefaultsCommand
        {
            get { return _restoreDefaultsCommand ?? (_restoreDefaultsCommand = new DelegateCommand(OnRestoreDefaultsCommand)); }
        }

        /// <summary>
        /// Resets the US9000 and flow settings, reselects the default primary device and refreshes
        /// the whole dialog.
        /// </summary>
        private void OnRestoreDefaultsCommand()
        {
            var message = string.Format("Defaults restored for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(message, Category.Info, Priority.Low);

            // Both settings groups are cleared before the lookup, so FindIndex searches for the
            // default primary device id.
            PortInfo.US9000Settings.Clear();
            PortInfo.FlowSettings.Clear();
            // Forgetting the current index makes the setter load the device's defaults and a new
            // device view also when the default device is already selected.
            _previousSelectedIndex = -1;
            // When a device view exists, the setter treats this as a change of device: it clears
            // FlowSettings again and loads that device's initializer defaults.
            PrimaryDeviceSelectedIndex = PrimaryDeviceList.FindIndex(item => item.Type == PortInfo.FlowSettings.PrimaryDeviceId);
            // Resets the display units after the clear; the null notification that follows
            // refreshes all bindings.
            PortInfo.SetDisplayUnitsToPreferredUnits();
            OnPropertyChanged(null);
        }
        #endregion

        #region SelectUnitsCommand

        private ICommand _selectUnitsCommand;
        public ICommand SelectUnitsCommand
        {
            get { return _selectUnitsCommand ?? (_selectUnitsCommand = new DelegateCommand(OnSelectUnitsCommand)); }
        }

        void OnSelectUnitsCommand() 
        {
            // The current units are copied into locals and passed by reference, so the dialog can
            // hand back the user's choices.
            var levelSelectedUnit = LevelUserUnit.GetUnitType();
            var velocitySelectedUnit = VelocityUserUnit.GetUnitType();
            var flowSelectedUnit = FlowUserUnit.GetUnitType();

            // On a false result the units stay exactly as they were.
            if (!_fl900DialogService.ShowProgramUnitsDialog(Application.Current.MainWindow, ref levelSelectedUnit, ref velocitySelectedUnit, ref flowSelectedUnit))
            {
                return;
            }
           
            // Each setter writes PortInfo and refreshes every binding, so a confirmed dialog
            // causes three full refreshes.
            LevelUserUnit = levelSelectedUnit.GetUnitType();
            VelocityUserUnit = velocitySelectedUnit.GetUnitType();
            FlowUserUnit = flowSelectedUnit.GetUnitType();
        }
        #endregion


        #region CalculateLevelCalibrationCommand

        private ICommand _calculateLevelCalibrationCommand;
        public ICommand CalculateLevelCalibrationCommand
        {
            get { return _calculateLevelCalibrationCommand ?? (_calculateLevelCalibrationCommand = new DelegateCommand(OnCalculateLevelCalibration)); }
        }

        private void OnCalculateLevelCalibration()
        {
            var message = string.Format("Calculate the level calibration for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(message, Category.Info, Priority.Low);

            // The calculator is shown over the main window and works with this port's settings
            // object.
            FL900DialogService.ShowUS9000LevelCalCalcDialog(Application.Current.MainWindow, PortInfo);
        }
        #endregion
    }

}
