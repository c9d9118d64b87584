/*
 * Runs a dialog that writes locally held program settings to a connected FL900, optionally setting
 * its clock and erasing its logged data, and reboots the instrument when its serial port settings
 * changed. The write command calls DoWriteProgramSettings. That method confirms any erase,
 * disables the UI, works out the time, and passes the connection, time, erase choice and UI
 * culture to a BackgroundWorker. The worker writes the settings and runs the erase sequence. Its
 * completion handler either reports the result and closes the dialog, or starts a reboot whose
 * events do so later. A one-second timer keeps TimeToWrite current, and weak-event notifications
 * from the connection manager re-check whether a write is allowed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;

using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.FL900.RebootLogger;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.ViewModels;

using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Dialogs.ProgramFL900Dialog
{
    /// <summary>
    /// SettingsWrittenSuccessfully is the only public outcome of a session. It becomes true once
    /// the worker finishes without an exception.
    /// </summary>
    public class ProgramFL900DialogViewModel : ViewModelBase
    {
        #region private members

        /// <summary>
        /// Starts true. It is set false for the whole write and set back to true on every
        /// completion path, whether the write succeeded or failed.
        /// </summary>
        private bool _uiEnabled = true;

        /// <summary>
        /// True if program write is in progress; if true, don't allow another program write initiate
        /// </summary>
        private bool _programWriteInProgress;

        /// <summary>
        /// True if erase FL900 data on write program is optional
        /// </summary>
        private bool _isEraseFL900DataOptional;

        /// <summary>
        /// True to erase the FL900's data on wrte program
        /// </summary>
        private bool _eraseFL900Data;

        /// <summary>
        /// True to write the time to the FL900
        /// </summary>
        private bool _setFL900Time;

        /// <summary>
        /// Used to track whether current user selection for the instrument time is manually set
        /// as opposed to the PC clock time.
        /// <para></para>
        /// 1 == manually set 
        /// <para></para>
        /// 0 == PC clock
        /// </summary>
        private int _setTimeType;

        /// <summary>
        /// True to use Daylight Savings
        /// </summary>
        private bool _useDaylightSavings;

        /// <summary>
        /// Written from both the worker thread and the UI thread, so every access goes through
        /// _statusTextLock.
        /// </summary>
        private string _statusText;

        /// <summary>
        /// Refreshed every second by OnGetTimeToWrite for display. DoWriteProgramSettings works out
        /// its own time and does not read this value.
        /// </summary>
        private DateTime _timeToWrite;

        /// <summary>
        /// Manually set time
        /// </summary>
        private DateTime _manualTime = DateTime.Now;

        /// <summary>
        /// The local time zone
        /// </summary>
        private readonly TimeZoneInfo LocalTimeZone = TimeZoneInfo.Local;

        /// <summary>
        /// Both commands are created on first use by their properties. ProgramWriteInProgress and
        /// ReceiveWeakEvent cast them back to DelegateCommand to raise CanExecuteChanged, so they
        /// must stay DelegateCommand instances.
        /// </summary>
        private ICommand _writeProgramCommand;

        private ICommand _cancelCommand;

        /// <summary>
        /// Guards only the _statusText field. The change notification is raised after the lock is
        /// released.
        /// </summary>
        private readonly object _statusTextLock = new object();

        #endregion

        #region Constructor
        public ProgramFL900DialogViewModel(IFL900Connection fl900Connection, IProgrammingData programmingData)
        {
            // Get services
            AppLogger = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<ILoggerFacade>();
            // These services come from the service locator, so ICommonDialogService and
            // IInstrumentConnectionManager, like the logger above, must be registered before the
            // dialog is built.
            CommonDialog = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<ICommonDialogService>();
            InstrumentConnectionManager = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
          
            FL900Connection = fl900Connection;
            // ProgrammingData is read again later: the worker takes the template copy and
            // verification code from it, and the completion handler reads the RS232 settings and
            // clears its flags. It must therefore stay valid until the write finishes.
            ProgrammingData = programmingData;

            // If the destructive-modification bit is set, erasing becomes mandatory:
            // EraseFL900Data is forced true and the option is reported as required. Otherwise
            // erasing is optional and starts unchecked, because the field defaults to false.
            if ((ProgrammingData.ProgramSettingsModifiedFlags & SettingsModifiedType.DestructiveModified) != 0)
            {
                _eraseFL900Data = true;
                _isEraseFL900DataOptional = false;
            }
            else
            {
                _isEraseFL900DataOptional = true;
            }

            // Listen for instrument connection manager's property changes
            PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);

            // The DispatcherTimer ticks once a second on the UI thread, so OnGetTimeToWrite can
            // set bound properties directly. Starting it here fills the displayed time within the
            // first second.
            TimeToWriteTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 1) };
            TimeToWriteTimer.Tick += OnGetTimeToWrite;
            TimeToWriteTimer.Start();
        }
        #endregion

        #region Dispose()
        /// <summary>
        /// The weak listener added in the constructor is removed only on an explicit dispose, and
        /// only once thanks to the Disposed check. The base Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(!Disposed)
            {
                if(disposing)
                {
                    // Stop listening for instrument connection manager's property changes
                    PropertyChangedEventManager.RemoveListener(InstrumentConnectionManager, this, string.Empty);
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region ReceivedWeakEvent()

        /// <summary>
        /// Handle InstrumentConnectionManager events
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only PropertyChanged notifications are handled. Returning false for anything else
            // tells the weak event manager that this listener did not handle the event.
            var args = e as PropertyChangedEventArgs;

            if (args == null)
            {
                return false;
            }

            // Any property change from the connection manager counts as handled, but only
            // ConnectState triggers work. InstrumentBusy is announced again and the write command
            // re-checks CanWriteProgram, so writing stays blocked while the manager is not idle.
            if (sender is IInstrumentConnectionManager)
            {
                switch (args.PropertyName)
                {
                        // If the instrument connection state changes, 
                        // make sure instrument isn't busy 
                    case "ConnectState":

                        // property changed event may not have occurred in dispatcher thread context
                        OnPropertyChanged("InstrumentBusy");
                        ((DelegateCommand)WriteProgramCommand).RaiseCanExecuteChanged();

                        break;
                }

                return true;
            }

            return false;
        }
        #endregion

        #region public properties

        /// <summary>
        /// Bound to enable the dialog's inputs. Unlike most setters here, it raises the
        /// notification even when the value does not change.
        /// </summary>
        public bool UiEnabled
        {
            get { return _uiEnabled; }
            set
            {
                _uiEnabled = value;
                OnPropertyChanged("UiEnabled");
            }
        }

        /// <summary>
        /// Set true only in the completion handler's success branch, before any reboot starts. A
        /// later reboot failure leaves it true.
        /// </summary>
        public bool SettingsWrittenSuccessfully { get; private set; }

        #endregion

        #region private properties

        /// <summary>
        /// The application logger service
        /// </summary>
        private ILoggerFacade AppLogger { get; set; }

        private ICommonDialogService CommonDialog { get; set; }

        /// <summary>
        /// The main FL900 connection
        /// </summary>
        private IFL900Connection FL900Connection { get; set; }

        /// <summary>
        /// The locally stored program data
        /// </summary>
        private IProgrammingData ProgrammingData { get; set; }

        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        /// <summary>
        /// True if instrument connection manager's connect state is not idle
        /// </summary>
        private bool InstrumentBusy
        {
            get
            {
                // Any connect state other than Idle counts as busy.
                return (InstrumentConnectionManager.ConnectState != ConnectState.Idle);
            }
        }

        /// <summary>
        /// True if program write is in progress; if true, don't allow another program write initiate
        /// </summary>
        private bool ProgramWriteInProgress
        {
            get { return _programWriteInProgress; }

            set
            {
                // Equal values return early. A real change re-checks both commands, so true
                // disables Write and Cancel for the whole write and false enables them again.
                if (_programWriteInProgress == value)
                {
                    return;
                }

                _programWriteInProgress = value;
                OnPropertyChanged("ProgramWriteInProgress");

                ((DelegateCommand)WriteProgramCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region public view model properties

        /// <summary>
        /// True if erasing the FL900's log data on writing program settings is optional;
        /// false if it is required.
        /// </summary>
        public bool IsEraseFL900DataOptional
        {
            get { return _isEraseFL900DataOptional; }
            set
            {
                if (_isEraseFL900DataOptional == value)
                {
                    return;
                }

                _isEraseFL900DataOptional = value;
                OnPropertyChanged("IsEraseFL900DataOptional");
                // IsEraseFL900DataRequired is computed from this flag, so both notifications are
                // raised together to keep the two bindings consistent.
                OnPropertyChanged("IsEraseFL900DataRequired");
            }
        }

        public bool IsEraseFL900DataRequired
        {
            // Always the inverse of IsEraseFL900DataOptional. It has no field of its own.
            get { return !IsEraseFL900DataOptional; }
        }

        public bool EraseFL900Data
        {
            get { return _eraseFL900Data; }
            set
            {
                // Equal values return early, so only real changes reach the bound checkbox.
                if (_eraseFL900Data == value)
                {
                    return;
                }

                _eraseFL900Data = value;
                OnPropertyChanged("EraseFL900Data");
            }
        }

        /// <summary>
        /// True to write the time to the FL900
        /// </summary>
        public bool SetFL900Time
        {
            get { return _setFL900Time; }
            set
            {
                if (_setFL900Time == value)
                {
                    return;
                }

                _setFL900Time = value;
                OnPropertyChanged("SetFL900Time");
            }
        }

        /// <summary>
        /// Used to track whether current user selection for the instrument time is manually set
        /// as opposed to the PC clock time.
        /// <para></para>
        /// 1 == manually set 
        /// <para></para>
        /// 0 == PC clock
        /// </summary>
        public int SetTimeType
        {
            get { return _setTimeType; }
            set
            {
                // In DoWriteProgramSettings only 0 selects the PC clock and any other value
                // selects ManualTime. In OnGetTimeToWrite only 1 counts as manual.
                if (_setTimeType == value)
                {
                    return;
                }

                _setTimeType = value;
                OnPropertyChanged("SetTimeType");
            }
        }

        public bool UseDaylightSavings
        {
            get { return _useDaylightSavings; }
            set
            {
                if (_useDaylightSavings == value)
                {
                    return;
                }

                _useDaylightSavings = value;
                OnPropertyChanged("UseDaylightSavings");
            }
        }

        /// <summary>
        /// Defaults to the PC time at the moment the view model is created. It is written when
        /// SetTimeType is not 0, and the timer copies it into TimeToWrite whenever the PC clock is
        /// not being used.
        /// </summary>
        public DateTime ManualTime
        {
            get { return _manualTime; }
            set
            {
                if (_manualTime == value)
                {
                    return;
                }

                _manualTime = value;
                OnPropertyChanged("ManualTime");
            }
        }

        public string StatusText
        {
            get
            {
                // The lock makes reads from either thread see a complete value of the field.
                lock (_statusTextLock)
                {
                    return _statusText;
                }
            }
            set
            {
                lock (_statusTextLock)
                {
                    if (_statusText == value)
                    {
                        return;
                    }

                    _statusText = value;
                }

                // Raised outside the lock. When the worker sets StatusText, this notification is
                // raised on the worker thread.
                OnPropertyChanged("StatusText");
            }
        }

        private DispatcherTimer TimeToWriteTimer { get; set; }

        public DateTime TimeToWrite
        {
            get { return _timeToWrite; }
            set
            {
                // Equal values return early, so a tick that produces the same DateTime raises no
                // notification.
                if (_timeToWrite == value)
                {
                    return;
                }

                _timeToWrite = value;
                OnPropertyChanged("TimeToWrite");
            }
        }

        public ICommand WriteProgramCommand
        {
            get
            {
                // Created on first access with CanWriteProgram as its guard. The same instance is
                // reused, so a raised CanExecuteChanged reaches the bound button.
                return _writeProgramCommand ?? (_writeProgramCommand = new DelegateCommand(WriteProgram, CanWriteProgram));
            }
        }

        private void WriteProgram()
        {
            DoWriteProgramSettings();
        }

        private bool CanWriteProgram()
        {
            // Writing needs both an idle connection manager and no write already running. This
            // stops a second press from starting a parallel write.
            return !InstrumentBusy && !ProgramWriteInProgress;
        }

        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelExecute, CanCancel));
            }
        }

        private void CancelExecute()
        {
            DoCloseWindow();
        }

        private bool CanCancel()
        {
            // Cancel stays disabled while a write or a following reboot is pending, because
            // ProgramWriteInProgress is cleared only when those finish.
            return !ProgramWriteInProgress;
        }
        #endregion

        #region private methods

    

        /// <summary>
        /// Write a program to the FL900
        /// </summary>
        private void DoWriteProgramSettings()
        {
            // The worker and its completion handler are built first. Then the method asks about
            // erasing, fixes the time and starts the worker. If the user declines the erase, it
            // returns before any state changes and the worker is never started.
            AppLogger.Log("ProgramFL900DialogViewModel.DoWriteProgramSettings()", Category.Debug, Priority.None);

            #region work thread

            // Background operation to execute this write program 
            #region BackgroundWorker backgroundWorker
            var backgroundWorker = new BackgroundWorker();

            // Runs on a thread-pool thread, so it cannot touch UI elements. Everything it needs
            // arrives in the argument list, and any exception is stored in args.Result instead of
            // being thrown.
            backgroundWorker.DoWork += (sender, args) =>
                                           {
                                               // The argument is a four-item list: [0] connection,
                                               // [1] time or null, [2] whether to run the erase,
                                               // [3] UI culture. Without a list the worker returns
                                               // with no result, and the completion handler then
                                               // takes the success branch.
                                               var bgArgs = args.Argument as System.Collections.Generic.List<object> ;
                                               if (null == bgArgs)
                                               {
                                                   return;
                                               }

                                               // The thread's UI culture is set from the passed
                                               // copy so the resource strings read below come out
                                               // in the user's language. en-US is used when item 3
                                               // is not a CultureInfo.
                                               if (!(bgArgs[3] is CultureInfo))
                                               {
                                                   Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                                               }
                                               else
                                               {
                                                   Thread.CurrentThread.CurrentUICulture = bgArgs[3] as CultureInfo;
                                               }

                                               try
                                               {
                                                   // StatusText is set from this thread. Its lock keeps
                                                   // the field consistent with reads on the UI thread.
                                                   StatusText =
                                                       Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_StatusWritingSettings;


                                                   // Get a copy of the program template
                                                   var programTemplate = ProgrammingData.GetProgramTemplateCopy();
                                                   // The connection captured when the write started is
                                                   // used here. A later change of
                                                   // InstrumentConnectionManager.Instrument does not
                                                   // affect this write.
                                                   var fl900Connection = (IFL900Connection) bgArgs[0];

                                                   DateTime? dateTime = null;

                                                   // A null entry means the clock is not written.
                                                   // Otherwise the boxed DateTime is unboxed, and the
                                                   // nullable value goes to WriteProgramSettings along
                                                   // with the template copy and verification code.
                                                   if (bgArgs[1] != null)
                                                   {
                                                       dateTime = (DateTime) bgArgs[1];
                                                   }

                                                   //write the program settings
                                                   fl900Connection.WriteProgramSettings(programTemplate, dateTime,
                                                                                        ProgrammingData.
                                                                                            ServerVerificationCode);

                                                   // if the optional erase of the FL900 data was selected
                                                   if ((bool) bgArgs[2])
                                                   {
                                                       // Reached only when erasing is optional and the user
                                                       // chose it. When erasing is required, item 2 arrives
                                                       // false and no erase sequence runs here.
                                                       StatusText =
                                                           Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_ErasingLoggedData_StatusMsg;

                                                       // Erase FL900 data
                                                       var resultCode =
                                                           fl900Connection.RunProgramSequence(
                                                               NBLProgramSequenceCodes.EraseDataLog.Code,
                                                               NBLProgramSequenceCodes.EraseDataLog.Param_Start,
                                                               NBLProgramSequenceCodes.EraseDataLog.
                                                                   Param_GetStatus,
                                                               NBLProgramSequenceCodes.EraseDataLog.Result_Successful,
                                                               NBLProgramSequenceCodes.EraseDataLog.Result_Failed,
                                                               90000, false);

                                                       // Any result other than the sequence's success code
                                                       // becomes an FL900Exception. Its first argument is
                                                       // the localized text later shown to the user, and
                                                       // its second carries the raw result code.
                                                       if (resultCode !=
                                                           NBLProgramSequenceCodes.EraseDataLog.Result_Successful)
                                                       {
                                                           throw new
                                                               FL900Exception(
                                                               Resources.
                                                                   FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_CouldNotEraseLoggedData_ExceptionMsg,
                                                               string.Format(
                                                                   "Could not erase data log. Program sequence result: {0}",
                                                                   resultCode));
                                                       }
                                                   }
                                               }
                                               catch (Exception ex)
                                               {
                                                   // set the DoWork event handler's Result to the caught exception
                                                   args.Result = ex;
                                               }
                                           };
            #endregion

            #region RunWorkerCompleted

            // Runs on the thread that started the worker, which is the UI thread here, so it can
            // reset the cursor, update bindings and show message boxes.
            backgroundWorker.RunWorkerCompleted += (sender, args) =>
                                                     {
                                                         string dialogBoxTitle = Resources.
                                                             FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_WriteProgram;
                                                         // Status is cleared first on every path. A reboot
                                                         // that follows sets it again through
                                                         // OnRebootLoggerStarting.
                                                         StatusText = string.Empty;
                                                         
                                                         // Failures are detected through args.Result because
                                                         // DoWork catches every exception itself, so nothing
                                                         // ever reaches args.Error.
                                                         if (args.Result is Exception)
                                                         {
                                                             // -------------------------------------------------------------
                                                             // Exception was caught during this background opteration
                                                             string msg = args.Result.ToString();

                                                             // The full exception text, including the stack
                                                             // trace, is logged before the message is cut down
                                                             // for the user.
                                                             AppLogger.Log(msg, Category.Exception, Priority.High);

                                                             // An FL900Exception already holds a user-facing
                                                             // message. Any other exception is replaced by a
                                                             // generic write-failed text.
                                                             if (args.Result is FL900Exception)
                                                             {
                                                                 msg = ((Exception) (args.Result as FL900Exception)).Message;
                                                             }
                                                             else
                                                             {
                                                                 msg = Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_WriteProgramFailed;
                                                             }

                                                             // Cursor, busy flag and UI are reset before the
                                                             // message box so the dialog responds again. The
                                                             // dialog then closes even on failure, leaving
                                                             // SettingsWrittenSuccessfully false.
                                                             Mouse.OverrideCursor = null;
                                                             ProgramWriteInProgress = false;
                                                             UiEnabled = true;

                                                             CommonDialog.ShowMessageBox(GetTopWindow(), msg, dialogBoxTitle, MessageBoxImage.Error);

                                                             DoCloseWindow();
                                                         }
                                                         else
                                                         {
                                                             // ------------------------------------------------------------
                                                             // Write program succeeded
                                                             SettingsWrittenSuccessfully = true;
                                                            
                                                             // From this point SettingsWrittenSuccessfully stays
                                                             // true, even if a reboot follows and fails.
                                                             AppLogger.Log("ProgramFL900DialogViewModel - Write program settings to FL900 successful.", Category.Info, Priority.None);

                                                             // if rs232 settings modified, reboot the FL900
                                                             bool needToReboot;

                                                             unchecked
                                                             {
                                                                 // The RS232 flags are cast to int, and any set bit
                                                                 // means a reboot follows. This must be read before
                                                                 // the next line clears the flags, otherwise it would
                                                                 // always be false.
                                                                 needToReboot = ((int) ProgrammingData.Rs232PortSettings.ProgramSettingsModifiedFlags != 0);
                                                             }

                                                             // All modified flags are cleared as soon as the
                                                             // write succeeds, before the outcome of any reboot
                                                             // is known.
                                                             ProgrammingData.ClearProgramSettingsModifiedFlags();

                                                             // No RS232 change: restore the UI, report success,
                                                             // close the dialog and stop here.
                                                             if (!needToReboot)
                                                             {
                                                                 // Don't need to reboot the FL900
                                                                 Mouse.OverrideCursor = null;
                                                                 ProgramWriteInProgress = false;
                                                                 UiEnabled = true;

                                                                 CommonDialog.ShowMessageBox(GetTopWindow(), 
                                                                     Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_WriteProgramSuccess, 
                                                                     Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_WriteProgram, 
                                                                     MessageBoxImage.Information);
                                                                 DoCloseWindow();

                                                                 return;
                                                             }

                                                             // ------------------------------------------------------------
                                                             // Need to reboot the FL900; Rs232 the baud rate and/or parity settings that were programmed
                                                             AppLogger.Log("Rs232 settings modified, rebooting the connected FL900.", Category.Info, Priority.None);
                                                             // From here the dialog stays disabled with the wait
                                                             // cursor. OnRebootLoggerSuccess or
                                                             // OnRebootLoggerFailed restores the UI and closes
                                                             // the dialog when the handler reports back.
                                                             var rebootLogger = new RebootLoggerHandler();
                                                             rebootLogger.RebootLoggerStarting += OnRebootLoggerStarting;
                                                             rebootLogger.RebootLoggerSuccess += OnRebootLoggerSuccess;
                                                             rebootLogger.RebootLoggerFailed += OnRebootLoggerFailed;

                                                             try
                                                             {
                                                                // The reboot needs the manager's current instrument
                                                                // as an IFL900Connection. Any other type raises an
                                                                // exception that the catch below handles.
                                                                var fl900 = InstrumentConnectionManager.Instrument as IFL900Connection;

                                                                if (fl900 == null)
                                                                {
                                                                    throw new InvalidOperationException("InstrumentConnectionManager.Instrument is not an FL900.");
                                                                }

                                                                // Passes RebootOnly together with the baud rate and
                                                                // parity that were just written, taken from
                                                                // ProgrammingData's RS232 settings.
                                                                rebootLogger.Start(fl900, RebootLoggerType.RebootOnly, 
                                                                    ProgrammingData.Rs232PortSettings.BaudRate, 
                                                                    ProgrammingData.Rs232PortSettings.Parity);
                                                             }
                                                             catch (Exception ex)
                                                             {
                                                                 // A reboot that cannot be started is handled like a
                                                                 // failed reboot: log it, restore the UI, show the
                                                                 // error and close.
                                                                 AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);

                                                                 Mouse.OverrideCursor = null;
                                                                 ProgramWriteInProgress = false;
                                                                 UiEnabled = true;
                                                                 CommonDialog.ShowMessageBox(GetTopWindow(), 
                                                                     Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_RebootLoggerFailed, 
                                                                     Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_WriteProgram, 
                                                                     MessageBoxImage.Error);
                                                                 DoCloseWindow();
                                                             }
                                                         }
                                                     };
            #endregion

            #endregion

            // -----------------------------------------------------------------

            #region EraseFL900DataWarning
            DateTime? time;

            // The confirmation appears whenever erasing is on, whether required or optional. Any
            // answer except Yes returns before the UI or flags change.
            if (EraseFL900Data)
            {
                var msg = Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_WriteProgram_EraseDataWarning;
                var title = Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_WriteProgram_EraseDataTitle;

                if (CommonDialog.ShowMessageBox(GetTopWindow(),
                    msg, title,
                    MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                {
                    // user didn't agree to delete FL900's data
                    return;
                }
            }
            #endregion

            // The UI is disabled and the busy flag set before the worker starts, so both commands
            // are already disabled before another click can be handled.
            UiEnabled = false;
            ProgramWriteInProgress = true;

            #region time to write
            // Three outcomes. No clock write gives null. SetTimeType 0 uses the PC clock as it is
            // now. Any other value uses ManualTime as entered.
            if (SetFL900Time)
            {
                if (SetTimeType == 0)
                {
                    // 0 == use PC clock
                    time = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, LocalTimeZone);

                    // Shifting to standard time, for example: base offset -300 minutes and current
                    // daylight offset -240 give -300 - (-240) = -60, so 14:30 daylight time
                    // becomes 13:30 standard time.
                    if (!UseDaylightSavings &&
                        LocalTimeZone.IsDaylightSavingTime(time.Value))
                    {
                        // If not using Daylight Savings, add the number of minutes to revert the time back 
                        // to standard time
                        var standardTimeInMinutes = LocalTimeZone.BaseUtcOffset.TotalMinutes;
                        var currentTimeInMinutes = LocalTimeZone.GetUtcOffset(time.Value).TotalMinutes;

                        time = time.Value.AddMinutes(standardTimeInMinutes - currentTimeInMinutes);
                    }
                }
                else
                {
                    // ManualTime is written exactly as entered, with no daylight-saving
                    // adjustment.
                    time = ManualTime;
                }
            }
            else
            {
                time = null;
            }
            #endregion

            // Logs the chosen time, or an empty value when none is written, together with the
            // erase checkbox state. That state may differ from the list item below when erasing is
            // required.
            AppLogger.Log(string.Format("Write program settings. Time: '{0}', Erase data: '{1}'", 
                            time, EraseFL900Data), Category.Info, Priority.None);

            // Snapshot of the inputs in the order DoWork reads them. The erase item is true only
            // when erasing is optional and chosen, and the culture is cloned so the worker gets
            // its own instance.
            var args = new System.Collections.Generic.List<object>
                           {
                               InstrumentConnectionManager.Instrument,
                               time,
                               EraseFL900Data && IsEraseFL900DataOptional,
                               Infralution.Localization.Wpf.CultureManager.UICulture.Clone()
                           };

            // The wait cursor applies to the whole application. Every completion and reboot path
            // sets it back to null.
            Mouse.OverrideCursor = Cursors.Wait;
            // Returns at once. The remaining work runs in DoWork, then in RunWorkerCompleted, and
            // possibly in the reboot handlers.
            backgroundWorker.RunWorkerAsync(args);
        }

        /// <summary>
        /// Handles the time to write timer's tick event
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void OnGetTimeToWrite(object s, EventArgs e)
        {
            // if not writing the time to FL900 or setting the time manually through the UI, don't allow
            // PC to modify the time.
            if (!SetFL900Time || SetTimeType == 1)
            {
                // When the clock is not written, or is set manually, the displayed time simply
                // follows ManualTime.
                TimeToWrite = ManualTime;
                return;
            }
            
            // writing the time to FL900 and time sync is what user wants (i.e., SetTimeType == 0)
            var time = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, LocalTimeZone);

            // Same standard-time shift as in DoWriteProgramSettings, so the displayed value
            // matches what a write at that moment would send.
            if (!UseDaylightSavings &&
                LocalTimeZone.IsDaylightSavingTime(time))
            {
                // If not using Daylight Savings, add the number of minutes to revert the time back 
                // to standard time
                var standardTimeInMinutes = LocalTimeZone.BaseUtcOffset.TotalMinutes;
                var currentTimeInMinutes = LocalTimeZone.GetUtcOffset(time).TotalMinutes;

                time = time.AddMinutes(standardTimeInMinutes - currentTimeInMinutes);
            }

            // Updated every tick, so the view shows a running clock while the PC time is selected.
            TimeToWrite = time;
        }

        /// <summary>
        /// Handles the RebootLoggerHandler's starting
        /// </summary>
        private void OnRebootLoggerStarting(object sender, EventArgs args)
        {
            AppLogger.Log("Reboot FL900 starting.", Category.Info, Priority.None);
            // Only the log and status text change. The UI stays disabled until a success or
            // failure event arrives.
            StatusText = Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_Rebooting_StatusMsg;
        }

        /// <summary>
        /// Handles the RebootLoggerHandler completing successfully
        /// </summary>
        private void OnRebootLoggerSuccess(object sender, EventArgs args)
        {
            AppLogger.Log("Reboot FL900 completed successfully.", Category.Info, Priority.None);

            // Reboot succeeded: status, UI, cursor and busy flag are reset before the success
            // message, then the dialog closes.
            StatusText = string.Empty;
            UiEnabled = true;
            Mouse.OverrideCursor = null;
            ProgramWriteInProgress = false;
            CommonDialog.ShowMessageBox(GetTopWindow(), Resources.
                FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_WriteProgramSuccess, 
                Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_WriteProgram, 
                MessageBoxImage.Information);
            DoCloseWindow();
        }

        /// <summary>
        /// Handles the RebootLoggerHandler failing/exception/timeout
        /// </summary>
        private void OnRebootLoggerFailed(object sender, RebootLoggerFailedEventArgs args)
        {
            // The exception is optional. When present it is logged in full before the generic
            // failure entry.
            if (args.RebootLoggerException != null)
            {
                AppLogger.Log(args.RebootLoggerException.ToString(), Category.Exception, Priority.High);
            }

            AppLogger.Log("Reboot FL900 failed.", Category.Info, Priority.None);
            StatusText = string.Empty;
            // Same reset as on success, so the dialog is usable again before the error message is
            // shown and the dialog closes.
            UiEnabled = true;
            Mouse.OverrideCursor = null;
            ProgramWriteInProgress = false;
            CommonDialog.ShowMessageBox(GetTopWindow(), 
                    Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_RebootLoggerFailed,
                    Resources.FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_WriteProgram, 
                    MessageBoxImage.Error);
            DoCloseWindow();
        }
        #endregion
    }
}
