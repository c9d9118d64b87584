/*
 * Opens the application's modal WPF dialogs, one method per dialog, and hands each dialog's
 * results back to the caller. Each method follows the same sequence. It creates a view and a view
 * model, makes the view model the view's DataContext, and subscribes to the view model's
 * CloseWindowEvent so the view model can close its window. It sets the owner when one is given,
 * then blocks in ShowDialog. Where a method returns results, it reads them from the view model
 * after ShowDialog returns and before the view model is disposed. The instance keeps only a logger
 * and a fixed culture, so separate calls share no dialog state.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Windows;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Dialogs.AddChannelAlarmDialog;
using Garlavia.Melmedor.FL900.Dialogs.AV9000;
using Garlavia.Melmedor.FL900.Dialogs.ClearData;
using Garlavia.Melmedor.FL900.Dialogs.DownloadData;
using Garlavia.Melmedor.FL900.Dialogs.FirmwareUpdate;
using Garlavia.Melmedor.FL900.Dialogs.FloDar;
using Garlavia.Melmedor.FL900.Dialogs.FloTote;
using Garlavia.Melmedor.FL900.Dialogs.ModemInfo;
using Garlavia.Melmedor.FL900.Dialogs.ProgramFL900Dialog;
using Garlavia.Melmedor.FL900.Dialogs.ProgramSensorMismatch;
using Garlavia.Melmedor.FL900.Dialogs.RestoreFactoryDefaults;
using Garlavia.Melmedor.FL900.Dialogs.SelectProgramUnitsDialog;
using Garlavia.Melmedor.FL900.Dialogs.SensorDiagnosticDialog;
using Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog;
using Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog;
using Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog;
using Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog;
using Garlavia.Melmedor.FL900.Dialogs.US9000;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.Services;
using Microsoft.Practices.Prism.Logging;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Dialogs
{
    /// <summary>
    /// MEF exports the service under IFL900DialogService, and the Shared policy makes the container
    /// hand the same instance to every importer. That is why each method keeps its view and view
    /// model in locals rather than in fields.
    /// </summary>
    [Export(typeof(IFL900DialogService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FL900DialogService : IFL900DialogService
    {
        /// <summary>
        /// Receives one debug entry when the instance is built and one at the start of each dialog
        /// method.
        /// </summary>
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// A fixed en-US culture, so the formatted log line in ShowSetupWizardDialog does not
        /// depend on the current thread's culture.
        /// </summary>
        private readonly IFormatProvider _enUSCulture;

        /// <summary>
        /// MEF calls this constructor and supplies the logger from the container.
        /// </summary>
        [ImportingConstructor]
        public FL900DialogService(ILoggerFacade logger)
        {
            // GetCultureInfo returns a cached, read-only CultureInfo, so storing it in a field
            // needs no copy.
            _enUSCulture = CultureInfo.GetCultureInfo("en-US");
            _logger = logger;
            _logger.Log("FL900DialogService created successfully.", Category.Debug, Priority.None);
        }

        #region IFL900DialogService Members

        /// <summary>
        /// Gives programmingData to the alarm view model and shows the dialog modally. After the
        /// dialog closes, this method reads nothing back from the view model.
        /// </summary>
        public void ShowAddChannelAlarmDialog(object owner, IProgrammingData programmingData)
        {
            _logger.Log("FL900DialogService.ShowAddChannelAlarmDialog().", Category.Debug, Priority.None);

            var dlgView = new AddChannelAlarmDialogView();
            var viewModel = new AddChannelAlarmDialogViewModel(programmingData);

            // DataContext is set before ShowDialog so the view's bindings find the view model when
            // the window loads.
            dlgView.DataContext = viewModel;

            // The view model can raise CloseWindowEvent on any thread. CheckAccess is true only on
            // the thread that owns the window's dispatcher. On any other thread, Invoke runs Close
            // synchronously on the UI thread, because calling a WPF window from another thread
            // throws InvalidOperationException.
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            // owner is typed as object. The as-cast gives null for a null owner or for anything
            // that is not a Window, and in that case the dialog simply opens without an owner.
            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

            try
            {
                // ShowDialog runs a nested message loop and does not return until the window
                // closes.
                dlgView.ShowDialog();
            }
            finally
            {
                // Disposing in finally releases the view model even when ShowDialog throws.
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Picks one of four wizard view/view-model pairs by sensorType and passes programmingData
        /// and portNumber to the view model. It returns the wizard's IsFinished flag. For any other
        /// sensor type it returns false at once, without creating a window.
        /// </summary>
        public bool ShowSetupWizardDialog(object owner, IProgrammingData programmingData, byte portNumber, TNBLSensorTypes.eSensorTypeID sensorType)
        {
            // The en-US culture keeps this message's formatting the same on every machine. The
            // enum value prints as its name, for example "sensorType: FloDar".
            _logger.Log(string.Format(_enUSCulture, "FL900DialogService.ShowSetupWizardDialog(). portNumber: {0}, sensorType: {1}", portNumber, sensorType), Category.Debug, Priority.None);

            // Typed as Window and ViewModelBase so that the four wizard types can share the setup
            // code after the switch.
            Window dlgView;
            Garlavia.Melmedor.Infrastructure.ViewModels.ViewModelBase viewModel;

            // Example: FloTote selects the FloTote wizard pair and falls through to the shared
            // code. A sensor type without a case hits default and returns false, before any view
            // or view model exists, so nothing needs disposing.
            switch (sensorType)
            {
                case TNBLSensorTypes.eSensorTypeID.AV9000:
                    // Every wizard namespace defines classes named SetupWizardDialogView and
                    // SetupWizardDialogViewModel, so the namespace prefix is what selects the
                    // sensor-specific wizard.
                    dlgView = new SetupWizardDialogs.AV9000SetupWizardDialog.SetupWizardDialogView();
                    viewModel = new SetupWizardDialogs.AV9000SetupWizardDialog.SetupWizardDialogViewModel(programmingData, portNumber);
                    break;
                case TNBLSensorTypes.eSensorTypeID.US900X:
                    dlgView = new SetupWizardDialogs.US900XSetupWizardDialog.SetupWizardDialogView();
                    viewModel = new SetupWizardDialogs.US900XSetupWizardDialog.SetupWizardDialogViewModel(programmingData, portNumber);
                    break;
                case TNBLSensorTypes.eSensorTypeID.FloTote:
                    dlgView = new SetupWizardDialogs.FloToteSetupWizardDialog.SetupWizardDialogView();
                    viewModel = new SetupWizardDialogs.FloToteSetupWizardDialog.SetupWizardDialogViewModel(programmingData, portNumber);
                    break;
                case TNBLSensorTypes.eSensorTypeID.FloDar:
                    dlgView = new SetupWizardDialogs.FloDarSetupWizardDialog.SetupWizardDialogView();
                    viewModel = new SetupWizardDialogs.FloDarSetupWizardDialog.SetupWizardDialogViewModel(programmingData, portNumber);
                    break;
                default:
                    return false;
            }

            // Bindings resolve against whichever wizard view model the switch chose.
            dlgView.DataContext = viewModel;

            // Same close pattern as the other dialogs: close directly on the UI thread, otherwise
            // marshal Close there with Invoke.
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(() =>
                    {
                        dlgView.Close();
                    }), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

            // Declared outside the try so it can be returned after the finally block has disposed
            // the view model.
            bool isSetupWizardFinished;
            try
            {
                dlgView.ShowDialog();
                // IsFinished is read from the shared wizard base type after the window closes and
                // before Dispose runs in finally, so the value comes from a live view model.
                isSetupWizardFinished = (viewModel as SetupWizardDialogs.SetupWizardViewModelBase).IsFinished;
            }
            finally
            {
                viewModel.Dispose();
            }

            return isSetupWizardFinished;
        }

        /// <summary>
        /// The three ref unit IDs do two jobs: they seed the dialog's initial selections, and they
        /// receive the user's choices. They change only when the dialog ends through the view
        /// model's close event.
        /// </summary>
        public bool ShowProgramUnitsDialog(object owner, ref TNBLUnits.eNBLUnitID levelUnit, ref TNBLUnits.eNBLUnitID velocityUnit, ref TNBLUnits.eNBLUnitID flowUnit)
        {
            _logger.Log("FL900DialogService.ShowProgramUnitsDialog().", Category.Debug, Priority.None);

            var dlgView = new SelectProgramUnitsDialogView();
            // Each incoming unit ID is wrapped in a MeasurementUnitComparable and set as the
            // starting selection.
            var viewModel = new SelectProgramUnitsDialogViewModel
            {
                SelectedLevelUnit = new MeasurementUnitComparable(levelUnit),
                SelectedVelocityUnit = new MeasurementUnitComparable(velocityUnit),
                SelectedFlowUnit = new MeasurementUnitComparable(flowUnit)
            };

            dlgView.DataContext = viewModel;

            // Unlike the other dialogs, this handler sets DialogResult to true instead of calling
            // Close. Setting DialogResult closes the window and makes ShowDialog return true.
            // Closing the window any other way, such as with the title-bar button, makes
            // ShowDialog return false.
            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.DialogResult = true;
                else
                    dlgView.Dispatcher.Invoke(new Action(() =>
                    {
                        dlgView.DialogResult = true;
                    }), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

            // Nullable because ShowDialog returns bool?.
            bool? result;
            try
            {
                result = dlgView.ShowDialog();
                // Only an exact true copies the selections back. Example: the caller passes
                // levelUnit U and the user dismisses the window. ShowDialog returns false,
                // levelUnit stays U, and the method returns false.
                if (result == true)
                {
                    // The selections are read before finally disposes the view model. Each is
                    // unwrapped back to its raw unit ID.
                    levelUnit = viewModel.SelectedLevelUnit.MeasurementUnit;
                    velocityUnit = viewModel.SelectedVelocityUnit.MeasurementUnit;
                    flowUnit = viewModel.SelectedFlowUnit.MeasurementUnit;
                    // Returning inside try still runs the finally block, so the view model is
                    // disposed on this path too.
                    return true;
                }
            }
            finally
            {
                viewModel.Dispose();
            }

            // Reached when the dialog closed without DialogResult being set to true, with every
            // ref argument left as passed.
            return false;
        }

        /// <summary>
        /// Gives the view model both the device connection and programmingData. It returns the view
        /// model's SettingsWrittenSuccessfully flag as it stands once the dialog has closed.
        /// </summary>
        public bool ShowProgramFL900Dialog(object owner, IFL900Connection fl900Connection, IProgrammingData programmingData)
        {
            _logger.Log("FL900DialogService.ShowProgramFL900Dialog().", Category.Debug, Priority.None);

            var dlgView = new ProgramFL900DialogView();
            var viewModel = new ProgramFL900DialogViewModel(fl900Connection, programmingData);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

            try
            {
                dlgView.ShowDialog();
                // The return value is evaluated before finally runs Dispose, so the flag is read
                // from a view model that has not yet been disposed.
                return viewModel.SettingsWrittenSuccessfully;
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Shows a calculation dialog whose view model is built on the caller's SensorPortManager.
        /// The method returns nothing and reads nothing back after the dialog closes.
        /// </summary>
        public void ShowFloDarSiteMultCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            _logger.Log("FL900DialogService.ShowFloDarSiteMultCalcDialog().", Category.Debug, Priority.None);

            // The FloDar prefix is needed because AV9000 declares classes with the same names, and
            // both namespaces are imported.
            var dlgView = new FloDar.SiteMultCalcDialogView();
            var viewModel = new FloDar.SiteMultCalcDialogViewModel(sensorPortManager);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Same modal pattern, built on the caller's SensorPortManager. Nothing is returned.
        /// </summary>
        public void ShowFloDarSensorHeightCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            _logger.Log("FL900DialogService.ShowFloDarSensorHeightCalcDialog().", Category.Debug, Priority.None);

            // No prefix is needed here, because only the imported FloDar namespace supplies
            // SensorHeightCalcDialogView.
            var dlgView = new SensorHeightCalcDialogView();
            var viewModel = new SensorHeightCalcDialogViewModel(sensorPortManager);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Same modal pattern. The view model gets the caller's SensorPortManager.
        /// </summary>
        public void ShowFloDarLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            _logger.Log("FL900DialogService.ShowFloDarLevelCalCalcDialog().", Category.Debug, Priority.None);

            // LevelCalCalcDialogView exists under FloDar, AV9000, US9000 and FloTote, so the
            // prefix chooses the FloDar version.
            var dlgView = new FloDar.LevelCalCalcDialogView();
            var viewModel = new FloDar.LevelCalCalcDialogViewModel(sensorPortManager);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Same modal pattern, built on the caller's SensorPortManager.
        /// </summary>
        public void ShowFloDarSurchargeLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            _logger.Log("FL900DialogService.ShowFloDarSurchargeLevelCalCalcDialog().", Category.Debug, Priority.None);

            // Written with the full namespace. It resolves to the same FloDar types that the
            // shorter FloDar prefix names elsewhere in this class.
            var dlgView = new Garlavia.Melmedor.FL900.Dialogs.FloDar.SurchargeLevelCalCalcDialogView();
            var viewModel = new Garlavia.Melmedor.FL900.Dialogs.FloDar.SurchargeLevelCalCalcDialogViewModel(sensorPortManager);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(() =>
                    {
                        dlgView.Close();
                    }), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Same modal pattern, with the AV9000 level view and view model built on the caller's
        /// SensorPortManager.
        /// </summary>
        public void ShowAV9000LevelCalCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            _logger.Log("FL900DialogService.ShowAV9000LevelCalCalcDialog().", Category.Debug, Priority.None);

            // The AV9000 prefix separates these from the same-named FloDar, US9000 and FloTote
            // classes.
            var dlgView = new AV9000.LevelCalCalcDialogView();
            var viewModel = new AV9000.LevelCalCalcDialogViewModel(sensorPortManager);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Same modal pattern, with the AV9000 SiteMultCalc pair built on the caller's
        /// SensorPortManager.
        /// </summary>
        public void ShowAV9000SiteMultCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            _logger.Log("FL900DialogService.ShowAV9000SiteMultCalcDialog().", Category.Debug, Priority.None);

            // AV9000 and FloDar both define SiteMultCalcDialogView, so the prefix decides which
            // one opens.
            var dlgView = new AV9000.SiteMultCalcDialogView();
            var viewModel = new AV9000.SiteMultCalcDialogViewModel(sensorPortManager);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Opens the US9000 level dialog on the caller's SensorPortManager. It returns when the
        /// window closes and reads nothing back.
        /// </summary>
        public void ShowUS9000LevelCalCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            _logger.Log("FL900DialogService.ShowUS9000LevelCalCalcDialog().", Category.Debug, Priority.None);

            // The fully qualified names choose the US9000 versions of these commonly named
            // classes.
            var dlgView = new Garlavia.Melmedor.FL900.Dialogs.US9000.LevelCalCalcDialogView();
            var viewModel = new Garlavia.Melmedor.FL900.Dialogs.US9000.LevelCalCalcDialogViewModel(sensorPortManager);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

            // ShowDialog here sits outside a try block, so an exception from the dialog propagates
            // straight to the caller.
            dlgView.ShowDialog();
        }

        /// <summary>
        /// Same modal pattern, with the FloTote level view and view model built on the caller's
        /// SensorPortManager.
        /// </summary>
        public void ShowFloToteLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            _logger.Log("FL900DialogService.ShowFloToteLevelCalCalcDialog().", Category.Debug, Priority.None);

            // The FloTote prefix separates these from the same-named FloDar, AV9000 and US9000
            // classes.
            var dlgView = new FloTote.LevelCalCalcDialogView();
            var viewModel = new FloTote.LevelCalCalcDialogViewModel(sensorPortManager);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Same modal pattern, built on the caller's SensorPortManager. Nothing is returned.
        /// </summary>
        public void ShowFloToteSiteCoefCalcDialog(object owner, SensorPortManager sensorPortManager)
        {
            _logger.Log("FL900DialogService.ShowFloToteSiteCoefCalcDialog().", Category.Debug, Priority.None);

            // Resolves through the imported FloTote namespace, the only imported source of
            // SiteCoefCalcDialogView.
            var dlgView = new SiteCoefCalcDialogView();
            var viewModel = new SiteCoefCalcDialogViewModel(sensorPortManager);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Passes allowFileOpen to the download view model's constructor, then shows the dialog.
        /// The method returns when the window closes and reads no result back.
        /// </summary>
        public void ShowDownloadDialog(object owner, bool allowFileOpen)
        {
            _logger.Log("FL900DialogService.ShowDownloadDialog().", Category.Debug, Priority.None);

            var dlgView = new DownloadDataDialogView();
            var viewModel = new DownloadDataDialogViewModel(allowFileOpen);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

            // ShowDialog runs outside a try block here, so an exception from the dialog propagates
            // straight to the caller.
            dlgView.ShowDialog();
        }

        /// <summary>
        /// Takes nothing but the owner. The view model is built with no arguments, and the method
        /// returns nothing after the dialog closes.
        /// </summary>
        public void ShowClearDataDialog(object owner)
        {
            _logger.Log("FL900DialogService.ShowClearDataDialog().", Category.Debug, Priority.None);

            var dlgView = new ClearDataDialogView();
            var viewModel = new ClearDataDialogViewModel();

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Takes only the owner and uses a parameterless view model. It returns once the window
        /// closes, with no result read back.
        /// </summary>
        public void ShowRestoreFactoryDefaultsDialog(object owner)
        {
            _logger.Log("FL900DialogService.ShowRestoreFactoryDefaultsDialog().", Category.Debug, Priority.None);

            var dlgView = new RestoreFactoryDefaultsDialogView();
            var viewModel = new RestoreFactoryDefaultsDialogViewModel();

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Same parameterless pattern: the dialog is shown modally and its view model is disposed
        /// in finally.
        /// </summary>
        public void ShowModemInfoDialog(object owner)
        {
            _logger.Log("FL900DialogService.ShowModemInfoDialog().", Category.Debug, Priority.None);

            var dlgView = new ModemInfoView();
            var viewModel = new ModemInfoViewModel();

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Same parameterless pattern as the other owner-only dialogs.
        /// </summary>
        public void ShowFirmwareUpdateDialog(object owner)
        {
            _logger.Log("FL900DialogService.ShowFirmwareUpdateDialog().", Category.Debug, Priority.None);

            var dlgView = new FirmwareUpdateDialogView();
            var viewModel = new FirmwareUpdateDialogViewModel();

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// useExisting seeds the view model and then receives the view model's UseExisting value
        /// once ShowDialog returns, however the window was closed.
        /// </summary>
        public void ShowProgramSensorMismatchDialog(object owner, ref bool useExisting)
        {
            _logger.Log("FL900DialogService.ShowProgramSensorMismatchDialog().", Category.Debug, Priority.None);

            var dlgView = new ProgramSensorMismatchView();
            var viewModel = new ProgramSensorMismatchViewModel(useExisting);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

            try
            {
                dlgView.ShowDialog();
                // If ShowDialog throws, this assignment is skipped. The caller's useExisting then
                // keeps its original value while the exception propagates after Dispose.
                useExisting = viewModel.UseExisting;
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Passes a single diagnostic record to the view model for display. After the dialog
        /// closes, nothing is read back.
        /// </summary>
        public void ShowSensorDiagnosticDialog(object owner, Melmedor.DataModel.SensorDiagnosticRecord sensorDiagnosticRecord)
        {
            _logger.Log("FL900DialogService.ShowSensorDiagnosticDialog().", Category.Debug, Priority.None);

            var dlgView = new SensorDiagnosticDialogView();
            var viewModel = new SensorDiagnosticDialogViewModel(sensorDiagnosticRecord);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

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
        /// Builds the modem capture dialog for fileName. Its view model receives the logger and a
        /// common dialog service from this class.
        /// </summary>
        public void ShowModemIOViewerDialog(object owner, string fileName)
        {
            _logger.Log("FL900DialogService.ShowModemIOViewerDialog().", Category.Debug, Priority.None);

            // ICommonDialogService is looked up through the global ServiceLocator on every call
            // instead of being injected in the constructor. The call therefore depends on
            // ServiceLocator.Current having been set and able to supply that service.
            ICommonDialogService commonDialogService = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<ICommonDialogService>();
            var dlgView = new ModemCaptureView();
            // The view model gets this service's own logger, so its entries go to the same logger
            // as this class's debug messages.
            var viewModel = new ModemCaptureViewModel(_logger, commonDialogService, fileName);

            dlgView.DataContext = viewModel;

            viewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                if (dlgView.Dispatcher.CheckAccess())
                    dlgView.Close();
                else
                    dlgView.Dispatcher.Invoke(new Action(dlgView.Close), null);
            };

            var window = owner as Window;
            if (window != null)
                dlgView.Owner = window;

            try
            {
                // Blocks until the capture window closes. The finally block then disposes the view
                // model.
                dlgView.ShowDialog();
            }
            finally
            {
                viewModel.Dispose();
            }
        }

        #endregion
    }
}
