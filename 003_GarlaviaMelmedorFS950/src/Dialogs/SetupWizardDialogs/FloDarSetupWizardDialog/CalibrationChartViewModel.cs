/*
 * Runs one wizard page that reads up to three FloDar sensor diagnostic samples from a single port,
 * charts each sample's FFT spectrum and checks the averaged readings. Sampling starts from
 * OnActivate or ResampleCommand through DoTakeSamples, which clears all state and asks the
 * connection for the first reading. Each completion callback stores its reading through
 * AddSensorReading and, while more samples are wanted, requests the next one with the next
 * callback. The last callback ends in ExitTakeSamplesSuccess, which runs IsValid.
 * RawSensorReadings is the shared state behind the graphs, the averages and validation, and a
 * one-second DispatcherTimer counts the wait in the status message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.SensorDiagnostics;
using Garlavia.Melmedor.Infrastructure.Behaviors;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Units;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.FileLog;
using C1.WPF.C1Chart;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    /// <summary>
    /// Readings arrive through chained asynchronous callbacks, so the in-progress flag, the timer
    /// and the navigation buttons must be restored on every exit path through ExitTakeSamples.
    /// </summary>
    public class CalibrationChartViewModel : WizardPageViewModelBase
    {
        private string _statusMessage;
        private bool _takeSampleInProgress;
        private ICommand _resampleCommand;
        /// <summary>
        /// Readonly so bound charts keep the same instance; each sampling run clears it and
        /// AddSensorReading refills it with one point per FFT bin of the first reading.
        /// </summary>
        private readonly ObservableCollection<FFTDataRecord> _graph1Data = new ObservableCollection<FFTDataRecord>();
        private readonly ObservableCollection<FFTDataRecord> _graph2Data = new ObservableCollection<FFTDataRecord>();
        private readonly ObservableCollection<FFTDataRecord> _graph3Data = new ObservableCollection<FFTDataRecord>();

        #region Constructors

        /// <summary>
        /// The wizard's port number selects which port sensor manager PortInfo refers to. Only
        /// ports 1 to 4 are accepted, and any other value throws InvalidDataException before the
        /// timer is created.
        /// </summary>
        public CalibrationChartViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;
            FS950Connection = ServiceLocator.Current.GetInstance<IFS950Connection>();
            UnitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();
            // Template settings come from the source programming data, while PortInfo comes from
            // the wizard's working data; AddSensorReading uses both.
            InstrumentProgramTemplate = SetupWizardData.SourceProgrammingData.ProgramSettings;
            switch (SetupWizardData.PortNumber)
            {
                case 1:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port1Sensor;
                    break;
                case 2:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port2Sensor;
                    break;
                case 3:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port3Sensor;
                    break;
                case 4:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port4Sensor;
                    break;
                default:
                    throw new InvalidDataException("Invalid Port Number");
            }

            // Starts empty, so OnActivate sees zero readings and takes samples on first display.
            RawSensorReadings = new List<IFloDarRecordBody>();
            // Created stopped; StatusTimerIsEnabled starts and stops it, and each tick adds one
            // second to the waiting message.
            Timer = new DispatcherTimer {Interval = TimeSpan.FromSeconds(1)};
            Timer.Tick += TimerTick;
        }
        #endregion

        #region Properties

        private IWizardData SetupWizardData { get; set; }
        public SensorPortManager PortInfo { get; set; }
        private IFS950Connection FS950Connection { get; set; }
        private UnitSettings UnitSettings { get; set; }
        private Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings InstrumentProgramTemplate { get; set; }
        /// <summary>
        /// Star height is 75 split evenly with integer division across the requested samples: one
        /// sample gives 75, two give 37 each, three give 25 each. The row collapses to 0 when no
        /// samples are requested.
        /// </summary>
        public GridLength GraphRowHeight1
        {
            get
            {
                var height = 0;
                if (SetupWizardData.NumberOfSamples > 0)
                {
                    height = 75/SetupWizardData.NumberOfSamples;
                }

                return new GridLength(height, GridUnitType.Star);
            }
        }
        public ObservableCollection<FFTDataRecord> Graph1Data
        {
            get { return _graph1Data; }
        }

        /// <summary>
        /// Fixed 21 ft/s upper x value, converted into the port's velocity unit so it matches the
        /// unit handed to each FFTDataRecord.
        /// </summary>
        public float Graph1MaxX { get { return (float)DataConverter.Convert(21d, MeasurementUnitType.ft_s, VelocityUserUnit); } }

        /// <summary>
        /// Lower bound of the first reading's FFT selection, mapped from bin index to ft/s by
        /// FFTIndexToVelocityFps; it is 0 until that reading exists.
        /// </summary>
        public float Graph1MinVelocitySelection
        {
            get { return RawSensorReadings.Count > 0 ? FFTIndexToVelocityFps(RawSensorReadings[0].FFTLowIndex) : 0; }
        }

        public float Graph1MaxVelocitySelection
        {
            get { return RawSensorReadings.Count > 0 ? FFTIndexToVelocityFps(RawSensorReadings[0].FFTHighIndex) : 0; }
        }

        /// <summary>
        /// Same rule as row 1, but the row stays at 0 unless at least two samples are requested.
        /// </summary>
        public GridLength GraphRowHeight2
        {
            get
            {
                var height = 0;
                if (SetupWizardData.NumberOfSamples > 1)
                {
                    height = 75 / SetupWizardData.NumberOfSamples;
                }

                return new GridLength(height, GridUnitType.Star);
            }
        }
        public ObservableCollection<FFTDataRecord> Graph2Data
        {
            get { return _graph2Data; }
        }

        public float Graph2MaxX { get { return (float)DataConverter.Convert(21d, MeasurementUnitType.ft_s, VelocityUserUnit); } }

        public float Graph2MinVelocitySelection
        {
            get { return RawSensorReadings.Count > 1 ? FFTIndexToVelocityFps(RawSensorReadings[1].FFTLowIndex) : 0; }
        }

        public float Graph2MaxVelocitySelection
        {
            get { return RawSensorReadings.Count > 1 ? FFTIndexToVelocityFps(RawSensorReadings[1].FFTHighIndex) : 0; }
        }

        /// <summary>
        /// Same rule as row 1, but the row stays at 0 unless at least three samples are requested.
        /// </summary>
        public GridLength GraphRowHeight3
        {
            get
            {
                var height = 0;
                if (SetupWizardData.NumberOfSamples > 2)
                {
                    height = 75 / SetupWizardData.NumberOfSamples;
                }

                return new GridLength(height, GridUnitType.Star);
            }
        }
        public ObservableCollection<FFTDataRecord> Graph3Data
        {
            get { return _graph3Data; }
        }

        public float Graph3MaxX { get { return (float)DataConverter.Convert(21d, MeasurementUnitType.ft_s, VelocityUserUnit); } }

        public float Graph3MinVelocitySelection
        {
            get { return RawSensorReadings.Count > 2 ? FFTIndexToVelocityFps(RawSensorReadings[2].FFTLowIndex) : 0; }
        }

        public float Graph3MaxVelocitySelection
        {
            get { return RawSensorReadings.Count > 2 ? FFTIndexToVelocityFps(RawSensorReadings[2].FFTHighIndex) : 0; }
        }

        /// <summary>
        /// Fixed 36 star units for the statistics row whenever any sample is requested. With three
        /// samples the rows are 25, 25, 25 and 36.
        /// </summary>
        public GridLength GraphRowHeight4
        {
            get
            {
                var height = 0;
                if (SetupWizardData.NumberOfSamples > 0)
                {
                    const int statsRowHeight = 36;
                    height = statsRowHeight;
                }

                return new GridLength(height, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Readings in arrival order, so index 0 is sample 1. The graph selection bounds, the
        /// Applies flags, the sensor details and all averages read from it.
        /// </summary>
        private List<IFloDarRecordBody> RawSensorReadings { get;  set; }

        /// <summary>
        /// Becomes true once the matching reading has arrived, not when the sample is merely
        /// requested.
        /// </summary>
        public bool Sample1Applies
        {
            get { return RawSensorReadings.Count > 0; }
        }
        public bool Sample2Applies
        {
            get { return RawSensorReadings.Count > 1; }
        }
        public bool Sample3Applies
        {
            get { return RawSensorReadings.Count > 2; }
        }

        public MeasurementUnitType LevelBaseUnit { get { return MeasurementUnitType.Inches; } }
        /// <summary>
        /// Level and velocity units come from the port's settings, while temperature uses the
        /// application-wide UnitSettings.
        /// </summary>
        public MeasurementUnitType LevelUserUnit { get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); } }
        public string LevelUserUnitText { get { return LevelUserUnit.GetShortName(); } }

        public MeasurementUnitType VelocityBaseUnit { get { return MeasurementUnitType.ft_s; } }
        public MeasurementUnitType VelocityUserUnit { get { return MeasurementUnitConverter.GetUnitType(PortInfo.VelocityUnit); } }
        public string VelocityUserUnitText { get { return VelocityUserUnit.GetShortName(); } }
        
        public MeasurementUnitType TemperatureBaseUnit { get { return MeasurementUnitType.Celsius; } }
        public MeasurementUnitType TemperatureUserUnit { get { return UnitSettings.PreferredDisplayUnitsForTemperature.MeasurementUnitType ; } }
        public string TemperatureUserUnitText { get { return TemperatureUserUnit.GetShortName(); } }

        public int PortNumber
        {
            get { return SetupWizardData.PortNumber; }
        }
        /// <summary>
        /// Sensor identity and calibration details come from the first reading only and are null or
        /// empty until it arrives.
        /// </summary>
        public DateTime? SensorCalibrationDate
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings[0].CalibrationTime : (DateTime?)null; }
        }
        public float? SensorBootVersion
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings[0].BootFirmwareVersion : (float?)null; }
        }
        public float? SensorFirmwareVersion
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings[0].ApplicationFirmwareVersion : (float?)null; }
        }
        public string SensorSerialNumber
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings[0].SerialNumber : string.Empty; }
        }
        /// <summary>
        /// Each average is the arithmetic mean over the stored readings and is 0 when none exist.
        /// For example, velocities 1.0, 1.2 and 1.4 give 1.2.
        /// </summary>
        public float SurfaceVelocityAvg
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings.Sum(r => r.SurfaceVelocity)/RawSensorReadings.Count : 0; }
        }
        public float VelocityAvg
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings.Sum(r => r.Velocity)/RawSensorReadings.Count : 0; }
        }
        public float DistanceAvg
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings.Sum(r => r.Distance)/RawSensorReadings.Count : 0; }
        }
        public float MinimumDistanceAvg
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings.Sum(r => r.MinimumDistance) / RawSensorReadings.Count : 0; }
        }
        public float MaximumDistanceAvg
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings.Sum(r => r.MaximumDistance) / RawSensorReadings.Count : 0; }
        }
        /// <summary>
        /// Integer division truncates: 5, 6 and 6 readings sum to 17, and 17 / 3 gives 5.
        /// </summary>
        public int DistanceReadingsAvg
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings.Sum(r => r.NumberOfDistanceReadings) / RawSensorReadings.Count : 0; }
        }
        public float NOSAvg
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings.Sum(r => r.Nos) / RawSensorReadings.Count : 0; }
        }
        public float PMRAvg
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings.Sum(r => r.Pmr) / RawSensorReadings.Count : 0; }
        }
        public float SurchargeLevelAvg
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings.Sum(r => r.SurchargeLevel) / RawSensorReadings.Count : 0; }
        }
        public float TemperatureAvg
        {
            get { return RawSensorReadings.Count >= 1 ? RawSensorReadings.Sum(r => r.Temperature) / RawSensorReadings.Count : 0; }
        }

        /// <summary>
        /// Raises a change notification only when the text actually differs, so repeated identical
        /// messages do not refresh the view.
        /// </summary>
        public string StatusMessage
        {
            get { return _statusMessage; }
            set
            {
                if (_statusMessage == value)
                {
                    return;
                }

                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }
        /// <summary>
        /// The setter also disables Back and Next while sampling and re-evaluates ResampleCommand,
        /// so the command greys out for the whole run.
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
        private DispatcherTimer Timer { get; set; }
        /// <summary>
        /// Seconds shown in the waiting message, reset to 0 whenever the timer is started or
        /// stopped.
        /// </summary>
        private int StatusTimerSeconds { get; set; }
        /// <summary>
        /// Write-only switch. Setting the state the timer already has does nothing, so the counter
        /// resets only on a real start or stop.
        /// </summary>
        protected bool StatusTimerIsEnabled
        {
            set
            {
                if (Timer.IsEnabled == value)
                {
                    return;
                }

                StatusTimerSeconds = 0;
                Timer.IsEnabled = value;
            }
        }
        #endregion

        #region Commands
        public ICommand ResampleCommand
        {
            // Created lazily as a DelegateCommand, which lets the TakeSampleInProgress setter cast
            // it to raise CanExecuteChanged.
            get { return _resampleCommand ?? (_resampleCommand = new DelegateCommand(OnResampleCommand, ResampleCommandEnabled)); }
        }

        private bool ResampleCommandEnabled()
        {
            return !TakeSampleInProgress;
        }

        /// <summary>
        /// Clears any validation or error text and then repeats the whole sampling run from the
        /// first reading.
        /// </summary>
        private void OnResampleCommand()
        {
            StatusMessage = string.Empty;
            DoTakeSamples();
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Linear map that spreads 1024 bins over 20 ft/s. Index 256 gives 5.0 ft/s and index 1024
        /// gives 20 ft/s.
        /// </summary>
        private float FFTIndexToVelocityFps(int index)
        {
            return (float)(index / 1024d * 20d);
        }
        #endregion

        #region AddSensorReading
        /// <summary>
        /// readingNum 1 to 3 picks the graph collection, and any other value throws
        /// ArgumentOutOfRangeException. The reading goes through DiagnosticData's distance
        /// adjustment and average-velocity calculation before it is stored in RawSensorReadings and
        /// charted.
        /// </summary>
        private void AddSensorReading(byte readingNum, IFloDarRecordBody sensorReading)
        {
            ObservableCollection<FFTDataRecord> collection;
            switch (readingNum)
            {
                case 1:
                    collection = _graph1Data;
                    break;
                case 2:
                    collection = _graph2Data;
                    break;
                case 3:
                    collection = _graph3Data;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("readingNum", string.Format("readingNum={0}", readingNum));
            }

            if (collection != null)
            {
                // The template's FloDar settings are indexed from zero, so port 1 uses element 0
                // and port 4 uses element 3.
                var instrProgramTemplateSettings = InstrumentProgramTemplate.FloDarSettings[SetupWizardData.PortNumber - 1];
                DiagnosticData.PerformDistanceAdjustments(sensorReading, instrProgramTemplateSettings.UltrasonicSensor, PortInfo.FloDarSettings.USonicSensorType);
                DiagnosticData.CalculateAverageVelocity(sensorReading, PortInfo.FloDarSettings, PortInfo.FlowSettings);
                RawSensorReadings.Add(sensorReading);

                // A bin's position in FftData becomes its velocity. The third bin (index 2) plots
                // at 2 / 1024 * 20, about 0.039 ft/s.
                var index = 0;
                foreach (var dataPoint in sensorReading.FftData)
                {
                    var velocity = FFTIndexToVelocityFps(index++);
                    collection.Add(new FFTDataRecord(dataPoint, velocity, VelocityUserUnit));
                }
            }

            // A null property name signals that every property changed, so the averages, Applies
            // flags, selection bounds and sensor details all refresh.
            OnPropertyChanged(null);
        }
        #endregion

        /// <summary>
        /// Puts the page into sampling mode: the timer starts, navigation is disabled and the wait
        /// cursor is shown. It then clears previous readings and graphs and requests the first
        /// reading. Later readings are requested only by the callbacks, one at a time.
        /// </summary>
        private void DoTakeSamples()
        {
            TakeSampleInProgress = true;
            StatusTimerIsEnabled = true;
            IsBackEnabled = false;
            IsNextEnabled = false;
            IsCancelEnabled = false;
            Mouse.OverrideCursor = Cursors.Wait;
            RawSensorReadings.Clear();
            Graph1Data.Clear();
            Graph2Data.Clear();
            Graph3Data.Clear();
            // Refreshes bindings before the request is sent, so the cleared graphs and zeroed
            // averages are shown while waiting.
            OnPropertyChanged(null);

            // Only this first request passes true as the second argument; the chained requests in
            // the callbacks pass false.
            var callback = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete1);
            FS950Connection.GetSensorData(SetupWizardData.PortNumber, true, Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar, false, callback);
        }

        #region OnReadSensorDiagnosticComplete
        /// <summary>
        /// Handles the first reading. A payload exception is logged and turned into an error
        /// message, and the finally block then shows that message and restores the page. On success
        /// the reading becomes sample 1, and either sample 2 is requested or sampling ends with
        /// validation.
        /// </summary>
        private void OnReadSensorDiagnosticComplete1(ReadSensorDiagnosticPayload payload)
        {
            AppLogger.Log("DoTakeSamples: OnReadSensorDiagnosticComplete", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.None);
            var exceptionMessage = string.Empty;
            try
            {
                //process one payload
                if (payload.Exception != null)
                {
                    AppLogger.Log(payload.Exception.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                    exceptionMessage = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);

                }
                else
                {
                    var sensorReading = (IFloDarRecordBody)payload.DiagRecord.RecordBody;
                    AddSensorReading(1, sensorReading);

                    //Invoke next command (if there is one)
                    var numberOfSamples = (byte)SetupWizardData.NumberOfSamples;
                    if (2 <= numberOfSamples)
                    {
                        // Returns with TakeSampleInProgress still true, so the finally block only
                        // clears the status text while the timer keeps counting.
                        var callback = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete2);
                        FS950Connection.GetSensorData(SetupWizardData.PortNumber, false, Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar, false, callback);
                        //exit the function
                        return;
                    }

                    //All commands have succeeded
                    ExitTakeSamplesSuccess();
                    //exit the function
                    return;
                }
            }
            catch (Exception e)
            {
                // Processing errors are logged and rethrown with a port-specific message. The
                // finally block runs first with this non-empty message, so the error status is
                // shown and the page is restored even though the callback throws.
                exceptionMessage = e.ToString();
                AppLogger.Log(exceptionMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SetupWizardData.PortNumber));
            }
            finally
            {
                // exceptionMessage is non-empty only on failure. After ExitTakeSamplesSuccess,
                // TakeSampleInProgress is false, so the status text set by validation is kept.
                if (exceptionMessage != string.Empty)
                {
                    var statusMsg = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);
                    StatusMessage = statusMsg;
                    ExitTakeSamples();
                }
                else if (TakeSampleInProgress)
                {
                    StatusMessage = string.Empty;
                }
            }
        }
        /// <summary>
        /// Same flow as the first callback, but the reading becomes sample 2 and a third request is
        /// chained only when three or more samples are wanted.
        /// </summary>
        private void OnReadSensorDiagnosticComplete2(ReadSensorDiagnosticPayload payload)
        {
            AppLogger.Log("DoTakeSamples: OnReadSensorDiagnosticComplete2", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.None);
            var exceptionMessage = string.Empty;
            try
            {
                //process one payload
                if (payload.Exception != null)
                {
                    AppLogger.Log(payload.Exception.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                    exceptionMessage = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);

                }
                else
                {
                    var sensorReading = (IFloDarRecordBody)payload.DiagRecord.RecordBody;
                    AddSensorReading(2, sensorReading);

                    //Invoke next command (if there is one)
                    var numberOfSamples = (byte)SetupWizardData.NumberOfSamples;
                    if (3 <= numberOfSamples)
                    {
                        var callback = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete3);
                        FS950Connection.GetSensorData(SetupWizardData.PortNumber, false, Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar, false, callback);
                        //exit the function
                        return;
                    }

                    //All commands have succeeded
                    ExitTakeSamplesSuccess();
                    //exit the function
                    return;
                }
            }
            catch (Exception e)
            {
                exceptionMessage = e.ToString();
                AppLogger.Log(exceptionMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SetupWizardData.PortNumber));
            }
            finally
            {
                if (exceptionMessage != string.Empty)
                {
                    var statusMsg = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);
                    StatusMessage = statusMsg;
                    ExitTakeSamples();
                }
                else if (TakeSampleInProgress)
                {
                    StatusMessage = string.Empty;
                }
            }
        }
        /// <summary>
        /// Handles the third reading. Nothing is chained after it, so sampling always stops at
        /// three readings whatever NumberOfSamples holds.
        /// </summary>
        private void OnReadSensorDiagnosticComplete3(ReadSensorDiagnosticPayload payload)
        {
            AppLogger.Log("DoTakeSamples: OnReadSensorDiagnosticComplete3", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.None);
            var exceptionMessage = string.Empty;
            try
            {
                //process one payload
                if (payload.Exception != null)
                {
                    AppLogger.Log(payload.Exception.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                    exceptionMessage = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);

                }
                else
                {
                    var sensorReading = (IFloDarRecordBody)payload.DiagRecord.RecordBody;
                    AddSensorReading(3, sensorReading);

                    // Always the final step of a successful three-sample run.
                    ExitTakeSamplesSuccess();
                    return;
                }
            }
            catch (Exception e)
            {
                exceptionMessage = e.ToString();
                AppLogger.Log(exceptionMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SetupWizardData.PortNumber));
            }
            finally
            {
                if (exceptionMessage != string.Empty)
                {
                    var statusMsg = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);
                    StatusMessage = statusMsg;
                    ExitTakeSamples();
                }
                else if (TakeSampleInProgress)
                {
                    StatusMessage = string.Empty;
                }
            }
        }
        #endregion

        #region ExitTakeSamples
        /// <summary>
        /// Runs validation on the collected averages. When it fails, the message IsValid set from
        /// its exception is replaced by the general status resource, and the page is then restored.
        /// </summary>
        private void ExitTakeSamplesSuccess()
        {
            //set the status message
            StatusMessage = string.Empty;
            if (!IsValid())
            {
                //see if we have been through all the processing
                StatusMessage = Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_StatusMsg;
            }

            //clean the environment
            ExitTakeSamples();
        }

        /// <summary>
        /// Shared by the success and error paths. It stops the timer, which also resets the seconds
        /// counter, restores the cursor, clears the in-progress flag and re-enables all wizard
        /// buttons.
        /// </summary>
        private void ExitTakeSamples()
        {
            //clean the environment
            StatusTimerIsEnabled = false;
            Mouse.OverrideCursor = null;
            TakeSampleInProgress = false;
            IsBackEnabled = true;
            IsNextEnabled = true;
            IsCancelEnabled = true;
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Adds one second per tick and appends the count to the waiting text, so after three ticks
        /// the message ends in " 3".
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            StatusTimerSeconds++;
            StatusMessage = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_Msg_WaitingForSensorData + " {0}", StatusTimerSeconds);
        }
        #endregion

        #region OnActivate
        /// <summary>
        /// Samples only when no readings exist, so returning to the page keeps earlier readings.
        /// ResampleCommand is the way to force a new run.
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
        #endregion

        #region IsValid
        /// <summary>
        /// Checks the averaged readings in a fixed order: distance reading count and distance,
        /// distance against sensor height, PMR and NOS ranges, then velocity. The first failing
        /// check throws an FS950Exception that is caught below, sets the status and returns false.
        /// Only when every check passes are the derived values written into the wizard data. With
        /// no readings all averages are 0, so the first check fails.
        /// </summary>
        public override bool IsValid()
        {
            //=====================================
            //Validate all the values in one spot
            //=====================================
            const float CalibrationChartLowQualPMR_mA = 2f;
            const float CalibrationChartHighQualPMR_mA = 95f;
            const float CalibrationChartLowQualNOS_Percent = 3f;
            const float CalibrationChartHighQualNOS_Percent = 99f;
            const float CalibrationChartLowQualVelocity_fps = 0.01f;

            // Averages are read once into locals so every check and the stored results use the
            // same values.
            var distanceReadingsAvg = DistanceReadingsAvg;
            var distance = DistanceAvg;
            var pmr = PMRAvg;
            var nos = NOSAvg;
            var velocity = VelocityAvg;
            var surchargeLevel = SurchargeLevelAvg;

            //validate data
            try
            {
                IsNextEnabled = true;

                // Fails when the average count of distance readings is below 1 or the average
                // distance is below 1, for example a distance of 0.8.
                if (distanceReadingsAvg < 1 || distance < 1f)
                {
                    var userMsg = Resources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_DistanceReadingsAvg_usrMsg;
                    var internalMsg = Resources.SetupWizardDialogs_AverageVelocityViewMode_ultrasonicsignalfailedqualityparameterchecks;
                    IsNextEnabled = false;
                    throw new FS950Exception(userMsg, String.Format("{0} DistanceReadingsAvg: {1}, Distance: {2}", internalMsg, distanceReadingsAvg, distance));
                }
                // Applies only to direct measurement: an average distance of 32 against a sensor
                // height of 30 fails here.
                if (SetupWizardData.MeasurementMethod == SensorHeightMeasurementMethodType.DirectMeasurement && (distance > PortInfo.FloDarSettings.SensorHeight))
                {
                    var userMsg = Resources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_DistanceAvg_usrMsg;
                    var internalMsg = Resources.SetupWizardDialogs_AverageVelocityViewMode_distanceisgreaterthansensorheight;
                    IsNextEnabled = false;
                    throw new FS950Exception(userMsg, String.Format("{0} DistanceAvg: {1}, SensorHeight: {2}", internalMsg, distance, PortInfo.FloDarSettings.SensorHeight));
                }
                // Both ranges are inclusive. A PMR of exactly 2 or 95 passes, while 1.5 fails, as
                // does an NOS of 2.
                if (pmr < CalibrationChartLowQualPMR_mA || pmr > CalibrationChartHighQualPMR_mA || nos < CalibrationChartLowQualNOS_Percent || nos > CalibrationChartHighQualNOS_Percent)
                {
                    var userMsg = Resources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_PMRAvg_usrMsg;
                    var internalMsg = Resources.SetupWizardDialogs_AverageVelocityViewMode_velocitysignalfailedqualityparameterchecks;
                    IsNextEnabled = false;
                    throw new FS950Exception(userMsg, String.Format("{0} PMRAvg: {1}, NOSAvg: {2}", internalMsg, pmr, nos));
                }
                // Any average below 0.01 ft/s fails, including zero and negative averages. For
                // example, 0.005 fails.
                if (velocity < CalibrationChartLowQualVelocity_fps)
                {
                    var userMsg = Resources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_VelocityAvg_usrMsg;
                    var internalMsg = Resources.SetupWizardDialogs_AverageVelocityViewMode_averagevelocityiszeroornegative;
                    IsNextEnabled = false;
                    throw new FS950Exception(userMsg, String.Format("{0} VelocityAvg: {1}", internalMsg, velocity));
                }
            }
            catch(Exception e)
            {
                // Catches the checks' FS950Exceptions and any other error alike. It logs the
                // error, shows the exception's Message, disables Next and reports failure.
                AppLogger.Log(e.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                StatusMessage = e.Message;
                IsNextEnabled = false;
                return false;
            }

            //User measured level
            if (SetupWizardData.MeasurementMethod == SensorHeightMeasurementMethodType.DirectMeasurement)
            {
                // Level is the sensor height minus the average distance: a height of 30 and a
                // distance of 22 give 8.
                SetupWizardData.UserMeasuredLevel = PortInfo.FloDarSettings.SensorHeight - DistanceAvg;
            }
            else
            {
                // Other measurement methods store a level of 0.
                SetupWizardData.UserMeasuredLevel = 0;
            }

            // The stored distance and velocity are the same averages that passed the checks above.
            SetupWizardData.SensorDistance = distance;
            SetupWizardData.SensorLevel = SetupWizardData.UserMeasuredLevel; //Level is same as user Measured Level
            SetupWizardData.SensorVelocity = velocity;
            SetupWizardData.SensorSurchargeLevel = surchargeLevel;

            //all is good
            return true;
        }
        #endregion

    }
}
