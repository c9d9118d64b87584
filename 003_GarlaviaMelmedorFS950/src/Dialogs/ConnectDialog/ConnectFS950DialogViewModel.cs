/*
 * Supplies the port-selection settings for connecting to an FS950 instrument. The port list and
 * the selected port live on the shared IFS950Connection from the service locator, and this view
 * model only reads and writes them there. On creation it preselects the port whose name matches
 * the saved setting, and it retries that match when ports are added while none is selected. Each
 * real change of selection raises SettingsChanged, and disposal saves the selected port's name
 * back to user settings.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Properties;

using Garlavia.Melmedor.Infrastructure.Comparables;
using Garlavia.Melmedor.Infrastructure.Dialogs.ConnectInstrument;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.FS950.Dialogs.ConnectDialog
{
    public class ConnectFS950DialogViewModel : ViewModelBase, IInstrumentConnectSettingsViewModel
    {
        #region Constructors/Destructor
        public ConnectFS950DialogViewModel()
        {
            //
            // Obtain services from the ServiceLocator.
            //
            Logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            FS950Connection = ServiceLocator.Current.GetInstance<IFS950Connection>();
            
            //
            // Initialize the SelectedPort.
            //
            SelectedPort = AvailablePorts.Where(x => (x.PortName == Settings.Default.CurrentPortName)).FirstOrDefault();
            AvailablePorts.CollectionChanged += OnAvailablePortsCollectionChanged;
            Logger.Log("Created ConnectFS950DialogViewModel.", Category.Debug, Priority.None);        
        }
        #endregion

        #region Private Injected Services
        private ILoggerFacade Logger { get; set; }
        private IFS950Connection FS950Connection { get; set; }
        #endregion
        
        #region ViewModelBase Overrides
        protected override void Dispose(bool disposing)
        {
            // Settings are saved on the first dispose whatever the disposing flag is, and the
            // collection handler is detached then too.
            if (Disposed == false)
            {
                SaveSettings();
                AvailablePorts.CollectionChanged -= OnAvailablePortsCollectionChanged;
            }
            
            base.Dispose(disposing);
        }
        #endregion
        
        private void OnAvailablePortsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are considered, and only while nothing is selected. Removing the
            // selected port does not clear the selection here.
            if ((SelectedPort == null) && (e.Action == NotifyCollectionChangedAction.Add))
            {
                SelectedPort = AvailablePorts.Where(x => x.PortName == Settings.Default.CurrentPortName).FirstOrDefault();
            }
        }

        #region Private Methods
        private void SaveSettings()
        {
            //
            // Save the last selected port.
            //
            if (SelectedPort != null)
            {
                Settings.Default.CurrentPortName = SelectedPort.PortName;
            }
            
            Settings.Default.Save();
        }
        #endregion
        
        #region Public Properties

        public ObservableCollection<CommunicationsPortComparable> AvailablePorts
        {
            get { return FS950Connection.AvailablePorts; }
        }
        
        public CommunicationsPortComparable SelectedPort
        {
            get { return FS950Connection.SelectedPort; }
            set
            {
                // Assignments are ignored after disposal and when the value is already selected,
                // so SettingsChanged fires only on a real change.
                if ((Disposed == true) || (FS950Connection.SelectedPort == value))
                {
                    return;
                }
                
                FS950Connection.SelectedPort = value;
                OnPropertyChanged("SelectedPort");
                SettingsChangedHandler();
            }
        }

        public bool IsVirtualUsb
        {
            // False when no port is selected.
            get { return ((FS950Connection.SelectedPort != null) && (FS950Connection.SelectedPort.IsUsbSerial == true)); }
        }
        #endregion

        #region IInstrumentConnectSettingsViewModel
        public event EventHandler<EventArgs> SettingsChanged;
        private void SettingsChangedHandler()
        {
            var handler = this.SettingsChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Connecting requires only a selected port, and no other setting is checked.
        /// </summary>
        public bool CanConnect()
        {
            return (SelectedPort != null);
        }
        #endregion
    }
}
