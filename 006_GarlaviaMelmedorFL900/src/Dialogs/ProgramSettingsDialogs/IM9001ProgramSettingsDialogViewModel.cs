/*
 * Adds a baud-rate choice and a restore-defaults command to the shared port settings view model,
 * for a port whose sensor keeps its settings in IM9001Settings. The base constructor has already
 * chosen the port and built the primary-device view before this constructor runs. This constructor
 * then turns off the unit and wizard flags. When the programming data needs a live connection, the
 * view model also listens weakly to the connection manager so that UiEnabled follows its
 * ConnectState, and Dispose removes that listener under the same condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Prism.Logging;

namespace Garlavia.Melmedor.FL900.Dialogs.ProgramSettingsDialogs
{
    public class IM9001ProgramSettingsDialogViewModel : ProgramSettingsDialogViewModelBase
    {
        public IM9001ProgramSettingsDialogViewModel(IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            // The fixed list of rates offered to the user; SelectedBaudRate maps the stored rate
            // onto one of these entries.
            BaudRateList = new List<int> { 1200, 2400, 9600, 19200 };
            // These overwrite the true values that the base constructor set just before this body
            // runs.
            HasUnits = false;
            HasWizard = false;

            // Without a required connection the manager is never resolved and stays null;
            // UiEnabled and Dispose check the same flag before touching it.
            if (!ProgrammingData.ConnectionRequired) return;
            InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            System.ComponentModel.PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);
        }

        #region Properties

        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        public bool UiEnabled
        {
            get
            {
                // Disabled only while a required connection is in the Fault state; when no
                // connection is required the UI is always enabled.
                return (ProgrammingData.ConnectionRequired) ? InstrumentConnectionManager.ConnectState != ConnectState.Fault : true;
            }
        }
        public List<int> BaudRateList { get; private set; }

        public int SelectedBaudRate
        {
            // Returns the stored rate when it is one of the listed values and 0 otherwise, e.g. a
            // stored 4800 yields 0, which matches no list entry.
            get { return BaudRateList.Where(x => x == PortInfo.IM9001Settings.BaudRate).FirstOrDefault(); }
            // Writes straight to the port settings without raising a change notification; restore
            // defaults refreshes it through OnPropertyChanged(null).
            set { PortInfo.IM9001Settings.BaudRate = value; }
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
                        // Mirrors the constructor, which registered this listener only when a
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

             // Sensor-port changes are passed to the base handler, which refreshes the unit
             // bindings.
             if (sender is SensorPortManager)
             {
                 return base.ReceiveWeakEvent(managerType, sender, e);
             }
             else if (sender is IInstrumentConnectionManager)
             {
                 switch (pcea.PropertyName)
                 {
                     case "ConnectState":
                         // Only ConnectState affects UiEnabled; other connection-manager
                         // properties are acknowledged without any action.
                         OnPropertyChanged("UiEnabled");
                         break;
                 }
                 return true;
             }
             return true;
         }

         #endregion

         #region RestoreDefaultsCommand

         private ICommand _restoreDefaultsCommand;
         public ICommand RestoreDefaultsCommand
         {
             get { return _restoreDefaultsCommand ?? (_restoreDefaultsCommand = new DelegateCommand(OnRestoreDefaultsCommand)); }
         }

         private void OnRestoreDefaultsCommand()
         {
             var message = string.Format("Defaults restored for the {0} on port {1}", PortInfo.SensorType, PortNumber);
             _logger.Log(message, Category.Info, Priority.Low);

             // Clear first so that the index lookup below finds the default PrimaryDeviceId.
             // Forgetting the current index makes the reselection dispose the old device view and
             // load that device's defaults, also when the default device is already selected.
             PortInfo.IM9001Settings.Clear();
             PortInfo.FlowSettings.Clear();
             _previousSelectedIndex = -1;
             PrimaryDeviceSelectedIndex = PrimaryDeviceList.FindIndex(item => item.Type == PortInfo.FlowSettings.PrimaryDeviceId);
             // Puts the display units back to the preferred ones after the settings were cleared.
             PortInfo.SetDisplayUnitsToPreferredUnits();
             // A null name refreshes every binding, including SelectedBaudRate, whose setter
             // raises nothing itself.
             OnPropertyChanged(null);
         }

         #endregion
    }
}
