/*
 * Drives a calculator dialog in which any change to the sensor distance or the entered level
 * recomputes ZeroLevelDistance, which starts from the value already saved for the port. Taking a
 * sample sets a busy flag, shows a status line and a wait cursor, and asks the connection for
 * US9000 sensor data. The reply goes to OnReadSensorDiagnosticComplete, which builds a diagnostic
 * record and stores the filtered distance. EndTakeSample then clears the busy state on every path.
 * While busy, the sample, OK and Cancel commands are disabled.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.SensorDiagnostics;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950.FileLog;
using Modbus.Garlavia.FS950.ProgramSettings;
using SensorType = Modbus.Garlavia.FS950.Enumerations.SensorType;

namespace Garlavia.Melmedor.FS950.Dialogs.US9000
{
    using Properties = Garlavia.Melmedor.Infrastructure.Properties;

    /// <summary>
    /// US9000 LevelCal Calculator dialog view model. It works out the zero level distance from one
    /// sensor distance sample and an entered actual level; OK writes it to the port's US9000
    /// settings.
    /// </summary>
    public class LevelCalCalcDialogViewModel : CalcDialogViewModelBase
    {
        #region Member Variables

        /// <summary>
        /// Dialog service used only to open the full sensor diagnostic view for the last sample.
        /// </summary>
        private readonly IFS950DialogService _fs950Dialog;
        /// <summary>
        /// Diagnostic record from the last successful sample; it is null before any sample and
        /// while one runs, and a null record disables the view-diagnostic command.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;
        private float _sensorDistance;
        private float _actualLevel;
        private float _zeroLevelDistance;
        private bool _takeSampleInProgress;
        private ICommand _viewFullSensorDiagnosticCommand;
        private ICommand _takeSampleCommand;
        private ICommand _okCommand;
        private ICommand _cancelCommand;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the LevelCalCalcDialogViewModel.
        /// </summary>
        /// <param name="sensorPortManager">The SensorPortManager object (the settings for a sensor port).</param>
        public LevelCalCalcDialogViewModel(SensorPortManager sensorPortManager) : base(sensorPortManager)
        {
            _fs950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();
            // Starting from the saved value means OK or Cancel before any input leaves the port's
            // zero level distance as it was; the first change to SensorDistance or ActualLevel
            // replaces it with their sum.
            _zeroLevelDistance = SensorPortMgr.US9000Settings.ZeroLevelDistance;
        }

        #endregion

        #region Properties

        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get { return _currentDiagnosticRecord; }
            set
            {
                // Re-queries the diagnostic command so its button follows whether a record exists;
                // no property-changed event is raised for this property.
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the distance from the sensor to the water reported by the sensor.
        /// </summary>
        public float SensorDistance
        {
            get { return _sensorDistance; }
            private set
            {
                _sensorDistance = value;
                OnPropertyChanged("SensorDistance");
                // Each new distance recomputes the zero level distance, so the result updates as
                // soon as a sample arrives.
                CalcZeroLevelDistance();
            }
        }

        /// <summary>
        /// Gets/sets the "actual" level.
        /// </summary>
        public float ActualLevel
        {
            get { return _actualLevel; }
            set
            {
                _actualLevel = value;
                OnPropertyChanged("ActualLevel");
                // Keeps ZeroLevelDistance in step with what the user types; for example, a
                // distance of 1.2 and a level of 0.3 give 1.5.
                CalcZeroLevelDistance();
            }
        }

        /// <summary>
        /// Gets the zero level distance: <code>ZeroLevelDistance = SensorDistance + ActualLevel</code>
        /// </summary>
        public float ZeroLevelDistance
        {
            get { return _zeroLevelDistance; }
            private set
            {
                _zeroLevelDistance = value;
                OnPropertyChanged("ZeroLevelDistance");
            }
        }

        /// <summary>
        /// True from the start of a sample until EndTakeSample. Each change re-queries all four
        /// commands, three of which are disabled while it is true.
        /// </summary>
        public bool TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }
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

        public MeasurementUnitType LevelUserUnit
        {
            // Level display unit derived from the port's level unit setting through the converter.
            get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit); }
        }

        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        #endregion

        #region Commands

        public ICommand ViewFullSensorDiagnosticCommand
        {
            get
            {
                // Created once, on first access. Setters that call RaiseCanExecuteChanged cast
                // these commands to DelegateCommand and can do so before the view binds.
                return _viewFullSensorDiagnosticCommand ??
                       (_viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, () => CurrentDiagnosticRecord != null));
            }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
            _fs950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        public ICommand TakeSampleCommand
        {
            // Disabled while a sample is running, so this dialog has at most one read outstanding.
            get { return _takeSampleCommand ?? (_takeSampleCommand = new DelegateCommand(DoTakeSample, () => !TakeSampleInProgress)); }
        }

        public ICommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new DelegateCommand(OkExecute, () => !TakeSampleInProgress)); }
        }

        /// <summary>
        /// Saves the calculated zero level distance and closes the dialog.
        /// </summary>
        private void OkExecute()
        {
            // Stores the current sum, or the original value if nothing changed, in the port's
            // US9000 settings.
            SensorPortMgr.US9000Settings.ZeroLevelDistance = ZeroLevelDistance;
            AppLogger.Log(string.Format(EnUsCulture, "LevelCalCalcDialogViewModel.OkExecute(). Zero Level Distance: {0}", ZeroLevelDistance),
                          Category.Debug, Priority.None);
            DoCloseWindow();
        }

        public ICommand CancelCommand
        {
            // Cancel closes the dialog without writing, so the saved zero level distance is left
            // untouched. It is blocked while a sample runs.
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(DoCloseWindow, () => !TakeSampleInProgress)); }
        }

        #endregion

        #region Private Methods

        private void CalcZeroLevelDistance()
        {
            // Both values are added as stored, with no unit conversion; for example,
            // SensorDistance 2.0 and ActualLevel 0.5 give 2.5.
            ZeroLevelDistance = SensorDistance + ActualLevel;
        }

        private void HandleDiagnosticRecord(IFileLogRecord fileBody, IProgramSettings programSettings)
        {
            // Builds a record for the diagnostic viewer from the reply. It tags the units from the
            // program settings and the port number so the data can be labelled.
            CurrentDiagnosticRecord = new SensorDiagnosticRecord
            {
                RecordTime = fileBody.RecordTime,
                InstrumentId = (short)InstrumentType.FL1500,
                Sensor = (short)FS950SensorTypes.GetCommonSensorType(SensorType.Us9000),
                Data = fileBody.ToXml(EnUsCulture),
                LevelIn = MeasurementUnitConverter.GetUnitType(programSettings.LevelUnit),
                FlowIn = MeasurementUnitConverter.GetUnitType(programSettings.FlowUnit),
                VelocityIn = MeasurementUnitConverter.GetUnitType(programSettings.VelocityUnit),
                TemperatureIn = MeasurementUnitConverter.GetUnitType(programSettings.TemperatureUnit),
                PortNumber = SensorPortMgr.PortNumber
            };
        }

        /// <summary>
        /// Asks the logger for one reading of the sensor; the reply arrives in
        /// OnReadSensorDiagnosticComplete.
        /// </summary>
        private void DoTakeSample()
        {
            AppLogger.Log(string.Format("LevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.",
                FS950SensorTypes.GetName(SensorType.Us9000), SensorPortMgr.PortNumber), Category.Info, Priority.None);

            // Raising the busy flag first disables sampling, OK and Cancel before the request goes
            // out.
            TakeSampleInProgress = true;
            StatusText = Properties.Resources.FS950_Dialogs_US9000_LevelCalCalcDialogViewModel_StatusText;
            StatusTimerIsEnabled = true;
            Mouse.OverrideCursor = Cursors.Wait;
            // Clearing the old record disables the diagnostic view until this sample succeeds.
            CurrentDiagnosticRecord = null;

            try
            {
                // The reply is delivered to OnReadSensorDiagnosticComplete. If this call itself
                // throws, the catch below ends the sample as failed so that the busy state is
                // cleared.
                FS950Connection.GetSensorData((byte)SensorPortMgr.PortNumber, true, SensorType.Us9000, false,
                    new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete));
            }
            catch (Exception ex)
            {
                AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);
                EndTakeSample(true);
            }
        }

        private void OnReadSensorDiagnosticComplete(ReadSensorDiagnosticPayload payload)
        {
            // Treated as failed until the distance has been stored, so any early return or
            // exception leads EndTakeSample to report an error.
            var failed = true;
            try
            {
                if (payload.Exception != null)
                {
                    AppLogger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    // The finally block still runs after this return and ends the sample with
                    // failed still true.
                    return;
                }

                // The cast throws if the body is not a US9000 body; the catch then logs the
                // exception and the sample counts as failed.
                var sensorData = (IUs9000RecordBody)payload.DiagRecord.RecordBody;
                HandleDiagnosticRecord(payload.DiagRecord, payload.ProgramSettings);
                // Storing the distance recomputes ZeroLevelDistance through the property setter.
                SensorDistance = sensorData.DistanceFiltered;
                failed = false;
            }
            catch (Exception ex)
            {
                AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);
            }
            finally
            {
                // Runs on every path, so the busy flag, the status timer and the cursor are always
                // reset.
                EndTakeSample(failed);
            }
        }

        private void EndTakeSample(bool failed)
        {
            // On failure, shows an error naming the sensor type and the port; on success, clears
            // the status line.
            StatusText = failed
                ? string.Format(Properties.Resources.FS950_Dialogs_US9000_LevelCalCalcDialogViewModel_ErrorMessage,
                                FS950SensorTypes.GetName(SensorType.Us9000), SensorPortMgr.PortNumber)
                : string.Empty;
            TakeSampleInProgress = false;
            StatusTimerIsEnabled = false;
            // Null removes the wait-cursor override set in DoTakeSample.
            Mouse.OverrideCursor = null;
        }

        #endregion
    }
}
