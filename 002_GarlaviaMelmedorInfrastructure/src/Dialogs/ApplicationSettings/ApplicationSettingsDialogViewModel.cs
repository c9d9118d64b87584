/*
 * Edits application-wide preferences in a settings dialog: startup section and option, tooltip
 * option, logging level, localization and unit settings. The constructor gets its services from
 * the service locator, reads the logger's current category and opens edit sessions on the
 * localization manager and unit settings. Save ends both sessions, applies the logging level to
 * the logger and persists the settings service; Cancel rolls both sessions back. Startup and
 * tooltip values go straight into the settings service as en-US strings, while the logging level
 * waits in a field until save. A localization change while views are open asks the user before
 * restarting through a batch file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.Infrastructure.Comparables;
using Garlavia.Melmedor.Infrastructure.Enums;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.Localization;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.Units;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.ApplicationSettings
{
    /// <summary>
    ///   The ViewModel for ApplicationSettingsDialogView.
    /// </summary>
    public class ApplicationSettingsDialogViewModel : ViewModelBase
    {
        #region Constructors

        /// <summary>
        ///   Constructs a new ViewModel for ApplicationSettingsDialogView.
        /// </summary>
        public ApplicationSettingsDialogViewModel()
        {
            // A fixed en-US culture means integers written to the settings service use the same
            // digit format whatever the user's locale.
            _enUsCulture = CultureInfo.GetCultureInfo("en-US");
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            _applicationSettingsService = ServiceLocator.Current.GetInstance<IApplicationSettings>();
            _logger.Log("Creating ApplicationSettingsDialogViewModel.", Category.Debug, Priority.None);
            LocalizationManager = (LocalizationManager)ServiceLocator.Current.GetInstance(typeof(LocalizationManager));

            // SelectedApplicationSection matches entries by the integer value of SectionType, so a
            // section that a stored value names must appear in this list or the selection reads
            // back as null.
            ApplicationSectionTypeList = new List<ApplicationSectionTypeComparable>
                {
                    new ApplicationSectionTypeComparable(ApplicationSectionType.None),
                    new ApplicationSectionTypeComparable(ApplicationSectionType.Instrument),
                    new ApplicationSectionTypeComparable(ApplicationSectionType.Data),
                    new ApplicationSectionTypeComparable(ApplicationSectionType.Reports),
                    new ApplicationSectionTypeComparable(ApplicationSectionType.LogViewer),
                    new ApplicationSectionTypeComparable(ApplicationSectionType.ProgramEditor)
                };

            // Maps the logger's current category onto the two-level setting: only
            // Category.Exception means errors only, and any other category, for example Debug or
            // Warn, shows as errors and diagnostics.
            try
            {
                var logCategory = ((IApplicationLogger)_logger).GetLoggingCategory();
                if (logCategory == Category.Exception)
                {
                    _applicationLoggingLevel = ApplicationLoggingLevelType.LogErrorsOnly;
                }
                else
                {
                    _applicationLoggingLevel = ApplicationLoggingLevelType.LogErrorsAndDiagnostics;
                }
            }
            catch (Exception ex)
            {
                _applicationLoggingLevel = ApplicationLoggingLevelType.LogErrorsAndDiagnostics;
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
            }

            UnitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();
            // Both edit sessions opened here are ended by SaveSettings on save or rolled back by
            // CancelEdit in OnCancel.
            LocalizationManager.BeginEdit();
            UnitSettings.BeginEdit();

            UnitGroups = UnitGroup.UnitGroupByType;
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Gets the LocalizationManager service object.
        /// </summary>
        public LocalizationManager LocalizationManager { get; private set; }
        public IDictionary<UnitGroupType, UnitGroup> UnitGroups { get; private set; }
        public UnitSettings UnitSettings { get; private set; }

        /// <summary>
        ///   Gets or sets the application startup option.
        /// </summary>
        public int ApplicationStartupOption
        {
            // Convert.ToInt32 turns a null entry into 0; the setter writes the value back
            // formatted with en-US.
            get { return (Convert.ToInt32(_applicationSettingsService["ApplicationSettingStartupOption"])); }
            set
            {
                _applicationSettingsService["ApplicationSettingStartupOption"] = value.ToString(_enUsCulture);
                OnPropertyChanged("ApplicationStartupOption");
            }
        }

        /// <summary>
        ///   Gets or sets the toolTip Message Option
        /// </summary>
        public int ToolTipMessageOption
        {
            get { return (Convert.ToInt32(_applicationSettingsService["ToolTipMessageOption"])); }
            set
            {
                _applicationSettingsService["ToolTipMessageOption"] = value.ToString(_enUsCulture);
                OnPropertyChanged("ToolTipMessageOption");
            }
        }

        /// <summary>
        ///   Gets or sets the Application Logging Level
        /// </summary>
        public int ApplicationLoggingLevel
        {
            // Exposed as an int for binding; the setter casts without a range check, and any value
            // other than LogErrorsOnly makes SaveSettings choose Category.Debug.
            get { return ((int)_applicationLoggingLevel); }
            set
            {
                _applicationLoggingLevel = (ApplicationLoggingLevelType)value;
                OnPropertyChanged("ApplicationLoggingLevel");
            }
        }

        /// <summary>
        ///   Gets the list of available <see cref="ApplicationSectionType">Sections</see> to be displayed on the Application startup.
        /// </summary>
        public List<ApplicationSectionTypeComparable> ApplicationSectionTypeList { get; private set; }

        /// <summary>
        ///   Gets or sets the Application Startup Section.
        /// </summary>
        public ApplicationSectionTypeComparable SelectedApplicationSection
        {
            get
            {
                // Converts the stored string with en-US and returns the first list entry whose
                // SectionType has that integer value, or null when none matches, for example a
                // value outside the six listed sections.
                return ApplicationSectionTypeList.Where(x => (int)x.SectionType == Convert.ToInt32(_applicationSettingsService["ApplicationSettingStartupSection"], _enUsCulture)).FirstOrDefault();
            }
            set
            {
                // The value must not be null, because SectionType is read without a check; it is
                // stored as its integer in en-US form.
                _applicationSettingsService["ApplicationSettingStartupSection"] = ((int)value.SectionType).ToString(_enUsCulture);
                OnPropertyChanged("SelectedApplicationSection");
            }
        }

        #endregion

        #region SaveCommand

        /// <summary>
        ///   Gets the Save command.
        /// </summary>
        public ICommand SaveCommand
        {
            // Created on first access and cached, so bindings see the same command instance each
            // time.
            get { return _saveCommand ?? (_saveCommand = new DelegateCommand(OnSave)); }
        }

        /// <summary>
        ///   Called when the Save command is invoked.
        /// </summary>
        private void OnSave()
        {
            try
            {
                // The restart prompt appears only when the localization changed and at least one
                // region hosts a view; with no regions, or only empty ones, control falls through
                // to the plain save below.
                if (LocalizationManager.HaveSettingsChanged())
                {
                    var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
                    var regions = regionManager.Regions;
                    if (regions.Any())
                    {
                        if (regions.Any(r => r.Views.Any()))
                        {
                            if (_commonDialog.ShowMessageBox(this, Properties.Resources.Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_Warning_LocalizationChanged, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
                            {
                                // Settings are saved before Restart.bat is launched without a
                                // window and the main window is asked to close, so the new values
                                // are persisted before the current process starts shutting down.
                                SaveSettings();
                                var info = new ProcessStartInfo("Restart.bat")
                                {
                                    UseShellExecute = false,
                                    CreateNoWindow = true
                                };
                                Process.Start(info);
                                DoCloseWindow();
                                Process.GetCurrentProcess().CloseMainWindow();
                            }
                            else
                            {
                                // Declining rolls back only the localization edit and returns
                                // without saving or closing, so the dialog stays open and the unit
                                // settings edit stays open too.
                                LocalizationManager.CancelEdit();
                            }
                            return;
                        }
                    }
                }
                SaveSettings();
                DoCloseWindow();
            }
            catch (Exception ex)
            {
                // The full exception is logged; an AppException supplies its own message to the
                // user, and any other exception shows the generic save-failure text.
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);

                var title = Resources.Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_SaveSettings_Title;
                var msg = Resources.Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_SaveSettings_Msg;

                if (ex as AppException != null)
                    msg = ex.Message;

                _commonDialog.ShowMessageBox(GetTopWindow(), msg, title, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Ends the unit settings edit, applies the logging level, ends the localization edit, then
        /// persists the settings service. Example: a logger at Category.Warn loads as errors and
        /// diagnostics and, if saved unchanged, is set to Category.Debug.
        /// </summary>
        private void SaveSettings()
        {
            UnitSettings.EndUpdateWithoutUpdatingFile();

            switch (_applicationLoggingLevel)
            {
                case ApplicationLoggingLevelType.LogErrorsOnly:
                    ((IApplicationLogger)_logger).SetLoggingCategory(Category.Exception);
                    break;
                default:
                    ((IApplicationLogger)_logger).SetLoggingCategory(Category.Debug);
                    break;
            }
            LocalizationManager.EndEdit();
            _applicationSettingsService.SaveSettings();
        }
        #endregion

        #region CancelCommand

        /// <summary>
        ///   Gets the Cancel command.
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(OnCancel)); }
        }

        /// <summary>
        ///   Called when the Cancel command is invoked.
        /// </summary>
        private void OnCancel()
        {
            try
            {
                // Rolls back both edit sessions from the constructor before closing; the settings
                // service entries already written by the property setters are not touched here.
                LocalizationManager.CancelEdit();
                UnitSettings.CancelEdit();
                DoCloseWindow();
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);

                var title = Resources.Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_CancelSettings_Title;
                var msg = Resources.Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_CancelSettings_Msg;

                if (ex as AppException != null)
                    msg = ex.Message;

                _commonDialog.ShowMessageBox(GetTopWindow(), msg, title, MessageBoxImage.Error);
            }
        }
        #endregion

        #region OpenLogCommand
        public ICommand OpenLogDirectoryCommand
        {
            get { return _openLogDirectoryEnabled ?? (_openLogDirectoryEnabled = new DelegateCommand(OnOpenLog)); }
        }
        /// <summary>
        /// Opens the default application log folder with the shell's "open" verb; UseShellExecute
        /// must be true for a verb to apply and for a folder path to be launched.
        /// </summary>
        private void OnOpenLog()
        {
            try
            {
                var psi = new ProcessStartInfo
                {
                    FileName = DefaultSettings.GetDefaultApplicationLogFolder(),
                    UseShellExecute = true,
                    Verb = "open"
                };
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                // Any start failure is logged and reported, using the AppException message when
                // one is thrown, as in save.
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);

                var title = Resources.Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_OpenLog_Title;
                var msg = Resources.Infrastructure_Dialogs_ApplicationSettings_ApplicationSettingsDialogViewModel_OpenLog_Msg;

                if (ex as AppException != null)
                    msg = ex.Message;

                _commonDialog.ShowMessageBox(GetTopWindow(), msg, title, MessageBoxImage.Error);
            }
        }
        #endregion
        
        #region Member variables

        #region Services and private members
        private readonly ILoggerFacade _logger;
        private readonly IFormatProvider _enUsCulture;
        private readonly ICommonDialogService _commonDialog;
        private readonly IApplicationSettings _applicationSettingsService;
        #endregion
        /// <summary>
        /// Pending logging level; a change here reaches the logger only when SaveSettings runs.
        /// </summary>
        private ApplicationLoggingLevelType _applicationLoggingLevel;
        private ICommand _saveCommand;
        private ICommand _cancelCommand;
        /// <summary>
        /// Backing field for OpenLogDirectoryCommand.
        /// </summary>
        private ICommand _openLogDirectoryEnabled;
        #endregion
    }
}
