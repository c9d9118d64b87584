/*
 * Lets the user pick which instrument logs to erase and clears them one at a time over the
 * instrument connection. The Clear command queues one clear-data type per selected flag in a fixed
 * order, then StartNextTask dequeues and sends each request. The completion callback starts the
 * next queued item, stops at the first error, or shows a success message and closes the dialog.
 * IsInProgress and the five selection flags decide which commands are enabled, a one-second
 * dispatcher timer counts elapsed seconds for display, and a weak property-change listener closes
 * the dialog when the connection manager goes offline.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.ClearData;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.FS950.Dialogs.ClearData
{
    public class ClearDataDialogViewModel : ViewModelBase
    {
        #region Constructors/Destructors
        public ClearDataDialogViewModel()
        {
            // All services come from the global service locator, so they must be registered before
            // this dialog is created.
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _logger.Log("Creating ClearDataDialogViewModel.", Category.Debug, Priority.None);

            _commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            _instrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // An empty property name subscribes to every property change on the connection
            // manager, and these changes arrive in ReceiveWeakEvent. Because the subscription is
            // weak, the manager does not keep this view model alive. Dispose removes the listener.
            PropertyChangedEventManager.AddListener(_instrumentConnectionManager, this, string.Empty);
            
            // The timer is created stopped and is only switched on and off through
            // StatusTimerIsEnabled. It ticks on the dispatcher of the thread that built this view
            // model.
            Timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            Timer.Tick += TimerTick;
        }
        #endregion

        #region Private Service Provider Data
        private readonly ILoggerFacade _logger;
        private readonly ICommonDialogService _commonDialog;
        private readonly IInstrumentConnectionManager _instrumentConnectionManager;
        /// <summary>
        /// Null until the Clear command runs. It is then taken from the manager's current
        /// instrument and used by StartNextTask for every queued request.
        /// </summary>
        private IFS950Connection _FS950Connection;
        #endregion

        #region Public Properties
        /// <summary>
        /// True if the datalog should be cleared.
        /// </summary>
        public bool DatalogSelected
        {
            get { return _datalogSelected; }
            set
            {
                // The early return keeps notifications from firing again when a value is
                // unchanged, for example when Check All sets a flag that is already true.
                if (_datalogSelected == value)
                {
                    return;
                }
             
                // Each command predicate reads these selection flags, so the commands must
                // re-query CanExecute after a change. The casts hold because the command fields
                // are only ever assigned DelegateCommand instances, and reading each property
                // creates its command if needed.
                _datalogSelected = value;
                OnPropertyChanged("DatalogSelected");
                ((DelegateCommand)ClearCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CheckAllCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)UncheckAllCommand).RaiseCanExecuteChanged();
            }
        }
        private bool _datalogSelected;
        
        /// <summary>
        /// True if the eventlog should be cleared.
        /// </summary>
        public bool EventlogSelected
        {
            get { return _eventlogSelected; }
            set
            {
                if (_eventlogSelected == value)
                {
                    return;
                }
             
                _eventlogSelected = value;
                OnPropertyChanged("EventlogSelected");
                ((DelegateCommand)ClearCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CheckAllCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)UncheckAllCommand).RaiseCanExecuteChanged();
            }
        }
        private bool _eventlogSelected;

        /// <summary>
        /// True if the alarmlog should be cleared.
        /// </summary>
        public bool AlarmlogSelected
        {
            get { return _alarmlogSelected; }
            set
            {
                if (_alarmlogSelected == value)
                {
                    return;
                }
              
                _alarmlogSelected = value;
                OnPropertyChanged("AlarmlogSelected");
                ((DelegateCommand)ClearCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CheckAllCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)UncheckAllCommand).RaiseCanExecuteChanged();
            }
        }
        private bool _alarmlogSelected;
        
        /// <summary>
        /// True if the samplelog should be cleared.
        /// </summary>
        public bool SamplelogSelected
        {
            get { return _samplelogSelected; }
            set
            {
                if (_samplelogSelected == value)
                {
                    return;
                }
              
                _samplelogSelected = value;
                OnPropertyChanged("SamplelogSelected");
                ((DelegateCommand)ClearCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CheckAllCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)UncheckAllCommand).RaiseCanExecuteChanged();
            }
        }
        private bool _samplelogSelected;

        /// <summary>
        /// True if the sensor diagnostics should be cleared.
        /// </summary>
        public bool SensorDiagnosticsSelected
        {
            get { return _sensorDiagnosticsSelected; }
            set
            {
                if (_sensorDiagnosticsSelected == value)
                {
                    return;
                }
                       
                _sensorDiagnosticsSelected = value;
                OnPropertyChanged("SensorDiagnosticsSelected");
                ((DelegateCommand)ClearCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CheckAllCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)UncheckAllCommand).RaiseCanExecuteChanged();
            }
        }
        private bool _sensorDiagnosticsSelected;

        /// <summary>
        /// Value of StatusMessageProperty.
        /// </summary>
        public string StatusMessage
        {
            get { return _statusMessage; }
            private set
            {
                // Unlike the other setters, this one raises PropertyChanged even when the text is
                // unchanged. It is private, so only this class's queue and completion logic set
                // the text.
                _statusMessage = value; 
                OnPropertyChanged("StatusMessage");
            }
        }
        private string _statusMessage;

        /// <summary>
        /// True if Clear Data is in progress.
        /// </summary>
        public bool IsInProgress
        {
            get { return _isInProgress; }
            set
            {
                if (_isInProgress == value)
                {
                    return;
                }
                
                // Every command predicate reads this flag. Besides the selection commands, Cancel
                // is refreshed as well, so Clear, Cancel, Check All and Uncheck All are all
                // disabled while a request is outstanding.
                _isInProgress = value;
                OnPropertyChanged("IsInProgress");
                ((DelegateCommand)ClearCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CheckAllCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)UncheckAllCommand).RaiseCanExecuteChanged();
            }
        }
        private bool _isInProgress;

        // The Timer that increments the StatusTimerValue.
        private DispatcherTimer Timer { get; set; }

        /// <summary>
        /// Value of the StatusTimerValue.  A null value indicates that the StatusTimer is stopped.
        /// </summary>
        public int? StatusTimerValue
        {
            // Zero or less is shown as null, meaning the timer is stopped or was just reset. For
            // example, right after starting the value is 0 and reads as null; after the first tick
            // it reads 1.
            get { return (_statusTimerValue < 1) ? null : (int?)_statusTimerValue; }
            private set
            {
                // Storing null as 0 makes setting null and setting 0 equivalent.
                if (value.HasValue == false)
                {
                    _statusTimerValue = 0;
                }
                else
                {
                    _statusTimerValue = value.Value;
                }
                
                OnPropertyChanged("StatusTimerValue");
            }
        }
        private int _statusTimerValue;
        
        /// <summary>
        /// Start/stop the StatusTimer.
        /// </summary>
        protected bool StatusTimerIsEnabled
        {
            private get { return Timer.IsEnabled; }
            set
            {
                // Enabling an already running timer is a no-op. Because StartNextTask enables it
                // for every queued item, the count is not reset between items and keeps
                // accumulating across the whole queue.
                if (Timer.IsEnabled == value)
                {
                    return;
                }
                
                // The count is reset to 0 both when starting and when stopping. The displayed
                // value therefore goes to null once stopped, and counting restarts at 1 on the
                // next run's first tick.
                StatusTimerValue = 0;
                Timer.IsEnabled = value;
            }
        }

        private void TimerTick(object sender, System.EventArgs e)
        {
            // Each tick adds one to the backing field and raises a change: 0 becomes 1, then 2,
            // and so on.
            StatusTimerValue = _statusTimerValue + 1;
        }
        #endregion

        #region ViewModelBase Overrides
        protected override void Dispose(bool disposing)
        {
            // The listener is removed only on an explicit dispose that has not already happened.
            // The base class then does its own cleanup.
            if ((Disposed == false) && disposing)
            {
                PropertyChangedEventManager.RemoveListener(_instrumentConnectionManager, this, string.Empty);
            }
            
            base.Dispose(disposing);
        }
        
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property-change events are handled. Anything else returns false, meaning it was
            // not handled.
            var propertyChangedEventArgs = e as PropertyChangedEventArgs;
            if (propertyChangedEventArgs == null)
            {
                return false;
            }
            
            if (sender is IInstrumentConnectionManager)
            {
                switch (propertyChangedEventArgs.PropertyName)
                {
                    // A null or empty property name means every property may have changed, so
                    // ConnectState is checked then too.
                    case null:
                    case "":
                    case "ConnectState":
                        // Going offline closes the dialog even while a clear is in progress,
                        // because nothing here checks IsInProgress.
                        if ((sender as IInstrumentConnectionManager).ConnectState == ConnectState.Offline)
                        {
                            DoCloseWindow();
                        }
                        break;
                }
                
                // Any event from the connection manager counts as handled, even for properties
                // this switch ignores.
                return true;
            }

            return false;
        }
        #endregion
        
        #region Private Methods
        //
        // Called when the Clear Data task is complete.
        //
        private void OnClearDataComplete(ClearDataPayload payload)
        {
            var name = payload.ClearDataType.GetName();
            var e = payload.Exception;

            // An error stops the run at the failing item. Items still queued stay in the queue
            // until the next Clear empties it.
            if (e != null)
            {
                var sb = new StringBuilder(string.Format(Resources.FS950_Dialogs_ClearData_ClearDataDialogViewModel_Error_StatusFmt, name));
                // Only an FS950Exception's message is added to the status text. Other exception
                // types show just the formatted error line naming the data type.
                if (e is FS950Exception)
                {
                    sb.Append(string.Format(" {0}", e.Message));    
                }

                StatusMessage = sb.ToString();
                StatusTimerIsEnabled = false;
                IsInProgress = false;
                return;
            }
            
            // When more items are queued, the next one starts right away. The timer keeps running
            // because re-enabling it is a no-op.
            if (_taskQueue.Count > 0)
            {
                StartNextTask();
                return;
            }
            
            // This is reached only when the last queued item finishes without an exception. The
            // dialog shows the success text, reports it in a message box, and then closes.
            _logger.Log("Clear data completed successfully.", Category.Info, Priority.None);
            StatusTimerIsEnabled = false;
            IsInProgress = false;
            StatusMessage = Resources.FS950_Dialogs_ClearData_ClearDataDialogViewModel_Success_Message;
            _commonDialog.ShowMessageBox(GetTopWindow(), Resources.FS950_Dialogs_ClearData_ClearDataDialogViewModel_Success_Message,
                                         Resources.FS950_Dialogs_ClearData_ClearDataDialogViewModel_MessageBox_Title,
                                         MessageBoxButton.OK, MessageBoxImage.Exclamation);
            DoCloseWindow();
        }
        
        //
        // Called to start the next task in the task queue.
        //
        private void StartNextTask()
        {
            // Commands are disabled before the request is sent, so Clear cannot be started again
            // while a completion is still pending.
            IsInProgress = true;
            StatusTimerIsEnabled = true;
            
            try
            {
                // Dequeue would throw on an empty queue. Both callers check that Count is above
                // zero first.
                var clearDataType = _taskQueue.Dequeue();
                StatusMessage = string.Format(Resources.FS950_Dialogs_ClearData_ClearDataDialogViewModel_StatusMessage_FormatString, clearDataType.GetName());
                // The completion object routes the instrument's result back to
                // OnClearDataComplete, with a payload carrying the data type and any exception.
                var completionStatus = new CompletionStatus<ClearDataPayload>(OnClearDataComplete);
                // Only FS950Exception is caught below. Any other exception thrown by this call
                // propagates to the caller.
                _FS950Connection.ClearData(clearDataType, completionStatus);
            }
            catch (FS950Exception ex)
            {
                // A synchronous failure stops the timer, logs the full exception and shows its
                // message to the user. The rest of the queue is not attempted.
                StatusTimerIsEnabled = false;
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                StatusMessage = ex.Message;
                _commonDialog.ShowMessageBox(GetTopWindow(), ex.Message,
                                         Resources.FS950_Dialogs_ClearData_ClearDataDialogViewModel_MessageBox_Title,
                                         MessageBoxButton.OK, MessageBoxImage.Error);
                IsInProgress = false;
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
        }
        #endregion
        
        #region CheckAllCommand

        /// <summary>
        /// ICommand property to select all Clear Data checkboxes.
        /// </summary>
        public ICommand CheckAllCommand
        {
            // Created on first access with an enabled-state predicate. Later reads return the same
            // instance, so CanExecuteChanged raised on it reaches the bound controls.
            get { return _checkAllCommand ?? (_checkAllCommand = new DelegateCommand(OnCheckAllCommand, CheckAllCommandEnabled)); }
        }
        #pragma warning disable 0649
        private ICommand _checkAllCommand;
        #pragma warning restore 0649

        private void OnCheckAllCommand()
        {
            DatalogSelected = true;
            EventlogSelected = true;
            AlarmlogSelected = true;
            SamplelogSelected = true;
            SensorDiagnosticsSelected = true;
        }

        private bool CheckAllCommandEnabled()
        {
            // Enabled when idle and at least one flag is unset. With all five flags set, it is
            // disabled.
            return ((IsInProgress == false) && ((!DatalogSelected || !EventlogSelected || !AlarmlogSelected || !SamplelogSelected || !SensorDiagnosticsSelected)));
        }
        #endregion

        #region UncheckAllCommand

        /// <summary>
        /// ICommand property to uncheck all Clear Data checkboxes.
        /// </summary>
        public ICommand UncheckAllCommand
        {
            get { return _uncheckAllCommand ?? (_uncheckAllCommand = new DelegateCommand(OnUncheckAllCommand, UncheckAllCommandEnabled)); }
        }
        #pragma warning disable 0649
        private ICommand _uncheckAllCommand;
        #pragma warning restore 0649

        /// <summary>
        /// Each setter raises its own notifications, so clearing five set flags refreshes the
        /// commands five times.
        /// </summary>
        private void OnUncheckAllCommand()
        {
            DatalogSelected = false;
            EventlogSelected = false;
            AlarmlogSelected = false;
            SamplelogSelected = false;
            SensorDiagnosticsSelected = false;
        }

        private bool UncheckAllCommandEnabled()
        {
            // Enabled when idle and at least one flag is set. With all five cleared, it is
            // disabled.
            return ((IsInProgress == false) && (DatalogSelected || EventlogSelected || AlarmlogSelected || SamplelogSelected || SensorDiagnosticsSelected));
        }
        #endregion
        
        #region Clear Command

        /// <summary>
        /// ICommand property to clear Clear Data.
        /// </summary>
        public ICommand ClearCommand
        {
            get { return _clearCommand ?? (_clearCommand = new DelegateCommand(OnClearCommand, ClearCommandEnabled)); }
        }
        #pragma warning disable 0649
        private ICommand _clearCommand;
        #pragma warning restore 0649

        private void OnClearCommand()
        {
            // The instrument is read each time Clear runs, not at construction. The "as" cast
            // gives null when there is no instrument or it is not an FS950 connection, which shows
            // an error and sends nothing.
            _FS950Connection = _instrumentConnectionManager.Instrument as IFS950Connection;
            if (_FS950Connection == null)
            {
                _logger.Log("InstrumentConnectionManager.Instrument is not an FS950.", Category.Info, Priority.High);
                _commonDialog.ShowMessageBox(GetTopWindow(), Resources.FS950_Dialogs_ClearData_ClearDataDialogViewModel_NoConnectionError_Message,
                                             Resources.FS950_Dialogs_ClearData_ClearDataDialogViewModel_MessageBox_Title,
                                             MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            StatusMessage = string.Empty;
            // Emptying the queue first drops items left over from an earlier run that stopped on
            // an error.
            _taskQueue.Clear();
            
            // The queue order is fixed regardless of the order the boxes were checked:
            // measurement, event, alarm, sample, then sensor diagnostics. For example, checking
            // Alarm and then Datalog queues MeasurementData before AlarmData.
            if (DatalogSelected)
            {
                _taskQueue.Enqueue(ClearDataType.MeasurementData);
            }
            
            if (EventlogSelected)
            {
                _taskQueue.Enqueue(ClearDataType.EventData);
            }
            
            if (AlarmlogSelected)
            {
                _taskQueue.Enqueue(ClearDataType.AlarmData);
            }
            
            if (SamplelogSelected)
            {
                _taskQueue.Enqueue(ClearDataType.SampleData);
            }
            
            if (SensorDiagnosticsSelected)
            {
                _taskQueue.Enqueue(ClearDataType.SensorDiagnosticData);
            }
           
            // With nothing selected, the queue is empty and Clear does nothing beyond blanking the
            // status message.
            if (_taskQueue.Count > 0)
            {
                StartNextTask();
            }
        }

        private bool ClearCommandEnabled()
        {
            // Enabled whenever idle, even with no flag selected, which is why OnClearCommand must
            // handle an empty queue.
            return (IsInProgress == false);
        }
        
        /// <summary>
        /// Shared state: OnClearCommand fills it, StartNextTask removes one item per request, and
        /// OnClearDataComplete checks whether any items remain.
        /// </summary>
        private readonly Queue<ClearDataType> _taskQueue = new Queue<ClearDataType>();
        #endregion

        #region Cancel Command

        /// <summary>
        /// ICommand property to cancel Clear Data.
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(OnCancelCommand, CancelCommandEnabled)); }
        }
        #pragma warning disable 0649
        private ICommand _cancelCommand;
        #pragma warning restore 0649

        private void OnCancelCommand()
        {
            // Note that the view does the close.
            DoCloseWindow();
        }

        private bool CancelCommandEnabled()
        {
            // Cancel is disabled while a clear is running, so this command cannot close the dialog
            // mid-run. Only the offline handler can close it then.
            return (IsInProgress == false);
        }
        #endregion
    }
}
