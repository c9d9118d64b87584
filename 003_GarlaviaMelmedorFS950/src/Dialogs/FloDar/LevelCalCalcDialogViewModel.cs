/*
 * Computes a FloDar level calibration offset from one live sensor sample and a level the user
 * enters, then writes it to the port's FloDar settings. The take-sample command starts an
 * asynchronous sensor read, and its completion callback builds a diagnostic record and sets
 * SensorLevel to sensor height minus measured distance. Setting SensorLevel or ActualLevel
 * recomputes LevelCalibration as ActualLevel minus SensorLevel. TakeSampleInProgress is the shared
 * busy flag: it disables the sample, OK, Cancel and diagnostic commands while a read is pending.
 * OK stores the current LevelCalibration and closes the dialog, and Cancel closes it without
 * storing anything.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.DataFiles;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.SensorDiagnostics;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.FileLog;
using Modbus.Garlavia.FS950.ProgramSettings;

namespace Garlavia.Melmedor.FS950.Dialogs.FloDar
{
    /// <summary>
    /// View model that provides state and operations for the level calibration calculation dialog.
    /// </summary>
    public class LevelCalCalcDialogViewModel :
        CalcDialogViewModelBase
    {
        #region Private Fields

        private readonly ILoggerFacade _logger;
        private readonly IFS950DialogService _fs950Dialog;

        /// <summary>
        /// Null until a sample completes and builds a record, and reset to null at the start of
        /// each sample; the full-diagnostic command is enabled only while it is non-null.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;
        private float _sensorLevel;
        private float _actualLevel;
        private float _levelCalibration;
        /// <summary>
        /// Set true just before a read request is issued, and false again either when starting the
        /// request fails or in the completion callback's finally block.
        /// </summary>
        private Boolean _takeSampleInProgress;

        private ICommand _viewFullSensorDiagnosticCommand;
        private ICommand _takeSampleCommand;
        private ICommand _okCommand;
        private ICommand _cancelCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the LevelCalCalcDialogViewModel class.
        /// </summary>
        /// <param name="sensorPortManager">Base sensor port server for the FLoDar sensor.</param>
        public LevelCalCalcDialogViewModel(SensorPortManager sensorPortManager) :
            base(sensorPortManager)
        {
            // Both services come from the global service locator at construction, so the locator
            // must already be configured when this view model is created.
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fs950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the current sensor diagnostic record.
        /// </summary>
        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get { return _currentDiagnosticRecord; }
            set
            {
                // Raising CanExecuteChanged here keeps the view-diagnostic button in step with
                // whether a record exists.
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The sensor's calculated level.
        /// </summary>
        public float SensorLevel
        {
            get { return _sensorLevel; }

            private set
            {
                // Every new sample recalculates the offset against whatever actual level is
                // already entered.
                _sensorLevel = value;
                OnPropertyChanged("SensorLevel");
                CalcLevelCalibration();
            }
        }

        /// <summary>
        /// The user's actual level.
        /// </summary>
        public float ActualLevel
        {
            get { return _actualLevel; }

            set
            {
                // Recalculating here as well means the user may enter the actual level before or
                // after taking a sample.
                _actualLevel = value;
                OnPropertyChanged("ActualLevel");
                CalcLevelCalibration();
            }
        }

        /// <summary>
        /// Gets the level calibration result.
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
        /// Gets or sets a value indicating whether a the take sample operation has started.
        /// </summary>
        public Boolean TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }

            private set
            {
                // All four commands' can-execute predicates depend on this flag, so each is told
                // to re-query whenever it changes.
                _takeSampleInProgress = value;
                OnPropertyChanged("TakeSampleInProgress");
                ((DelegateCommand)TakeSampleCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// FS950 base measurement system unit for level.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit
        {
            // A fixed value that does not follow the user's unit selection, unlike LevelUserUnit.
            get { return MeasurementUnitType.Foot; }
        }

        /// <summary>
        /// FS950 user selected measurement system unit for level.
        /// </summary>
        public MeasurementUnitType LevelUserUnit
        {
            // Worked out from the port manager's current LevelUnit each time it is read; nothing
            // is cached.
            get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit); }
        }

        /// <summary>
        /// Gets the short level unit text.
        /// </summary>
        public String LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        /// <summary>
        /// Gets the view full sensor diagnostic command.
        /// </summary>
        public ICommand ViewFullSensorDiagnosticCommand
        {
            // Each command is created lazily on first access. The property setters cast these
            // commands to DelegateCommand, which is valid because these getters only ever create
            // DelegateCommand instances.
            get { return _viewFullSensorDiagnosticCommand ?? (_viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled)); }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);

            // The dialog is owned by the application's main window and shows the most recently
            // built record.
            _fs950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private Boolean ViewFullSensorDiagnosticEnabled()
        {
            return CurrentDiagnosticRecord != null;
        }

        /// <summary>
        /// Gets the take sample command.
        /// </summary>
        public ICommand TakeSampleCommand
        {
            get { return _takeSampleCommand ?? (_takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample)); }
        }

        private void TakeSample()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);

            DoTakeSample();
        }

        private Boolean CanTakeSample()
        {
            return !TakeSampleInProgress;
        }

        /// <summary>
        /// Gets the OK command.
        /// </summary>
        public ICommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new DelegateCommand(OkExecute, OkEnabled)); }
        }

        private void OkExecute()
        {
            // Stores whatever LevelCalibration holds at this moment, which is 0 if neither level
            // has been set yet.
            SensorPortMgr.FloDarSettings.LevelCal = LevelCalibration;

            AppLogger.Log(String.Format(EnUsCulture, "LevelCalCalcDialogViewModel.OkExecute(). Level Calibration: {0}", LevelCalibration), Category.Debug, Priority.None);

            DoCloseWindow();
        }

        private Boolean OkEnabled()
        {
            return !TakeSampleInProgress;
        }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled)); }
        }

        private void CancelExecute()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);

            DoCloseWindow();
        }

        private Boolean CancelEnabled()
        {
            return !TakeSampleInProgress;
        }

        #endregion

        #region Public Methods

        #endregion

        #region Protected Methods

        #endregion

        #region Private Methods

        /// <summary>
        /// A null log record returns early without touching CurrentDiagnosticRecord, so the record
        /// stays null after DoTakeSample cleared it. The record body is cast to FloDarRecordBody,
        /// and a body of any other type throws into the caller's catch block.
        /// </summary>
        private void HandleDiagnosticRecord(IFileLogRecord fileBody, IProgramSettings programSettings)
        {
            if (fileBody == null)
            {
                return;
            }

            // The record captures the reading time, the FloDar body serialized as XML using the
            // en-US culture, and the level, flow, velocity and temperature units from the program
            // settings that arrived with the reading.
            var record = new SensorDiagnosticRecord
                {
                    RecordTime = fileBody.RecordTime,
                    InstrumentId = 134,
                    Sensor = 3,
                    Data = ((FloDarRecordBody)fileBody.RecordBody).ToXml(EnUsCulture),
                    LevelIn = MeasurementUnitConverter.GetUnitType(programSettings.LevelUnit),
                    FlowIn = MeasurementUnitConverter.GetUnitType(programSettings.FlowUnit),
                    VelocityIn = MeasurementUnitConverter.GetUnitType(programSettings.VelocityUnit),
                    TemperatureIn = MeasurementUnitConverter.GetUnitType(programSettings.TemperatureUnit)
                };

            switch (fileBody.DataSource)
            {
                case ChannelSourceType.SensorPort1:
                case ChannelSourceType.SensorPort2:
                case ChannelSourceType.SensorPort3:
                case ChannelSourceType.SensorPort4:

                    // For the four sensor-port sources, the port number is the enum's underlying
                    // integer value.
                    record.PortNumber = (Int32)fileBody.DataSource;
                    break;

                default:
                    // No matching value for these sensors.
                    record.PortNumber = null;
                    break;
            }

            CurrentDiagnosticRecord = record;
        }

        private void CalcLevelCalibration()
        {
            // Example: a sensor level of 2.5 with an actual level of 2.75 gives a calibration of
            // 0.25, and an actual level of 2.0 gives -0.5.
            LevelCalibration = ActualLevel - SensorLevel;
        }

        private float GetSensorLevel(IFloDarRecordBody floDarBody)
        {
            // Example: a sensor height of 10.0 and a measured distance of 7.5 give a sensor level
            // of 2.5.
            return SensorPortMgr.FloDarSettings.SensorHeight - floDarBody.Distance;
        }

        private void DoTakeSample()
        {
            try
            {
                var logMsg = String.Format("LevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);
                AppLogger.Log(logMsg, Category.Info, Priority.None);

                // The busy flag is raised before the request goes out, which disables the commands
                // so a second sample cannot start while one is pending.
                TakeSampleInProgress = true;
                StatusText = Resources.FS950_Dialogs_FloDar_LevelCalCalcDialogViewModel_StatusText;
                StatusTimerIsEnabled = true;

                Mouse.OverrideCursor = Cursors.Wait;

                // Clearing the old record stops a stale diagnostic from being viewed if this read
                // fails.
                CurrentDiagnosticRecord = null;
                var status = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete);
                // The call only starts the read. Its result comes back through
                // OnReadSensorDiagnosticComplete, which clears the busy state.
                FS950Connection.GetSensorData((Byte)SensorPortMgr.PortNumber, true, Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar, false, status);
            }
            catch (Exception ex)
            {
                // This handles only failures to start the request; because no callback will
                // follow, the busy flag, status timer and wait cursor are undone here.
                TakeSampleInProgress = false;

                var statusText = String.Format(Resources.FS950_Dialogs_FloDar_LevelCalCalcDialogViewModel_ErrorMessage, FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);
                StatusText = statusText;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;

                _logger.Log(ex.ToString(), Category.Exception, Priority.High);

                var logMsg = String.Format("Unable to start sensor diagnostic request for the '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);
                _logger.Log(logMsg, Category.Exception, Priority.High);
            }
        }

        private void OnReadSensorDiagnosticComplete(ReadSensorDiagnosticPayload payload)
        {
            _logger.Log("DoTakeSample: OnReadSensorDiagnosticComplete", Category.Info, Priority.None);
            var errorMsg = String.Empty;

            try
            {
                // The return still runs the finally block, which shows the error status and clears
                // the busy state.
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    errorMsg = String.Format(Resources.FS950_Dialogs_FloDar_LevelCalCalcDialogViewModel_ErrorMessage, FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);
                    return;
                }

                var record = payload.DiagRecord;
                // If DiagRecord or its body is missing or of the wrong type, this throws before
                // SensorLevel is updated, so the previous sensor level and calibration remain.
                var floDarBody = (IFloDarRecordBody)record.RecordBody;

                // This sets current record.
                HandleDiagnosticRecord(record, payload.ProgramSettings);

                // Set after the record is stored; this setter triggers the calibration
                // recalculation.
                SensorLevel = GetSensorLevel(floDarBody);
            }
            catch (Exception ex)
            {
                // Setting errorMsg here makes the finally block show the error status before the
                // new exception leaves this callback.
                errorMsg = ex.ToString();
                _logger.Log(errorMsg, Category.Exception, Priority.High);

                // The wrapped exception propagates to whatever invoked the completion callback;
                // the finally block runs first, so the dialog is not left busy.
                throw new InvalidOperationException(String.Format("Could not read data for the '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber));
            }
            finally
            {
                // errorMsg is non-empty after either a payload exception or a thrown exception; a
                // successful read clears the status text.
                if (errorMsg != String.Empty)
                {
                    var statusText = String.Format(Resources.FS950_Dialogs_FloDar_LevelCalCalcDialogViewModel_ErrorMessage, FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);
                    StatusText = statusText;
                }
                else
                {
                    StatusText = String.Empty;
                }

                // Cleared on every path out of the callback, which re-enables all four commands.
                TakeSampleInProgress = false;
                StatusTimerIsEnabled = false;

                Mouse.OverrideCursor = null;
            }
        }

        #endregion
    }
}
