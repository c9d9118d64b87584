/*
 * Lets the user pick any of four instrument logs, confirm, and clear them through a
 * ClearDataHandler, then reports progress until the job ends. The handler's events drive the
 * dialog. Starting sets IsInProgress, and each task start names the log being erased and restarts
 * a one-second counter, which stops when that task completes. Success closes the dialog after a
 * message box, while failure leaves an error in StatusMessage; both clear IsInProgress. The four
 * selection flags and IsInProgress feed the commands' CanExecute checks. A weak PropertyChanged
 * listener closes the dialog when the instrument disconnects, and Dispose removes it.
 */
namespace Garlavia.Melmedor.FL900.Dialogs.ClearData
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FL900;
    using FL900.ClearData;
    using FL900.Communications;
    using FL900.Exceptions;
    using Garlavia.Melmedor.Infrastructure.Services;
    using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
    using Garlavia.Melmedor.Infrastructure.ViewModels;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;

    public class ClearDataDialogViewModel : ViewModelBase
    {
        private readonly ILoggerFacade _logger;
        private readonly ICommonDialogService _commonDialog;
        /// <summary>
        /// Its Instrument supplies the connection handed to the clear job, and its ConnectState
        /// changes arrive in ReceiveWeakEvent.
        /// </summary>
        private readonly IInstrumentConnectionManager _instrumentConnectionManager;
        private readonly IClearDataHandler _clearDataHandler;

        private bool _datalogSelected;
        private bool _eventlogSelected;
        private bool _alarmlogSelected;
        private bool _samplelogSelected;

        private bool _isInProgress;
        private string _statusMessage;
        /// <summary>
        /// Seconds elapsed in the current erase task; stored as int so it can be incremented, but
        /// exposed as int? so that 0 shows as blank.
        /// </summary>
        private int _statusTimerValue;

        private ICommand _clearCommand;
        private ICommand _cancelCommand;
        private ICommand _checkAllCommand;
        private ICommand _uncheckAllCommand;

        #region Constructor, and dispose

        public ClearDataDialogViewModel()
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _logger.Log("Creating ClearDataDialogViewModel.", Category.Debug, Priority.None);

            _commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            // The manager is subscribed to weakly just below, so it does not keep this view model
            // alive; the empty property name subscribes to every property change.
            _instrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();

            // Listen for changes in InstrumentConnectionManager
            PropertyChangedEventManager.AddListener(_instrumentConnectionManager, this, string.Empty);

            // Besides an FL900Exception thrown synchronously by Start, which OnClear catches,
            // these five events are how a run's progress and outcome reach the dialog.
            _clearDataHandler = new ClearDataHandler();
            _clearDataHandler.ClearDataStarting += OnClearDataStarting;
            _clearDataHandler.ClearDataSuccess += OnClearDataSuccess;
            _clearDataHandler.ClearDataFailed += OnClearDataFailed;
            _clearDataHandler.ClearDataTaskStarting += OnClearDataTaskStarting;
            _clearDataHandler.ClearDataTaskCompleted += OnClearDataTaskCompleted;

            // Ticks on the dispatcher thread once a second, so TimerTick can update the bound
            // counter directly; it stays stopped until StatusTimerIsEnabled turns it on.
            Timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1.0) };
            Timer.Tick += TimerTick;
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the listener only on an explicit dispose, and only the first time, before
            // letting the base class finish.
            if (!Disposed && disposing)
            {
                PropertyChangedEventManager.RemoveListener(_instrumentConnectionManager, this, string.Empty);
            }

            base.Dispose(disposing);
        }

        #endregion Constructor, and dispose

        #region Properties

        #region Binding

        public bool DatalogSelected
        {
            get { return _datalogSelected; }
            set
            {
                // Acting only on a real change means OnCheckAll and OnUncheckAll raise nothing for
                // flags already in the wanted state. Each change requeries Clear, CheckAll and
                // UncheckAll, which all read the four flags.
                if (_datalogSelected != value)
                {
                    _datalogSelected = value;

                    OnPropertyChanged("DatalogSelected");

                    ((DelegateCommand)ClearCommand).RaiseCanExecuteChanged();
                    ((DelegateCommand)CheckAllCommand).RaiseCanExecuteChanged();
                    ((DelegateCommand)UncheckAllCommand).RaiseCanExecuteChanged();
                }
            }
        }

        public bool EventlogSelected
        {
            get { return _eventlogSelected; }
            set
            {
                if (_eventlogSelected != value)
                {
                    _eventlogSelected = value;

                    OnPropertyChanged("EventlogSelected");

                    ((DelegateCommand)ClearCommand).RaiseCanExecuteChanged();
                    ((DelegateCommand)CheckAllCommand).RaiseCanExecuteChanged();
                    ((DelegateCommand)UncheckAllCommand).RaiseCanExecuteChanged();
                }
            }
        }

        public bool AlarmlogSelected
        {
            get { return _alarmlogSelected; }
            set
            {
                if (_alarmlogSelected != value)
                {
                    _alarmlogSelected = value;

                    OnPropertyChanged("AlarmlogSelected");

                    ((DelegateCommand)ClearCommand).RaiseCanExecuteChanged();
                    ((DelegateCommand)CheckAllCommand).RaiseCanExecuteChanged();
                    ((DelegateCommand)UncheckAllCommand).RaiseCanExecuteChanged();
                }
            }
        }

        public bool SamplelogSelected
        {
            get { return _samplelogSelected; }
            set
            {
                if (_samplelogSelected != value)
                {
                    _samplelogSelected = value;

                    OnPropertyChanged("SamplelogSelected");

                    ((DelegateCommand)ClearCommand).RaiseCanExecuteChanged();
                    ((DelegateCommand)CheckAllCommand).RaiseCanExecuteChanged();
                    ((DelegateCommand)UncheckAllCommand).RaiseCanExecuteChanged();
                }
            }
        }

        public bool IsInProgress
        {
            get
            {
                return _isInProgress;
            }

            set
            {
                // There is no equality check, so every assignment notifies and requeries Clear and
                // Cancel, the two commands that read this flag.
                _isInProgress = value;

                OnPropertyChanged("IsInProgress");

                ((DelegateCommand)ClearCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
            }
        }

        public string StatusMessage
        {
            get { return _statusMessage; }

            set
            {
                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        #endregion Binding

        // Status timer
        private DispatcherTimer Timer { get; set; }

        /// <summary>
        /// Any value below 1 reads as null, so a freshly reset counter shows nothing; after three
        /// ticks it reads 3.
        /// </summary>
        public int? StatusTimerValue
        {
            get
            {
                if (_statusTimerValue < 1)
                {
                    return null;
                }

                return _statusTimerValue;
            }

            private set
            {
                // Null is stored as 0, which the getter turns back into null.
                if (value == null)
                {
                    _statusTimerValue = 0;
                }
                else
                {
                    _statusTimerValue = (int)value;
                }

                OnPropertyChanged("StatusTimerValue");
            }
        }

        protected bool StatusTimerIsEnabled
        {
            // Reads straight from the DispatcherTimer, so it matches whether ticks are arriving.
            private get
            {
                return Timer.IsEnabled;
            }

            set
            {
                // Only a real state change resets the counter to 0; enabling an already running
                // timer does nothing, and the count keeps growing.
                if (Timer.IsEnabled != value)
                {
                    StatusTimerValue = 0;
                    Timer.IsEnabled = value;
                }
            }
        }

        #endregion Properties

        #region Event handlers

        // Receive changes from InstrumentConnectionManager
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Anything other than a property change is not handled here, and returning false tells
            // the weak event manager so.
            var propertyChangedEventArgs = e as PropertyChangedEventArgs;
            if (propertyChangedEventArgs == null)
            {
                return false;
            }

            if (sender is IInstrumentConnectionManager)
            {
                switch (propertyChangedEventArgs.PropertyName)
                {
                    // A null or empty property name means any property may have changed, so
                    // ConnectState is re-checked then too. Only Disconnected closes the dialog;
                    // other states leave it open.
                    case null:
                    case "":
                    case "ConnectState":
                        // Close window if instrument connection is lost
                        if ((sender as IInstrumentConnectionManager).ConnectState == ConnectState.Disconnected)
                        {
                            DoCloseWindow();
                        }

                        break;
                }

                // Every property change from the manager counts as handled, including those that
                // are not acted on.
                return true;
            }

            return false;
        }

        private void TimerTick(object sender, EventArgs e)
        {
            // Goes through the setter so PropertyChanged fires and the bound counter advances by
            // one per second.
            StatusTimerValue = _statusTimerValue + 1;
        }

        private void OnClearDataStarting(object sender, EventArgs args)
        {
            _logger.Log("Starting clear data.", Category.Info, Priority.None);

            StatusMessage = Infrastructure.Properties.Resources.FL900_Dialogs_ClearData_ClearDataDialogViewModel_Initialize;
            // Disables Clear and Cancel for the whole run; OnClearDataSuccess, OnClearDataFailed
            // or a Start failure caught in OnClear clear it again.
            IsInProgress = true;
        }

        private void OnClearDataSuccess(object sender, EventArgs args)
        {
            _logger.Log("Clear data completed successfully.", Category.Info, Priority.None);

            // The status line is emptied and the commands re-enabled before the modal message box;
            // the dialog closes only after the user dismisses it.
            StatusMessage = string.Empty;
            IsInProgress = false;

            // Show success message
            var msg = Infrastructure.Properties.Resources.FL900_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataSuccessMessage;
            var title = Infrastructure.Properties.Resources.FL900_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataSuccessMessage_Title;
            _commonDialog.ShowMessageBox(GetTopWindow(), msg, title, MessageBoxButton.OK, MessageBoxImage.Information);

            // An FL900Exception from closing is logged and swallowed, since the clear itself has
            // already succeeded.
            try
            {
                // Close view
                DoCloseWindow();
            }
            catch (FL900Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
            }
        }

        private void OnClearDataFailed(object sender, ClearDataFailedEventArgs args)
        {
            _logger.Log(args.ClearDataException.ToString(), Category.Exception, Priority.High);

            // An FL900Exception's message is shown to the user as it is; any other exception gets
            // the generic failure text, with details only in the log.
            if (args.ClearDataException is FL900Exception)
            {
                StatusMessage = args.ClearDataException.Message;
            }
            else
            {
                StatusMessage = Infrastructure.Properties.Resources.FL900_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataFailureMessage;
            }

            IsInProgress = false;
        }

        private void OnClearDataTaskStarting(object sender, ClearDataTaskStartingEventArgs args)
        {
            _logger.Log(string.Format("Erasing: {0}.", args.ClearDataTask), Category.Info, Priority.None);

            // The setter resets the counter only on a state change. A running timer is therefore
            // stopped first, so the enable below restarts this task's count at 0 (e.g. 7 left over
            // from the previous task becomes 0).
            if (StatusTimerIsEnabled)
            {
                StatusTimerIsEnabled = false;
            }

            StatusTimerIsEnabled = true;

            // An unrecognised task type blanks the status line instead of leaving the previous
            // task's text.
            switch (args.ClearDataTask)
            {
                case ClearDataTaskType.DataLog:
                    StatusMessage = Infrastructure.Properties.Resources.FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseMeasurementData;
                    break;

                case ClearDataTaskType.EventLog:
                    StatusMessage = Infrastructure.Properties.Resources.FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseEventData;
                    break;

                case ClearDataTaskType.AlarmLog:
                    StatusMessage = Infrastructure.Properties.Resources.FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseAlarmData;
                    break;

                case ClearDataTaskType.SampleLog:
                    StatusMessage = Infrastructure.Properties.Resources.FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseSampleData;
                    break;

                default:
                    StatusMessage = string.Empty;
                    break;
            }
        }

        private void OnClearDataTaskCompleted(object sender, ClearDataTaskCompletedEventArgs args)
        {
            _logger.Log(string.Format("Erase {0} result: {1}.", args.ClearDataTask, args.ClearDataTaskSucceeded), Category.Info, Priority.None);

            // Stopping resets the counter to 0, which StatusTimerValue shows as blank between
            // tasks.
            StatusTimerIsEnabled = false;
        }

        #endregion Event handlers

        #region DelegateCommands

        public ICommand ClearCommand
        {
            get
            {
                return _clearCommand ?? (_clearCommand = new DelegateCommand(OnClear, ClearEnabled));
            }
        }

        private void OnClear()
        {
            string msg = Infrastructure.Properties.Resources.FL900_Dialogs_ClearData_ClearDataDialogViewModel_OnclearMessage;
            string title = Infrastructure.Properties.Resources.FL900_Dialogs_ClearData_ClearDataDialogViewModel_OnclearMessage_Title;
            // Any answer other than Yes returns without starting anything.
            var result = _commonDialog.ShowMessageBox(GetTopWindow(), msg, title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            // Set up the parameters for the Clear Data Task
            var instrument = _instrumentConnectionManager.Instrument as IFL900Connection;

            // The flags are copied now, so later checkbox changes do not affect this run. The
            // instrument comes from an 'as' cast and is null when the current connection isn't an
            // IFL900Connection; it is passed to Start as it is.
            var selections = new ClearDataSelections()
            {
                DataLog = DatalogSelected,
                EventLog = EventlogSelected,
                AlarmLog = AlarmlogSelected,
                SampleLog = SamplelogSelected
            };

            try
            {
                // Progress and the result come back through the handler events wired in the
                // constructor; only an FL900Exception thrown by Start itself is handled here.
                _clearDataHandler.Start(instrument, selections);
            }
            catch (FL900Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                StatusMessage = ex.Message;
                // The status message is set so the failure stays visible, and Clear and Cancel are
                // enabled again so the user can retry or leave.
                IsInProgress = false;
            }
        }

        private bool ClearEnabled()
        {
            // Clear needs no run in progress and at least one log selected.
            return (!IsInProgress) && (DatalogSelected || EventlogSelected || AlarmlogSelected || SamplelogSelected);
        }
        
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new DelegateCommand(OnCancelCommand, CancelCommandEnabled));
            }
        }

        private void OnCancelCommand()
        {
            DoCloseWindow();
        }
        
        private bool CancelCommandEnabled()
        {
            return !IsInProgress;
        }

        public ICommand CheckAllCommand
        {
            get
            {
                return _checkAllCommand ?? (_checkAllCommand = new DelegateCommand(OnCheckAll, CheckAllEnabled));
            }
        }

        private void OnCheckAll()
        {
            DatalogSelected = true;
            EventlogSelected = true;
            AlarmlogSelected = true;
            SamplelogSelected = true;
        }

        private bool CheckAllEnabled()
        {
            // Enabled while at least one box is unchecked, so it greys out once all four are set.
            return (!IsInProgress) && (!DatalogSelected || !EventlogSelected || !AlarmlogSelected || !SamplelogSelected);
        }
        
        public ICommand UncheckAllCommand
        {
            get
            {
                return _uncheckAllCommand ?? (_uncheckAllCommand = new DelegateCommand(OnUncheckAll, UncheckAllEnabled));
            }
        }

        private void OnUncheckAll()
        {
            DatalogSelected = false;
            EventlogSelected = false;
            AlarmlogSelected = false;
            SamplelogSelected = false;
        }

        private bool UncheckAllEnabled()
        {
            // Same condition as ClearEnabled: no run in progress and at least one box checked.
            return (!IsInProgress) && (DatalogSelected || EventlogSelected || AlarmlogSelected || SamplelogSelected);
        }

        #endregion DelegateCommands
    }
}
