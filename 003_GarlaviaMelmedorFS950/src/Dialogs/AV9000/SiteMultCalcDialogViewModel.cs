namespace Garlavia.Melmedor.FS950.Dialogs.AV9000
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Garlavia.Melmedor.DataModel;
    using Garlavia.Melmedor.FS950.Communications;
    using Garlavia.Melmedor.FS950.Communications.Payloads;
    using Garlavia.Melmedor.FS950.Converters;
    using Garlavia.Melmedor.FS950.DataFiles;
    using Garlavia.Melmedor.FS950.Programming;
    using Garlavia.Melmedor.FS950.SensorDiagnostics;
    using Garlavia.Melmedor.Infrastructure;
    using Garlavia.Melmedor.Infrastructure.Communications;
    using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
    using Garlavia.Melmedor.Infrastructure.Properties;
    using Garlavia.Melmedor.Infrastructure.Services;
    using Infralution.Localization.Wpf;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Modbus.Garlavia.FS950;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.FileLog;
    using Modbus.Garlavia.FS950.ProgramSettings;

    /// <summary>
    /// The site multiplier dialog view model class.
    /// </summary>
    public class SiteMultCalcDialogViewModel : CalcDialogViewModelBase
    {
        private readonly ICommonDialogService _commonDialog;
        private readonly ILoggerFacade _logger;
        private readonly IFS950DialogService _fs950Dialog;
        private SensorDiagnosticRecord _currentDiagnosticRecord;
        private float _sensorVelocityFps;
        private float _actualVelocityFps;
        private float _siteMultiplier;
        private bool _takeSampleInProgress;

        // ICommands
        private ICommand _viewFullSensorDiagnosticCommand;
        private ICommand _takeSampleCommand;
        private ICommand _okCommand;
        private ICommand _cancelCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteMultCalcDialogViewModel"/> class.
        /// </summary>
        /// <param name="sensorPortManager">The <see cref="SensorPortManager"/> for the port.</param>
        public SiteMultCalcDialogViewModel(SensorPortManager sensorPortManager)
            : base(sensorPortManager)
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            
            _fs950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();

            _commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the current <see cref="SensorDiagnosticRecord"/> object
        /// associated with this view.
        /// This object is passed to a method.  Method additions and deletions can
        /// cause this property to be modified.
        /// </summary>
        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get
            {
                return _currentDiagnosticRecord;
            }

            // The diagnostic view command depends on this record being non-null, so it is
            // re-queried on each change.
            set
            {
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }
        
        /// <summary>
        /// Gets sensor velocity in fps.
        /// </summary>
        public float SensorVelocityFps
        {
            get
            {
                return _sensorVelocityFps;
            }

            // Every change recalculates the site multiplier, so the multiplier never lags behind
            // either velocity.
            private set
            {
                _sensorVelocityFps = value;
                OnPropertyChanged("SensorVelocityFps");
                CalcSiteMult();
            }
        }

        /// <summary>
        /// Gets or sets the actual velocity. Velocity user unit of measure.
        /// </summary>
        public float ActualVelocityFps
        {
            get
            {
                return _actualVelocityFps;
            }

            // The user edits this through binding; each edit recalculates the multiplier and
            // updates whether OK is enabled.
            set
            {
                _actualVelocityFps = value;
                OnPropertyChanged("ActualVelocityFps");
                CalcSiteMult();
            }
        }

        /// <summary>
        /// Gets calculated site multiplier.
        /// </summary>
        public float SiteMultiplier
        {
            get
            {
                return _siteMultiplier;
            }

            private set
            {
                _siteMultiplier = value;
                OnPropertyChanged("SiteMultiplier");
            }
        }

        /// <summary>
        /// Gets a value indicating whether a sample read is in progress.
        /// </summary>
        public bool TakeSampleInProgress
        {
            get
            {
                return _takeSampleInProgress;
            }

            // Command availability depends on this flag, so every command is told to re-query it
            // on each change.
            private set
            {
                _takeSampleInProgress = value;
                OnPropertyChanged("TakeSampleInProgress");
                ((DelegateCommand)TakeSampleCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the velocity base unit type (unit type in the calculation).
        /// </summary>
        public MeasurementUnitType VelocityBaseUnit
        {
            get
            {
                return MeasurementUnitType.FeetPerSecond;
            }
        }

        /// <summary>
        /// Gets the velocity user unit of measure type.
        /// </summary>
        public MeasurementUnitType VelocityUserUnit
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType(SensorPortMgr.VelocityUnit);
            }
        }

        /// <summary>
        /// Gets the velocity user unit of measure short name.
        /// </summary>
        public string VelocityUserUnitText
        {
            get
            {
                return VelocityUserUnit.GetShortName();
            }
        }

        // ICommands
        /// <summary>
        /// Gets the command to view the full sensor diagnostic.
        /// </summary>
        public ICommand ViewFullSensorDiagnosticCommand
        {
            get
            {
                return _viewFullSensorDiagnosticCommand ??
                    (_viewFullSensorDiagnosticCommand = new DelegateCommand(
                    ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled));
            }
        }

        /// <summary>
        /// Gets the take sample command.
        /// </summary>
        public ICommand TakeSampleCommand
        {
            get
            {
                return _takeSampleCommand ??
                    (_takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample));
            }
        }

        /// <summary>
        /// Gets the ok command.
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                return _okCommand ??
                    (_okCommand = new DelegateCommand(OkExecute, OkEnabled));
            }
        }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ??
                    (_cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled));
            }
        }

        #endregion // Public Properties

        #region Command Handlers

        /// <summary>
        /// Shows the full sensor diagnostic dialog.
        /// </summary>
        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
            _fs950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        /// <summary>
        /// Determines whether the full sensor diagnostic can be viewed.
        /// </summary>
        /// <returns>True if a diagnostic record is available.</returns>
        private bool ViewFullSensorDiagnosticEnabled()
        {
            return CurrentDiagnosticRecord != null;
        }

        /// <summary>
        /// Executes the take sample command.
        /// </summary>
        private void TakeSample()
        {
            AppLogger.Log("SiteMultCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);
            DoTakeSample();
        }

        /// <summary>
        /// Determines whether a sample can be taken.
        /// </summary>
        /// <returns>True if no sample read is in progress.</returns>
        private bool CanTakeSample()
        {
            return !TakeSampleInProgress;
        }

        /// <summary>
        /// Stores the calculated site multiplier and closes the dialog.
        /// </summary>
        private void OkExecute()
        {
            // The multiplier is written to the port settings only on OK; Cancel leaves the stored
            // value unchanged.
            SensorPortMgr.AV9000Settings.SiteMultiplier = SiteMultiplier;
            AppLogger.Log(
                string.Format(EnUsCulture, "SiteMultCalcDialogViewModel.OkExecute(). Site Multiplier: {0}", SiteMultiplier),
                Category.Debug,
                Priority.None);
            DoCloseWindow();
        }

        /// <summary>
        /// Determines whether the ok command is enabled.
        /// </summary>
        /// <returns>True if no sample read is in progress and a site multiplier was calculated.</returns>
        private bool OkEnabled()
        {
            // The threshold treats any multiplier within 9e-05 of zero as "not calculated", so OK
            // stays disabled until a usable sensor velocity and a nonzero actual velocity exist.
            return !TakeSampleInProgress && Math.Abs(SiteMultiplier) > 9e-05f;
        }

        /// <summary>
        /// Closes the dialog without saving.
        /// </summary>
        private void CancelExecute()
        {
            AppLogger.Log("SiteMultCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);
            DoCloseWindow();
        }

        /// <summary>
        /// Determines whether the cancel command is enabled.
        /// </summary>
        /// <returns>True if no sample read is in progress.</returns>
        private bool CancelEnabled()
        {
            return !TakeSampleInProgress;
        }

        #endregion // Command Handlers

        #region Private Worker Methods

        /// <summary>
        /// Handles the sensor diagnostic record.
        /// </summary>
        /// <param name="fileBody">The sensor diagnostic record.</param>
        /// <param name="programSettings">The program settings.</param>
        private void HandleDiagnosticRecord(IFileLogRecord fileBody, IProgramSettings programSettings)
        {
            // With no record, the current diagnostic record is left as it was.
            if (fileBody == null)
            {
                return;
            }

            // The instrument id and sensor number are fixed for this dialog because it only ever
            // reads the AV9000 sensor.
            var diag = new SensorDiagnosticRecord
            {
                RecordTime = fileBody.RecordTime,
                InstrumentId = (short)InstrumentType.FL1500, // 134
                Sensor = 6,
                Data = ((Av9000RecordBody)fileBody.RecordBody).ToXml(EnUsCulture),

                // FL1500 units may change view.
                LevelIn = MeasurementUnitConverter.GetUnitType(programSettings.LevelUnit),
                FlowIn = MeasurementUnitConverter.GetUnitType(programSettings.FlowUnit),
                VelocityIn = MeasurementUnitConverter.GetUnitType(programSettings.VelocityUnit),
                TemperatureIn = MeasurementUnitConverter.GetUnitType(programSettings.TemperatureUnit)
            };

            // Only Port1 to Port4 map to a port number; any other data source leaves PortNumber
            // null.
            var channelType = fileBody.DataSource;
            switch (channelType)
            {
                case ChannelSourceType.Port1:
                case ChannelSourceType.Port2:
                case ChannelSourceType.Port3:
                case ChannelSourceType.Port4:
                    diag.PortNumber = (int)channelType;
                    break;
                default:
                    diag.PortNumber = null;
                    break;
            }

            CurrentDiagnosticRecord = diag;
        }

        /// <summary>
        /// Calculates site multiplier.
        /// </summary>
        private void CalcSiteMult()
        {
            // Below about 0.009 fps the sensor velocity is treated as no reading, so the divide
            // never runs on zero or near-zero input; the multiplier is forced to 0, which keeps OK
            // disabled. Example: sensor 2.0 fps, actual 2.5 fps gives 1.25.
            if (Math.Abs(SensorVelocityFps) > 0.009)
            {
                // calculate site multiplier
                SiteMultiplier = ActualVelocityFps / SensorVelocityFps;
            }
            else
            {
                SiteMultiplier = 0.0f;
            }

            ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets the AV9000 velocity.
        /// </summary>
        /// <param name="av9000Body">The AV9000 record body response.</param>
        /// <returns>The AV9000 velocity.</returns>
        private float GetVelocity(IAv9000RecordBody av9000Body)
        {
            // The level is adjusted by the stored level calibration before it is compared with the
            // low level cutout, matching how velocity is reported as zero below the cutout; a raw
            // velocity here would give a multiplier the sensor would never apply.
            if (av9000Body.Level + SensorPortMgr.AV9000Settings.LevelCalibration < SensorPortMgr.AV9000Settings.LowLevelCutout)
            {
                //// return to "Zero Velocity" if level is below low level cutout
                return 0.0f;
            }

            //// return velocity if level is above low level cutout
            return av9000Body.Velocity;
        }

        /// <summary>
        /// Takes a sample.
        /// </summary>
        private void DoTakeSample()
        {
            try
            {
                // update view
                string statusMsg =
                    string.Format("SiteMultCalcDialogViewModel: Start read from '{0}' on port {1}.",
                    FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000), SensorPortMgr.PortNumber);
                AppLogger.Log(statusMsg, Category.Info, Priority.None);

                // Setting this first disables Take Sample, OK, Cancel and the diagnostic view, so
                // the dialog cannot be closed or sampled again while the read is outstanding.
                TakeSampleInProgress = true;
                StatusText = Resources.FS950_Dialogs_AV9000_SiteMultCalcDialogViewModel_StatusText;
                StatusTimerIsEnabled = true;
                Mouse.OverrideCursor = Cursors.Wait;

                // set sensor diag record to null
                CurrentDiagnosticRecord = null;

                // Start the read sensor diagnostic communication
                var completionStatus = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete);

                // The read completes asynchronously through OnReadSensorDiagnosticComplete, which
                // is responsible for clearing the in-progress state, cursor and status timer.
                FS950Connection.GetSensorData((byte)SensorPortMgr.PortNumber, true, Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000, false, completionStatus);
            }
            catch (Exception e)
            {
                // Only a failure to start the read lands here; the busy state is undone so the
                // commands become usable again.
                TakeSampleInProgress = false;

                var sensorName = FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000);
                string errorMessage = string.Format(Resources.FS950_Dialogs_AV9000_SiteMultCalcDialogViewModel_ErrorMessage, sensorName, SensorPortMgr.PortNumber);
                StatusText = errorMessage;
                StatusTimerIsEnabled = false;

                Mouse.OverrideCursor = null;

                // Log error
                _logger.Log(e.ToString(), Category.Exception, Priority.High);

                string logMessage = string.Format("Unable to start sensor diagnostic request for the '{0}' on port {1}.", sensorName, SensorPortMgr.PortNumber);
                _logger.Log(logMessage, Category.Exception, Priority.High);

                _commonDialog.ShowMessageBox(
                    Application.Current.MainWindow,
                    errorMessage,
                    Resources.FSDataDesktop_App_AppName,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Called when reading the sensor diagnostic has finished.
        /// </summary>
        /// <param name="payload">The ReadSensorDiagnosticPayload object that holds all the Diagnostic record and program settings objects returned from the ICommunication class.</param>
        private void OnReadSensorDiagnosticComplete(ReadSensorDiagnosticPayload payload)
        {
            _logger.Log("DoTakeSample: OnReadSensorDiagnosticComplete", Category.Info, Priority.None);

            string errorTxt = string.Empty;
            try
            {
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);

                    // update view
                    errorTxt =
                        string.Format(Resources.FS950_Dialogs_AV9000_SiteMultCalcDialogViewModel_ErrorMessage,
                        FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000), SensorPortMgr.PortNumber);
                    // Passing null raises change notification for every property so the view
                    // refreshes all bindings after the failed read.
                    OnPropertyChanged(null);

                    // Returning here still runs the finally block, which shows the error status
                    // and clears the busy state.
                    return;
                }

                IFileLogRecord fileBody = payload.DiagRecord;
                var body = (IAv9000RecordBody)fileBody.RecordBody;
                ProgramSettings programSettings = payload.ProgramSettings;

                HandleDiagnosticRecord(fileBody, programSettings);
                // This must run after HandleDiagnosticRecord; setting SensorVelocityFps
                // recalculates the site multiplier and refreshes OK immediately.
                SensorVelocityFps = GetVelocity(body);
            }
            catch (Exception e)
            {
                // Setting errorTxt before rethrowing makes the finally block show the error status
                // even though the exception propagates.
                errorTxt = e.ToString();

                _logger.Log(errorTxt, Category.Exception, Priority.High);

                throw new InvalidOperationException(
                    string.Format(
                    "Could not read data for the '{0}' on port {1}.",
                    FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000), SensorPortMgr.PortNumber));
            }
            finally
            {
                // The status always ends as the localized error message when anything failed, not
                // the exception text held in errorTxt.
                if (errorTxt != string.Empty)
                {
                    // update view
                    string theMsg =
                        string.Format(Resources.FS950_Dialogs_AV9000_SiteMultCalcDialogViewModel_ErrorMessage,
                        FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000), SensorPortMgr.PortNumber);

                    StatusText = theMsg;
                }
                else
                {
                    StatusText = string.Empty;
                }

                // Clearing this in finally guarantees the commands are re-enabled whether the read
                // succeeded, reported an error or threw.
                TakeSampleInProgress = false;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;
            }
        }
        #endregion // Private Worker Methods
    }
}
