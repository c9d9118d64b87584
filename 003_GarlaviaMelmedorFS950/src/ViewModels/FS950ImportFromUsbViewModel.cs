/*
 * Moves FL1500 data downloads and settings between a USB drive and local folders. A UsbManager
 * supplies the drive, and each drive event rescans it into three lists of SelectedFolders rows:
 * downloads, settings slots to import, and at least ten settings slots to export into. Downloads
 * are CRC-checked and saved as .fl1 site files, with an optional CSV or TSV export, and settings
 * slots are saved as .fl1prg files. Each of these runs on a BackgroundWorker whose progress
 * reports are summed toward a precomputed target. Export writes the settings of a chosen file into
 * a SettN folder on the drive, and each pane keeps its own running, enabled and progress state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Infralution.Localization.Wpf;
using iTuner;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.GeneralSettings;
using Modbus.Garlavia.FS950.InstrumentDescriptor;
using Modbus.Garlavia.FS950.MfgSettings;
using Modbus.Garlavia.FS950.ProgramSettings;
using Modbus.Garlavia.FS950.SiteFile;
using ChannelType = Modbus.Garlavia.FS950.Enumerations.ChannelType;
using Garlavia.Melmedor.FS950.USBImport;
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.FS950.Converters;

namespace Garlavia.Melmedor.FS950.ViewModels
{
    using Properties = Garlavia.Melmedor.Infrastructure.Properties;

    /// <summary>
    /// Export with a Shared creation policy makes the MEF container hand one instance to every
    /// importer. The drive subscription, the three row lists and the progress state therefore exist
    /// once and are seen by every view bound to it.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FS950ImportFromUsbViewModel : ViewModelBase
    {
        #region Fields

        private readonly ILoggerFacade _logger;
        private readonly IApplicationSettings _applicationSettings;
        private readonly ICommonDialogService _commonDialog;
        /// <summary>
        /// _usbManager is created in the constructor after both destination folders are resolved,
        /// and its StateChanged event drives every later rescan of the drive.
        /// </summary>
        private readonly UsbManager _usbManager;

        /// <summary>
        /// _usbDriveName is the root of the drive whose content is listed, or null or empty when
        /// there is none. Scans, deletes and the export path all read it, and the export path is
        /// formed by appending text to it as it stands.
        /// </summary>
        private string _usbDriveName;

        /// <summary>
        /// definedFolderNames are the only settings folder names the two settings scans accept,
        /// compared exactly and case-sensitively. The digits after the four-letter prefix become
        /// the slot number, so slots run from 1 to 10, and the export scan pads exactly that range.
        /// </summary>
        private readonly string[] definedFolderNames = new string[]
                                                           {
                                                          "Sett1" ,
"Sett2" ,
"Sett3" ,
"Sett4" ,
"Sett5" ,
"Sett6" ,
"Sett7" ,
"Sett8" ,
"Sett9" ,
"Sett10"                                                  };

        /// <summary>
        /// _commandRunning is true only while the browse, delete or process command of the data
        /// pane runs on the UI thread, and its setter tells those commands to requery.
        /// ProcessFolder clears it as soon as the worker starts, so during a background run
        /// IsEnableControls is what keeps the pane locked.
        /// </summary>
        private bool _commandRunning;

        /// <summary>
        /// Download rows found on the drive. The field is readonly and is cleared and refilled in
        /// place, whereas the import and export lists below are replaced by sorted copies after
        /// each change.
        /// </summary>
        private readonly List<SelectedFolders> _selectedFolderInformation = new List<SelectedFolders>();

        private SelectedFolders _selectedFolderInformationRecord;

        private bool _isEnableControls = true;

        /// <summary>
        /// _currentProgress sums the percentages the data worker reports, and _progressBarValue
        /// holds the sum at which the run counts as finished.
        /// </summary>
        private double _currentProgress;

        private string _destinationFolder;

        private bool _progressbarVisibility;

        private double _progressBarValue;

        private ICommand _browseOutputFolderCommand;

        private ICommand _deleteUsbFolderCommand;

        private ICommand _processFolderCommand;

        private ICommand _checkAllFilesCommand;

        private ICommand _uncheckAllFilesCommand;

        private bool _progressbarVisibilityImport;

        private double _progressBarValueImport;

        private string _destinationFolderImport;

        private double _currentProgressImport;

        private SelectedFolders _selectedFolderImportInfoRecord;

        private bool _commandRunningImport;

        private bool _isEnableControlsImport = true;

        private ICommand _checkAllFilesImportCommand;

        private ICommand _uncheckAllFilesImportCommand;

        private ICommand _processFolderImportCommand;

        private ICommand _browseOutputFolderImportCommand;

        private ICommand _deleteUsbFolderImportCommand;

        /// <summary>
        /// Settings rows that can be imported, one per qualifying SettN folder found. It is not
        /// readonly because scans and deletes swap in a copy sorted by SavedIndex.
        /// </summary>
        private List<SelectedFolders> _selectedFolderImportInfo = new List<SelectedFolders>();



        private bool _commandRunningExport;

        private bool _isEnableControlsExport = true;

        /// <summary>
        /// _siteFile is the path of the site or program file chosen for export, not a loaded
        /// SiteFile. The file is read only when ExportToUSB runs.
        /// </summary>
        private string _siteFile;

        /// <summary>
        /// Export slot rows. After a scan the list holds at least one row for each slot from 1 to
        /// 10, with placeholders that have empty names where no settings folder was found.
        /// ClearUsbFolder relies on that order when it removes a row by position.
        /// </summary>
        private List<SelectedFolders> _selectedFolderInfoExport = new List<SelectedFolders>();

        private SelectedFolders _selectedFolderInfoRecordExport;

        private ICommand _clearUsbFolderCommand;

        private ICommand _exportToUSBCommand;

        private ICommand _browseSelectSiteFileCommand;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="FS950ImportFromUsbViewModel"/> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        [ImportingConstructor]
        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2100:StringsMustBeLocalizable", Justification = "Not user language.")]
        public FS950ImportFromUsbViewModel(ILoggerFacade logger, ICommonDialogService commonDialog, IApplicationSettings applicationSettings)
        {
            _logger = logger;
            _logger.Log("Creating FS950ImportFromUsbViewModel.", Category.Debug, Priority.None);

            _commonDialog = commonDialog;
            _applicationSettings = applicationSettings;
            // Both destination folders are resolved from stored settings first, so the two
            // Destination properties hold usable paths, or null, before the drive is scanned.
            ValidateApplicationSettings();
            _usbManager = new UsbManager();
            // Calling the handler with null picks the first available disk and runs the three
            // scans at once, before the event is attached. The lists are therefore filled even if
            // no drive event ever arrives.
            DoUsbStateChanged(null);
            _usbManager.StateChanged += DoUsbStateChanged;

        }
        #endregion
        
        /// <summary>
        /// Resolves the download destination and then the settings destination the same way: a
        /// stored path that is blank or no longer exists is replaced by the default folder, which
        /// is created when missing. A property is assigned only if its folder exists afterwards.
        /// After a failed create it stays null, and the process commands then report an invalid
        /// destination, since Directory.Exists(null) is false.
        /// </summary>
        private void ValidateApplicationSettings()
        {
            // check settings for import
            string destinationDirectory = _applicationSettings["FS950USBImportDestinationFileFolder"];
            if (string.IsNullOrEmpty(destinationDirectory) || !Directory.Exists(destinationDirectory))
            {
                destinationDirectory = DefaultSettings.GetDefaultDataFolder();
            }

            if (!Directory.Exists(destinationDirectory))
            {
                try
                {
                    Directory.CreateDirectory(destinationDirectory);
                }
                catch (Exception ex)
                {
                    _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                }
            }

            if (Directory.Exists(destinationDirectory))
            {
                DestinationFolder = destinationDirectory;
            }

            // check settings for export
            destinationDirectory = _applicationSettings["FS950USBImportSettingsDestinationFileFolder"];
            // The second key holds the settings import destination, and BrowseOutputFolderImport
            // writes the user's choice back under the same key.
            if (string.IsNullOrEmpty(destinationDirectory) || !Directory.Exists(destinationDirectory))
            {
                destinationDirectory = DefaultSettings.GetDefaultSettingsFolder();
            }

            if (!Directory.Exists(destinationDirectory))
            {
                try
                {
                    Directory.CreateDirectory(destinationDirectory);
                }
                catch (Exception ex)
                {
                    _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                }
            }

            if (Directory.Exists(destinationDirectory))
            {
                DestinationFolderImport = destinationDirectory;
            }
        }
        #region Methods

        /// <summary>
        /// Does the usb state changed.
        /// </summary>
        /// <param name="e">The <see cref="UsbStateChangedEventArgs"/> instance containing the event data.</param>
        private void DoUsbStateChanged(UsbStateChangedEventArgs e)
        {
            try
            {
                // A null argument comes only from the constructor and means that whatever disk is
                // present now should be taken.
                if (e == null)
                {
                    // Only the first disk reported is used; other drives are not listed.
                    var disk = _usbManager.GetAvailableDisks().FirstOrDefault();
                    if (disk != null)
                    {
                        _usbDriveName = disk.Name;
                    }
                    else
                    {
                        // With no disk all three panes are disabled. The scans below then return
                        // before setting their enable flags, so the panes stay disabled until a
                        // later scan finds rows.
                        IsEnableControls = false;
                        IsEnableControlsImport = false;
                        IsEnableControlsExport = false;
                    }
                }
                else
                {
                    switch (e.State)
                    {
                        case UsbStateChange.Added:
                            // An added drive is adopted only when none is current, so plugging in
                            // a second drive keeps the first one listed.
                            if (string.IsNullOrEmpty(_usbDriveName))
                            {
                                _usbDriveName = e.Disk.Name;
                            }
                            break;
                        case UsbStateChange.Removed:
                            // Removing a drive other than the current one leaves the name
                            // unchanged. Removing the current one clears the name and disables all
                            // three panes.
                            if (_usbDriveName == e.Disk.Name)
                            {
                                _usbDriveName = string.Empty;
                                IsEnableControls = false;
                                IsEnableControlsImport = false;
                                IsEnableControlsExport = false;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while querying drives drops the current drive, so the rescans below
                // empty all three lists.
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                _usbDriveName = string.Empty;
                IsEnableControls = false;
                IsEnableControlsImport = false;
                IsEnableControlsExport = false;
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }

            // The three rescans run after every event, even when the drive did not change. An
            // empty name makes each of them clear its list and return.
            GetDownloadsFromDrive(_usbDriveName);
            GetSettingsInfoFromDriveImport(_usbDriveName); 
            GetSettingsInfoFromDriveExport(_usbDriveName);
        }

        /// <summary>
        /// Builds the download rows by walking drive\FL1500 and drive\FL1500\Data. Below each root
        /// it visits two folder levels and keeps second-level folders whose name is exactly 12
        /// characters. Inside each of their subfolders it lists every child folder that holds
        /// FL1500INF.bin. The row's time comes from the parsed name of the folder above it, and
        /// rows whose folder name does not parse are dropped.
        /// </summary>
        private void GetDownloadsFromDrive(string drive)
        {
            try
            {
                // The list is cleared before the empty-drive check, so a missing drive leaves an
                // empty list, and the finally block still raises the change.
                _selectedFolderInformation.Clear();
                if (string.IsNullOrEmpty(drive))
                {
                    return;
                }
                var dir = new DirectoryInfo(drive);
                foreach (var deviceDir in dir.GetDirectories())
                {
                    if (deviceDir.Parent == null)
                    {
                        break;
                    }

                    // Only a top-level folder named exactly FL1500 is searched, and the comparison
                    // is case-sensitive.
                    if (deviceDir.Name != "FL1500")
                    {
                        continue;
                    }

                    // Get downloads folder (old FL1500 is direct) and new one data folder
                    for (int i = 0; i < 2; i++)
                    {
                        string downloadsRootPath;
                        if (i == 0)
                        {
                            downloadsRootPath = deviceDir.FullName;
                        }
                        else
                        {
                            downloadsRootPath = Path.Combine(deviceDir.FullName, "Data");
                        }

                        if (!Directory.Exists(downloadsRootPath))
                        {
                            continue;
                        }

                        var downloadsRootDir = new DirectoryInfo(downloadsRootPath);
                        foreach (var downloadDirYear in downloadsRootDir.GetDirectories())
                        {
                            if (downloadDirYear.Parent == null)
                            {
                                break;
                            }

                            foreach (var downloadDate in downloadDirYear.GetDirectories())
                            {
                                if (downloadDate.Parent == null)
                                {
                                    break;
                                }

                                // Second-level folders must have names of exactly 12 characters;
                                // any other length is skipped without parsing.
                                if (downloadDate.Name.Length != 12)
                                {
                                    continue;
                                }

                                foreach (var downloadDir in downloadDate.GetDirectories())
                                {
                                    if (downloadDate.Parent == null)
                                    {
                                        break;
                                    }
                                    foreach (var dirInfo in downloadDir.GetDirectories())
                                    {
                                        // A folder counts as a download only when it holds
                                        // FL1500INF.bin. The other section files are checked
                                        // later, by CheckAllInputFilesExist, when the download is
                                        // processed.
                                        string siteFilePath = Path.Combine(dirInfo.FullName, "FL1500INF.bin");
                                        if (System.IO.File.Exists(siteFilePath))
                                        {
                                            // The time is parsed from the parent folder's name, so
                                            // every qualifying child of one parent gets the same
                                            // DownloadTime. If such children also share a serial
                                            // number, they map to one output file name, and a
                                            // later one can find that file already written.
                                            DateTime downloadDatevalue = FromStringToSeconds(downloadDir.Name);
                                            if (downloadDatevalue != DateTime.MinValue)
                                            {
                                                // The 12-character folder name goes in as instSrNo,
                                                // and SavedIndex is 0. A non-empty instSrNo gives
                                                // the row the pending status.
                                                var sFolder = new SelectedFolders(downloadDir.Parent.Name, dirInfo.Name, dirInfo.FullName, downloadDatevalue, 0);
                                                _selectedFolderInformation.Add(sFolder);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The pane is enabled only when at least one download was found. On an exception
                // this line is skipped and the flag keeps its previous value.
                IsEnableControls = _selectedFolderInformation.Count > 0;
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                // Raised in finally so that bindings re-read the property after an early return or
                // an exception too. Each read returns a new read-only wrapper over the refilled
                // list.
                OnPropertyChanged("SelectedFolderInformation");
            }
            
        }

        /// <summary>
        /// Parses a download folder name laid out as yyyyMMdd_HHmmss, the same layout
        /// GenerateOutputFileName writes back, into a DateTime. A name that is not 15 characters
        /// with an underscore, or whose parts do not form a valid date and time, yields
        /// DateTime.MinValue, which GetDownloadsFromDrive treats as not a download.
        /// </summary>
        private DateTime FromStringToSeconds(string folderName)
        {
            DateTime downloadDate = DateTime.MinValue;
            try
            {
                // The underscore may sit anywhere in the name. The digits are taken from fixed
                // positions regardless, and the character at position 8 is never read.
                if (folderName.Length == 15 && folderName.Contains('_'))
                {
                    // Offsets 0–3 give the year, 4–5 the month, 6–7 the day, 9–10 the hour, 11–12
                    // the minute and 13–14 the second. A non-numeric part makes Convert.ToInt32
                    // throw FormatException, and a month of 13 makes the DateTime constructor
                    // throw ArgumentOutOfRangeException; both are caught below.
                    downloadDate = new DateTime(
                        Convert.ToInt32(folderName.Substring(0, 4)),
                        Convert.ToInt32(folderName.Substring(4, 2)),
                        Convert.ToInt32(folderName.Substring(6, 2)),
                        Convert.ToInt32(folderName.Substring(9, 2)),
                        Convert.ToInt32(folderName.Substring(11, 2)),
                        Convert.ToInt32(folderName.Substring(13, 2)));
                }
                return downloadDate;
            }
            catch (Exception)
            {
                // Only a fixed message is logged, without the folder name or the exception, and
                // MinValue is returned.
                _logger.Log("FromStringToSeconds.", Category.Exception, Priority.High);
                return downloadDate;
            }
        }
        

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether [command running].
        /// </summary>
        /// <value><c>true</c> if [command running]; otherwise, <c>false</c>.</value>
        public bool CommandRunning
        {
            get
            {
                return _commandRunning;
            }

            // Private, so only the command bodies change it. The setter tells the browse, process
            // and delete commands to requery CanExecute. The casts hold because each of their
            // getters always creates a DelegateCommand.
            private set
            {
                _commandRunning = value;

                OnPropertyChanged("CommandRunning");
                ((DelegateCommand)BrowseOutputFolderCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ProcessFolderCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)DeleteUsbFolderCommand).RaiseCanExecuteChanged();
            }
        }

        public IList<SelectedFolders> SelectedFolderInformation
        {
            get
            {
                // Returns a fresh read-only wrapper on each read. Views therefore cannot add or
                // remove rows, but they can still change each row's IsSelected and status, which
                // the commands read.
                return _selectedFolderInformation.AsReadOnly();
            }
        }

        public SelectedFolders SelectedFolderInformationRecord
        {
            get
            {
                return _selectedFolderInformationRecord;
            }
            set
            {
                // Raises notifications named IsSelected and FolderStatus on this view model, not
                // on the row being selected.
                _selectedFolderInformationRecord = value;
                OnPropertyChanged("IsSelected");
                OnPropertyChanged("FolderStatus");
            }
        }

        public bool IsEnableControls
        {
            get
            {
                return _isEnableControls;
            }
            set
            {
                // Cleared while a data command or the data worker runs, and when a scan finds no
                // downloads or the drive goes away. Command bodies and the worker's completion
                // handlers set it true again.
                _isEnableControls = value;
                OnPropertyChanged("IsEnableControls");
            }

        }

        public double CurrentProgress
        {
            get
            {
                return _currentProgress;
            }
            set
            {
                _currentProgress = value;
                OnPropertyChanged("CurrentProgress");
            }
        }

        /// <summary>
        /// Folder the data worker writes .fl1 files and export files into. It is read on the worker
        /// thread during a run.
        /// </summary>
        public string DestinationFolder
        {
            get
            {
                return _destinationFolder;
            }
            set
            {
                _destinationFolder = value;
                OnPropertyChanged("DestinationFolder");
            }
        }

        public bool ProgressbarVisibility
        {
            get
            {
                return _progressbarVisibility;
            }
            set
            {
                _progressbarVisibility = value;
                OnPropertyChanged("ProgressbarVisibility");
            }
        }

        public double ProgressBarValue
        {
            get
            {
                return _progressBarValue;
            }
            set
            {
                _progressBarValue = value;
                OnPropertyChanged("ProgressBarValue");
            }
        }

        public bool AutoExportEnabled
        {
            get
            {
                // Read from the settings store on every access, so the worker picks up a change
                // made during a run at the next folder. Convert.ToBoolean gives false for a null
                // value and throws FormatException for text other than true or false in any letter
                // case.
                return Convert.ToBoolean(_applicationSettings["AutoExportEnabled"]);
            }
            set
            {
                _applicationSettings["AutoExportEnabled"] = Convert.ToString(value);
                OnPropertyChanged("AutoExportEnabled");
            }
        }

        public int SelectedExportType
        {
            get
            {
                // Stored as text and parsed on each read. A missing value converts to 0, which is
                // ExportType.TSV, while 1 selects CSV.
                return Convert.ToInt32(_applicationSettings["FS950ExportType"]);
            }
            set
            {

                _applicationSettings["FS950ExportType"] = $"{value}";
                OnPropertyChanged("SelectedExportType");
            }
        }
        #endregion


        #region Browse Command

        /// <summary>
        /// Gets the browse for input folder command.
        /// </summary>
        /// <value>The browse for input folder command.</value>
        public ICommand BrowseOutputFolderCommand
        {
            get
            {
                // Created on first read and then reused, so RaiseCanExecuteChanged in the
                // CommandRunning setter reaches the same instance the view bound to.
                return _browseOutputFolderCommand ?? (_browseOutputFolderCommand = new DelegateCommand(BrowseOutputFolder, BrowseOutputFolderEnabled));
            }
        }

        private bool BrowseOutputFolderEnabled()
        {
            return !CommandRunning;
        }

        /// <summary>
        /// Browse for export input folder.
        /// </summary>
        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP1101:PrefixLocalCallsWithThis", Justification = "Reviewed. Suppression is OK here.")]
        private void BrowseOutputFolder()
        {
            // Disables the pane, hides and zeroes the progress bar, asks for a folder and stores
            // it both in DestinationFolder and in persisted settings. Cancelling returns at once,
            // and the inner finally still restores the cursor and re-enables the pane.
            CommandRunning = true;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    IsEnableControls = false;
                    CurrentProgress = 0;
                    ProgressbarVisibility = false;
                    string path = string.Empty;
                    if (!_commonDialog.ShowBrowseForFolderDialog(ref path, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_Browse))
                    {
                        return;
                    }

                    DestinationFolder = path;
                    // Saved under the key ValidateApplicationSettings reads, and SaveSettings
                    // persists it at once so the next start uses this folder.
                    _applicationSettings["FS950USBImportDestinationFileFolder"] = DestinationFolder;
                    _applicationSettings.SaveSettings();
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                    IsEnableControls = true;
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                string userMessage;
                // An AppException carries a message meant for the user and is shown as it is. Any
                // other exception is logged in full, and the user sees only the general error
                // text.
                if (ex is AppException)
                {
                    userMessage = ex.Message;
                }
                else
                {
                    userMessage = Properties.Resources.FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_GeneralError;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, userMessage, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                CommandRunning = false;
            }
        }

        #endregion

        #region DeleteUsbFolder Command

        /// <summary>
        /// Gets the delete USB folder command.
        /// </summary>
        /// <value>The delete USB folder command.</value>
        public ICommand DeleteUsbFolderCommand
        {
            get
            {
                return _deleteUsbFolderCommand ?? (_deleteUsbFolderCommand = new DelegateCommand(DeleteUsbFolder, DeleteUsbFolderEnabled));
            }
        }

        private bool DeleteUsbFolderEnabled()
        {
            return !CommandRunning;
        }

        /// <summary>
        /// Deletes the selected data folders.
        /// </summary>
        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP1101:PrefixLocalCallsWithThis", Justification = "Reviewed. Suppression is OK here.")]
        private void DeleteUsbFolder()
        {
            CommandRunning = true;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    IsEnableControls = false;
                    CurrentProgress = 0;
                    ProgressbarVisibility = false;
                    // Rows are chosen by their IsSelected check box, not by the current row. With
                    // none checked, the user gets an error message and nothing is deleted.
                    if (_selectedFolderInformation.Where(a => a.IsSelected).Count() > 0)
                    {
                        // Any answer other than Yes returns, and the finally block still refreshes
                        // the list and re-enables the pane.
                        if (_commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_DeleteMsg,
                            Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_DeleteConfirm, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                        {
                            return;
                        }
                        // Deletion runs only while a drive is current. Without one, the
                        // confirmation is shown but nothing is deleted.
                        if (!string.IsNullOrEmpty(_usbDriveName))
                        {
                            // Walks backwards so RemoveAt does not shift the rows still to be
                            // visited. A failed delete stops the loop: folders handled so far stay
                            // removed from both the list and the drive, and the outer catch shows
                            // the delete error.
                            for (int i = _selectedFolderInformation.Count - 1; i >= 0; i--)
                            {
                                var folder = _selectedFolderInformation[i];
                                if (folder.IsSelected)
                                {
                                    var d = new DirectoryInfo(folder.FolderPath);
                                    // Deletes the folder with all its contents, including files
                                    // the scan never looked at.
                                    d.Delete(true);
                                    _selectedFolderInformation.RemoveAt(i);
                                }
                            }
                        }
                    }
                    else
                    {
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_SelectDeleteFolder,
                            Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                    }
                }
                finally
                {
                    // The list is changed in place, so this notification is what makes the view
                    // show the removals.
                    OnPropertyChanged("SelectedFolderInformation");
                    IsEnableControls = true;
                    Mouse.OverrideCursor = null;
                }
                return;
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                string userMessage;
                if (ex is AppException)
                {
                    userMessage = ex.Message;
                }
                else
                {
                    userMessage = Properties.Resources.FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_DeleteError;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, userMessage, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                CommandRunning = false;
            }

        }



        #endregion

        #region ProcessFolder Command

        /// <summary>
        /// Gets the process folder command.
        /// </summary>
        /// <value>The process folder command.</value>
        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2100:StringsMustBeLocalizable", Justification = "Not user languaged.")]
        public ICommand ProcessFolderCommand
        {
            get
            {
                return _processFolderCommand ?? (_processFolderCommand = new DelegateCommand(ProcessFolder, ProcessFolderEnabled));
            }
        }

        private bool ProcessFolderEnabled()
        {
            return !CommandRunning;
        }

        /// <summary>
        /// Process the folder.
        /// </summary>
        private void ProcessFolder()
        {
            CommandRunning = true;
            try
            {
                // DestinationFolder can be null, or it can name a folder removed after start-up.
                // Directory.Exists returns false for both, and the run is refused.
                if (!Directory.Exists(DestinationFolder))
                {
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_InvalidDestinationMsg,
                                                   Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                    return;
                }

                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    // This check guarantees at least one selected row when the worker starts, and
                    // WorkerDoWork divides by that count.
                    if (_selectedFolderInformation.Where(a => a.IsSelected).Count() > 0)
                    {
                        IsEnableControls = false;
                        CurrentProgress = 0;
                        ProgressbarVisibility = true;
                        // WorkerReportsProgress must be true, or ReportProgress in the worker
                        // throws InvalidOperationException.
                        var bw = new BackgroundWorker { WorkerReportsProgress = true };
                        bw.DoWork += WorkerDoWork;
                        bw.ProgressChanged += WorkerProgressChanged;
                        bw.RunWorkerCompleted += BackgroundWorkerRunWorkerCompleted;
                        // A clone of the UI culture is passed as the argument, so the worker
                        // thread reads resource strings in the user's language without sharing the
                        // culture object.
                        bw.RunWorkerAsync(CultureManager.UICulture.Clone());
                    }
                    else
                    {
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_SelectProcessFolder,
                                                         Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                    }
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                string userMessage;
                if (ex is AppException)
                {
                    userMessage = ex.Message;
                }
                else
                {
                    userMessage = Properties.Resources.FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_GeneralError;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, userMessage, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                // Runs right after the worker is started, not when it finishes. During the run
                // only IsEnableControls, set false above, keeps the pane locked, and the
                // completion handlers turn it back on.
                CommandRunning = false;
            }
        }

        /// <summary>
        /// Processes each selected download on the worker thread. It checks the folder's files,
        /// rebuilds a SiteFile from the section files and saves it as an .fl1 file unless one
        /// already exists. It can then write a CSV or TSV data export next to it. Each folder's
        /// outcome goes into its FolderStatus and IsErrorStatus, and one progress share is reported
        /// per selected folder.
        /// </summary>
        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Falls back to en-US when the argument is missing or is not a CultureInfo.
            if (e == null || !(e.Argument is CultureInfo))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = e.Argument as CultureInfo;
            }

            // The name is set only when none is present, since a pool thread can carry a name over
            // from an earlier run. On .NET Framework, setting a thread name twice throws
            // InvalidOperationException.
            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = "ProcessDownloadsWorkerThread";
            }
            var worker = sender as BackgroundWorker;
            if (worker != null)
            {
                // The first 10 percent is reported before any folder is handled; each folder then
                // adds its share.
                worker.ReportProgress(10);
            }   
            Thread.Sleep(100);
            int count = _selectedFolderInformation.Where(a => a.IsSelected).Count();
            // Integer division gives each folder's share, and the target is 10 plus all the
            // shares. For example, 3 folders give 30 each and a target of 100, while 7 folders
            // give 12 each and a target of 94, which the summed reports meet exactly. Above 90
            // folders the share is 0 and the target is 10.
            int percentageValue = 90 / count;
            ProgressBarValue = 10 + ((90 / count) * count);

            // The loop enumerates a read-only wrapper over the live list, so it visits every
            // listed row, selected or not.
            foreach (var folder in SelectedFolderInformation)
            {
                folder.IsErrorStatus = false;  // required to reset error if update occurs
                // Unselected rows are skipped entirely, including the progress report in the
                // finally block. This keeps the reported total equal to the target.
                if (folder.IsSelected)
                {
                    try
                    {
                        // A missing section file marks the row as failed before any file is
                        // opened. The continue still runs the finally block, so this folder's
                        // share is reported.
                        if (!CheckAllInputFilesExist(folder.FolderPath))
                        {
                            folder.FolderStatus = folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusMissingFile;
                            folder.IsErrorStatus = true;
                            continue;
                        }
                        SiteFile siteFile = new SiteFile();
                        try
                        {
                            // Throws FileFormatException on any CRC mismatch, and the catch below
                            // turns that into the corrupt-source status.
                            ProcessSourceFiles(siteFile, folder.FolderPath);
                            // The name is built from the instrument serial number in the loaded
                            // descriptor and the download time; slot 0 selects the time-stamped
                            // pattern.
                            string fileName = GenerateOutputFileName(DestinationFolder, siteFile.InstrumentDescriptor.SerialNumber, folder.DownloadTime, "fl1", 0);
                            // An existing .fl1 file is never overwritten. The row gets the
                            // already-exists status without the error flag, and no export is
                            // attempted.
                            if (File.Exists(fileName))
                            {
                                folder.FolderStatus = folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusAlreadyExists;
                                continue;
                            }
                            siteFile.SaveFile(fileName);
                            folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusComplete;
                            try
                            {
                                // The optional export runs only after the site file is saved, and
                                // its failures are caught separately, so the saved .fl1 file stays
                                // in place.
                                if (AutoExportEnabled)
                                {
                                    // The delimiter is a tab by default. CSV uses a comma, or a
                                    // semicolon when the UI culture writes decimals with a comma,
                                    // which keeps a value such as 1,5 from being split across two
                                    // fields.
                                    string delimiter = "\t";
                                    if (SelectedExportType == (int)ExportType.CSV)
                                    {
                                        delimiter = ",";
                                    }
                                    if (SelectedExportType == (int)ExportType.CSV && CultureManager.UICulture.NumberFormat.NumberDecimalSeparator == ",")
                                    {
                                        delimiter = ";";
                                    }
                                    string extension = SelectedExportType == (int)ExportType.CSV ? "csv" : "tsv";

                                    // Same base name as the .fl1 file, with csv or tsv in place of
                                    // fl1.
                                    string outFilename = GenerateOutputFileName(DestinationFolder, siteFile.InstrumentDescriptor.SerialNumber, folder.DownloadTime, extension, 0);

                                    var channels = new List<Tuple<ChannelSourceType, ChannelType>>();
                                    IList<ILoggedChannelInformation> logs = siteFile.GetLoggedChannelInformation();
                                    // Iterates a copy so that channels without records can be
                                    // removed from logs during the loop. The header then lists
                                    // only channels that hold records.
                                    foreach (var ch in logs.ToList())
                                    {
                                        if (ch.DataChannel.DataRecords.Count <= 0)
                                        {
                                            logs.Remove(ch);
                                        }
                                        else
                                        {
                                            channels.Add(new Tuple<ChannelSourceType, ChannelType>(ch.ChannelSource, ch.ChannelParameter));
                                        }
                                    }

                                    var firstLine = new StringBuilder { Length = 0 };
                                    // The instrument type abbreviation and a delimiter start the
                                    // header only when some channel has records; otherwise the
                                    // header is just the line break.
                                    if (channels.Count > 0)
                                    {
                                        // Looked up with the UI culture explicitly, so the
                                        // abbreviation follows the user's language.
                                        string instType = Properties.Resources.ResourceManager.GetString("Modbus_Garlavia_FS950_DataLog_DataLogExporter_InstrumentType_Abbreviation", CultureManager.UICulture);
                                        firstLine.Append(instType);
                                        firstLine.Append(delimiter);
                                    }

                                    // Each column is the channel's short name, followed by its
                                    // unit in parentheses unless the unit is Undefined or
                                    // DegreesPh. A delimiter goes only between columns, so two
                                    // channels give: abbreviation, delimiter, first column,
                                    // delimiter, second column.
                                    for (int i = 0; i < logs.Count; i++)
                                    {
                                        var ch = logs[i]; // This is 0 based
                                        Garlavia.Melmedor.DataModel.ChannelType channelType = Garlavia.Melmedor.FS950.Converters.ChannelTypeConverters.GetChannelType(ch);
                                        firstLine.Append(channelType.GetShortName());
                                        if (ch.UserUnit != UnitType.Undefined && ch.UserUnit != UnitType.DegreesPh)
                                        {
                                            firstLine.Append(" (");
                                            var unit = Garlavia.Melmedor.FS950.Converters.MeasurementUnitConverter.GetUnitType(ch.UserUnit);
                                            firstLine.Append(unit.GetShortName());
                                            firstLine.Append(")");
                                        }

                                        if (i != logs.Count - 1)
                                        {
                                            firstLine.Append(delimiter);
                                        }
                                    }

                                    // FileMode.Create overwrites an existing export of the same
                                    // name, unlike the .fl1 file, which is checked above.
                                    var outStream = new FileStream(outFilename, FileMode.Create, FileAccess.ReadWrite);
                                    // Encoding.UTF8 makes the writer start the new file with a
                                    // byte order mark, ahead of the header.
                                    var sw = new StreamWriter(outStream, Encoding.UTF8);
                                    firstLine.Append(Environment.NewLine);
                                    sw.Write(firstLine.ToString(), 0, firstLine.Length);
                                    // Appends the data rows after the header, passing the same
                                    // delimiter, line break and UI culture, plus that culture's
                                    // full date-time pattern.
                                    siteFile.ExportData(sw, delimiter, Environment.NewLine, null, DataUnitType.Measurement, CultureManager.UICulture, CultureManager.UICulture.DateTimeFormat.FullDateTimePattern, false, false);
                                    // The writer's buffer is flushed before the stream is closed;
                                    // closing the stream alone would drop whatever the writer
                                    // still holds.
                                    sw.Flush();
                                    outStream.Flush();
                                    outStream.Close();
                                    // The exported note is appended to the completed status
                                    // already set above.
                                    folder.FolderStatus = folder.FolderStatus + Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_Data_Exported;

                                    _logger.Log($"Export file saved: '{outFilename}'.", Category.Info, Priority.None);

                                }
                            }
                            catch (Exception newEx)
                            {
                                // Export failures start from the created-but-export-failed status.
                                // A permissions error appends the permissions text, while other
                                // errors replace the status outright. IsErrorStatus is not set
                                // here, and the .fl1 file already saved stays.
                                folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_SiteFileCreated_ExportError;
                                if (newEx is UnauthorizedAccessException)
                                {
                                    folder.FolderStatus = folder.FolderStatus + Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusPermissions;
                                }
                                else if (newEx is DirectoryNotFoundException)
                                {
                                    folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusDirNotFound;
                                }
                                else
                                {
                                    folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusFailed;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Errors while rebuilding or saving the site file are logged and
                            // mapped to a status. FileFormatException comes from the CRC checks in
                            // ProcessSourceFiles, and a missing file falls through to the failed
                            // status.
                            _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                            folder.IsErrorStatus = true;
                            if (ex is FileFormatException)
                            {
                                folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusCorruptSource;
                            }
                            else if (ex is UnauthorizedAccessException)
                            {
                                folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusPermissions;
                            }
                            else if (ex is DirectoryNotFoundException)
                            {
                                folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusDirNotFound;
                            }
                            else
                            {
                                folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusFailed;
                            }
                        }
                        // Every path through this try ends in continue, which still runs the
                        // finally block and reports this folder's share.
                        continue;
                    }
                    catch (Exception ex)
                    {
                        // Reached only by exceptions from the file check or the SiteFile
                        // constructor, since later errors are caught inside. Here the message is
                        // also shown in a dialog.
                        folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusCorruptSource;
                        _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                        continue;
                    }
                    finally
                    {
                        // Exactly one share is reported per selected folder, whether it succeeded,
                        // was skipped or failed. The sum therefore reaches the target that
                        // WorkerProgressChanged waits for.
                        var bw = sender as BackgroundWorker;
                        if (bw != null)
                        {
                            bw.ReportProgress(percentageValue);
                        }
                        Thread.Sleep(100);
                    }

                }
            }
        }

        /// <summary>
        /// Rebuilds a site file from one download folder. The descriptor and the expected CRC of
        /// each section come from FL1500INF.bin. Each section file is then loaded in the order of
        /// the FileSectionType values, and its CRC is compared. The first mismatch throws
        /// FileFormatException naming the section and leaves the site file partly filled.
        /// </summary>
        private static void ProcessSourceFiles(ISiteFile siteFile, string folderPath)
        {
            string infFile = Path.Combine(folderPath, "FL1500INF.bin");
            var inf = new InfFile();
            inf.LoadFromFile(infFile);
            siteFile.CopyFrom(inf.InstDesc);
            foreach (FileSectionType segment in Enum.GetValues(typeof(FileSectionType)))
            {
                switch (segment)
                {
                    // No file is opened for Info or DataLogHeader; the descriptor already came
                    // from FL1500INF.bin above.
                    case FileSectionType.Info:
                    case FileSectionType.DataLogHeader:
                        // Nothing to do here
                        break;
                    
                    case FileSectionType.ProgramSettings:
                        // FileMode.Open throws FileNotFoundException if the file has vanished
                        // since the existence check. Each using block closes its file even when
                        // the CRC comparison throws.
                        using (FileStream fs = new FileStream(Path.Combine(folderPath, "ProgSett.bin"), FileMode.Open))
                        {
                            siteFile.LoadProgramSettings(fs);
                            if (siteFile.ProgramSettings.BodyCrc != inf.PgmSettingsCrc)
                            {
                                throw new FileFormatException("Program Settings");
                            }
                        }
                        break;
                    
                    case FileSectionType.GeneralSettings:
                        using (FileStream fs = new FileStream(Path.Combine(folderPath, "GenSett.bin"), FileMode.Open))
                        {
                            siteFile.LoadGeneralSettings(fs);
                            if (siteFile.GeneralSettings.BodyCrc != inf.GenSettingsCrc)
                            {
                                throw new FileFormatException("General Settings");
                            }
                        }
                        break;
                    
                    case FileSectionType.MfgSettings:
                        using (FileStream fs = new FileStream(Path.Combine(folderPath, "MfrSett.bin"), FileMode.Open))
                        {
                            siteFile.LoadMfgSettings(fs);
                            if (siteFile.MfgSettings.BodyCrc != inf.MfgSettingsCrc)
                            {
                                throw new FileFormatException("Mfg Settings");
                            }
                        }
                        break;
                    
                    case FileSectionType.DataLog:
                        using (FileStream fs = new FileStream(Path.Combine(folderPath, "DataLog.bin"), FileMode.Open))
                        {
                            siteFile.LoadDataLog(fs);
                            // Only the data log CRC is compared after swapping its two bytes;
                            // every other section compares BodyCrc directly.
                            if (ReverseBytes(siteFile.DataLog.LogInfoFullCrc) != inf.DataLogCrc)
                            {
                                throw new FileFormatException("Data Log");
                            }
                        }
                        break;
                    
                    case FileSectionType.EventLog:
                        using (FileStream fs = new FileStream(Path.Combine(folderPath, "EventLog.bin"), FileMode.Open))
                        {
                            siteFile.LoadEventLog(fs);
                            if (siteFile.EventLog.BodyCrc != inf.EventLogCrc)
                            {
                                throw new FileFormatException("Event Log");
                            }
                        }
                        break;
                    
                    case FileSectionType.FileLog:
                        using (FileStream fs = new FileStream(Path.Combine(folderPath, "FileLog.bin"), FileMode.Open))
                        {
                            siteFile.LoadFileLog(fs);
                            if (siteFile.FileLog.BodyCrc != inf.FileLogCrc)
                            {
                                throw new FileFormatException("File Log");
                            }
                        }
                        break;
                    
                    case FileSectionType.AlarmLog:
                        using (FileStream fs = new FileStream(Path.Combine(folderPath, "AlarmLog.bin"), FileMode.Open))
                        {
                            siteFile.LoadAlarmLog(fs);
                            if (siteFile.AlarmLog.BodyCrc != inf.AlarmLogCrc)
                            {
                                throw new FileFormatException("Alarm Log");
                            }
                        }
                        break;
                    
                    case FileSectionType.SampleLog:
                        using (FileStream fs = new FileStream(Path.Combine(folderPath, "SampLog.bin"), FileMode.Open))
                        {
                            siteFile.LoadSampleLog(fs);
                            if (siteFile.SampleLog.BodyCrc != inf.SampleLogCrc)
                            {
                                throw new FileFormatException("Sample Log");
                            }
                        }
                        break;

                    // Any FileSectionType value not named above throws. A new enum member
                    // therefore has to be added here, in CheckAllInputFilesExist and in
                    // CheckAllInputFilesExistInSettings.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Swaps the two bytes of a 16-bit value, so 0x1234 becomes 0x3412.
        /// </summary>
        private static ushort ReverseBytes(ushort value)
        {
            return (ushort)((value & 0xFFU) << 8 | (value & 0xFF00U) >> 8);
        }

        /// <summary>
        /// Returns true only when FL1500INF.bin exists along with the file for every section that
        /// ProcessSourceFiles loads. A download with a missing file is thereby reported before any
        /// file is opened.
        /// </summary>
        private static bool CheckAllInputFilesExist(string folderPath)
        {
            var values = Enum.GetValues(typeof(FileSectionType));
            string filepath = Path.Combine(folderPath, "FL1500INF.bin");
            if (!System.IO.File.Exists(filepath))
            {
                return false;
            }
            foreach (FileSectionType segment in (FileSectionType[])values)
            {
                switch (segment)
                {
                    // These sections have no file of their own, so continue moves to the next
                    // section without the existence test.
                    case FileSectionType.Info:
                    case FileSectionType.DataLogHeader:
                        continue;
                    
                    case FileSectionType.ProgramSettings:
                        filepath = Path.Combine(folderPath, "ProgSett.bin");
                        break;
                    
                    case FileSectionType.GeneralSettings:
                        filepath = Path.Combine(folderPath, "GenSett.bin");
                        break;
                    
                    case FileSectionType.MfgSettings:
                        filepath = Path.Combine(folderPath, "MfrSett.bin");
                        break;
                    
                    case FileSectionType.DataLog:
                        filepath = Path.Combine(folderPath, "DataLog.bin");
                        break;
                    
                    case FileSectionType.EventLog:
                        filepath = Path.Combine(folderPath, "EventLog.bin");
                        break;
                    
                    case FileSectionType.FileLog:
                        filepath = Path.Combine(folderPath, "FileLog.bin");
                        break;
                    
                    case FileSectionType.AlarmLog:
                        filepath = Path.Combine(folderPath, "AlarmLog.bin");
                        break;
                    
                    case FileSectionType.SampleLog:
                        filepath = Path.Combine(folderPath, "SampLog.bin");
                        break;

                    // An unknown section throws instead of returning false, and the exception
                    // reaches the outer catch in WorkerDoWork.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                if (!System.IO.File.Exists(filepath))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the reported progress and reports completion when all folders are processed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // When the worker was started from the UI thread, as ProcessFolder does,
                // ProgressChanged runs there too. The running sum and the completion dialog
                // therefore happen on the UI thread.
                CurrentProgress = CurrentProgress + e.ProgressPercentage;
                // Nothing happens until the sum equals the target. The reports are whole numbers,
                // and the tolerance only absorbs floating-point error. With 7 folders the sum goes
                // 10, 22, 34 and on up to 94, and the dialog appears on the last report.
                if (Math.Abs(CurrentProgress - ProgressBarValue) > 0.0001)
                {
                    return;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_ProcessComplete,
                    Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_CreateSiteFiles, MessageBoxImage.Information);
                // After the dialog the pane is reset. RunWorkerCompleted resets the same state
                // again, which also covers runs whose sum never met the target.
                CurrentProgress = 0;
                ProgressbarVisibility = false;
                IsEnableControls = true;
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// e.Error is set when WorkerDoWork itself throws, and the user then sees the abort
        /// message. In every case the progress bar is hidden and the pane re-enabled.
        /// </summary>
        private void BackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_Abort, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            CurrentProgress = 0;
            ProgressbarVisibility = false;
            IsEnableControls = true;
        }

        #endregion

        #region MiscCode
        /// <summary>
        /// Generates the name of the output file.
        /// </summary>
        /// <param name="outputDir">The output dir.</param>
        /// <param name="siteName">The site name or serial number.</param>
        /// <param name="time">The download time.</param>
        /// <param name="extension">The file extension without a leading dot.</param>
        /// <param name="slotNo">The settings slot number; 0 for a data download.</param>
        /// <returns>The name of the output file.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Garlavia.Melmedor.Core.FL1500Viewmodel.FileAndPathNameUtility.StringToFileName(System.String,System.Char)", Justification = "StringToFileName only returns char 0.")]
        private static string GenerateOutputFileName(string outputDir, string siteName, DateTime time, string extension, int slotNo = 0)
        {
            // Data downloads use slot 0 and the time-stamped pattern. Settings slots 1 and up use
            // the Slot pattern, which ignores the time. For example, a site name of North and slot
            // 4 give FL1500_North_Slot4.fl1prg, provided the name helper leaves the name
            // unchanged.
            const string siteFileName = "FL1500_{0}_{1:yyyyMMdd_HHmmss}.{2}";
            const string siteFileNameWithSlot = "FL1500_{0}_Slot{1}.{2}";
            // The site or serial name passes through FileAndPathNameHelper.StringToFileName with
            // '%' before it goes into the file name.
            string siteFileNameFixed = FileAndPathNameHelper.StringToFileName(siteName, '%');
            string filename;
            if (slotNo == 0)
            {
                filename = string.Format(siteFileName, siteFileNameFixed, time, extension);
                return Path.Combine(outputDir, filename);
            }

            string filenameSlot = string.Format(siteFileNameWithSlot, siteFileNameFixed, slotNo, extension);
            return Path.Combine(outputDir, filenameSlot);
        }
        #endregion

        #region CheckAllFiles Command

        /// <summary>
        /// Gets the check all files command.
        /// </summary>
        /// <value>The check all files command.</value>
        public ICommand CheckAllFilesCommand
        {
            get
            {
                return _checkAllFilesCommand ?? (_checkAllFilesCommand = new DelegateCommand(DoCheckAllFiles, CheckAllFilesEnabled));
            }
        }

        private bool CheckAllFilesEnabled()
        {
            return !CommandRunning;
        }

        /// <summary>
        /// Checks all files.
        /// </summary>
        private void DoCheckAllFiles()
        {
            // Sets each row's flag directly; the view follows through each row's own
            // PropertyChanged event.
            foreach (var folder in SelectedFolderInformation)
            {
                folder.IsSelected = true;
            }
        }

        #endregion

        #region UncheckAllFiles Command

        /// <summary>
        /// Gets the uncheck all files command.
        /// </summary>
        /// <value>The uncheck all files command.</value>
        public ICommand UncheckAllFilesCommand
        {
            get
            {
                return _uncheckAllFilesCommand ?? (_uncheckAllFilesCommand = new DelegateCommand(DoUncheckAllFiles, UncheckAllFilesEnabled));
            }
        }

        private bool UncheckAllFilesEnabled()
        {
            return !CommandRunning;
        }

        /// <summary>
        /// Uncheck all files.
        /// </summary>
        private void DoUncheckAllFiles()
        {
            // Clears every row's flag, with the same per-row notification.
            foreach (var folder in SelectedFolderInformation)
            {
                folder.IsSelected = false;
            }
        }

        #endregion
        #region UI Properties For Import Settings
        /// <summary>
        /// Enabled state of the settings import pane. It is cleared when no drive is present or a
        /// scan finds no settings, and while an import command or the import worker runs.
        /// </summary>
        public bool IsEnableControlsImport
        {
            get
            {
                return _isEnableControlsImport;
            }
            set
            {
                _isEnableControlsImport = value;
                OnPropertyChanged("IsEnableControlsImport");
            }

        }

        public bool ProgressbarVisibilityImport
        {
            get
            {
                return _progressbarVisibilityImport;
            }
            set
            {
                _progressbarVisibilityImport = value;
                OnPropertyChanged("ProgressbarVisibilityImport");
            }
        }

        public double ProgressBarValueImport
        {
            get
            {
                return _progressBarValueImport;
            }
            set
            {
                _progressBarValueImport = value;
                OnPropertyChanged("ProgressBarValueImport");
            }
        }

        public string DestinationFolderImport
        {
            get
            {
                return _destinationFolderImport;
            }
            set
            {
                _destinationFolderImport = value;
                OnPropertyChanged("DestinationFolderImport");
            }
        }

        public double CurrentProgressImport
        {
            get
            {
                return _currentProgressImport;
            }
            set
            {
                _currentProgressImport = value;
                OnPropertyChanged("CurrentProgressImport");
            }
        }

        public IList<SelectedFolders> SelectedFolderImportInfo
        {
            get
            {
                // Returns a new read-only wrapper over whatever list the field holds now. After a
                // scan or delete swaps the field, the change notification makes bindings read this
                // again.
                return _selectedFolderImportInfo.AsReadOnly();
            }
        }

        public SelectedFolders SelectedFolderImportInfoRecord
        {
            get
            {
                return _selectedFolderImportInfoRecord;
            }
            set
            {
                _selectedFolderImportInfoRecord = value;
                // Like the data pane's record setter, this notifies with row property names on the
                // view model itself.
                OnPropertyChanged("IsSelected");
                OnPropertyChanged("FolderStatus");
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [command running].
        /// </summary>
        /// <value><c>true</c> if [command running]; otherwise, <c>false</c>.</value>
        public bool CommandRunningImport
        {
            get
            {
                return _commandRunningImport;
            }

            // Requeries the browse, process and delete commands of the import pane. The casts hold
            // because their getters always create DelegateCommand instances.
            private set
            {
                _commandRunningImport = value;

                OnPropertyChanged("CommandRunningImport");
                ((DelegateCommand)BrowseOutputFolderImportCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ProcessFolderImportCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)DeleteUsbFolderImportCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Builds the import rows by walking drive\FL1500 and drive\FL1500\Settings two folder
        /// levels deep. It keeps folders named Sett1 to Sett10 that hold MfrSett.bin, ProgSett.bin
        /// and GenSett.bin. Under the FL1500 root, FL1500\Settings\SettN is reached with Settings
        /// as the middle level. Each row carries the slot number and the site ID read from
        /// GenSett.bin, and the list ends sorted by slot.
        /// </summary>
        private void GetSettingsInfoFromDriveImport(string drive)
        {
            try
            {
                _selectedFolderImportInfo.Clear();
                if (string.IsNullOrEmpty(drive))
                {
                    return;
                }
                var dir = new DirectoryInfo(drive);
                foreach (var deviceDir in dir.GetDirectories())
                {
                    if (deviceDir.Parent == null)
                    {
                        break;
                    }

                    if (deviceDir.Name != "FL1500")
                    {
                        continue;
                    }

                    // Get downloads folder (old FL1500 is direct) and new one data folder
                    for (int i = 0; i < 2; i++)
                    {
                        string downloadsRootPath;
                        if (i == 0)
                        {
                            downloadsRootPath = deviceDir.FullName;
                        }
                        else
                        {
                            downloadsRootPath = Path.Combine(deviceDir.FullName, "Settings");
                        }

                        if (!Directory.Exists(downloadsRootPath))
                        {
                            continue;
                        }

                        var downloadsRootDir = new DirectoryInfo(downloadsRootPath);
                        foreach (var downloadSettingsYear in downloadsRootDir.GetDirectories())
                        {
                            if (downloadSettingsYear.Parent == null)
                            {
                                break;
                            }

                            foreach (var downloadSettings in downloadSettingsYear.GetDirectories())
                            {
                                if (downloadSettings.Parent == null)
                                {
                                    break;
                                }

                                // Any failure for one folder, including a settings file that fails
                                // to load, is swallowed, and that folder is simply left out of the
                                // list.
                                try
                                {
                                    if (definedFolderNames.Contains(downloadSettings.Name))
                                    {
                                        string slotNo = string.Empty;
                                        // The slot digits follow the four-letter prefix: Sett3 has
                                        // length 5 and gives 3, while Sett10 has length 6 and
                                        // gives 10.
                                        if (downloadSettings.Name.Length == 5)
                                        {
                                            slotNo = downloadSettings.Name.Substring(4,1);
                                        }
                                        else
                                        {
                                             slotNo = downloadSettings.Name.Substring(4,2);
                                        }
                                        string mfgFileLocation = Path.Combine(downloadsRootPath, downloadSettingsYear.Name, downloadSettings.Name, "MfrSett.bin");
                                        if (!File.Exists(mfgFileLocation))
                                        {
                                            continue;
                                        }


                                        string progFileLocation = Path.Combine(downloadsRootPath, downloadSettingsYear.Name, downloadSettings.Name, "ProgSett.bin");
                                        if (!File.Exists(progFileLocation))
                                        {
                                            continue;
                                        }

                                        string genFileLocation = Path.Combine(downloadsRootPath, downloadSettingsYear.Name, downloadSettings.Name, "GenSett.bin");
                                        if (!File.Exists(genFileLocation))
                                        {
                                            continue;
                                        }


                                        // Because MfrSett.bin is loaded here, a file that fails to
                                        // load drops the folder through the catch below.
                                        IMfgSettings mfgDetails = new MfgSettings();
                                        mfgDetails.LoadFromFile(mfgFileLocation);
                                        
                                        
                                        
                                        IGeneralSettings generalDetails = new GeneralSettings();
                                        generalDetails.LoadFromFile(genFileLocation);
                                        string StdID = generalDetails.SiteId;

                                        // DownloadTime is set to now and instSrNo to empty. The
                                        // site ID supplies SiteName, and an empty ID gives the row
                                        // the no-settings status.
                                        SelectedFolders sFolder = new SelectedFolders(string.Empty, downloadSettings.Name, downloadSettings.FullName, System.DateTime.Now, Convert.ToInt32(slotNo), StdID);
                                        _selectedFolderImportInfo.Add(sFolder);
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                }
                // Replaces the field with a sorted copy rather than sorting in place; the
                // notification in finally makes bindings fetch the new list. Rows with the same
                // slot found in different folders all remain.
                _selectedFolderImportInfo = _selectedFolderImportInfo.OrderBy(import => import.SavedIndex).ToList();
                // The pane is enabled only when at least one settings folder was found.
                IsEnableControlsImport = _selectedFolderImportInfo.Count > 0;
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                OnPropertyChanged("SelectedFolderImportInfo");
            }

        }
        #endregion

        #region CheckAllFiles Command

        /// <summary>
        /// Gets the check all files command.
        /// </summary>
        /// <value>The check all files command.</value>
        public ICommand CheckAllFilesImportCommand
        {
            get
            {
                return _checkAllFilesImportCommand ?? (_checkAllFilesImportCommand = new DelegateCommand(DoCheckAllFilesImport, CheckAllFilesImportEnabled));
            }
        }

        private bool CheckAllFilesImportEnabled()
        {
            return !CommandRunningImport;
        }

        /// <summary>
        /// Checks all files.
        /// </summary>
        private void DoCheckAllFilesImport()
        {
            // Sets every import row's flag, and each row raises its own change event.
            foreach (var settings in SelectedFolderImportInfo)
            {
                settings.IsSelected = true;
            }
        }

        #endregion

        #region UncheckAllFiles Command

        /// <summary>
        /// Gets the uncheck all files command.
        /// </summary>
        /// <value>The uncheck all files command.</value>
        public ICommand UncheckAllFilesImportCommand
        {
            get
            {
                return _uncheckAllFilesImportCommand ?? (_uncheckAllFilesImportCommand = new DelegateCommand(DoUncheckAllFilesImport, UncheckAllFilesImportEnabled));
            }
        }

        private bool UncheckAllFilesImportEnabled()
        {
            return !CommandRunningImport;

        }

        /// <summary>
        /// Uncheck all files.
        /// </summary>
        private void DoUncheckAllFilesImport()
        {
            foreach (var settings in SelectedFolderImportInfo)
            {
                settings.IsSelected = false;
            }
        }

        #endregion
        #region Process Command

        /// <summary>
        /// Gets the process folder command.
        /// </summary>
        /// <value>The process folder command.</value>
        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2100:StringsMustBeLocalizable", Justification = "Not user languaged.")]
        public ICommand ProcessFolderImportCommand
        {
            get
            {
                return _processFolderImportCommand ?? (_processFolderImportCommand = new DelegateCommand(ProcessFolderImport, ProcessFolderImportEnabled));
            }
        }

        private bool ProcessFolderImportEnabled()
        {
            return !CommandRunningImport;
        }

        /// <summary>
        /// Process the folder.
        /// </summary>
        private void ProcessFolderImport()
        {
            // Same flow as ProcessFolder: the destination must exist and at least one row must be
            // checked. CommandRunningImport is cleared once the worker starts, while
            // IsEnableControlsImport keeps the pane locked.
            CommandRunningImport = true;
            try
            {
                if (!Directory.Exists(DestinationFolderImport))
                {
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_InvalidDestinationMsg,
                                                   Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                    return;
                }

                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    // Requires at least one checked slot, since WorkerDoWorkSettingsImport divides
                    // by that count.
                    if (_selectedFolderImportInfo.Where(a => a.IsSelected).Count() > 0)
                    {
                        IsEnableControlsImport = false;
                        CurrentProgressImport = 0;
                        ProgressbarVisibilityImport = true;
                        var bw = new BackgroundWorker { WorkerReportsProgress = true };
                        bw.DoWork += WorkerDoWorkSettingsImport;
                        bw.ProgressChanged += WorkerProgressChangedImport;
                        bw.RunWorkerCompleted += BackgroundWorkerRunWorkerCompletedImport;
                        bw.RunWorkerAsync(CultureManager.UICulture.Clone());
                    }
                    else
                    {
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_SelectProcessFolder,
                                                         Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                    }
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                string userMessage;
                if (ex is AppException)
                {
                    userMessage = ex.Message;
                }
                else
                {
                    userMessage = Properties.Resources.FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_GeneralError;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, userMessage, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);

            }
            finally
            {
                CommandRunningImport = false;
            }
        }

        /// <summary>
        /// Saves each selected settings slot as an .fl1prg file in DestinationFolderImport.
        /// Program, general and manufacturing settings are loaded from the slot folder into a new
        /// SiteFile, together with an empty instrument descriptor that carries the slot's site ID.
        /// Unlike the data worker, it reads no INF file and compares no CRC.
        /// </summary>
        private void WorkerDoWorkSettingsImport(object sender, DoWorkEventArgs e)
        {
            if (e == null || !(e.Argument is CultureInfo))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = e.Argument as CultureInfo;
            }

            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = "ProcessDownloadsWorkerThread";
            }
            var worker = sender as BackgroundWorker;
            if (worker != null)
            {
                worker.ReportProgress(10);
            }
            Thread.Sleep(100);
            // Uses the same share and target arithmetic as WorkerDoWork: with 4 slots selected,
            // each share is 22 and the target is 98.
            int count = _selectedFolderImportInfo.Where(a => a.IsSelected).Count();
            int percentageValue = 90 / count;
            ProgressBarValueImport = 10 + ((90 / count) * count);

            foreach (var folder in SelectedFolderImportInfo)
            {
                folder.IsErrorStatus = false;  // required to reset error if update occurs
                // Unselected rows continue before the try, so they report no share and keep the
                // sum aligned with the target.
                if (!folder.IsSelected)
                {
                    continue;
                }

                try
                {
                    // Only ProgSett.bin and GenSett.bin are checked here; the scan already
                    // required MfrSett.bin before the row was listed.
                    if (!CheckAllInputFilesExistInSettings(folder.FolderPath))
                    {
                        folder.FolderStatus = folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusMissingFile;
                        folder.IsErrorStatus = true;
                        continue;
                    }
                    var siteFile = new SiteFile();
                    try
                    {
                        // SavedIndex is 1 to 10 for these rows, so the Slot pattern is used and
                        // the current time does not enter the name.
                        string filename = GenerateOutputFileName(DestinationFolderImport, folder.SiteName, System.DateTime.Now, "fl1prg", folder.SavedIndex);

                        // An existing file for this site and slot is never overwritten. The row
                        // shows already-exists without the error flag.
                        if (File.Exists(filename))
                        {
                            folder.FolderStatus = folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusAlreadyExists;
                            continue;
                        }

                        // Each file is closed by its using block before the next one is opened. A
                        // missing file here throws FileNotFoundException, which the catch below
                        // reports as failed.
                        using (FileStream fs = new FileStream(Path.Combine(folder.FolderPath, "ProgSett.bin"), FileMode.Open))
                        {
                            siteFile.LoadProgramSettings(fs);
                        }
                        using (FileStream fs = new FileStream(Path.Combine(folder.FolderPath, "GenSett.bin"), FileMode.Open))
                        {
                            siteFile.LoadGeneralSettings(fs);
                        }
                        using (FileStream fs = new FileStream(Path.Combine(folder.FolderPath, "MfrSett.bin"), FileMode.Open))
                        {
                            siteFile.LoadMfgSettings(fs);
                        }
                        // A new empty descriptor is copied in, since the slot folder has no INF
                        // file, and the site ID is then set from the row.
                        siteFile.CopyFrom(new InstrumentDescriptor());
                        siteFile.InstrumentDescriptor.SiteId = folder.SiteName;

                        // Set the InstDesc channel types as this does not exist in the source and is not a required value.
                        foreach (ILogChannel ch in siteFile.ProgramSettings.LogChannels)
                        {
                            // The pHmV, pHmVln1, pHmVln2 and pHmVln3 sources pass 1, 2, 3 and 4 as
                            // the first argument of SetSensorType, and only the seven listed
                            // sensor types are recorded. Any source not named here throws
                            // ArgumentOutOfRangeException, which the catch below reports as failed
                            // with the error flag set.
                            switch (ch.LogChannelSource)
                            {
                                case ChannelSourceType.None:
                                case ChannelSourceType.Utility:
                                case ChannelSourceType.Undefined:
                                    // Nothing to do
                                    break;

                                case ChannelSourceType.pHmV:
                                    if (ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P3n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P4n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P5n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb3n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb4n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb5n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.pHa)
                                    {
                                        siteFile.InstrumentDescriptor.SetSensorType(1, ch.LogChannelSensor);
                                    }
                                    break;

                                case ChannelSourceType.pHmVln1:
                                    if (ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P3n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P4n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P5n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb3n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb4n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb5n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.pHa)
                                    {
                                        siteFile.InstrumentDescriptor.SetSensorType(2, ch.LogChannelSensor);
                                    }
                                    break;

                                case ChannelSourceType.pHmVln2:
                                    if (ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P3n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P4n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P5n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb3n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb4n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb5n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.pHa)
                                    {
                                        siteFile.InstrumentDescriptor.SetSensorType(3, ch.LogChannelSensor);
                                    }
                                    break;

                                case ChannelSourceType.pHmVln3:
                                    if (ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P3n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P4n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.P5n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb3n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb4n || ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.Pb5n ||
                                        ch.LogChannelSensor == Modbus.Garlavia.FS950.Enumerations.SensorType.pHa)
                                    {
                                        siteFile.InstrumentDescriptor.SetSensorType(4, ch.LogChannelSensor);
                                    }
                                    break;

                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        }

                        // The file is written only after every channel has been mapped, so an
                        // unknown source leaves no file written.
                        siteFile.SaveFile(filename);
                        folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusComplete;
                    }
                    catch (Exception ex)
                    {
                        _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                        folder.IsErrorStatus = true;
                        // Starts from the export-error status, and every branch below then
                        // replaces it. The status shown is therefore corrupt source, permissions,
                        // directory not found or failed.
                        folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_SiteFileCreated_ExportError;
                        if (ex is FileFormatException)
                        {
                            folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusCorruptSource;
                        }
                        else if (ex is UnauthorizedAccessException)
                        {
                            folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusPermissions;
                        }
                        else if (ex is DirectoryNotFoundException)
                        {
                            folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusDirNotFound;
                        }
                        else
                        {
                            folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusFailed;
                        }
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    // Reached only by exceptions from the file check or the SiteFile constructor;
                    // unlike the data worker, no dialog is shown.
                    folder.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusCorruptSource;
                    _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                    continue;
                }
                finally
                {
                    // One share is reported per selected slot on every path, as in WorkerDoWork.
                    var bw = sender as BackgroundWorker;
                    if (bw != null)
                    {
                        bw.ReportProgress(percentageValue);
                    }
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Mirrors WorkerProgressChanged for the import pane: it sums the shares and, when the sum
        /// meets ProgressBarValueImport, shows the completion dialog and resets the pane.
        /// </summary>
        private void WorkerProgressChangedImport(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                CurrentProgressImport = CurrentProgressImport + e.ProgressPercentage;
                if (Math.Abs(CurrentProgressImport - ProgressBarValueImport) > 0.0001)
                {
                    return;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_ProcessComplete,
                    Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_CreateSiteFiles, MessageBoxImage.Information);
                CurrentProgressImport = 0;
                ProgressbarVisibilityImport = false;
                IsEnableControlsImport = true;
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Shows the abort message only when the import worker threw, then always hides the bar and
        /// re-enables the import pane.
        /// </summary>
        private void BackgroundWorkerRunWorkerCompletedImport(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_Abort, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            CurrentProgressImport = 0;
            ProgressbarVisibilityImport = false;
            IsEnableControlsImport = true;
        }


        /// <summary>
        /// Returns false when ProgSett.bin or GenSett.bin is missing. Every other listed section is
        /// skipped, and a section value not listed makes it throw.
        /// </summary>
        private static bool CheckAllInputFilesExistInSettings(string folderPath)
        {
            var values = Enum.GetValues(typeof(FileSectionType));
            string filepath = string.Empty;
            foreach (FileSectionType segment in (FileSectionType[])values)
            {
                switch (segment)
                {
                    case FileSectionType.Info:
                    case FileSectionType.MfgSettings:
                    case FileSectionType.DataLog:
                    case FileSectionType.EventLog:
                    case FileSectionType.FileLog:
                    case FileSectionType.AlarmLog:
                    case FileSectionType.SampleLog:
                    case FileSectionType.DataLogHeader:
                        continue;
                    case FileSectionType.ProgramSettings:
                        filepath = Path.Combine(folderPath, "ProgSett.bin");
                        break;
                    case FileSectionType.GeneralSettings:
                        filepath = Path.Combine(folderPath, "GenSett.bin");
                        break;
                  
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                if (!File.Exists(filepath))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the browse for input folder command.
        /// </summary>
        /// <value>The browse for input folder command.</value>
        public ICommand BrowseOutputFolderImportCommand
        {
            get
            {
                return _browseOutputFolderImportCommand ?? (_browseOutputFolderImportCommand = new DelegateCommand(BrowseOutputFolderImport, BrowseOutputFolderImportEnabled));
            }
        }

        private bool BrowseOutputFolderImportEnabled()
        {
            return !CommandRunningImport;
        }

        /// <summary>
        /// Browse for export input folder.
        /// </summary>
        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP1101:PrefixLocalCallsWithThis", Justification = "Reviewed. Suppression is OK here.")]
        private void BrowseOutputFolderImport()
        {
            // Same as BrowseOutputFolder, but for the import pane. The chosen folder becomes
            // DestinationFolderImport and is saved under the settings-destination key that
            // ValidateApplicationSettings reads.
            CommandRunningImport = true;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    IsEnableControlsImport = false;
                    CurrentProgressImport = 0;
                    ProgressbarVisibilityImport = false;
                    string path = string.Empty;
                    if (!_commonDialog.ShowBrowseForFolderDialog(ref path, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_Browse))
                    {
                        return;
                    }

                    DestinationFolderImport = path;
                    _applicationSettings["FS950USBImportSettingsDestinationFileFolder"] = DestinationFolderImport;
                    _applicationSettings.SaveSettings();
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                    IsEnableControlsImport = true;
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                string userMessage;
                if (ex is AppException)
                {
                    userMessage = ex.Message;
                }
                else
                {
                    userMessage = Properties.Resources.FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_GeneralError;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, userMessage, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                CommandRunningImport = false;
            }
        }
        #endregion

        #region DeleteUsbFolder Command

        /// <summary>
        /// Gets the delete USB folder command.
        /// </summary>
        /// <value>The delete USB folder command.</value>
        public ICommand DeleteUsbFolderImportCommand
        {
            get
            {
                return _deleteUsbFolderImportCommand ?? (_deleteUsbFolderImportCommand = new DelegateCommand(DeleteUsbFolderImport, DeleteUsbFolderImportEnabled));
            }
        }

        private bool DeleteUsbFolderImportEnabled()
        {
            return !CommandRunningImport;
        }

        /// <summary>
        /// Deletes the selected data folders.
        /// </summary>
        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP1101:PrefixLocalCallsWithThis", Justification = "Reviewed. Suppression is OK here.")]
        private void DeleteUsbFolderImport()
        {
            // Deletes the checked settings slot folders from the drive after confirmation. For
            // each one, it puts an empty placeholder row with the same slot into the export list,
            // so both panes agree without a rescan.
            CommandRunningImport = true;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    IsEnableControlsImport = false;
                    CurrentProgressImport = 0;
                    ProgressbarVisibilityImport = false;
                    if (_selectedFolderImportInfo.Where(a => a.IsSelected).Count() > 0)
                    {
                        if (_commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_DeleteMsg,
                            Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_DeleteConfirm, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                        {
                            return;
                        }
                        if (!string.IsNullOrEmpty(_usbDriveName))
                        {
                            // Walks backwards so RemoveAt leaves the rows still to be visited in
                            // place.
                            for (int i = _selectedFolderImportInfo.Count - 1; i >= 0; i--)
                            {
                                var folder = _selectedFolderImportInfo[i];
                                if (folder.IsSelected)
                                {
                                    var d = new DirectoryInfo(folder.FolderPath);
                                    d.Delete(true);
                                    _selectedFolderImportInfo.RemoveAt(i);
                                    // Expects at most one export row per slot; a second one makes
                                    // SingleOrDefault throw, which the outer catch shows as a
                                    // delete error. When no row matches, Remove(null) just returns
                                    // false.
                                    var removeFromExport = _selectedFolderInfoExport.Where(x => x.SavedIndex == folder.SavedIndex).SingleOrDefault();
                                    _selectedFolderInfoExport.Remove(removeFromExport);
                                    // The placeholder has empty names, so it gets the no-settings
                                    // status, and ClearUsbFolder treats it as an empty slot.
                                    SelectedFolders addToExport = new SelectedFolders(string.Empty, string.Empty, string.Empty, System.DateTime.Now, folder.SavedIndex);
                                    _selectedFolderInfoExport.Add(addToExport);
                                }  
                            }
                            // Both fields are replaced by copies sorted by slot, so the
                            // placeholders added at the end move back to their slot positions.
                            _selectedFolderInfoExport = _selectedFolderInfoExport.OrderBy(x => x.SavedIndex).ToList();
                            _selectedFolderImportInfo = _selectedFolderImportInfo.OrderBy(x => x.SavedIndex).ToList();
                        }
                    }
                    else
                    {
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_SelectDeleteFolder,
                            Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                    }
                }
                finally
                {
                    // Both lists changed, so both properties are raised. This happens in finally,
                    // so an exception partway through still refreshes the views.
                    OnPropertyChanged("SelectedFolderImportInfo");
                    OnPropertyChanged("SelectedFolderInfoExport");

                    IsEnableControlsImport = true;
                    Mouse.OverrideCursor = null;
                }
                return;
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                string userMessage;
                if (ex is AppException)
                {
                    userMessage = ex.Message;
                }
                else
                {
                    userMessage = Properties.Resources.FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_DeleteError;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, userMessage, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                CommandRunningImport = false;
            }

        }
        #endregion

        #region UI Properties For Exporting Settings
        /// <summary>
        /// Gets or sets a value indicating whether [command running].
        /// </summary>
        /// <value><c>true</c> if [command running]; otherwise, <c>false</c>.</value>
        public bool CommandRunningExport
        {
            get
            {
                return _commandRunningExport;
            }

            // Requeries BrowseSelectSiteFileCommand and ExportToUSBCommand. The casts hold because
            // their getters always create DelegateCommand instances.
            private set
            {
                _commandRunningExport = value;

                OnPropertyChanged("CommandRunningExport");
                ((DelegateCommand)BrowseSelectSiteFileCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ExportToUSBCommand).RaiseCanExecuteChanged();
            }
        }

        public bool IsEnableControlsExport
        {
            get
            {
                return _isEnableControlsExport;
            }
            set
            {
                _isEnableControlsExport = value;
                OnPropertyChanged("IsEnableControlsExport");
            }
        }
        /// <summary>
        /// Path of the file chosen in BrowseSelectSiteFile. Empty or null means nothing has been
        /// chosen yet, and ExportToUSB then refuses to run.
        /// </summary>
        public string SiteFile
        {
            get
            {
                return _siteFile;
            }
            set
            {
                _siteFile = value;
                OnPropertyChanged("SiteFile");
            }
        }
        /// <summary>
        /// Read-only wrapper over the current export list. ClearUsbFolder and ExportToUSB replace
        /// rows and raise this property afterwards.
        /// </summary>
        public IList<SelectedFolders> SelectedFolderInfoExport
        {
            get
            {
                return _selectedFolderInfoExport.AsReadOnly();
            }
        }

        public SelectedFolders SelectedFolderInfoRecordExport
        {
            get
            {
                return _selectedFolderInfoRecordExport;
            }
            set
            {
                // Holds the row ExportToUSB writes into; that row must also have IsSelected set
                // for the export to run.
                _selectedFolderInfoRecordExport = value;
                OnPropertyChanged("IsSelected");
                OnPropertyChanged("FolderStatus");
            }
        }
        #endregion

        /// <summary>
        /// Builds the export slot list from the same folders as the import scan, without loading
        /// MfrSett.bin. It then adds a placeholder row with empty names for every slot from 1 to 10
        /// that was not found, and sorts the result by slot. A drive holding only Sett2 and Sett5
        /// therefore yields ten rows in slot order, with placeholders at 1, 3, 4 and 6 to 10.
        /// </summary>
        private void GetSettingsInfoFromDriveExport(string drive)
        {
           
            try
            {
                _selectedFolderInfoExport.Clear();
                // usedIndex records the slots found, so the padding below adds rows only for the
                // others.
                List<int> usedIndex = new List<int>();

                if (string.IsNullOrEmpty(drive))
                {
                    return;
                }
                var dir = new DirectoryInfo(drive);
                foreach (var deviceDir in dir.GetDirectories())
                {
                    if (deviceDir.Parent == null)
                    {
                        break;
                    }

                    if (deviceDir.Name != "FL1500")
                    {
                        continue;
                    }
                    
                    // Get downloads folder (old FL1500 is direct) and new one data folder
                    for (int i = 0; i < 2; i++)
                    {
                        string downloadsRootPath;
                        if (i == 0)
                        {
                            downloadsRootPath = deviceDir.FullName;
                        }
                        else
                        {
                            downloadsRootPath = Path.Combine(deviceDir.FullName, "Settings");
                        }

                        if (!Directory.Exists(downloadsRootPath))
                        {
                            continue;
                        }

                        var downloadsRootDir = new DirectoryInfo(downloadsRootPath);
                        foreach (var downloadSettingsYear in downloadsRootDir.GetDirectories())
                        {
                            if (downloadSettingsYear.Parent == null)
                            {
                                break;
                            }

                            foreach (var downloadSettings in downloadSettingsYear.GetDirectories())
                            {
                                if (downloadSettings.Parent == null)
                                {
                                    break;
                                }

                                // A folder whose GenSett.bin fails to load is skipped silently.
                                // Its slot is not recorded, so the padding gives that slot a
                                // placeholder.
                                try
                                {
                                    if (definedFolderNames.Contains(downloadSettings.Name))
                                    {
                                        string slotNo = string.Empty;
                                        if (downloadSettings.Name.Length == 5)
                                        {
                                            slotNo = downloadSettings.Name.Substring(4, 1);
                                        }
                                        else
                                        {
                                            slotNo = downloadSettings.Name.Substring(4, 2);
                                        }

                                        // The three files are required in a different order from
                                        // the import scan, with the same result: a folder missing
                                        // any one of them is skipped.
                                        string progFileLocation = Path.Combine(downloadsRootPath, downloadSettingsYear.Name, downloadSettings.Name, "ProgSett.bin");
                                        if (!File.Exists(progFileLocation))
                                        {
                                            continue;
                                        }

                                        string genFileLocation = Path.Combine(downloadsRootPath, downloadSettingsYear.Name, downloadSettings.Name, "GenSett.bin");
                                        if (!File.Exists(genFileLocation))
                                        {
                                            continue;
                                        }

                                        string mfgFileLocation = Path.Combine(downloadsRootPath, downloadSettingsYear.Name, downloadSettings.Name, "MfrSett.bin");
                                        if (!File.Exists(mfgFileLocation))
                                        {
                                            continue;
                                        }

                                        IGeneralSettings generalDetails = new GeneralSettings();
                                        generalDetails.LoadFromFile(genFileLocation);
                                        string StdID = generalDetails.SiteId;

                                        SelectedFolders sFolder = new SelectedFolders(string.Empty, downloadSettings.Name, downloadSettings.FullName, System.DateTime.Now, Convert.ToInt32(slotNo), StdID);
                                        _selectedFolderInfoExport.Add(sFolder);

                                        // The slot is recorded only after its row is added, so
                                        // every slot in usedIndex has a row.
                                        usedIndex.Add(Convert.ToInt16(slotNo));
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                }

                // Every slot from 1 to 10 ends up with a row, so the list holds at least ten.
                // Placeholders get the no-settings status because both of their names are empty.
                for (int i = 1; i <= 10; i++)
                {
                    if (!usedIndex.Contains(i))
                    {
                        SelectedFolders temp2 = new SelectedFolders(string.Empty, string.Empty, string.Empty, System.DateTime.Now, i);
                        _selectedFolderInfoExport.Add(temp2);
                    }
                }
                _selectedFolderInfoExport = _selectedFolderInfoExport.OrderBy(x => x.SavedIndex).ToList();
                // Always true at this point, since the padding guarantees at least ten rows. Only
                // an empty drive name or an exception leaves the flag as it was.
                IsEnableControlsExport = _selectedFolderInfoExport.Count > 0;
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                OnPropertyChanged("SelectedFolderInfoExport");
            }

        }

        #region ClearUsbFolder Command

        /// <summary>
        /// Gets the clear usb folder command.
        /// </summary>
        /// <value>The clear usb folder command.</value>
        public ICommand ClearUsbFolderCommand
        {
            get
            {
                return _clearUsbFolderCommand ?? (_clearUsbFolderCommand = new DelegateCommand(ClearUsbFolder, ClearUsbFolderEnabled));
            }
        }

        private bool ClearUsbFolderEnabled()
        {
            return !CommandRunningExport;
        }

        /// <summary>
        /// Deletes the selected data folders.
        /// </summary>
        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP1101:PrefixLocalCallsWithThis", Justification = "Reviewed. Suppression is OK here.")]
        private void ClearUsbFolder()
        {
            // Clears the one checked export slot after confirmation. Its folder is deleted from
            // the drive, its row is replaced by a placeholder with the same slot, and its row is
            // removed from the import list.
            CommandRunningExport = true;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    IsEnableControlsExport = false;
                    // SingleOrDefault throws InvalidOperationException when more than one row is
                    // checked; the outer catch then logs it and shows the delete error.
                    var data = _selectedFolderInfoExport.Where(a => a.IsSelected).SingleOrDefault();
                    if (_selectedFolderInfoExport.Where(a => a.IsSelected).Count() > 0)
                    {
                        // A checked row without a site name, such as a placeholder, counts as an
                        // empty slot. The user is told so and nothing is deleted.
                        if (string.IsNullOrEmpty(data.SiteName))
                        {
                            _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_NoDataFolderInThisIndex,
                                Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_DeleteConfirm, MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                        if (_commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_DeleteMsg,
                            Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_DeleteConfirm, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                        {
                            return;
                        }

                        // Any failure from here on, including a failed delete, is swallowed
                        // without a message. The finally block still refreshes both lists.
                        try
                        {
                            if (!string.IsNullOrEmpty(data.SiteName))
                            {
                                var d = new DirectoryInfo(data.FolderPath);
                                d.Delete(true);
                                // Removes by position SavedIndex − 1, so slot 3 is removed at
                                // position 2. This matches the right row only while the list holds
                                // exactly one row per slot, in slot order.
                                _selectedFolderInfoExport.RemoveAt(Convert.ToInt32(data.SavedIndex - 1));
                                // Drops the import row of the same slot, if any; Remove(null) does
                                // nothing when there is none.
                                var removeSettings = _selectedFolderImportInfo.Where(x => x.SavedIndex == data.SavedIndex).SingleOrDefault();
                                _selectedFolderImportInfo.Remove(removeSettings);
                                SelectedFolders temp1 = new SelectedFolders(string.Empty, string.Empty, string.Empty, System.DateTime.Now, data.SavedIndex);
                                _selectedFolderInfoExport.Add(temp1);
                                // The new placeholder is added at the end and moves back to its
                                // slot position with this sort.
                                _selectedFolderInfoExport = _selectedFolderInfoExport.OrderBy(x => x.SavedIndex).ToList();
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_SelectSlotToClear,
                            Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                    }
                }
                finally
                {
                    OnPropertyChanged("SelectedFolderInfoExport");
                    OnPropertyChanged("SelectedFolderImportInfo");
                    IsEnableControlsExport = true;
                    Mouse.OverrideCursor = null;
                }
                return;
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                string userMessage;
                if (ex is AppException)
                {
                    userMessage = ex.Message;
                }
                else
                {
                    userMessage = Properties.Resources.FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_DeleteError;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, userMessage, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                CommandRunningExport = false;
            }

        }
        #endregion

        #region Process Command

        /// <summary>
        /// Gets the process folder command.
        /// </summary>
        /// <value>The process folder command.</value>
        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2100:StringsMustBeLocalizable", Justification = "Not user languaged.")]
        public ICommand ExportToUSBCommand
        {
            get
            {
                return _exportToUSBCommand ?? (_exportToUSBCommand = new DelegateCommand(ExportToUSB, ExportToUSBEnabled));
            }
        }

        private bool ExportToUSBEnabled()
        {
            return !CommandRunningExport;
        }

        /// <summary>
        /// Process the folder.
        /// </summary>
        private void ExportToUSB()
        {
            // Writes the general, program and manufacturing settings of a chosen .fl1prg or .fl1
            // file into the FL1500\Settings\SettN folder for the selected slot. A replacement is
            // confirmed first, and afterwards the slot's row is updated in place.
            string destinationDirectoryPath = string.Empty;
            string dataLogFileExtention = ".fl1prg";
            string siteFileExtention = ".fl1";

            CommandRunningExport = true;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    // If no file has been chosen yet, the user is asked to pick one first.
                    if (string.IsNullOrEmpty(SiteFile))
                    {
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_SelectSiteFileToExportTheSettings,
                                                        Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                        return;
                    }
                    
                    // The current row must exist and be checked; a current row whose check box is
                    // clear is refused.
                    if (_selectedFolderInfoRecordExport == null || (_selectedFolderInfoRecordExport != null && !_selectedFolderInfoRecordExport.IsSelected))
                    {
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_SelectSlotToExportTheSettings,
                                                         Properties.Resources.FSDataDesktop_App_AppName, MessageBoxButton.YesNo, MessageBoxImage.Error);
                        return;
                    }

                    // A slot that already shows a site name needs confirmation before its files
                    // are overwritten; an empty slot is written straight away.
                    if (!string.IsNullOrEmpty(_selectedFolderInfoRecordExport.SiteName))
                    {
                        if (_commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_ThisIndexAlreadyContainsSettingsReplace,
                                                         Properties.Resources.FSDataDesktop_App_AppName, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                        {
                            return;
                        }
                    }

                    IsEnableControlsExport = false;

                    if (!string.IsNullOrEmpty(_usbDriveName))
                    {
                        // Appends FL1500\Settings\Sett3 for slot 3, and so on. The drive name is
                        // used as it stands, with no separator added.
                        destinationDirectoryPath = _usbDriveName + "FL1500\\Settings\\Sett" + _selectedFolderInfoRecordExport.SavedIndex;
                        if (!Directory.Exists(destinationDirectoryPath))
                        {
                            // A failure to create the folder is only logged; the writes below are
                            // still attempted.
                            try
                            {
                                Directory.CreateDirectory(destinationDirectoryPath);
                            }
                            catch (Exception ex)
                            {
                                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                            }
                        }
                    }
                    else
                    {
                        _commonDialog.ShowMessageBox(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_SelectSlotToExportTheSettings,
                                                         Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                        return;
                    }

                    // Path.GetExtension returns an empty string for a file without an extension,
                    // which matches neither extension below.
                    string Ext = System.IO.Path.GetExtension(SiteFile);

                    if (Ext == null)
                    {
                        throw new ArgumentException($"File type unknown for '{SiteFile}'.");
                    }

                    // Extensions are compared ignoring case, so .FL1 counts. Any other file,
                    // including the .sdf type the open dialog offers, writes nothing, and the
                    // method ends normally.
                    if (Ext.Equals(dataLogFileExtention, StringComparison.OrdinalIgnoreCase) || Ext.Equals(siteFileExtention, StringComparison.OrdinalIgnoreCase))
                    {
                        var siteFile = new SiteFile();
                        siteFile.LoadFile(SiteFile);

                        // The three files get the names the scans look for, so the slot folder
                        // then has all three files the scans require.
                        siteFile.GeneralSettings.SaveToFile(destinationDirectoryPath + "\\GenSett.bin");
                        siteFile.ProgramSettings.SaveToFile(destinationDirectoryPath + "\\ProgSett.bin");
                        siteFile.MfgSettings.SaveToFile(destinationDirectoryPath + "\\MfrSett.bin");
                        // Replaces the row with one holding the written folder and site ID, so the
                        // slot shows as filled without a rescan.
                        int slotIndex = _selectedFolderInfoRecordExport.SavedIndex;
                        var updatedRecord = new SelectedFolders(string.Empty, "Sett" + slotIndex, destinationDirectoryPath, System.DateTime.Now, slotIndex, siteFile.GeneralSettings.SiteId);
                        updatedRecord.IsSelected = _selectedFolderInfoRecordExport.IsSelected;
                        updatedRecord.FolderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_StatusComplete;
                        // IndexOf finds the record by reference; if it is no longer in the list,
                        // only the field is updated.
                        int recordPosition = _selectedFolderInfoExport.IndexOf(_selectedFolderInfoRecordExport);
                        if (recordPosition >= 0)
                        {
                            _selectedFolderInfoExport[recordPosition] = updatedRecord;
                        }
                        _selectedFolderInfoRecordExport = updatedRecord;
                    }
                }
                finally
                {
                    // Runs on every return from the inner try, so the export list is re-read and
                    // the pane re-enabled even after a refusal. The import list is not refreshed
                    // here.
                    OnPropertyChanged("SelectedFolderInfoExport");
                    IsEnableControlsExport = true;
                    Mouse.OverrideCursor = null;
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                string userMessage;
                if (ex is AppException)
                {
                    userMessage = ex.Message;
                }
                else
                {
                    userMessage = Properties.Resources.FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_DeleteError;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, userMessage, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);

            }
            finally
            {
                CommandRunningExport = false;
            }
        }



        #endregion

        #region BrowseSelectSiteFile Command

        /// <summary>
        /// Gets the browse for input folder command.
        /// </summary>
        /// <value>The browse for input folder command.</value>
        public ICommand BrowseSelectSiteFileCommand
        {
            get
            {
                return _browseSelectSiteFileCommand ?? (_browseSelectSiteFileCommand = new DelegateCommand(BrowseSelectSiteFile, BrowseSelectSiteFileEnabled));
            }
        }

        private bool BrowseSelectSiteFileEnabled()
        {
            return !CommandRunningExport;
        }

        /// <summary>
        /// Browse for export input folder.
        /// </summary>
        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP1101:PrefixLocalCallsWithThis", Justification = "Reviewed. Suppression is OK here.")]
        private void BrowseSelectSiteFile()
        {
            // Stores only the chosen path; the file itself is read when ExportToUSB runs.
            CommandRunningExport = true;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    IsEnableControls = false;
                    CurrentProgress = 0;
                    ProgressbarVisibility = false;
                    string path = string.Empty;
                    // The filter string holds pipe-separated pairs of description and pattern, the
                    // last pair combining the three file types with a catch-all pattern. A
                    // cancelled dialog returns without changing SiteFile.
                    if (!_commonDialog.ShowOpenFileDialog(Application.Current.MainWindow, Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_LoadProgram,
                        "*.fl1prg|*.fl1prg|*.fl1|*.fl1|*.sdf|*.sdf|FL1500|*.fl1prg;*.fl1;*.sdf;*", 5, ref path))
                    {
                        return;
                    }

                    SiteFile = path;
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                    IsEnableControls = true;
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                string userMessage;
                if (ex is AppException)
                {
                    userMessage = ex.Message;
                }
                else
                {
                    userMessage = Properties.Resources.FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_GeneralError;
                }
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, userMessage, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                CommandRunningExport = false;
            }
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// One row in any of the three lists: a download, a settings folder or an empty export
        /// slot. Its setters raise PropertyChanged, so check boxes and status text in the view
        /// follow changes made by commands and workers.
        /// </summary>
        public class SelectedFolders : INotifyPropertyChanged
        {
            private bool _isSelected;
            private string _folderStatus;
            private bool _isErrorStatus;
            private string _siteName;
            private int _savedIndex;

            /// <summary>
            /// Rows with a non-empty site name or instSrNo start as pending. Rows with neither,
            /// such as export placeholders, start with the no-settings status.
            /// </summary>
            public SelectedFolders(string instSrNo, string foldersName, string folderPath, DateTime downloadDate, int savedIndex = 0, string siteName = "")
            {
                InstrumentSerialNumber = instSrNo;
                FoldersName = foldersName;
                FolderPath = folderPath;
                DownloadTime = downloadDate;
                _isSelected = false;
                if (!string.IsNullOrEmpty(siteName) || !string.IsNullOrEmpty(instSrNo))
                {
                    _folderStatus = Properties.Resources.FSDataDesktop_ViewModels_ExportToFsdataViewModel_ExportStatusPending;
                }
                else
                {
                    _folderStatus = Properties.Resources.FS950_ViewModels_FS950ImportFromUsbViewModel_NoSettingsFound;
                }
                _isErrorStatus = false;
                SavedIndex = savedIndex;
                SiteName = siteName;
            }

            public event PropertyChangedEventHandler PropertyChanged;
            [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Required for UI data binding.")]
            protected virtual void OnPropertyChanged(string propertyName)
            {
                // Copies the handler to a local first, so a subscriber removed between the null
                // check and the call cannot cause a NullReferenceException.
                var handler = PropertyChanged;
                if (handler == null)
                {
                    return;
                }
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }

            public string InstrumentSerialNumber { get; private set; }

            public string FoldersName { get; private set; }

            public string FolderPath { get; private set; }

            public DateTime DownloadTime { get; private set; }

            public bool IsSelected
            {
                get
                {
                    return _isSelected;
                }
                set
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }

            public string FolderStatus
            {
                get
                {
                    return _folderStatus;
                }
                set
                {
                    _folderStatus = value;
                    OnPropertyChanged("FolderStatus");
                }
            }

            /// <summary>
            /// Set true by the workers on a processing failure, and reset to false at the start of
            /// each run for every row in the list.
            /// </summary>
            public bool IsErrorStatus
            {
                get
                {
                    return _isErrorStatus;
                }
                set
                {
                    _isErrorStatus = value;
                    OnPropertyChanged("IsErrorStatus");
                }
            }
            public string SiteName
            {
                get
                {
                    return _siteName;
                }
                set
                {
                    _siteName = value;
                    OnPropertyChanged("SiteName");
                }
            }

            /// <summary>
            /// Slot number, 1 to 10 for settings rows and placeholders and 0 for download rows. The
            /// settings code sorts rows, matches them and names files by it.
            /// </summary>
            public int SavedIndex
            {
                get
                {
                    return _savedIndex;
                }
                set
                {
                    _savedIndex = value;
                    OnPropertyChanged("SavedIndex");
                }
            }
        }

        /// <summary>
        /// The stored FS950ExportType number is compared with these values: TSV is 0 and CSV is 1.
        /// </summary>
        private enum ExportType
        {
            TSV,
            CSV
        }
        #endregion
    }
}
