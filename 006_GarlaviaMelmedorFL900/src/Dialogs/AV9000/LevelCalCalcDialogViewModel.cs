/*
 * Computes a level calibration for an AV9000 sensor on one FL900 port by reading a sample in the
 * background and subtracting the sensor's level from a level the user enters. DoTakeSample waits
 * on the connection state, checks that the port holds an AV9000, and reads its data. The body is
 * handed back to the UI thread, where it becomes a diagnostic record and the new SensorLevel. Any
 * change to SensorLevel or ActualLevel recomputes LevelCalibration, and OK writes that value into
 * the port's AV9000 settings before closing. TakeSampleInProgress is set before the read and
 * cleared after it, disabling sampling, OK and Cancel while the read runs.
 */
namespace Garlavia.Melmedor.FL900.Dialogs.AV9000
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using DataModel;
    using FL900.DataFiles;
    using FL900.Exceptions;
    using FL900.Programming;
    using Infrastructure.ExtensionMethods;
    using Infrastructure.Services.InstrumentConnection;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Modbus.Garlavia.NBL;
    using Modbus.Garlavia.NBL.FileLog;
    using Infrastructure.Properties;

    public class LevelCalCalcDialogViewModel : CalcDialogViewModelBase
    {
        private readonly ILoggerFacade _logger;
        private readonly IFL900DialogService _fl900Dialog;

        /// <summary>
        /// Record built from the last successful sample; null before any sample and while a new one
        /// is read, which disables the full-diagnostic command.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;
        private float _sensorLevel;
        private float _actualLevel;
        /// <summary>
        /// Always ActualLevel minus SensorLevel; only CalcLevelCal writes it, and OK copies it to
        /// AV9000Settings.
        /// </summary>
        private float _levelCalibration;
        private bool _takeSampleInProgress;

        private ICommand _viewFullSensorDiagnosticCommand;
        private ICommand _takeSampleCommand;
        private ICommand _okCommand;
        private ICommand _cancelCommand;

        public LevelCalCalcDialogViewModel(SensorPortManager sensorPortManager)
            : base(sensorPortManager)
        {
            // Both services come from the service locator, so they must be registered before this
            // view model is constructed.
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fl900Dialog = ServiceLocator.Current.GetInstance<IFL900DialogService>();
        }

        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get
            {
                return _currentDiagnosticRecord;
            }

            set
            {
                // The field is assigned first because RaiseCanExecuteChanged makes the command
                // re-read it through ViewFullSensorDiagnosticEnabled.
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        public float SensorLevel
        {
            get { return _sensorLevel; }
            private set
            {
                _sensorLevel = value;
                OnPropertyChanged("SensorLevel");
                // Recomputes the calibration as soon as a new sample lands, so the user sees the
                // new offset without re-entering ActualLevel.
                CalcLevelCal();
            }
        }

        public float ActualLevel
        {
            get { return _actualLevel; }
            set
            {
                _actualLevel = value;
                OnPropertyChanged("ActualLevel");
                CalcLevelCal();
            }
        }

        public float LevelCalibration
        {
            get { return _levelCalibration; }
            private set
            {
                _levelCalibration = value;
                OnPropertyChanged("LevelCalibration");
            }
        }

        public bool TakeSampleInProgress
        {
            get
            {
                return _takeSampleInProgress;
            }

            private set
            {
                // The commands are requeried after the field changes, so TakeSample, OK and Cancel
                // grey out while a read runs and return once RunWorkerCompleted clears the flag.
                _takeSampleInProgress = value;
                OnPropertyChanged("TakeSampleInProgress");

                // Tell control to requery CanExecute()
                ((DelegateCommand)TakeSampleCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();

                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        public MeasurementUnitType LevelBaseUnit
        {
            get { return MeasurementUnitType.Feet; }
        }

        public MeasurementUnitType LevelUserUnit
        {
            get { return Converters.MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit); }
        }

        public string LevelUserUnitText
        {
            get
            {
                return LevelUserUnit.GetShortName();
            }
        }

        private void HandleDiagnosticRecord(IFileBody fileBody)
        {
            // A null body leaves the record as it is; DoTakeSample has already set it to null
            // before the read.
            if (fileBody == null)
            {
                return;
            }

            // The cast to TAV9000Body throws if the body is another IFileBody type;
            // RunWorkerCompleted catches that and reports it as a read failure.
            var sensorRecord = new SensorDiagnosticRecord()
            {
                RecordTime = fileBody.Timestamp,
                InstrumentId = (short)SensorIndex.FL900,
                Sensor = 6,
                Data = ((TAV9000Body)fileBody).ToXml(EnUsCulture)
            };

            CurrentDiagnosticRecord = sensorRecord;
        }

        public ICommand ViewFullSensorDiagnosticCommand
        {
            get 
            {
                // Created on first access and then reused, so the RaiseCanExecuteChanged calls
                // elsewhere reach the same instance the view is bound to.
                return _viewFullSensorDiagnosticCommand ?? (_viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled));
            }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);

            _fl900Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return (CurrentDiagnosticRecord != null);
        }

        public ICommand TakeSampleCommand
        {
            get
            {
                return _takeSampleCommand ?? (_takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample));
            }
        }

        private void TakeSample()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);

            DoTakeSample();
        }

        private bool CanTakeSample()
        {
            // Blocks a second read while one is running; the flag is set before RunWorkerAsync and
            // cleared in RunWorkerCompleted.
            return !TakeSampleInProgress;
        }

        public ICommand OkCommand
        {
            get
            {
                return _okCommand ?? (_okCommand = new DelegateCommand(OkExecute, OkEnabled));
            }
        }

        private void OkExecute()
        {
            // Writes into the shared port settings before closing, while Cancel closes without
            // touching them; the value is zero if neither level was ever set.
            SensorPortMgr.AV9000Settings.LevelCalibration = LevelCalibration;
            AppLogger.Log(string.Format(EnUsCulture, "LevelCalCalcDialogViewModel.OkExecute(). Level Calibration: {0}", LevelCalibration), Category.Debug, Priority.None);

            DoCloseWindow();
        }

        private bool OkEnabled()
        {
            return (!TakeSampleInProgress);
        }
    
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled));
            }
        }

        private void CancelExecute()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);

            DoCloseWindow();
        }
        
        private bool CancelEnabled()
        {
            return (!TakeSampleInProgress);
        }

        private void CalcLevelCal()
        {
            // Example: ActualLevel 2.50 and a sampled SensorLevel 2.35 give about 0.15 after float
            // rounding. With no sample yet, SensorLevel is 0 and the calibration equals
            // ActualLevel.
            LevelCalibration = ActualLevel - SensorLevel;
        }

        private float GetLevel(IAV9000Body av9000Body)
        {
            // The reported level plus the configured sensor offset, e.g. 1.80 + 0.05 = 1.85; the
            // calibration is measured against this sum, not the raw CalculatedLevel.
            return av9000Body.CalculatedLevel + SensorPortMgr.AV9000Settings.SensorOffset;
        }

        private void DoTakeSample()
        {
            var worker = new BackgroundWorker();
            // Runs on a worker thread and sets no bindable properties. Both the body and any
            // caught exception go back through args.Result, so RunWorkerCompleted tells them apart
            // by type rather than through args.Error.
            worker.DoWork += (sender, args) =>
            {
                // Leaves Result null when the argument isn't the expected list; GetLevel then
                // throws on the completed side, and that is reported as a read failure.
                if (!(args.Argument is System.Collections.Generic.List<object>))
                {
                    return;
                }

                try
                {
                    // Polls every 20 ms, with no timeout, until the connection reports
                    // Disconnected or Down; only then are the descriptor and sensor data read.
                    while ((FL900Connection.ConnectState != ConnectState.Disconnected) && (FL900Connection.ConnectState != ConnectState.Down))
                    {
                        System.Threading.Thread.Sleep(20);
                    }

                    var descriptor = FL900Connection.ReadInstrumentDescriptor();
                    // Checks that the configured port holds an AV9000 before reading, so data from
                    // another sensor type never becomes a level.
                    var sensorType = descriptor.GetSensorType((byte)SensorPortMgr.PortNumber);

                    if (sensorType != TNBLSensorTypes.eSensorTypeID.AV9000)
                    {
                        throw new InvalidOperationException(
                            string.Format(
                            "Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                            TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.AV9000),
                            SensorPortMgr.PortNumber,
                            TNBLSensorTypes.GetName(sensorType)));
                    }

                    // The 'as' cast turns a body of another type into null, which takes the same
                    // exception path as a missing body.
                    var fileBody = FL900Connection.GetSensorData((byte)SensorPortMgr.PortNumber, false) as IAV9000Body;

                    if (fileBody == null)
                    {
                        throw new InvalidOperationException(
                            string.Format(
                            "Could not read data for the '{0}' on port {1}.",
                            TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.AV9000),
                            SensorPortMgr.PortNumber));
                    }

                    args.Result = fileBody;
                }
                catch (Exception ex)
                {
                    args.Result = ex;
                }
            };

            worker.RunWorkerCompleted += (sender, args) =>
            {
                // Runs on the thread that started the worker, the UI thread when started from a
                // command, so bound properties can be set directly.
                StatusTimerIsEnabled = false;
                StatusText = string.Empty;

                var msg = string.Empty;

                if (args.Result is Exception)
                {
                    msg = args.Result.ToString();
                }
                else
                {
                    try
                    {
                        // Kept inside try because the cast, HandleDiagnosticRecord and GetLevel
                        // can throw. The record is set before SensorLevel, so if GetLevel throws,
                        // the new record stays and SensorLevel keeps its previous value.
                        var fileBody = (IAV9000Body)args.Result;

                        HandleDiagnosticRecord(fileBody);

                        SensorLevel = GetLevel(fileBody);
                    }
                    catch (Exception ex)
                    {
                        msg = ex.ToString();
                    }
                }

                // Cleared on success and on failure alike, re-enabling the commands and restoring
                // the cursor before any error text is shown.
                TakeSampleInProgress = false;
                Mouse.OverrideCursor = null;

                if (string.IsNullOrEmpty(msg))
                {
                    return;
                }

                // The full exception goes only to the log; the user sees the resource message
                // filled in with the sensor name and port number.
                AppLogger.Log(msg, Category.Exception, Priority.High);
                msg = string.Format(Resources.FL900_Dialogs_AV9000_LevelCalCalcDialogViewModel_ErrorMessage, TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.AV9000), SensorPortMgr.PortNumber);
                StatusText = msg;
            };

            var logMsg = string.Format("LevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.", TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.AV9000), SensorPortMgr.PortNumber);
            AppLogger.Log(logMsg, Category.Info, Priority.None);

            // All of this runs on the UI thread before the worker starts, so the commands are
            // already disabled when DoWork begins.
            TakeSampleInProgress = true;
            StatusText = Resources.FL900_Dialogs_AV9000_LevelCalCalcDialogViewModel_StatusText;
            StatusTimerIsEnabled = true;
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // Clearing the record disables the full-diagnostic command until a new body arrives.
            CurrentDiagnosticRecord = null;

            var passedArgument = new System.Collections.Generic.List<object>() { FL900Connection };

            worker.RunWorkerAsync(passedArgument);
        }
    }
}
