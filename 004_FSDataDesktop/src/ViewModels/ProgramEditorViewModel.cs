/*
 * Hosts the program editor screen. The selected driver decides which editor view fills the
 * "ProgrammingMainContentRegion". Four commands (new, load, save, restore defaults) publish
 * ProgramEditorEvent messages through the Prism event aggregator for that driver. New and Load
 * first pick a driver, either on their own when exactly one driver supports an editor view or
 * through an instrument selection dialog. Save and Restore Defaults depend on that selection, so
 * their CanExecute state is re-queried whenever the selection can change.
 */
namespace FSDataDesktop.ViewModels
{
    using System;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Garlavia.Melmedor.Infrastructure.Dialogs.SelectInstrument;
    using Garlavia.Melmedor.Infrastructure.Events;
    using Garlavia.Melmedor.Infrastructure.Exceptions;
    using Garlavia.Melmedor.Infrastructure.Properties;
    using Garlavia.Melmedor.Infrastructure.Regions;
    using Garlavia.Melmedor.Infrastructure.Services;
    using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;
    using Garlavia.Melmedor.Infrastructure.ViewModels;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;

    /// <summary>
    /// Exported under both the concrete type and the interface with Shared creation, so MEF hands
    /// one instance to importers of either type.
    /// </summary>
    [Export(typeof(ProgramEditorViewModel))]
    [Export(typeof(IProgramEditorViewModel))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ProgramEditorViewModel : ActiveViewModelBase, IProgramEditorViewModel
    {
        #region Fields
        private readonly ILoggerFacade _logger;
        private readonly ICommonDialogService _commonDialog;
        private readonly IAvailableDrivers _availableDrivers;

        /// <summary>
        /// Backing store for SelectedDriver; null means no editor view is loaded and Save and
        /// Restore Defaults are disabled.
        /// </summary>
        private IDriverInformation _selectedDriver;

        /// <summary>
        /// The four command fields are created lazily by their property getters, always as
        /// DelegateCommand, which the casts to DelegateCommand elsewhere depend on.
        /// </summary>
        private ICommand _newProgramCommand;
        private ICommand _loadProgramFromFileCommand;
        private ICommand _saveProgramToFileCommand;
        private ICommand _restoreDefaultsCommand;
        #endregion

        #region Constructors
        /// <summary>
        /// Dependencies come from MEF; the driver list is read again on each New or Load call
        /// rather than cached here.
        /// </summary>
        [ImportingConstructor]
        public ProgramEditorViewModel(ILoggerFacade logger, IAvailableDrivers availableDrivers, ICommonDialogService commonDialog)
        {
            _logger = logger;
            _availableDrivers = availableDrivers;
            _commonDialog = commonDialog;
        }
        #endregion

        #region Active ViewModel overrides
        /// <summary>
        /// Fixed identifier for this main view, as opposed to ViewName, which is a localized title
        /// taken from resources.
        /// </summary>
        public override string ViewId { get { return "MainView_ProgramEditor"; } }

        public override string ViewName { get { return Resources.FSDataDesktop_Views_ShellView_ProgramEditorMainViewTitle; } }
        #endregion

        public IDriverInformation SelectedDriver
        {
            get { return _selectedDriver; }
            set
            {
                // Reassigning the same driver returns here, so the region is not reloaded and no
                // notifications are raised.
                if (_selectedDriver == value) return;

                _selectedDriver = value;

                if (_selectedDriver != null)
                {
                    // The view is loaded only when the region already exists; otherwise the
                    // selection is still stored, and OnIsActiveChanged can load the view on a
                    // later activation.
                    if (RegionHelper.RegionExists("ProgrammingMainContentRegion"))
                    {
                        // Create the corresponding program editor view.
                        RegionHelper.LoadView("ProgrammingMainContentRegion", _selectedDriver.ProgramEditorViewName);
                    }
                }
                else
                {
                    // Clearing the selection empties the region, leaving no editor view shown.
                    RegionHelper.ClearRegion("ProgrammingMainContentRegion");
                }

                // The command getters read below also build any command not yet created, so all
                // four commands exist after the first selection change.
                OnPropertyChanged("SelectedDriver");

                // Sometimes the commands are called before the ProgronEditorEventHandler has
                // processed the event, resulting in the wrong CanExecute for the button.  If we broadcast
                // the CanExecute changes independently instead of though events, we avoid this problem.

                ((DelegateCommand)NewProgramCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)LoadProgramFromFileCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)SaveProgramToFileCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)RestoreDefaultsCommand).RaiseCanExecuteChanged();
            }
        }

        #region New Program command
        public ICommand NewProgramCommand
        {
            // NewProgramEnabled always returns true, so this command is never disabled.
            get { return _newProgramCommand ?? (_newProgramCommand = new DelegateCommand(OnNewProgram, NewProgramEnabled)); }
        }

        private static bool NewProgramEnabled() { return true; }

        private void OnNewProgram()
        {
            // The finally block re-queries Save and Restore Defaults even after a cancel or an
            // error, because SelectedDriver may already have changed.
            try
            {
                // With exactly one editor-capable driver the dialog is skipped; with zero, or with
                // two or more (for example three), the user picks a model in the dialog instead.
                if (_availableDrivers.DriverList.Count(x => x.IsProgramEditorViewSupported) == 1)
                {
                    // Setting SelectedDriver first runs the setter's region load and CanExecute
                    // updates before the New event is published.
                    SelectedDriver = _availableDrivers.DriverList.First(driver => driver.IsProgramEditorViewSupported);

                    // The last argument is true here, while the dialog path passes the dialog's
                    // ModelTypeAdvanced value.
                    ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ProgramEditorEvent>().Publish(new ProgramEditorEventInfo(SelectedDriver.DriverName, ProgramEditorEventInfo.ProgramEditorEventType.New, true));
                }
                else
                {
                    // Show the instrument select model list so the user can pick a model.
                    var viewModel = new SelectInstrumentDialogViewModel();
                    // The dialog is constructed with false for New and with true in
                    // OnLoadProgramFromFile.
                    var view = new SelectInstrumentDialogView(false);

                    var result = _commonDialog.ShowDialogWithResult(view, viewModel);

                    // A null or false dialog result means the user cancelled; returning here still
                    // runs the finally block.
                    if (result == null || result == false) return;

                    var model = viewModel.SelectedInstrumentType;
                    // Maps the chosen instrument type name to its driver; if no driver has that
                    // name, First throws InvalidOperationException, which the catch below logs and
                    // rethrows.
                    SelectedDriver = _availableDrivers.DriverList.First(x => x.InstrumentTypeName == model);
                    
                    ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ProgramEditorEvent>().Publish(new ProgramEditorEventInfo(SelectedDriver.DriverName, ProgramEditorEventInfo.ProgramEditorEventType.New, viewModel.ModelTypeAdvanced));
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged first; only AppException is shown in a message box,
                // and any other is rethrown with throw, keeping its stack trace.
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);

                if (ex is AppException)
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                else
                    throw;
            }
            finally
            {
                ((DelegateCommand)SaveProgramToFileCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)RestoreDefaultsCommand).RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region Load Program From File command
        public ICommand LoadProgramFromFileCommand
        {
            get { return _loadProgramFromFileCommand ?? (_loadProgramFromFileCommand = new DelegateCommand(OnLoadProgramFromFile, LoadProgramFromFileEnabled)); }
        }

        /// <summary>
        /// Like New, Load is always enabled.
        /// </summary>
        private static bool LoadProgramFromFileEnabled() { return true; }

        private void OnLoadProgramFromFile()
        {
            try
            {
                // Same single-driver shortcut as OnNewProgram, but the published event type is
                // Load.
                if (_availableDrivers.DriverList.Count(x => x.IsProgramEditorViewSupported) == 1)
                {
                    SelectedDriver = _availableDrivers.DriverList.First(driver => driver.IsProgramEditorViewSupported);

                    ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ProgramEditorEvent>().Publish(new ProgramEditorEventInfo(SelectedDriver.DriverName, ProgramEditorEventInfo.ProgramEditorEventType.Load, true));
                }
                else
                {
                    // Show the instrument select model list so the user can pick a model.
                    var viewModel = new SelectInstrumentDialogViewModel();
                    var view = new SelectInstrumentDialogView(true);

                    var result = _commonDialog.ShowDialogWithResult(view, viewModel);

                    if (result == null || result == false) return;

                    var model = viewModel.SelectedInstrumentType;
                    SelectedDriver = _availableDrivers.DriverList.First(x => x.InstrumentTypeName == model);

                    // The Load event always passes true as its last argument, not the dialog's
                    // ModelTypeAdvanced value.
                    ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ProgramEditorEvent>().Publish(new ProgramEditorEventInfo(SelectedDriver.DriverName, ProgramEditorEventInfo.ProgramEditorEventType.Load, true));
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);

                if (ex is AppException)
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                else
                    throw;
            }
            finally
            {
                ((DelegateCommand)SaveProgramToFileCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)RestoreDefaultsCommand).RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region Save Program To File command
        public ICommand SaveProgramToFileCommand
        {
            get { return _saveProgramToFileCommand ?? (_saveProgramToFileCommand = new DelegateCommand(OnSaveProgramToFile, SaveProgramToFileEnabled)); }
        }

        /// <summary>
        /// Enabled as soon as a driver is selected; re-queried by the SelectedDriver setter and by
        /// the New, Load and Restore Defaults handlers.
        /// </summary>
        private bool SaveProgramToFileEnabled() { return SelectedDriver != null; }

        private void OnSaveProgramToFile()
        {
            try
            {
                // Saving only publishes a Save event carrying the selected driver's name; the
                // selection is not changed, so command state is not re-queried here.
                ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ProgramEditorEvent>().Publish(new ProgramEditorEventInfo(SelectedDriver.DriverName, ProgramEditorEventInfo.ProgramEditorEventType.Save, true));
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);

                if (ex is AppException)
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                else
                    throw;
            }
        }
        #endregion

        #region Restore Defaults command
        public ICommand RestoreDefaultsCommand
        {
            get { return _restoreDefaultsCommand ?? (_restoreDefaultsCommand = new DelegateCommand(OnRestoreDefaults, RestoreDefaultsEnabled)); }
        }

        /// <summary>
        /// Same rule as Save: enabled only while a driver is selected.
        /// </summary>
        private bool RestoreDefaultsEnabled() { return SelectedDriver != null; }

        private void OnRestoreDefaults()
        {
            try
            {
                // Returns early without a driver, a case callers of Execute can reach if they do
                // not check CanExecute first.
                if (SelectedDriver == null) return;

                // Reloads the driver's editor view and then publishes ResetView for it; unlike the
                // setter, this does not check RegionExists first.
                RegionHelper.LoadView("ProgrammingMainContentRegion", SelectedDriver.ProgramEditorViewName);

                ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ProgramEditorEvent>().Publish(new ProgramEditorEventInfo(SelectedDriver.DriverName, ProgramEditorEventInfo.ProgramEditorEventType.ResetView, true));
            }
            catch (Exception ex)
            {
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);

                if (ex is AppException)
                    _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
                else
                    throw;
            }
            finally
            {
                ((DelegateCommand)SaveProgramToFileCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)RestoreDefaultsCommand).RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Runs on both activation and deactivation; when a driver is selected and the region
        /// exists, that driver's editor view is loaded again.
        /// </summary>
        protected override void OnIsActiveChanged(EventArgs e)
        {
            try
            {
                _logger.Log(IsActive ? "ProgramEditorViewModel activated" : "ProgramEditorViewModel deactivated", Category.Debug, Priority.None);

                // With no driver there is nothing to load; the finally block still raises the
                // property refresh.
                if (SelectedDriver == null) return;

                // If the MainContentRegion exists, load the current instrument's program editor view
                if (RegionHelper.RegionExists("ProgrammingMainContentRegion"))
                {
                    RegionHelper.LoadView("ProgrammingMainContentRegion", SelectedDriver.ProgramEditorViewName);
                }
            }
            catch (ArgumentNullException ex)
            {
                // Only ArgumentNullException is caught and logged here; any other exception
                // propagates after the finally block runs.
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
            }
            finally
            {
                // Passes null as the property name, which WPF bindings treat as every property
                // having changed, so all bindings refresh on each activation change.
                OnPropertyChanged(null);
            }
        }
        #endregion
    }
}
