/*
 * Lets the user work out a level calibration offset for the sensor on the port manager's port,
 * which must report as PROTOTYPE_DAR_ANALOG. A background read fetches one sample from the
 * instrument and turns its measured distance into a sensor level. The offset is recomputed
 * whenever that level or the user-entered actual level changes. The worker's completion handler
 * updates the bound properties, status text and wait cursor, and keeps the sample as a diagnostic
 * record the user can open. OK stores the offset in the FloDar settings and closes; cancel closes
 * without storing.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;

namespace Garlavia.Melmedor.FL900.Dialogs.FloDar
{
    /// <summary>
    /// FloDar LevelCal calc dialog ViewModel
    /// </summary>
    public class LevelCalCalcDialogViewModel : CalcDialogViewModelBase
    {
        private readonly ILoggerFacade _logger;
        private readonly IFL900DialogService _fl900Dialog;

        public LevelCalCalcDialogViewModel(SensorPortManager sensorPortManager)
            : base(sensorPortManager)
        {
            // Both services come from the service locator during construction, so they must be
            // registered before this view model is built.
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fl900Dialog = ServiceLocator.Current.GetInstance<IFL900DialogService>();
        }

        #region FL900 Diagnostic (Properties + Event)

        /// <summary>
        /// Record of the most recent successful sample; null before any sample and while a new read
        /// runs, which keeps the view-diagnostic command disabled.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;

        /// <summary>
        /// Gets or sets the current diagnostic record.
        /// </summary>
        /// <value>The current diagnostic record.</value>
        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get
            { return _currentDiagnosticRecord; }
            set
            {
                // Each assignment re-queries the view-diagnostic command, whose can-execute test
                // is a null check on this record.
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        #endregion //FL900 Diagnostic (Properties + Event)

        /// <summary>
        /// The sensor level reading (in ft).
        /// </summary>
        private float _sensorLevel;

        /// <summary>
        /// Gets or sets the Flodar level sensor reading (in ft).
        /// </summary>
        /// <value>The representative pipe level.</value>
        public float SensorLevel
        {
            get { return _sensorLevel; }
            private set
            {
                // No equality check, so every assignment raises the change and recomputes
                // LevelCalibration; only the sample completion handler sets it.
                _sensorLevel = value;
                OnPropertyChanged("SensorLevel");
                CalcLevelCalibration();
            }
        }

        /// <summary>
        /// The actual level in user units.
        /// </summary>
        private float _actualLevel;

        /// <summary>
        /// Gets or sets the actual level in user units.
        /// </summary>
        /// <value>The level.</value>
        public float ActualLevel
        {
            get
            { return _actualLevel; }
            set
            {
                // User input that recomputes the offset at once; before any sample SensorLevel is
                // still 0, so the offset equals ActualLevel.
                _actualLevel = value;
                OnPropertyChanged("ActualLevel");
                CalcLevelCalibration();
            }
        }

        /// <summary>
        /// The level calibration value, in user units.
        /// </summary>
        private float _levelCalibration;

        /// <summary>
        /// Gets the level calibration, in user units.
        /// </summary>
        /// <value>The level cal.</value>
        public float LevelCalibration
        {
            get { return _levelCalibration; }
            private set
            {
                // Written only by CalcLevelCalibration; OkExecute copies this value to the
                // settings, so the shown value is the stored one.
                _levelCalibration = value;
                OnPropertyChanged("LevelCalibration");
            }
        }

        /// <summary>
        /// True from the start of DoTakeSample until its completion handler runs, which prevents a
        /// second read from starting while one is running.
        /// </summary>
        private bool _takeSampleInProgress;
        /// <summary>
        /// Gets or sets a value indicating whether [take sample in progress].
        /// </summary>
        /// <value><c>true</c> if [take sample in progress]; otherwise, <c>false</c>.</value>
        public bool TakeSampleInProgress
        {
            get
            { return _takeSampleInProgress; }
            private set
            {
                _takeSampleInProgress = value;

                // Take-sample, OK and cancel all test this flag in their can-execute methods, so
                // they are re-queried here; the view-diagnostic command is refreshed too.
                OnPropertyChanged("TakeSampleInProgress");
                ((DelegateCommand)TakeSampleCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();

                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the base unit of measure for level.
        /// </summary>
        /// <value>The scale base unit.</value>
        public MeasurementUnitType LevelBaseUnit
        {
            // Fixed unit, unlike LevelUserUnit, which re-reads the port manager's LevelUnit
            // setting on every get.
            get { return MeasurementUnitType.InternalFeet; }
        }

        /// <summary>
        /// Gets the level user unit.
        /// </summary>
        /// <value>The level user unit.</value>
        public MeasurementUnitType LevelUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit); }
        }
        /// <summary>
        /// Gets the level user unit text.
        /// </summary>
        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        #region Commands
        #region -- ViewFullSensorDiagnosticCommand --

        private ICommand _viewFullSensorDiagnosticCommand;
        /// <summary>
        /// Command to view the full sensordiagnostic
        /// </summary>
        public ICommand ViewFullSensorDiagnosticCommand
        {
            get
            {
                // Created on first access and then reused; the DelegateCommand casts in the
                // property setters rely on this getter.
                return _viewFullSensorDiagnosticCommand ?? (_viewFullSensorDiagnosticCommand =
                new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled));
            }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
            // Opens the last sample's record in a dialog owned by the application's main window.
            _fl900Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return CurrentDiagnosticRecord != null;
        }
        #endregion // ViewFullSensorDiagnosticCommand

        #region -- TakeSampleCommand --
        private ICommand _takeSampleCommand;
        /// <summary>
        /// Gets the take sample command.
        /// </summary>
        public ICommand TakeSampleCommand
        {
            get
            {
                return _takeSampleCommand ?? (_takeSampleCommand =
                new DelegateCommand(TakeSample, CanTakeSample));
            }
        }

        private void TakeSample()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);
            
            // The whole read, from setting the busy flag to starting the worker, is in
            // DoTakeSample.
            DoTakeSample();
        }

        private bool CanTakeSample()
        {
            return !TakeSampleInProgress;
        }
        #endregion -- TakeSampleCommand --

        #region -- OkCommand --
        private ICommand _okCommand;
        /// <summary>
        /// Gets the OK command.
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                return _okCommand ?? (_okCommand =
                new DelegateCommand(OkExecute, OkEnabled));
            }
        }

        private void OkExecute()
        {
            // Writes the offset straight into the FloDar settings; if no sample was taken it is
            // ActualLevel minus 0.
            SensorPortMgr.FloDarSettings.LevelCal = LevelCalibration;
            AppLogger.Log(string.Format(EnUsCulture,
                "LevelCalCalcDialogViewModel.OkExecute(). Level Calibration: {0}", LevelCalibration),
                Category.Debug, Priority.None);
            
            // DoCloseWindow is inherited; cancel uses it too but skips the settings write.
            DoCloseWindow();
        }

        private bool OkEnabled()
        {
            return !TakeSampleInProgress;
        }
        #endregion -- OkCommand --

        #region -- CancelCommand --
        private ICommand _cancelCommand;

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand =
                new DelegateCommand(CancelExecute, CancelEnabled));
            }
        }

        private void CancelExecute()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);
            
            DoCloseWindow();
        }

        private bool CancelEnabled()
        {
            return !TakeSampleInProgress;
        }
        #endregion -- CancelCommand --
        #endregion // Commands

        private void HandleDiagnosticRecord(IFileBody fileBody)
        {
            // A null body leaves the previous record in place.
            if (fileBody == null) return;

            // The cast to TFloDarBody throws for any other body type; the completion handler
            // catches that and reports it as a failed read.
            var dr = new SensorDiagnosticRecord()
            {
                RecordTime = fileBody.Timestamp,
                InstrumentId = (short)TNBLDefinitions.eInstrumentTypeID.FLSeriesInstrument,
                Sensor = (short)TNBLDefinitions.eSensorTypeID.PROTOTYPE_DAR_ANALOG,
                Data = ((TFloDarBody)fileBody).ToXml(EnUsCulture)
            };

            // Going through the property re-evaluates whether the view-diagnostic command can run.
            CurrentDiagnosticRecord = dr;
        }

        private void CalcLevelCalibration()
        {
            // Example: SensorLevel 0.50 and ActualLevel 0.62 give 0.12; an actual level below the
            // sensor reading gives a negative offset.
            LevelCalibration = ActualLevel - SensorLevel;
        }

        /// <summary>
        /// Level is the mounting height minus the measured distance: a SensorHeight of 2.0 and a
        /// Distance of 1.5 give 0.5.
        /// </summary>
        private float GetSensorLevel(IFloDarBody floDarBody)
        {
            // internal level: same units as the sensor height - which is in internal feet
            return SensorPortMgr.FloDarSettings.SensorHeight - floDarBody.Distance;
        }

        private void DoTakeSample()
        {
            // A new worker for each sample; its handlers are attached below, and RunWorkerAsync
            // starts it at the end of this method.
            var bg = new System.ComponentModel.BackgroundWorker();

            bg.DoWork += (sender, args) =>
            {
                // The list built at the end of this method always passes this test.
                if (!(args.Argument is System.Collections.Generic.List<object>)) return;

                try
                {
                    // Polls every 20 ms until the connection reports Closed or ReadsSuspended, or
                    // is lost, when the read below throws; there is no timeout.
                    while (FL900Connection.ConnectState != Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection.ConnectState.Closed
                        && FL900Connection.ConnectState != Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection.ConnectState.ReadsSuspended
                        && FL900Connection.ConnectState != Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection.ConnectState.Disconnected)
                    {
                        // The sleep blocks only the worker thread, so the dialog stays responsive
                        // while waiting.
                        System.Threading.Thread.Sleep(20);
                    }

                    // Checks which sensor type the instrument descriptor reports on this port
                    // before reading, so a different sensor gives an error naming both types.
                    TNBLSensorTypes.eSensorTypeID sensor = FL900Connection.ReadInstrumentDescriptor()
                        .GetSensorType((byte)SensorPortMgr.PortNumber);
                    if (sensor != TNBLSensorTypes.eSensorTypeID.PROTOTYPE_DAR_ANALOG)
                    {
                        throw (new InvalidOperationException(
                            string.Format("Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                            TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.PROTOTYPE_DAR_ANALOG),
                            SensorPortMgr.PortNumber, TNBLSensorTypes.GetName(sensor))));
                    }

                    // The 'as' cast turns a body of any other type into null, which the next check
                    // reports.
                    var body = FL900Connection.GetSensorData((byte)SensorPortMgr.PortNumber, false) as IFloDarBody;

                    if (body == null)
                    {
                        throw (new InvalidOperationException(
                            string.Format("Could not read data for the '{0}' on port {1}.",
                            TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.PROTOTYPE_DAR_ANALOG),
                            SensorPortMgr.PortNumber)));
                    }

                    args.Result = body;
                }
                catch (Exception ex)
                {
                    // Every failure, including the two thrown above, is passed back as the Result
                    // object rather than rethrown.
                    args.Result = ex;
                }
            };

            // BackgroundWorker raises this on the thread that called RunWorkerAsync, so bound
            // properties and the cursor can be set here directly.
            bg.RunWorkerCompleted += (sender, args) =>
            {
                // The inherited status text and its timer are reset first, whatever the outcome.
                StatusTimerIsEnabled = false;
                StatusText = string.Empty;

                string errMsg = string.Empty;
                // Exceptions stored by DoWork land here; errors while applying a good sample are
                // caught in the else branch, and both end up in errMsg.
                if (args.Result is Exception)
                {
                    errMsg = args.Result.ToString();
                }
                else
                {
                    try
                    {
                        // FLodarBody.Level (Distance) is in feet
                        IFloDarBody floDarBody = (IFloDarBody)args.Result;

                        // The record is set before SensorLevel, so it stays viewable even if the
                        // level step throws.
                        HandleDiagnosticRecord(floDarBody);

                        // Goes through the SensorLevel setter, which also recomputes
                        // LevelCalibration.
                        SensorLevel = GetSensorLevel(floDarBody);
                    }
                    catch (Exception ex)
                    {
                        errMsg = ex.ToString();
                    }
                }

                // Cleared on every path before the error handling, so the commands are re-enabled
                // even after a failure.
                TakeSampleInProgress = false;
                // Null removes the wait cursor set when the sample started.
                System.Windows.Input.Mouse.OverrideCursor = null;

                if (string.IsNullOrEmpty(errMsg))
                {
                    // success!
                    return;
                }

                // The full exception text goes only to the log; the status line shows the resource
                // message formatted with the sensor name and port number.
                AppLogger.Log(errMsg, Category.Exception, Priority.High);
                errMsg = string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Dialogs_FloDar_LevelCalCalcDialogViewModel_ErrorMessage,
                    TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.PROTOTYPE_DAR_ANALOG),
                    SensorPortMgr.PortNumber);
                StatusText = errMsg;
            };

            // Start work...
            string s = string.Format("LevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.",
                TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.PROTOTYPE_DAR_ANALOG), SensorPortMgr.PortNumber);
            AppLogger.Log(s, Category.Info, Priority.None);

            // Set before the worker starts, so the take-sample command is disabled at once and a
            // second click cannot start another read.
            TakeSampleInProgress = true;

            StatusText = Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Dialogs_FloDar_LevelCalCalcDialogViewModel_StatusText;
            StatusTimerIsEnabled = true;

            // Overrides the cursor application-wide until the completion handler resets it.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // Drops the previous sample's record, so the diagnostic command stays disabled until
            // this read succeeds.
            CurrentDiagnosticRecord = null;

            var arguments = new System.Collections.Generic.List<object>
			{
				FL900Connection
			};

            // Returns at once; DoWork runs on a thread-pool thread.
            bg.RunWorkerAsync(arguments);
        }
    }
}
