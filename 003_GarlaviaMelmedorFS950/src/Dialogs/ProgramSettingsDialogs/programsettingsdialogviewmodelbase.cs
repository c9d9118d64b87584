using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Events;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.Views;
using Garlavia.Melmedor.PrimaryDevice;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.InstrumentDescriptor;

namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
{
	/// <summary>
	/// Base class for view models that manage program settings dialogs.
	/// </summary>
	public class ProgramSettingsDialogViewModelBase : ViewModelBase
	{
		#region Constructors/Initializers

		/// <summary>
		/// Initializes a new instance of the <see cref="ProgramSettingsDialogViewModelBase"/> class.
		/// </summary>
		/// <param name="programmingData">The programming data.</param>
		/// <param name="portNumber">The port number.</param>
		public ProgramSettingsDialogViewModelBase(IProgrammingData programmingData, byte portNumber)
		{
			// get services
			_logger = ServiceLocator.Current.GetInstance< ILoggerFacade >();
			// The pH subclass resolves this same service again into its own property.
			_fs950DialogService = ServiceLocator.Current.GetInstance< IFS950DialogService >();

			// initialize
			_previousSelectedIndex = -1;

			// get programming data
			ProgrammingData = programmingData;

			// get sensor port information
			PortNumber = portNumber;

			// determine sensor port information
			switch (portNumber) {
				// Ports 1 to 4 map to Port1Sensor to Port4Sensor. Any other number throws before
				// the lists, listeners or logging are set up, so PortInfo is never null after the
				// constructor.
				case 1:
					PortInfo = programmingData.Port1Sensor;
					break;

				case 2:
					PortInfo = programmingData.Port2Sensor;
					break;

				case 3:
					PortInfo = programmingData.Port3Sensor;
					break;

				case 4:
					PortInfo = programmingData.Port4Sensor;
					break;

				default:
					throw new ArgumentException("Invalid Port Number");
			}

			// load primary devices
			PrimaryDeviceList = PrimaryDevices.GetSupportedPrimaryDevices(PortInfo.SensorType);

			// load primary device
			LoadPrimaryDeviceData();

			// by default units is available
			HasUnits = true;

			// enable setup wizard command if the connection is required
			if (ProgrammingData.ConnectionRequired) {
				// HasWizard stays false otherwise. Subclass constructors run after this and may
				// overwrite it.
				HasWizard = true;
			}

			// check if we have installation data
			if (ProgrammingData is ProgrammingDataInstallation) {
				IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance< IEventAggregator >();

				// Only installation data subscribes. Otherwise LoggerInstrumentDescriptor stays
				// null and SetupWizardCommandEnabled always returns false.
				eventAggregator.GetEvent< LoggerInstrumentDescriptorUpdatedEvent >().Subscribe(OnLoggerInstrumentDescriptorUpdated);
			}

			// listen for changes
			PropertyChangedEventManager.AddListener(PortInfo, this, string.Empty);
			// These are weak listeners, so neither source keeps this view model alive. The empty
			// name subscribes to every property change. Events arrive in ReceiveWeakEvent.
			PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);

			string message = string.Format("Settings dialog initialized for the {0} on port {1}", PortInfo.SensorType, PortNumber);
			_logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
		}

		#endregion // Constructors/Initializers


		#region Properties

		/// <summary>
		/// Gets the programming data.
		/// </summary>
		/// <value>
		/// The programming data.
		/// </value>
		public IProgrammingData ProgrammingData {
			get; private set;
		}

		/// <summary>
		/// Gets the port number.
		/// </summary>
		/// <value>
		/// The port number.
		/// </value>
		public byte PortNumber {
			get; private set;
		}


		/// <summary>
		/// Gets the port information.
		/// </summary>
		/// <value>
		/// The port information.
		/// </value>
		public SensorPortManager PortInfo {
			get; private set;
		}


		/// <summary>
		/// Gets the level base unit.
		/// </summary>
		/// <value>
		/// The level base unit.
		/// </value>
		public MeasurementUnitType LevelBaseUnit { get { return MeasurementUnitType.Meter; } }


		/// <summary>
		/// Gets or sets the level user unit.
		/// </summary>
		/// <value>
		/// The level user unit.
		/// </value>
		public virtual MeasurementUnitType LevelUserUnit {
			get {
				return PortInfo.LevelUnit.GetUnitType();
			}
			set {
				PortInfo.LevelUnit = value.GetUnitType();

				OnPropertyChanged( );
			}
		}

		/// <summary>
		/// Gets the level user unit text.
		/// </summary>
		/// <value>
		/// The level user unit text.
		/// </value>
		public string LevelUserUnitText { get { return LevelUserUnit.GetShortName( ); } }


		/// <summary>
		/// Gets the velocity base unit.
		/// </summary>
		/// <value>
		/// The velocity base unit.
		/// </value>
		public MeasurementUnitType VelocityBaseUnit { get { return MeasurementUnitType.Meters_Per_Second; } }


		/// <summary>
		/// Gets or sets the velocity user unit.
		/// </summary>
		/// <value>
		/// The velocity user unit.
		/// </value>
		public MeasurementUnitType VelocityUserUnit {
			get {
				return PortInfo.VelocityUnit.GetUnitType( );
			}
			set {
				PortInfo.VelocityUnit = value.GetUnitType( );

				OnPropertyChanged( );
			}
		}

		/// <summary>
		/// Gets the velocity user unit text.
		/// </summary>
		/// <value>
		/// The velocity user unit text.
		/// </value>
		public string VelocityUserUnitText { get { return VelocityUserUnit.GetShortName( ); } }


		/// <summary>
		/// Gets the base flow unit.
		/// </summary>
		/// <value>
		/// The flow base unit.
		/// </value>
		public MeasurementUnitType FlowBaseUnit { get { return MeasurementUnitType.Cubic_Meters_Per_Second; } }


		/// <summary>
		/// Gets or sets the flow user unit.
		/// </summary>
		/// <value>
		/// The flow user unit.
		/// </value>
		public MeasurementUnitType FlowUserUnit {
			get {
				return PortInfo.FlowUnit.GetUnitType( );
			}
			set {
				PortInfo.FlowUnit = value.GetUnitType( );

				OnPropertyChanged( );
			}
		}

		/// <summary>
		/// Gets the flow user unit text.
		/// </summary>
		/// <value>
		/// The flow user unit text.
		/// </value>
		public string FlowUserUnitText { get { return FlowUserUnit.GetShortName( ); } }


		/// <summary>
		/// Gets a value indicating whether this instance is fixed primary device settings.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is fixed primary device settings; otherwise, <c>false</c>.
		/// </value>
		public bool IsAreaSpecificPrimaryDevice {
			get {
				return _isAreaSpecificPrimaryDevice;
			}
		}


		/// <summary>
		/// Gets or sets the index of the primary device selected.
		/// </summary>
		/// <value>
		/// The index of the primary device selected.
		/// </value>
		public int PrimaryDeviceSelectedIndex {
			get {
				// Returns -1 until a device has been selected, and again after
				// LoadPrimaryDeviceData resets it.
				return _previousSelectedIndex;
			}
			set {
				// This stays true only when no device view exists yet, which is the first load. In
				// that case the stored FlowSettings are kept instead of being reset.
				bool primaryDeviceViewLoaded = true;

				// check if it's the same as the previous one or if it's not valid
				if (value == _previousSelectedIndex) {
					// Selecting the same index again does nothing, so the current flow settings
					// are not cleared.
					return;
				}

				// The value must be a valid index into PrimaryDeviceList. An out-of-range value,
				// including -1, throws here before any state changes.
				string message = string.Format("'{0}' selected for the {1} on port {2}", PrimaryDeviceList[ value ].Name, PortInfo.SensorType, PortNumber);
				_logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

				// check if we have a primary device view
				if (_selectedPrimaryDevice != null) {
					// The cast requires DataContext to be IDisposable or null; any other type
					// throws.
					IDisposable primaryDeviceViewModel = (IDisposable)_selectedPrimaryDevice.DataContext;
					// The old view model is detached from its view before it is disposed.
					_selectedPrimaryDevice.DataContext = null;

					if (primaryDeviceViewModel != null) {
						primaryDeviceViewModel.Dispose();
					}
					// An existing view means the device is being changed. The stored flow settings
					// are then cleared and reinitialized below.
					primaryDeviceViewLoaded = false;
				}

				// check if there was a primary device view loaded
				if(!primaryDeviceViewLoaded) {
					// clear
					PortInfo.FlowSettings.Clear();
				}

				// reset values
				PortInfo.FlowSettings.PrimaryDeviceId = PrimaryDeviceList[ value ].Type;

				// check if it's fixed or flexible
				if ((PortInfo.FlowSettings.PrimaryDeviceId == PrimaryDeviceType.Universal) || (PortInfo.FlowSettings.PrimaryDeviceId == PrimaryDeviceType.IvtEmbeddedHP)
				   || (PortInfo.FlowSettings.PrimaryDeviceId == PrimaryDeviceType.IvtEmbeddedHVStep) || (PortInfo.FlowSettings.PrimaryDeviceId == PrimaryDeviceType.IvtFlumeHP)
				   || (PortInfo.FlowSettings.PrimaryDeviceId == PrimaryDeviceType.IvtFlumeHVStep)) {
					// Universal and the four Ivt embedded or flume types count as area-specific.
					// Every other type does not.
					_isAreaSpecificPrimaryDevice = true;
				}
				else {
					_isAreaSpecificPrimaryDevice = false;
				}

				// This runs only on a device change. It replaces the cleared max level and the
				// five arguments with the new device's initial parameters. On first load the
				// stored values are kept.
				if(!primaryDeviceViewLoaded) {
					// update the max level, this will fix issues with values out of range when changing the cross section type
					PrimaryDeviceParameters primaryDeviceParameters = PrimaryDeviceInitializer.Initialize(PortInfo.FlowSettings.PrimaryDeviceId);

					PortInfo.FlowSettings.MaxLevel = primaryDeviceParameters.MaxLevel;
					PortInfo.FlowSettings.PrimaryDeviceArgumentValue1 = primaryDeviceParameters.Arg1;
					PortInfo.FlowSettings.PrimaryDeviceArgumentValue2 = primaryDeviceParameters.Arg2;
					PortInfo.FlowSettings.PrimaryDeviceArgumentValue3 = primaryDeviceParameters.Arg3;
					PortInfo.FlowSettings.PrimaryDeviceArgumentValue4 = primaryDeviceParameters.Arg4;
					PortInfo.FlowSettings.PrimaryDeviceArgumentValue5 = primaryDeviceParameters.Arg5;
				}

				// create primary device
				PrimaryDeviceView = PrimaryDevices.CreateView( PrimaryDeviceList[ value ].Type, ProgrammingData, PortNumber );

				// set new primary device type
				_previousSelectedIndex = value;

				OnPropertyChanged( "PrimaryDeviceSelectedIndex" );
				OnPropertyChanged( "IsAreaSpecificPrimaryDevice" );
				// IsVelocityInputPortAvilable depends on PrimaryDeviceId, so it is raised again
				// after the device changes.
				OnPropertyChanged( "IsVelocityInputPortAvilable" );
			}
		}


		/// <summary>
		/// Gets the primary device view.
		/// </summary>
		/// <value>
		/// The primary device view.
		/// </value>
		public UserControl PrimaryDeviceView {
			get {
				return _selectedPrimaryDevice;
			}
			private set {
				// The setter does not dispose the previous view. Callers must dispose its view
				// model before replacing it.
				_selectedPrimaryDevice = value;
				OnPropertyChanged( "PrimaryDeviceView" );
			}
		}


		/// <summary>
		/// Gets the primary device list.
		/// </summary>
		/// <value>
		/// The primary device list.
		/// </value>
		public List< PrimaryDeviceInfo > PrimaryDeviceList { get; private set; }


		/// <summary>
		/// Gets a value indicating whether this instance has units.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance has units; otherwise, <c>false</c>.
		/// </value>
		public bool HasUnits { get; protected set; }


		/// <summary>
		/// Gets a value indicating whether this instance has a setup wizard.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance has a setup wizard; otherwise, <c>false</c>.
		/// </value>
		public bool HasWizard { get; protected set; }


		/// <summary>
		/// Gets the logger instrument descriptor.
		/// </summary>
		/// <value>
		/// The logger instrument descriptor.
		/// </value>
		protected IInstrumentDescriptor LoggerInstrumentDescriptor { get; private set; }

		#endregion // Properties


		#region Disposable

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <see cref="ProgramSettingsDialogViewModelBase"/> is reclaimed by garbage collection.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!Disposed) {
				if (disposing) {
					// The PortInfo listener is removed only on an explicit Dispose. The guard
					// keeps a repeated call from removing it twice.
					PropertyChangedEventManager.RemoveListener(PortInfo, this, string.Empty);
				}
			}

			// The base is called on every call, including repeated ones; the guard above covers
			// only this class's cleanup.
			base.Dispose(disposing);
		}

		#endregion // Disposable


		#region Event Publications/Subscriptions

		/// <summary>
		/// Called when the logger instrument descriptor is updated.
		/// </summary>
		/// <param name="instrumentDescriptor">The instrument descriptor.</param>
		void OnLoggerInstrumentDescriptorUpdated(IInstrumentDescriptor instrumentDescriptor)
		{
			// Raising CanExecuteChanged makes the wizard command re-check the port's sensor type
			// against the new descriptor.
			LoggerInstrumentDescriptor = instrumentDescriptor;

			// update command status
			SetupWizardCommand.RaiseCanExecuteChanged();
		}


		/// <summary>
		/// Receives the weak event.
		/// </summary>
		/// <param name="managerType">Type of the manager.</param>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		/// <returns></returns>
		public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			// cast event data
			PropertyChangedEventArgs propertyChangedEventArgs = e as PropertyChangedEventArgs;

			if(propertyChangedEventArgs == null) {
				// Returning false tells the weak event manager that events other than property
				// changes were not handled.
				return false;
			}

			// check if it's the programming data
			if(sender is ProgrammingData) {
				switch(propertyChangedEventArgs.PropertyName) {
					case "LevelUnit":
						// Unit changes on the programming data are pushed into this port through
						// the unit setters. The setters write PortInfo and raise notifications.
						LevelUserUnit = ProgrammingData.LevelUnit.GetUnitType();
						break;

					case "VelocityUnit":
						VelocityUserUnit = ProgrammingData.VelocityUnit.GetUnitType();
						break;

					case "FlowUnit":
						FlowUserUnit = ProgrammingData.FlowUnit.GetUnitType();
						break;
				}
			}
			else if(sender is SensorPortManager) {
				switch(propertyChangedEventArgs.PropertyName) {
					// A null or empty name means all properties changed. It is passed on as a
					// general notification.
					case null:
					case "":
					case "LevelUnit":
					case "VelocityUnit":
					case "FlowUnit":
						OnPropertyChanged();
						break;
				}
			}
			else {
				// Returns false for any sender that is neither the programming data nor the sensor
				// port.
				return false;
			}

			// all done
			return true;
		}

		#endregion // Events Publications/Subscriptions


		#region Utility Methods

		/// <summary>
		/// Loads the primary device data.
		/// </summary>
		public void LoadPrimaryDeviceData()
		{
			// check if we have a primary device view
			if(_selectedPrimaryDevice != null) {
				// The cast requires DataContext to be IDisposable or null.
				IDisposable primaryDeviceViewModel = (IDisposable)_selectedPrimaryDevice.DataContext;
				_selectedPrimaryDevice.DataContext = null;

				if (primaryDeviceViewModel != null) {
					primaryDeviceViewModel.Dispose();
				}
			}

			// reset
			_previousSelectedIndex = -1;
			// Resetting both values makes the selection below take the first-load path. The setter
			// then keeps the stored FlowSettings instead of clearing them, and -1 stops the
			// same-index early return. With a null or empty list nothing is selected and the view
			// stays null.
			_selectedPrimaryDevice = null;

			// check if we have a primary device list
			if(PrimaryDeviceList != null && PrimaryDeviceList.Count > 0) {
				// find the selected primary device by id
				int primaryDeviceIndex = PrimaryDeviceList.FindIndex(item => item.Type == PortInfo.FlowSettings.PrimaryDeviceId);

				// check if it was not found
				if(primaryDeviceIndex == -1) {
					// A stored device that is not in the list falls back to the first entry.
					// PrimaryDeviceId is overwritten with that entry's type, but the other flow
					// settings are kept. For example, with list [A, B] and stored C, index 0 is
					// selected and the id becomes A.
					primaryDeviceIndex = 0;
				}

				// select it
				PrimaryDeviceSelectedIndex = primaryDeviceIndex;
			}
		}

		#endregion // Utility Methods


		#region Commands

		/// <summary>
		/// Gets the setup wizard command.
		/// </summary>
		/// <value>
		/// The setup wizard command.
		/// </value>
		public DelegateCommand SetupWizardCommand {
			get {
				// The command is created once. Its CanExecute comes from SetupWizardCommandEnabled
				// and is re-evaluated when a new descriptor arrives.
				return _setupWizardCommand ?? ( _setupWizardCommand = new DelegateCommand(OnSetupWizardCommand, SetupWizardCommandEnabled ) );
			}
		}


		/// <summary>
		/// Determines whether the setup wizard command is enabled.
		/// </summary>
		/// <returns>
		/// Returns <c>true</c> if the setup wizard command is enabled; otherwise <c>false</c>.
		/// </returns>
		protected virtual bool SetupWizardCommandEnabled()
		{
			// Port numbers 1 to 4 map to PortSensors indexes 0 to 3; port 3 checks PortSensors[2].
			// The command is enabled only after a descriptor has arrived and its sensor type for
			// this port matches.
			return (PortInfo != null && (LoggerInstrumentDescriptor != null && PortInfo.SensorType == LoggerInstrumentDescriptor.PortSensors[ PortNumber - 1 ]) );
		}


		/// <summary>
		/// Default implementation of the setup wizard command.
		/// </summary>
		protected virtual void OnSetupWizardCommand()
		{
		}

		#endregion // Commands

		#region This is a work around for SOFT-223

		/// <summary>
		///  use this properity to enable/disable the sourve rinput port for the velocity
		/// </summary>
		/// <value>Boolean.</value>
		public bool IsVelocityInputPortAvilable {
			get {
				// The velocity input port is unavailable only for CrossSectionalArea.
				if(PortInfo.FlowSettings.PrimaryDeviceId != PrimaryDeviceType.CrossSectionalArea)
					return true;
				else
					return false;
			}
		}

		#endregion


		/// <summary>
		/// The logger.
		/// </summary>
		protected readonly ILoggerFacade _logger;

		/// <summary>
		/// The FS950 dialog service.
		/// </summary>
		protected readonly IFS950DialogService _fs950DialogService;

		/// <summary>
		/// The user control that is currently loaded.
		/// </summary>
		UserControl _selectedPrimaryDevice = null;

		/// <summary>
		/// The previous selected index
		/// </summary>
		protected int _previousSelectedIndex;

		/// <summary>
		/// The setup wizard command object.
		/// </summary>
		DelegateCommand _setupWizardCommand;

		/// <summary>
		/// The is fixed primary device settings.
		/// </summary>
		bool _isAreaSpecificPrimaryDevice = true;
	}
}
