using System;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.SensorDiagnostics;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.FS950.DataFiles;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Modbus.Garlavia.FS950.FileLog;
using Modbus.Garlavia.FS950.ProgramSettings;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using SensorType = Modbus.Garlavia.FS950.Enumerations.SensorType;

namespace Garlavia.Melmedor.FS950.Dialogs.FloDar
{
    /// <summary>
    /// Captures the dialog state for the "surcharge level" calibration dialog.
    /// </summary>
    public class SurchargeLevelCalCalcDialogViewModel : CalcDialogViewModelBase
    {
        #region Private members

        private readonly ILoggerFacade _logger;
        private readonly IFS950DialogService _fs950Dialog;
        private SensorDiagnosticRecord _currentDiagnosticRecord;

        private float _sensorSurchargeLevel;       // raw level input
        private float _actualLevel;                // actual Level input by user
        private float _surchargeLevelCal;
        private bool _takeSampleInProgress;


        private ICommand _viewFullSensorDiagnosticCommand;
        private ICommand _takeSampleCommand;
        private ICommand _okCommand;
        private ICommand _cancelCommand;
        #endregion // Private members

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="SurchargeLevelCalCalcDialogViewModel"/> class.
        /// </summary>
        /// <param name="sensorPortManager">The <see cref="SensorPortManager"/> object is to be used with this instance.</param>
        public SurchargeLevelCalCalcDialogViewModel(SensorPortManager sensorPortManager)
            : base(sensorPortManager)
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fs950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();
        }
        #endregion // Constructors

        #region Public properties

        /// <inheritdoc />
        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get
            {
                return _currentDiagnosticRecord;
            }
            set
            {
                // Setting the record also refreshes the full-diagnostic command, whose enabled
                // state depends on the record not being null.
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Raw level input (very similar to depth, corresponds to the unadjusted envelope of the geometry)
        /// </summary>
        public float SensorSurchargeLevel
        {
            get
            {
                return _sensorSurchargeLevel;
            }
            private set
            {
                _sensorSurchargeLevel = value;
                OnPropertyChanged("SensorSurchargeLevel");
                // Changing the Raw SurchargeLevel sample requires a recalculation for Level surcharge correction.
                CalcSurchargeLevelCal();
            }
        }

        /// <summary>
        /// Actual Level input by user
        /// </summary>
        public float ActualLevel
        {
            get
            {
                return _actualLevel;
            }
            set
            {
                _actualLevel = value;
                OnPropertyChanged("ActualLevel");
                // Changing Actual Level input requires a recalculation for surchargelevel Cal.
                CalcSurchargeLevelCal();
            }
        }

        /// <summary>
        /// The adjusted level offset
        /// </summary>
        public float SurchargeLevelCalibration
        {
            get
            {
                return _surchargeLevelCal;
            }
            private set
            {
                _surchargeLevelCal = value;
                OnPropertyChanged("SurchargeLevelCalibration");
            }
        }

        /// <inheritdoc />
        public bool TakeSampleInProgress
        {
            get
            {
                return _takeSampleInProgress;
            }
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

        /// <inheritdoc />
        public MeasurementUnitType LevelBaseUnit
        {
            get
            {
                // The base unit is fixed at feet no matter which unit the port is set to use. Only
                // LevelUserUnit follows SensorPortMgr.LevelUnit.
                return MeasurementUnitType.Feet;
            }
        }

        /// <inheritdoc />
        public MeasurementUnitType LevelUserUnit
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit);
            }
        }

        /// <inheritdoc />
        public string LevelUserUnitText
        {
            get
            {
                return LevelUserUnit.GetShortName();
            }
        }
        #endregion // Public properties

        #region Commands
        /// <inheritdoc />
        public ICommand ViewFullSensorDiagnosticCommand
        {
            get
            {
                // The command is created lazily on first access. The RaiseCanExecuteChanged calls
                // in the setters cast to DelegateCommand, so the command must stay that type.
                return _viewFullSensorDiagnosticCommand ?? (_viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute,
                    ViewFullSensorDiagnosticEnabled));
            }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("SurchargeLevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
            _fs950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return CurrentDiagnosticRecord != null;
        }

        /// <inheritdoc />
        public ICommand TakeSampleCommand
        {
            get
            {
                return _takeSampleCommand ?? (_takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample));
            }
        }

        private void TakeSample()
        {
            // This log is used to determine how long this function takes.
            AppLogger.Log("SurchargeLevelCalCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);
            DoTakeSample();
        }

        private bool CanTakeSample()
        {
            return !TakeSampleInProgress;
        }

        /// <inheritdoc />
        public ICommand OkCommand
        {
            get
            {
                return _okCommand ?? (_okCommand = new DelegateCommand(OkExecute, OkEnabled));
            }
        }

        private void OkExecute()
        {
            // Save surcharge level calibration value.
            SensorPortMgr.FloDarSettings.SurchargeLevelCal = SurchargeLevelCalibration;

            // Log information
            AppLogger.Log(string.Format(EnUsCulture, "SurchargeLevelCalCalcDialogViewModel.OkExecute(). Surcharge Level Calibration: {0}",
                                        SurchargeLevelCalibration), Category.Debug, Priority.None);

            DoCloseWindow();
        }

        private bool OkEnabled()
        {
            return !TakeSampleInProgress;
        }

        /// <inheritdoc />
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled));
            }
        }

        private void CancelExecute()
        {
            AppLogger.Log("SurchargeLevelCalCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);
            DoCloseWindow();
        }

        private bool CancelEnabled()
        {
            return !TakeSampleInProgress;
        }
        #endregion // Commands

        #region Private methods
        /// <summary>
        /// Hydrates and stores the diagnostic record
        /// </summary>
        /// <param name="fileBody">Diagnostic file body</param>
        /// <param name="programSettings">Current settings</param>
        private void HandleDiagnosticRecord(IFileLogRecord fileBody, IProgramSettings programSettings)
        {
            // A null body leaves the previous CurrentDiagnosticRecord in place.
            if (fileBody == null)
            {
                return;
            }

            var record = new SensorDiagnosticRecord
            {
                // Which record is this?
                RecordTime = fileBody.RecordTime,
                InstrumentId = (short)InstrumentType.FL1500,
                Sensor = (short)Garlavia.Melmedor.DataModel.SensorType.FloDarPro,

                // Serialize the diagnostics data
                Data = ((FloDarRecordBody)fileBody.RecordBody).ToXml(EnUsCulture),

                // Hydrate the diagnostic ("in" is a reserved word)
                LevelIn = MeasurementUnitConverter.GetUnitType(programSettings.LevelUnit),
                FlowIn = MeasurementUnitConverter.GetUnitType(programSettings.FlowUnit),
                VelocityIn = MeasurementUnitConverter.GetUnitType(programSettings.VelocityUnit),
                TemperatureIn = MeasurementUnitConverter.GetUnitType(programSettings.TemperatureUnit)
            };

            // Only the four radar and FloDar sources record a port number, taken from the source's
            // enum value. Any other source leaves the port unset (null).
            switch (fileBody.DataSource)
            {
                case ChannelSourceType.RadarPm:
                case ChannelSourceType.FloDarPm:
                case ChannelSourceType.RadarPro:
                case ChannelSourceType.FloDarPro:
                    record.PortNumber = (int)fileBody.DataSource;
                    break;
                default:
                    record.PortNumber = null;
                    break;
            }

            CurrentDiagnosticRecord = record;
        }
        
        private void CalcSurchargeLevelCal()
        {
            // Worked example: an entered actual level of 2.50 with a sampled sensor level of 2.30
            // gives an offset of 0.20. Both operands are updated by their setters, so this value
            // tracks whichever one changed last.
            SurchargeLevelCalibration = ActualLevel - SensorSurchargeLevel;
        }

        private float GetSurchargeLevel(IFloDarRecordBody floDarBody)
        {
            return floDarBody.SurchargeLevel;
        }


        /// <summary>
        /// Executes the Take Sample function.
        /// </summary>
        private void DoTakeSample()
        {
            try
            {
                // Log start of read.
                var msg1 = string.Format("SurchargeLevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.",
                                        FS950SensorTypes.GetName(SensorType.FloDarPro), SensorPortMgr.PortNumber);
                AppLogger.Log(msg1, Category.Info, Priority.None);

                // Take Sample button disabled during read.
                TakeSampleInProgress = true;
                StatusText = Resources.FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogViewModel_StatusText;

                // Start clock icon for status bar.
                StatusTimerIsEnabled = true;

                // Set the wait cursor.
                Mouse.OverrideCursor = Cursors.Wait;

                // the response from a diagnostics request is some number of "snapshot" records that were stored.
                // we request the first one, which will be the most recent one.
                CurrentDiagnosticRecord = null;

                var completion = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete);
                // The request is asynchronous. TakeSampleInProgress, the timer and the wait cursor
                // stay set until OnReadSensorDiagnosticComplete resets them.
                FS950Connection.GetSensorData((byte) SensorPortMgr.PortNumber, true,
                    SensorType.FloDarPro, false, completion);
            }
            catch (Exception ex)
            {
                // Failure in current sample request. Re-enable button and indicate no results.
                TakeSampleInProgress = false;
                var msg1 = string.Format(Resources.FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogViewModel_ErrorMessage,
                                         FS950SensorTypes.GetName(SensorType.FloDarPro),
                                         SensorPortMgr.PortNumber);
                StatusText = msg1;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;

                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                var msg2 =
                    string.Format(
                        "Unable to start sensor diagnostic request for the '{0}' on port {1}.",
                        FS950SensorTypes.GetName(SensorType.FloDarPro),
                        SensorPortMgr.PortNumber);
                _logger.Log(msg2, Category.Exception, Priority.High);
            }
        }

        /// <summary>
        /// Completes the read sensor diagnostic request.
        /// </summary>
        /// <param name="payload">The result of the request.</param>
        private void OnReadSensorDiagnosticComplete(ReadSensorDiagnosticPayload payload)
        {
            _logger.Log("DoTakeSample: OnReadSensorDiagnosticComplete", Category.Info, Priority.None);
            var errorMsg = string.Empty;

            try
            {
                // Passed exception indicates failure.
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    errorMsg = string.Format(Resources.FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogViewModel_ErrorMessage,
                                             FS950SensorTypes.GetName(SensorType.FloDarPro),
                                             SensorPortMgr.PortNumber);
                    return;
                }

                // Unwrap the diagnostics record; it contains the record body, this data
                // needs to be sent to the diagnostic data view...along with a couple other
                // things.
                var fileBody = payload.DiagRecord;
                // The cast runs before HandleDiagnosticRecord, so a body that is not a FloDar
                // record throws before the current record or the sampled level changes.
                var floDarBody = (IFloDarRecordBody)fileBody.RecordBody;
                HandleDiagnosticRecord(fileBody, payload.ProgramSettings);

                // Now that we are done with reading, retrieve the SurchargeLevel. 
                SensorSurchargeLevel = GetSurchargeLevel(floDarBody);
            }
            catch (Exception ex)
            {
                errorMsg = ex.ToString();
                _logger.Log(errorMsg, Category.Exception, Priority.High);
                // Throwing here still runs the finally block first, so the status text, busy flag,
                // timer and cursor are reset before the exception leaves the callback.
                throw new InvalidOperationException(
                    string.Format(
                        "Could not read data for the '{0}' on port {1}.",
                        FS950SensorTypes.GetName(SensorType.FloDarPro),
                        SensorPortMgr.PortNumber));
            }
            finally
            {
                // Handle "error" state in the status text
                if (errorMsg != string.Empty)
                {
                    var msg1 =
                        string.Format(Resources.
                                             FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogViewModel_ErrorMessage,
                                      FS950SensorTypes.GetName(
                                          SensorType.FloDarPro), SensorPortMgr.PortNumber);
                    StatusText = msg1;
                }
                else
                {
                    StatusText = string.Empty;
                }

                // Reset the Take Sample button.
                TakeSampleInProgress = false;

                // Turn off clock timer icon.
                StatusTimerIsEnabled = false;

                // Reset the cursor to default.
                Mouse.OverrideCursor = null;
            }
        }
        #endregion // Private methods
    }
}
