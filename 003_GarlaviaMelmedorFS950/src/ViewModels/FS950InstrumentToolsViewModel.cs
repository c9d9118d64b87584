/*
 * Exposes commands that open the restore-defaults, clear-data and firmware-update dialogs through
 * the IFS950DialogService, plus a Modbus map command. The map command runs two asynchronous reads
 * in a fixed chain. The program template callback stores the settings and starts the instrument
 * descriptor read, whose callback opens the map viewer with both results. The connection, logger
 * and settings are kept in fields because the callbacks run after the command method returns. A
 * failure at either step is logged and ends the chain.
 */
namespace Garlavia.Melmedor.FS950.ViewModels
{
	using System;
	using System.ComponentModel.Composition;
	using System.ComponentModel;

	using System.Windows;
	using System.Windows.Input;

	using Dialogs;
	using Dialogs.ModbusMap;

	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Prism.Logging;

	using Communications;
	using Communications.Payloads;

	using Garlavia.Melmedor.Infrastructure;
	using Garlavia.Melmedor.Infrastructure.Communications;
	using Garlavia.Melmedor.Infrastructure.ViewModels;

	using Microsoft.Practices.ServiceLocation;

	using Modbus.Garlavia.FS950.Enumerations;
	using Modbus.Garlavia.FS950.ProgramSettings;

	using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;

	/// <summary>
	/// Provides instrument tools (such as restore factory defaults) for the FL1500 program.
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class FS950InstrumentToolsViewModel : ViewModelBase
	{
		private readonly Action<bool> _setCurrentStatusPolling;

		private IFS950Connection _fs950Connection;

		private IProgramSettings _instrumentProgramSettings;

		public FS950InstrumentToolsViewModel()
		{
			this.DialogService = ServiceLocator.Current.GetInstance<IFS950DialogService>();
			this.OpenRestoreDialogCommand = new DelegateCommand(this.OpenRestoreDialog);
			this.OpenClearDialogCommand = new DelegateCommand(this.OpenClearDialog);
			this.OpenFirmwareUpdateDialogCommand = new DelegateCommand(this.OpenFirmwareUpdateDialog);
		}

		public IFS950DialogService DialogService { get; private set; }

		public ICommand OpenRestoreDialogCommand { get; private set; }

		public ICommand OpenClearDialogCommand { get; private set; }

		public ICommand OpenFirmwareUpdateDialogCommand { get; private set; }

		ICommand _modbusMapCommand;

		/// <summary>
		/// Gets a command to display the modbus map
		/// </summary>
		public ICommand ModbusMapCommand
		{
			get
			{
				// Created on first access and then cached; its enabled check always returns true,
				// so the command can always run.
				return this._modbusMapCommand ?? (this._modbusMapCommand = new DelegateCommand(this.OnModbusMapCommand, this.ModbusMapCommandEnabled));
			}
		}

		private ILoggerFacade _logger
		{
			get;
			set;
		}

		private IInstrumentConnectionManager InstrumentConnectionManager
		{
			get;
			set;
		}

		/// <summary>
		/// The logger and connection are resolved on each run, before the first read starts,
		/// because both callbacks use them. The cast throws if the current instrument is not an
		/// IFS950Connection.
		/// </summary>
		private void OnModbusMapCommand()
		{
			this._logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
			this._logger.Log("Creating FS950 ModbusMapViewModel.", Category.Debug, Priority.None);

			this.InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
			this._fs950Connection = (IFS950Connection)this.InstrumentConnectionManager.Instrument;

			var completionStatus = new CompletionStatus<ReadProgramTemplatePayload>(this.OnReadProgramSettingsComplete);
			this._fs950Connection.ReadProgramTemplate(completionStatus);
		}

		private void OnReadProgramSettingsComplete(ReadProgramTemplatePayload payload)
		{
			this._logger.Log("OnReadProgramTemplateComplete", Category.Info, Priority.None);

			if (payload.Exception != null)
			{
				this._logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
				// A null property name tells bindings that every property may have changed; no
				// dialog is shown.
				this.OnPropertyChanged((string)null);
				return;
			}

			// Kept for OnReadInstDescriptorComplete, which needs both the settings and the
			// descriptor to open the map.
			this._instrumentProgramSettings = payload.InstProgramSettings;

			var completionStatus = new CompletionStatus<ReadInstrumentDescriptorPayload>(this.OnReadInstDescriptorComplete);
			this._fs950Connection.ReadInstrumentDescriptor(completionStatus);
		}

		private void OnReadInstDescriptorComplete(ReadInstrumentDescriptorPayload payload)
		{
			this._logger.Log("OnReadInstrumentDescriptorComplete", Category.Info, Priority.None);

			if (payload.Exception != null)
			{
				this._logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
				this.OnPropertyChanged((string)null);
				return;
			}

			var modbusMapViewModel = new ModbusMapViewModel();
			// The map viewer is owned by the main window and receives the settings saved in the
			// previous step together with this step's descriptor.
			modbusMapViewModel.ShowMapViewerDialog(Application.Current.MainWindow, this._instrumentProgramSettings, payload.InstrumentDescriptor);
		}

		private bool ModbusMapCommandEnabled()
		{
			return true;
		}

		private void OpenRestoreDialog()
		{
			this.DialogService.ShowRestoreFactoryDefaultsDialog(Application.Current.MainWindow);
		}

		private void OpenClearDialog()
		{
			this.DialogService.ShowClearDataDialog(Application.Current.MainWindow);
		}

		private void OpenFirmwareUpdateDialog()
		{
			this.DialogService.ShowFirmwareUpdateDialog(Application.Current.MainWindow);
		}
	}
}
