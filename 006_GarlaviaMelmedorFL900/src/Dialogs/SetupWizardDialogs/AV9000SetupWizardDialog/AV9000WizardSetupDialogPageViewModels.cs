/*
 * Drives two pages of a sensor calibration wizard that share one IWizardData object and the
 * SensorPortManager chosen by its port number (1 to 4). MeasuredLevelViewModel collects a level
 * the user measured and its unit, storing them in the shared wizard data and port settings.
 * SensorDataViewModel reads up to six samples over the logger connection in a chain of background
 * tasks, one per sample. Each reading is handed to the UI thread, where it feeds the chart
 * collections. The average raw level is turned into a calibration offset, which is written to the
 * port's AV9000 settings and to the wizard's CalculatedLevel. Navigation buttons stay disabled
 * while sampling runs, and a one-second timer shows elapsed waiting time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Modbus.Garlavia.NBL.RPTemplate;


namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// Wizard page that samples the sensor on the selected port, charts the raw levels and derives
    /// a level calibration offset from their average against either zero or the user's measured
    /// level.
    /// </summary>
    public class SensorDataViewModel : WizardPageViewModelBase
    {
        public SensorDataViewModel( SetupWizardViewModelBase owner, IWizardData setupWizardData )
            : base( owner )
        {
            SetupWizardData = setupWizardData;
            FL900Connection = ServiceLocator.Current.GetInstance<IFL900Connection>();
            // Picks the port's sensor settings from the shared programming data; any port number
            // other than 1 to 4 throws, so the page cannot be built for an invalid port.
            switch ( SetupWizardData.PortNumber )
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
                    throw new InvalidDataException( "Invalid Port Number" );
            }

            // A DispatcherTimer raises Tick on the UI thread, so TimerTick can update the bound
            // status text directly; it starts disabled until StatusTimerIsEnabled turns it on.
            Timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds( 1 ) };
            Timer.Tick += TimerTick;

            RawSensorReadings = new List<IAV9000Body>();
        }


        private IWizardData SetupWizardData { get; set; }
        public SensorPortManager PortInfo { get; set; }
        private IFL900Connection FL900Connection { get; set; }
        private TProgramTemplate InstrumentProgramTemplate { get; set; }
        private DispatcherTimer Timer { get; set; }
        private int StatusTimerSeconds { get; set; }
        /// <summary>
        /// Write-only switch for the timer: the counter resets only when the enabled state actually
        /// changes, so enabling an already running timer keeps its elapsed count.
        /// </summary>
        protected bool StatusTimerIsEnabled
        {
            set
            {
                if ( Timer.IsEnabled != value )
                {
                    StatusTimerSeconds = 0;
                    Timer.IsEnabled = value;
                }
            }
        }

        /// <summary>
        /// Integer division splits 75 star units across the samples, e.g. 6 samples give 12 and 4
        /// give 18; more than 75 samples give 0, and zero samples give 0 rather than dividing by
        /// zero.
        /// </summary>
        public GridLength GraphRowHeight1
        {
            get
            {
                var gridLength = 0;
                if ( SetupWizardData.NumberOfSamples > 0 )
                {
                    gridLength = 75 / SetupWizardData.NumberOfSamples;
                }

                return new GridLength( gridLength, GridUnitType.Star );
            }
        }

        /// <summary>
        /// Margin added above and subtracted below the average raw level to build the points that
        /// set the chart's Y range.
        /// </summary>
        private const float YAxisScaleFactorInches = 5.0F;
        private string _statusMessage;
        private bool _takeSampleInProgress;
        private readonly ObservableCollection<MeasurementRecord> _graph1Data = new ObservableCollection<MeasurementRecord>();
        public ObservableCollection<MeasurementRecord> Graph1Data
        {
            get { return _graph1Data; }
        }
        /// <summary>
        /// Readings are plotted at X = 1..N, so N + 1 leaves one step of room on the right, e.g. 3
        /// readings give a maximum of 4; with no readings the axis maximum is 0.
        /// </summary>
        public int Graph1MaxX
        {
            get
            {
                return RawSensorReadings.Count < 1 ? 0 : ( RawSensorReadings.Count + 1 );
            }
        }

        private List<IAV9000Body> RawSensorReadings { get; set; }
        public bool Sample1Applies
        {
            get { return RawSensorReadings.Count > 0; }
        }

        public MeasurementUnitType LevelBaseUnit
        {
            get
            {
                return MeasurementUnitType.MillimetersWater;
            }
        }
        public MeasurementUnitType LevelUserUnit
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType( PortInfo.LevelUnit );
            }
        }
        public string LevelUserUnitText
        {
            get { return MeasurementUnitTypeExtensions.GetShortName( LevelUserUnit ); }
        }
        public MeasurementUnitType VelocityBaseUnit
        {
            get
            {
                return MeasurementUnitType.MetersPerSecond;
            }
        }
        public MeasurementUnitType VelocityUserUnit
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType( PortInfo.VelocityUnit );
            }
        }
        public string VelocityUserUnitText
        {
            get { return MeasurementUnitTypeExtensions.GetShortName( VelocityUserUnit ); }
        }

        /// <summary>
        /// Offset that moves the average raw level onto the reference: zero for an accuracy check,
        /// otherwise the user's measured level. E.g. a measured 100 with raw readings 97 and 98
        /// gives 100 - 97.5 = 2.5; an accuracy check with average 3 gives -3. No readings give 0.
        /// </summary>
        public float LevelCalibrationVal
        {
            get
            {
                if ( RawSensorReadings.Count < 1 )
                {
                    return 0.0F; ;
                }
                float levelSum = RawSensorReadings.Sum( r => r.RawLevel );

                if ( SetupWizardData.CalibrationType == SensorCalibrationType.InstrumentAccuracyCheck )
                {
                    return 0 - ( levelSum / RawSensorReadings.Count );
                }
                else
                {
                    return SetupWizardData.UserMeasuredLevel - ( levelSum / RawSensorReadings.Count );
                }
            }
        }
        /// <summary>
        /// Plain mean of the raw levels; 0 when nothing has been read yet.
        /// </summary>
        public float RawLevelAvgVal
        {
            get
            {
                if ( RawSensorReadings.Count < 1 )
                {
                    return 0.0F; ;
                }
                float levelSum = RawSensorReadings.Sum( r => r.RawLevel );
                return ( levelSum / RawSensorReadings.Count );
            }
        }

        /// <summary>
        /// Mean of the sensor's calculated velocities over the same readings; 0 when there are
        /// none.
        /// </summary>
        public float CalculatedAvgVelocity
        {
            get
            {
                if ( RawSensorReadings.Count < 1 )
                {
                    return 0.0F; ;
                }
                float sum = RawSensorReadings.Sum( r => r.CalculatedVelocity );
                return ( sum / RawSensorReadings.Count );
            }
        }

        private readonly ObservableCollection<RawLevelAverageRec> _graph1AdjustAxisData = new ObservableCollection<RawLevelAverageRec>();
        public ObservableCollection<RawLevelAverageRec> AdjustAxis1
        {
            get { return _graph1AdjustAxisData; }
        }
        public string YAxisTitle
        {
            get
            {
                return "Raw Level (" + LevelUserUnit.GetShortName() + ")";
            }
        }
        /// <summary>
        /// The chart is only shown for the LevelAdjustFlow calibration type; the other types still
        /// collect readings and compute the offset.
        /// </summary>
        public bool ChartVisible
        {
            get
            {
                return SetupWizardData.CalibrationType == SensorCalibrationType.LevelAdjustFlow;
            }
        }

        public string StatusMessage
        {
            get { return _statusMessage; }
            set
            {
                if ( _statusMessage == value )
                    return;
                _statusMessage = value;
                OnPropertyChanged( "StatusMessage" );
            }
        }

        /// <summary>
        /// Every assignment raises the change and refreshes Back, Next and the Resample command's
        /// CanExecute, so the user cannot leave the page or restart sampling while a run is active.
        /// </summary>
        public bool TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }
            private set
            {
                _takeSampleInProgress = value;
                OnPropertyChanged( "TakeSampleInProgress" );
                IsBackEnabled = !_takeSampleInProgress;
                IsNextEnabled = !_takeSampleInProgress;
                ( ResampleCommand as DelegateCommand ).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// One chart point: Index is the X position and Average the Y value, used both for the
        /// average line and for the axis range points.
        /// </summary>
        public class RawLevelAverageRec
        {
            public RawLevelAverageRec()
            {
                Index = 0;
                Average = 0.0F;
            }

            public int Index { get; protected internal set; }
            public float Average { get; protected internal set; }
        }
        private readonly ObservableCollection<RawLevelAverageRec> _graph1CalculatedAvgData = new ObservableCollection<RawLevelAverageRec>();
        public ObservableCollection<RawLevelAverageRec> CalculatedAvg1
        {
            get { return _graph1CalculatedAvgData; }
        }
        public string SensorType
        {
            get { return TNBLSensorTypes.GetName( TNBLSensorTypes.eSensorTypeID.eSensorTypeAV9000 ); }
        }
        /// <summary>
        /// Taken from the first reading and shown with two decimals in the UI culture, e.g. 1.5
        /// becomes "v1.50" (or "v1,50" where the culture uses a decimal comma).
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                if ( RawSensorReadings.Count < 1 )
                {
                    return string.Empty;
                }
                var frmVer = RawSensorReadings[ 0 ].ApplicationFirmwareVersion;
                return "v" + frmVer.ToString( "F2", CultureManager.UICulture );
            }
        }
        /// <summary>
        /// Empty until a reading exists, so the port number only appears once the sensor has
        /// actually answered.
        /// </summary>
        public string SensorPort
        {
            get
            {
                if ( RawSensorReadings.Count < 1 )
                {
                    return string.Empty;
                }
                return SetupWizardData.PortNumber.ToString( CultureManager.UICulture );
            }
        }
        public string SensorSerialNumber
        {
            get
            {
                if ( RawSensorReadings.Count < 1 )
                {
                    return string.Empty;
                }
                return RawSensorReadings[ 0 ].SerialNumber;
            }
        }

        /// <summary>
        /// The page counts as complete as soon as at least one reading was collected, even if later
        /// samples failed.
        /// </summary>
        public override bool IsValid()
        {
            return RawSensorReadings.Count > 0;
        }

        #region Commands

        #region Resample
        public ICommand ResampleCommand
        {
            get
            {
                // Created lazily on first access; the TakeSampleInProgress setter casts it back to
                // DelegateCommand to re-query ResampleCommandEnabled.
                return _resampleCommand ?? ( _resampleCommand = new DelegateCommand( OnResampleCommand, ResampleCommandEnabled ) );
            }
        }

        private ICommand _resampleCommand;
        private void OnResampleCommand()
        {
            StatusMessage = string.Empty;
            DoTakeSamples();
        }

        private bool ResampleCommandEnabled()
        {
            return !TakeSampleInProgress;
        }
        #endregion Resample

        #endregion Commands

        /// <summary>
        /// Samples automatically only when there are no readings yet; coming back to the page after
        /// a successful run keeps the earlier readings until Resample is used.
        /// </summary>
        public override void OnActivate()
        {
            base.OnActivate();
            StatusMessage = string.Empty;

            if ( RawSensorReadings.Count < 1 )
            {
                DoTakeSamples();
            }
        }

        /// <summary>
        /// Counts seconds since the timer was last enabled or GetSensorSample reset the counter, so
        /// the count restarts for each sample.
        /// </summary>
        private void TimerTick( object sender, EventArgs e )
        {
            StatusTimerSeconds++;
            StatusMessage = string.Format( Resources.FL900_Dialogs_SetupWizardDialogs_AV9000WizardSetupDialog_SensorDataViewModel_StatusMessage_Waiting + " {0}", StatusTimerSeconds );
        }

        /// <summary>
        /// Runs on the UI thread via the scheduler passed to GetSensorSample. A reading whose
        /// number exceeds NumberOfSamples is dropped, but bindings are still refreshed.
        /// </summary>
        private void AddSensorReading( byte readingNum, IAV9000Body sensorReading )
        {
            var graphData = (IList) null;
            var calcdData = (IList) null;
            var adjAxisData = (IList) null;

            if ( readingNum <= SetupWizardData.NumberOfSamples )
            {
                graphData = _graph1Data;
                calcdData = _graph1CalculatedAvgData;
                adjAxisData = _graph1AdjustAxisData;
            }

            if ( null != graphData )
            {
                RawSensorReadings.Add( sensorReading );

                // X is the reading's position in the list, so the points run 1, 2, 3... in arrival
                // order.
                graphData.Add( new MeasurementRecord( RawSensorReadings.Count, sensorReading.RawLevel ) );

                // The average line is rebuilt as two points spanning X = 0 to Count + 1, matching
                // Graph1MaxX so the horizontal line covers the whole plot.
                calcdData.Clear();
                var calcD = new RawLevelAverageRec { Average = RawLevelAvgVal, Index = 0 };
                calcdData.Add( calcD );
                calcD = new RawLevelAverageRec { Average = RawLevelAvgVal, Index = RawSensorReadings.Count + 1 };
                calcdData.Add( calcD );

                // Two points at X = -1, outside the plotted range, widen the Y axis to the average
                // plus and minus 5, with the lower bound clamped at 0; e.g. an average of 3 adds 8
                // and 0.
                var adjAxisUp = new RawLevelAverageRec { Average = RawLevelAvgVal + YAxisScaleFactorInches, Index = -1 };
                adjAxisData.Add( adjAxisUp );

                var adjAxisDown = new RawLevelAverageRec { Average = RawLevelAvgVal - YAxisScaleFactorInches };
                if ( adjAxisDown.Average < 0.0F )
                    adjAxisDown.Average = 0.0F;
                adjAxisDown.Index = -1;
                adjAxisData.Add( adjAxisDown );

                // The offset and average are recomputed from all readings so far, so the stored
                // values always reflect the latest sample.
                PortInfo.AV9000Settings.LevelCalibration = LevelCalibrationVal;
                SetupWizardData.CalculatedLevel = RawLevelAvgVal;
            }

            // A null property name refreshes every binding, since averages, texts, axis bounds and
            // Sample1Applies all depend on the readings.
            OnPropertyChanged( null );
        }

        /// <summary>
        /// Runs on a background thread. Sample numbers above NumberOfSamples return without
        /// touching the connection, so the fixed chain of six tasks reads only as many samples as
        /// configured.
        /// </summary>
        private void GetSensorSample( TaskScheduler uiScheduler, byte sampleNum )
        {
            var numSamples = (byte) SetupWizardData.NumberOfSamples;
            if ( sampleNum > numSamples )
            {
                return;
            }

            var fl900Connection = FL900Connection;
            var portNum = SetupWizardData.PortNumber;

            StatusTimerSeconds = 0;

            // Only the first sample checks the sensor type and reads the program template, so
            // later samples assume the same sensor is still attached.
            if ( 1 == sampleNum )
            {
                // Busy-waits in steps of 20 ms until the connection is Idle or Connected, or lost:
                // a disconnected logger makes the read below throw, which ends the chain.
                while ( ConnectState.Idle != fl900Connection.ConnectState &&
                        ConnectState.Connected != fl900Connection.ConnectState &&
                        ConnectState.Disconnected != fl900Connection.ConnectState )
                {
                    Thread.Sleep( 20 );
                }

                var iDesc = fl900Connection.ReadInstrumentDescriptor();
                var sensorType = iDesc.GetSensorType( portNum );

                // Throwing faults this task; the continuations in DoTakeSamples then skip every
                // later sample and report the error.
                if ( sensorType != TNBLSensorTypes.eSensorTypeID.eSensorTypeAV9000 )
                {
                    throw new InvalidOperationException( string.Format( "Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                                                                        TNBLSensorTypes.GetName( TNBLSensorTypes.eSensorTypeID
                                                                                                                .eSensorTypeAV9000 ),
                                                                        portNum,
                                                                        TNBLSensorTypes.GetName( sensorType ) ) );
                }
                // The same wait is repeated before each connection call, since the previous call
                // may leave the connection in a busy state.
                while ( ConnectState.Idle != fl900Connection.ConnectState &&
                        ConnectState.Connected != fl900Connection.ConnectState &&
                        ConnectState.Disconnected != fl900Connection.ConnectState )
                {
                    Thread.Sleep( 20 );
                }
                InstrumentProgramTemplate = fl900Connection.ReadProgramTemplate();
            }


            while ( ConnectState.Idle != fl900Connection.ConnectState &&
                    ConnectState.Connected != fl900Connection.ConnectState &&
                    ConnectState.Disconnected != fl900Connection.ConnectState )
            {
                Thread.Sleep( 20 );
            }
            // The cast yields null if the port returns a body of another sensor type or nothing,
            // which is turned into an exception below.
            var sensorData = fl900Connection.GetSensorData( portNum, false ) as IAV9000Body;
            if ( sensorData is null )
            {
                throw new InvalidOperationException( string.Format( "Could not read data for the '{0}' on port {1}.",
                                                                    TNBLSensorTypes.GetName( TNBLSensorTypes.eSensorTypeID
                                                                                                            .eSensorTypeAV9000 ),
                                                                    portNum ) );
            }

            // Wait blocks this background thread until the UI thread has added the reading, so
            // readings stay in sample order; an exception in AddSensorReading surfaces here and
            // faults this sample's task.
            Task.Factory.StartNew( () => AddSensorReading( sampleNum, sensorData ), CancellationToken.None,
                                   TaskCreationOptions.None, uiScheduler ).Wait();
        }

        /// <summary>
        /// Must be called on the UI thread, since it captures the current synchronization context
        /// as the scheduler for the reading updates and the final clean-up.
        /// </summary>
        private void DoTakeSamples()
        {
            TakeSampleInProgress = true;
            StatusTimerIsEnabled = true;
            IsBackEnabled = false;
            IsNextEnabled = false;
            IsCancelEnabled = false;
            Mouse.OverrideCursor = Cursors.Wait;

            // Clearing the readings first means the averages and IsValid start from zero for the
            // new run.
            RawSensorReadings.Clear();
            Graph1Data.Clear();
            CalculatedAvg1.Clear();

            OnPropertyChanged( null );
            var uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // LongRunning gives the first sample its own thread because it blocks on sleeps and
            // connection calls; later samples run as continuations on the default scheduler.
            var tTakeSample1 = Task.Factory.StartNew( () => GetSensorSample( uiScheduler, 1 ),
                                                      TaskCreationOptions.LongRunning );
            // OnlyOnRanToCompletion means a failed sample cancels all later ones, e.g. if sample 3
            // throws, samples 4 to 6 never run and readings 1 and 2 are kept.
            var tTakeSample2 = tTakeSample1.ContinueWith( t => GetSensorSample( uiScheduler, 2 ),
                                                          TaskContinuationOptions.OnlyOnRanToCompletion );
            var tTakeSample3 = tTakeSample2.ContinueWith( t => GetSensorSample( uiScheduler, 3 ),
                                                       TaskContinuationOptions.OnlyOnRanToCompletion );
            var tTakeSample4 = tTakeSample3.ContinueWith( t => GetSensorSample( uiScheduler, 4 ),
                                                        TaskContinuationOptions.OnlyOnRanToCompletion );
            var tTakeSample5 = tTakeSample4.ContinueWith( t => GetSensorSample( uiScheduler, 5 ),
                                                        TaskContinuationOptions.OnlyOnRanToCompletion );
            var tTakeSample6 = tTakeSample5.ContinueWith( t => GetSensorSample( uiScheduler, 6 ),
                                                        TaskContinuationOptions.OnlyOnRanToCompletion );

            // No continuation options are given, so the clean-up runs on the UI thread whether
            // sample 6 completed, faulted or was cancelled, and always re-enables navigation.
            tTakeSample6.ContinueWith( t =>
                {
                    StatusTimerIsEnabled = false;

                    TakeSampleInProgress = false;
                    StatusMessage = string.Empty;
                    Mouse.OverrideCursor = null;
                    OnPropertyChanged( null );

                    IsBackEnabled = true;
                    // Next stays off when no reading arrived, matching IsValid; partial runs with
                    // some readings still allow moving on.
                    IsNextEnabled = RawSensorReadings.Count > 0;
                    IsCancelEnabled = true;

                    var errMsg = string.Empty;
                    // Cancelled tasks have no Exception, so this picks the sample that actually
                    // faulted, checked in chain order.
                    if ( null != tTakeSample1.Exception )
                        errMsg = tTakeSample1.Exception.ToString();
                    else if ( null != tTakeSample2.Exception )
                        errMsg = tTakeSample2.Exception.ToString();
                    else if ( null != tTakeSample3.Exception )
                        errMsg = tTakeSample3.Exception.ToString();
                    else if ( null != tTakeSample4.Exception )
                        errMsg = tTakeSample4.Exception.ToString();
                    else if ( null != tTakeSample5.Exception )
                        errMsg = tTakeSample5.Exception.ToString();
                    else if ( null != tTakeSample6.Exception )
                        errMsg = tTakeSample6.Exception.ToString();

                    // A success message is shown only for the accuracy check; other calibration
                    // types end with an empty status line.
                    if ( string.IsNullOrEmpty( errMsg ) )
                    {
                        if ( SensorCalibrationType.InstrumentAccuracyCheck == SetupWizardData.CalibrationType )
                            StatusMessage = Resources.FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataViewModel_MeasurementSuccess;
                    }
                    else
                    {
                        // The full exception text goes to the log, while the user sees only a
                        // localized message naming the port.
                        AppLogger.Log( errMsg, Category.Exception, Priority.High );
                        errMsg = string.Format(
                            Resources
                                .FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataViewModel_ErrorMessage,
                            SetupWizardData.PortNumber );
                        StatusMessage = errMsg;
                    }
                }, CancellationToken.None, TaskContinuationOptions.None, uiScheduler );
        }
    }

    /// <summary>
    /// Wizard page where the user enters a level they measured themselves and chooses its unit,
    /// feeding the reference that SensorDataViewModel subtracts from.
    /// </summary>
    public class MeasuredLevelViewModel : WizardPageViewModelBase
    {
        private string _errorMessage;

        public MeasuredLevelViewModel( SetupWizardViewModelBase owner, IWizardData setupWizardData )
            : base( owner )
        {
            SetupWizardData = setupWizardData;

            var portNum = SetupWizardData.PortNumber;
            // Same port mapping as the sample page; a port outside 1 to 4 throws during
            // construction.
            switch ( portNum )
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
                    throw new InvalidDataException( "Invalid Port Number" );
            }

            // Offers the unit IDs defined for the level parameter, each wrapped for display and
            // comparison in the unit selector.
            LevelUnitList = new List<MeasurementUnitComparable>();
            foreach ( var unitID in TNBLDataParamTypes.GetUnitList( TNBLDataParamTypes.eDataParamID.eLevel ) )
            {
                LevelUnitList.Add( new MeasurementUnitComparable( unitID ) );
            }
        }

        private IWizardData SetupWizardData { get; set; }
        public SensorPortManager PortInfo { get; set; }

        public float MeasuredLevel
        {
            get { return SetupWizardData.UserMeasuredLevel; }
            set
            {
                // Changes smaller than the FloatModifiedCheck tolerance are ignored, which keeps
                // float rounding from raising change notifications in a loop.
                if ( Math.Abs( SetupWizardData.UserMeasuredLevel - value ) <
                     ProgrammingData.FloatModifiedCheck )
                    return;
                SetupWizardData.UserMeasuredLevel = value;
                OnPropertyChanged( "MeasuredLevel" );
            }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if ( _errorMessage == value )
                    return;
                _errorMessage = value;
                OnPropertyChanged( "ErrorMessage" );
            }
        }


        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }
        /// <summary>
        /// The getter returns the list entry matching the port's current unit, or null when no
        /// entry matches; the setter reads value.MeasurementUnit, so it needs a non-null selection.
        /// </summary>
        public MeasurementUnitComparable SelectedLevelUnit
        {
            get
            {
                return LevelUnitList.Where( x => x.MeasurementUnit == PortInfo.LevelUnit ).FirstOrDefault();
            }
            set
            {
                PortInfo.LevelUnit = value.MeasurementUnit;
                // Raises the unit-dependent properties so the unit label and level field update
                // after the port's unit changes.
                OnPropertyChanged( "LevelUserUnit" );
                OnPropertyChanged( "LevelUserUnitText" );
                OnPropertyChanged( "MeasuredLevel" );
            }
        }

        public MeasurementUnitType LevelBaseUnit
        {
            get
            {
                return MeasurementUnitType.MillimetersWater;
            }
        }
        public MeasurementUnitType LevelUserUnit
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType( PortInfo.LevelUnit );
            }
        }
        public string LevelUserUnitText
        {
            get { return MeasurementUnitTypeExtensions.GetShortName( LevelUserUnit ); }
        }

        /// <summary>
        /// Levels below 0.01, including zero and negatives, block the page and set the error text;
        /// a later valid value returns true without clearing that text.
        /// </summary>
        public override bool IsValid()
        {
            if ( this.MeasuredLevel < 0.01F )
            {
                ErrorMessage = Resources.FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelViewModel_ErrorMsg;
                return false;
            }
            return true;
        }
    }
}
