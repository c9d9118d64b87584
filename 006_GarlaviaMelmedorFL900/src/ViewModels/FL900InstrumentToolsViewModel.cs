/*
 * Exported as a non-shared part, so each import gets its own instance. The constructor resolves
 * the FL900 dialog service and wraps three private methods in DelegateCommands for the view to
 * bind. Each command shows one dialog with the application's main window as its owner.
 */
namespace Garlavia.Melmedor.FL900.ViewModels
{
	using System.ComponentModel.Composition;
	using System.Windows;
	using System.Windows.Input;
	using Dialogs;
	using Garlavia.Melmedor.Infrastructure.ViewModels;
	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.ServiceLocation;

	/// <summary>
	/// View model of the FL900 instrument tools: it opens the restore-defaults, clear-data and
	/// firmware-update dialogs for the connected logger.
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class FL900InstrumentToolsViewModel : ViewModelBase
	{
		public FL900InstrumentToolsViewModel()
		{
			// This throws if the service locator has no IFL900DialogService registered when the
			// view model is created.
			this.DialogService = ServiceLocator.Current.GetInstance<IFL900DialogService>();
			this.OpenRestoreDialogCommand = new DelegateCommand(this.OpenRestoreDialog);
			this.OpenClearDialogCommand = new DelegateCommand(this.OpenClearDialog);
			this.OpenFirmwareUpdateDialogCommand = new DelegateCommand(this.OpenFirmwareUpdateDialog);
		}

		public IFL900DialogService DialogService { get; private set; }

		public ICommand OpenRestoreDialogCommand { get; private set; }

		public ICommand OpenClearDialogCommand { get; private set; }

		public ICommand OpenFirmwareUpdateDialogCommand { get; private set; }

		private void OpenRestoreDialog()
		{
			// Application.Current.MainWindow is read each time a command runs, so the dialog's
			// owner is whichever window is main at that moment.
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
