/*
 * Takes up to three readings from the ultrasonic sensor on the wizard's chosen port and presents
 * them as graphs, averages and a zero-level distance for that port's settings. DoTakeSamples
 * clears all state and chains three GetSensorSample calls on background tasks. Each of those calls
 * hands its reading to AddSensorReading on the UI scheduler, which appends it to RawSensorReadings
 * and fills that reading's graph collections. A DispatcherTimer counts seconds into StatusMessage
 * while sampling runs, and a final UI continuation restores the buttons and cursor and reports a
 * logged error or an invalid result. Averages skip echo-loss readings, and Next is enabled only
 * when sampling is idle and at least one reading has no echo loss.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Units;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Logging;
using Garlavia.Melmedor.Infrastructure.Services;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// View model for one wizard page; it holds the readings of one sampling run and everything
    /// derived from them.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces",
        Justification = "Per Silverlight/Prism/MEF dogma every view must have a ViewModel " +
                        "named for the View plus the 'ViewModel' suffix.")]
    public class SensorDataViewModel : WizardPageViewModelBase
    {

        #region Graph Data Members
        /// <summary>
        /// Half-height of the band each reading adds to its AdjustAxis collection, in inches: a
        /// filtered distance of 3.0 gives points at 8.0 and -2.0, and the lower point is clamped to
        /// 0.0.
        /// </summary>
        private const float YAxisScaleFactorInches = 5.0F;
        /// <summary>
        /// Each AdjustAxis collection gets two points per reading, both at Index -1, which sets the
        /// vertical range around that reading.
        /// </summary>
        private readonly ObservableCollection<DistanceAverageRec> _graph1AdjustAxisData = new ObservableCollection<DistanceAverageRec>();
        private readonly ObservableCollection<DistanceAverageRec> _graph2AdjustAxisData = new ObservableCollection<DistanceAverageRec>();
        private readonly ObservableCollection<DistanceAverageRec> _graph3AdjustAxisData = new ObservableCollection<DistanceAverageRec>();
        /// <summary>
        /// Each CalculatedAvg collection gets two points with the same Average, at Index 1 and
        /// Index equal to the sub-measurement count, so they form a horizontal line across that
        /// reading's graph.
        /// </summary>
        private readonly ObservableCollection<DistanceAverageRec> _graph1CalculatedAvgData = new ObservableCollection<DistanceAverageRec>();
        private readonly ObservableCollection<DistanceAverageRec> _graph2CalculatedAvgData = new ObservableCollection<DistanceAverageRec>();
        private readonly ObservableCollection<DistanceAverageRec> _graph3CalculatedAvgData = new ObservableCollection<DistanceAverageRec>();

        /// <summary>
        /// Resolves the connection and unit settings from the service locator and selects the
        /// sensor settings for the wizard's port. The timer is created here but only started
        /// through StatusTimerIsEnabled.
        /// </summary>
        public SensorDataViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;
            FL900Connection = ServiceLocator.Current.GetInstance<IFL900Connection>();
            UnitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();

            // Ports 1 to 4 map to their sensor settings; any other port number throws
            // InvalidDataException, so the page cannot be built for it.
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

            // A one-second DispatcherTimer, so TimerTick runs on the dispatcher thread and can set
            // bound properties directly.
            Timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            Timer.Tick += TimerTick;

            RawSensorReadings = new List<IUS9000Body>();
        }

        public ObservableCollection<DistanceAverageRec> AdjustAxis1
        {
            get { return _graph1AdjustAxisData; }
        }

        public ObservableCollection<DistanceAverageRec> AdjustAxis2
        {
            get { return _graph2AdjustAxisData; }
        }

        public ObservableCollection<DistanceAverageRec> AdjustAxis3
        {
            get { return _graph3AdjustAxisData; }
        }

        public ObservableCollection<DistanceAverageRec> CalculatedAvg1
        {
            get { return _graph1CalculatedAvgData; }
        }

        public ObservableCollection<DistanceAverageRec> CalculatedAvg2
        {
            get { return _graph2CalculatedAvgData; }
        }

        public ObservableCollection<DistanceAverageRec> CalculatedAvg3
        {
            get { return _graph3CalculatedAvgData; }
        }

        public string YAxisTitle
        {
            // Combines the depth-level channel's short name with the user's level unit, in the
            // form "name (unit)".
            get { return string.Format("{0} ({1})", ChannelType.DepthLevel.GetShortName(), LevelUserUnit.GetShortName()); }
        }

        private IWizardData SetupWizardData { get; set; }

        /// <summary>
        /// AddSensorReading writes ZeroLevelDistance into this object's US9000Settings after every
        /// reading.
        /// </summary>
        public SensorPortManager PortInfo { get; set; }

        private IFL900Connection FL900Connection { get; set; }

        private UnitSettings UnitSettings { get; set; }

        #endregion

        #region Timer Implementation

        private DispatcherTimer Timer { get; set; }

        private int StatusTimerSeconds { get; set; }

        /// <summary>
        /// Write-only switch for the timer. The counter is reset only when the state actually
        /// changes, so setting the current value again does nothing.
        /// </summary>
        protected bool StatusTimerIsEnabled
        {
            set
            {
                if (Timer.IsEnabled != value)
                {
                    StatusTimerSeconds = 0;
                    Timer.IsEnabled = value;
                }
            }
        }
        #endregion
        #region Graph Data Properties

        /// <summary>
        /// Star height for the first graph row, using integer division: 3 samples give 25, 2 give
        /// 37 and 1 gives 75. With zero samples the row gets 0 and no division by zero happens.
        /// </summary>
        public GridLength GraphRowHeight1
        {
            get
            {
                int rowHeight = 0;
                if (SetupWizardData.NumberOfSamples > 0)
                {
                    rowHeight = 75 / SetupWizardData.NumberOfSamples;
                }
                return new GridLength(rowHeight , GridUnitType.Star);
            }
        }

        private readonly ObservableCollection<SubMeasurementRecord> _graph1Data = new ObservableCollection<SubMeasurementRecord>();
        public ObservableCollection<SubMeasurementRecord> Graph1Data
        {
            get
            {
                return _graph1Data;
            }
        }

        /// <summary>
        /// X range of the first graph: the sub-measurement count of reading 1, or 0 before any
        /// reading exists.
        /// </summary>
        public int Graph1MaxX
        {
            get { return (RawSensorReadings.Count < 1) ? 0 : RawSensorReadings[0].DistanceSubMeasurements.Count; }
        }

        /// <summary>
        /// Like GraphRowHeight1, but the row is 0 unless at least two samples are requested.
        /// </summary>
        public GridLength GraphRowHeight2
        {
            get
            {
                int rowHeight = 0;
                if (SetupWizardData.NumberOfSamples > 1)
                {
                    rowHeight = 75 / SetupWizardData.NumberOfSamples;
                }
                return new GridLength(rowHeight, GridUnitType.Star);
            }
        }
        readonly ObservableCollection<SubMeasurementRecord> _graph2Data = new ObservableCollection<SubMeasurementRecord>();
        public ObservableCollection<SubMeasurementRecord> Graph2Data
        {
            get
            {
                return _graph2Data;
            }
        }

        public int Graph2MaxX
        {
            get { return (RawSensorReadings.Count < 2) ? 0 : RawSensorReadings[1].DistanceSubMeasurements.Count; }
        }

        /// <summary>
        /// Like GraphRowHeight1, but the row is 0 unless three samples are requested.
        /// </summary>
        public GridLength GraphRowHeight3
        {
            get
            {
                int rowHeight = 0;
                if (SetupWizardData.NumberOfSamples > 2)
                {
                    rowHeight = 75 / SetupWizardData.NumberOfSamples;
                }
                return new GridLength(rowHeight, GridUnitType.Star);
            }
        }
        readonly ObservableCollection<SubMeasurementRecord> _graph3Data = new ObservableCollection<SubMeasurementRecord>();
        public ObservableCollection<SubMeasurementRecord> Graph3Data
        {
            get
            {
                return _graph3Data;
            }
        }

        public int Graph3MaxX
        {
            get { return (RawSensorReadings.Count < 3) ? 0 : RawSensorReadings[2].DistanceSubMeasurements.Count; }
        }

        /// <summary>
        /// The fourth row keeps a fixed 25 stars whenever any samples are requested, next to the 75
        /// shared by the graph rows.
        /// </summary>
        public GridLength GraphRowHeight4
        {
            get
            {
                int rowHeight = 0;
                if (SetupWizardData.NumberOfSamples > 0)
                {
                    rowHeight = 25;
                }
                return new GridLength(rowHeight, GridUnitType.Star);
            }
        }
        #endregion

        #region Sensor Data Properties

        /// <summary>
        /// Readings in arrival order, so index 0 is sample 1. The list is cleared at the start of
        /// every sampling run.
        /// </summary>
        private List<IUS9000Body> RawSensorReadings { get; set; }

        /// <summary>
        /// The Sample*Applies properties tell whether reading 1, 2 or 3 has arrived.
        /// </summary>
        public bool Sample1Applies
        {
            get
            {
                return RawSensorReadings.Count > 0;
            }
        }

        public bool Sample2Applies
        {
            get
            {
                return RawSensorReadings.Count > 1;
            }
        }

        public bool Sample3Applies
        {
            get
            {
                return RawSensorReadings.Count > 2;
            }
        }

        /// <summary>
        /// Base unit for level values; the graph points are created in inches to match.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit
        {
            get
            {
                return MeasurementUnitType.Inches;
            }
        }

        public MeasurementUnitType LevelUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); }
        }

        public string LevelUserUnitText
        {
            get {return LevelUserUnit.GetShortName();}
        }

        public MeasurementUnitType VelocityBaseUnit
        {
            get
            {
                return MeasurementUnitType.FeetPerSecond;
            }
        }

        public MeasurementUnitType VelocityUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.VelocityUnit); }
        }

        public string VelocityUserUnitText
        {
            get { return VelocityUserUnit.GetShortName(); }
        }

        public MeasurementUnitType TemperatureBaseUnit
        {
            get
            {
                return MeasurementUnitType.DegreesCelsius;
            }
        }

        public MeasurementUnitType TemperatureUserUnit
        {
            get { return UnitSettings.PreferredDisplayUnitsForTemperature.MeasurementUnitType; }
        }

        public string TemperatureUserUnitText
        {
            get { return TemperatureUserUnit.GetShortName(); }
        }

        /// <summary>
        /// Mean DistanceFiltered over readings without echo loss, or 0 when there are none.
        /// Readings of 10.0 and 12.0 plus one echo loss give 11.0.
        /// </summary>
        public float DistanceAvg
        {
            get
            {
                return (RawSensorReadings.Count >= 1) && (RawSensorReadings.Count(rec => rec.EchoLoss == false) > 0)
                           ? RawSensorReadings.Where(rec => rec.EchoLoss == false).Sum(r => r.DistanceFiltered) / RawSensorReadings.Count(rec => rec.EchoLoss == false)
                           : 0.0f;
            }
        }

        /// <summary>
        /// UserMeasuredLevel plus the same non-echo-loss mean: a user level of 4.0 with a mean of
        /// 11.0 gives 15.0. It is 0 when every reading has echo loss.
        /// </summary>
        public float ZeroLevelDistanceAvg
        {
            get
            {
                return (RawSensorReadings.Count >= 1) && (RawSensorReadings.Count(rec => rec.EchoLoss == false) > 0)
                           ? SetupWizardData.UserMeasuredLevel + RawSensorReadings.Where(rec => rec.EchoLoss == false).Sum(r =>r.DistanceFiltered) / RawSensorReadings.Count(rec => rec.EchoLoss == false)
                           : 0.0f;
            }
        }

        /// <summary>
        /// This is a count of the readings flagged with echo loss, not an average.
        /// </summary>
        public int EchoLossAvg
        {
            get
            {
                return (RawSensorReadings.Count >= 1) ? RawSensorReadings.Count(r => r.EchoLoss) : 0;
            }
        }

        /// <summary>
        /// Mean temperature over the same non-echo-loss readings, 0 when none.
        /// </summary>
        public float TemperatureAvg
        {
            get
            {
                return (RawSensorReadings.Count >= 1) && RawSensorReadings.Count(rec => rec.EchoLoss == false) > 0
                           ? RawSensorReadings.Where(rec => rec.EchoLoss == false).Sum(r => r.Temperature) / RawSensorReadings.Count(rec => rec.EchoLoss == false)
                           : 0.0f;
            }
        }

        /// <summary>
        /// Display name taken from the configured sensor setting, not from the readings.
        /// </summary>
        public string SensorType
        {
            get
            {
                var comparable = new US9000SensorTypeComparable(PortInfo.US9000Settings.Sensor);
                return comparable.DisplayName;
            }
        }

        /// <summary>
        /// Firmware version of the first reading with a "v" prefix, formatted with the UI culture;
        /// empty before any reading.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return (RawSensorReadings.Count < 1) ? string.Empty : "v" + RawSensorReadings[0].FirmwareVersion.ToString(CultureManager.UICulture);
            }
        }

        public string SensorPort
        {
            get { return SetupWizardData.PortNumber.ToString(CultureManager.UICulture); }
        }

        string _statusMessage;
        /// <summary>
        /// Raises a change notification only when the text actually differs.
        /// </summary>
        public string StatusMessage
        {
            get { return _statusMessage; }
            set
            {
                if (_statusMessage != value)
                {
                    _statusMessage = value;
                    OnPropertyChanged("StatusMessage");
                }
            }
        }

        bool _takeSampleInProgress = false;
        /// <summary>
        /// Setting this also recomputes Back and Next and refreshes the resample command. The field
        /// is assigned first, so GetNextButtonStatus sees the new value.
        /// </summary>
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

                IsBackEnabled = !_takeSampleInProgress;
                IsNextEnabled = GetNextButtonStatus();

                ((DelegateCommand)ResampleCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Created lazily by the getter, so the cast in TakeSampleInProgress always finds a
        /// DelegateCommand.
        /// </summary>
        ICommand _resampleCommand = null;
        public ICommand ResampleCommand
        {
            get
            {
                if (_resampleCommand == null)
                    _resampleCommand = new DelegateCommand(OnResampleCommand, ResampleCommandEnabled);
                return _resampleCommand;
            }
        }

        /// <summary>
        /// Clears any earlier error text and starts a fresh run that discards the previous
        /// readings.
        /// </summary>
        private void OnResampleCommand()
        {
            StatusMessage = string.Empty;
            DoTakeSamples();
        }

        /// <summary>
        /// Resampling is refused while a run is in progress.
        /// </summary>
        private bool ResampleCommandEnabled()
        {
            return (TakeSampleInProgress == false);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Decomposition will not make this method simpler because it is simple logic about too many rules.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
            Justification = "Decomposition will not make this method simpler because it is simple logic about too many rules.")]
        public override bool IsValid()
        {
            // The page is valid when at least one reading lacks echo loss; a run where every
            // reading lost its echo is invalid.
            return RawSensorReadings.Count >= 1 && RawSensorReadings.Any(rec => rec.EchoLoss == false);
        }

        /// <summary>
        /// Logically decides whether the Next button should be enabled based on the current page state. 
        /// </summary>
        private bool GetNextButtonStatus()
        {
            // Same as IsValid except we only enable the next button for new samples.
            bool isValid = (TakeSampleInProgress == false)                  // Don't allow if busy taking new samples.
                           && RawSensorReadings.Count >= 1
                           && RawSensorReadings.Any(rec => rec.EchoLoss == false);    // There is at least one non-echo loss sample.

            return (isValid);
        }
        #endregion
        /// <summary>
        /// Samples automatically only when no readings are held, so returning to the page keeps the
        /// earlier run.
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

        #region Local Methods, etc.
        /// <summary>
        ///  Async call to timer that calls this method every second to update a seconds timer in the header to let the user know it's working. 
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            // Appends the elapsed seconds to the localized waiting text.
            ++StatusTimerSeconds;
            StatusMessage = string.Format(Infrastructure.Properties.Resources.FL900_Dialogs_SetupWizardDialogs_US900XWizardSetupDialog_SensorDataViewModel_StatusMessage_Waiting + " {0}",
                StatusTimerSeconds);
        }

        /// <summary>
        /// Runs on the UI thread through the scheduler passed to GetSensorSample. readingNum 1 to 3
        /// selects that reading's collections; any other number adds nothing but still refreshes
        /// all bindings.
        /// </summary>
        private void AddSensorReading(byte readingNum, IUS9000Body sensorReading)
        {
            ObservableCollection<SubMeasurementRecord> graphData = null;
            ObservableCollection<DistanceAverageRec> calcData = null;
            ObservableCollection<DistanceAverageRec> axisData = null;

            switch (readingNum)
            {
                case 1:
                    graphData = _graph1Data;
                    calcData = _graph1CalculatedAvgData;
                    axisData = _graph1AdjustAxisData;
                    break;
                case 2:
                    graphData = _graph2Data;
                    calcData = _graph2CalculatedAvgData;
                    axisData = _graph2AdjustAxisData;
                    break;
                case 3:
                    graphData = _graph3Data;
                    calcData = _graph3CalculatedAvgData;
                    axisData = _graph3AdjustAxisData;
                    break;
            }

            if (graphData != null)
            {
                // Tags the reading with the configured sensor type before it is stored.
                sensorReading.SensorType = PortInfo.US9000Settings.Sensor;
                RawSensorReadings.Add(sensorReading);

                // Points are numbered from 1, so a reading with N sub-measurements spans 1 to N,
                // matching the CalculatedAvg line.
                int subIndex = 1;
                foreach (float subMeas in sensorReading.DistanceSubMeasurements)
                {
                    graphData.Add(new SubMeasurementRecord(subIndex++, subMeas, MeasurementUnitType.Inches));
                }

                var calcRec = new DistanceAverageRec { Average = sensorReading.DistanceFiltered, Index = 1 };
                calcData.Add(calcRec);
                calcRec = new DistanceAverageRec { Average = sensorReading.DistanceFiltered, Index = sensorReading.DistanceSubMeasurements.Count };
                calcData.Add(calcRec);

                var axisRec = new DistanceAverageRec { Average = sensorReading.DistanceFiltered + YAxisScaleFactorInches, Index = -1 };
                axisData.Add(axisRec);
                axisRec = new DistanceAverageRec { Average = sensorReading.DistanceFiltered - YAxisScaleFactorInches, Index = -1 };
                if (axisRec.Average < 0.0f)
                {
                    axisRec.Average = 0.0f;
                    
                }
                axisData.Add(axisRec);
                // Recomputed after each reading, so the stored zero-level distance reflects every
                // reading received so far.
                PortInfo.US9000Settings.ZeroLevelDistance = ZeroLevelDistanceAvg;
                
            }

            // A null property name refreshes every binding, including the averages, row heights
            // and Sample*Applies flags.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Gets the Sensor data from the port. 
        /// This is called once per sample, each later call as a ContinueWith of the one before.
        /// </summary>
        private void GetSensorSample(TaskScheduler uiScheduler, byte sampleNum)
        {
            // Sample numbers above the requested count return normally, so the task chain still
            // completes without error.
            byte numberOfSamples = (byte)SetupWizardData.NumberOfSamples;
            if (sampleNum > numberOfSamples)
            {
                return;
            }

            IFL900Connection connection = FL900Connection;
            byte portNumber = SetupWizardData.PortNumber;

            // Only sample if correct sensor.
            if (sampleNum == 1)
            {

                // Polls every 20 ms on the background thread for as long as the connection is
                // neither Connected nor reports no serial port.
                while ((connection.ConnectState != Infrastructure.Services.InstrumentConnection.ConnectState.Connected) && 
                        (connection.ConnectState != Infrastructure.Services.InstrumentConnection.ConnectState.NoSerialPortAvailable))
                {
                    Thread.Sleep(20);
                }
                // The sensor type is checked only before the first sample. A mismatch throws,
                // which faults the first task and stops the later ones.
                TNBLSensorTypes.eSensorTypeID senType = connection.ReadInstrumentDescriptor().GetSensorType(portNumber);
                if (senType != TNBLSensorTypes.eSensorTypeID.UltrasonicFlow)
                {
                    throw new InvalidOperationException(String.Format("Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                        TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.UltrasonicFlow),
                        portNumber,
                        TNBLSensorTypes.GetName(senType)));
                }
            }

            // Waits again before every read, since the connection state may change between
            // samples.
            while ((connection.ConnectState != Infrastructure.Services.InstrumentConnection.ConnectState.Connected) &&
                    (connection.ConnectState != Infrastructure.Services.InstrumentConnection.ConnectState.NoSerialPortAvailable))
            {
                Thread.Sleep(20);
            }
            // A null result, or a body of another type, throws and faults this task.
            var sensorData = connection.GetSensorData(portNumber, false) as IUS9000Body;
            if (sensorData == null)
            {
                throw new InvalidOperationException(String.Format("Could not read data for the '{0}' on port {1}.",
                    TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.UltrasonicFlow), portNumber));
            }
            // Wait blocks this background thread until the UI thread has stored the reading. This
            // keeps readings in order, so list index and sample number agree, and any exception
            // from AddSensorReading surfaces in this task.
            Task.Factory.StartNew(() => AddSensorReading(sampleNum, sensorData), CancellationToken.None, TaskCreationOptions.None, uiScheduler).Wait();
        }

        /// <summary>
        /// Manages the details of calling GetSensorSample and making sure an exception in one causes the next button to stay disabled in return for showing
        /// an error status message.
        /// </summary>
        private void DoTakeSamples()
        {
            // Setting this first disables Back and the resample command; Next and Cancel are
            // disabled explicitly, and the cursor shows wait until the final continuation clears
            // it.
            TakeSampleInProgress = true;

            StatusTimerIsEnabled = true;
            IsBackEnabled = false;
            IsNextEnabled = false;
            IsCancelEnabled = false;
            Mouse.OverrideCursor = Cursors.Wait;

            // Everything from the previous run is cleared so its points do not mix with the new
            // ones.
            RawSensorReadings.Clear();
            Graph1Data.Clear();
            Graph2Data.Clear();
            Graph3Data.Clear();
            AdjustAxis1.Clear();
            AdjustAxis2.Clear();
            AdjustAxis3.Clear();
            CalculatedAvg1.Clear();
            CalculatedAvg2.Clear();
            CalculatedAvg3.Clear();

            StatusTimerSeconds = 0;
            OnPropertyChanged(null);

            // Must be called on the UI thread, because both AddSensorReading and the final
            // continuation run on the scheduler captured here.
            TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            // LongRunning, since the sample tasks block while polling and waiting.
            Task tTakeSample1 = Task.Factory.StartNew(() => GetSensorSample(uiScheduler, 1), TaskCreationOptions.LongRunning);
            // OnlyOnRanToCompletion means a failure in one sample cancels the later samples. The
            // final continuation uses None, so it runs in every case.
            Task tTakeSample2 = tTakeSample1.ContinueWith(t => GetSensorSample(uiScheduler, 2), TaskContinuationOptions.OnlyOnRanToCompletion);
            Task tTakeSample3 = tTakeSample2.ContinueWith(t => GetSensorSample(uiScheduler, 3), TaskContinuationOptions.OnlyOnRanToCompletion);
            // Cleanup runs on the UI thread once the chain ends, whether it completed, faulted or
            // was canceled.
            tTakeSample3.ContinueWith(t =>
            {
                 StatusTimerIsEnabled = false;
                StatusMessage = string.Empty;
                Mouse.OverrideCursor = null;
                OnPropertyChanged(null);

                IsBackEnabled = true;
                IsNextEnabled = GetNextButtonStatus();
                IsCancelEnabled = true;

                // Canceled tasks have a null Exception, so this picks the message of the first
                // sample task that actually faulted.
                string taskExceptionMessage = string.Empty;
                if (tTakeSample1.Exception != null)
                {
                    taskExceptionMessage = tTakeSample1.Exception.ToString();
                }
                else if (tTakeSample2.Exception != null)
                {
                    taskExceptionMessage = tTakeSample2.Exception.ToString();
                }
                else if (tTakeSample3.Exception != null)
                {
                    taskExceptionMessage = tTakeSample3.Exception.ToString();
                }

                // Clearing the flag recomputes Next with the final readings and re-enables
                // resampling.
                TakeSampleInProgress = false;

                if (string.IsNullOrEmpty(taskExceptionMessage))
                {
                    // No error, but every reading has echo loss, so the localized status message
                    // is shown and Next stays disabled.
                    if (IsValid() == false)
                    {
                       StatusMessage = Infrastructure.Properties.Resources.FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_StatusMsg;
                    }
                    return;
                }

                // The full exception is logged, while the user sees a localized message containing
                // the port number.
                AppLogger.Log(taskExceptionMessage, Category.Exception, Priority.High);
                taskExceptionMessage = string.Format(Infrastructure.Properties.Resources.FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);

                StatusMessage = taskExceptionMessage;
            }, CancellationToken.None, TaskContinuationOptions.None, uiScheduler);
}
        #endregion


        /// <summary>
        /// One graph point, with Index as x and Average as y. The setters are protected internal,
        /// so only this assembly or derived types can set them, as the object initializers in
        /// AddSensorReading do.
        /// </summary>
        public class DistanceAverageRec
        {
            public DistanceAverageRec()
            {
                Index = 0;
                Average = 0.0F;
            }

            public int Index { get; protected internal set; }
            public float Average { get; protected internal set; }
        }
    }
}
