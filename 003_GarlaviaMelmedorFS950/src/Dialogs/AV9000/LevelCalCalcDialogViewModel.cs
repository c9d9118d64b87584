/*
 * Reads one diagnostic sample from an AV9000 sensor and derives a level calibration from it: the
 * user-entered actual level minus the sensor's reported level plus its configured offset.
 * TakeSampleCommand runs DoTakeSample, which marks the dialog busy and starts a GetSensorData
 * request. The result arrives in OnReadSensorDiagnosticComplete, which builds a
 * SensorDiagnosticRecord, sets SensorLevel (and so recalculates LevelCalibration), then clears the
 * busy state. TakeSampleInProgress gates all four commands. OK writes the calibration into
 * SensorPortMgr.AV9000Settings before closing, while Cancel closes without writing anything.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.DataFiles;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.SensorDiagnostics;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.FileLog;
using Modbus.Garlavia.FS950.ProgramSettings;

namespace Garlavia.Melmedor.FS950.Dialogs.AV9000
{
    using Properties = Garlavia.Melmedor.Infrastructure.Properties;

    /// <summary>
    ///   view model class for level cal calc dialog view.
    /// </summary>
    public class LevelCalCalcDialogViewModel : CalcDialogViewModelBase
    {
        #region Fields

        /// <summary>
        /// Used only when the sample request cannot be started, to show the exception message in a
        /// message box.
        /// </summary>
        private readonly ICommonDialogService _commonDialog;

        /// <summary>
        /// Logs exceptions and progress from this dialog, alongside the AppLogger used in the
        /// command handlers.
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Opens the full sensor diagnostic dialog for CurrentDiagnosticRecord.
        /// </summary>
        private readonly IFS950DialogService _fs950Dialog;

        /// <summary>
        ///   Current diagnostic record.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;

        /// <summary>
        ///   Sensor level.
        /// </summary>
        private float _sensorLevel;

        /// <summary>
        ///   Actual level.
        /// </summary>
        private float _actualLevel;

        /// <summary>
        ///   Level calibration.
        /// </summary>
        private float _levelCalibration;

        /// <summary>
        ///   True if sample taking is in progress.
        /// </summary>
        private bool _takeSampleInProgress;

        /// <summary>
        /// Created lazily by the ViewFullSensorDiagnosticCommand getter, as are the other command
        /// fields.
        /// </summary>
        private ICommand _viewFullSensorDiagnosticCommand;

        /// <summary>
        ///   Take sample command.
        /// </summary>
        private ICommand _takeSampleCommand;

        /// <summary>
        ///   OK command.
        /// </summary>
        private ICommand _okCommand;

        /// <summary>
        ///   Cancel command.
        /// </summary>
        private ICommand _cancelCommand;

        #endregion

        #region Constructors

        /// <summary>
        ///   Instantiate a LevelCalCalcDialogViewModel object.
        /// </summary>
        /// <param name="sensorPortManager"></param>
        public LevelCalCalcDialogViewModel(SensorPortManager sensorPortManager) : base(sensorPortManager)
        {
            // All three services are resolved from the global service locator here, so the locator
            // must be configured before this view model is constructed.
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fs950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();
            _commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
        }

        #endregion Constructors

        #region Public Properties
        /// <summary>
        ///   Gets or sets the CurrentDiagnosticRecord.
        /// </summary>
        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get
            {
                return _currentDiagnosticRecord;
            }
            set
            {
                // The view-full command is enabled only while a record is present, so each
                // assignment must refresh its state. DoTakeSample assigns null and
                // HandleDiagnosticRecord assigns the new record.
                _currentDiagnosticRecord = value;
                ((DelegateCommand) ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        ///   Sensor level.
        /// </summary>
        public float SensorLevel
        {
            get { return _sensorLevel; }
            private set
            {
                // Set only from OnReadSensorDiagnosticComplete, after a successful read.
                _sensorLevel = value;
                OnPropertyChanged("SensorLevel");

                // A new sample immediately recalculates LevelCalibration against the current
                // ActualLevel.
                CalcLevelCal();
            }
        }

        /// <summary>
        ///   Actual level.
        /// </summary>
        public float ActualLevel
        {
            get { return _actualLevel; }
            set
            {
                // Set from the view by the user.
                _actualLevel = value;
                OnPropertyChanged("ActualLevel");

                // Both setters recalculate, so the user may enter the actual level before or after
                // taking a sample. For example, actual 3.0 with sensor 2.75 gives 0.25.
                CalcLevelCal();
            }
        }

        /// <summary>
        ///   Level calibration.
        /// </summary>
        public float LevelCalibration
        {
            get { return _levelCalibration; }
            private set
            {
                _levelCalibration = value;
                OnPropertyChanged("LevelCalibration");
            }
        }

        /// <summary>
        ///   True if sampling in progress.
        /// </summary>
        public bool TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }
            private set
            {
                // All four command predicates read this flag, so each must be told to requery.
                // While a sample is pending, Take Sample, OK, Cancel and View Full are all
                // disabled.
                _takeSampleInProgress = value;
                OnPropertyChanged("TakeSampleInProgress");
                ((DelegateCommand) TakeSampleCommand).RaiseCanExecuteChanged();
                ((DelegateCommand) OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand) CancelCommand).RaiseCanExecuteChanged();
                ((DelegateCommand) ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        ///   Get the base measurement unit for the level readings.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit
        {
            get
            {
                // Fixed at Feet whatever the user's setting is; LevelUserUnit supplies the
                // separate user unit.
                return MeasurementUnitType.Feet;
            }
        }

        /// <summary>
        ///   Get the user measurement unit for the level readings.
        /// </summary>
        public MeasurementUnitType LevelUserUnit
        {
            get
            {
                // Re-read from the port manager's LevelUnit on every access rather than cached.
                MeasurementUnitType levelUserUnit = MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit);
                return levelUserUnit;
            }
        }

        /// <summary>
        ///   Get the user measurement unit name part for the level readings.
        /// </summary>
        public string LevelUserUnitText
        {
            get
            {
                string levelUnitText = LevelUserUnit.GetShortName();
                return levelUnitText;
            }
        }

        public ICommand ViewFullSensorDiagnosticCommand
        {
            // Its CanExecute predicate is ViewFullSensorDiagnosticEnabled, so it is available only
            // while a record is present.
            get { return _viewFullSensorDiagnosticCommand ?? (_viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled)); }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);

            // The dialog is owned by the application's main window.
            _fs950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return CurrentDiagnosticRecord != null;
        }

        /// <summary>
        ///   The TakeSampleCommand instance.
        /// </summary>
        public ICommand TakeSampleCommand
        {
            get { return _takeSampleCommand ?? (_takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample)); }
        }

        /// <summary>
        ///   The TakeSample command.
        /// </summary>
        private void TakeSample()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);
            // CanTakeSample keeps this from running while a sample is already in progress.
            DoTakeSample();
        }

        /// <summary>
        ///   Predicate to represent the state of the TakeSample command.
        /// </summary>
        /// <returns>True if Take Sample is not in progress</returns>
        private bool CanTakeSample()
        {
            return (!TakeSampleInProgress);
        }

        /// <summary>
        ///   The OkCommand instance.
        /// </summary>
        public ICommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new DelegateCommand(OkExecute, OkEnabled)); }
        }

        /// <summary>
        ///   The Ok command.
        /// </summary>
        private void OkExecute()
        {
            // The only place the calculated value is committed to the settings. Cancel skips this,
            // so it leaves the settings unchanged.
            SensorPortMgr.AV9000Settings.LevelCalibration = LevelCalibration;
            AppLogger.Log(string.Format(EnUsCulture, "LevelCalCalcDialogViewModel.OkExecute(). Level Calibration: {0}", LevelCalibration), Category.Debug, Priority.None);

            DoCloseWindow();
        }

        /// <summary>
        ///   Predicate to represent the state of the Ok command.
        /// </summary>
        /// <returns>True if Take Sample is not in progress</returns>
        private bool OkEnabled()
        {
            // Blocked during a sample so the dialog cannot close with a request still outstanding.
            return (!TakeSampleInProgress);
        }

        /// <summary>
        ///   The CancelCommand instance.
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled)); }
        }

        /// <summary>
        ///   The Cancel command.
        /// </summary>
        private void CancelExecute()
        {
            // Closes without touching AV9000Settings.
            AppLogger.Log("LevelCalCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);

            DoCloseWindow();
        }

        /// <summary>
        ///   Predicate to represent the state of the Cancel command.
        /// </summary>
        /// <returns>True if Take Sample is not in progress</returns>
        private bool CancelEnabled()
        {
            return (!TakeSampleInProgress);
        }
        #endregion Public Properties

        #region Private Methods

        /// <summary>
        ///   Handle a diagnostic record.
        /// </summary>
        /// <param name="fileBody">File body instance.</param>
        /// <param name="programSettings">Program settings instance.</param>
        private void HandleDiagnosticRecord(IFileLogRecord fileBody, IProgramSettings programSettings)
        {
            // With no record, CurrentDiagnosticRecord keeps its previous value.
            if (fileBody == null)
            {
                return;
            }

            // Save the instance.
            SensorDiagnosticRecord diag = new SensorDiagnosticRecord
                                              {
                                                  RecordTime = fileBody.RecordTime,
                                                  InstrumentId = 134,
                                                  Sensor = 6,
                                                  Data = ((Av9000RecordBody)fileBody.RecordBody).ToXml(EnUsCulture),
                                                  LevelIn = MeasurementUnitConverter.GetUnitType(programSettings.LevelUnit),
                                                  FlowIn = MeasurementUnitConverter.GetUnitType(programSettings.FlowUnit),
                                                  VelocityIn = MeasurementUnitConverter.GetUnitType(programSettings.VelocityUnit),
                                                  TemperatureIn = MeasurementUnitConverter.GetUnitType(programSettings.TemperatureUnit)
                                              };
            // Signature1 to Signature4 set PortNumber to the integer value of the data source
            // enum. Any other source leaves it null.
            switch (fileBody.DataSource)
            {
                case ChannelSourceType.Signature1:
                case ChannelSourceType.Signature2:
                case ChannelSourceType.Signature3:
                case ChannelSourceType.Signature4:
                    diag.PortNumber = (int)fileBody.DataSource;
                    break;
                default:
                    diag.PortNumber = null;
                    break;
            }

            // Assigned through the property so the view-full command becomes enabled.
            CurrentDiagnosticRecord = diag;
        }

        #endregion

        /// <summary>
        ///   Calculate Level cal.
        /// </summary>
        private void CalcLevelCal()
        {
            // Calibration is actual minus sensor. For example, actual 3.0 and sensor 2.75 give
            // 0.25, and actual 2.5 with sensor 2.75 gives -0.25.
            LevelCalibration = ActualLevel - SensorLevel;
        }

        /// <summary>
        ///   Gets the AV9000 sensor level.
        /// </summary>
        /// <param name="av9000Body"></param>
        /// <returns></returns>
        private float GetLevel(IAv9000RecordBody av9000Body)
        {
            // The raw level has the configured sensor offset added. For example, raw 2.5 with
            // offset 0.25 gives 2.75, and that is the value the calibration is taken against.
            float level = av9000Body.Level + SensorPortMgr.AV9000Settings.SensorOffset;
            return level;
        }

        private void DoTakeSample()
        {
            try
            {
                string sensorEnumName = FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000);
                // The same port number is cast to byte for the request below.
                int portNumber = SensorPortMgr.PortNumber;
                string debugMsg = string.Format("LevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.", sensorEnumName, portNumber);
                AppLogger.Log(debugMsg, Category.Info, Priority.None);

                // Set inside the try block so that the catch can undo it if starting the request
                // throws.
                TakeSampleInProgress = true;

                StatusText = Properties.Resources.FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_StatusText;
                StatusTimerIsEnabled = true;
                Mouse.OverrideCursor = Cursors.Wait;
                // Clears the previous record so the view-full command stays disabled until new
                // data arrives.
                CurrentDiagnosticRecord = null;

                var payloadComplete = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete);
                // Starts the request. The result is delivered to OnReadSensorDiagnosticComplete
                // through the completion object rather than returned here, so the busy state stays
                // set until that callback's finally block runs.
                FS950Connection.GetSensorData((byte)portNumber, true, Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000, false, payloadComplete);
            }
            catch (Exception ex)
            {
                // Starting the request failed, so no callback will come. This block undoes the
                // busy flag, status timer and wait cursor itself, then reports the error.
                TakeSampleInProgress = false;

                string status = string.Format(Properties.Resources.FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_ErrorMessage, 
                    FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000),
                    SensorPortMgr.PortNumber);
                StatusText = status;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;

                // Log it.
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                // A second log entry names the sensor and port, because the exception text alone
                // may not identify them.
                string msg = string.Format("Unable to start sensor diagnostic request for the '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000), SensorPortMgr.PortNumber);
                _logger.Log(msg, Category.Exception, Priority.High);

                // Display it.
                _commonDialog.ShowMessageBox(Application.Current.MainWindow, ex.Message, Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        ///   On read from sensor complete.
        /// </summary>
        /// <param name="payload">Read results of the sensor diagnostic request.</param>
        private void OnReadSensorDiagnosticComplete(ReadSensorDiagnosticPayload payload)
        {
            _logger.Log("DoTakeSample: OnReadSensorDiagnosticComplete", Category.Info, Priority.None);

            string msg = string.Empty;
            try
            {
                // A failed read sets msg so that the finally block shows the error status. The
                // return skips the level update, but finally still restores the busy state.
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    msg = string.Format(Properties.Resources.FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_ErrorMessage, 
                        FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000),
                        SensorPortMgr.PortNumber);
                    // Passing null raises PropertyChanged for every property, so bindings refresh
                    // all of their values.
                    OnPropertyChanged(null);
                    return;
                }

                IFileLogRecord fileBody = payload.DiagRecord;
                // The body must be an AV9000 record body. Any other type throws here, and the
                // catch below handles it.
                IAv9000RecordBody av9000Body = (IAv9000RecordBody) fileBody.RecordBody;
                var programSettings = payload.ProgramSettings;
                // The diagnostic record is built before SensorLevel is set, so the record is in
                // place when the calibration is recalculated.
                HandleDiagnosticRecord(fileBody, programSettings);

                // Setting SensorLevel runs CalcLevelCal through the setter.
                SensorLevel = GetLevel(av9000Body);
            }
            catch (Exception ex)
            {
                // The original exception text is kept in msg and the log. The rethrown
                // InvalidOperationException carries only the sensor name and port, not the
                // original exception.
                msg = ex.ToString();
                _logger.Log(msg, Category.Exception, Priority.High);
                throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.",
                                                        FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000),
                                                        SensorPortMgr.PortNumber));
            }
            finally
            {
                // A non-empty msg means one of the error paths ran, so the user sees the localized
                // error. Otherwise a successful read clears the status.
                if (msg != string.Empty)
                {
                    string errorMsg = string.Format(Properties.Resources.FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_ErrorMessage, 
                        FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.AV9000),
                        SensorPortMgr.PortNumber);
                    StatusText = errorMsg;
                }
                else
                {
                    StatusText = string.Empty;
                }

                // Runs on success, on a failed payload and on a rethrow, so the commands, timer
                // and cursor are always restored once a read completes.
                TakeSampleInProgress = false;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;
            }
        }
    }
}
