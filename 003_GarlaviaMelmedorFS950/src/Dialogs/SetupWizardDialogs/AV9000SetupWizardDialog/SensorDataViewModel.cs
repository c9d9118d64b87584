/*
 * Drives the wizard page that reads samples from the sensor on the selected port and turns their
 * average raw level into a level calibration. On activation or Resample, DoTakeSamples clears the
 * old readings and requests one reading. Each completion callback stores the reading and requests
 * the next one, until NumberOfSamples readings are held or an error stops the run. Every stored
 * reading updates the chart collections, the averages, and the values written back into the shared
 * wizard data. A one-second dispatcher timer shows a waiting counter, and TakeSampleInProgress
 * gates Back, Next and Resample.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using C1.WPF.C1Chart;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.SensorDiagnostics;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.FileLog;
using Modbus.Garlavia.FS950.ProgramSettings;
using System.Diagnostics.CodeAnalysis;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// ViewModel for setting level before calibration
    /// </summary>
    public class SensorDataViewModel : WizardPageViewModelBase
    {
        #region Members
        /// <summary>
        /// Offset added to and subtracted from the average raw level to set the chart's Y range
        /// around it.
        /// </summary>
        private const float YAxisScaleFactorInches = 5;

        /// <summary>
        /// Chart points, one per stored reading, with a 1-based x index and the raw level as y.
        /// </summary>
        private readonly ObservableCollection<MeasurementRecord> _graph1Data = new ObservableCollection<MeasurementRecord>();
        /// <summary>
        /// Receives two Y-axis bounds with Index -1 for each stored reading.
        /// </summary>
        private readonly ObservableCollection<RawLevelAverageRec> _graph1AdjustAxisData = new ObservableCollection<RawLevelAverageRec>();
        /// <summary>
        /// Always holds exactly two points after a reading: a horizontal average line from x 0 to x
        /// Count+1.
        /// </summary>
        private readonly ObservableCollection<RawLevelAverageRec> _graph1CalculatedAvgData = new ObservableCollection<RawLevelAverageRec>();

        private string _statusMessage;
        private bool _takeSampleInProgress;
        /// <summary>
        /// Counts completed read callbacks in the current run and is compared with NumberOfSamples
        /// to decide when to stop requesting.
        /// </summary>
        private byte _sampleNum;

        private ICommand _resampleCommand;
        #endregion

        #region Ctor
        /// <summary>
        /// Resolves the connection and picks the wizard's port sensor before any sampling. Sampling
        /// itself starts in OnActivate, not here.
        /// </summary>
        public SensorDataViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData) : base(owner)
        {
            SetupWizardData = setupWizardData;

            FS950Connection = ServiceLocator.Current.GetInstance<IFS950Connection>();

            // Only ports 1 to 4 are accepted; any other number throws InvalidDataException, and
            // the page is not built.
            switch (SetupWizardData.PortNumber)
            {
                case 1: PortInfo = SetupWizardData.WizardProgrammingData.Port1Sensor;
                    break;
                case 2: PortInfo = SetupWizardData.WizardProgrammingData.Port2Sensor;
                    break;
                case 3: PortInfo = SetupWizardData.WizardProgrammingData.Port3Sensor;
                    break;
                case 4: PortInfo = SetupWizardData.WizardProgrammingData.Port4Sensor;
                    break;
                default: throw new InvalidDataException("Invalid Port Number");
            }


            Timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            Timer.Tick += TimerTick;

            RawSensorReadings = new List<IAv9000RecordBody>();
        }
        #endregion

        private IWizardData SetupWizardData { get; set; }

        public SensorPortManager PortInfo { get; set; }

        private IFS950Connection FS950Connection { get; set; }

        private ProgramSettings InstrumentProgramTemplate { get; set; }

        private DispatcherTimer Timer { get; set; }

        private int StatusTimerSeconds { get; set; }

        /// <summary>
        /// Write-only switch for the waiting counter. The count resets only when the state actually
        /// changes, so enabling an already running timer keeps its count.
        /// </summary>
        protected bool StatusTimerIsEnabled
        {
            set
            {
                if (Timer.IsEnabled == value) return;
                StatusTimerSeconds = 0;
                Timer.IsEnabled = value;
            }
        }

        #region Graph 1 Properties
        /// <summary>
        /// Splits 75 star units by the sample count with integer division. For example, 10 samples
        /// give 7 stars and 0 samples give 0.
        /// </summary>
        public GridLength GraphRowHeight1
        {
            get
            {
                var rowHeight = 0;
                if (SetupWizardData.NumberOfSamples > 0)
                {
                    rowHeight = 75 / SetupWizardData.NumberOfSamples;
                }
                return new GridLength(rowHeight, GridUnitType.Star);
            }
        }

        public ObservableCollection<MeasurementRecord> Graph1Data
        {
            get { return _graph1Data; }
        }

        /// <summary>
        /// One past the reading count, so the last point is not on the chart edge. With 3 readings
        /// the maximum is 4, matching the end of the average line.
        /// </summary>
        public int Graph1MaxX
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                return RawSensorReadings.Count + 1;
            }
        }

        #endregion

        #region Properties

        private List<IAv9000RecordBody> RawSensorReadings { get; set; }

        /// <summary>
        /// True once at least one reading is stored, the same test IsValid uses.
        /// </summary>
        public bool Sample1Applies
        {
            get { return RawSensorReadings.Count > 0; }
        }

        public MeasurementUnitType LevelBaseUnit
        {
            get { return LEVEL_Base_Unit; }
        }

        public MeasurementUnitType LevelUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); }
        }

        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        public MeasurementUnitType VelocityBaseUnit
        {
            get { return Velocity_Base_Unit; }
        }

        public MeasurementUnitType VelocityUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.VelocityUnit); }
        }

        public string VelocityUserUnitText
        {
            get { return VelocityUserUnit.GetShortName(); }
        }

        /// <summary>
        /// Offset that moves the average raw level onto a target. For raw levels 2.0, 2.2 and 2.4
        /// the average is 2.2. With zero calibration in air the result is -2.2, so the target is
        /// zero. Otherwise, with a user-measured level of 5.0, the result is 5.0 - 2.2 = 2.8.
        /// </summary>
        public float LevelCalibrationVal
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;

                var sum = RawSensorReadings.Sum(r => r.RawLevel);

                if (SetupWizardData.CalibrationType == SensorCalibrationType.ZeroCalibrationAir)
                {
                    return -((sum / RawSensorReadings.Count));
                }
                return SetupWizardData.UserMeasuredLevel - (sum / RawSensorReadings.Count);
            }
        }

        /// <summary>
        /// Mean raw level of the stored readings, or 0 when there are none.
        /// </summary>
        public float RawLevelAvgVal
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                var val = RawSensorReadings.Sum(r => r.RawLevel) / RawSensorReadings.Count;
                return val;
            }
        }

        /// <summary>
        /// Mean velocity of the stored readings, or 0 when there are none.
        /// </summary>
        public float CalculatedAvgVelocity
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                var val = RawSensorReadings.Sum(r => r.Velocity) / RawSensorReadings.Count;
                return val;
            }
        }

        public ObservableCollection<RawLevelAverageRec> AdjustAxis1
        {
            get { return _graph1AdjustAxisData; }
        }

        public string YAxisTitle
        {
            get { return "Raw Level (" + LevelUserUnit.GetShortName() + ")"; }
        }

        /// <summary>
        /// The chart is shown only for the level-adjust calibration type, not for zero calibration
        /// in air.
        /// </summary>
        public bool ChartVisible
        {
            get { return (SetupWizardData.CalibrationType == SensorCalibrationType.LevelAdjustFlow); }
        }

        public string StatusMessage
        {
            get { return _statusMessage; }
            set
            {
                if (_statusMessage == value) return;
                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        /// <summary>
        /// Besides storing the flag, this disables Back and Next while sampling and makes Resample
        /// re-query its CanExecute, which returns the flag's inverse.
        /// </summary>
        public bool TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }
            private set
            {
                _takeSampleInProgress = value;
                OnPropertyChanged("TakeSampleInProgress");
                IsBackEnabled = !_takeSampleInProgress;
                IsNextEnabled = !_takeSampleInProgress;
                ((DelegateCommand)ResampleCommand).RaiseCanExecuteChanged();
            }
        }

        public ObservableCollection<RawLevelAverageRec> CalculatedAvg1
        {
            get { return _graph1CalculatedAvgData; }
        }

        /// <summary>
        /// Always names Ultrasonic2, the same type passed in every sensor request on this page.
        /// </summary>
        public string SensorType
        {
            get
            {
                return FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.Ultrasonic2);
            }
        }

        /// <summary>
        /// Taken from the first reading with two decimals in the UI culture; for example, 1.5
        /// becomes "v1.50" where the decimal separator is a point.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                if (RawSensorReadings.Count < 1) return String.Empty;
                return "v" + RawSensorReadings[0].FirmwareVersion.ToString("F2", CultureManager.UICulture);
            }
        }

        public string SensorPort
        {
            get
            {
                if (RawSensorReadings.Count < 1) return string.Empty;
                return SetupWizardData.PortNumber.ToString(CultureManager.UICulture);
            }
        }

        public string SensorSerialNumber
        {
            get
            {
                if (RawSensorReadings.Count < 1) return string.Empty;
                return RawSensorReadings[0].SerialNumber;
            }
        }

        #endregion

        /// <summary>
        /// The page is valid once any reading is stored, even if fewer than NumberOfSamples
        /// arrived.
        /// </summary>
        public override bool IsValid()
        {
            return (RawSensorReadings.Count > 0);
        }

        /// <summary>
        /// Samples only when no readings are held, so going back and forth keeps the earlier run.
        /// Resample is the way to take new readings.
        /// </summary>
        public override void OnActivate()
        {
            base.OnActivate();
            StatusMessage = string.Empty;
            if (RawSensorReadings.Count < 1)
            {
                DoTakeSamples();
            }
        }

        /// <summary>
        /// Runs on the dispatcher once a second while sampling. After 3 ticks the message ends with
        /// " 3".
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            StatusTimerSeconds++;
            StatusMessage = String.Format(Resources.FS950_Dialogs_SetupWizardDialogs_AV9000WizardSetupDialog_SensorDataViewModel_StatusMessage_Waiting + " {0}", StatusTimerSeconds);
        }

        /// <summary>
        /// Stores a reading and updates the chart, averages and calibration only when readingNum
        /// does not exceed NumberOfSamples. Otherwise nothing is stored, but change is still raised
        /// for all properties.
        /// </summary>
        private void AddSensorReading(byte readingNum, IAv9000RecordBody sensorReading)
        {
            ObservableCollection<MeasurementRecord> dataCol = null;
            ObservableCollection<RawLevelAverageRec> graphCalcAvgCol = null;
            ObservableCollection<RawLevelAverageRec> adjustAxisCol = null;

            if (readingNum <= SetupWizardData.NumberOfSamples)
            {
                dataCol = _graph1Data;
                graphCalcAvgCol = _graph1CalculatedAvgData;
                adjustAxisCol = _graph1AdjustAxisData;
            }

            if (dataCol != null)
            {
                RawSensorReadings.Add(sensorReading);
                // Added after the list grows, so the x index is the 1-based position of this
                // reading.
                dataCol.Add(new MeasurementRecord(RawSensorReadings.Count, sensorReading.RawLevel));

                //update calculated average marker on this chart
                graphCalcAvgCol.Clear();
                // The average line is rebuilt on each reading so both of its end points follow the
                // current mean and the current count.
                var rec = new RawLevelAverageRec { Average = RawLevelAvgVal, Index = 0 };
                graphCalcAvgCol.Add(rec);
                rec = new RawLevelAverageRec { Average = RawLevelAvgVal, Index = RawSensorReadings.Count + 1 };
                graphCalcAvgCol.Add(rec);

                //update the Y-Axis 
                rec = new RawLevelAverageRec { Average = RawLevelAvgVal + YAxisScaleFactorInches, Index = -1 };
                // With an average of 2.2 the bounds are 7.2 and 0, because the lower bound -2.8 is
                // clamped to 0. With an average of 8 they are 13 and 3.
                adjustAxisCol.Add(rec);
                rec = new RawLevelAverageRec { Average = RawLevelAvgVal - YAxisScaleFactorInches };
                if (rec.Average < 0) rec.Average = 0;
                rec.Index = -1;
                adjustAxisCol.Add(rec);

                //update source programming data
                PortInfo.AV9000Settings.LevelCalibration = LevelCalibrationVal;
                SetupWizardData.CalculatedLevel = RawLevelAvgVal;
            }

            // A null property name tells WPF bindings that every property changed, so all derived
            // getters are read again.
            OnPropertyChanged(null);
        }

        private void GetSensorSample(TaskScheduler uiScheduler, byte sampleNum)
        {
        }

        /// <summary>
        /// Starts a sampling run by locking navigation, showing the wait cursor, clearing the
        /// readings, points and average line, then sending the first request. Control returns at
        /// once; the rest runs in OnReadSensorDiagnosticComplete1.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "FS950 Catch Rule: Need to catch all exception types, and this call may throw both known and unknown exceptions")]
        private void DoTakeSamples()
        {
            // Reset before the first request, because the callback counts completed samples from
            // here.
            _sampleNum = 0;
            TakeSampleInProgress = true;
            StatusTimerIsEnabled = true;
            IsBackEnabled = false;
            IsNextEnabled = false;
            IsCancelEnabled = false;
            Mouse.OverrideCursor = Cursors.Wait;

            RawSensorReadings.Clear();
            Graph1Data.Clear();

            CalculatedAvg1.Clear();

            // Refreshes every binding so the cleared values show before the first reading arrives.
            OnPropertyChanged(null);

            // The callback sends the next request itself, so the requests form a chain with only
            // one in flight.
            var success = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete1);
            FS950Connection.GetSensorData(SetupWizardData.PortNumber, true, Modbus.Garlavia.FS950.Enumerations.SensorType.Ultrasonic2, false, success);
        }


        /// <summary>
        /// Handles one read result. On error it stops the run; on success it stores the reading and
        /// either sends the next request or finishes the run.
        /// </summary>
        private void OnReadSensorDiagnosticComplete1(ReadSensorDiagnosticPayload payload)
        {
            AppLogger.Log("DoTakeSamples: OnReadSensorDiagnosticComplete3", Category.Info, Priority.None);
            string errorMessage = string.Empty;
            try
            {
                if (payload.Exception != null)
                {
                    AppLogger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    errorMessage = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataViewModel_ErrorMessage, SetupWizardData.PortNumber);
                }
                else
                {
                    // The diagnostic body is cast to the AV9000 record; a body of another type
                    // throws here and goes to the catch block.
                    var sensorData = (IAv9000RecordBody)payload.DiagRecord.RecordBody;
                    // Always passes reading number 1, so when NumberOfSamples is 0 nothing is
                    // stored and the run ends with the invalid status message.
                    AddSensorReading(1, sensorData);

                    _sampleNum++;
                    // Counting happens after the reading is stored. With NumberOfSamples 3, the
                    // third callback reaches 3 and finishes instead of asking again.
                    if (_sampleNum >= SetupWizardData.NumberOfSamples)
                    {
                        ExitTakeSamplesSuccess();
                    }
                    else
                    {
                        var success = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete1);
                        FS950Connection.GetSensorData(SetupWizardData.PortNumber, true, Modbus.Garlavia.FS950.Enumerations.SensorType.Ultrasonic2, false, success);
                    }
                }

            }
            catch (Exception ex)
            {
                // A non-empty errorMessage makes the finally block show the port error and end the
                // run before this exception leaves the callback.
                errorMessage = ex.ToString();
                AppLogger.Log(errorMessage, Category.Exception, Priority.High);
                throw new InvalidOperationException(String.Format("Could not read data for the '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.Ultrasonic2), SetupWizardData.PortNumber));
            }
            finally
            {
                // On success this only clears the status text while sampling goes on. ExitTakeSamples
                // is reached through ExitTakeSamplesSuccess on the last sample.
                if (errorMessage != string.Empty)
                {
                    string msg = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataViewModel_ErrorMessage, SetupWizardData.PortNumber);
                    StatusMessage = msg;
                    ExitTakeSamples();
                }
                else if (TakeSampleInProgress)
                {
                    StatusMessage = string.Empty;
                }
            }
        }


        /// <summary>
        /// Clears the status, or shows a message when no reading was stored, then releases the
        /// controls.
        /// </summary>
        private void ExitTakeSamplesSuccess()
        {
            StatusMessage = string.Empty;
            if (!IsValid())
            {
                StatusMessage = Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_StatusMsg;
            }
            ExitTakeSamples();
        }

        /// <summary>
        /// Undoes DoTakeSamples' locking: it stops the counter, restores the cursor, clears the
        /// in-progress flag and enables Back, Next and Cancel.
        /// </summary>
        private void ExitTakeSamples()
        {
            StatusTimerIsEnabled = false;
            Mouse.OverrideCursor = null;
            TakeSampleInProgress = false;
            IsBackEnabled = true;
            IsNextEnabled = true;
            IsCancelEnabled = true;
        }

        #region Resample Command

        /// <summary>
        /// Created on first use. TakeSampleInProgress casts this to DelegateCommand to raise
        /// CanExecuteChanged.
        /// </summary>
        public ICommand ResampleCommand
        {
            get { return _resampleCommand ?? (_resampleCommand = new DelegateCommand(OnResampleCommand, ResampleCommandEnabled)); }
        }

        private void OnResampleCommand()
        {
            StatusMessage = string.Empty;
            DoTakeSamples();
        }

        private bool ResampleCommandEnabled()
        {
            return !TakeSampleInProgress;
        }
        #endregion

        #region LevelAverageRec classes
        /// <summary>
        /// Chart point for the average line and the Y-axis bounds: Index is the x position and
        /// Average is the y value.
        /// </summary>
        public class RawLevelAverageRec
        {
            public RawLevelAverageRec() { Index = 0; Average = 0F; }          

            /// <summary>
            /// The setters are protected internal so the view model can fill points after
            /// construction.
            /// </summary>
            public int Index { get; protected internal set; }
            public float Average { get; protected internal set; }
        }
        #endregion
    }
}
