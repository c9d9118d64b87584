/*
 * Drives a firmware-update dialog for an FL900 connection. It first reads the instrument
 * descriptor on a background task to learn which supported devices are attached, and the device
 * list is filtered to show only those. It then scans a folder kept in the application settings for
 * firmware files matching fixed name patterns, and shows the files for the selected device,
 * highest Version first. The Update command passes the chosen file and the connection to a
 * FirmwareUpdateHandler. The handler's events then drive the in-progress flag, status text,
 * percentage and a seconds counter. A weak listener on the connection manager re-queries the
 * commands on each ConnectState change and closes the dialog once the state becomes Ok.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.FirmwareUpdate;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Category = Microsoft.Practices.Prism.Logging.Category;

namespace Garlavia.Melmedor.FL900.Dialogs.FirmwareUpdate
{
    /// <summary>
    /// Every list, view and selection here is changed only from the UI thread: the constructor, the
    /// commands and the UI-scheduled continuations.
    /// </summary>
    public class FirmwareUpdateDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// The fixed set of three device types the dialog can update, filled once in the
        /// constructor and used as the backing list of DeviceList; _connectedDevices holds these
        /// same instances.
        /// </summary>
        private readonly List<FirmwareDevice> _supportedDevices = new List<FirmwareDevice>();
        /// <summary>
        /// Filled by the descriptor read in DoGetCurrentStatus; until that completes it is empty,
        /// so FirmwareDeviceFilter rejects every device.
        /// </summary>
        private readonly List<FirmwareDevice> _connectedDevices = new List<FirmwareDevice>();
        private readonly IFL900Connection _fl900Connection;
        /// <summary>
        /// Rebuilt from disk by RefreshVersionList; FirmwareFileList shows only the entries whose
        /// DeviceType matches SelectedDevice.
        /// </summary>
        private readonly List<FirmwareFile> _discoveredFirmwareFiles = new List<FirmwareFile>();
        private readonly IFirmwareUpdateHandler _firmwareUpdateHandler;
        /// <summary>
        /// Wildcard patterns for Directory.GetFiles; each pattern is searched separately and the
        /// hits are concatenated before RefreshVersionList sorts them.
        /// </summary>
        private static readonly List<string> FileFilters = new List<string>
                                                              {
                                                                  "*_0_38_P??_AC_V*.bin",
                                                                  "*_0_128_P??_AC_V*.bin",
                                                                  "*_0_131_P??_AC_V*.bin",
                                                              };
        /// <summary>
        /// Non-null only while the seconds counter runs; StartSecondsCounter and StopSecondsCounter
        /// use it as their guard.
        /// </summary>
        private Task _secondsCounterTask;
        private CancellationTokenSource _secondsCounterCancellationToken;
        private bool _isInProgress;
        private float _updatePctComplete;
        private bool _updatePctCompleteSupported;
        private string _statusMessage;
        /// <summary>
        /// Null when no counter value is shown; OnFirmwareUpdateCompleted sets it back to null.
        /// </summary>
        private int? _secondsCounter;
        private readonly ICollectionView _deviceList;
        private FirmwareDevice _selectedDevice;
        private readonly ICollectionView _firmwareFileList;
        private FirmwareFile _selectedFirmwareFile;
        private ICommand _browseFirmwareFolderCommand;
        private ICommand _updateCommand;
        private ICommand _cancelCommand;

        /// <summary>
        /// Order matters: the collection views must exist before ValidateApplicationSettings,
        /// because setting FirmwareFolder calls RefreshVersionList, which refreshes
        /// FirmwareFileList. At that point SelectedDevice is still null, so the file filter rejects
        /// everything and SelectedFirmwareFile ends up null.
        /// </summary>
        public FirmwareUpdateDialogViewModel()
        {
            AppLogger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            AppLogger.Log(string.Format("Creating {0}.", "FirmwareUpdateDialogViewModel"), Category.Debug, Priority.None);

            InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            CommonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            ApplicationSettings = ServiceLocator.Current.GetInstance<IApplicationSettings>();

            // Hard cast, so an instrument that does not implement IFL900Connection throws
            // InvalidCastException here.
            _fl900Connection = (IFL900Connection)InstrumentConnectionManager.Instrument;

            _supportedDevices.Add(new FirmwareDevice(TNBLSensorTypes.eSensorTypeID.ESensorTypeIDFL900Logger));
            _supportedDevices.Add(new FirmwareDevice(TNBLSensorTypes.eSensorTypeID.ESensorTypeIDNLH_COM));
            _supportedDevices.Add(new FirmwareDevice(TNBLSensorTypes.eSensorTypeID.ESensorTypeIDRelay_IO));

            _deviceList = CollectionViewSource.GetDefaultView(_supportedDevices);
            _deviceList.Filter = FirmwareDeviceFilter;

            _firmwareFileList = CollectionViewSource.GetDefaultView(_discoveredFirmwareFiles);
            _firmwareFileList.Filter = FirmwareFileFilter;

            ValidateApplicationSettings();

            // Handler events are wired before any Start call can happen, so the first update's
            // Starting event is not missed.
            _firmwareUpdateHandler = new FirmwareUpdateHandler();
            _firmwareUpdateHandler.FirmwareUpdateStarting += OnFirmwareUpdateStarting;
            _firmwareUpdateHandler.FirmwareUpdateCompleted += OnFirmwareUpdateCompleted;
            _firmwareUpdateHandler.FirmwareUpdateTaskStarting += OnFirmwareUpdateTaskStarting;
            _firmwareUpdateHandler.FirmwareUpdateTaskProgress += OnFirmwareUpdateTaskProgress;
            _firmwareUpdateHandler.FirmwareUpdateTaskCompleted += OnFirmwareUpdateTaskCompleted;

            // An empty property name subscribes to every PropertyChanged of the manager, delivered
            // through ReceiveWeakEvent.
            PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);

            // Starts an asynchronous read; the device list and selected device stay empty until
            // its continuation runs.
            DoGetCurrentStatus();
        }

        /// <summary>
        /// Detaches the weak listener only on an explicit dispose that has not already happened;
        /// the base dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    PropertyChangedEventManager.RemoveListener(InstrumentConnectionManager, this, string.Empty);
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true for any property change from the connection manager, even unhandled names,
        /// and false for other senders or non-PropertyChanged arguments.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;

            if (args == null)
            {
                return false;
            }

            if (sender is IInstrumentConnectionManager)
            {
                switch (args.PropertyName)
                {
                    case "ConnectState":
                        // InstrumentBusy is derived from ConnectState, so it is re-announced
                        // together with a re-query of all three commands.
                        OnPropertyChanged("InstrumentBusy");

                        ((DelegateCommand)BrowseFirmwareFolderCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)UpdateCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();

                        // Reaching Ok closes the dialog, whatever state preceded it.
                        if ((sender as IInstrumentConnectionManager).ConnectState == ConnectState.Ok)
                        {
                            DoCloseWindow();
                        }
                        break;
                }

                return true;
            }

            return false;
        }

        private ILoggerFacade AppLogger { get; set; }
        private ICommonDialogService CommonDialog { get; set; }
        private IApplicationSettings ApplicationSettings { get; set; }
        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        public bool InstrumentBusy
        {
            get
            {
                // True for every connection state except Closed.
                return InstrumentConnectionManager.ConnectState != ConnectState.Closed;
            }
        }

        public bool IsInProgress
        {
            get
            {
                return _isInProgress;
            }

            // No equality check: each assignment re-raises the notification and re-queries all
            // three commands, which all depend on this flag.
            set
            {
                _isInProgress = value;
                OnPropertyChanged("IsInProgress");

                ((DelegateCommand)BrowseFirmwareFolderCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)UpdateCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Percentage from 0 to 100, computed in OnFirmwareUpdateTaskProgress and reset to 0 at the
        /// start of each task.
        /// </summary>
        public float UpdatePctComplete
        {
            get
            {
                return _updatePctComplete;
            }

            set
            {
                _updatePctComplete = value;
                OnPropertyChanged("UpdatePctComplete");
            }
        }

        /// <summary>
        /// Set true only for the WritingFirmwareToLogger task and cleared when any task completes.
        /// </summary>
        public bool UpdatePctCompleteSupported
        {
            get
            {
                return _updatePctCompleteSupported;
            }

            set
            {
                if (_updatePctCompleteSupported == value)
                {
                    return;
                }

                _updatePctCompleteSupported = value;
                OnPropertyChanged("UpdatePctCompleteSupported");
            }
        }

        public string StatusMessage
        {
            get
            {
                return _statusMessage;
            }

            set
            {
                if (_statusMessage == value)
                {
                    return;
                }

                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        /// <summary>
        /// Whole seconds since the counter started; written by the worker through the UI scheduler.
        /// </summary>
        public int? SecondsCounter
        {
            get
            {
                return _secondsCounter;
            }

            private set
            {
                if (_secondsCounter == value)
                {
                    return;
                }

                _secondsCounter = value;
                OnPropertyChanged("SecondsCounter");
            }
        }

        public ICollectionView DeviceList
        {
            get
            {
                return _deviceList;
            }
        }

        public FirmwareDevice SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }

            // After a change, the dependent properties are re-raised and the file list is
            // rescanned, so it shows only files for the new device and its newest file is
            // pre-selected.
            set
            {
                if (_selectedDevice == value)
                {
                    return;
                }

                _selectedDevice = value;

                OnPropertyChanged("SelectedDevice");
                OnPropertyChanged("CurrentFirmwareVersion");
                OnPropertyChanged("IsSensorDeviceSelected");
                OnPropertyChanged("FirmwareUpdateWarningText");

                RefreshVersionList();
            }
        }

        /// <summary>
        /// Only the logger's version is known, copied from the descriptor; for a sensor a fixed
        /// resource text is shown instead.
        /// </summary>
        public string CurrentFirmwareVersion
        {
            get
            {
                if (SelectedDevice == null)
                {
                    return string.Empty;
                }

                return IsSensorDeviceSelected
                                  ? Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UnknowFirmwareVersion
                                  : SelectedDevice.CurrentFirmwareVersion;
            }
        }

        public bool IsSensorDeviceSelected
        {
            get
            {
                if (SelectedDevice == null)
                {
                    return false;
                }

                // Any selected device other than the logger, meaning the NLH_COM or Relay_IO
                // entries, counts as a sensor.
                return SelectedDevice.DeviceType != TNBLSensorTypes.eSensorTypeID.ESensorTypeIDFL900Logger;
            }
        }

        public string FirmwareUpdateWarningText
        {
            get
            {
                return IsSensorDeviceSelected
                                  ? Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_FirmwareUpdateWarningText
                                  : Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_FirmwareUpdateWarningText1;
            }
        }

        /// <summary>
        /// Backed by the settings key; the setter changes the in-memory setting and rescans, but
        /// persists nothing until SaveSettings runs in Update, Cancel or
        /// ValidateApplicationSettings.
        /// </summary>
        public string FirmwareFolder
        {
            get
            {
                return ApplicationSettings["FL900FirmwareFileFolder"];
            }

            set
            {
                ApplicationSettings["FL900FirmwareFileFolder"] = value;

                RefreshVersionList();

                OnPropertyChanged("FirmwareFolder");
            }
        }

        public ICollectionView FirmwareFileList
        {
            get
            {
                return _firmwareFileList;
            }
        }

        public FirmwareFile SelectedFirmwareFile
        {
            get
            {
                return _selectedFirmwareFile;
            }

            // UpdateCommand can run only with a file selected, so its can-execute state is
            // re-queried on every change.
            set
            {
                if (_selectedFirmwareFile == value)
                {
                    return;
                }

                _selectedFirmwareFile = value;

                OnPropertyChanged("SelectedFirmwareFile");
                OnPropertyChanged("FirmwareFilename");
                ((DelegateCommand)UpdateCommand).RaiseCanExecuteChanged();
            }
        }

        public string FirmwareFilename
        {
            get
            {
                var firmwareFile = SelectedFirmwareFile;

                // Shows only the file name, without its folder.
                return firmwareFile == null ? string.Empty : Path.GetFileName(firmwareFile.FileName);
            }
        }

        public ICommand BrowseFirmwareFolderCommand
        {
            get
            {
                // Created lazily on first access; the setters that call RaiseCanExecuteChanged
                // reach it through this getter, so it exists whenever they run.
                return _browseFirmwareFolderCommand ?? (_browseFirmwareFolderCommand =
                    new DelegateCommand(BrowseFirmwareFolderCommandExecute, BrowseFirmwareFolderCommandEnabled));
            }
        }

        /// <summary>
        /// The current folder is the dialog's starting point; only a confirmed choice is stored,
        /// which also triggers a rescan.
        /// </summary>
        private void BrowseFirmwareFolderCommandExecute()
        {
            var path = FirmwareFolder;

            var title = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_SelectFolder;

            if (CommonDialog.ShowBrowseForFolderDialog(ref path, title))
            {
                FirmwareFolder = path;
            }
        }

        private bool BrowseFirmwareFolderCommandEnabled()
        {
            return !IsInProgress;
        }

        public ICommand UpdateCommand
        {
            get
            {
                return _updateCommand ?? (_updateCommand =
                    new DelegateCommand(UpdateCommandExecute, UpdateCommandEnabled));
            }
        }

        /// <summary>
        /// Settings are saved first, so the chosen folder persists even if the update is declined.
        /// Only a logger file asks for confirmation; sensor files start at once.
        /// SelectedFirmwareFile is not null here because UpdateCommandEnabled requires it.
        /// </summary>
        private void UpdateCommandExecute()
        {
            ApplicationSettings.SaveSettings();

            if (SelectedFirmwareFile.DeviceType == TNBLSensorTypes.eSensorTypeID.ESensorTypeIDFL900Logger)
            {
                var title = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFirmware_Title;

                var txt = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFirmware_Message;

                var result = CommonDialog.ShowMessageBox(GetTopWindow(), txt, title, MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            _firmwareUpdateHandler.Start(_fl900Connection, SelectedFirmwareFile);
        }

        private bool UpdateCommandEnabled()
        {
            return (!IsInProgress && SelectedFirmwareFile != null);
        }

        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand =
                    new DelegateCommand(CancelCommandExecute, CancelCommandEnabled));
            }
        }

        /// <summary>
        /// Saves the folder setting before closing.
        /// </summary>
        private void CancelCommandExecute()
        {
            ApplicationSettings.SaveSettings();

            DoCloseWindow();
        }

        private bool CancelCommandEnabled()
        {
            return !IsInProgress;
        }

        /// <summary>
        /// Example: with no stored key, the default folder is stored, which already rescans. If the
        /// stored folder no longer exists, the default is created and replaces it, and the setting
        /// is saved. A failure is only logged, leaving the setting as it was.
        /// </summary>
        private void ValidateApplicationSettings()
        {
            // Create a default folder.
            var firmwareFolder = Path.Combine(DefaultSettings.GetApplicationFolder(), "FL900", "Firmware");

            if (!ApplicationSettings.SettingExists("FL900FirmwareFileFolder"))
            {
                FirmwareFolder = firmwareFolder;
            }

            if (!Directory.Exists(FirmwareFolder))
            {
                try
                {
                    Directory.CreateDirectory(firmwareFolder);
                    FirmwareFolder = firmwareFolder;
                    ApplicationSettings.SaveSettings();
                }
                catch (Exception e)
                {
                    AppLogger.Log(e.ToString(), Category.Exception, Priority.High);
                }
            }
        }

        /// <summary>
        /// Rebuilds the file list from disk. The whole list is sorted by Version descending before
        /// the view filter is applied, so the first visible item is the newest file for the
        /// selected device.
        /// </summary>
        private void RefreshVersionList()
        {
            AppLogger.Log(string.Format("Checking for firmware in: '{0}'.", FirmwareFolder), Category.Info, Priority.None);

            _discoveredFirmwareFiles.Clear();

            foreach (var filename in FindFirmwareFiles(FirmwareFolder))
            {
                AppLogger.Log(string.Format("Found: '{0}'.", Path.GetFileName(filename)), Category.Info, Priority.None);
                _discoveredFirmwareFiles.Add(new FirmwareFile(filename));
            }

            _discoveredFirmwareFiles.Sort((x, y) => y.Version.CompareTo(x.Version));

            FirmwareFileList.Refresh();

            // First throws InvalidOperationException on an empty view, for example with no device
            // selected or no matching files, and that case clears the selection.
            try
            {
                SelectedFirmwareFile = FirmwareFileList.Cast<FirmwareFile>().First();
            }
            catch
            {
                SelectedFirmwareFile = null;
            }
        }

        /// <summary>
        /// The descriptor is read on a long-running task so the UI thread is not blocked. The
        /// continuation runs on the UI scheduler, so the lists, views and properties change only
        /// there.
        /// </summary>
        private void DoGetCurrentStatus()
        {
            AppLogger.Log("Checking for connected sensors.", Category.Info, Priority.None);

            // Cleared on the calling thread before the read starts, so the list is empty while the
            // read is in flight.
            _connectedDevices.Clear();

            // Get the UI scheduler. If it cannot be found, we are not on the UI thread.
            var uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            var t1 = Task<NBLCustomSlaveID>.Factory.StartNew(_fl900Connection.ReadInstrumentDescriptor, TaskCreationOptions.LongRunning);

            t1.ContinueWith(t =>
            {
                // A faulted read would throw from Result, so the method logs and stops here.
                // Raising PropertyChanged with null asks bindings to re-read every property, and
                // the connected list stays empty.
                if (t1.Exception != null)
                {
                    AppLogger.Log(t1.Exception.ToString(), Category.Exception, Priority.High);
                    OnPropertyChanged(null);
                    return;
                }
                
                var id = t1.Result;

                var fl900Device = _supportedDevices.Single(d => d.DeviceType == TNBLSensorTypes.eSensorTypeID.ESensorTypeIDFL900Logger);

                // Formatted with two decimals, so a version of 2.1 is shown as "2.10".
                fl900Device.CurrentFirmwareVersion = id.AppFirmwareVersion.ToString("F2");

                // The FL900 is always connected.
                if (_connectedDevices.All(d => d.DeviceType != TNBLSensorTypes.eSensorTypeID.ESensorTypeIDFL900Logger))
                {
                    _connectedDevices.Add(fl900Device);
                }

                // Reads sensor slots 1 to 4. A type is added only if it is supported and not
                // already present, so two slots with the same type give one entry and unsupported
                // types are ignored.
                for (byte i = 1; i <= 4; i++)
                {
                    var sensor = id.GetSensorType(i);

                    if (_supportedDevices.Any(d => d.DeviceType == sensor) && _connectedDevices.All(d => d.DeviceType != sensor))
                    {
                        AppLogger.Log(string.Format("'{0}' is connected.", sensor), Category.Info, Priority.None);
                        _connectedDevices.Add(_supportedDevices.Single(d => d.DeviceType == sensor));
                    }
                }

                // A selection that is no longer connected is dropped, and the logger then becomes
                // the default. The Single call cannot fail, because the logger was ensured above.
                if (SelectedDevice != null && _connectedDevices.All(d => d.DeviceType != SelectedDevice.DeviceType))
                {
                    SelectedDevice = null;
                }

                if (SelectedDevice == null)
                {
                    SelectedDevice = _connectedDevices.Single(d => d.DeviceType == TNBLSensorTypes.eSensorTypeID.ESensorTypeIDFL900Logger);
                }

                // Re-applies FirmwareDeviceFilter against the newly built connected list.
                DeviceList.Refresh();
                OnPropertyChanged("CurrentFirmwareVersion");
            }
                , CancellationToken.None, TaskContinuationOptions.None, uiScheduler);
        }

        /// <summary>
        /// Returns an empty list for a missing folder and searches only the top level of the
        /// folder.
        /// </summary>
        private static IEnumerable<string> FindFirmwareFiles(string path)
        {
            var results = new List<string>();

            if (!Directory.Exists(path))
            {
                return results;
            }

            results.AddRange(FileFilters.SelectMany(filter => Directory.GetFiles(path, filter, SearchOption.TopDirectoryOnly)));

            return results;
        }

        /// <summary>
        /// Does nothing while a counter is already running. The UI scheduler is captured on the
        /// calling thread, and the worker itself runs as a long-running task on the default
        /// scheduler.
        /// </summary>
        private void StartSecondsCounter()
        {
            if (_secondsCounterTask != null)
            {
                return;
            }

            var uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            _secondsCounterCancellationToken = new CancellationTokenSource();

            _secondsCounterTask = Task.Factory.StartNew(() => SecondsCounterWorker(uiScheduler, _secondsCounterCancellationToken.Token),
                _secondsCounterCancellationToken.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        /// <summary>
        /// Cancels and waits at most 500 ms. The task ends as Canceled, so Wait throws, and that
        /// exception is swallowed. Clearing the task lets a later reboot start a new counter.
        /// </summary>
        private void StopSecondsCounter()
        {
            if (_secondsCounterTask == null)
            {
                return;
            }

            _secondsCounterCancellationToken.Cancel();

            try
            {
                _secondsCounterTask.Wait(500);
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
                // Do nothing.
            }
            _secondsCounterTask = null;
        }

        /// <summary>
        /// Polls every 10 ms and converts elapsed ticks to whole seconds, so 2,350 ms gives 2. Only
        /// a change is pushed, about once per second, and the worker waits for each UI update
        /// before continuing.
        /// </summary>
        private void SecondsCounterWorker(TaskScheduler uiScheduler, CancellationToken ct)
        {
            var seconds = 0;
            var startTickCount = Environment.TickCount;

            while (true)
            {
                if (ct.IsCancellationRequested)
                {
                    // The throw uses the same token the task was started with, so the task ends as
                    // Canceled; the return after it is never reached.
                    ct.ThrowIfCancellationRequested();
                    return;
                }

                Thread.Sleep(10);

                var newSeconds = (Environment.TickCount - startTickCount) / 1000;

                if (newSeconds == seconds)
                {
                    continue;
                }

                seconds = newSeconds;

                // ReSharper disable AccessToModifiedClosure
                Task.Factory.StartNew(() => SecondsCounter = seconds, CancellationToken.None, TaskCreationOptions.None, uiScheduler).Wait();
                // ReSharper restore AccessToModifiedClosure
            }
        }

        /// <summary>
        /// Shows a supported device only when a connected device has the same type.
        /// </summary>
        private bool FirmwareDeviceFilter(object item)
        {
            var fd = item as FirmwareDevice;

            return fd != null && _connectedDevices.Any(d => d.DeviceType == fd.DeviceType);
        }

        /// <summary>
        /// With no device selected, every file is hidden; otherwise only files whose DeviceType
        /// equals the selected device's are shown.
        /// </summary>
        private bool FirmwareFileFilter(object item)
        {
            if (SelectedDevice == null)
            {
                return false;
            }

            var fd = item as FirmwareFile;

            return fd != null && fd.DeviceType == SelectedDevice.DeviceType;
        }

        /// <summary>
        /// Clears old status text, and setting IsInProgress disables all three commands for the
        /// duration of the update.
        /// </summary>
        private void OnFirmwareUpdateStarting(object sender, EventArgs args)
        {
            AppLogger.Log(string.Format("Starting firmware update. File: '{0}'", Path.GetFileName(SelectedFirmwareFile.FileName)), Category.Info, Priority.None);
            StatusMessage = string.Empty;
            IsInProgress = true;
        }

        /// <summary>
        /// UI state is reset before any message box. On success the dialog closes after the notice;
        /// on failure it stays open, so another attempt is possible. The counter task itself is
        /// stopped in OnFirmwareUpdateTaskCompleted.
        /// </summary>
        private void OnFirmwareUpdateCompleted(object sender, FirmwareUpdateCompletedEventArgs args)
        {
            StatusMessage = string.Empty;
            SecondsCounter = null;
            IsInProgress = false;

            if (args.Error == null)
            {
                AppLogger.Log("Firmware update completed successfully.", Category.Info, Priority.None);

                var title = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Title;

                var txt = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Message;

                CommonDialog.ShowMessageBox(GetTopWindow(), txt, title, MessageBoxImage.Asterisk);

                DoCloseWindow();
                return;
            }

            AppLogger.Log(string.Format("Firmware failed. {0}", args.Error), Category.Exception, Priority.High);

            var errorTitle = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Title;

            var errorTxt = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Message;

            CommonDialog.ShowMessageBox(GetTopWindow(), errorTxt, errorTitle, MessageBoxImage.Hand);
        }

        /// <summary>
        /// Each task starts from 0 percent. Only firmware writing reports a percentage and only
        /// rebooting starts the seconds counter; an unlisted task type throws.
        /// </summary>
        private void OnFirmwareUpdateTaskStarting(object sender, FirmwareUpdateTaskStartingEventArgs args)
        {
            AppLogger.Log(string.Format("Starting firmware update task {0}.", args.FirmwareUpdateTask), Category.Info, Priority.None);

            UpdatePctComplete = 0;

            switch (args.FirmwareUpdateTask)
            {
                case FirmwareUpdateTaskType.ReadingLoggerProgramSettings:
                    StatusMessage = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_ReadLoggerStatus;
                    break;
                case FirmwareUpdateTaskType.WritingFirmwareToLogger:
                    StatusMessage = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_WriteFirmwareImage;
                    UpdatePctCompleteSupported = true;
                    break;
                case FirmwareUpdateTaskType.RebootingLogger:
                    StatusMessage = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_RebootFL900;
                    StartSecondsCounter();
                    break;
                case FirmwareUpdateTaskType.ValidatingLoggerFirmware:
                    StatusMessage = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_ValidateFirmwareUpdate;
                    break;
                case FirmwareUpdateTaskType.WritingLoggerProgramSettings:
                    StatusMessage = Resources.FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_WriteProgramSettings;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void OnFirmwareUpdateTaskProgress(object sender, FirmwareUpdateTaskProgressEventArgs args)
        {
            // Guards against division by zero when the handler reports no total.
            if (args.TotalValue == 0)
            {
                UpdatePctComplete = 0.0f;
                return;
            }

            // Example: 512 of 2048 gives 25.0.
            UpdatePctComplete = (float)args.CurrentValue / (float)args.TotalValue * 100.0f;
        }

        /// <summary>
        /// Stops any running counter (a no-op otherwise) and hides the percentage. On success it
        /// snaps to 100; on failure the last value stays.
        /// </summary>
        private void OnFirmwareUpdateTaskCompleted(object sender, FirmwareUpdateTaskCompletedEventArgs args)
        {
            AppLogger.Log(string.Format("{0} completed successfully: {1}.", args.FirmwareUpdateTask, args.FirmwareUpdateTaskSuccessful), Category.Info, Priority.None);

            StopSecondsCounter();
            UpdatePctCompleteSupported = false;

            if (args.FirmwareUpdateTaskSuccessful)
            {
                UpdatePctComplete = 100.0f;
            }
        }
    }
}
