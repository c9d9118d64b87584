/*
 * Backs the FL900 program editor screen. It takes one programming-data object from the service
 * locator and listens weakly for its property changes, so it can show or clear a "settings
 * modified" status message. It also builds one tab view per settings area, each bound to that same
 * object. Commands arrive as ProgramEditorEvent messages through the event aggregator, and those
 * addressed to this assembly go to the new, restore-defaults, load or save steps. The program
 * settings folder is kept in application settings: it is checked at construction and updated
 * whenever a file is loaded or saved from another folder.
 */
namespace Garlavia.Melmedor.FL900.ViewModels
{
   using System;
   using System.ComponentModel.Composition;
   using System.Windows.Controls;
   using System.Windows.Input;
   using Infrastructure;
   using Infrastructure.Events;
   using Infrastructure.Exceptions;
   using Infrastructure.Properties;
   using Infrastructure.Services;
   using Infrastructure.Services.ApplicationSettings;
   using Infrastructure.Services.Repository;
   using Infrastructure.ViewModels;
   using Microsoft.Practices.Prism.Events;
   using Microsoft.Practices.Prism.Logging;
   using Microsoft.Practices.Prism.Regions;
   using Microsoft.Practices.ServiceLocation;
   using Programming;
   using Views;

   /// <summary>
   /// MEF Shared creation policy means the container hands out a single instance of this view model
   /// rather than a new one per import.
   /// </summary>
   [Export]
   [PartCreationPolicy(CreationPolicy.Shared)]
   public class FL900ProgramEditorViewModel : ViewModelBase, IRegionMemberLifetime
   {
      private readonly ILoggerFacade      _logger;
      private readonly IRepositoryManager _repositoryManager;
      private readonly IApplicationSettings _applicationSettings;
      private readonly ICommonDialogService _commonDialog;
      /// <summary>
      /// Used to lower-case file extensions, so the loader lookup key does not vary with the user's
      /// current culture.
      /// </summary>
      private readonly System.Globalization.CultureInfo _enUSCulture;

      /// <summary>
      /// Empty when no settings are modified, otherwise the modified-settings resource text.
      /// </summary>
      private string _statusMessage;

      /// <summary>
      /// Tab views are created on first access and cached here, so each is built at most once per
      /// view model.
      /// </summary>
      private UserControl          _programGeneralSettingsTab;
      private UserControl          _programCommunicationsTab;
      private UserControl          _programSensorsTab;
      private UserControl          _programSamplerTab;
      private UserControl          _programAlarmsTab;

      #region Constructor

      [ImportingConstructor]
      public FL900ProgramEditorViewModel(ILoggerFacade logger, IRepositoryManager repositoryManager,
         ICommonDialogService commonDialog, IApplicationSettings applicationSettings)
      {
         _logger = logger;
         _logger.Log("Creating FL900ProgramEditorViewModel.", Category.Debug, Priority.None);

         _repositoryManager = repositoryManager;
         _commonDialog = commonDialog;
         _applicationSettings = applicationSettings;
         _enUSCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
         // Must run after _logger and _applicationSettings are assigned, because it reads the
         // folder through _applicationSettings and logs failures through _logger.
         ValidateApplicationSettings();

         // The object returned here is passed to every tab view model and used by all load, save
         // and clear steps.
         ProgrammingData = ServiceLocator.Current.GetInstance<IProgrammingData>("FL900ProgrammingDataEditor");
         // An empty property name subscribes to every property change; the weak event manager
         // delivers them to ReceiveWeakEvent without the source holding this object alive.
         System.ComponentModel.PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);

         // Unsubscribed again in Dispose.
         ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ProgramEditorEvent>().Subscribe(OnProgramEditorEvent);
      }

      #endregion // Constructor

      #region IRegionMemberLifetime implementation

      /// <summary>
      /// False lets Prism remove this view from its region when it is deactivated instead of
      /// keeping it alive.
      /// </summary>
      public bool KeepAlive
      {
         get { return false; }
      }

      #endregion

      #region IDisposable implementation

      protected override void Dispose(bool disposing)
      {
         if (!Disposed)
         {
            if (disposing)
            {
               // If resolving the event aggregator throws ActivationException, the exception is
               // ignored so disposal still reaches the base class.
               try
               {
                  System.ComponentModel.PropertyChangedEventManager.RemoveListener(ProgrammingData, this, string.Empty);
                  ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ProgramEditorEvent>().Unsubscribe(OnProgramEditorEvent);
               }
               catch (Microsoft.Practices.ServiceLocation.ActivationException) // Ignore
               {
               }
            }
         }

         base.Dispose(disposing);
      }

      #endregion // IDisposable implementation

      #region IWeakEventListener implementation

      /// <summary>
      /// Returns true only for PropertyChanged events from an IProgrammingData source; false tells
      /// the weak event manager the event was not handled.
      /// </summary>
      public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
      {
         var pe = e as System.ComponentModel.PropertyChangedEventArgs;
         if (pe == null)
            return false;

         if (sender is IProgrammingData)
         {
            switch (pe.PropertyName)
            {
            case null:
            // A null or empty property name means all properties may have changed, so the flags
            // are rechecked as if they had changed.
            case "":
            case "ProgramSettingsModifiedFlags":
               // For example, flags 0 give an empty message; any nonzero value, such as 4, shows
               // the modified-settings message.
               StatusMessage = ProgrammingData.ProgramSettingsModifiedFlags == 0 ?
                  string.Empty : Resources.FL900_ViewModels_FL900ProgramEditorViewModel_SettingsModifiedMessage;
               break;
            }

            return true;
         }

         return false;
      }

      #endregion  // IWeakEventListener implementation

      #region Properties

      public string StatusMessage
      {
         get
         {
            return _statusMessage;
         }
         set
         {
            // Skips PropertyChanged when the value is unchanged.
            if (_statusMessage == value)
               return;

            _statusMessage = value;
            OnPropertyChanged("StatusMessage");
         }
      }

      /// <summary>
      /// Stored in application settings; the setter only changes memory, so callers call
      /// SaveSettings to persist it.
      /// </summary>
      public string ProgramSettingsFolder
      {
         get
         {
            return _applicationSettings["ProgramSettingsFolder"];
         }
         set
         {
            // Paths that are not existing directories are silently ignored, so the stored value
            // only changes to an existing folder.
            if (!System.IO.Directory.Exists(value))
               return;

            _applicationSettings["ProgramSettingsFolder"] = value;
            OnPropertyChanged("ProgramSettingsFolder");
         }
      }

      #region Programming UserControls
      /// <summary>
      /// The general and communications view models receive null as their second argument; the
      /// other three take only the data object.
      /// </summary>
      public UserControl ProgramGeneralSettingsTab
      {
         get
         {
            return _programGeneralSettingsTab ??
               (_programGeneralSettingsTab = new ProgramGeneralSettingsView
            {
               DataContext = new ProgramGeneralSettingsViewModel(ProgrammingData, null)
            });
         }
      }

      public UserControl ProgramCommunicationsTab
      {
         get
         {
            return _programCommunicationsTab ??
               (_programCommunicationsTab = new ProgramCommunicationsView
            {
               DataContext = new ProgramCommunicationsViewModel(ProgrammingData, null)
            });
         }
      }

      public UserControl ProgramSensorsTab
      {
         get
         {
            return _programSensorsTab ??
               (_programSensorsTab = new ProgramSensorsView
            {
               DataContext = new ProgramSensorsViewModel(ProgrammingData)
            });
         }
      }

      public UserControl ProgramSamplerTab
      {
         get
         {
            return _programSamplerTab ??
               (_programSamplerTab = new ProgramSamplerView
            {
               DataContext = new ProgramSamplerViewModel(ProgrammingData)
            });
         }
      }

      public UserControl ProgramAlarmsTab
      {
         get
         {
            return _programAlarmsTab ??
                  (_programAlarmsTab = new ProgramAlarmsView
            {
               DataContext = new ProgramAlarmsViewModel(ProgrammingData)
            });
         }
      }
      #endregion // Programming UserControls

      public IProgrammingData ProgrammingData { get; private set; }
      #endregion // Properties

      #region Implementation

      /// <summary>
      /// Asks for a file in the settings folder. It then loads the file through an
      /// extension-specific loader if one is registered, or directly into ProgrammingData
      /// otherwise. Finally it remembers the file's folder.
      /// </summary>
      private void LoadProgramFile()
      {
         string filePath = ProgramSettingsFolder;
         // Appends a trailing separator when missing, so on Windows "Programs" becomes "Programs\"
         // before it is passed to the dialog.
         if (!filePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString(System.Globalization.CultureInfo.InvariantCulture)))
            filePath += System.IO.Path.DirectorySeparatorChar.ToString();
         // Five label|pattern pairs; the last one matches all four extensions at once.
         const string filter = "*.fl9prg|*.fl9prg|" +
                               "*.fl9|*.fl9|" +
                               "*.sdf|*.sdf|" +
                               "*.bin|*.bin|" +
                               "FL900|*.fl9prg;*.fl9;*.sdf;*.bin";
         // Returns when the dialog reports false; otherwise filePath holds the chosen file.
         if (!_commonDialog.ShowOpenFileDialog(System.Windows.Application.Current.MainWindow,
            Resources.FL900_ViewModels_FL900ProgramEditorViewModel_LoadProgram, filter,
            5, ref filePath))
            return;

         // Reset in the finally block, so the wait cursor is cleared on the early return below and
         // on exceptions.
         Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

         try
         {
            // Loaders write into the repository, so it is connected first if needed.
            if (!_repositoryManager.IsConnected)
               _repositoryManager.Connect("MemoryRepository");

            // Check for supported extensions in factory
            IDataFileLoader loader = null;
            var extension = System.IO.Path.GetExtension(filePath);
            if (!string.IsNullOrEmpty(extension))
            {
               // Drops the leading dot and lower-cases, e.g. ".FL9" becomes "fl9", the name under
               // which a loader is looked up.
               var lookupKey = extension.Substring(1).ToLower(_enUSCulture);
               try
               {
                  // Any failure to resolve a loader is treated as no loader, sending the file to
                  // the fallback below.
                  loader = ServiceLocator.Current.GetInstance<IDataFileLoader>(lookupKey);
               }
               catch
               {
                  loader = null;
               }
            }

            if (loader != null)
               loader.LoadFile(filePath, _repositoryManager, true, _logger);
            else
            {
               // Fallback reads straight into ProgrammingData and clears the modified flags, since
               // the data now matches the file.
               ProgrammingData.LoadFromFile(filePath);
               ProgrammingData.ClearProgramSettingsModifiedFlags();
            }

            // Cache the path for future use
            var fileFolder = System.IO.Path.GetDirectoryName(filePath);
            // Ordinal, case-sensitive comparison; when the folder is unchanged, saving settings is
            // skipped.
            if (string.Equals(fileFolder, ProgramSettingsFolder))
               return;

            // The folder holds the file just loaded, so the setter's existence check accepts it.
            ProgramSettingsFolder = fileFolder;
            _applicationSettings.SaveSettings();
         }
         finally
         {
            Mouse.OverrideCursor = null;
         }
      }

      /// <summary>
      /// Defaults unused settings first, so validation and the saved file do not depend on them;
      /// invalid data shows an error and stops before any file dialog opens.
      /// </summary>
      private void SaveProgramFile()
      {
         ProgrammingData.SetUnusedSettingsToDefaults();
         if (!ProgrammingData.Validate())
         {
            string message = Resources.FL900_ViewModels_FL900ProgramEditorViewModel_SaveProgramFile;
            _commonDialog.ShowMessageBox(System.Windows.Application.Current.MainWindow, message,
               Resources.FL900_ViewModels_FL900ProgramEditorViewModel_SaveProgram,
               System.Windows.MessageBoxImage.Error);
            return;
         }

         // Suggests a file named from the site ID inside the current settings folder.
         string filePath = System.IO.Path.Combine(ProgramSettingsFolder, ProgrammingData.SiteId.StringToFileName('_'));
         const string filter = "*.fl9prg|*.fl9prg|*.bin|*.bin";
         // Default extension .fl9prg is applied when the user types a name without one.
         if (!_commonDialog.ShowSaveFileDialog(System.Windows.Application.Current.MainWindow,
            Resources.FL900_ViewModels_FL900ProgramEditorViewModel_SaveProgram, filter,
            1, ".fl9prg", ref filePath))
            return;

         ProgrammingData.SaveToFile(filePath);
         // Cleared only after a successful write, so a throwing SaveToFile leaves the flags set.
         ProgrammingData.ClearProgramSettingsModifiedFlags();

         // Cache the path for future use
         var fileFolder = System.IO.Path.GetDirectoryName(filePath);
         if (string.Equals(fileFolder, ProgramSettingsFolder))
            return;

         ProgramSettingsFolder = fileFolder;
         _applicationSettings.SaveSettings();
      }

      /// <summary>
      /// Keeps the stored folder when it exists; otherwise creates the default folder and stores
      /// it.
      /// </summary>
      private void ValidateApplicationSettings()
      {
         var defaultPath = DefaultSettings.GetDefaultProgramSettingsFolder();

         if (System.IO.Directory.Exists(ProgramSettingsFolder))
            return;

         // Try default program settings folder
         try
         {
            System.IO.Directory.CreateDirectory(defaultPath);
            // Runs only if CreateDirectory succeeded, so the setter's existence check accepts the
            // path.
            ProgramSettingsFolder = defaultPath;
         }
         catch (Exception e)
         {
            // On failure the old value stays, and settings are still saved below.
            _logger.Log(e.ToString(), Category.Exception, Priority.High);
         }

         _applicationSettings.SaveSettings();
      }

      #endregion // Implementation

      #region Event Handlers

      /// <summary>
      /// Dispatches editor commands. New, restore-defaults and load prompt before discarding a
      /// non-empty site ID or unsaved changes, and a "No" answer aborts.
      /// </summary>
      private void OnProgramEditorEvent(ProgramEditorEventInfo eventInfo)
      {
         // Ignore if message was not intended for this object.
         if (!System.String.Equals(eventInfo.DriverName, typeof(FL900ProgramEditorViewModel).Assembly.FullName))
            return;

         _logger.Log(String.Format("FL900ProgramEditorViewModel.OnProgramEditorEvent(). eventInfo.EventType: {0}",
            eventInfo.EventType), Category.Debug, Priority.None);
         try
         {
            switch (eventInfo.EventType)
            {
            case ProgramEditorEventInfo.ProgramEditorEventType.RestoreDefaults:
               // No prompt when the site ID is empty and no flags are set, e.g. a fresh program is
               // reset at once.
               if (ProgrammingData.SiteId.Length > 0 ||
                  ProgrammingData.ProgramSettingsModifiedFlags != 0)
               {
                  if (_commonDialog.ShowMessageBox(System.Windows.Application.Current.MainWindow,
                     Resources.FL900_ViewModels_FL900ProgramEditorViewModel_RestoreDefaultsPrompt,
                     Resources.FL900_ViewModels_FL900ProgramEditorViewModel_RestoreDefaultsTitle,
                     System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                     return;
               }
               // Removes repositories, clears the data and its flags, then publishes
               // RepositoryChanged for "Sites" so subscribers refresh.
               _repositoryManager.RemoveAllRepositories();
               ProgrammingData.Clear(true);
               ProgrammingData.ClearProgramSettingsModifiedFlags();
               ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<RepositoryChangedEvent>().Publish(new RepositoryChangedPayload("Sites", null));
               break;
            case ProgramEditorEventInfo.ProgramEditorEventType.LoadProgramFile:
               if (ProgrammingData.SiteId.Length > 0 ||
                  ProgrammingData.ProgramSettingsModifiedFlags != 0)
               {
                  if (_commonDialog.ShowMessageBox(System.Windows.Application.Current.MainWindow,
                     Resources.FL900_ViewModels_FL900ProgramEditorViewModel_LoadProgramPrompt,
                     Resources.FL900_ViewModels_FL900ProgramEditorViewModel_LoadProgramPromptTitle,
                     System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                     return;
               }
               LoadProgramFile();
               break;
            // Saving never prompts; SaveProgramFile does its own validation.
            case ProgramEditorEventInfo.ProgramEditorEventType.SaveProgramFile:
               SaveProgramFile();
               break;
            // Same steps as RestoreDefaults, with different prompt text.
            case ProgramEditorEventInfo.ProgramEditorEventType.NewProgramFile:
               if (ProgrammingData.SiteId.Length > 0 ||
                  ProgrammingData.ProgramSettingsModifiedFlags != 0)
               {
                  if (_commonDialog.ShowMessageBox(System.Windows.Application.Current.MainWindow,
                     Resources.FL900_ViewModels_FL900ProgramEditorViewModel_NewProgramPrompt,
                     Resources.FL900_ViewModels_FL900ProgramEditorViewModel_NewProgramPromptTitle,
                     System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                     return;
               }
               _repositoryManager.RemoveAllRepositories();
               ProgrammingData.Clear(true);
               ProgrammingData.ClearProgramSettingsModifiedFlags();
               ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<RepositoryChangedEvent>().Publish(new RepositoryChangedPayload("Sites", null));
               break;
            }
         }
         catch (Exception e)
         {
            _logger.Log(e.ToString(), Category.Exception, Priority.High);

            // AppException messages are shown to the user; any other exception is logged and
            // rethrown with its stack intact.
            if (e is AppException)
               _commonDialog.ShowMessageBox(System.Windows.Application.Current.MainWindow, e.Message,
                  Resources.FSDataDesktop_App_AppName, System.Windows.MessageBoxImage.Error);
            else
               throw;
         }
      }

      #endregion // Event Handlers
   }
}
