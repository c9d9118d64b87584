using System.Linq;
using System.Collections.Generic;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.Comparables;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950.InstrumentDescriptor;

namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
{
	/// <summary>
	/// Program settings dialog view model for the pH sensor.
	/// </summary>
	public class pHProgramSettingsDialogViewModel : ProgramSettingsDialogViewModelBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="pHProgramSettingsDialogViewModel" /> class.
		/// </summary>
		/// <param name="programmingData">The programming data.</param>
		/// <param name="portNumber">The port number.</param>
		public pHProgramSettingsDialogViewModel(IProgrammingData programmingData, byte portNumber)
			: base(programmingData, portNumber)
		{
			// get services
			FS950DialogService = ServiceLocator.Current.GetInstance< IFS950DialogService >();

			// load ac frequencies
			AcFrequencyList = new List< pHAcFrequencyTypeComparable >() {
				new pHAcFrequencyTypeComparable( pHAcFrequencyType.Hz60 ),
				new pHAcFrequencyTypeComparable( pHAcFrequencyType.Hz50 )
			};

			PowerModeList = new List< pHPowerModeTypeComparable >() {
				new pHPowerModeTypeComparable( pHPowerModeType.Mode4To20mA ),
				new pHPowerModeTypeComparable( pHPowerModeType.ModeSleep )
			};

			// This runs after the base constructor, so it overrides the base's HasWizard = true
			// for data that needs a connection. HasWizard is always false for this dialog.
			HasWizard = false;

			if (ProgrammingData.ConnectionRequired) {
				// The connection manager is resolved only when a connection is required; otherwise
				// it stays null.
				InstrumentConnectionManager = ServiceLocator.Current.GetInstance< IInstrumentConnectionManager >();
			}
		}


		/// <summary>
		/// Gets the Ac frequency list.
		/// </summary>
		/// <value>
		/// The ac frequency list.
		/// </value>
		public List< pHAcFrequencyTypeComparable > AcFrequencyList { get; private set; }


		/// <summary>
		/// Gets or sets the selected ac frequency.
		/// </summary>
		/// <value>
		/// The selected ac frequency.
		/// </value>
		public pHAcFrequencyTypeComparable SelectedAcFrequency {
			// Returns null when the port's stored frequency is not one of the two listed values.
			get {
				// return selected item
				return ( from x in AcFrequencyList where x.pHAcFrequencyType == PortInfo.pHSettings.pHAcFrequency
						 select x ).FirstOrDefault();
			}
			set {
				// The value must not be null; a null selection throws before anything is changed.
				PortInfo.pHSettings.pHAcFrequency = value.pHAcFrequencyType;
				OnPropertyChanged( "SelectedAcFrequency" );
			}
		}


		/// <summary>
		/// Gets the power mode list.
		/// </summary>
		/// <value>
		/// The power mode list.
		/// </value>
		public List< pHPowerModeTypeComparable > PowerModeList { get; private set; }


		/// <summary>
		/// Gets or sets the selected power mode.
		/// </summary>
		/// <value>
		/// The selected power mode.
		/// </value>
		public pHPowerModeTypeComparable SelectedPowerMode {
			get {
				// return selected item
				return ( from x in PowerModeList
						 where x.pHPowerModeType == PortInfo.pHSettings.pHPowerMode
						 select x ).FirstOrDefault();
			}
			set {
				// The value must not be null; a null selection throws before the power mode is
				// written.
				PortInfo.pHSettings.pHPowerMode = value.pHPowerModeType;
				OnPropertyChanged( "SelectedPowerMode" );
			}
		}

		/// <summary>
		/// Gets or sets the instrument connection manager.
		/// </summary>
		/// <value>
		/// The instrument connection manager.
		/// </value>
		private IInstrumentConnectionManager InstrumentConnectionManager {
			get; set;
		}


		/// <summary>
		/// Gets or sets the FS950 dialog service.
		/// </summary>
		/// <value>
		/// The FS950 dialog service.
		/// </value>
		private IFS950DialogService FS950DialogService {
			get; set;
		}


		/// <summary>
		/// Implements Setup Wizard command.
		/// </summary>
		protected override void OnSetupWizardCommand()
		{
			// display setup wizard dialog
			if (ServiceLocator.Current.GetInstance< IFS950DialogService >().ShowSetupWizardDialog(Application.Current.MainWindow, ProgrammingData, PortNumber, Modbus.Garlavia.FS950.Enumerations.SensorType.PhOrpAmmonia)) {
				// load primary device data
				LoadPrimaryDeviceData();
			}
		}


		/// <summary>
		/// Gets a RestoreDefaults command object.
		/// </summary>
		/// <value>
		/// The RestoreDefaults command object.
		/// </value>
		public ICommand RestoreDefaultsCommand {
			get {
				// The command is created on first access and then reused for later bindings.
				return _restoreDefaultsCommand ?? (_restoreDefaultsCommand = new DelegateCommand(OnRestoreDefaultsCommand));
			}
		}


		/// <summary>
		/// Handles the <see cref="RestoreDefaultsCommand" />.
		/// </summary>
		void OnRestoreDefaultsCommand()
		{
			// log the restore
			string message = string.Format("Defaults restored for the {0} on port {1}", PortInfo.SensorType, PortNumber);
			_logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

			// reset values
			if (PortInfo.pHSettings != null) {
				// A port without pH settings is skipped here, but the change notification below
				// still fires.
				PortInfo.pHSettings.Clear();
			}

			// notify that properties have changed
			OnPropertyChanged();
		}


		/// <summary>
		/// The restore defaults command object.
		/// </summary>
		ICommand _restoreDefaultsCommand;
	}
}
