/*
 * Drives the FS950 download dialog. It reads and writes its options straight through the
 * application settings store and fills in missing settings and folders at construction. It then
 * starts a callback-based download on the connected instrument, whose progress callbacks update
 * the percentage and status text. The completion callback saves the .fl1 data file, optionally
 * writes a CSV or TSV export, then runs CloseCommand, which may open the saved file in the data
 * view. IsDownloading gates both commands, and a weak listener on the connection manager closes
 * the dialog when the instrument disconnects; Dispose removes that listener.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Communications.Progress;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.DownloadData;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.Services.Repository;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950.DataLog;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.SiteFile;
using MeasurementUnitType = Garlavia.Melmedor.DataModel.MeasurementUnitType;

namespace Garlavia.Melmedor.FS950.Dialogs.DownloadData
{
    /// <summary>
    /// Each option property reads the settings store on every get, so values changed elsewhere show
    /// up on the next read; setters write back as strings and raise PropertyChanged, and
    /// SaveSettings is called at construction, before a download and on close.
    /// </summary>
    public class DownloadDataDialogViewModel : ViewModelBase
    {
        private readonly ILoggerFacade _logger;
        private readonly ICommonDialogService _commonDialog;
        private readonly IApplicationSettings _applicationSettings;
        private readonly IInstrumentConnectionManager _instrumentConnectionManager;

        private bool _allowFileOpen;
        private string _downloadedFile;
        private bool _isDownloading;
        private float _downloadPctComplete;
        private string _statusMessage;
        private ICommand _downloadCommand;
        private ICommand _closeCommand;
        private ICommand _browseDataFolderCommand;
        private ICommand _browseAutoExportFolderCommand;

        public DownloadDataDialogViewModel(bool allowFileOpen)
        {
            _allowFileOpen = allowFileOpen;
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _logger.Log("Creating DownloadDataDialogViewModel.", Category.Debug, Priority.None);

            _commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            _applicationSettings = ServiceLocator.Current.GetInstance<IApplicationSettings>();
            _instrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
            // With an empty property name the weak listener receives every property change of the
            // manager, delivered to ReceiveWeakEvent; being weak, the subscription alone does not
            // keep this model alive.
            PropertyChangedEventManager.AddListener(_instrumentConnectionManager, this, string.Empty);

            // Runs after the services are resolved because it reads and writes through the
            // settings properties.
            ValidateApplicationSettings();
        }

        public bool AllowFileOpen
        {
            get { return _allowFileOpen; }
            set
            {
                _allowFileOpen = value;
                OnPropertyChanged("AllowFileOpen");
            }
        }

        public bool OpenDownloadedFile
        {
            // Booleans are stored as "True"/"False" strings by Convert.ToString and parsed back
            // with Convert.ToBoolean.
            get { return Convert.ToBoolean(_applicationSettings["OpenFileAfterDownload"]); }
            set
            {
                _applicationSettings["OpenFileAfterDownload"] = Convert.ToString(value);
                OnPropertyChanged("OpenDownloadedFile");
            }
        }

        public string DownloadedFile
        {
            get { return _downloadedFile; }
            set
            {
                _downloadedFile = value;
                OnPropertyChanged("DownloadedFile");
            }
        }

        public int SelectedDownloadType
        {
            // Stored as a decimal string; the integer is cast to DownloadType when the download
            // starts.
            get { return Convert.ToInt32(_applicationSettings["FS950DownloadType"]); }
            set
            {
                _applicationSettings["FS950DownloadType"] = string.Format("{0}", value);
                OnPropertyChanged("SelectedDownloadType");
            }
        }

        public string DataFolder
        {
            get { return _applicationSettings["DataFileFolder"]; }
            set
            {
                // A path that does not exist is ignored silently, with no change notice, so
                // callers must create the folder before assigning it.
                if (!Directory.Exists(value))
                {
                    return;
                }

                _applicationSettings["DataFileFolder"] = value;
                OnPropertyChanged("DataFolder");
            }
        }

        public string AutoExportFolder
        {
            get { return _applicationSettings["ExportFolder"]; }
            set
            {
                if (!Directory.Exists(value))
                {
                    return;
                }

                _applicationSettings["ExportFolder"] = value;
                OnPropertyChanged("AutoExportFolder");
            }
        }

        public bool AutoExportEnabled
        {
            get { return Convert.ToBoolean(_applicationSettings["AutoExportEnabled"]); }
            set
            {
                _applicationSettings["AutoExportEnabled"] = Convert.ToString(value);
                OnPropertyChanged("AutoExportEnabled");
            }
        }

        public int SelectedExportType
        {
            // Holds an ExportType value as an integer: 0 for Tsv, 1 for Csv.
            get { return Convert.ToInt32(_applicationSettings["FS950ExportType"]); }
            set
            {
                _applicationSettings["FS950ExportType"] = string.Format("{0}", value);
                OnPropertyChanged("SelectedExportType");
            }
        }

        public bool IsDownloading
        {
            get { return _isDownloading; }
            private set
            {
                // Both commands are enabled only while no download runs, so each change re-queries
                // them; the casts hold because both getters create DelegateCommand instances.
                _isDownloading = value;
                OnPropertyChanged("IsDownloading");
                ((DelegateCommand)DownloadCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CloseCommand).RaiseCanExecuteChanged();
            }
        }

        public float DownloadPctComplete
        {
            get { return _downloadPctComplete; }
            private set
            {
                // Percentage computed by OnDownloadProgress, e.g. 25 after a quarter of the bytes.
                _downloadPctComplete = value;
                OnPropertyChanged("DownloadPctComplete");
            }
        }

        public string StatusMessage
        {
            get { return _statusMessage; }
            private set
            {
                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Detaches the weak listener registered in the constructor so a disposed model
                    // no longer reacts to connection changes.
                    PropertyChangedEventManager.RemoveListener(_instrumentConnectionManager, this, string.Empty);
                }
            }

            base.Dispose(disposing);
        }

        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Returning false tells the weak event manager the event was not handled; only
            // property changes from the connection manager are claimed.
            var evt = e as PropertyChangedEventArgs;
            if (evt == null)
            {
                return false;
            }

            var connectionManager = sender as IInstrumentConnectionManager;
            if (connectionManager != null)
            {
                // An empty or null property name signals that all properties changed, so
                // ConnectState must be checked in that case as well.
                if (string.IsNullOrEmpty(evt.PropertyName) || string.Equals(evt.PropertyName, "ConnectState"))
                {
                    // If the instrument is not connected, close the window.
                    if ((sender as IInstrumentConnectionManager).ConnectState == ConnectState.NotConnected)
                    {
                        DoCloseWindow();
                    }
                }

                // Returns true for any property change from the manager, even when the window was
                // not closed.
                return true;
            }

            return false;
        }

        private void ValidateApplicationSettings()
        {
            // Some settings may not exist yet, in the case where an instrument was not connected prior to this dialog being
            // opened for the first time, or the Downloader page within the Diagnostics view has never been displayed.
            // In either case, we don't want the application to throw an exception, but instead, we want to pre-populate these
            // settings with default values.
            //
            // There are a couple of settings that we should verify the directory actually exists before we try to assign it.

            var defaultDataFolder = DefaultSettings.GetDefaultDataFolder();

            // FS950DownloadType
            if (!_applicationSettings.SettingExists("FS950DownloadType"))
            {
                // Writing through the property stores "0", which is cast to DownloadType later.
                SelectedDownloadType = 0;
            }

            // FS950ExportType
            if (!_applicationSettings.SettingExists("FS950ExportType"))
            {
                // Default export is tab-separated; Tsv is 0 in ExportType.
                SelectedExportType = (int)ExportType.Tsv;
            }

            // OpenFileAfterDownload
            if (!_applicationSettings.SettingExists("OpenFileAfterDownload"))
            {
                const bool defaultOpenDownload = false;
                OpenDownloadedFile = defaultOpenDownload;
            }

            // DataFileFolder
            if (!Directory.Exists(DataFolder))
            {
                // Check if directory currently exists
                try
                {
                    // Created first because the DataFolder setter ignores paths that do not exist;
                    // if creation fails the error is logged and shown and the setting stays as it
                    // was.
                    Directory.CreateDirectory(defaultDataFolder);
                    DataFolder = defaultDataFolder;
                }
                catch (Exception e)
                {
                    _logger.Log(e.ToString(), Category.Exception, Priority.High);
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow,
                        e.Message,
                        Resources.FSDataDesktop_App_AppName,
                        MessageBoxImage.Error);
                }
            }

            // ExportFolder
            if (!Directory.Exists(AutoExportFolder))
            {
                // The default export folder is an Export subfolder of the default data folder,
                // whatever DataFolder is currently set to.
                var exportFolder = Path.Combine(defaultDataFolder, "Export");
                // Check if directory currently exists
                try
                {
                    Directory.CreateDirectory(exportFolder);
                    AutoExportFolder = exportFolder;
                }
                catch (Exception e)
                {
                    _logger.Log(e.ToString(), Category.Exception, Priority.High);
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow,
                        e.Message,
                        Resources.FSDataDesktop_App_AppName,
                        MessageBoxImage.Error);
                }
            }

            // Persists the defaults written above in one save.
            _applicationSettings.SaveSettings();
        }

        #region Download file handling

        /// <summary>
        /// Save the downloaded file to a specified save location and optionally export the file.
        /// </summary>
        /// <param name="instrumentTime">Instrument's time when the file was downloaded.</param>
        /// <param name="siteFile">Part of the DownloadDataPayload.  The contents of the downloaded file.</param>
        private void SaveDownloadedData(DateTime instrumentTime, ISiteFile siteFile)
        {
            StatusMessage = Resources.FS950_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_Message;

            string fileName;
            string fileExtension;
            string filePath;

            try
            {
                // The site ID passes through StringToFileName with '%' before it becomes part of
                // the file name.
                var siteId = FileAndPathNameHelper.StringToFileName(siteFile.InstrumentDescriptor.SiteId, '%');
                // The base name is reused for the export file, so the .fl1 file and its .csv or
                // .tsv export differ only in folder and extension; e.g. an instrument time of
                // 15:04:05 gives a name ending in _150405.
                fileName = string.Format("FL1500_{0}_{1:yyyyMMdd_HHmmss}", siteId, instrumentTime);
                fileExtension = string.Format(".{0}", "fl1");
                filePath = Path.Combine(DataFolder, fileName + fileExtension);

                siteFile.SaveFile(filePath);
                // Set only once SaveFile returns, and read later by OnCloseCommand to decide which
                // file to open.
                DownloadedFile = filePath;

                _logger.Log(string.Format("Data file saved: '{0}'.", filePath), Category.Info, Priority.None);
            }
            catch (Exception x)
            {
                var msg = "Could not save downloaded data to a file.  Several things can cause this problem. " +
                          "Please check that you have a valid save folder selected and try again. " +
                          "If the problem persists, please contact Technical Support.";
                // Any failure while naming or saving is wrapped in FS950Exception, the only type
                // OnDownloadCompletion catches; the export step is then skipped.
                throw new FS950Exception(Resources.FS950_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_Error_UnexpectedFL1DownloadFailure,
                    msg, x);
            }

            // Save the data file as a Delimited Data File (export)
            try
            {
                // The export runs only after the .fl1 file was saved, and its failures are wrapped
                // separately, so the saved data file remains.
                if (AutoExportEnabled)
                {
                    StatusMessage = Resources.FS950_Dialogs_DownloadData_DownloadDialogViewModel_ExportData;

                    // Any ExportType other than Csv falls through to tab-separated output.
                    string delimiter = (SelectedExportType == (int)ExportType.Csv) ? "," : "\t";  // defaults to Tsv
                    fileExtension = (SelectedExportType == (int)ExportType.Csv) ? ".csv" : ".tsv"; // defaults to Tsv

                    filePath = Path.Combine(AutoExportFolder, fileName + fileExtension);

                    // If the settings force the use of the culture's decimal separator as the delimiter, then
                    // change the delimiter to avoid conflicts.
                    // US-ENG (CSV)  Point Separator: '.'  Delimiter: ','  No change to delimiter required
                    // FR-FR (CSV)   Point Separator: ','  Delimiter: ';'  Change delimiter to required
                    // DE-DE (CSV)   Point Separator: ','  Delimiter: ';'  Change delimiter to required
                    if (SelectedExportType == (int)ExportType.Csv 
                        && CultureManager.UICulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        // E.g. with CSV chosen and a UI culture whose decimal separator is ',', a
                        // value written as 3,5 would otherwise split into two columns; ';' keeps
                        // it whole.
                        delimiter = ";";
                    }

                    var channelsToExport = new List<Tuple<ChannelSourceType, ChannelType>>();
                    var channelInfos = siteFile.GetLoggedChannelInformation();
                    // Iterates over a copy so channels without records can be removed from
                    // channelInfos itself; the header loop below then sees only channels with
                    // data.
                    foreach (var channelInfo in new List<ILoggedChannelInformation>(channelInfos))
                    {
                        if (channelInfo.DataChannel.DataRecords.Count <= 0)
                        {
                            channelInfos.Remove(channelInfo);
                            continue;
                        }

                        // This list serves only as a count of channels with data; it decides
                        // whether the time column header is written.
                        channelsToExport.Add(new Tuple<ChannelSourceType, ChannelType>(
                                                 channelInfo.ChannelSource, channelInfo.ChannelParameter));
                    }

                    var builder = new StringBuilder {Length = 0};
                    // With no channels left, neither the time column nor any channel header is
                    // written, and the header row is just a line break.
                    if (channelsToExport.Count > 0)
                    {
                        var instrumentType =
                            Resources.ResourceManager.GetString(
                            "Modbus_Garlavia_FS950_DataLog_DataLogExporter_InstrumentType_Abbreviation", CultureManager.UICulture);
                        // The first column is the instrument type abbreviation from resources with
                        // " (UTC)" appended, followed by one delimiter before the channel columns.
                        builder.Append(instrumentType + " (UTC)");
                        builder.Append(delimiter);
                    }

                    for (var x = 0; x < channelInfos.Count; x++)
                    {
                        var channelInfo = channelInfos[x];

                        // Row 1 Header - Channel Type, Unit Type.   The "Unit Type" output only if a unit type has been assigned
                        var channelType = channelInfo.GetChannelType();
                        builder.Append(channelType.GetShortName());

                        // Counts and None get no unit suffix; any other unit produces a header
                        // like "<short name> (<unit short name>)".
                        if (channelInfo.UserUnit != UnitType.Counts && channelInfo.UserUnit != UnitType.None)
                        {
                            builder.Append(" (");
                            var measurementUnitType = MeasurementUnitConverter.GetUnitType(channelInfo.UserUnit);
                            builder.Append(measurementUnitType.GetShortName());
                            builder.Append(")");
                        }

                        // The delimiter goes between channel headers but not after the last one,
                        // so three channels give two delimiters plus the one after the time
                        // column.
                        if (x != channelInfos.Count - 1)
                        {
                            builder.Append(delimiter);
                        }
                    }

                    // Setup the FileStream and StreamWriter for file output
                    var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
                    // UTF-8 writer over a stream opened with FileMode.Create, so an existing
                    // export of the same name is overwritten.
                    var file = new StreamWriter(fileStream, Encoding.UTF8);
                    builder.Append(Environment.NewLine);
                    // The header row is written first; the exporter then appends the data rows to
                    // the same writer.
                    file.Write(builder.ToString(), 0, builder.Length);

                    // Next use the logger exporter to write the data directly to the file.
                    // Export all of the downloaded data
                    var exporter = siteFile as IDataLogExporter;
                    // The site file is cast to IDataLogExporter; data rows use the same delimiter
                    // and line break as the header, the UI culture for numbers, and that culture's
                    // full date-time pattern.
                    exporter.ExportData(file, delimiter, Environment.NewLine, null, DataUnitType.Excel,
                        CultureManager.UICulture, CultureManager.UICulture.DateTimeFormat.FullDateTimePattern, false, true);
                    // The writer is flushed before the stream is closed so buffered text reaches
                    // the file.
                    file.Flush();
                    fileStream.Flush();
                    fileStream.Close();

                    _logger.Log(string.Format("Export file saved: '{0}'.", filePath), Category.Info, Priority.None);
                }
            }
            catch (Exception x)
            {
                const string msg = "Could not export data to a file. " +
                                   "Several things can cause this problem. " +
                                   "Please check that you have a valid save location selected and try again.";
                // Export failures become FS950Exception too, so OnDownloadCompletion reports them
                // while the .fl1 file and DownloadedFile stay set.
                throw new FS950Exception(Resources.FS950_Dialogs_DownloadData_DownloadDialogViewModel_ExportData_Error_UnexpectedExportFailure,
                    msg, x);
            }
        }

        /// <summary>
        /// Attempt to open the specified file.
        /// </summary>
        /// <param name="fileName">File to open.</param>
        private void OpenFileInDataView(string fileName)
        {
            // Returns quietly for a missing file, without the wait cursor or any message.
            if (!File.Exists(fileName))
            {
                return;
            }

            // The wait cursor is reset in the finally block on every path after this point.
            Mouse.OverrideCursor = Cursors.Wait;

            // Open the specified file
            try
            {
                _logger.Log(string.Format("Opening downloaded file: '{0}'", fileName), Category.Info, Priority.None);

                // Check on the status of the repository.  If not connected, then open it up.
                var repository = ServiceLocator.Current.GetInstance<IRepositoryManager>();
                if (!repository.IsConnected)
                {
                    // Opens a repository named MemoryRepository when none is connected, so the
                    // loader has a target.
                    repository.Connect("MemoryRepository");
                }

                var extension = Path.GetExtension(fileName);
                if (extension != null)
                {
                    // The loader is looked up by the extension without its dot in lower case, e.g.
                    // "Site.FL1" selects the loader registered as "fl1"; the fixed en-US culture
                    // keeps the lowercasing the same whatever the user's culture.
                    extension = extension.Substring(1).ToLower(CultureInfo.GetCultureInfo("en-US"));
                    var dataFileLoader = ServiceLocator.Current.GetInstance<IDataFileLoader>(extension);
                    dataFileLoader.LoadFile(fileName, repository, true, _logger);
                }

                // After loading, runs the command registered as MainView_Data when it reports it
                // can execute.
                var dataCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_Data");
                if (dataCommand.CanExecute(null))
                {
                    dataCommand.Execute(null);
                }
            }
            catch (Exception x)
            {
                _logger.Log(x.ToString(), Category.Exception, Priority.High);
                // FS950Exception supplies its diagnostic message as the second argument; other
                // exceptions use the fixed "Download Data Failed" text.
                if (x is FS950Exception)
                {
                    var fs = x as FS950Exception;
                    _commonDialog.ShowMessageBoxFromModelClass(fs.Message, fs.DiagnosticMessage, MessageBoxImage.Error);
                }
                else
                {
                    _commonDialog.ShowMessageBoxFromModelClass(x.Message, "Download Data Failed", MessageBoxImage.Error);
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        #endregion

        #region Download Data Command

        public ICommand DownloadCommand
        {
            get
            {
                // Created once on first access and cached, so RaiseCanExecuteChanged in
                // IsDownloading reaches the same instance the view binds to.
                return _downloadCommand ??
                       (_downloadCommand =
                        new DelegateCommand(DownloadExecute, OnDownloadCommandEnabled));
            }
        }

        private bool OnDownloadCommandEnabled()
        {
            return !IsDownloading;
        }

        private void DownloadExecute()
        {
            // IsDownloading is cleared in OnDownloadCompletion, or here when starting throws.
            IsDownloading = true;
            // Clearing DownloadedFile means a later close cannot open a file from an earlier
            // download.
            StatusMessage = string.Empty;
            DownloadedFile = string.Empty;

            var instrument = _instrumentConnectionManager.Instrument as IFS950Connection;
            if (instrument == null)
            {
                // The flag is reset before throwing so the commands are re-enabled.
                IsDownloading = false;
                throw new NoNullAllowedException("Instrument Connection Manager's Instrument field is null.");
            }

            try
            {
                // Save Settings
                _applicationSettings.SaveSettings();

                // Start the thread to download the FS950 data file.
                var onCompleted = new CompletionStatus<DownloadDataPayload>(OnDownloadCompletion);
                var onProgress = new Infrastructure.Communications.Progress<FileTransferProgress>(OnDownloadProgress);
                // The selected integer setting is cast to DownloadType; results arrive through the
                // two callbacks built above rather than as a return value.
                instrument.DownloadData(((DownloadType)SelectedDownloadType), onCompleted, onProgress);
            }
            catch (FS950Exception x)
            {
                // FS950Exception is logged and shown here before the flag is reset and the
                // exception is rethrown to the caller.
                _logger.Log(x.ToString(), Category.Exception, Priority.High);
                StatusMessage = x.Message;
                _commonDialog.ShowMessageBox(Application.Current.MainWindow,
                    x.Message,
                    Resources.FSDataDesktop_App_AppName,
                    MessageBoxImage.Error);
                IsDownloading = false;
                throw;
            }
            catch (Exception)
            {
                IsDownloading = false;
                throw;
            }
        }

        private void OnDownloadCompletion(DownloadDataPayload payload)
        {
            _logger.Log("Download completed successfully.", Category.Info, Priority.None);

            // closeWindow stays true when saving fails and is set false only after
            // SaveDownloadedData succeeds; the finally block runs CloseCommand only when it is
            // false, so a successful download closes the dialog and a failed one keeps it open
            // with the error in StatusMessage.
            var closeWindow = true;
            try
            {
                // SaveDownloadedData wraps its failures in FS950Exception, so this catch covers
                // both save and export errors; other exception types pass through after the
                // finally block.
                SaveDownloadedData(payload.InstrumentTime, payload.SiteFileContents);
                StatusMessage = Resources.FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadSuccess;
                closeWindow = false;
            }
            catch (FS950Exception x)
            {
                _logger.Log(x.ToString(), Category.Exception, Priority.High);
                StatusMessage = x.Message;
                _commonDialog.ShowMessageBox(Application.Current.MainWindow,
                    x.Message,
                    Resources.FSDataDesktop_App_AppName,
                    MessageBoxImage.Error);
            }
            finally
            {
                // Reset before the CanExecute check because CloseCommand is disabled while
                // IsDownloading is true.
                IsDownloading = false;

                if (!closeWindow && CloseCommand.CanExecute(null))
                {
                    CloseCommand.Execute(null);
                }
            }
        }

        private void OnDownloadProgress(FileTransferProgress progress)
        {
            // It is better to double check if the member data is set
            if (progress.IsBytesTransferredSet && progress.IsTotalBytesToTransferSet)
            {
                // A zero total would divide by zero, so the percentage is reported as 0 instead.
                if (progress.TotalBytesToTransfer == 0)
                {
                    DownloadPctComplete = 0;                        
                }
                else
                {
                    // Float division before scaling: 512 of 2048 bytes gives 0.25 * 100 = 25,
                    // where integer division would give 0 until the transfer finished.
                    DownloadPctComplete = ((float) progress.BytesTransferred / progress.TotalBytesToTransfer * 100);
                }
            }

            if (progress.IsStatusMessageSet)
            {
                // Status text from the transfer replaces whatever StatusMessage held.
                StatusMessage = progress.StatusMessage;
            }
        }

        #endregion

        #region Close Window Command

        public ICommand CloseCommand
        {
            get
            {
                // Cached like DownloadCommand so the CanExecute changes raised by IsDownloading
                // reach the bound control.
                return _closeCommand ??
                       (_closeCommand =
                        new DelegateCommand(OnCloseCommand, OnCloseCommandEnabled));
            }
        }

        private bool OnCloseCommandEnabled()
        {
            return !IsDownloading;
        }

        private void OnCloseCommand()
        {
            // Save app settings
            _applicationSettings.SaveSettings();

            // Close the download dialog
            DoCloseWindow();

            // If allowed to open the dialog downloaded file, then open it in the Data View
            if (AllowFileOpen && OpenDownloadedFile && File.Exists(DownloadedFile))
            {
                // DownloadedFile is the saved .fl1 path, not the export; it is opened after the
                // window is closed, and only when the caller allowed it and the user setting is
                // on.
                OpenFileInDataView(DownloadedFile);
            }
        }

        #endregion

        #region Browse For Folder Command

        public ICommand BrowseDataFolderCommand
        {
            get
            {
                return _browseDataFolderCommand ?? 
                       (_browseDataFolderCommand = new DelegateCommand(BrowseDataFolderCommandExecute));
            }
        }

        private void BrowseDataFolderCommandExecute()
        {
            var initialFolder = DataFolder;
            var message = Resources.FS950_Dialogs_DownloadData_DownloadDialogViewModel_BrowseDataMessage;

            // The dialog gets the current folder through the ref argument and returns the chosen
            // one in it; the setter then ignores the choice unless that folder exists.
            if (_commonDialog.ShowBrowseForFolderDialog(ref initialFolder, message))
            {
                DataFolder = initialFolder;
            }
        }

        public ICommand BrowseAutoExportFolderCommand
        {
            get
            {
                return _browseAutoExportFolderCommand ?? 
                       (_browseAutoExportFolderCommand = new DelegateCommand(BrowseAutoExportFolderCommandExecute));
            }
        }

        private void BrowseAutoExportFolderCommandExecute()
        {
            var initialFolder = AutoExportFolder;
            var message = Resources.FS950_Dialogs_DownloadData_DownloadDialogViewModel_BrowseAutoExport;

            if (_commonDialog.ShowBrowseForFolderDialog(ref initialFolder, message))
            {
                AutoExportFolder = initialFolder;
            }
        }

        /// <summary>
        /// Values double as the integers stored under FS950ExportType: Tsv is 0 and Csv is 1.
        /// </summary>
        private enum ExportType
        {
            Tsv,
            Csv
        }

        #endregion
    }
}
