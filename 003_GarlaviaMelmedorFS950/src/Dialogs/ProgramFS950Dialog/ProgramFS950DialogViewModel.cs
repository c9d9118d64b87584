/*
 * Runs the dialog that writes program settings to an FS950 instrument, as a chain of asynchronous
 * completion callbacks. A write goes through an optional erase confirmation, an optional time
 * send, the settings write, and then one of three steps: a measurement-data clear, a logger reboot
 * when the RS-232 settings changed, or a direct success report; the BL9000 port sequence follows.
 * ShowWriteSettingsResult and the reboot handlers end the chain by re-enabling the UI and clearing
 * ProgramWriteInProgress, and they close the dialog on success. Command availability follows
 * ProgramWriteInProgress and the connection manager's ConnectState, which arrives through a weak
 * property-changed listener. A one-second DispatcherTimer keeps TimeToWrite current.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

using Garlavia.Melmedor.FS950.ClearData;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.RebootLogger;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.ProgramFS950Dialog
{

    #region ProgramFS950DialogViewModel

    /// <summary>
    /// ViewModel for ProgramFS950Dialog.
    /// </summary>
    public class ProgramFS950DialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Resolved separately from CommonDialog; the exception handlers show their error boxes
        /// through this instance.
        /// </summary>
        readonly ICommonDialogService _commonDialog;

        // Property variable backings
        bool _uiEnabled = true;
        /// <summary>
        /// True from the moment a write starts until a result is reported; it gates both commands.
        /// </summary>
        bool _programWriteInProgress;
        /// <summary>
        /// Set to false in the constructor when destructive edits force an erase, so the user
        /// cannot turn the erase off.
        /// </summary>
        bool _isEraseFS950DataOptional;
        bool _eraseFS950Data;
        bool _setFS950Time;
        /// <summary>
        /// DoWriteProgramSettings treats 0 as "use the computer's current UTC time" and any other
        /// value as ManualTime; OnGetTimeToWrite shows ManualTime only for the value 1.
        /// </summary>
        int _setTimeType;
        bool _useDaylightSavings;

        readonly TimeZoneInfo LocalTimeZone = TimeZoneInfo.Local;

        /// <summary>
        /// Starts at the local time when the view model is created.
        /// </summary>
        DateTime _manualTime = DateTime.Now;

        string _statusText;

        // Used to synchronize access to the StatusText across threads
        readonly object _statusTextLock = new object();

        /// <summary>
        /// Refreshed once a second by TimeToWriteTimer through OnGetTimeToWrite.
        /// </summary>
        DateTime _timeToWrite;

        /// <summary>
        /// Both commands are created lazily on first access and then reused, so the casts to
        /// DelegateCommand elsewhere always see these instances.
        /// </summary>
        ICommand _writeProgramCommand;
        ICommand _cancelCommand;

        #region Construction / Destruction

        /// <summary>
        /// Pulls its services from the service locator and takes the connection and settings from
        /// the caller. It decides the erase mode from the modified flags before any binding reads
        /// the properties, which is why it sets the backing fields directly without notifications.
        /// </summary>
        public ProgramFS950DialogViewModel(IFS950Connection fs950Connection, IProgrammingData programmingData)
        {
            AppLogger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            CommonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();

            FS950Connection = fs950Connection;
            ProgrammingData = programmingData;

            // Bit test: if the DestructiveModified bit is set in the flags, the erase is forced on
            // and made mandatory; otherwise EraseFS950Data keeps its default of false and the user
            // may choose.
            if((ProgrammingData.ProgramSettingsModifiedFlags & SettingsModifiedType.DestructiveModified) != 0)
            {
                _eraseFS950Data = true;
                _isEraseFS950DataOptional = false;
            }
            else
            {
                _isEraseFS950DataOptional = true;
            }

            // Subscribe to receive ConnectState changes
            System.ComponentModel.PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);

            _commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();

            // Ticks on the dispatcher thread every second, starting now; until the first tick,
            // TimeToWrite holds default(DateTime).
            TimeToWriteTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 1) };
            TimeToWriteTimer.Tick += OnGetTimeToWrite;
            TimeToWriteTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the listener only on an explicit Dispose, and only once, because the
            // Disposed check skips repeated calls.
            if (!Disposed && disposing)
            {
                // Stop receiving ConnectState changes
                System.ComponentModel.PropertyChangedEventManager.RemoveListener(InstrumentConnectionManager, this, string.Empty);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles ConnectState changes of the instrument connection.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as System.ComponentModel.PropertyChangedEventArgs;
            // Returning false tells the weak event manager that this event was not handled here.
            if (args == null) return false;

            // Every property change from the connection manager counts as handled, but only
            // ConnectState refreshes InstrumentBusy and the write command's CanExecute.
            if (sender is IInstrumentConnectionManager)
            {
                if (args.PropertyName == "ConnectState")
                {
                    OnPropertyChanged("InstrumentBusy");
                    ((DelegateCommand)WriteProgramCommand).RaiseCanExecuteChanged();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Set once in the constructor and not replaced afterwards.
        /// </summary>
        ILoggerFacade AppLogger { get; set; }
        ICommonDialogService CommonDialog { get; set; }
        IFS950Connection FS950Connection { get; set; }
        IProgrammingData ProgrammingData { get; set; }
        IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        #endregion

        #region Property Implementations

        /// <summary>
        /// Read-only property for whether the instrument connection is busy.
        /// </summary>
        bool InstrumentBusy
        {
            // Any state other than Connected, such as connecting or disconnected, counts as busy
            // and disables writing.
            get { return InstrumentConnectionManager.ConnectState != ConnectState.Connected; }
        }

        /// <summary>
        /// Used to determine if the UI is enabled.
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
        /// Used to determine progress of settings write.
        /// </summary>
        bool ProgramWriteInProgress
        {
            get { return _programWriteInProgress; }
            set
            {
                // The equality check avoids re-querying the commands when nothing changed.
                if (_programWriteInProgress == value) return;

                _programWriteInProgress = value;
                OnPropertyChanged("ProgramWriteInProgress");

                ((DelegateCommand)WriteProgramCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
            }
        }
        
        /// <summary>
        /// Used to determine if data should be clear from the instrument. If it is false data difference are detected and need to be cleared from the FS950.
        /// </summary>
        public bool IsEraseFS950DataOptional
        {
            get { return _isEraseFS950DataOptional; }
            set
            {
                if (_isEraseFS950DataOptional == value) return;

                _isEraseFS950DataOptional = value;
               
                // IsEraseFS950DataRequired is derived from this value, so bindings to both names
                // must be told that it changed.
                OnPropertyChanged("IsEraseFS950DataOptional");
                OnPropertyChanged("IsEraseFS950DataRequired");
            }
        }

        public bool IsEraseFS950DataRequired
        {
            get { return !IsEraseFS950DataOptional; }
            set { _isEraseFS950DataOptional = !value; }
        }

        /// <summary>
        /// Used to determine if data should be cleared.
        /// </summary>
        public bool EraseFS950Data
        {
            get { return _eraseFS950Data; }
            set
            {
                if (_eraseFS950Data == value) return;

                _eraseFS950Data = value;
                OnPropertyChanged("EraseFS950Data");
            }
        }

        /// <summary>
        /// Used to determine whether to set the FS950 time and time zone at the same time we set the rest of the program settings.
        /// </summary>
        public bool SetFS950Time
        {
            get { return _setFS950Time; }
            set
            {
                if (_setFS950Time == value) return;

                _setFS950Time = value;
                OnPropertyChanged("SetFS950Time");
            }
        }

        /// <summary>
        /// Used to determine the time type that the user wants to set the FS950. This is either a "Match Computer" or a "Manual" time setting.
        /// </summary>
        public int SetTimeType
        {
            get { return _setTimeType; }
            set
            {
                if (_setTimeType == value) return;

                _setTimeType = value;
                OnPropertyChanged("SetTimeType");
            }
        }

        /// <summary>
        /// Used to determine if the time zone settings has daylight savings.
        /// </summary>
        public bool UseDaylightSavings
        {
            get { return _useDaylightSavings; }
            set
            {
                if (_useDaylightSavings == value) return;

                _useDaylightSavings = value;
                OnPropertyChanged("UseDaylightSavings");
            }
        }

        public DateTime ManualTime
        {
            get { return _manualTime; }
            set
            {
                if (_manualTime == value) return;
                
                _manualTime = value;
                OnPropertyChanged("ManualTime");
            }
        }

        /// <summary>
        /// Used to display the result of the write settings.
        /// </summary>
        public string StatusText
        {
            get
            {
                lock (_statusTextLock)
                {
                    return _statusText;
                }                
            }
            set
            {
                lock (_statusTextLock)
                {
                    // The comparison and the store run under the lock. The notification is raised
                    // after the lock is released, so handlers that read StatusText run without it
                    // held.
                    if (_statusText == value) return;
                    _statusText = value;
                }                

                OnPropertyChanged("StatusText");
            }
        }

        DispatcherTimer TimeToWriteTimer { get; set; }

        public DateTime TimeToWrite
        {
            get { return _timeToWrite; }
            set
            {

                if (_timeToWrite == value) return;

                _timeToWrite = value;
                OnPropertyChanged("TimeToWrite");
            }
        }

        /// <summary>
        /// The result of trying to save setting to the FS950.
        /// </summary>
        public bool SettingsWrittenSuccessfully { get; private set; }

        #endregion

        #region Commands

        /// <summary>
        /// Delegate command used to write program setting to the FS950.
        /// </summary>
        public ICommand WriteProgramCommand
        {
            get
            {
                // CanWriteProgram is re-evaluated whenever RaiseCanExecuteChanged is called on
                // this command, as happens on ConnectState and ProgramWriteInProgress changes.
                return _writeProgramCommand ?? (_writeProgramCommand =
                    new DelegateCommand(WriteProgram, CanWriteProgram));
            }
        }

        /// <summary>
        /// Execution method for WriteProgramCommand.
        /// </summary>
        private void WriteProgram()
        {
            DoWriteProgramSettings();
        }

        /// <summary>
        /// Can execute method for WriteProgramCommand.
        /// </summary>
        private bool CanWriteProgram()
        {
            // Writing needs a Connected instrument and no write already running, which prevents a
            // second chain from starting while one is still active.
            return (!InstrumentBusy && !ProgramWriteInProgress);
        }

        /// <summary>
        /// Delegate command used to cancel out of this dialog.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelExecute, CanCancel));
            }
        }

        /// <summary>
        /// Execution method for CancelCommand.
        /// </summary>
        private void CancelExecute()
        {
            DoCloseWindow();
        }

        /// <summary>
        /// Can execute method for the CancelCommand.
        /// </summary>
        private bool CanCancel()
        {
            // Closing is blocked while a write runs, so the callbacks never report into a closed
            // dialog.
            return !ProgramWriteInProgress;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Starts a write chain. The actual work happens in completion callbacks, so this method
        /// returns before the instrument answers.
        /// </summary>
        private void DoWriteProgramSettings()
        {
            AppLogger.Log("ProgramFS950DialogViewModel.DoWriteProgramSettings()", Category.Debug, Priority.None);

            // A decision other than Yes aborts before the UI is disabled, so nothing needs to be
            // restored.
            if (EraseFS950Data)
            {
                // We have to clear all data first

                string msgText = Garlavia.Melmedor.Infrastructure.Properties.Resources.
                        FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_WriteProgram_EraseDataWarning;

                string msgTitle = Garlavia.Melmedor.Infrastructure.Properties.Resources.
                        FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_WriteProgram_EraseDataTitle;

                if (CommonDialog.ShowMessageBox(GetTopWindow(), msgText, msgTitle,
                        MessageBoxButton.YesNo, MessageBoxImage.Warning)
                                                != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            // These flags are set before any instrument call and are cleared again only in
            // ShowWriteSettingsResult or the reboot handlers.
            UiEnabled = false;
            ProgramWriteInProgress = true;

            // Maps the instrument's numeric zone id to a Windows standard zone name and then to a
            // TimeZoneInfo; FindSystemTimeZoneById throws when the name is not a known system
            // zone.
            var standardName = TimeZone.GetTimeZoneStandardTime((int)ProgrammingData.InstrumentDescriptor.TimeZoneId);         
            var tz = TimeZoneInfo.FindSystemTimeZoneById(standardName);

            if (SetFS950Time)
            {
                DateTime deviceTimeWithoutOffset, deviceTimeWithOffset;

                // Match-computer mode sends the current UTC time unchanged and stores the zone's
                // base offset separately, in seconds; for example, a zone with BaseUtcOffset of −5
                // h stores −18000.
                if (SetTimeType == 0)
                {
                    deviceTimeWithOffset = DateTime.UtcNow;
                    ProgrammingData.TimeZoneId = TimeZone.GetTimeZoneID(standardName);
                    ProgrammingData.GeneralSettings.TimeOffsetWithRespectToUTC = (int)tz.BaseUtcOffset.TotalSeconds;
                    deviceTimeWithoutOffset = deviceTimeWithOffset;
                }
                else
                {
                    // Manual mode reads ManualTime as local time in the instrument's zone and
                    // converts it to UTC with the base offset. Example: 10:00 with BaseUtcOffset
                    // −5 h gives hours = −5, AddHours(5) yields 15:00, and that is the time sent.
                    // Daylight saving is not applied here.
                    deviceTimeWithOffset = ManualTime;
                    var hours = tz.BaseUtcOffset.TotalHours;
                    deviceTimeWithoutOffset = deviceTimeWithOffset.AddHours(-hours);

                    ProgrammingData.TimeZoneId = TimeZone.GetTimeZoneID(standardName);
                    ProgrammingData.GeneralSettings.TimeOffsetWithRespectToUTC = (int)tz.BaseUtcOffset.TotalSeconds;
                }

                try
                {
                    AppLogger.Log(String.Format("Sending time to FL1500. Time: '{0}",
                        deviceTimeWithoutOffset),
                        Category.Info, Priority.None);

                    // The time goes out first; its callback starts the settings write, so settings
                    // are written only after the time send reports no exception.
                    var completionStatus = new CompletionStatus<FS950ConnectionPayloadBase>(OnSendTimeToInstrumentComplete);
                    FS950Connection.SendTimeToInstrument(deviceTimeWithoutOffset, completionStatus);
                }
                catch (Exception exception)
                {
                    // Reached only when SendTimeToInstrument throws synchronously; the failure is
                    // reported and the chain stops here.
                    var statusMsg = string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.
                            FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Error_DateTimeNotSent);

                    StatusText = statusMsg;

                    var logMessage = String.Format("Error: cannot send time to the FL1500. Exception: {0}",
                        exception.ToString());
                    AppLogger.Log(logMessage, Category.Exception, Priority.High);

                    ShowWriteSettingsResult(statusMsg, false);
                }
            }
            else
            {
                // Even without a time send, the zone's base offset is written into the settings;
                // the chain then goes straight to the settings write.
                ProgrammingData.GeneralSettings.TimeOffsetWithRespectToUTC = (int)tz.BaseUtcOffset.TotalSeconds;

                var completionStatus = new CompletionStatus<FS950ConnectionPayloadBase>(OnWriteProgramSettingsToInstrumentComplete);
                FS950Connection.WriteProgramSettingsToInstrument(ProgrammingData, completionStatus);
            }
        }

        /// <summary>
        /// For each of ports 1 to 4 whose sensor type is BL9000, sends the bubbler program sequence
        /// with that port number, then blocks the calling thread for one second before checking the
        /// next port. The same CompletionStatus instance is passed to every port's call.
        /// </summary>
        void RunBL9000ProgramSequence()
        {
            var completionStatus = new CompletionStatus<FS950ConnectionPayloadBase>(OnRunBL9000ProgramSequenceComplete);
                       
            if(ProgrammingData.ProgramSettings.Port1SensorType == Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000)
            {
                FS950Connection.BubblerProgramCodeSequence(1, completionStatus);
                System.Threading.Thread.Sleep(1000);
            }

            if (ProgrammingData.ProgramSettings.Port2SensorType == Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000)
            {
                FS950Connection.BubblerProgramCodeSequence(2, completionStatus);
                System.Threading.Thread.Sleep(1000);
            }

            if (ProgrammingData.ProgramSettings.Port3SensorType == Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000)
            {
                FS950Connection.BubblerProgramCodeSequence(3, completionStatus);
                System.Threading.Thread.Sleep(1000);
            }

            if (ProgrammingData.ProgramSettings.Port4SensorType == Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000)
            {
                FS950Connection.BubblerProgramCodeSequence(4, completionStatus);
                System.Threading.Thread.Sleep(1000);
            }           
        }

        /// <summary>
        /// Reports only failures. A successful sequence shows nothing, because the write result has
        /// already been reported by the step that ran before the sequence.
        /// </summary>
        void OnRunBL9000ProgramSequenceComplete(FS950ConnectionPayloadBase payload)
        {
            AppLogger.Log("OnRunBL9000ProgramSequenceComplete", Category.Info, Priority.None);

            string statusMsg = String.Empty;
            try
            {
                // Any exception in the payload turns into an error result shown to the user.
                if (payload.Exception != null)
                {
                    statusMsg = string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.
                        FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_ErrorBL900ProgSequence);

                    StatusText = statusMsg;

                    var logMessage = String.Format("Error: cannot send BL9000 ProgramSequence to the FL1500. Exception: {0}",
                        payload.Exception.ToString());
                    AppLogger.Log(logMessage, Category.Exception, Priority.High);

                    ShowWriteSettingsResult(statusMsg, false);                 
                }
            }
            catch (FS950Exception e)
            {
                AppLogger.Log(e.ToString(), Category.Exception, Priority.High);
                StatusText = e.Message;
                ShowWriteSettingsResult(statusMsg, false);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, e.Message, Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            catch (Exception e)
            {
                statusMsg = e.ToString();
                StatusText = string.Empty;
                ShowWriteSettingsResult(statusMsg, false);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, e.Message, Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Second link of the time-setting chain: a failed time send ends the write with an error,
        /// and a successful one starts the program settings write.
        /// </summary>
        void OnSendTimeToInstrumentComplete(FS950ConnectionPayloadBase payload)
        {
            AppLogger.Log("OnSendTimeToInstrumentComplete", Category.Info, Priority.None);

            string statusMsg = String.Empty;
            try
            {
                if (payload.Exception != null)
                {
                    statusMsg = string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.
                        FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Error_DateTimeNotSent);
                    
                    StatusText = statusMsg;

                    var logMessage = String.Format("Error: cannot send time to the FL1500. Exception: {0}",
                                                payload.Exception.ToString());
                    AppLogger.Log(logMessage, Category.Exception, Priority.High);

                    ShowWriteSettingsResult(statusMsg, false);
                    
                    return;
                }

                var completionStatus = new CompletionStatus<FS950ConnectionPayloadBase>(
                    OnWriteProgramSettingsToInstrumentComplete);

                FS950Connection.WriteProgramSettingsToInstrument(ProgrammingData, completionStatus);
            }
            catch (Exception e)
            {
                // Unexpected exceptions show their full text as the result message, while
                // StatusText is cleared.
                statusMsg = e.ToString();
                StatusText = string.Empty;
                ShowWriteSettingsResult(statusMsg, false);
            }
        }

        /// <summary>
        /// Third link of the chain. A failed settings write ends with an error. After a successful
        /// write, the next step is a measurement-data clear when erasing was chosen, otherwise a
        /// reboot if the RS-232 settings changed, otherwise an immediate success report. The BL9000
        /// sequence runs in every successful case.
        /// </summary>
        void OnWriteProgramSettingsToInstrumentComplete(FS950ConnectionPayloadBase payload)
        {
            AppLogger.Log("OnWriteProgramSettingsToInstrumentComplete", Category.Info, Priority.None);

            string statusMsg = String.Empty;
            try
            {
                if (payload.Exception != null)
                {
                    statusMsg = string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.
                        FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Error_ProgramSettingsNotSent);
                    
                    StatusText = statusMsg;

                    var logMessage = String.Format("Error: cannot send program settings to the FL1500. Exception: {0}",
                                                payload.Exception.ToString());
                    AppLogger.Log(logMessage, Category.Exception, Priority.High);

                    ShowWriteSettingsResult(statusMsg, false);

                    return;
                }

                // The erase confirmed at the start of the write: opted into, or forced by
                // destructive edits.
                if (EraseFS950Data)
                {
                    var completionStatus = new CompletionStatus<ClearDataPayload>(OnClearDataComplete);
                    FS950Connection.ClearData(ClearDataType.MeasurementData, completionStatus);
                }
                else if (!RebootIfRs232Modified())
                {
                    ShowWriteSettingsResult("Write Settings Complete.", true);
                }

                // Runs after whichever branch above has run, so it follows the clear request, the
                // reboot request or the success report.
                RunBL9000ProgramSequence();
            }
            catch (FS950Exception e)
            {
                AppLogger.Log(e.ToString(), Category.Exception, Priority.High);
                StatusText = e.Message;
                ShowWriteSettingsResult(statusMsg, false);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, e.Message, Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            catch (Exception e)
            {
                statusMsg = e.ToString();
                StatusText = string.Empty;
                ShowWriteSettingsResult(statusMsg, false);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, e.Message, Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Last link when erasing: a failed clear is reported as an error, noting that the settings
        /// were already written. A successful clear leads to a reboot if the RS-232 settings
        /// changed, or else to the success report.
        /// </summary>
        void OnClearDataComplete(ClearDataPayload payload)
        {
            string dataTypeName = payload.ClearDataType.GetName();

            Exception ex = payload.Exception;
            if (ex != null)
            {
                // The message has three parts: a formatted header naming the data type, a fixed
                // sentence, and the exception's message when it is an FS950Exception. Other
                // exception types add nothing beyond the first two parts.
                var errorBuilder =
                    new System.Text.StringBuilder(String.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Dialogs_ClearData_ClearDataDialogViewModel_Error_StatusFmt, dataTypeName));
                errorBuilder.Append("Program Settings were written to instrument, but was unable to clear data log.\r\n");

                var exception = ex as FS950Exception;
                if (exception != null)
                {
                    FS950Exception fs950Exception = exception;
                    errorBuilder.Append(String.Format(" {0}", fs950Exception.Message));
                }

                StatusText = errorBuilder.ToString();

                ShowWriteSettingsResult(StatusText, false);
                return;
            }

            // if we get this far, successful.
            if (RebootIfRs232Modified())
            {
                return;
            }

            ShowWriteSettingsResult("Write Settings Complete.", true);
        }

        /// <summary>
        /// After a successful write that changed the RS-232 settings, reboots the logger so that it
        /// takes them (the reboot RestoreFactoryDefaults ends with); the reboot handlers then report
        /// and close the dialog. Returns false when the RS-232 settings were not changed.
        /// </summary>
        bool RebootIfRs232Modified()
        {
            // An unchanged RS-232 configuration means no reboot; the caller then reports the
            // result itself.
            if (ProgrammingData.Rs232PortSettings.ProgramSettingsModifiedFlags == SettingsModifiedType.NothingModified)
            {
                return false;
            }

            // The reboot handlers do not go through ShowWriteSettingsResult, so the write is
            // marked successful and the modified flags are cleared here, before the reboot starts.
            SettingsWrittenSuccessfully = true;
            ProgrammingData.ClearProgramSettingsModifiedFlags();
            OnRebootLoggerStarting(this, EventArgs.Empty);
            // The callback picks the success or failure handler by whether the payload carries an
            // exception; either one re-enables the UI and closes the dialog.
            FS950Connection.RebootLogger(new CompletionStatus<FS950ConnectionPayloadBase>(payload =>
                {
                    if (payload.Exception == null)
                    {
                        OnRebootLoggerSuccess(this, EventArgs.Empty);
                    }
                    else
                    {
                        OnRebootLoggerFailed(this, new RebootLoggerFailedEventArgs(payload.Exception));
                    }
                }));
            return true;
        }

        /// <summary>
        /// Ends a write chain. Success sets SettingsWrittenSuccessfully, clears the modified flags
        /// and uses the information icon; failure clears SettingsWrittenSuccessfully and uses the
        /// error icon. Both then show the message, re-enable the UI, clear the cursor override and
        /// log the outcome.
        /// </summary>
        void ShowWriteSettingsResult(string msg, bool success)
        {
            var image = MessageBoxImage.None;
            
            if (success)
            {
                image = MessageBoxImage.Information;
                SettingsWrittenSuccessfully = true;
                ProgrammingData.ClearProgramSettingsModifiedFlags();
            }
            else
            {
                image = MessageBoxImage.Error;
                SettingsWrittenSuccessfully = false;
            }


			// The message box is shown before the UI is re-enabled and the write flag is cleared.
			CommonDialog.ShowMessageBox(GetTopWindow(),
				msg,
				Resources.FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Msg_WriteSettingsToInstrument,
				MessageBoxButton.OK, image);


            UiEnabled = true;
            ProgramWriteInProgress = false;

            // Setting OverrideCursor to null removes any application-wide cursor override.
            Mouse.OverrideCursor = null;

            // Only a success closes the dialog; after a failure it stays open so the user can try
            // again.
            if (success)
            {
                DoCloseWindow();
            }

            AppLogger.Log(success ? 
                "ProgramFS950DialogViewModel ShowWriteSettingsResult - Write program settings to FS950 successful." : 
                "ProgramFS950DialogViewModel ShowWriteSettingsResult - Write program settings to FS950 failed.", 
                    Category.Info, Priority.None);
        }

        /// <summary>
        /// Timer tick handler. When no time is being set, or in manual mode, it shows ManualTime.
        /// Otherwise it shows the current time in the instrument's zone and also writes that zone's
        /// id into ProgrammingData.TimeZoneId on each tick.
        /// </summary>
        void OnGetTimeToWrite(object s, EventArgs e)
        {
            if (!SetFS950Time || SetTimeType == 1)
            {
                TimeToWrite = ManualTime;
                return;
            }

            var standardName = TimeZone.GetTimeZoneStandardTime((int)ProgrammingData.InstrumentDescriptor.TimeZoneId);
            var tzInfo = TimeZoneInfo.FindSystemTimeZoneById(standardName);
            ProgrammingData.TimeZoneId = TimeZone.GetTimeZoneID(standardName);

            // ConvertTimeFromUtc applies the zone's adjustment rules, while DoWriteProgramSettings
            // stores only BaseUtcOffset.
            var deviceTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tzInfo);
            TimeToWrite = deviceTime;
        }

        #endregion

        #region Reboot Event Handlers

        /// <summary>
        /// Called when we start rebooting the instrument. During this reboot we will not
        /// be able to communicate with it - so we want to disable controls until we finish.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnRebootLoggerStarting(object sender, EventArgs args)
        {
            AppLogger.Log("Reboot FS950 starting.", Category.Info, Priority.None);

            // Only the status changes here; the UI was already disabled when the write started.
            StatusText = Resources.FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Rebooting_StatusMsg;
        }

        /// <summary>
        /// Called when the reboot succeeds.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnRebootLoggerSuccess(object sender, EventArgs args)
        {
            // Successful reboot: clears the status, restores the UI and the write flag, shows the
            // success message and closes the dialog.
            AppLogger.Log("Reboot FS950 completed successfully.", Category.Info, Priority.None);

            StatusText = string.Empty;
            UiEnabled = true;
            Mouse.OverrideCursor = null;
            ProgramWriteInProgress = false;

            CommonDialog.ShowMessageBox(GetTopWindow(),
                Resources.FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_WriteProgramSuccess,
                Resources.FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_WriteProgram,
                MessageBoxImage.Information);

            DoCloseWindow();
        }

        /// <summary>
        /// A failed reboot logs the exception when one is given, restores the UI, shows an error
        /// and still closes the dialog; by this point the settings were already marked as written.
        /// </summary>
        void OnRebootLoggerFailed(object sender, RebootLoggerFailedEventArgs args)
        {
            if (args.RebootLoggerException != null)
            {
                AppLogger.Log(args.RebootLoggerException.ToString(), Category.Exception, Priority.High);
            }

            AppLogger.Log("Reboot FS950 failed.", Category.Info, Priority.None);

            StatusText = string.Empty;
            UiEnabled = true;
            Mouse.OverrideCursor = null;
            ProgramWriteInProgress = false;

            CommonDialog.ShowMessageBox(GetTopWindow(),
                Resources.FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_RebootLoggerFailed,
                Resources.FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_WriteProgram,
                MessageBoxImage.Error);

            DoCloseWindow();
        }

        #endregion
    }

    #endregion ProgramFS950DialogViewModel

}
