/*
 * Drives the level calibration dialog for a BL9000 bubbler sensor. Take Sample asks the logger
 * connection for the uncalibrated level on the dialog's port. The completion callback turns the
 * returned log record into a diagnostic record, stores the reading in SensorLevel and sets
 * IsActiveLevelEnabled from it. The user then enters ActualLevel, which the IDataErrorInfo indexer
 * and OK both check against a band around SensorLevel before OK writes it to the port's BL9000
 * settings. TakeSampleInProgress is the shared busy flag: it gates Take Sample, OK and Cancel, and
 * both the start-up failure path and the completion callback clear it.
 */
using Garlavia.Melmedor.FS950.ExtensionMethods;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.DataFiles;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.FileLog;
using Modbus.Garlavia.FS950.ProgramSettings;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using System.Linq;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.Infrastructure;

namespace Garlavia.Melmedor.FS950.Dialogs.BL9000
{
    /// <summary>
    /// Uses the port manager, connection, status text, status timer and window closing from
    /// CalcDialogViewModelBase. Implements IDataErrorInfo so the view can show a message beside
    /// ActualLevel.
    /// </summary>
    public class LevelCalCalcDialogViewModel : CalcDialogViewModelBase, IDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// Resolved once, in the constructor.
        /// </summary>
        private readonly ILoggerFacade _logger;
        private readonly IFS950DialogService _fs950Dialog;
        /// <summary>
        /// The record built from the last successful sample. It is null before any sample and while
        /// a sample is running, which keeps View full sensor diagnostic disabled.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;
        /// <summary>
        /// The uncalibrated level from the last sample. Its comparison with 6 decides validation,
        /// OK enablement and whether OK writes the calibration.
        /// </summary>
        private double _sensorLevel;
        private float _actualLevel;
        private float _levelCalibration;
        /// <summary>
        /// Busy flag for an outstanding sample request.
        /// </summary>
        private bool _takeSampleInProgress;
        private ICommand _viewFullSensorDiagnosticCommand;
        private ICommand _takeSampleCommand;
        private ICommand _okCommand;
        private ICommand _cancelCommand;
        /// <summary>
        /// Stays true until the first sample is started. While it is true, the indexer reports no
        /// low-level message.
        /// </summary>
        bool isFirstTime = true;
        /// <summary>
        /// Cleared when a sample reads above 6 and set otherwise; exposed through
        /// IsActiveLevelEnabled.
        /// </summary>
        bool _isActiveLevelEnabled = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Services are fetched through ServiceLocator, so the container must be configured before
        /// this dialog is created.
        /// </summary>
        public LevelCalCalcDialogViewModel(SensorPortManager sensorPortManager)
            : base(sensorPortManager)
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fs950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();            
        }

        #endregion

        #region Properties
        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get { return _currentDiagnosticRecord; }

            set
            {
                _currentDiagnosticRecord = value;

                // Make sure the View full sensor diagnostic button state is refreshed.
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        public double SensorLevel
        {
            get
            {
                return _sensorLevel;
            }

            private set
            {
                _sensorLevel = value;
                OnPropertyChanged("SensorLevel");
            }
        }

        public float ActualLevel
        {
            get
            {
                return _actualLevel;
            }

            // OK enablement depends on ActualLevel through OKButtonBasedOnActiveLevel, so each
            // edit re-queries the OK button; Cancel is refreshed as well.
            set
            {
                _actualLevel = value;
                OnPropertyChanged("ActualLevel");

                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
            }
        }

        public float LevelCalibration
        {
            get
            {
                return _levelCalibration;
            }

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

            // TakeSample, OK and Cancel all test this flag in their CanExecute, so each change
            // makes the buttons re-query their state.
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
        /// Fixed at InH2O68F, the unit that MinimumValueForLevelCalibration converts thresholds
        /// from.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit
        {
            get { return MeasurementUnitType.InH2O68F; }
        }

        /// <summary>
        /// Mapped from the port manager's stored LevelUnit. Its short name in LevelUserUnitText
        /// picks the branch in MinimumValueForLevelCalibration.
        /// </summary>
        public MeasurementUnitType LevelUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit); }
        }
        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Created lazily on first read and then reused, so the casts to DelegateCommand in the
        /// property setters get this same instance.
        /// </summary>
        public ICommand ViewFullSensorDiagnosticCommand
        {
            get
            {
                return this._viewFullSensorDiagnosticCommand ??
                       (this._viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled));
            }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
            // Opens the full diagnostic view for the last sample's record, owned by the
            // application's main window.
            _fs950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return CurrentDiagnosticRecord != null;
        }

        public ICommand TakeSampleCommand
        {
            get
            {
                return this._takeSampleCommand ??
                    (this._takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample));
            }
        }

        private void TakeSample()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);

            DoTakeSample();
        }

        private bool CanTakeSample()
        {
            return TakeSampleInProgress == false;
        }

        public ICommand OkCommand
        {
            get
            {
                return this._okCommand ??
                       (this._okCommand = new DelegateCommand(OkExecute, OkEnabled));
            }
        }

        /// <summary>
        /// OK writes the entered level as the calibration only when the sample read above 6.
        /// Otherwise the dialog closes without changing the BL9000 settings.
        /// </summary>
        private void OkExecute()
        {
            if (this.SensorLevel > 6)
                SensorPortMgr.BL9000Settings.LevelCalibration = ActualLevel;
            AppLogger.Log(String.Format(EnUsCulture, "LevelCalCalcDialogViewModel.OkExecute(). Level Calibration: {0}", LevelCalibration), Category.Debug, Priority.None);
            DoCloseWindow();
        }

        private bool OkEnabled()
        {
            // Both conditions must hold: no sample is running, and ActualLevel is inside the
            // allowed band whenever the sensor level is above 6.
            return TakeSampleInProgress == false && OKButtonBasedOnActiveLevel();
        }

        public ICommand CancelCommand
        {
            get
            {
                return this._cancelCommand ??
                       (this._cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled));
            }
        }

        private void CancelExecute()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);

            DoCloseWindow();
        }

        private bool CancelEnabled()
        {
            return TakeSampleInProgress == false;
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Copies the sample's log record into a SensorDiagnosticRecord, together with the
        /// program's level, flow, velocity and temperature units, for the full diagnostic dialog.
        /// The record body must be a BL9000RecordBody; any other type throws InvalidCastException,
        /// which the catch in OnReadSensorDiagnosticComplete rethrows as InvalidOperationException.
        /// </summary>
        private void HandleDiagnosticRecord(IFileLogRecord fileBody, IProgramSettings programSettings)
        {
            if (fileBody == null)
                return;

            var diagRecord = new SensorDiagnosticRecord
            {
                RecordTime = fileBody.RecordTime,
                InstrumentId = (short)InstrumentType.FL1500,
                Sensor = (short)Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000,
                Data = ((BL9000RecordBody)fileBody.RecordBody).ToXml(EnUsCulture),
                LevelIn = MeasurementUnitConverter.GetUnitType(programSettings.LevelUnit),
                FlowIn = MeasurementUnitConverter.GetUnitType(programSettings.FlowUnit),
                VelocityIn = MeasurementUnitConverter.GetUnitType(programSettings.VelocityUnit),
                TemperatureIn = MeasurementUnitConverter.GetUnitType(programSettings.TemperatureUnit),
            };

            // Only the four physical ports are stored, as the enum's numeric value. Any other data
            // source leaves PortNumber null.
            switch (fileBody.DataSource)
            {
                case ChannelSourceType.Port1:
                case ChannelSourceType.Port2:
                case ChannelSourceType.Port3:
                case ChannelSourceType.Port4:
                    diagRecord.PortNumber = (int)fileBody.DataSource;
                    break;

                default:
                    diagRecord.PortNumber = null;
                    break;
            }

            CurrentDiagnosticRecord = diagRecord;
        }

        private void CalcLevelCal()
        {
            LevelCalibration = ActualLevel - (float)(SensorLevel );
        }
        private double GetLevel(IBl9000RecordBody bl9000Body)
        {
            return bl9000Body.BubblerLevelGain + SensorPortMgr.BL9000Settings.SensorOffset;
        }

        /// <summary>
        /// Starts an asynchronous read whose result arrives in OnReadSensorDiagnosticComplete. The
        /// busy flag, status text, timer and wait cursor are set before the request. They are
        /// undone in that callback or, if starting the request throws, in the catch below.
        /// </summary>
        private void DoTakeSample()
        {
            try
            {
                string readingStatus = String.Format("LevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.", Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000.GetName(), SensorPortMgr.PortNumber);
                AppLogger.Log(readingStatus, Category.Info, Priority.None);
                // From here on, the indexer may report the low-level message for ActualLevel.
                isFirstTime = false;

                TakeSampleInProgress = true;

                StatusText = Resources.FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_StatusText;
                StatusTimerIsEnabled = true;
                Mouse.OverrideCursor = Cursors.Wait;

                // Dropping the old record disables View full sensor diagnostic until the new
                // sample arrives.
                CurrentDiagnosticRecord = null;

                var status = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete);

                FS950Connection.GetBubblerUncallibratedLevelData((byte)SensorPortMgr.PortNumber, true, Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000,
                    false, status);
            }
            catch (Exception exc)
            {
                // Start-up failure: undo the busy state so the buttons come back, and show the
                // error text naming the sensor and port.
                TakeSampleInProgress = false;

                var statusText = string.Format(Resources.FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_ErrorMessage,
                    Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000.GetName(), SensorPortMgr.PortNumber);

                StatusText = statusText;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;

                _logger.Log(exc.ToString(), Category.Exception, Priority.High);

                _logger.Log(string.Format("Unable to start sensor diagnostic request for the '{0}' on port {1}.", Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000.GetName(), SensorPortMgr.PortNumber),
                    Category.Exception, Priority.High);
            }
        }

        /// <summary>
        /// Completion handler for the uncalibrated-level request. On success it records the
        /// diagnostic data and SensorLevel, then sets or clears IsActiveLevelEnabled from the
        /// reading. The finally block clears the busy flag, timer and cursor, and picks the status
        /// text from resultError.
        /// </summary>
        private void OnReadSensorDiagnosticComplete(ReadSensorDiagnosticPayload payload)
        {
            _logger.Log("DoTakeSample: OnReadSensorDiagnosticComplete", Category.Info, Priority.None);
            string resultError = string.Empty;
            try
            {
                // Failed read: a non-empty resultError makes the finally block show the error
                // text. The return below still runs that finally block.
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);

                    resultError = string.Format(Resources.FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_ErrorMessage,
                       Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000.GetName(), SensorPortMgr.PortNumber);

                    // Passing null raises a change for all properties, so every binding refreshes.
                    OnPropertyChanged(null);

                    return;
                }

                IFileLogRecord diagRecord = payload.DiagRecord;
                var bl9000Body = (IBl9000RecordBody)diagRecord.RecordBody;
                HandleDiagnosticRecord(diagRecord, payload.ProgramSettings);
                SensorLevel = bl9000Body.UncalibratedLevel;
                // Example: an uncalibrated level of 8 clears the flag and keeps whatever
                // ActualLevel holds. A level of 4 sets the flag and resets ActualLevel to 0.
                if (bl9000Body.UncalibratedLevel > 6)
                {
                    _isActiveLevelEnabled = false;
                }
                else
                {
                    _isActiveLevelEnabled = true;
                    ActualLevel = 0;
                    OnPropertyChanged("ActualLevel");
                }
                OnPropertyChanged("IsActiveLevelEnabled");
            }
            catch (Exception exc)
            {
                // Any failure while processing is logged and rethrown as
                // InvalidOperationException. The finally block still runs before the exception
                // leaves this method, so the busy state is cleared and the error text shown.
                resultError = exc.ToString();
                _logger.Log(resultError, Category.Exception, Priority.High);
                throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.", Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000.GetName(), SensorPortMgr.PortNumber));
            }
            finally
            {
                // Any non-empty resultError selects the formatted error message rather than the
                // raw exception text.
                if (resultError != string.Empty)
                {
                    var statusText = string.Format(Resources.FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_ErrorMessage, Modbus.Garlavia.FS950.Enumerations.SensorType.BL9000.GetName(), SensorPortMgr.PortNumber);

                    StatusText = statusText;
                }
                else //  Otherwise clear the status text.
                {
                    StatusText = string.Empty;
                }

                TakeSampleInProgress = false;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;
            }
        }

        public bool IsActiveLevelEnabled
        {
            get { return _isActiveLevelEnabled; }
            set
            {
                _isActiveLevelEnabled = value;
                OnPropertyChanged("IsActiveLevelEnabled");
            }

        }
        /// <summary>
        /// With a sensor level above 6, ActualLevel must lie between 0.7 and 1.77 times that level,
        /// inclusive; at or below 6, any value is accepted. Example: a SensorLevel of 10 allows 7
        /// to 17.7.
        /// </summary>
        private bool OKButtonBasedOnActiveLevel()
        {
            if (this.SensorLevel > 6)
            {
                
                if (this.ActualLevel >= 0.7 * this.SensorLevel && ActualLevel <= 1.77 * this.SensorLevel)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }
        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// No object-level error; validation is per property through the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// IDataErrorInfo validation, applied to ActualLevel only; a null result means valid.
        /// </summary>
        public string this[string propName]
        {
            get
            {
                string result = null;

                if (propName == "ActualLevel")
                {
                    // Uses the same band as OKButtonBasedOnActiveLevel. The message first passes
                    // SensorLevel through MinimumValueForLevelCalibration and then applies 0.7 and
                    // 1.77. With inches as the user unit and a SensorLevel of 10, it shows 7.00000
                    // and 17.70000.
                    if (this.SensorLevel > 6)
                    {
                        if (this.ActualLevel >= 0.7 * this.SensorLevel && this.ActualLevel <= 1.77 * this.SensorLevel)
                            result = null;
                        else
                        {
                            double mi = MinimumValueForLevelCalibration(SensorLevel);
                            result = String.Format("Calibration value  should be  minimun is {0:0.00000} and maximum is {1:0.00000}", 0.7 * mi, 1.77 * mi);

                        }
                    }
                    else if (isFirstTime == false)
                    {
                        // After the first sample, a sensor level at or below 6 produces a message
                        // built from the default threshold of 6, converted into the user unit.
                        // Before any sample, no message appears.
                        double mi = MinimumValueForLevelCalibration();
                        result = String.Format("Measured level  value should be greater than {0:0.00}", mi);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the threshold in the user's level unit; for inches it is the value passed, and
        /// any unit not listed returns 0.
        /// </summary>
        public double MinimumValueForLevelCalibration(double value = 6)
        {
            // Branches on the unit's short name, so only the five listed names convert. Inches
            // return the value unchanged.
            if (LevelUserUnitText == "in")
                return value;
            else if (LevelUserUnitText == "ft")
                return DataConverter.Convert(value, MeasurementUnitType.InH2O68F, MeasurementUnitType.FtH2O68F);
            else if (LevelUserUnitText == "m")
                return DataConverter.Convert(value, MeasurementUnitType.InH2O68F, MeasurementUnitType.MH2O68F);
            else if (LevelUserUnitText == "mm")
                return DataConverter.Convert(value, MeasurementUnitType.InH2O68F, MeasurementUnitType.MMH2O68F);
            else if (LevelUserUnitText == "cm")
                return DataConverter.Convert(value, MeasurementUnitType.InH2O68F, MeasurementUnitType.CMH2O68F);
            return 0;
        }
        #endregion
    }
}
