/*
 * Shows an open-file dialog that starts in a remembered data folder, connects the repository to an
 * in-memory store if needed, resolves a loader by the chosen file's lowercase extension and loads
 * the file under a wait cursor. The folder is read from and written back to application settings
 * under "DataFileFolder". A missing folder is replaced by a default one that is created and saved.
 * Failures are logged with extension and path, then shown to the user: an AppException's own
 * message, or a generic failure text with the path for any other exception.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;
using Garlavia.Melmedor.Infrastructure.Services.Repository;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.Infrastructure.Commands {
    public class FileOpenCommand : CommandBase {
        private readonly ILoggerFacade _logger;
        private readonly IRepositoryManager _repositoryManager;
        private readonly ICommonDialogService _commonDlg;
        /// <summary>
        /// Fixed en-US culture, so lowercasing the extension and formatting the error text do not
        /// depend on the user's culture.
        /// </summary>
        private readonly CultureInfo _enUSCulture;
        private readonly IApplicationSettings _applicationSettings;

        #region Public interface

        /// <summary>
        /// All services are resolved once here, so the service locator must be configured before
        /// this command is created.
        /// </summary>
        public FileOpenCommand() {
            _enUSCulture = CultureInfo.GetCultureInfo("en-US");
            _repositoryManager = ServiceLocator.Current.GetInstance<IRepositoryManager>();
            _commonDlg = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _applicationSettings = ServiceLocator.Current.GetInstance<IApplicationSettings>();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Folder where data files can be found.
        /// </summary>
        private string DataFilesFolder {
            get {
                var dataFilesFolder = _applicationSettings["DataFileFolder"];

                // A saved folder that does not exist, including a missing setting, is replaced by
                // the default folder, which is created and saved so the next read finds it.
                if (!Directory.Exists(dataFilesFolder)) {
                    dataFilesFolder = DefaultSettings.GetDefaultDataFolder();

                    Directory.CreateDirectory(dataFilesFolder);

                    _applicationSettings["DataFileFolder"] = dataFilesFolder;
                    _applicationSettings.SaveSettings();
                } 

                return dataFilesFolder;
            }

            set {
                // The setting only ever changes to an existing directory, and it is saved only
                // when the value differs by ordinal, case-sensitive comparison.
                if (!Directory.Exists(value)) {
                    return;
                }

                var newDataFilesFolder = _applicationSettings["DataFileFolder"];

                // only set when it's changed
                if (string.Equals(value, newDataFilesFolder)) {
                    return;
                }

                _applicationSettings["DataFileFolder"] = value;
                _applicationSettings.SaveSettings();
            }
        }

        public override bool CanExecute(object parameter) {
            return true;
        }

        public override void Execute(object parameter) {
            string folder = DataFilesFolder;
            // Makes sure the start folder ends with a separator, e.g. "C:\Data" becomes
            // "C:\Data\". The dialog takes folder by ref, and afterwards it holds the selected
            // file's full path.
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture))) {
                folder += Path.DirectorySeparatorChar;
            }

            var driversService = ServiceLocator.Current.GetInstance<IAvailableDrivers>();

            // now file open stuff
            string filter = Resources.Infrastructure_Commands_FileOpenCommand_AllFilesFilter + @"|*.*";
            var filterTmp = driversService.GetSiteFileFiltersAllDrivers();

            // Driver filters are appended only when there are some, giving "All files|*.*|<driver
            // filters>"; otherwise only the all-files entry is offered.
            if (filterTmp != string.Empty) {
                filter += @"|";
                filter += filterTmp;
            }

            string ext = string.Empty;
            try {
                // Show dlg and open the file located.
                var open = _commonDlg.ShowOpenFileDialog(
                    Application.Current.MainWindow,
                    Resources.Infrastructure_Commands_FileOpenCommand_OpenDataFile,
                    filter,
                    1,
                    ref folder);

                // Cancelling the dialog returns without touching the repository or the saved
                // folder.
                if (open == false) {
                    return;
                }

                // An existing connection is reused; "MemoryRepository" is connected only when none
                // is open.
                if (!_repositoryManager.IsConnected) {
                    _repositoryManager.Connect("MemoryRepository");
                }
                
                // get extension. has to be lowercase and without the 'period'
                var extTmp = Path.GetExtension(folder);
                if (extTmp != null) {
                    // The leading period is dropped and the rest lowercased, e.g.
                    // "C:\Data\Site.ABC" gives ".ABC" and then "abc", which is the key used to
                    // resolve the loader. A name with no extension gives an empty string, so
                    // Substring(1) throws and the catch block below reports it.
                    ext = extTmp.Substring(1).ToLower(_enUSCulture);

                    var dataFileLoaded = ServiceLocator.Current.GetInstance<IDataFileLoader>(ext);

                    Mouse.OverrideCursor = Cursors.Wait;
                    try {
                        // loads the file
                        dataFileLoaded.LoadFile(folder, _repositoryManager, true, _logger);
                    } finally {
                        // Resetting in finally clears the wait cursor even when loading throws.
                        Mouse.OverrideCursor = null;
                    }
                }

                // The loaded file's directory becomes the remembered folder; the setter saves it
                // only if it exists and differs.
                string dataDir = Path.GetDirectoryName(folder);
                if (!string.Equals(dataDir, DataFilesFolder)) {
                    DataFilesFolder = dataDir;
                }
            } catch (Exception ex) {
                // ext is still empty here if the failure happened before the extension was
                // derived.
                _logger.Log(string.Format("FileExt: '{0}', Filename: '{1}', Exception: '{2}'", ext, folder, ex.ToString()), Category.Exception, Priority.High);

                // An AppException's message is shown as it is. Any other exception shows the
                // generic failure text, with the file path on the next line.
                if (ex is AppException) {
                    _commonDlg.ShowMessageBox(Application.Current.MainWindow, 
                        ex.Message,                         
                        Resources.FSDataDesktop_App_AppName);
                } else {
                    _commonDlg.ShowMessageBoxFromModelClass(
                       string.Format(_enUSCulture, "{0}{1}{2}", Resources.FSDataDesktop_FileOpenCommand_FileOpenFailed, Environment.NewLine, folder),
                       Resources.FSDataDesktop_App_AppName,
                       MessageBoxImage.Hand);
                }
            }
        }
        #endregion
    }
}
