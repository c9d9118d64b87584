/*
 * View model for a dialog that restores an instrument's factory defaults and closes itself when
 * the work ends. The constructor resolves the connection manager through the service locator,
 * keeps its instrument as an IFS950Connection and registers a weak property-change listener on the
 * manager. The restore command starts an asynchronous call whose progress callback updates
 * StatusMessage and whose completion callback closes the dialog or shows the error.
 * IsRestoreFactoryDefaultsInProgress is the shared flag: it disables both commands and stops a
 * disconnect from closing the dialog mid-run.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Communications.Progress;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.FS950.Dialogs.RestoreFactoryDefaults
{
	public class RestoreFactoryDefaultsDialogViewModel : ViewModelBase
	{
		#region Constructors

		public RestoreFactoryDefaultsDialogViewModel()
		{
			// Get our instrument connection manager
			InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();

			// We will need to cast our generic instrument connection to an FS950 connection later
			FS950Connection = InstrumentConnectionManager.Instrument as IFS950Connection;

			// We need to listen for service connection status while our dialog is active to determine when our task is complete.
			PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);

			// The commands must exist before IsRestoreFactoryDefaultsInProgress is ever set,
			// because its setter calls RaiseCanExecuteChanged on both of them.
			RestoreFactoryDefaultsCommand = new DelegateCommand(RestoreFactoryDefaults, RestoreFactoryDefaultsCanExecute);
			CancelCommand = new DelegateCommand(Cancel, CancelCanExecute);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Handles the weak PropertyChanged events registered in the constructor; returns true only
		/// for property-change events sent by the connection manager, and false for anything else.
		/// </summary>
		public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			PropertyChangedEventArgs ev = e as PropertyChangedEventArgs;
			if (ev == null)
				return false;

			if (sender is IInstrumentConnectionManager)
			{
				switch (ev.PropertyName)
				{
				// A null property name is handled like ConnectState, since it signals that any
				// property may have changed.
				case null:
				case "ConnectState":
					// For example, ConnectState Disconnected with no restore running closes the
					// dialog, while the same state during a restore leaves it open.
					if ((sender as IInstrumentConnectionManager).ConnectState == Infrastructure.Services.InstrumentConnection.ConnectState.Disconnected
						&& !IsRestoreFactoryDefaultsInProgress)
						DoCloseWindow();
					break;
				default:
					break;
				}
				return true;
			}

			return false;
		}

		#endregion

		#region Bindable Properties

		public bool IsRestoreFactoryDefaultsInProgress
		{
			get
			{
				return m_isRestoreFactoryDefaultsInProgress;
			}
			set
			{
				m_isRestoreFactoryDefaultsInProgress = value;

				OnPropertyChanged("IsRestoreFactoryDefaultsInProgress");
				// Both commands' CanExecute read this flag, so raising here greys out Restore and
				// Cancel during a run and enables them again after a failed run.
				RestoreFactoryDefaultsCommand.RaiseCanExecuteChanged();
				CancelCommand.RaiseCanExecuteChanged();
			}
		}

		public string StatusMessage
		{
			get
			{
				return m_statusMessage;
			}
			set
			{
				m_statusMessage = value;

				OnPropertyChanged("StatusMessage");
			}
		}

		#endregion

		#region Commands

		/// <summary>
		/// Command to cancel / close this dialog.
		/// </summary>
		public DelegateCommand CancelCommand { get; private set; }
		void Cancel()
		{
			DoCloseWindow();
		}
		bool CancelCanExecute()
		{
			return !IsRestoreFactoryDefaultsInProgress;
		}

		/// <summary>
		/// Command to restore the instrument's factory defaults.
		/// </summary>
		public DelegateCommand RestoreFactoryDefaultsCommand { get; private set; }
		/// <summary>
		/// Steps run in order: clear the old status, lock the commands, then start the task, so the
		/// UI is locked before any callback can arrive.
		/// </summary>
		void RestoreFactoryDefaults()
		{
			// Clear any status message from a previous run
			StatusMessage = string.Empty;

			// Update the command states
			IsRestoreFactoryDefaultsInProgress = true;

			// Create the callbacks
			CompletionStatus<FS950ConnectionPayloadBase> completionStatus = new CompletionStatus<FS950ConnectionPayloadBase>(OnRestoreFactoryDefaultsComplete);
			Infrastructure.Communications.Progress<RestoreFactoryDefaultsProgress> progress = new Infrastructure.Communications.Progress<RestoreFactoryDefaultsProgress>(OnRestoreFactoryDefaultsProgress);

			// Run the task
			FS950Connection.RestoreFactoryDefaults(completionStatus, progress);
		}
		bool RestoreFactoryDefaultsCanExecute()
		{
			return !IsRestoreFactoryDefaultsInProgress;
		}
		/// <summary>
		/// A payload whose Exception is null counts as success and closes the dialog; otherwise the
		/// commands are unlocked and the exception message is shown.
		/// </summary>
		private void OnRestoreFactoryDefaultsComplete(FS950ConnectionPayloadBase payload)
		{
			if (payload.Exception == null)
			{
				DoCloseWindow();
			}
			else
			{
				// Reset the command states
				IsRestoreFactoryDefaultsInProgress = false;

				// Update the UI
				StatusMessage = payload.Exception.Message;
			}
		}
		/// <summary>
		/// The status text is a resource prefix followed by the elapsed seconds, for example the
		/// rebooting prefix plus 12 when ElapsedSeconds is 12; other task types leave the message
		/// unchanged.
		/// </summary>
		private void OnRestoreFactoryDefaultsProgress(RestoreFactoryDefaultsProgress progress)
		{
			switch (progress.ConnectionTaskType)
			{
			case ConnectionTaskType.RestoringFactoryDefaults:
				// Show our elapsed so far.
				StatusMessage = Resources.FS950_Dialogs_RestorefactoryDefaults_RestoreFactoryDefaultsDialogViewModel_StatusMessage_RestoringDefaults + progress.ElapsedSeconds;
				break;
			case ConnectionTaskType.RebootingLogger:
				// Show our elapsed so far.
				StatusMessage = Resources.FS950_Dialogs_RestorefactoryDefaults_RestoreFactoryDefaultsDialogViewModel_StatusMessage_Rebooting + progress.ElapsedSeconds;
				break;
			default:
				break;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Both connection properties are set only in the constructor.
		/// </summary>
		private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }
		private IFS950Connection FS950Connection { get; set; }

		#endregion

		#region Private Objects

		bool m_isRestoreFactoryDefaultsInProgress;
		string m_statusMessage;

		#endregion
	}
}
