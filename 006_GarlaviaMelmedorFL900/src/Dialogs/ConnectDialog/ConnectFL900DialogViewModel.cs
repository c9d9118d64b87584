/*
 * Holds the serial connection choices for an FL900 instrument: port, Modbus protocol, baud rate
 * and parity. It stores no selection of its own; each Selected property reads and writes the
 * IFL900Connection taken from the service locator, so the connection always carries the current
 * choice. The constructor builds fixed choice lists and restores the last saved selections from
 * application settings, and Dispose writes the selections back. Each accepted setter change raises
 * property notifications and SettingsChanged, and CanConnect decides whether the current
 * selections are enough to connect.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Properties;
using Garlavia.Melmedor.Infrastructure.Comparables;
using Garlavia.Melmedor.Infrastructure.Dialogs.ConnectInstrument;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.FL900.Dialogs.ConnectDialog
{
    public class ConnectFL900DialogViewModel : ViewModelBase, IInstrumentConnectSettingsViewModel
    {
        #region Constructor(s)

        public ConnectFL900DialogViewModel()
		{
		    _enUSCulture = CultureInfo.GetCultureInfo("en-US");
			Logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
		    FL900Connection = ServiceLocator.Current.GetInstance<IFL900Connection>();

            // Create the lists
            ProtocolList = new Collection<ProtocolComparable>
			{
				new ProtocolComparable(Modbus.Garlavia.NBL.eCommProtocol.Modbus_ASCII),
				new ProtocolComparable(Modbus.Garlavia.NBL.eCommProtocol.Modbus_RTU),
			};
            BaudRateList = new Collection<BaudRateComparable>
			{
				new BaudRateComparable(9600),
				new BaudRateComparable(19200),
				new BaudRateComparable(38400),
				new BaudRateComparable(57600),
				new BaudRateComparable(115200),
			};
            ParityList = new ObservableCollection<ParityComparable>
			{
				new ParityComparable(Modbus.Garlavia.NBL.eCommParity.None),
				new ParityComparable(Modbus.Garlavia.NBL.eCommParity.Odd),
				new ParityComparable(Modbus.Garlavia.NBL.eCommParity.Even),
			};

            // Default to the saved values
            SelectedPort = AvailablePorts.Where(x => x.PortName == Settings.Default.CurrentPortName).FirstOrDefault();
            // Protocol and parity are saved as ints, so the enums are cast for comparison, and
            // FirstOrDefault leaves the selection null when no saved value matches. Protocol is
            // restored before parity because the protocol setter may prune ParityList: with a
            // saved Modbus_RTU protocol and a saved parity of None, None is already gone by the
            // next lines and SelectedParity stays null.
            SelectedProtocol = ProtocolList.Where(x => (int)x.ModbusProtocol == Settings.Default.CurrentProtocol).FirstOrDefault();
            SelectedBaudRate = BaudRateList.Where(x => x.BaudRate == Settings.Default.CurrentBaudRate).FirstOrDefault();
			SelectedParity = ParityList.Where(x => (int)x.Parity == Settings.Default.CurrentParity).FirstOrDefault();

			Logger.Log("Created ConnectFL900DialogViewModel.", Category.Debug, Priority.None);
        }

	    #endregion

        #region Properites and Fields

	    private ILoggerFacade Logger { get; set; }
	    private IFL900Connection FL900Connection { get; set; }

		#endregion

        #region Methods

	    /// <summary>
	    /// Settings are saved only while Disposed is still false, and before the base class runs
	    /// its own disposal.
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
            // Prevent multiple event handling
	        if (!Disposed)
            {
                SaveSettings();
            }

            // Handle the base class disposal
            base.Dispose(disposing);
	    }

        /// <summary>
        /// Keeps the None parity entry only for non-RTU protocols. For example, switching from
        /// Modbus_ASCII to Modbus_RTU leaves Odd, Even; switching back inserts None at index 0,
        /// restoring the None, Odd, Even order built in the constructor.
        /// </summary>
        private void UpdateParityList()
        {
            // Figure out what should be in the list
            ParityComparable item;
            try
            {
                // Single throws InvalidOperationException when no None entry exists, which the
                // catch turns into null.
                item = ParityList.Where(x => x.Parity == Modbus.Garlavia.NBL.eCommParity.None).Single();
            }
            catch (InvalidOperationException)
            {
                // Not in the list
                item = null;
            }

            // Reads SelectedProtocol without a null check, so a protocol must be set before this
            // runs.
            if (SelectedProtocol.ModbusProtocol == Modbus.Garlavia.NBL.eCommProtocol.Modbus_RTU)
            {
                // If not empty then remove it
                if (item != null)
                {
                    ParityList.Remove(item);
                }
            }
            else
            {
                // Add the empty parity
                if (item == null)
                {
                    ParityList.Insert(0, new ParityComparable(Modbus.Garlavia.NBL.eCommParity.None));
                }
            }
        }

        /// <summary>
        /// An unselected port is saved as an empty string, while a null protocol, baud rate or
        /// parity leaves the previously saved value in place.
        /// </summary>
        private void SaveSettings()
        {
            // Save the settings as defaults
            Settings.Default.CurrentPortName = SelectedPort != null ? SelectedPort.PortName : string.Empty;
            if (SelectedProtocol != null)
            {
                Settings.Default.CurrentProtocol = (int)SelectedProtocol.ModbusProtocol;
            }
            if (SelectedBaudRate != null)
            {
                Settings.Default.CurrentBaudRate = SelectedBaudRate.BaudRate;
            }
            if (SelectedParity != null)
            {
                Settings.Default.CurrentParity = (int)SelectedParity.Parity;
            }

            // Save the variable
            Settings.Default.Save();
        }

		#endregion

        #region IInstrumentConnectSettingsViewModel - Members

        public ObservableCollection<CommunicationsPortComparable> AvailablePorts
        {
            // The list belongs to the connection; the constructor uses it to find the saved port
            // by name.
            get { return FL900Connection.AvailablePorts; }
        }

        public CommunicationsPortComparable SelectedPort
        {
            get { return FL900Connection.SelectedPort; }
            set
            {
                // Watch for disposing and set to the same value
                if (Disposed || FL900Connection.SelectedPort == value) return;
                FL900Connection.SelectedPort = value;
                OnPropertyChanged("SelectedPort");
                // A new port can change IsVirtualUsb, so both Applies flags are re-announced for
                // the view.
                OnPropertyChanged("BaudRateApplies");
            	OnPropertyChanged("ParityApplies");

				// Notify any subscribers of settings changes
				SettingsChangedHandler();
            }
        }

        public bool IsVirtualUsb
        {
            // With no port selected this is false, which makes BaudRateApplies and ParityApplies
            // true.
            get { return FL900Connection.SelectedPort != null && FL900Connection.SelectedPort.IsUsbSerial; }
        }

        public Collection<ProtocolComparable> ProtocolList { get; private set; }

        public ProtocolComparable SelectedProtocol
        {
            get { return FL900Connection.Protocol; }
            set
            {
                // Watch for disposing and set to the same value
                if (Disposed || FL900Connection.Protocol == value) return;
                FL900Connection.Protocol = value;

                // May need to change the Parity list
                UpdateParityList();

                // Update the properties
                OnPropertyChanged("SelectedProtocol");
                // Announced because UpdateParityList may have removed the selected None entry from
                // the list; the connection's parity value is not changed here.
                OnPropertyChanged("SelectedParity");

				// Notify any subscribers of settings changes
				SettingsChangedHandler();
            }
        }

        public Collection<BaudRateComparable> BaudRateList { get; private set; }

        public BaudRateComparable SelectedBaudRate
        {
            get { return FL900Connection.BaudRate; }
            set
            {
                // Watch for disposing and set to the same value
                if (Disposed || FL900Connection.BaudRate == value) return;
                FL900Connection.BaudRate = value;
                OnPropertyChanged("SelectedBaudRate");

				// Notify any subscribers of settings changes
				SettingsChangedHandler();
            }
        }

        public bool BaudRateApplies
        {
            // Baud rate is not asked for on a USB virtual serial port.
            get { return IsVirtualUsb == false; }
        }

        public ObservableCollection<ParityComparable> ParityList { get; private set; }

        public ParityComparable SelectedParity
        {
            get { return FL900Connection.Parity; }
            set
            {
                // Watch for disposing and set to the same value
                if (Disposed || FL900Connection.Parity == value) return;
                FL900Connection.Parity = value;
                OnPropertyChanged("SelectedParity");

				// Notify any subscribers of settings changes
				SettingsChangedHandler();
            }
        }

        public bool ParityApplies
        {
            get { return IsVirtualUsb == false; }
        }

        public event EventHandler<EventArgs> SettingsChanged;
		private void SettingsChangedHandler()
		{
			// The delegate is copied before the null check, so a handler that unsubscribes between
			// the check and the call cannot leave a null to invoke.
			EventHandler<EventArgs> handler = SettingsChanged;
			if (handler != null)
			{
				handler.Invoke(this, EventArgs.Empty);
			}
		}

        /// <summary>
        /// Port and protocol are always required; baud rate and parity are required only on a port
        /// that is not USB virtual serial. For example, a USB port with Modbus_ASCII and no parity
        /// can connect, but a plain serial port needs all four selections.
        /// </summary>
        public Boolean CanConnect()
		{
			// Must have a port and protocol
		    Boolean connect = SelectedPort != null && SelectedProtocol != null;

		    if (connect && BaudRateApplies)
		    {
				// If the baud rate applies then check that it is selected too
                connect = SelectedBaudRate != null;
		    }

			if (connect && ParityApplies)
			{
				// If the parity applies then check that it is selected too
				connect = SelectedParity != null;
			}

		    return connect;
		}

		#endregion

		#region Internationalization members

		private readonly IFormatProvider _enUSCulture;

		#endregion
    }
}
