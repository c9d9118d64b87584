/*
 * A single shared editor view model for FS950 programs carries out the editor's restore-defaults,
 * new, load and save commands. Those commands arrive as ProgramEditorEvent messages, and it only
 * acts on messages tagged with this assembly's full name. One IProgrammingData instance, resolved
 * by name from the service locator, is shared by every lazily built tab view model. This view
 * model also watches that instance weakly so it can show a status message while the modified flags
 * are non-zero. The program settings folder lives in application settings; it is checked at
 * construction and updated to the folder of each file loaded or saved. Dispose undoes the
 * constructor's two registrations.
 */
namespace Garlavia.Melmedor.FS950.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.ServiceLocation;

    using Infrastructure;
    using Infrastructure.Events;
    using Infrastructure.Exceptions;
    using Infrastructure.Services;
    using Infrastructure.Services.ApplicationSettings;
    using Infrastructure.Services.Repository;
    using Infrastructure.ViewModels;
    using Programming;
    using Views;
    using Microsoft.Practices.Prism.Events;


    /// <summary>
    /// The Shared creation policy makes the container hand the same instance to every importer, so
    /// the constructor's subscription and listener exist once per container.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FS950ProgramEditorViewModel : ViewModelBase, IRegionMemberLifetime
    {
        private readonly ILoggerFacade _logger;
        private readonly IRepositoryManager _repositoryManager;
        private readonly IApplicationSettings _applicationSettings;
        private readonly ICommonDialogService _commonDialog;

        /// <summary>
        /// Used to lower-case file extensions into loader names, so the name looked up does not
        /// depend on the current culture's casing rules.
        /// </summary>
        private readonly CultureInfo _enUSCulture;

        /// <summary>
        /// Holds the text from ReceiveWeakEvent: empty when nothing is modified, otherwise the
        /// settings-modified message.
        /// </summary>
        private string _statusMessage;

        /// <summary>
        /// Each tab field is null until its property is first read, then caches the control built
        /// by that read.
        /// </summary>
        private UserControl _programGeneralSettingsTab;
        private UserControl _programCommunicationsTab;
        private UserControl _programSensorsTab;
        private UserControl _programSamplerTab;
        private UserControl _programTotalizerTab;
        private UserControl _programAlarmsTab;
        private UserControl _programInputsTab;
        private UserControl _programOutputsTab;

        /// <summary>
        /// The order matters: _applicationSettings must be set before ValidateApplicationSettings,
        /// because that method reads and writes ProgramSettingsFolder, which is backed by those
        /// settings. The folder is settled before ProgrammingData is resolved.
        /// </summary>
        [ImportingConstructor]
        public FS950ProgramEditorViewModel(
            ILoggerFacade logger,
            IRepositoryManager repositoryManager,
            ICommonDialogService commonDialog,
            IApplicationSettings applicationSettings)
        {
            _logger = logger;

            _logger.Log("Creating FS950ProgramEditorViewModel.", Category.Debug, Priority.None);

            _repositoryManager = repositoryManager;
            _commonDialog = commonDialog;
            _applicationSettings = applicationSettings;

            _enUSCulture = CultureInfo.GetCultureInfo("en-US");

            ValidateApplicationSettings();

            ProgrammingData = ServiceLocator.Current.GetInstance<IProgrammingData>("FS950ProgrammingDataEditor");
            // An empty property name registers for every property change; the weak-event manager
            // delivers these to ReceiveWeakEvent.
            PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);

            var aggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            // All editor commands reach this view model through this subscription;
            // OnProgramEditorEvent filters out events meant for other drivers.
            aggregator.GetEvent<ProgramEditorEvent>().Subscribe(OnProgramEditorEvent);
        }

        /// <summary>
        /// Returning false tells the Prism region not to keep this view alive once it is
        /// deactivated.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// The Disposed guard makes repeated calls skip the cleanup, while base.Dispose still runs
        /// on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    try
                    {
                        // Removes the listener with the same empty property name used when it was
                        // added.
                        PropertyChangedEventManager.RemoveListener(ProgrammingData, this, string.Empty);

                        var aggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
                        aggregator.GetEvent<ProgramEditorEvent>().Unsubscribe(OnProgramEditorEvent);
                    }
                    catch (ActivationException)
                    {
                        // EventAggregator Subscribe may not have been completed before Dispose called
                    }
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true for any property change raised by an IProgrammingData sender, but only
        /// recomputes the status for null, empty or ProgramSettingsModifiedFlags. Null and empty
        /// are the usual "all properties changed" signal. Non-property-change arguments and other
        /// senders return false.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;

            if (args == null)
            {
                return false;
            }

            // FS950 IProgrammingData properties
            if (sender is IProgrammingData)
            {
                switch (args.PropertyName)
                {
                    case null:
                    case "":
                    case "ProgramSettingsModifiedFlags":
                        // For example, flags 0 give an empty message, and any non-zero value such
                        // as 4 shows the modified message.
                        StatusMessage = ProgrammingData.ProgramSettingsModifiedFlags == 0 ? 
                            string.Empty : 
                            Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_SettingsModifiedMessage;
                        break;
                }

                return true;
            }

            return false;
        }

        public string StatusMessage
        {
            get
            {
                return _statusMessage;
            }
            set
            {
                // Assigning the same string again raises no PropertyChanged.
                if (_statusMessage == value)
                {
                    return;
                }
                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        /// <summary>
        /// Reads and writes the ProgramSettingsFolder settings key. The setter silently ignores a
        /// folder that does not exist, so it stores nothing and raises no notification in that
        /// case.
        /// </summary>
        public string ProgramSettingsFolder
        {
            get
            {
                return _applicationSettings["ProgramSettingsFolder"];
            }

            set
            {
                if (!Directory.Exists(value))
                {
                    return;
                }

                _applicationSettings["ProgramSettingsFolder"] = value;
                OnPropertyChanged("ProgramSettingsFolder");
            }
        }

        public UserControl ProgramGeneralSettingsTab
        {
            get
            {
                // The ?? assignment builds the view and its view model on first read and returns
                // the cached control afterwards. Every tab's view model gets the same
                // ProgrammingData, so edits on any tab land in one object.
                return _programGeneralSettingsTab ?? (_programGeneralSettingsTab = new ProgramGeneralSettingsView
                {
                    DataContext = new ProgramGeneralSettingsViewModel(ProgrammingData, null)
                });
            }
        }

        public UserControl ProgramCommunicationsTab
        {
            get
            {
                // Like the general settings tab, this view model takes null as its second
                // argument; the other tabs take only ProgrammingData.
                return _programCommunicationsTab ?? (_programCommunicationsTab = new ProgramCommunicationsView
                {
                    DataContext = new ProgramCommunicationsViewModel(ProgrammingData, null)
                });
            }
        }

        public UserControl ProgramSensorsTab
        {
            get
            {
                return _programSensorsTab ?? (_programSensorsTab = new ProgramSensorsView
                {
                    DataContext = new ProgramSensorsViewModel(ProgrammingData)
                });
            }
        }

        public UserControl ProgramSamplerTab
        {
            get
            {
                return _programSamplerTab ?? (_programSamplerTab = new ProgramSamplerView
                {
                    DataContext = new ProgramSamplerViewModel(ProgrammingData)
                });
            }
        }

        public UserControl ProgramTotalizerTab
        {
            get
            {
                return _programTotalizerTab ?? (_programTotalizerTab = new ProgramTotalizerView
                {
                    DataContext = new ProgramTotalizerViewModel(ProgrammingData)
                });
            }
        }

        public UserControl ProgramAlarmsTab
        {
            get
            {
                return _programAlarmsTab ?? (_programAlarmsTab = new ProgramAlarmsView
                {
                    DataContext = new ProgramAlarmsViewModel(ProgrammingData)
                });
            }
        }

        public UserControl ProgramInputsTab
        {
            get
            {
                return _programInputsTab ?? (_programInputsTab = new ProgramInputsView
                {
                    DataContext = new ProgramInputsViewModel(ProgrammingData)
                });
            }
        }

        public UserControl ProgramOutputsTab
        {
            get
            {
                return _programOutputsTab ?? (_programOutputsTab = new ProgramOutputsView
                {
                    DataContext = new ProgramOutputsViewModel(ProgrammingData)
                });
            }
        }

        public IProgrammingData ProgrammingData { get; private set; }

        /// <summary>
        /// Runs only after OnProgramEditorEvent has confirmed discarding any current program.
        /// initialDirectory is passed by ref: it goes in as the folder and comes back as the chosen
        /// file path.
        /// </summary>
        private void LoadProgramFile()
        {
            var initialDirectory = ProgramSettingsFolder;

            // For example "C:\Programs" becomes "C:\Programs\"; a folder already ending in the
            // separator is left unchanged.
            if (!initialDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)))
            {
                initialDirectory += Path.DirectorySeparatorChar;
            }

            // If the dialog returns false, nothing is loaded and neither the data nor the folder
            // setting changes.
            if (!_commonDialog.ShowOpenFileDialog(
                Application.Current.MainWindow,
                Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_LoadProgram,
                "*.fl1prg|*.fl1prg|*.fl1|*.fl1|*.sdf|*.sdf|FL1500|*.fl1prg;*.fl1;*.sdf;*",
                5,
                ref initialDirectory))
            {
                return;
            }

            // The wait cursor is cleared in the finally block, so it resets on the early return
            // and on any exception.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // Loaders write into the repository manager, so it is connected to the memory
                // repository first if needed.
                if (!_repositoryManager.IsConnected)
                {
                    _repositoryManager.Connect("MemoryRepository");
                }

                IDataFileLoader dataFileLoader = null;

                // Path.GetExtension returns an empty string, not null, for a chosen file with no
                // extension, so that file goes to ProgrammingData. For "Site.FL1PRG" the extension
                // ".FL1PRG" becomes the loader name "fl1prg".
                string fileExtension = Path.GetExtension(initialDirectory);

                if (!string.IsNullOrEmpty(fileExtension))
                {
                    // Substring(1) drops the leading dot before lower-casing, for example ".SDF"
                    // becomes "sdf".
                    var loaderName = fileExtension.Substring(1).ToLower(_enUSCulture);

                    // Get corresponding file loader.
                    try
                    {
                        // Any failure to resolve a loader by that name leaves dataFileLoader null,
                        // so the file falls through to ProgrammingData.LoadFromFile.
                        dataFileLoader = ServiceLocator.Current.GetInstance<IDataFileLoader>(loaderName);
                    }
                    catch
                    {
                        dataFileLoader = null;
                    }
                }

                // For known file types, use corresponding data file loader.
                if (dataFileLoader != null)
                {
                    dataFileLoader.LoadFile(initialDirectory, _repositoryManager, true, _logger);
                }
                else
                {
                    // For primary device formats, just assume FL1500.

                    ProgrammingData.LoadFromFile(initialDirectory);
                    // Clearing the flags right after loading keeps a freshly loaded program from
                    // being reported as modified.
                    ProgrammingData.ClearProgramSettingsModifiedFlags();
                }

                var folder = Path.GetDirectoryName(initialDirectory);

                // string.Equals here is ordinal and case-sensitive, so a path differing only in
                // letter case is stored and saved again.
                if (string.Equals(folder, ProgramSettingsFolder))
                {
                    return;
                }

                ProgramSettingsFolder = folder;
                _applicationSettings.SaveSettings();
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Unused settings are set to defaults first, so validation and the written file both see
        /// those defaults.
        /// </summary>
        private void SaveProgramFile()
        {
            ProgrammingData.SetUnusedSettingsToDefaults();

            var messageBoxText = string.Empty;

            // On validation failure nothing is written. The user sees the generic message,
            // followed by a blank line and the details when Validate supplied any.
            if (!ProgrammingData.Validate(out messageBoxText))
            {
                var errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_SaveProgramFile;

                if (!string.IsNullOrEmpty(messageBoxText))
                {
                    errorMessage += " \n \n" + messageBoxText;
                }

                _commonDialog.ShowMessageBox(
                    Application.Current.MainWindow, errorMessage,
                    Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_SaveProgram,
                    MessageBoxImage.Error);
                return;
            }

            // The suggested name is the site id turned into a file name, with '_' as the
            // replacement character, inside the settings folder.
            var initialDirectory = Path.Combine(
                ProgramSettingsFolder,
                FileAndPathNameHelper.StringToFileName(ProgrammingData.SiteId, '_'));

            // The default extension .fl1prg is applied by the dialog; on cancel the method returns
            // with the data untouched.
            if (! _commonDialog.ShowSaveFileDialog(
                Application.Current.MainWindow,
                Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_SaveProgram,
                "*.fl1prg|*.fl1prg",
                1,
                ".fl1prg",
                ref initialDirectory))
            {
                return;
            }

            // Any exception from SaveToFile is reported as a failure and returns before the flags
            // are cleared, so the program stays marked as modified.
            try
            {
                ProgrammingData.SaveToFile(initialDirectory);
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, "File Save - Successful.", Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_SaveProgram, MessageBoxImage.Information);
            }
            catch (Exception)
            {
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, "File Save - Failed.", Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_SaveProgram, MessageBoxImage.Error);
                return;
            }

            // Flags are cleared only after a successful write, which also empties the status
            // message through ReceiveWeakEvent.
            ProgrammingData.ClearProgramSettingsModifiedFlags();

            // As in LoadProgramFile, the folder of the saved file becomes the new default, and
            // settings are saved only when it differs.
            var folder = Path.GetDirectoryName(initialDirectory);

            if (string.Equals(folder, ProgramSettingsFolder))
            {
                return;
            }

            ProgramSettingsFolder = folder;
            _applicationSettings.SaveSettings();
        }

        /// <summary>
        /// Does nothing when the stored folder exists. Otherwise it creates the default folder and
        /// stores it, or logs the error if creation fails. It saves the settings in either case.
        /// </summary>
        private void ValidateApplicationSettings()
        {
            var defaultFolder = DefaultSettings.GetDefaultProgramSettingsFolder();

            if (!Directory.Exists(ProgramSettingsFolder))
            {
                try
                {
                    Directory.CreateDirectory(defaultFolder);
                    // The setter accepts this value only because CreateDirectory has just made the
                    // folder exist.
                    ProgramSettingsFolder = defaultFolder;
                }
                catch (Exception ex)
                {
                    _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                }

                _applicationSettings.SaveSettings();
            }
        }

        private void OnProgramEditorEvent(ProgramEditorEventInfo eventInfo)
        {
            // Check that event info if for current FS950 driver and not another driver.
            if (eventInfo.DriverName != typeof(FS950ProgramEditorViewModel).Assembly.FullName)
            {
                // Events published for other drivers carry a different assembly name and are
                // ignored here.
                return;
            }

            _logger.Log(
                $"FS950ProgramEditorViewModel.OnProgramEditorEvent(). eventInfo.EventType: {eventInfo.EventType}",
                Category.Debug,
                Priority.None);
            
            try
            {
                switch (eventInfo.EventType)
                {
                    // The prompt is shown when a site id is set or any modified flag is non-zero.
                    // Any answer other than Yes leaves everything unchanged.
                    case ProgramEditorEventInfo.ProgramEditorEventType.RestoreDefaults:
                        //  Only prompt when deleting current program settings.
                        if (ProgrammingData.SiteId.Length > 0 ||
                            ProgrammingData.ProgramSettingsModifiedFlags != 0)
                        {
                            var response = _commonDialog.ShowMessageBox(
                                Application.Current.MainWindow,
                                Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_RestoreDefaultsPrompt,
                                Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_RestoreDefaultsTitle,
                                MessageBoxButton.YesNo,
                                MessageBoxImage.Question);

                            if (response != MessageBoxResult.Yes)
                            {
                                return;
                            }
                        }

                        // Repositories are emptied and the data cleared before
                        // RepositoryChangedEvent is published, so listeners reload from the
                        // emptied state.
                        _repositoryManager.RemoveAllRepositories();
                        ProgrammingData.Clear(true);
                        ProgrammingData.ClearProgramSettingsModifiedFlags();

                        // Notify user controls to reload data.
                        ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<RepositoryChangedEvent>().
                            Publish(new RepositoryChangedPayload("Sites", null));
                        break;

                    case ProgramEditorEventInfo.ProgramEditorEventType.LoadProgramFile:
                        // Check for unsaved changes before loading new program.
                        if (ProgrammingData.SiteId.Length > 0 ||
                            ProgrammingData.ProgramSettingsModifiedFlags != 0)
                        {
                            MessageBoxResult response = _commonDialog.ShowMessageBox(
                                Application.Current.MainWindow,
                                Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_LoadProgramPrompt,
                                Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_LoadProgramPromptTitle,
                                MessageBoxButton.YesNo,
                                MessageBoxImage.Question);

                            if (response != MessageBoxResult.Yes)
                            {
                                return;
                            }
                        }

                        // If the user cancels the file dialog after confirming, the current
                        // program is still left in place.
                        LoadProgramFile();
                        break;

                    case ProgramEditorEventInfo.ProgramEditorEventType.SaveProgramFile:
                        // Saving needs no confirmation; SaveProgramFile handles validation and its
                        // own dialogs.
                        SaveProgramFile();
                        break;

                    case ProgramEditorEventInfo.ProgramEditorEventType.NewProgramSettings:
                        //Resetting to false for NEW, so the Sensor Editor will be shown
                        ProgrammingData.IsFromDataLoad = false;

                        // Only warn users if the program has been modified.
                        if (ProgrammingData.SiteId.Length > 0 ||
                            ProgrammingData.ProgramSettingsModifiedFlags != 0)
                        {
                            var response = _commonDialog.ShowMessageBox(
                                Application.Current.MainWindow,
                                Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_NewProgramPrompt,
                                Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_FS950ProgramEditorViewModel_NewProgramPromptTitle,
                                MessageBoxButton.YesNo,
                                MessageBoxImage.Question);

                            if (response != MessageBoxResult.Yes)
                            {
                                return;
                            }
                        }

                        _repositoryManager.RemoveAllRepositories();
                        // Unlike RestoreDefaults, this path takes the model type from the event
                        // before clearing, and passes false to Clear.
                        ProgrammingData.IsModelTypeAdvanced = eventInfo.IsModeltypeAdvanced;
                        ProgrammingData.Clear(false);
                        ProgrammingData.ClearProgramSettingsModifiedFlags();

                        // Notify user controls to reload data.
                        ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<RepositoryChangedEvent>().
                            Publish(new RepositoryChangedPayload("Sites", null));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged. An AppException is shown to the user with its
                // message, and any other exception is rethrown with its original stack.
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);

                if (ex is AppException)
                {
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                }
                else
                {
                    throw;
                }
            }
        }
    }
}
