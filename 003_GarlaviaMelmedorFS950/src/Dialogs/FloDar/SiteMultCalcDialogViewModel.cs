/*
 * Computes a FloDar site velocity multiplier as the ratio of a user-entered actual velocity to a
 * velocity read from the sensor, then lets the user commit it to the port's FloDar settings.
 * Taking a sample starts an asynchronous sensor read through FS950Connection.GetSensorData, and
 * the read's result comes back in OnReadSensorDiagnosticComplete. That callback builds a
 * diagnostic record and validates the reading in GetSensorVelocity, which returns 0 and sets
 * StatusText when it rejects the reading. Setting either velocity recomputes SiteMultiplier.
 * TakeSampleInProgress is shared state that disables every command while a read is pending.
 */
namespace Garlavia.Melmedor.FS950.Dialogs.FloDar
{
    using Garlavia.Melmedor.FS950.SensorDiagnostics;
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Garlavia.Melmedor.DataModel;
    using Garlavia.Melmedor.FS950.Communications.Payloads;
    using Garlavia.Melmedor.FS950.Converters;
    using Garlavia.Melmedor.FS950.DataFiles;
    using Garlavia.Melmedor.FS950.Programming;
    using Garlavia.Melmedor.Infrastructure;
    using Garlavia.Melmedor.Infrastructure.Communications;
    using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
    using Garlavia.Melmedor.Infrastructure.Properties;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Modbus.Garlavia.FS950;
    using Modbus.Garlavia.FS950.FileLog;
    using Modbus.Garlavia.FS950.ProgramSettings;
    using Modbus.Garlavia.FS950.Enumerations;

    public class SiteMultCalcDialogViewModel : CalcDialogViewModelBase
    {
        #region Fields

        private readonly ILoggerFacade _logger;
        private readonly IFS950DialogService _FS950Dialog;
        /// <summary>
        /// Diagnostic record from the last completed sample; it is cleared to null when a new
        /// sample starts, which keeps the full-diagnostic command disabled until a new record
        /// arrives.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;
        private float _sensorVelocityFps;
        private float _actualVelocityFps;
        /// <summary>
        /// Ratio ActualVelocityFps / SensorVelocityFps, or 0 when the sensor velocity is too small
        /// to divide by.
        /// </summary>
        private float _siteMultiplier;
        private bool _takeSampleInProgress;
        private ICommand _viewFullSensorDiagnosticCommand;
        private ICommand _takeSampleCommand;
        private ICommand _okCommand;
        private ICommand _cancelCommand;

        #endregion

        #region Constructor

        public SiteMultCalcDialogViewModel(SensorPortManager sensorPortManager)
            : base(sensorPortManager)
        {
            // Both services are resolved from ServiceLocator.Current, so the locator must be
            // configured before this view model is constructed.
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _FS950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();
        }

        #endregion

        #region Properties

        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get { return _currentDiagnosticRecord; }
            set
            {
                // No property change is raised here; the setter only refreshes whether the
                // full-diagnostic command is enabled.
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        public float SensorVelocityFps
        {
            get { return _sensorVelocityFps; }
            private set
            {
                _sensorVelocityFps = value;
                OnPropertyChanged("SensorVelocityFps");
                // The setter is private, so only a completed sample changes the sensor velocity,
                // and each change recomputes the multiplier.
                CalcSiteMultiplier();
            }
        }

        public float ActualVelocityFps
        {
            get { return _actualVelocityFps; }
            set
            {
                _actualVelocityFps = value;
                OnPropertyChanged("ActualVelocityFps");
                // Editing the actual velocity recomputes the multiplier at once, for example 2.4
                // actual over 2.0 sensor gives 1.2.
                CalcSiteMultiplier();
            }
        }

        public float SiteMultiplier
        {
            get { return _siteMultiplier; }
            private set
            {
                _siteMultiplier = value;
                OnPropertyChanged("SiteMultiplier");
            }
        }

        public bool TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }
            private set
            {
                _takeSampleInProgress = value;
                // Each of the four commands reads this flag in its CanExecute, so all four are
                // refreshed whenever it changes.
                OnPropertyChanged("TakeSampleInProgress");
                ((DelegateCommand)TakeSampleCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        public MeasurementUnitType VelocityBaseUnit
        {
            // Velocities held by this view model are in feet per second, whatever unit the user
            // selected.
            get { return MeasurementUnitType.Metric_feet_per_second; }
        }

        public MeasurementUnitType VelocityUserUnit
        {
            // The display unit follows the velocity unit set on the sensor port manager.
            get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.VelocityUnit); }
        }

        public string VelocityUserUnitText
        {
            get { return VelocityUserUnit.GetShortName(); }
        }

        #endregion

        #region View Full Sensor Diagnostic Command (ViewFullSensorDiagnosticCommand)

        public ICommand ViewFullSensorDiagnosticCommand
        {
            get
            {
                if (_viewFullSensorDiagnosticCommand == null)
                {
                    // The command is created lazily; the casts in the property setters go through
                    // this getter, so they always receive a created command.
                    _viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled);
                }

                return _viewFullSensorDiagnosticCommand;
            }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("SiteMultCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
            // Opens the diagnostic dialog owned by the main window; the command is enabled only
            // when a record is present.
            _FS950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return CurrentDiagnosticRecord != null;
        }

        #endregion

        #region Take Sample Command (TakeSampleCommand)

        public ICommand TakeSampleCommand
        {
            get
            {
                if (_takeSampleCommand == null)
                {
                    _takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample);
                }

                return _takeSampleCommand;
            }
        }

        private void TakeSample()
        {
            AppLogger.Log("SiteMultCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);

            // Only starts the read; the result and the clearing of the in-progress state happen in
            // OnReadSensorDiagnosticComplete.
            DoTakeSample();
        }

        private bool CanTakeSample()
        {
            return !TakeSampleInProgress;
        }

        #endregion

        #region Okcommand (OkCommand)

        public ICommand OkCommand
        {
            get
            {
                if (_okCommand == null)
                {
                    _okCommand = new DelegateCommand(OkExecute, OkEnabled);
                }

                return _okCommand;
            }
        }

        private void OkExecute()
        {
            // The multiplier is written into the port manager's FloDar settings before the window
            // closes.
            SensorPortMgr.FloDarSettings.VelocityMultiplier = SiteMultiplier;

            AppLogger.Log(string.Format(EnUsCulture, "SiteMultCalcDialogViewModel.OkExecute(). Site Multiplier: {0}", SiteMultiplier), Category.Debug, Priority.None);

            DoCloseWindow();
        }

        private bool OkEnabled()
        {
            // A multiplier of 0, which results from a rejected sample or a near-zero sensor
            // velocity, fails the 0.00009 magnitude check, so it cannot be committed.
            return !TakeSampleInProgress && Math.Abs(SiteMultiplier) > 0.00009F;
        }

        #endregion

        #region Cancel Command (CancelCommand)

        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled);
                }

                return _cancelCommand;
            }
        }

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

        #region Private Methods

        private void HandleDiagnosticRecord(IFileLogRecord fileBody, IProgramSettings programSettings)
        {
            // A null record body leaves the previous diagnostic record unchanged.
            if (fileBody == null)
            {
                return;
            }

            // Units come from the program settings returned with the payload, and the record body
            // is serialized to XML with EnUsCulture.
            var tempRec = new SensorDiagnosticRecord
                              {
                                  RecordTime = fileBody.RecordTime,
                                  InstrumentId = (short)InstrumentType.FL1500,
                                  Sensor = 3,
                                  Data = ((FloDarRecordBody)fileBody.RecordBody).ToXml(EnUsCulture),
                                  LevelIn = MeasurementUnitConverter.GetUnitType(programSettings.LevelUnit),
                                  FlowIn = MeasurementUnitConverter.GetUnitType(programSettings.FlowUnit),
                                  VelocityIn = MeasurementUnitConverter.GetUnitType(programSettings.VelocityUnit),
                                  TemperatureIn = MeasurementUnitConverter.GetUnitType(programSettings.TemperatureUnit)
                              };

            // Only the four IO input sources get a port number, equal to the enum's integer value;
            // every other source gets null.
            switch (fileBody.DataSource)
            {
                case ChannelSourceType.IOInput1:
                case ChannelSourceType.IOInput2:
                case ChannelSourceType.IOInput3:
                case ChannelSourceType.IOInput4:
                    tempRec.PortNumber = (int)fileBody.DataSource;
                    break;
                default:
                    tempRec.PortNumber = null;
                    break;
            }


            CurrentDiagnosticRecord = tempRec;
        }

        private void CalcSiteMultiplier()
        {
            // Division happens only when the sensor velocity magnitude exceeds 0.009 fps, for
            // example 0.005 fps gives a multiplier of 0, which also disables OK.
            if (Math.Abs(SensorVelocityFps) > 0.009)
            {
                SiteMultiplier = ActualVelocityFps / SensorVelocityFps;
            }
            else
            {
                SiteMultiplier = 0.0F;
            }

            ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Runs the checks in order; the first failing check logs, sets StatusText to its message
        /// and returns 0, so only one rejection message is shown per sample.
        /// </summary>
        private float GetSensorVelocity(IFloDarRecordBody floDarBody)
        {
            FloDarSettings floDarSettings = SensorPortMgr.FloDarSettings;

            // if DistanceReadingCount < NOH then it is a bad level reading.
            if (floDarBody.NumberOfDistanceReadings < floDarSettings.NOH)
            {
                AppLogger.Log(string.Format("Bad Level: DistanceReadingCount={0:F2}, NOH={1:F2}.",
                                            floDarBody.NumberOfDistanceReadings, floDarSettings.NOH), Category.Info, Priority.None);

                StatusText = Resources.FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadLevelData;
                return 0.0F;
            }

            // The site counts as surcharged when the distance is below the switch-over distance or
            // the surcharge level exceeds its trigger.
            if (floDarBody.Distance < floDarSettings.DistanceSwitchOver ||
              floDarBody.SurchargeLevel > floDarSettings.SurchargeLevelTrigger)
            {
                AppLogger.Log(string.Format("Surcharged: Distance={0:F2}, DistanceSwitchOver={1:F2}, SurchargeLevel={2:F2}, SurchargeLevelTrigger={3:F2}.",
                                            floDarBody.Distance, floDarSettings.DistanceSwitchOver, floDarBody.SurchargeLevel, floDarSettings.SurchargeLevelTrigger), Category.Info, Priority.None);

                StatusText = Resources.FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_SiteSurcharged;
                return 0.0F;
            }

            // The level calibration offset is added before the cutout check, for example a level
            // of 1.0 with LevelCal -0.2 gives 0.8.
            var calibratedLevel = floDarBody.Level + floDarSettings.LevelCal;

            // Check the level value before using this to calc velocity. It must not be below the sensor's offset (LowLevelCutout).
            if (calibratedLevel < floDarSettings.LowLevelCutout)
            {
                AppLogger.Log(string.Format("Bad Level: CalibratedLevel={0:F2}, LowLevelCutout={1:F2}.", calibratedLevel, floDarSettings.LowLevelCutout), Category.Info, Priority.None);

                StatusText = Resources.FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadLevelData;
                return 0.0F;
            }

            
            // Both NOS and PMR must lie within their set-1 minimum and maximum, inclusive.
            if (floDarBody.Nos < floDarSettings.NOS1Minimum || floDarBody.Nos > floDarSettings.NOS1Maximum || floDarBody.Pmr < floDarSettings.PMR1Minimum || floDarBody.Pmr > floDarSettings.PMR1Maximum)
            {
                AppLogger.Log(string.Format("Bad Velocity: NOS={0:F2}, PMR={1:F2}, NOS1Minimum={2:F2}, NOS1Maximum={3:F2},  PMR1Minimum={4:F2}, PMR1Maximum={5:F2}.",
                                            floDarBody.Nos, floDarBody.Pmr, floDarSettings.NOS1Minimum, floDarSettings.NOS1Maximum, floDarSettings.PMR1Minimum, floDarSettings.PMR1Maximum), Category.Info, Priority.None);

                StatusText = Resources.FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadVelocityData;
                return 0.0F;
            }
            // The set-2 NOS range is checked only when PMR falls outside the set-2 PMR range; a
            // PMR inside that range passes regardless of NOS.
            if (floDarBody.Pmr < floDarSettings.PMR2Minimum || floDarBody.Pmr > floDarSettings.PMR2Maximum)
            {
                if (floDarBody.Nos < floDarSettings.NOS2Minimum || floDarBody.Nos > floDarSettings.NOS2Maximum)
                {
                    AppLogger.Log(string.Format("Bad Velocity: NOS={0:F2}, PMR={1:F2}, NOS2Minimum={2:F2}, NOS2Maximum={3:F2},  PMR2Minimum={4:F2}, PMR2Maximum={5:F2}.",
                                                floDarBody.Nos, floDarBody.Pmr, floDarSettings.NOS2Minimum, floDarSettings.NOS2Maximum, floDarSettings.PMR2Minimum,
                                                floDarSettings.PMR2Maximum), Category.Info, Priority.None);

                    StatusText = Resources.FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadVelocityData;
                    return 0.0F;
                }
            }

            // The velocity is returned unchanged, and the caller stores it as SensorVelocityFps.
            return floDarBody.Velocity;
        }

        private void DoTakeSample()
        {
            try
            {
                string wellLogMsg = string.Format("SiteMultCalcDialogViewModel: Start read from '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);

                AppLogger.Log(wellLogMsg, Category.Info, Priority.None);

                // The in-progress flag is set before the request, so every command is disabled
                // while the read is outstanding.
                TakeSampleInProgress = true;

                StatusText = Resources.FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_StatusText;
                StatusTimerIsEnabled = true;

                Mouse.OverrideCursor = Cursors.Wait;
                CurrentDiagnosticRecord = null;

                var status = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete);

                // The port number is narrowed to a byte, and the completion status routes the
                // result to OnReadSensorDiagnosticComplete.
                FS950Connection.GetSensorData(
                    (byte)SensorPortMgr.PortNumber,
                    true,
                    Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar,
                    false,
                    status);
            }
            catch (Exception ex)
            {
                // If starting the request throws, this block undoes the busy state set above,
                // shows the error text, and logs the exception without rethrowing it.
                TakeSampleInProgress = false;
                string msg = string.Format(Resources.FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_ErrorMessage, FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);

                StatusText = msg;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;

                _logger.Log(ex.ToString(), Category.Exception, Priority.High);

                msg = string.Format(            "Unable to start sensor diagnostic request for the '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);

                _logger.Log(msg, Category.Exception, Priority.High);
            }
        }

        /// <summary>
        /// Whatever path this callback takes, the finally block clears the in-progress flag, stops
        /// the status timer and restores the cursor.
        /// </summary>
        private void OnReadSensorDiagnosticComplete(ReadSensorDiagnosticPayload payload)
        {
            _logger.Log("DoTakeSample: OnReadSensorDiagnosticComplete", Category.Info, Priority.None);

            string errorMsg = string.Empty;
            string rejectMsg = string.Empty;

            try
            {
                // Returning here still runs the finally block, which shows the formatted error
                // message because errorMsg is no longer empty.
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    errorMsg = string.Format(Resources.FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_ErrorMessage, FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);
                    return;
                }

                var diagRec = payload.DiagRecord;
                var floDarBody = (IFloDarRecordBody)diagRec.RecordBody;

                var programSettings = payload.ProgramSettings;

                HandleDiagnosticRecord(diagRec, programSettings);

                // StatusText is cleared first so that rejectMsg captures only a message set by
                // GetSensorVelocity; an empty rejectMsg means the reading was accepted.
                StatusText = string.Empty;
                // Setting the sensor velocity triggers CalcSiteMultiplier through the property
                // setter.
                SensorVelocityFps = GetSensorVelocity(floDarBody);
                rejectMsg = StatusText;
            }
            catch (Exception ex)
            {
                errorMsg = ex.ToString();
                _logger.Log(errorMsg, Category.Exception, Priority.High);
                // The original error is logged and replaced with an InvalidOperationException; the
                // finally block still restores the UI state as it propagates.
                throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber));
            }
            finally
            {
                // A successful read clears StatusText but keeps any bad-level, surcharge
                // or bad-velocity message set by GetSensorVelocity.
                if (errorMsg != string.Empty)
                {
                    StatusText = string.Format(Resources.FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_ErrorMessage, FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);
                }
                else
                {
                    StatusText = rejectMsg;
                }
                TakeSampleInProgress = false;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;
            }
        }

        #endregion
    }
}
