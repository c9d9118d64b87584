/*
 * Computes a site multiplier for an AV9000 sensor as the user-entered actual velocity divided by a
 * velocity sampled from the sensor, and writes it to the port's AV9000 settings when OK is chosen.
 * Taking a sample runs on a BackgroundWorker, which waits for the connection to settle, checks
 * that the port reports an AV9000 and reads the sensor body. The completion handler then builds a
 * diagnostic record from that body and sets the sensor velocity. Setting either velocity
 * recalculates the multiplier, and the in-progress flag gates all four commands while a read is
 * outstanding.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using InstrumentConnection = Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using DelegateCommand = Microsoft.Practices.Prism.Commands.DelegateCommand;

namespace Garlavia.Melmedor.FL900.Dialogs.AV9000
{
    public class SiteMultCalcDialogViewModel : CalcDialogViewModelBase
    {
        private readonly ILoggerFacade _logger;

        private readonly IFL900DialogService _fl900Dialog;

        /// <summary>
        /// Null until a sample has been read; it is cleared at the start of each sample, so the
        /// full diagnostic command stays disabled until new data arrives.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;

        private float _sensorVelocityFps;

        private float _actualVelocityFps;

        private float _siteMultiplier;

        private bool _takeSampleInProgress;

        private ICommand _viewFullSensorDiagnosticCommand;

        private ICommand _takeSampleCommand;

        private ICommand _okCommand;

        private ICommand _cancelCommand;

        public SiteMultCalcDialogViewModel(SensorPortManager sensorPortManager) : base(sensorPortManager)
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fl900Dialog = ServiceLocator.Current.GetInstance<IFL900DialogService>();
        }

        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get => _currentDiagnosticRecord;

            set
            {
                // The diagnostic command's enabled state depends only on this record being
                // non-null, so every assignment must re-query it.
                _currentDiagnosticRecord = value;
               ((DelegateCommand) ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        public float SensorVelocityFps
        {
            get => _sensorVelocityFps;

            private set
            {
                _sensorVelocityFps = value;
                OnPropertyChanged(nameof(SensorVelocityFps));
                // Whenever sensor velocity changes, site multiplier must be recalculated.
                CalcSiteMult();
            }
        }

        public float ActualVelocityFps
        {
            get => _actualVelocityFps;

            // Bound to user input; like SensorVelocityFps, each change reruns CalcSiteMult, so the
            // multiplier always reflects the latest pair of values.
            set
            {
                _actualVelocityFps = value;
                OnPropertyChanged(nameof(ActualVelocityFps));
                // Whenever actual velocity changes, site multiplier must be recalculated.
                CalcSiteMult();
            }
        }

        public float SiteMultiplier
        {
            get => _siteMultiplier;

            private set
            {
                _siteMultiplier = value;
                OnPropertyChanged(nameof(SiteMultiplier));
            }
        }

        public bool TakeSampleInProgress
        {
            get => _takeSampleInProgress;

            // Raising CanExecuteChanged on all four commands, both when a sample starts and when
            // it ends, greys out take sample, OK, cancel and diagnostic view while the worker
            // runs.
            private set
            {
                _takeSampleInProgress = value;
                OnPropertyChanged(nameof(TakeSampleInProgress));

                //notify CanExecute
                ((DelegateCommand) TakeSampleCommand).RaiseCanExecuteChanged();
                ((DelegateCommand) OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand) CancelCommand).RaiseCanExecuteChanged();
                ((DelegateCommand) ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Velocities are held in feet per second; VelocityUserUnit maps the port's configured
        /// velocity unit to a MeasurementUnitType, and VelocityUserUnitText gives its short name.
        /// </summary>
        public MeasurementUnitType VelocityBaseUnit => MeasurementUnitType.VelocityFeetPerSecond;
        public MeasurementUnitType VelocityUserUnit =>
            MeasurementUnitConverter.GetUnitType(SensorPortMgr.VelocityUnit);
        public string VelocityUserUnitText => VelocityUserUnit.GetShortName();

        #region ViewFullSensorDiagnosticCommand

        public ICommand ViewFullSensorDiagnosticCommand =>
            _viewFullSensorDiagnosticCommand ?? (_viewFullSensorDiagnosticCommand =
                new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled));

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);

            _fl900Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return CurrentDiagnosticRecord != null;
        }

        #endregion

        #region TakeSampleCommand

        public ICommand TakeSampleCommand =>
            _takeSampleCommand ?? (_takeSampleCommand =
                new DelegateCommand(TakeSample, CanTakeSample));

        private void TakeSample()
        {
            AppLogger.Log("SiteMultCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);
            DoTakeSample();
        }

        private bool CanTakeSample()
        {
            return !TakeSampleInProgress;
        }

        #endregion

        #region OkCommand

        public ICommand OkCommand =>
            _okCommand ?? (_okCommand =
                new DelegateCommand(OkExecute, OkEnabled));

        /// <summary>
        /// The multiplier reaches the port settings only here; cancelling closes without touching
        /// them.
        /// </summary>
        private void OkExecute()
        {
            SensorPortMgr.AV9000Settings.SiteMultiplier = SiteMultiplier;
            AppLogger.Log(
                string.Format(EnUsCulture, "SiteMultCalcDialogViewModel.OkExecute(). Site Multiplier: {0}", SiteMultiplier),
                Category.Debug,
                Priority.None);
            DoCloseWindow();
        }

        private bool OkEnabled()
        {
            // Example: a sensor velocity of 0.005, or an actual velocity of 0, gives a multiplier
            // of 0, which fails this threshold and disables OK. Actual 2.4 over sensor 2.0 gives
            // 1.2 and enables it.
            return !TakeSampleInProgress && Math.Abs(SiteMultiplier) > 0.00009f;
        }

        #endregion

        #region CancelCommand

        public ICommand CancelCommand =>
            _cancelCommand ?? (_cancelCommand =
                new DelegateCommand(CancelExecute, CancelEnabled));

        private void CancelExecute()
        {
            AppLogger.Log("SiteMultCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);
            DoCloseWindow();
        }

        private bool CancelEnabled()
        {
            return !TakeSampleInProgress;
        }

        #endregion

        private void HandleDiagnosticRecord(IFileBody fileBody)
        {
            // Returns without touching the record; DoTakeSample has already set it to null before
            // the read.
            if (fileBody == null)
                return;

            // The cast to TAV9000Body throws if the body is another IFileBody type; the completion
            // handler's catch turns that into the user-facing error.
            var rec = new SensorDiagnosticRecord
            {
                RecordTime = fileBody.Timestamp,
                InstrumentId = (short) InstrumentType.FL900,
                Sensor = (short) SensorType.AV9000,
                Data = ((TAV9000Body) fileBody).ToXml(EnUsCulture)
            };

            CurrentDiagnosticRecord = rec;
        }

        /// <summary>
        /// Calculates Site Multiplier = ActualVelocityFps /SensorVelocityFps
        /// </summary>
        private void CalcSiteMult()
        {
            // Division by zero and also Don't want to be divided by very very small numbers.
            if (Math.Abs(SensorVelocityFps) > 0.009)
            {
                // Example: ActualVelocityFps 3.0 and SensorVelocityFps 2.5 give 1.2. A sensor
                // value of 0.005 falls under the 0.009 guard and yields 0, as does a reading
                // zeroed by the low level cutout; OK is re-queried afterwards either way.
                SiteMultiplier = ActualVelocityFps / SensorVelocityFps;
            }
            else
            {
                SiteMultiplier = 0;
            }
            ((DelegateCommand) OkCommand).RaiseCanExecuteChanged();
        }

        private float GetVelocity(IAV9000Body av9000Body)
        {
            // Low Level Cutout feature will affect what the velocity is when the velocity is being read.
            // Velocity is zeroed out if the level is below (Low Level Cutout + Level Calibration).
            if (av9000Body.CalculatedLevel + SensorPortMgr.AV9000Settings.LevelCalibration <
                SensorPortMgr.AV9000Settings.LowLevelCutout)
            {
                // Example: a level of 1.0 plus a calibration of 0.5 gives 1.5, which is below a
                // cutout of 2.0, so the velocity reads as 0 and the multiplier becomes 0.
                return 0;
            }

            return av9000Body.CalculatedVelocity;
        }

        private void DoTakeSample()
        {
            BackgroundWorker bw = new BackgroundWorker();

            // Runs off the UI thread and hands its outcome back only through args.Result.
            bw.DoWork += (sender, args) =>
            {
                var list = args.Argument as System.Collections.Generic.List<object>;

                if (list == null)
                    return;

                try
                {
                    //While connecting, reading the sensor data should wait.
                    while (FL900Connection.ConnectState != InstrumentConnection.ConnectState.Connected &&
                        FL900Connection.ConnectState != InstrumentConnection.ConnectState.Failed &&
                        FL900Connection.ConnectState != InstrumentConnection.ConnectState.Disconnected)
                    {
                        // Polls every 20 ms. The loop ends only when the state becomes Connected,
                        // Failed or Disconnected, and the worker stays blocked for as long as any
                        // other state persists.
                        System.Threading.Thread.Sleep(20);
                    }

                    // Checking the descriptor first confirms the port holds an AV9000 before the
                    // data is cast to IAV9000Body; a mismatch becomes an exception naming both the
                    // expected and the detected type.
                    var devType = FL900Connection.ReadInstrumentDescriptor().GetSensorType((byte)SensorPortMgr.PortNumber);
                    if (devType != TNBLSensorTypes.eSensorTypeID.SENSTYPE_AV9000)
                        throw new InvalidOperationException(
                            $"Expected a '{TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.SENSTYPE_AV9000)}' on port {SensorPortMgr.PortNumber}. Actually detected: '{TNBLSensorTypes.GetName(devType)}'.");

                    var av9000Body = FL900Connection.GetSensorData((byte)SensorPortMgr.PortNumber, false) as IAV9000Body;
                    if (av9000Body == null)
                        throw new InvalidOperationException(
                            $"Could not read data for the '{TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.SENSTYPE_AV9000)}' on port {SensorPortMgr.PortNumber}.");

                    args.Result = av9000Body;
                }
                catch (Exception e3)
                {
                    // The exception is stored as the result instead of propagating, because
                    // BackgroundWorker throws on reading Result when the work itself failed.
                    args.Result = e3;
                }
            };

            // Runs on the thread that called RunWorkerAsync when it has a synchronization context,
            // as the UI thread does, so it can set bound properties and the cursor directly.
            bw.RunWorkerCompleted += (sender, args) =>
            {
                StatusTimerIsEnabled = false;
                StatusText = string.Empty;

                string errorMessage = string.Empty;
                if (args.Result is Exception)
                {
                    errorMessage = args.Result.ToString();
                }
                else
                {
                    try
                    {
                        var av9000Body = (IAV9000Body) args.Result;
                        HandleDiagnosticRecord(av9000Body);
                        // The record is built first; setting SensorVelocityFps then triggers
                        // CalcSiteMult and refreshes OK.
                        SensorVelocityFps = GetVelocity(av9000Body);
                    }
                    catch (Exception e)
                    {
                        errorMessage = e.ToString();
                    }
                }

                // Reset on both the success and the failure path before the early return, so the
                // commands and the cursor are restored either way.
                TakeSampleInProgress = false;

                Mouse.OverrideCursor = null;

                if (string.IsNullOrEmpty(errorMessage))
                    return;

                // Log and show the error message.
                AppLogger.Log(errorMessage, Category.Exception, Priority.High);
                // The full exception text goes only to the log; the status line shows a resource
                // message formatted with the sensor name and port number.
                errorMessage =
                    string.Format(Resources.FL900_Dialogs_AV9000_SiteMultCalcDialogViewModel_ErrorMessage,
                        TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.SENSTYPE_AV9000), SensorPortMgr.PortNumber);
                StatusText = errorMessage;
            };

            string info = $"SiteMultCalcDialogViewModel: Start read from '{TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.SENSTYPE_AV9000)}' on port {SensorPortMgr.PortNumber}.";
            AppLogger.Log(info, Category.Info, Priority.None);

            // Set before the worker starts, so the commands are disabled at once and a second
            // sample cannot be started.
            TakeSampleInProgress = true;
            // Show status message for the duration of the sample.
            StatusText = Resources.FL900_Dialogs_AV9000_SiteMultCalcDialogViewModel_StatusText;
            StatusTimerIsEnabled = true;
            Mouse.OverrideCursor = Cursors.Wait;

            // A failed sample leaves this null, keeping the diagnostic view disabled.
            CurrentDiagnosticRecord = null;
            var argument = new System.Collections.Generic.List<object> {FL900Connection};
            bw.RunWorkerAsync(argument);
        }
    }
}
