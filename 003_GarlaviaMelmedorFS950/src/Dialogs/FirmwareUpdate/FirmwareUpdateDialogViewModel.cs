using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.FirmwareUpdate;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950.Enumerations;
using InfrastructureResources = Garlavia.Melmedor.Infrastructure.Properties.Resources;

namespace Garlavia.Melmedor.FS950.Dialogs.FirmwareUpdate
{
    /// <summary>
    /// This class is the ViewModel for the Firmware Update dialog.
    /// </summary>
    public class FirmwareUpdateDialogViewModel : ViewModelBase
    {
        #region Fields

        private readonly IFS950Connection _FS950Connection;

        private bool _areSamplerSettingsToBeRestored;

        private readonly ICollectionView _deviceList;

        private readonly ICollectionView _firmwareFileList;

        private bool _isInProgress;

        private int? _secondsCounter;

        private FirmwareDevice _selectedDevice;

        private FirmwareFile _selectedFirmwareFile;

        private string _statusMessage;

        private float _updatePctComplete;

        private bool _updatePctCompleteSupported;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public FirmwareUpdateDialogViewModel()
        {
            AppLogger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            AppLogger.Log("Creating FirmwareUpdateDialogViewModel.", Category.Debug, Priority.None);

            InstrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();

            ///// Get the current common dialog service.
            CommonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();

            ///// Get the current application settings.
            ApplicationSettings = ServiceLocator.Current.GetInstance<IApplicationSettings>();

            // The cast assumes the active instrument is an FS950 connection. Any other type throws
            // InvalidCastException here.
            _FS950Connection = (IFS950Connection)InstrumentConnectionManager.Instrument;

            // The sampler is the only supported device. The sensor branches elsewhere apply only
            // if more devices are added to this list.
            _supportedDevices.Add(new FirmwareDevice(SensorType.SAMPLER));

            _deviceList = CollectionViewSource.GetDefaultView(_supportedDevices);
            // Filters are attached before any data arrives. Both lists start empty and are
            // populated later by the callbacks and RefreshVersionList.
            _deviceList.Filter = FirmwareDeviceFilter;

            _firmwareFileList = CollectionViewSource.GetDefaultView(_discoveredFirmwareFiles);
            _firmwareFileList.Filter = FirmwareFileFilter;

            AreSamplerSettingsToBeRestored = true;

            // This must run after the filters are set. Assigning FirmwareFolder calls
            // RefreshVersionList, which refreshes FirmwareFileList.
            ValidateApplicationSettings();

            // The weak listener keeps the connection manager from holding this view model alive.
            // An empty name subscribes to all property changes.
            PropertyChangedEventManager.AddListener(InstrumentConnectionManager, this, string.Empty);

            // read the FS950 instrument descriptor payload
            var readInstrumentDescriptorStatus = new CompletionStatus<ReadInstrumentDescriptorPayload>(OnReadInstrumentDescriptorComplete);
            // This runs last, so the completion callback finds the lists and the settings already
            // initialised.
            _FS950Connection.ReadInstrumentDescriptor(readInstrumentDescriptorStatus);
        }

        #endregion Constructors

        #region IDisposable

        /// <summary>
        /// Handles the Dispose logic for both managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing">Dispose managed resources if actively disposing.</param>
        protected override void Dispose(bool disposing)
        {
            // Listeners are removed only once, on an explicit dispose. The base class still runs
            // on every call.
            if (Disposed == false)
            {
                if (disposing)
                {
                    // Deregister event handlers.
                    PropertyChangedEventManager.RemoveListener(InstrumentConnectionManager, this, string.Empty);
                }
            }

            base.Dispose(disposing);
        }

        #endregion IDisposable

        #region Overridden Methods

        /// <summary>
        /// Receives weak events from the instrument connection manager.
        /// </summary>
        /// <param name="managerType">The event manager handling the event.</param>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A PropertyChangedEventArgs representing the property that has changed.</param>
        /// <returns>True if the event was handled.</returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var propertyChangedEventArgs = e as PropertyChangedEventArgs;
            if (propertyChangedEventArgs == null)
            {
                // Events without property-change arguments are reported as unhandled to the weak
                // event manager.
                return false;
            }

            var instrumentConnectionManager = sender as IInstrumentConnectionManager;
            if (instrumentConnectionManager != null)
            {
                // ReSharper disable PossibleNullReferenceException
                switch (propertyChangedEventArgs.PropertyName)
                {
                    case null:
                    case "ConnectState":
                        // A null property name means all properties changed, so it is handled the
                        // same as ConnectState. Every command's CanExecute is re-queried, because
                        // InstrumentBusy depends on ConnectState.
                        OnPropertyChanged("InstrumentBusy");
                        ((DelegateCommand)BrowseFirmwareFolderCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)DefualtPathCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)UpdateCommand).RaiseCanExecuteChanged();
                        ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();

                        // The window closes when the connection drops, but not during an update.
                        // The completion callback then handles closing.
                        if ((sender as IInstrumentConnectionManager).ConnectState == ConnectState.Disconnected && !IsInProgress)
                        {
                            DoCloseWindow();
                        }
                        break;
                }

                // ReSharper restore PossibleNullReferenceException
                return true;
            }

            return false;
        }

        #endregion Overridden Methods

        #region Properties

        /// <summary>
        /// Gets the current application settings.
        /// </summary>
        private IApplicationSettings ApplicationSettings { get; set; }

        /// <summary>
        /// Gets the current application logger.
        /// </summary>
        private ILoggerFacade AppLogger { get; set; }

        /// <summary>
        /// Gets/sets a value indicating whether the sampler settings are restored after the update.
        /// </summary>
        public bool AreSamplerSettingsToBeRestored
        {
            get
            {
                return _areSamplerSettingsToBeRestored;
            }
            set
            {
                _areSamplerSettingsToBeRestored = value;
                OnPropertyChanged("AreSamplerSettingsToBeRestored");
            }
        }

        /// <summary>
        /// Gets the current common dialog service.
        /// </summary>
        private ICommonDialogService CommonDialog { get; set; }

        /// <summary>
        /// Gets the current firmware version in the sensor.
        /// </summary>
        public string CurrentFirmwareVersion
        {
            get
            {
                if (SelectedDevice == null)
                {
                    return string.Empty;
                }

                // A non-sampler device has no readable version here, so a fixed resource text is
                // shown instead.
                if (IsSensorDeviceSelected)
                {
                    return InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UnknowFirmwareVersion;
                }

                return SelectedDevice.CurrentFirmwareVersion;
            }
        }

        /// <summary>
        /// Gets an ICollectionView of connected devices that may receive a firmware update.
        /// </summary>
        public ICollectionView DeviceList
        {
            get
            {
                return _deviceList;
            }
        }

        /// <summary>
        /// Gets an ICollectionView of FirmwareFile instances that are compatible with the selected device.
        /// </summary>
        public ICollectionView FirmwareFileList
        {
            get
            {
                return _firmwareFileList;
            }
        }

        /// <summary>
        /// Gets the filename of the currently selected FirmwareFile instance.
        /// </summary>
        public string FirmwareFilename
        {
            get
            {
                FirmwareFile ff = SelectedFirmwareFile;
                if (ff == null)
                {
                    return string.Empty;
                }

                return Path.GetFileName(ff.FileName);
            }
        }

        /// <summary>
        /// Gets/sets the folder containing the firmware image files.
        /// </summary>
        public string FirmwareFolder
        {
            get
            {
                return ApplicationSettings["FS950FirmwareFileFolder"];
            }

            set
            {
                // Every assignment writes the setting and rescans the folder. Saving to disk
                // happens only on Update, Cancel or validation.
                ApplicationSettings["FS950FirmwareFileFolder"] = value;
                RefreshVersionList();

                OnPropertyChanged("FirmwareFolder");
            }
        }

        /// <summary>
        /// Gets the warning text specific to the device to be erased.
        /// </summary>
        public string FirmwareUpdateWarningText
        {
            get
            {
                if (IsSensorDeviceSelected)
                {
                    return InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Warning_AllSensorsUpdated;
                }

                return InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Warning_AllSamplerDataErased;
            }
        }

        /// <summary>
        /// Gets a value indicating whether an instrument is busy or not.
        /// </summary>
        public bool InstrumentBusy
        {
            get
            {
                // Any state other than Connected, including transitional states, counts as busy.
                return InstrumentConnectionManager.ConnectState != ConnectState.Connected;
            }
        }

        /// <summary>
        /// Gets the current instrument connection manager.
        /// </summary>
        private IInstrumentConnectionManager InstrumentConnectionManager { get; set; }

        /// <summary>
        /// Gets a value indicating whether the current FS950 instrument is "busy" executing
        /// a firmware download or not.
        /// </summary>
        public bool IsInProgress
        {
            get
            {
                return _isInProgress;
            }
            set
            {
                _isInProgress = value;
                OnPropertyChanged("IsInProgress");

                ((DelegateCommand)BrowseFirmwareFolderCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)DefualtPathCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)UpdateCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether a device other than the sampler is selected for a firmware update.
        /// </summary>
        public bool IsSensorDeviceSelected
        {
            get
            {
                if (SelectedDevice == null)
                {
                    return false;
                }

                return SelectedDevice.DeviceType != SensorType.SAMPLER;
            }
        }

        /// <summary>
        /// Gets the countdown timer value - measured in seconds.
        /// </summary>
        public int? SecondsCounter
        {
            get
            {
                return _secondsCounter;
            }

            private set
            {
                // The equality guard suppresses redundant change notifications. Null compares
                // equal to null for int?.
                if (_secondsCounter == value)
                {
                    return;
                }

                _secondsCounter = value;
                OnPropertyChanged("SecondsCounter");
            }
        }

        /// <summary>
        /// Gets/sets the currently selected FirmwareDevice instance.
        /// </summary>
        public FirmwareDevice SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }

            set
            {
                // Reference equality is used. Re-selecting the same device does not rescan the
                // folder.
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
        /// Gets/sets the currently selected FirmwareFile instance.
        /// </summary>
        public FirmwareFile SelectedFirmwareFile
        {
            get
            {
                return _selectedFirmwareFile;
            }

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

        /// <summary>
        /// Gets/sets the textual message displayed describing the current sensor operation.
        /// </summary>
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
        /// Gets/sets the overall firmware image write percentage complete.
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
        /// Gets/sets a value indicating whether or not the firmware update process
        /// should display UpdatePctComplete.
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

        #endregion Properties

        #region Commands

        /// <summary>
        /// Gets the BrowseFirmwareFolder command.
        /// </summary>
        public ICommand BrowseFirmwareFolderCommand
        {
            get
            {
                return _browseFirmwareFolderCommand ??
                       (_browseFirmwareFolderCommand = new DelegateCommand(BrowseFirmwareFolderCommandExecute, BrowseFirmwareFolderCommandEnabled));
            }
        }

        private void BrowseFirmwareFolderCommandExecute()
        {
            string folderPath = FirmwareFolder;
            string dialogTitle = InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_SelectFolder_Titlebar_Text;
            if (CommonDialog.ShowBrowseForFolderDialog(ref folderPath, dialogTitle))
            {
                FirmwareFolder = folderPath;
            }
        }

        private bool BrowseFirmwareFolderCommandEnabled()
        {
            return !IsInProgress;
        }

        /// <summary>
        /// Gets the DefaultPath command.
        /// </summary>
        public ICommand DefualtPathCommand
        {
            get
            {
                return _defualtPathCommand ??
                       (_defualtPathCommand = new DelegateCommand(DefualtPathCommandExecute, DefualtPathCommandEnabled));
            }
        }

        private void DefualtPathCommandExecute()
        {
            // The leading backslash is needed because this is appended directly to the special
            // folder path rather than combined. On a 64-bit OS, for example, this gives "<Program
            // Files (x86)>\Garlavia\FSData Desktop\FL1500\Firmware".
            const string basePath = "\\Garlavia\\FSData Desktop\\FL1500\\Firmware";

            if (Environment.Is64BitOperatingSystem)
            {
                string x86Path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + basePath;
                FirmwareFolder = x86Path;
            }
            else
            {
                string def86Path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + basePath;
                FirmwareFolder = def86Path;
            }
        }

        private bool DefualtPathCommandEnabled()
        {
            return !IsInProgress;
        }

        /// <summary>
        /// Gets the Update command.
        /// </summary>
        public ICommand UpdateCommand
        {
            get
            {
                return _updateCommand ?? (_updateCommand = new DelegateCommand(UpdateCommandExecute, UpdateCommandEnabled));
            }
        }

        private void UpdateCommandExecute()
        {
            // Settings are saved before the long-running update, so the chosen folder persists
            // even if the app is closed during the update.
            ApplicationSettings.SaveSettings();

            var updateCompletionStatus = new CompletionStatus<FS950ConnectionPayloadBase>(OnFirmwareUpdateComplete);
            var updateProgress = new Infrastructure.Communications.Progress<Communications.Progress.UpdateFirmwareProgress>(OnFirmwareUpdateProgress);

            // if the job is to erase the sampler and wipe out all user data - ask the user to confirm this action.
            if (SelectedFirmwareFile.DeviceType == SensorType.SAMPLER)
            {
                string titlebarText = InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_EraseFiles_Warning_Titlebar_Text;
                string messageText = InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_EraseFiles_Warning_Message;
                if (CommonDialog.ShowMessageBox(GetTopWindow(), messageText, titlebarText, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }

                IsInProgress = true;
            }

            // The callbacks were built above, before the confirmation prompt. Returning on "No"
            // simply discards them without starting anything.
            _FS950Connection.UpdateFirmware(SelectedFirmwareFile, AreSamplerSettingsToBeRestored, updateCompletionStatus, updateProgress);
        }

        private bool UpdateCommandEnabled()
        {
            return !IsInProgress && SelectedFirmwareFile != null;
        }

        /// <summary>
        /// Gets the Cancel command.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandEnabled));
            }
        }

        private void CancelCommandExecute()
        {
            // Save application settings.
            ApplicationSettings.SaveSettings();
            DoCloseWindow();
        }

        private bool CancelCommandEnabled()
        {
            return !IsInProgress;
        }
        #endregion Commands

        #region Methods

        /// <summary>
        /// Searches disk for firmware files that match the known file name filters.
        /// </summary>
        /// <param name="path">The search path</param>
        private static IEnumerable<string> FindFirmwareFiles(string path)
        {
            var results = new List<string>();

            // are we indeed in the filesystem
            if (!Directory.Exists(path))
            {
                return results;
            }

            // Each filter is searched separately, so a file matching more than one pattern would
            // appear more than once. Only the top folder is searched.
            results.AddRange(FileFilters.SelectMany(filter => Directory.GetFiles(path, filter, SearchOption.TopDirectoryOnly)));

            return results;
        }

        /// <summary>
        /// Re-reads the content of the FirmwareFolder and extracts FirmwareFile instances from
        /// all compatible firmware image files found there.
        /// </summary>
        private void RefreshVersionList()
        {
            AppLogger.Log(string.Format("Checking for firmware in: '{0}'.", FirmwareFolder), Category.Info, Priority.None);
            _discoveredFirmwareFiles.Clear();
            IEnumerable<string> firmwares = FindFirmwareFiles(FirmwareFolder);
            foreach (string file in firmwares)
            {
                AppLogger.Log(string.Format("Found: '{0}'.", Path.GetFileName(file)), Category.Info, Priority.None);
                _discoveredFirmwareFiles.Add(new FirmwareFile(file));
            }

            // from highest to lowest version number...
            _discoveredFirmwareFiles.Sort((x, y) => y.Version.CompareTo(x.Version));
            // Refresh re-runs FirmwareFileFilter against the new list contents. Without it the
            // view would keep showing the previous folder's items.
            FirmwareFileList.Refresh();
            try
            {
                // The view is sorted highest version first, so First() picks the newest image that
                // passes the device filter. If nothing matches, First() throws and the selection
                // becomes null, which disables UpdateCommand.
                SelectedFirmwareFile = FirmwareFileList.Cast<FirmwareFile>().First();
            }
            catch
            {
                SelectedFirmwareFile = null;
            }
        }

        /// <summary>
        /// Responsible for validating and (if necessary) populating ApplicationSettings with default
        /// FirmwareUpdateDialog settings.
        /// </summary>
        private void ValidateApplicationSettings()
        {
            // For example, an application folder "C:\App" gives "C:\App\FS950\Firmware".
            string defaultSourcePath = Path.Combine(DefaultSettings.GetApplicationFolder(), "FS950", "Firmware");

            // if setting is missing, set to default.
            if (!ApplicationSettings.SettingExists("FS950FirmwareFileFolder"))
            {
                FirmwareFolder = defaultSourcePath;
            }

            // if setting invalid, create directory
            if (!Directory.Exists(FirmwareFolder))
            {
                // create the directory structure to point to the default source directory
                try
                {
                    Directory.CreateDirectory(defaultSourcePath);

                    // set FirmwareFolder to reflect this new path.
                    FirmwareFolder = defaultSourcePath;
                    ApplicationSettings.SaveSettings();
                }
                catch (Exception exc)
                {
                    AppLogger.Log(exc.ToString(), Category.Exception, Priority.High);
                }
            }
        }

        /// <summary>
        /// Responsible for filtering the set of FirmwareDevice instances to select from based upon
        /// connected hardware resources.
        /// </summary>
        /// <param name="item">The FirmwareDevice instance to examine.</param>
        /// <returns>Returns True if the indicated FirmwareDevice type is available in the connected system.</returns>
        private bool FirmwareDeviceFilter(object item)
        {
            var fd = item as FirmwareDevice;
            return (fd != null) && _connectedDevices.Any(d => d.DeviceType == fd.DeviceType);
        }

        /// <summary>
        /// Responsible for filtering the set of FirmwareFile instances to be presented to the user
        /// based upon the currently selected device.
        /// </summary>
        /// <param name="item">The FirmwareFile to filter.</param>
        /// <returns>
        /// Returns True if the indicated FirmwareFile instance matches the currently selected FirmwareDevice.
        /// </returns>
        private bool FirmwareFileFilter(object item)
        {
            if (SelectedDevice == null)
            {
                return false;
            }

            var ff = item as FirmwareFile;
            return (ff != null) && (ff.DeviceType == SelectedDevice.DeviceType);
        }

        #region Command Completion Status Responders

        /// <summary>
        /// Callback used to report firmware update success/fail condition.
        /// </summary>
        /// <param name="payload">The payload reporting task completion status.</param>
        private void OnFirmwareUpdateComplete(FS950ConnectionPayloadBase payload)
        {
            // IsInProgress is cleared before any dialog is shown, so the commands are re-enabled
            // even when the update fails. On failure the window stays open so the user can retry.
            StatusMessage = string.Empty;
            IsInProgress = false;

            // if an error occurred, display the failure message
            if (payload.Exception != null)
            {
                string titlebarText = InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Error_Titlebar_Text;
                string message = InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Error_Message;
                CommonDialog.ShowMessageBox(GetTopWindow(), message, titlebarText, MessageBoxImage.Error);
                return;
            }

            // otherwise...
            AppLogger.Log("Firmware update completed successfully.", Category.Info, Priority.None);
            string titlebarOkText = InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Info_Titlebar_Text;
            string okMessage = InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Info_Message;
            CommonDialog.ShowMessageBox(GetTopWindow(), okMessage, titlebarOkText, MessageBoxImage.Asterisk);

            DoCloseWindow();
        }

        /// <summary>
        /// Callback invoked to report on the progress of a firmware update.
        /// </summary>
        /// <param name="progress">The UpdateFirmwareProgress instance to examine.</param>
        private void OnFirmwareUpdateProgress(Communications.Progress.UpdateFirmwareProgress progress)
        {
            switch (progress.ConnectionTaskType)
            {
                case ConnectionTaskType.ReadingLoggerProgramSettings:
                    {
                        StatusMessage = InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_ReadLoggerStatus;
                        SecondsCounter = null;
                        break;
                    }

                case ConnectionTaskType.WritingFirmwareToLogger:
                    {
                        // A percentage is shown only during the write phase. The reboot and
                        // validation phases hide it and may show an elapsed-seconds counter
                        // instead.
                        UpdatePctCompleteSupported = true;
                        UpdatePctComplete = progress.PercentComplete;
                        StatusMessage = InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_WriteFirmwareImage;
                        SecondsCounter = null;
                        break;
                    }

                case ConnectionTaskType.RebootingLogger:
                    {
                        UpdatePctCompleteSupported = false;
                        StatusMessage = progress.IsDetectingHardware
                                            ? InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Status_DetectingHardware
                                            : InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_Reboot;
                        // Only the reboot phase reports elapsed seconds. Every other phase clears
                        // the counter to null.
                        SecondsCounter = progress.ElapsedSeconds;
                        break;
                    }

                case ConnectionTaskType.ValidatingLoggerFirmware:
                    {
                        UpdatePctCompleteSupported = false;
                        StatusMessage = InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Status_ValidateFirmwareUpdate;
                        SecondsCounter = null;
                        break;
                    }

                case ConnectionTaskType.InstrumentDescriptorRead:
                    {
                        // SelectedDevice is dereferenced without a null check. This case assumes a
                        // device was selected before the update started.
                        SelectedDevice.CurrentFirmwareVersion = progress.FirmwareVersion.ToString("F2");
                        OnPropertyChanged("CurrentFirmwareVersion");
                        SecondsCounter = null;
                        break;
                    }

                case ConnectionTaskType.WritingLoggerProgramSettings:
                    {
                        StatusMessage = InfrastructureResources.FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_WriteProgramSettings;
                        SecondsCounter = null;
                        break;
                    }
            }
        }

        /// <summary>
        /// Callback invoked to report completion status of an instrument read attempt.
        /// </summary>
        /// <param name="payload">The ReadInstrumentDescriptorPayload instance to examine.</param>
        private void OnReadInstrumentDescriptorComplete(ReadInstrumentDescriptorPayload payload)
        {
            AppLogger.Log("OnReadInstrumentDescriptorComplete", Category.Info, Priority.None);

            // The list is cleared before the error check, so on a failed read the DeviceList
            // filter matches nothing.
            _connectedDevices.Clear();

            // handle error
            if (payload.Exception != null)
            {
                AppLogger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                // A null property name tells WPF bindings that every property may have changed.
                // This also reaches ReceiveWeakEvent's "case null" path only when it comes from
                // the connection manager, not from here.
                OnPropertyChanged(null);
                return;
            }

            FirmwareDevice sampler = _supportedDevices.Single(d => d.DeviceType == SensorType.SAMPLER);
            sampler.CurrentFirmwareVersion = payload.InstrumentDescriptor.ApplicationFirmwareVersion.ToString("F2");

            if (_connectedDevices.All(d => d.DeviceType != SensorType.SAMPLER))
            {
                _connectedDevices.Add(sampler);
            }

            // PortSensors is indexed for positions 0 and 1 only; it must hold at least two
            // entries. A sensor is added only if it is in _supportedDevices and not already in
            // _connectedDevices, so a port type that was never registered is ignored.
            for (byte i = 0; i < 2; i++)
            {
                SensorType sensor = payload.InstrumentDescriptor.PortSensors[i];
                if (_supportedDevices.Any(d => d.DeviceType == sensor) && _connectedDevices.All(d => d.DeviceType != sensor))
                {
                    AppLogger.Log(string.Format("'{0}' is connected.", sensor), Category.Info, Priority.None);
                    _connectedDevices.Add(_supportedDevices.Single(d => d.DeviceType == sensor));
                }
            }

            // the object at hand may still be around...
            if (SelectedDevice != null && _connectedDevices.All(d => d.DeviceType != SelectedDevice.DeviceType))
            {
                SelectedDevice = null;
            }

            if (SelectedDevice == null)
            {
                // Single() needs exactly one sampler entry in _connectedDevices. The sampler is
                // always added above on the success path, so this holds there. An error payload
                // returns earlier and leaves SelectedDevice unchanged.
                SelectedDevice = _connectedDevices.Single(d => d.DeviceType == SensorType.SAMPLER);
            }

            DeviceList.Refresh();
            OnPropertyChanged("CurrentFirmwareVersion");
        }

        #endregion Command Completion Status Responders

        #endregion Methods

        #region Fields

        /// <summary>
        /// In this pattern, ? matches exactly one character and * matches any run of characters, as
        /// Directory.GetFiles defines them.
        /// </summary>
        private static readonly List<string> FileFilters = new List<string>
                                                               {
                                                                   "*_0_134_P??_AC_V*.bin", 
                                                               };

        private readonly List<FirmwareDevice> _supportedDevices = new List<FirmwareDevice>();
        private readonly List<FirmwareDevice> _connectedDevices = new List<FirmwareDevice>();
        private readonly List<FirmwareFile> _discoveredFirmwareFiles = new List<FirmwareFile>();

        private ICommand _browseFirmwareFolderCommand;
        private ICommand _defualtPathCommand;
        private ICommand _updateCommand;
        private ICommand _cancelCommand;
        #endregion Fields
    }
}
