/*
 * Drives the BL9000 bubbler settings page of the port programming dialog: it exposes bubbler rate
 * and velocity input choices that read and write PortInfo settings, and commands that open
 * calibration, purge, wizard and picture dialogs. The constructor builds the choice lists and,
 * only when the programming data needs a live instrument connection, subscribes weakly to the
 * connection manager and programming data. ReceiveWeakEvent turns those notifications into
 * property-change events so bound controls refresh. Restoring defaults clears the settings
 * objects, then re-selects the primary device and resets display units in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Dialogs.BL9000;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Microsoft.Practices.Prism.Commands;
using Modbus.Garlavia.FS950.Enumerations;
using VelocityInputSourceType = Modbus.Garlavia.FS950.Enumerations.VelocityInputSourceType;

namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
{
    public class BL9000ProgramSettingsDialogViewModel : ProgramSettingsDialogViewModelBase
    {
        /// <summary>
        /// Backing fields for the command properties; each is created on the first get and the same
        /// instance is returned afterwards.
        /// </summary>
        private ICommand _calculateLevelCalibrationCommand;
        private DelegateCommand _showBubblerLevelAdjustCommand;
        private DelegateCommand _showBubblerSensorOffsetCommand;
        private ICommand _startPurgeCommand;
        private ICommand _restoreDefaultsCommand;


        #region constructor

        public BL9000ProgramSettingsDialogViewModel(IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            // Resolved once here and reused by the level calibration and purge commands.
            Fs950DialogService = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<IFS950DialogService>();

            // Offers five fixed rates; a stored rate outside this set leaves SelectedBubblerRate
            // null.
            BubblerRateList = new List<BubblerRateComparable>
                {
                    new BubblerRateComparable(BubblerRateType.pumpTimes3),
                    new BubblerRateComparable(BubblerRateType.pumpTimes5),
                    new BubblerRateComparable(BubblerRateType.pumpTimes10),
                    new BubblerRateComparable(BubblerRateType.pumpTimes15),
                    new BubblerRateComparable(BubblerRateType.pumpTimes30),
                };

            LoadVelocityInputPortList(portNumber);

            HasWizard = false;
            // Offline editing stops here, so InstrumentConnectionManager stays null and no
            // listeners are added; UiEnabled and Dispose check ConnectionRequired before touching
            // it.
            if (!ProgrammingData.ConnectionRequired)
                return;
            InstrumentConnectionManager = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection.IInstrumentConnectionManager>();
            // An empty property name subscribes to every property change, which ReceiveWeakEvent
            // then filters by name.
            PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);
            PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);
            
            
        }

        #endregion

        #region properties

        private IFS950DialogService Fs950DialogService { get; set; }
        private Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection.IInstrumentConnectionManager InstrumentConnectionManager { get; set; }
        public bool UiEnabled
        {
            // Offline editing is always enabled; online, the UI is disabled only while the manager
            // reports NotConnected.
            get { return ProgrammingData.ConnectionRequired ? InstrumentConnectionManager.ConnectState != Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection.ConnectState.NotConnected : true; }
        }

        public bool IsStartPurgeCalcButtonVisible
        {
            get
            {
                // False whenever no connection is required, whatever the purge setting; refreshed
                // when a SensorPortManager reports IsPurgeEnabled.
                return ProgrammingData.ConnectionRequired && PortInfo.BL9000Settings.IsPurgeEnabled;
            }
        }
        #region bubbler settings 

        public List<BubblerRateComparable> BubblerRateList { get; private set; }

        public BubblerRateComparable SelectedBubblerRate
        {
            get
            {
                // Maps the stored enum back to the list item by matching BubblerRate, so the bound
                // selection follows PortInfo rather than a cached item.
                return BubblerRateList.Where(x => x.BubblerRate == PortInfo.BL9000Settings.BubblerRate).FirstOrDefault();

            }
            set
            {
                // Reads value.BubblerRate, so a non-null selection is expected.
                PortInfo.BL9000Settings.BubblerRate = value.BubblerRate;
                OnPropertyChanged("SelectedBubblerRate");
            }
        }

        #endregion

        #region velocity input settings
        public ObservableCollection<VelocitySourceComparable> VelocityInputPortList { get; private set; }
        public VelocitySourceComparable SelectedVelocityInputPort
        {
            get
            {
                // Matches the stored source id against the list; after the list is rebuilt a new
                // item instance is returned for the same id.
                return VelocityInputPortList.Where(x => x.VelocityInputPort == PortInfo.FlowSettings.VelocityInputSourceId).FirstOrDefault();
            }
            set
            {
                // Writes the id straight into the flow settings; the setter expects a non-null
                // item.
                PortInfo.FlowSettings.VelocityInputSourceId = value.VelocityInputPort;
                OnPropertyChanged("SelectedVelocityInputPort");

            }
        }

        #endregion

       

        #endregion 

        #region methods

        /// <summary>
        /// Performs the object-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">set to true if disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Mirrors the constructor: the connection manager listener exists only when a
                    // connection is required.
                    if (ProgrammingData.ConnectionRequired)
                    {
                        PropertyChangedEventManager.RemoveListener(InstrumentConnectionManager, this, string.Empty);
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// PropertyChangedEventManager implementation
        /// </summary>
        /// <param name="managerType"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            // Returning false reports the event as not handled to the weak event manager.
            var args = e as PropertyChangedEventArgs;
            if (args == null)
                return false;
            // Checked first, so a connection manager sender is handled here and never reaches the
            // base class.
            var instrumentConnectionManager = sender as Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection.IInstrumentConnectionManager;
            if (instrumentConnectionManager != null)
            {
                switch (args.PropertyName)
                {
                    case "ConnectState":
                        OnPropertyChanged("UiEnabled");
                        break;
                }

                return true;
            }

            // Purge visibility is raised here, then every SensorPortManager change is also passed
            // to the base handler.
            if (sender is SensorPortManager)
            {
                switch (args.PropertyName)
                {
                    case "IsPurgeEnabled":
                        OnPropertyChanged("IsStartPurgeCalcButtonVisible");
                        break;
                }
                return base.ReceiveWeakEvent(managerType, sender, e);
            }
            switch (args.PropertyName)
            {
                // A null or empty name means all properties changed, so all bindings are
                // refreshed.
                case null:
                case "":
                    OnPropertyChanged(null);
                    break;
                case "Sensor":
                    OnPropertyChanged("SelectedSensorType");
                    break;
                case "LevelUnit":
                case "FlowUnit":
                case "VelocityUnit":
                    // Unit changes are left to the base class, which returns its own result.
                    return base.ReceiveWeakEvent(managerType, sender, e);
                case "AnalogsClear":
                    // Rebuilds the velocity source choices after the analog port data is cleared;
                    // any other property name is ignored and reported handled.
                    LoadVelocityInputPortList(PortNumber);
                    break;
            }
            return true;
        }



        /// <summary>
        /// Set up the selectable port list
        /// </summary>
        /// <param name="portNumber">Port being edited</param>
        private void LoadVelocityInputPortList(byte portNumber)
        {
            // Replaces the collection instance rather than clearing it.
            VelocityInputPortList = new ObservableCollection<VelocitySourceComparable>();
            // NotInstalled always comes first so a port can have no velocity source.
            VelocityInputPortList.Add(new VelocitySourceComparable(VelocityInputSourceType.NotInstalled));

            //Add all the ports but this one
            for (var port = VelocityInputSourceType.AnalogPort1; port <= VelocityInputSourceType.AnalogPort4; port++)
            {
                // A port is skipped when its numeric enum value equals portNumber, so a port
                // cannot use itself as velocity source; for example, if portNumber equals
                // AnalogPort2's value, the list is NotInstalled, AnalogPort1, AnalogPort3,
                // AnalogPort4.
                if (portNumber != (int)port)
                {
                    VelocityInputPortList.Add(new VelocitySourceComparable(port));
                }
            }
        }

        #region command methods

        // Set up the Wizard CommandProperty
        protected override void OnSetupWizardCommand()
        {

            // Runs the setup wizard modally for a BL9000 on this port; the dialog service is
            // resolved again here instead of using Fs950DialogService.
            bool result = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<Garlavia.Melmedor.FS950.Dialogs.IFS950DialogService>().ShowSetupWizardDialog(
                System.Windows.Application.Current.MainWindow, ProgrammingData, PortNumber, Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000);
            // Primary device data is reloaded only when the wizard reports success.
            if (result) LoadPrimaryDeviceData();

        }

        #region CalculateLevelCalibrationCommand


        public ICommand CalculateLevelCalibrationCommand
        {
            get
            {
                return _calculateLevelCalibrationCommand ?? (_calculateLevelCalibrationCommand =
                    new DelegateCommand(OnCalculateLevelCalibration));
            }
        }

        private void OnCalculateLevelCalibration()
        {
            // The log line records sensor type and port before the dialog opens.
            string message = string.Format("Calculate the level calibration for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
            // Opens the calculation dialog owned by the main window and passes the live PortInfo.
            Fs950DialogService.ShowBL9000LevelCalCalcDialog(Application.Current.MainWindow, PortInfo);
        }
        #endregion

        #region ShowBubblerLevelAdjustCommand
        public DelegateCommand ShowBubblerLevelAdjustCommand
        {
            get
            {
                return _showBubblerLevelAdjustCommand ?? (_showBubblerLevelAdjustCommand =
                    new DelegateCommand(ShowBubblerLevelAdjustImage));
            }
        }
        private void ShowBubblerLevelAdjustImage()
        {
            var dlgView = new BubblerLevelAdjustDialogView();
            var dlgViewModel = new BubblerLevelAdjustDialogViewModel();
            dlgView.DataContext = dlgViewModel;
            // The view model may raise CloseWindowEvent off the UI thread, so the close is
            // marshalled through the view's dispatcher when needed.
            dlgViewModel.CloseWindowEvent += (sender, eventArgs) =>
                {
                    if (dlgView.Dispatcher.CheckAccess())
                        dlgView.Close();
                    else
                        dlgView.Dispatcher.Invoke((Action)dlgView.Close);
                };

            Window main = Application.Current.MainWindow;
            // Without a main window the dialog is shown unowned.
            if (main != null)
                dlgView.Owner = main;

            // ShowDialog blocks until the window closes; the finally disposes the view model even
            // if showing throws.
            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                dlgViewModel.Dispose();
            }
            
        }
        #endregion  

        #region ShowBubblerSensorOffsetCommand
        public DelegateCommand ShowBubblerSensorOffsetCommand
        {
            get
            {
                return _showBubblerSensorOffsetCommand ?? (_showBubblerSensorOffsetCommand =
                    new DelegateCommand(ShowBubblerSensorOffsetImage));
            }
        }
        private void ShowBubblerSensorOffsetImage()
        {
            var dlgView = new BubblerSensorOffsetDialogView();
            var dlgViewModel = new BubblerSensorOffsetDialogViewModel();
            dlgView.DataContext = dlgViewModel;
            // Uses the same dispatcher-checked close as the level adjust picture.
            dlgViewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke((Action)dlgView.Close);
            };
            // Shown modally without an owner.
            dlgView.ShowDialog();
        }
        #endregion  

        #region StartPurgeCommand


        public ICommand StartPurgeCommand
        {
            get
            {
                return _startPurgeCommand ?? (_startPurgeCommand =
                    new DelegateCommand(StartPurge));
            }
        }

        private void StartPurge()
        {
            // Logged before the purge dialog is opened with the live PortInfo.
            string message = string.Format("Start Purge for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low); 
            Fs950DialogService.ShowStartPurgeDialog(Application.Current.MainWindow, PortInfo);
        }
        #endregion

        #region RestoreDefaultsCommand

        public ICommand RestoreDefaultsCommand
        {
            get
            {
                return _restoreDefaultsCommand ?? (_restoreDefaultsCommand =
                    new DelegateCommand(OnRestoreDefaultsCommand));
            }
        }

        /// <summary>
        /// Level unit override
        /// </summary>
        public override MeasurementUnitType LevelUserUnit
        {
            get
            {
                // Reads PortInfo.LevelUnit and converts it to a MeasurementUnitType for binding.
                return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit);
            }
            set
            {
                // The level unit available on the BL9000 is different from the FS950-flow
                // select appropriately
                PortInfo.BL9000Settings.LevelUserUnit = MeasurementUnitConverter.GetUnitType(value);
                // The same converted value is stored in both the BL9000 settings and PortInfo so
                // they stay in step.
                PortInfo.LevelUnit = MeasurementUnitConverter.GetUnitType(value);
             
                // A null name refreshes every binding, because values shown in level units depend
                // on this choice.
                OnPropertyChanged(null);
            }
        }

        private void OnRestoreDefaultsCommand()
        {
            string message = string.Format("Defaults restored for the {0} on port {1}", PortInfo.SensorType, PortNumber);
            _logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
            // Settings are cleared before the primary device lookup so FindIndex sees the default
            // PrimaryDeviceId.
            PortInfo.BL9000Settings.Clear();
            PortInfo.FlowSettings.Clear();
            // The nested flow settings may be absent, so they are cleared only when present.
            if (PortInfo.BL9000Settings.BL9000FlowSettings != null)
              PortInfo.BL9000Settings.BL9000FlowSettings.Clear();
            // FindIndex gives -1 when no primary device matches the default id. Forgetting the
            // current index makes the setter load the device's defaults and a new device view also
            // when the default device is already selected.
            _previousSelectedIndex = -1;
            PrimaryDeviceSelectedIndex = PrimaryDeviceList.FindIndex(item => item.Type == PortInfo.FlowSettings.PrimaryDeviceId);

            // Units are reset after the device selection, then a null-name notification refreshes
            // the whole page.
            PortInfo.SetDisplayUnitsToPreferredUnits();
            OnPropertyChanged(null);
        }
        #endregion

        #endregion

        #endregion
    }
}
