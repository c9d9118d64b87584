/*
 * Opens the FS950 program's modal dialogs, each built from a WPF view window and its view model,
 * and offers them as one shared service through MEF. Each method that has a view to show follows
 * the same path: log the call, build the view and a view model from the caller's arguments, bind
 * them through DataContext, let the view model close the window through its CloseWindowEvent,
 * attach the caller's owner window when there is one, and block in ShowDialog. Where a method
 * returns a value or writes a ref parameter, it reads the view model after ShowDialog returns and
 * before the finally block disposes it. The only state kept between calls is the injected logger.
 */
namespace Garlavia.Melmedor.FS950.Dialogs
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using Dialogs.AddChannelAlarmDialog;
    using Dialogs.AddSystemAlarmDialog;
    using Dialogs.AV9000;
    using Dialogs.BL9000;
    using Dialogs.ClearData;
    using Dialogs.DownloadData;
    using Dialogs.FirmwareUpdate;
    using Dialogs.FloDar;
    using Dialogs.FloTote;
    using Dialogs.ModemInfo;
    using Dialogs.ProgramFS950Dialog;
    using Dialogs.ProgramSensorMismatch;
    using Dialogs.RestoreFactoryDefaults;
    using Dialogs.SelectProgramUnitsDialog;
    using Dialogs.SensorDiagnosticDialog;
    using Dialogs.US9000;
    using DataModel;
    using Infrastructure.ViewModels;

    using Microsoft.Practices.Prism.Logging;

    using Communications;
    using Comparables;
    using Infrastructure;
    using Programming;
    using ViewModels;

    using Modbus.Garlavia.FS950.Enumerations;

    /// <summary>
    /// Exported under the interface contract with a Shared creation policy, so a MEF container
    /// hands one instance to every importer. This works because no method stores anything per call:
    /// each dialog and view model lives only in local variables.
    /// </summary>
    [Export(typeof(IFS950DialogService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FS950DialogService : IFS950DialogService
    {
        /// <summary>
        /// Used only to write a Debug-category trace line when the service is built and at the
        /// start of each method. It carries no dialog state.
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// MEF supplies the logger when it creates the shared instance. The constructor logs at
        /// once, so a null logger would throw here rather than at the first dialog call.
        /// </summary>
        [ImportingConstructor]
        public FS950DialogService(ILoggerFacade logger)
        {
            _logger = logger;
            _logger.Log("FS950DialogService created successfully.", Category.Debug, Priority.None);
        }

        /// <summary>
        /// Shows the clear-data dialog modally. The view model takes no arguments, nothing is
        /// returned, and the method returns only after the window has closed.
        /// </summary>
        public void ShowClearDataDialog(object owner)
        {
            _logger.Log("FS950DialogService.ShowClearDataDialog().", Category.Debug, Priority.None);
            var dlgView = new ClearDataDialogView();
            var viewModel = new ClearDataDialogViewModel();
            dlgView.DataContext = viewModel;
            // The view model raises CloseWindowEvent to close its own window without holding a
            // reference to the view. The handler captures dlgView, so the subscription ties this
            // window to this view model only.
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                // A WPF window may only be touched from the thread that owns its dispatcher.
                // CheckAccess is true on that thread, so the close runs directly. An event raised
                // on a background thread is instead marshalled with Dispatcher.Invoke, which
                // blocks the raising thread until the close has run. Calling Close directly from
                // another thread would throw InvalidOperationException.
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            // The owner arrives as object, so a null or non-Window value is ignored and the dialog
            // is shown without an owner. With one, WPF keeps the dialog above that window and
            // minimizes and restores the two together.
            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            // ShowDialog blocks here, pumping messages, until the window closes. The finally block
            // disposes the view model whether the dialog ends normally or by an exception.
            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                // Dispose runs only after the window has closed, so the view model is never
                // disposed while the open view is still bound to it.
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the download dialog modally. allowFileOpen goes unchanged to the view model
        /// constructor, which decides what the flag enables, and no result comes back to the
        /// caller.
        /// </summary>
        public void ShowDownloadDialog(object owner, bool allowFileOpen)
        {
            _logger.Log("FS950DialogService.ShowDownloadDialog().", Category.Debug, Priority.None);
            var dlgView = new DownloadDataDialogView();
            var viewModel = new DownloadDataDialogViewModel(allowFileOpen);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            dlgView.ShowDialog();
        }

        /// <summary>
        /// Same modal pattern for the firmware update dialog. The view model gets no arguments from
        /// the caller, and the method reports nothing about the outcome.
        /// </summary>
        public void ShowFirmwareUpdateDialog(object owner)
        {
            _logger.Log("FS950DialogService.ShowFirmwareUpdateDialog().", Category.Debug, Priority.None);
            var dlgView = new FirmwareUpdateDialogView();
            var viewModel = new FirmwareUpdateDialogViewModel();
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Restore-factory-defaults dialog with the same pattern. This method passes the
        /// parameterless view model no connection or data and reports back no result.
        /// </summary>
        public void ShowRestoreFactoryDefaultsDialog(object owner)
        {
            _logger.Log("FS950DialogService.ShowRestoreFactoryDefaultsDialog().", Category.Debug, Priority.None);
            var dlgView = new RestoreFactoryDefaultsDialogView();
            var viewModel = new RestoreFactoryDefaultsDialogViewModel();
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Passes the caller's programming data and alarms view model into the dialog's view model.
        /// The method itself returns nothing, so any result of the dialog has to be read from state
        /// the caller shares with it.
        /// </summary>
        public void ShowAddChannelAlarmDialog(object owner, IProgrammingData programmingData,
            ProgramAlarmsViewModel programAlarmsViewModel)
        {
            _logger.Log("FS950DialogService.ShowAddChannelAlarmDialog().", Category.Debug, Priority.None);
            var dlgView = new AddChannelAlarmDialogView();
            var viewModel = new AddChannelAlarmDialogViewModel(programmingData, programAlarmsViewModel);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Modem information dialog with the same pattern: a parameterless view model, disposal
        /// after close and no return value.
        /// </summary>
        public void ShowModemInfoDialog(object owner)
        {
            _logger.Log("FS950DialogService.ShowModemInfoDialog().", Category.Debug, Priority.None);
            var dlgView = new ModemInfoView();
            var viewModel = new ModemInfoViewModel();
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// shows the specified setup wizard dialog
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="programmingData">The programming data.</param>
        /// <param name="portNumber">The port number.</param>
        /// <param name="sensorType">Type of the sensor.</param>
        /// <returns><c>true</c> if the wizard completed all the way; otherwise false</returns>
        public bool ShowSetupWizardDialog(object owner, IProgrammingData programmingData, byte portNumber, Modbus.Garlavia.FS950.Enumerations.SensorType sensorType)
        {
            // Logs the port number and sensor type first, so a trace shows which wizard was
            // requested even when the type has none and the call returns false.
            _logger.Log(
                $"FS950DialogService.ShowSetupWizardDialog(). portNumber: {portNumber}, sensorType: {sensorType}", Category.Debug, Priority.None);

            Window dlgView;
            ViewModelBase viewModel;
            // The sensor type picks a matching pair of view and view model classes from the setup
            // wizard namespaces. Every wizard view model is built from the same programming data
            // and port number. The pair is held through the Window and ViewModelBase base types so
            // that the code after the switch is shared.
            switch (sensorType)
            {
                case Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000:
                    dlgView = new Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog.SetupWizardDialogView();
                    viewModel = new Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog.SetupWizardDialogViewModel(programmingData, portNumber);
                    break;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.US900X:
                    dlgView = new Dialogs.SetupWizardDialogs.US900XSetupWizardDialog.SetupWizardDialogView();
                    viewModel = new Dialogs.SetupWizardDialogs.US900XSetupWizardDialog.SetupWizardDialogViewModel(programmingData, portNumber);
                    break;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote:
                    dlgView = new Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog.SetupWizardDialogView();
                    viewModel = new Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog.SetupWizardDialogViewModel(programmingData, portNumber);
                    break;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar:
                    dlgView = new Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.SetupWizardDialogView();
                    viewModel = new Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.SetupWizardDialogViewModel(programmingData, portNumber);
                    break;
                // Any other sensor type has no wizard. The method returns false before creating a
                // window or view model, so there is nothing to dispose, and the caller cannot tell
                // this apart from a wizard that reports it did not finish.
                default:
                    return false;
            }
            // Reached only from the four handled cases, so both locals are set by this point.
            dlgView.DataContext = viewModel;
            // Subscribed through the ViewModelBase type, so every wizard view model closes its
            // window the same way, whatever the sensor type.
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(() => dlgView.Close()));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
                // The return expression reads IsFinished before the finally block disposes the
                // view model. Each wizard view model is read through SetupWizardViewModelBase, so
                // each must derive from it; otherwise the as-cast yields null and the property
                // read throws.
                return (viewModel as Dialogs.SetupWizardDialogs.SetupWizardViewModelBase).IsFinished;
            }
            finally
            {
                // Disposal runs on every path out of the try, including the return above.
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// shows the dialog for updating the program units
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="levelUnit">[ref] Level Unit</param>
        /// <param name="velocityUnit">[ref] Velocity Unit</param>
        /// <param name="flowUnit">[ref] Flow Unit</param>
        /// <returns><c>true</c> if the settings were applied; otherwise false</returns>
        public bool ShowProgramUnitsDialog(object owner, ref UnitType levelUnit, ref UnitType velocityUnit, ref UnitType flowUnit)
        {
            _logger.Log("FS950DialogService.ShowProgramUnitsDialog().", Category.Debug, Priority.None);
            var dlgView = new SelectProgramUnitsDialogView();
            // Wraps the caller's three UnitType values in MeasurementUnitComparable objects so the
            // view model's selections start at the current units. The ref parameters themselves
            // stay untouched until the dialog reports success.
            var viewModel = new SelectProgramUnitsDialogViewModel
                {
                    SelectedLevelUnit = new MeasurementUnitComparable(levelUnit),
                    SelectedVelocityUnit = new MeasurementUnitComparable(velocityUnit),
                    SelectedFlowUnit = new MeasurementUnitComparable(flowUnit)
                };
            dlgView.DataContext = viewModel;
            // Unlike the other dialogs, this one closes by setting DialogResult. On a modal window
            // that both closes it and becomes the value ShowDialog returns; the view model asks to
            // close only from OK, so the result is true, and closing the window otherwise cancels.
            // The dispatcher check is the same as in the other methods.
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.DialogResult = true;
                else
                    dlgView.Dispatcher.Invoke(new System.Action(() => dlgView.DialogResult = true));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            // Assigned on both branches inside the try, so it is set when the finally block has
            // run and the method returns it.
            bool returnStatus;
            try
            {
                // ShowDialog returns a nullable bool. Comparing it with true treats both false and
                // null as not applied.
                var dialogResult = dlgView.ShowDialog();
                if (dialogResult == true)
                {
                    // Unwraps the selected wrappers back into UnitType values and writes them to
                    // the ref parameters. For example, if the caller passes units A, B and C and
                    // the user changes only the flow unit before confirming, levelUnit and
                    // velocityUnit come back as A and B and flowUnit as the new choice.
                    levelUnit = viewModel.SelectedLevelUnit.MeasurementUnit;
                    velocityUnit = viewModel.SelectedVelocityUnit.MeasurementUnit;
                    flowUnit = viewModel.SelectedFlowUnit.MeasurementUnit;
                    returnStatus = true;
                }
                else
                {
                    // When the dialog was not confirmed, the method returns false and leaves all
                    // three ref parameters exactly as they were passed in.
                    returnStatus = false;
                }
            }
            finally
            {
                // Runs after the unit values have been copied out, so disposing the view model
                // cannot change what the caller receives.
                viewModel.Dispose();
            }
            return returnStatus;
        }

        /// <summary>
        /// Shows the program FS950 dialog.
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="fs950Connection">The FS950 connection.</param>
        /// <param name="programmingData">The programming data.</param>
        /// <returns><c>true</c> if the settings were successfully saved to the FS950;
        /// <c>false</c> if the settings were not saved to the FS950</returns>
        public bool ShowProgramFS950Dialog(object owner, IFS950Connection fs950Connection, IProgrammingData programmingData)
        {
            // Shows the program-FS950 dialog with the caller's connection and programming data.
            // The result comes from the view model's SettingsWrittenSuccessfully flag, not from
            // the window's DialogResult.
            _logger.Log("FS950DialogService.ShowProgramFS950Dialog().", Category.Debug, Priority.None);
            var dlgView = new ProgramFS950DialogView();
            // The connection object is handed over as is; this method neither opens nor checks it,
            // so how it is used is up to the view model.
            var viewModel = new ProgramFS950DialogViewModel(fs950Connection, programmingData);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
                // Read after ShowDialog returns and before the finally block disposes the view
                // model. If ShowDialog throws, no value is returned and the exception reaches the
                // caller after disposal.
                return viewModel.SettingsWrittenSuccessfully;
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the FloDar site multi calibration calc dialog.
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="sensorPortManager">The sensor port manager.</param>
        public void ShowFloDarSiteMultCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            // FloDar site multiplier calculator: the sensor port manager is the view model's only
            // input and nothing is returned. Like the other calculator dialogs that take a
            // SensorPortManager, it differs from them only in its view and view model classes.
            // Those classes are qualified by sensor namespace wherever class names repeat.
            _logger.Log("FS950DialogService.ShowFloDarSiteMultCalcDialog().", Category.Debug, Priority.None);
            var dlgView = new FloDar.SiteMultCalcDialogView();
            var viewModel = new FloDar.SiteMultCalcDialogViewModel(sensorPortManager);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the FloDar sensor height cal calc dialog.
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="sensorPortManager">The sensor port manager.</param>
        public void ShowFloDarSensorHeightCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            // FloDar sensor-height calculator. Its class names are unqualified, which resolves
            // only while just one imported namespace declares them.
            _logger.Log("FS950DialogService.ShowFloDarSensorHeightCalcDialog().", Category.Debug, Priority.None);
            var dlgView = new SensorHeightCalcDialogView();
            var viewModel = new SensorHeightCalcDialogViewModel(sensorPortManager);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the FloDar surcharge level cal calc dialog.
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="sensorPortManager">The sensor port manager.</param>
        public void ShowFloDarSurchargeLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            // FloDar surcharge-level calculator with the same shape. The sensor port manager is
            // its only input, and the view model is disposed once the window closes.
            _logger.Log("FS950DialogService.ShowFloDarSurchargeLevelCalCalcDialog().", Category.Debug, Priority.None);
            var dlgView = new SurchargeLevelCalCalcDialogView();
            var viewModel = new SurchargeLevelCalCalcDialogViewModel(sensorPortManager);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(() => dlgView.Close()));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the US9000 level cal calc dialog.
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="sensorPortManager">The sensor port manager.</param>
        public void ShowUS9000LevelCalCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            // US9000 level calibration calculator built on the sensor port manager. The US9000
            // prefix separates its classes from the other sensors' LevelCalCalc classes of the
            // same name.
            _logger.Log("FS950DialogService.ShowUS9000LevelCalCalcDialog().", Category.Debug, Priority.None);
            var dlgView = new US9000.LevelCalCalcDialogView();
            var viewModel = new US9000.LevelCalCalcDialogViewModel(sensorPortManager);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            dlgView.ShowDialog();
        }

        /// <summary>
        /// Shows the sensor diagnostic dialog.
        /// </summary>
        /// <param name="owner">The owning window.</param>
        public void ShowSensorDiagnosticDialog(object owner, SensorDiagnosticRecord sensorDiagnosticRecord)
        {
            // Builds the view model from a SensorDiagnosticRecord supplied by the caller instead
            // of a sensor port manager. Nothing is returned.
            _logger.Log("FS950DialogService.ShowSensorDiagnosticDialog().", Category.Debug, Priority.None);
            var dlgView = new SensorDiagnosticDialogView();
            var viewModel = new SensorDiagnosticDialogViewModel(sensorDiagnosticRecord);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the program sensor mismatch dialog.
        /// </summary>
        /// <param name="owner">The owning window.</param>
        /// <param name="useExisting">[ref] if true, use sensors present in the existing program</param>
        public void ShowProgramSensorMismatchDialog(object owner, ref bool useExisting)
        {
            _logger.Log("FS950DialogService.ShowProgramSensorMismatchDialog().", Category.Debug, Priority.None);
            var dlgView = new ProgramSensorMismatchView();
            // Passes the caller's current useExisting to the view model's constructor.
            var viewModel = new ProgramSensorMismatchViewModel(useExisting);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
                // Copied back only if ShowDialog returns normally. However the window was closed,
                // the view model's UseExisting at that moment becomes the caller's value. If
                // ShowDialog throws, the ref parameter keeps its input value, and disposal still
                // follows.
                useExisting = viewModel.UseExisting;
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the "Start Purge" dialog.
        /// </summary>
        /// <param name="owner">The owning window.</param>
        /// <param name="sensorPortManager">The sensor port manager.</param>
        public void ShowStartPurgeDialog(object owner, SensorPortManager sensorPortManager)
        {
            // The purge dialog uses the purge-rate calculator view and view model, built on the
            // sensor port manager like the calibration dialogs and disposed after the window
            // closes.
            _logger.Log("FS950DialogService.ShowProgramSensorMismatchDialog().", Category.Debug, Priority.None);
            var dlgView = new PurgeRateCalcDialogView();
            var viewModel = new PurgeRateCalcDialogViewModel(sensorPortManager);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the AV9000 level cal calc dialog.
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="sensorPortManager">The sensor port manager.</param>
        public void ShowAV9000LevelCalCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            // AV9000 level calibration calculator. Its classes are namespace-qualified because
            // other sensor namespaces declare classes of the same name.
            _logger.Log("FS950DialogService.ShowAV9000LevelCalCalcDialog().", Category.Debug, Priority.None);
            var dlgView = new AV9000.LevelCalCalcDialogView();
            var viewModel = new AV9000.LevelCalCalcDialogViewModel(sensorPortManager);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the AV9000 site mult calc dialog.
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="sensorPortManager">The sensor port manager.</param>
        public void ShowAV9000SiteMultCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            // AV9000 site multiplier calculator. The AV9000 prefix separates it from the FloDar
            // class of the same name used above.
            _logger.Log("FL900DialogService.ShowAV9000SiteMultCalcDialog().", Category.Debug, Priority.None);
            var dlgView = new AV9000.SiteMultCalcDialogView();
            var viewModel = new AV9000.SiteMultCalcDialogViewModel(sensorPortManager);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the FloTote site coef calc dialog.
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="sensorPortManager">The sensor port manager.</param>
        public void ShowFloToteSiteCoefCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            // FloTote site coefficient calculator, built on the sensor port manager and disposed
            // after its window closes.
            _logger.Log("FL900DialogService.ShowFloToteSiteCoefCalcDialog().", Category.Debug, Priority.None);
            var dlgView = new SiteCoefCalcDialogView();
            var viewModel = new SiteCoefCalcDialogViewModel(sensorPortManager);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the FloTote level cal calc dialog.
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="sensorPortManager">The sensor port manager.</param>
        public void ShowFloToteLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            // FloTote level calibration calculator, qualified like the other LevelCalCalc dialogs
            // and following the same close and dispose order.
            _logger.Log("FL900DialogService.ShowFloToteLevelCalCalcDialog().", Category.Debug, Priority.None);
            var dlgView = new FloTote.LevelCalCalcDialogView();
            var viewModel = new FloTote.LevelCalCalcDialogViewModel(sensorPortManager);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the FloDar level cal calc dialog.
        /// </summary>
        /// <param name="owner">The parent window that owns this dialog.</param>
        /// <param name="sensorPortManager">The sensor port manager.</param>
        public void ShowFloDarLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            // FloDar level calibration calculator with the same pattern. The FloDar prefix keeps
            // it apart from the other sensors' LevelCalCalc classes.
            _logger.Log("FL900DialogService.ShowFloDarLevelCalCalcDialog().", Category.Debug, Priority.None);
            var dlgView = new FloDar.LevelCalCalcDialogView();
            var viewModel = new FloDar.LevelCalCalcDialogViewModel(sensorPortManager);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows the BL9000 level cal calc dialog.
        /// </summary>
        /// <param name="owner">The owning window.</param>
        /// <param name="sensorPortManager">The sensor port manager.</param>
        public void ShowBL9000LevelCalCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            // BL9000 level calibration calculator. As elsewhere, its finally block disposes the
            // view model only after the modal window has closed.
            _logger.Log("FS950DialogService.ShowAV9000LevelCalCalcDialog().", Category.Debug, Priority.None);
            var dlgView = new BL9000.LevelCalCalcDialogView();
            var viewModel = new BL9000.LevelCalCalcDialogViewModel(sensorPortManager);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        public void ShowAddSystemAlarmDialog(object owner, IProgrammingData programmingData,
            ProgramAlarmsViewModel programAlarmsViewModel)
        {
            // Counterpart of the channel-alarm dialog for system alarms. It takes the same
            // programming data and alarms view model and returns nothing.
            _logger.Log("FS950DialogService.ShowAddSystemAlarmDialog().", Category.Debug, Priority.None);
            var dlgView = new AddSystemAlarmDialogView();
            var viewModel = new AddSystemAlarmDialogViewModel(programmingData, programAlarmsViewModel);
            dlgView.DataContext = viewModel;
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new System.Action(dlgView.Close));
            };

            var ownerWindow = owner as Window;
            if (ownerWindow != null)
                dlgView.Owner = ownerWindow;

            try
            {
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }
    }
}
