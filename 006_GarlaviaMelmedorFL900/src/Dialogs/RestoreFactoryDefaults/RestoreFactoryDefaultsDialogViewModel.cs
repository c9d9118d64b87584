using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Input;

using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.RebootLogger;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.ViewModels;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.FL900.Dialogs.RestoreFactoryDefaults
{
    /// <summary>
    /// Reboots the connected FL900 with factory defaults restored. While it runs, both commands are
    /// disabled and a one-second timer counts elapsed time. The dialog closes itself after showing
    /// the success or error message.
    /// </summary>
    public class RestoreFactoryDefaultsDialogViewModel : ViewModelBase
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the RestoreFactoryDefaultsDialogViewModel class.
        /// </summary>
        public RestoreFactoryDefaultsDialogViewModel()
        {
            // Resolve app services at construction time
            this.AppLogger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            this.CommonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();

            // Create reboot and restore factory defaults handler and attach its event handlers
            this.RebootHandler = new RebootLoggerHandler();
            this.RebootHandler.RebootLoggerStarting += new System.EventHandler<System.EventArgs>(this.OnRebootLoggerStarting);
            this.RebootHandler.RebootLoggerSuccess += new System.EventHandler<System.EventArgs>(this.OnRebootLoggerSuccess);
            this.RebootHandler.RebootLoggerFailed += new System.EventHandler<RebootLoggerFailedEventArgs>(this.OnRebootLoggerFailed);

            // Setup commands
            this.RestoreFactoryDefaultsCommand = new DelegateCommand(this.RestoreFactoryDefaults, this.RestoreFactoryDefaultsCanExecute);
            this.CancelCommand = new DelegateCommand(this.Cancel, this.CancelCanExecute);

            // We should close the dialog if we get disconnected by the user
            this.InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // Weak listener for every property change (empty name), so the connection manager does
            // not keep this dialog alive. The events arrive in ReceiveWeakEvent.
            PropertyChangedEventManager.AddListener(this.InstrumentConnectionManager, this, string.Empty);

            // Setup a timer to display the total time taken to perform restore factory defaults
            this.RebootTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 1) };
            this.RebootTimer.Tick += this.OnRebootTimerTick;
        }

        #endregion

        #region Instrument Connection

        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        #endregion

        #region Restore Factory Defaults In Progress

        /// <summary>
        /// Setting this re-queries both commands, disabling Restore and Cancel while the reboot
        /// runs so the dialog cannot be closed from here mid-operation.
        /// </summary>
        public bool IsRestoreFactoryDefaultsInProgress
        {
            get { return this._isRestoreFactoryDefaultsInProgress; }
            set
            {
                this._isRestoreFactoryDefaultsInProgress = value;
                this.OnPropertyChanged("IsRestoreFactoryDefaultsInProgress");

                ((DelegateCommand)this.RestoreFactoryDefaultsCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)this.CancelCommand).RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Restore Factory Defaults Command

        public DelegateCommand RestoreFactoryDefaultsCommand { get; private set; }
        private RebootLoggerHandler RebootHandler { get; set; }
        private ILoggerFacade AppLogger { get; set; }
        private ICommonDialogService CommonDialog { get; set; }

        #endregion

        #region Status Bar

        public string StatusMessage
        {
            get { return this._statusMessage; }
            set
            {
                this._statusMessage = value;
                this.OnPropertyChanged("StatusMessage");
            }
        }

        public int? StatusTimerValue
        {
            // Values below 1 read as null so the view shows no count until the first tick. Writing
            // null stores 0.
            get { return (this._statusTimerValue < 1) ? (int?)null : (int?)this._statusTimerValue; }
            set
            {
                this._statusTimerValue = !value.HasValue ? 0 : value.Value;
                this.OnPropertyChanged("StatusTimerValue");
            }
        }
  
        #endregion

        #region Reboot Progress Timer

        private DispatcherTimer RebootTimer { get; set; }

        #endregion

        #region Cancel Command

        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Restore Factory Defaults Operation

        private void RestoreFactoryDefaults()
        {
            // Clear status and timer before beginning operation
            this.StatusMessage = string.Empty;
            // Status is cleared and the in-progress flag set before the timer and handler start,
            // so the catch block can undo all of it if the type check or Start throws.
            this.StatusTimerValue = 0;

            // Change the state to update command can execute and put up wait cursor
            this.IsRestoreFactoryDefaultsInProgress = true;

            // Start the progress timer
            this.RebootTimer.IsEnabled = true;
            
            // Call reboot with restore factory defaults procedure
            try
            {
                // Only an IFL900Connection can be rebooted here. Any other instrument, or none,
                // goes straight to the error path below.
                IFL900Connection fl900 = this.InstrumentConnectionManager.Instrument as IFL900Connection;
                if (fl900 == null)
                {
                    throw new System.InvalidOperationException("Instrument is not an FL900.");
                }

                // Reboot FL900 with restore factory defaults
                this.RebootHandler.Start(fl900, RebootLoggerType.RebootAndRestoreDefaults, Modbus.Garlavia.NBL.eCommBaudRate.eCommBaudRate_115200, Modbus.Garlavia.NBL.eCommParity.eCommParity_None);
            }
            catch (Exception ex)
            {
                // Stop timer and clear status message
                this.RebootTimer.IsEnabled = false;
                this.StatusMessage = string.Empty;
                this.StatusTimerValue = 0;

                // Stop our wait cursor and change is in progress to false to permit opening dialog
                this.IsRestoreFactoryDefaultsInProgress = false;

                // Log the error
                this.AppLogger.Log(ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);

                // Close this window
                this.DoCloseWindow();

                // Show a message box
                string errorMsg = Resources.FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg;
                string errorMsgCaption = Resources.FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg_Caption;
                // The window is closed before the message box is shown, with GetTopWindow
                // supplying its owner.
                this.CommonDialog.ShowMessageBox(this.GetTopWindow(), errorMsg, errorMsgCaption, System.Windows.MessageBoxImage.Error);
            }
        }

        private bool RestoreFactoryDefaultsCanExecute()
        {
            return !this.IsRestoreFactoryDefaultsInProgress;
        }

        #endregion

        #region Cancel Command Operation

        private void Cancel()
        {
            this.DoCloseWindow();
        }

        private bool CancelCanExecute()
        {
            return !this.IsRestoreFactoryDefaultsInProgress;
        }

        #endregion

        #region Weak Event Manager

        /// <summary>
        /// Returns true for every event from the connection manager, telling the weak event manager
        /// it was handled. Anything else returns false.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Check for PropertyChangedEventArgs
            if (!(e is PropertyChangedEventArgs))
            {
                return false;
            }

            if (sender is IInstrumentConnectionManager)
            {
                switch ((e as PropertyChangedEventArgs).PropertyName)
                {
                    // A null or empty property name means all properties changed, so ConnectState
                    // is rechecked in that case too.
                    case null:
                    case "":
                    case "ConnectState":
                        // We've been disconnected - close the dialog but only if we're not in the middle
                        // of restore factory defaults operation, which may occur if a tank event occurs
                        // and disconnects the console
                        if ((sender as IInstrumentConnectionManager).ConnectState == ConnectState.Disconnect && !this.IsRestoreFactoryDefaultsInProgress)
                        {
                            this.DoCloseWindow();
                        }

                        break;
                    default:
                        break;
                }

                return true;
            }

            return false;
        }

        #endregion

        #region Reboot Logger Event Handling

        private void OnRebootLoggerStarting(object sender, EventArgs args)
        {
            // The wait cursor is application-wide. The success and failure handlers both reset it
            // to null.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            this.AppLogger.Log("Reboot FL900 starting.", Category.Info, Priority.None);
            this.StatusMessage = Resources.FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RebootStatusMsg;
        }

        private void OnRebootLoggerSuccess(object sender, EventArgs args)
        {
            // Stop timer
            this.RebootTimer.IsEnabled = false;

            // Log success
            this.AppLogger.Log("Reboot FL900 completed successfully.", Category.Info, Priority.None);
            this.StatusMessage = string.Empty;
            this.StatusTimerValue = 0;

            // Stop our wait cursor and change is in progress to false to permit opening dialog
            System.Windows.Input.Mouse.OverrideCursor = null;
            this.IsRestoreFactoryDefaultsInProgress = false;

            // Show a dialog saying restore succeeded
            string msg = Resources.FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreSuccessMsg;
            string msgCaption = Resources.FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreSuccessMsg_Caption;
            // The dialog closes only after ShowMessageBox returns.
            this.CommonDialog.ShowMessageBox(this.GetTopWindow(), msg, msgCaption, System.Windows.MessageBoxImage.Information);
            
            // Done with operation, close this window
            this.DoCloseWindow();
        }

        private void OnRebootLoggerFailed(object sender, RebootLoggerFailedEventArgs args)
        {
            // Stop timer and clear status message
            this.RebootTimer.IsEnabled = false;

            // Log error
            if (args.RebootLoggerException != null)
            {
                // The failure may carry no exception. Only the generic failure line below is
                // always logged.
                this.AppLogger.Log(args.RebootLoggerException.ToString(), Category.Exception, Priority.High);
            }

            this.AppLogger.Log("Reboot FL900 failed.", Category.Info, Priority.None);
            this.StatusMessage = string.Empty;
            this.StatusTimerValue = 0;

            // Stop our wait cursor and change is in progress to false to permit opening dialog
            System.Windows.Input.Mouse.OverrideCursor = null;
            this.IsRestoreFactoryDefaultsInProgress = false;

            // Show a dialog saying restore failed
            string errorMsg = Resources.FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg;
            string errorMsgCaption = Resources.FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg_Caption;
            this.CommonDialog.ShowMessageBox(this.GetTopWindow(), errorMsg, errorMsgCaption, System.Windows.MessageBoxImage.Error);

            // Done with operation, close this window after viewing dialog
            this.DoCloseWindow();
        }

        #endregion

        #region Reboot Progress Timer Event Handling

        private void OnRebootTimerTick(object s, EventArgs e)
        {
            // Null reads as 0, so the first tick shows 1 and after three ticks the status reads 3,
            // one per second of the timer interval.
            int timerValue = (this.StatusTimerValue.HasValue) ? this.StatusTimerValue.Value : 0;
            this.StatusTimerValue = timerValue + 1;
        }

        #endregion

        #region Private Members

        private bool _isRestoreFactoryDefaultsInProgress;
        private string _statusMessage;
        private int _statusTimerValue;

        #endregion
    }
}
