using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using C1.WPF.C1Chart;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.SensorDiagnostics;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Units;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.FileLog;
using Fs950SensorType = Modbus.Garlavia.FS950.Enumerations.SensorType;
 
namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// Part of the US900X setup wizard.
    /// </summary>
    public class SensorDataViewModel : WizardPageViewModelBase
    {
        #region Private Constant Fields
        /// <summary> The graphs Y axis scale factor in inches. </summary>
        private const float YAxisScaleFactorInches = 5.0f;
        #endregion Private Constant Fields

        #region Private Fields

        /// <summary>
        /// The service used to open dialogs.
        /// </summary>
        private readonly ICommonDialogService _commonDialog;

        /// <summary>
        /// The status message
        /// </summary>
        private string _statusMessage;

        /// <summary>
        /// Indicates if sample taking is in progress
        /// </summary>
        private bool _takeSampleInProgress;

        /// <summary>
        /// The resample command.
        /// </summary>
        private ICommand _resampleCommand;

        /// <summary>
        /// The data points of the first sensor reading.
        /// </summary>
        private readonly ObservableCollection<SubMeasurementRecord> _graph1Data = new ObservableCollection<SubMeasurementRecord>();

        /// <summary>
        /// The data points of the second sensor reading.
        /// </summary>
        private readonly ObservableCollection<SubMeasurementRecord> _graph2Data = new ObservableCollection<SubMeasurementRecord>();

        /// <summary>
        /// The data points of the third sensor reading.
        /// </summary>
        private readonly ObservableCollection<SubMeasurementRecord> _graph3Data = new ObservableCollection<SubMeasurementRecord>();

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SensorDataViewModel"/> class.
        /// </summary>
        public SensorDataViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {            
            SetupWizardData = setupWizardData;           
            
            FS950Connection = ServiceLocator.Current.GetInstance<IFS950Connection>();            
            UnitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();

            _commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();

            // Only ports 1 to 4 have sensor settings. Any other port number fails construction,
            // before the timer or the readings list are created.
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
            
            // A one-second interval matches the whole-second count shown in the waiting status
            // message.
            Timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            Timer.Tick += TimerTick;
            RawSensorReadings = new List<IUs9000RecordBody>();
            
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Holds one chart point: an X index and a Y value. It is used both for the two-point
        /// average line and for the hidden Y-axis range points.
        /// </summary>
        public class DistanceAverageRec
        {
            public DistanceAverageRec()
            {
                Index = 0;
                Average = 0;
            }
            public int Index { get; protected internal set; }
            public float Average { get; protected internal set; }
        }
        private readonly ObservableCollection<DistanceAverageRec> _graph1AdjustAxisData = new ObservableCollection<DistanceAverageRec>();

        /// <summary>
        /// Second set of data points for x axis adjustment
        /// </summary>
        private readonly ObservableCollection<DistanceAverageRec> _graph2AdjustAxisData = new ObservableCollection<DistanceAverageRec>();

        /// <summary>
        /// Third set of data points for x axis adjustment.
        /// </summary>
        private readonly ObservableCollection<DistanceAverageRec> _graph3AdjustAxisData = new ObservableCollection<DistanceAverageRec>();

        public ObservableCollection<DistanceAverageRec> AdjustAxis1
        {
            get
            {
                return _graph1AdjustAxisData;
            }
        }

        public ObservableCollection<DistanceAverageRec> AdjustAxis2
        {
            get
            {
                return _graph2AdjustAxisData;
            }
        }

        public ObservableCollection<DistanceAverageRec> AdjustAxis3
        {
            get
            {
                return _graph3AdjustAxisData;
            }
        }

        /// <summary>
        /// The calculated average values for the first sensor data points.  This collection is
        /// two point defining a line through the calculated average for the sensor values.
        /// </summary>
        private readonly ObservableCollection<DistanceAverageRec> _graph1CalculatedAvgData = new ObservableCollection<DistanceAverageRec>();

        /// <summary>
        /// The calculated average values for the second sensor data points.  This collection is
        /// two point defining a line through the calculated average for the sensor values.
        /// </summary>
        private readonly ObservableCollection<DistanceAverageRec> _graph2CalculatedAvgData = new ObservableCollection<DistanceAverageRec>();

        /// <summary>
        /// The calculated average values for the third sensor data points.  This collection is
        /// two point defining a line through the calculated average for the sensor values.
        /// </summary>
        private readonly ObservableCollection<DistanceAverageRec> _graph3CalculatedAvgData = new ObservableCollection<DistanceAverageRec>();

        public ObservableCollection<DistanceAverageRec> CalculatedAvg1
        {
            get
            {
                return _graph1CalculatedAvgData;
            }
        }

        public ObservableCollection<DistanceAverageRec> CalculatedAvg2
        {
            get
            {
                return _graph2CalculatedAvgData;
            }
        }

        public ObservableCollection<DistanceAverageRec> CalculatedAvg3
        {
            get
            {
                return _graph3CalculatedAvgData;
            }
        }

        /// <summary>
        /// Gets or sets the Y axis title.
        /// </summary>
        /// <value>
        /// The Y axis title.
        /// </value>
        public string YAxisTitle
        {
            get { return string.Format("{0} ({1})", Garlavia.Melmedor.DataModel.ChannelType.Level.GetShortName(),LevelUserUnit.GetShortName()); }
        }

        /// <summary>
        /// Gets or sets the setup wizard data.
        /// </summary>
        /// <value>
        /// The setup wizard data.
        /// </value>
        private IWizardData SetupWizardData { get; set; }

        /// <summary>
        /// Gets or sets the port information.
        /// </summary>
        /// <value>
        /// The port information.
        /// </value>
        public SensorPortManager PortInfo { get; set; }

        /// <summary>
        /// Gets or sets the FS950 connection.
        /// </summary>
        /// <value>
        /// The FS950 connection.
        /// </value>
        private IFS950Connection FS950Connection { get; set; }

        /// <summary>
        /// Gets or sets the unit settings.
        /// </summary>
        /// <value>
        /// The unit settings.
        /// </value>
        private UnitSettings UnitSettings { get; set; }

        /// <summary>
        /// Gets or sets the graph1 data.
        /// </summary>
        /// <value>
        /// The graph1 data.
        /// </value>
        public ObservableCollection<SubMeasurementRecord> Graph1Data
        {
            get
            {
                return _graph1Data;
            }
        }

        /// <summary>
        /// Gets or sets the graph2 data.
        /// </summary>
        /// <value>
        /// The graph2 data.
        /// </value>
        public ObservableCollection<SubMeasurementRecord> Graph2Data
        {
            get
            {
                return _graph2Data;
            }
        }

        /// <summary>
        /// Gets or sets the graph3 data.
        /// </summary>
        /// <value>
        /// The graph3 data.
        /// </value>
        public ObservableCollection<SubMeasurementRecord> Graph3Data
        {
            get
            {
                return _graph3Data;
            }
        }
 
        /// <summary>
        /// Gets or sets the timer
        /// </summary>
        /// <value>
        /// The timer.
        /// </value>
        private DispatcherTimer Timer { get; set; }

        /// <summary>
        /// Gets or sets the status timer seconds.
        /// </summary>
        /// <value>
        /// The status timer seconds.
        /// </value>
        private int StatusTimerSeconds { get; set; }

        /// <summary>
        /// Status timer enabled
        /// </summary>
        /// <value>StatusTimerIsEnabled is true if enabled, and false if disabled.</value>
        protected bool StatusTimerIsEnabled
        {
            set
            {
                // Changing the enabled state resets the elapsed-second count, so each run's
                // waiting message starts again from 1.
                if (Timer.IsEnabled == value) { return; }
                StatusTimerSeconds = 0;
                Timer.IsEnabled = value;
            }
        }

        /// <summary>
        /// Get graph 1 row height
        /// </summary>        
        public GridLength GraphRowHeight1
        {
            get
            {
                // document control does not properly integrate with graph; whole page must deal with scroll
                int height = 0;
                // Each visible graph shares 75 star units equally. For example, 3 samples gives 25
                // each, while 2 samples gives 37 each and a zero-height third row. With no
                // samples, all rows collapse to 0.
                if (SetupWizardData.NumberOfSamples > 0)                
                {
                    height = 75 / SetupWizardData.NumberOfSamples;
                }
                return new GridLength(height, GridUnitType.Star);          
            }
        }

        /// <summary>
        /// Get graph 2 row height
        /// </summary>        
        public GridLength GraphRowHeight2
        {
            get
            {
                // document control does not properly integrate with graph; whole page must deal with scroll
                int height = 0;
                if (SetupWizardData.NumberOfSamples > 1)
                {
                    height = 75 / SetupWizardData.NumberOfSamples;
                }

                return new GridLength(height, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Get graph 3 row height
        /// </summary>        
        public GridLength GraphRowHeight3
        {
            get
            {
                // document control does not properly integrate with graph; whole page must deal with scroll
                int height = 0;
                if (SetupWizardData.NumberOfSamples > 2)
                {
                    height = 75 / SetupWizardData.NumberOfSamples;
                }

                return new GridLength(height, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Get graph 4 row height
        /// </summary>        
        public GridLength GraphRowHeight4
        {
            get
            {
                int height = 0;
                if (SetupWizardData.NumberOfSamples > 0)             
                {
                    // The summary row takes a fixed 25 stars whenever at least one sample is
                    // configured, so together the graph and summary rows total about 100.
                    height = 25;
                }
                return new GridLength(height, GridUnitType.Star);
            }
        }
      
        /// <summary>
        /// Get the graph1 X max.
        /// </summary>        
        public int Graph1MaxX
        {           
            get
            {
                if (RawSensorReadings.Count < 1)
                {
                    return 0;
                }
                // The X maximum equals the number of sub-measurements in that reading. It is 0
                // until the reading exists, so graphs for samples not yet read stay empty.
                return RawSensorReadings[0].DistanceSubMeasurements.Count;
            }
        }

        /// <summary>
        /// Get the graph2 X max.
        /// </summary>        
        public int Graph2MaxX
        {
            get
            {
                if (RawSensorReadings.Count < 2 )
                {
                    return 0;
                }
                return RawSensorReadings[1].DistanceSubMeasurements.Count;
            }
        }

        /// <summary>
        /// Get the graph3 X max.
        /// </summary>
        /// <value>
        /// The graph3 X max.
        /// </value>
        public int Graph3MaxX
        {
            get
            {
                if (RawSensorReadings.Count < 3)
                {
                    return 0;
                } 
                
                return RawSensorReadings[2].DistanceSubMeasurements.Count;
            }
        }              

        /// <summary>
        /// Gets or sets the raw sensor readings.
        /// </summary>
        /// <value>
        /// The raw sensor readings.
        /// </value>
        private List<IUs9000RecordBody> RawSensorReadings { get; set; }

        /// <summary>
        /// Get the sample 1 applies false/true.
        /// </summary>
        /// <value>
        /// The sample 1 applies.
        /// </value>
        public bool Sample1Applies
        {
            get
            {
                return (RawSensorReadings.Count > 0);
            }
        }

        /// <summary>
        /// Get the sample 2 applies false/true.
        /// </summary>
        /// <value>
        /// The sample 2 applies.
        /// </value>
        public bool Sample2Applies
        {
            get
            {
                return (RawSensorReadings.Count > 1);
            }
        }

        /// <summary>
        /// Get the sample 3 applies false/true.
        /// </summary>
        /// <value>
        /// The sample 3 applies.
        /// </value>
        public bool Sample3Applies
        {
            get
            {
                return (RawSensorReadings.Count > 2);
            }
        }

        /// <summary>
        /// Gets or sets the level base unit.
        /// </summary>
        /// <value>
        /// The level base unit.
        /// </value>
        public MeasurementUnitType LevelBaseUnit
        {
            get
            {
                return MeasurementUnitType.MillionthMeter;
            }
        }

        /// <summary>
        /// Gets or sets the level user unit.
        /// </summary>
        /// <value>
        /// The level user unit.
        /// </value>
        public MeasurementUnitType LevelUserUnit
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit);
            }
        }

        /// <summary>
        /// Gets the level user unit as short text
        /// </summary>
        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        /// <summary>
        /// Gets or sets the velocity base unit.
        /// </summary>
        /// <value>
        /// The velocity base unit.
        /// </value>
        public MeasurementUnitType VelocityBaseUnit
        {
            get
            {
                return MeasurementUnitType.NanometerPerSecond;
            }
        }

        /// <summary>
        /// Gets or sets the velocity user unit.
        /// </summary>
        /// <value>
        /// The velocity user unit.
        /// </value>
        public MeasurementUnitType VelocityUserUnit
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType(PortInfo.VelocityUnit);
            }
        }

        /// <summary>
        /// Gets the velocity user unit as short text
        /// </summary>
        public string VelocityUserUnitText
        {
            get { return VelocityUserUnit.GetShortName(); }
        }

        /// <summary>
        /// Gets or sets the temperature base unit.
        /// </summary>
        /// <value>
        /// The temperature base unit.
        /// </value>
        public MeasurementUnitType TemperatureBaseUnit
        {
            get
            {
                return MeasurementUnitType.Celsius;
            }
        }

        /// <summary>
        /// Gets or sets the temperature user unit.
        /// </summary>
        /// <value>
        /// The temperature user unit.
        /// </value>
        public MeasurementUnitType TemperatureUserUnit
        {
            get
            {
                return UnitSettings.PreferredDisplayUnitsForTemperature.MeasurementUnitType;
            }
        }
        
        /// <summary>
        /// Gets the temperature user unit as short text
        /// </summary>
        public string TemperatureUserUnitText
        {
            get { return TemperatureUserUnit.GetShortName(); }
        }

        /// <summary>
        /// Gets the average distance.
        /// </summary>
        public float DistanceAvg
        {
            get 
            { 
                // Readings with echo loss are left out of the average. When every reading is an
                // echo loss, 0 is returned, because dividing by a zero count would otherwise give
                // NaN.
                if (RawSensorReadings.Count < 1 || RawSensorReadings.Count(rec => !rec.EchoLoss) == 0)
                {
                    return 0.0f;
                }
                return (RawSensorReadings.Where(rec => !rec.EchoLoss).Sum(r => r.DistanceFiltered) / RawSensorReadings.Count(rec => !rec.EchoLoss));
            }
        }

        /// <summary>
        /// Gets the zero level distance average.
        /// </summary>
        public float ZeroLevelDistanceAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1 || RawSensorReadings.Count(rec => !rec.EchoLoss) == 0)
                {
                    return 0.0f;
                }

                float distanceAvg = RawSensorReadings.Where(rec => !rec.EchoLoss).Sum(r => r.DistanceFiltered);

                // The zero-level distance is the user's measured level plus the mean filtered
                // distance of the readings without echo loss. For example, a level of 2.0 with
                // readings of 10.0 and 12.0 gives 2.0 + 11.0 = 13.0. Readings flagged as echo loss
                // never enter the sum or the divisor.
                return SetupWizardData.UserMeasuredLevel + (distanceAvg) / RawSensorReadings.Count(rec => !rec.EchoLoss);
            }
        }

        /// <summary>
        /// Gets the echo loss average.
        /// </summary>
        public int EchoLossAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1)
                {
                    return 0;
                }
                // Despite the name, this is the count of readings flagged as echo loss, not an
                // average.
                return (RawSensorReadings.Count(r => r.EchoLoss));
            }
        }

        /// <summary>
        /// Gets the temperature average.
        /// </summary>
        public float TemperatureAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1 || RawSensorReadings.Count(rec => !rec.EchoLoss) == 0)
                {
                    return 0.0f;
                }

                // Temperature is averaged only over readings without echo loss, and is 0 when none
                // remain, which mirrors DistanceAvg.
                return (RawSensorReadings.Where(rec => !rec.EchoLoss).Sum(r => r.Temperature) / RawSensorReadings.Count(rec => !rec.EchoLoss));
            }
        }

        /// <summary>
        /// Gets the type of the sensor.
        /// </summary>
        public string SensorType
        {
            get
            {
                var sensorType = new US9000SensorTypeComparable(PortInfo.US9000Settings.Sensor);
                return sensorType.DisplayName;
            }
        }

        /// <summary>
        /// Gets the firmware version.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                if (RawSensorReadings.Count < 1)
                {
                    return string.Empty;
                }
                // The firmware version is taken from the first reading only, and is formatted with
                // the UI culture.
                return "v" + RawSensorReadings[0].FirmwareVersion.ToString(CultureManager.UICulture);
            }
        }

        /// <summary>
        /// Gets the sensor port.
        /// </summary>
        public string SensorPort
        {
            get
            {
                return SetupWizardData.PortNumber.ToString(CultureManager.UICulture);                
            }
        }

        /// <summary>
        /// Gets or sets the status message.
        /// </summary>
        /// <value>
        /// The status message.
        /// </value>
        public string StatusMessage
        {
            get { return _statusMessage; }
            set
            {
                if (_statusMessage == value) { return; }
                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether TakeSampleInProgress.
        /// </summary>
        public bool TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }
            
            private set
            {
                _takeSampleInProgress = value;
                OnPropertyChanged("TakeSampleInProgress");

                // Back follows the progress flag. Next also requires at least one reading without
                // echo loss, and Resample is re-queried so it stays disabled for the whole run.
                IsBackEnabled = !_takeSampleInProgress;                
                IsNextEnabled = GetNextButtonStatus();
                ((DelegateCommand)ResampleCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the resample command.
        /// </summary>
        /// <value>
        /// The resample command.
        /// </value>
        public ICommand ResampleCommand
        {
            get
            {
                if (_resampleCommand == null)
                {
                    _resampleCommand = new DelegateCommand(OnResampleCommand, ResampleCommandEnabled);
                }

                return _resampleCommand;
            }
        }

        /// <summary>
        /// Handles the resample command.
        /// </summary>
        private void OnResampleCommand()
        {
            StatusMessage = string.Empty;
            DoTakeSamples();                        
        }

        /// <summary>
        /// Determines if TakeSample is enabled.
        /// </summary>
        /// <returns>SampleButtonEnabled is true if enabled, and false if disabled.</returns>
        private bool ResampleCommandEnabled()
        {
            return !TakeSampleInProgress;
        }
        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>
        /// A <see cref="System.Boolean"/> representing whether the target is valid. 
        /// </returns>
        public override bool IsValid()
        {
            if (RawSensorReadings.Count < 1)
            {
                return false;
            }

            // The page is valid only with at least one reading that is not an echo loss, because
            // every average would otherwise be 0.
            return (RawSensorReadings.Count(rec => !rec.EchoLoss) != 0);
        }

        /// <summary>
        /// Gets the next button status.
        /// </summary>
        /// <returns>
        /// true is next button is available
        /// </returns>
        private bool GetNextButtonStatus()
        {
            if (!TakeSampleInProgress && (RawSensorReadings.Count >= 1) && RawSensorReadings.Count(rec => !rec.EchoLoss) != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Called when the page is activated.
        /// </summary>
        public override void OnActivate()
        {
            base.OnActivate();

            StatusMessage = string.Empty;

            // Samples are taken automatically only on the first activation, or after a run that
            // stored no readings. Returning to the page keeps the existing readings until Resample
            // is used.
            if (RawSensorReadings.Count < 1)
            {
                DoTakeSamples();
            }            
        }
        #endregion Public Methods

        #region Timer methods

        /// <summary>
        /// Handles the Tick event of the Timer control.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            StatusTimerSeconds += 1;
            // This fires once per second while a sample run is active and appends the elapsed
            // seconds to the waiting text.
            StatusMessage = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XWizardSetupDialog_SensorDataViewModel_StatusMessage_Waiting + " {0}", StatusTimerSeconds);
        }
        #endregion Timer methods

        #region Methods
        /// <summary>
        /// Adds the sensor reading.
        /// </summary>
        /// <param name="readingNum">The reading number.</param>
        /// <param name="sensorReading">The sensor reading.</param>
        private void AddSensorReading(byte readingNum, IUs9000RecordBody sensorReading)
        {
            ObservableCollection<SubMeasurementRecord> graphData = null;
            ObservableCollection<DistanceAverageRec> avgData = null;
            ObservableCollection<DistanceAverageRec> adjustData = null;
            // Only reading numbers 1 to 3 map to a graph. Any other number leaves graphData null,
            // so nothing is stored or plotted, but the change notification still fires.
            switch (readingNum)
            {
                case 1:                    
                    graphData = _graph1Data;
                    avgData = _graph1CalculatedAvgData;
                    adjustData = _graph1AdjustAxisData;
                    break;
                case 2:                    
                    graphData = _graph2Data;
                    avgData = _graph2CalculatedAvgData;
                    adjustData = _graph2AdjustAxisData;
                    break;
                case 3:                    
                    graphData = _graph3Data;
                    avgData = _graph3CalculatedAvgData;
                    adjustData = _graph3AdjustAxisData;
                    break;
            }

            if (graphData != null)
            {
                // The sensor type is stamped on the record before it is stored, so that later
                // users of the record see the sensor configured on this port.
                sensorReading.SensorType = PortInfo.US9000Settings.Sensor;
                RawSensorReadings.Add(sensorReading);

                // Setup access for each x and y data point
                int pointNum = 1;
                foreach (float point in sensorReading.DistanceSubMeasurements)
                {
                    // Sub-measurement points are numbered from 1, in the order the sensor reported
                    // them, and tagged as millionths of a meter.
                    graphData.Add(new SubMeasurementRecord(pointNum++, point, MeasurementUnitType.MillionthMeter));
                }

                // Make sure there is enough data for the y axis so it displays
                DistanceAverageRec rec;
                // These two points span index 1 through the last sub-measurement index at the
                // filtered distance, which draws the horizontal average line across the whole
                // graph.
                rec = new DistanceAverageRec
                {
                    Average = sensorReading.DistanceFiltered,
                    Index = 1
                };
                avgData.Add(rec);

                rec = new DistanceAverageRec
                {
                    Average = sensorReading.DistanceFiltered,
                    Index = sensorReading.DistanceSubMeasurements.Count
                };
                avgData.Add(rec);
                
                // Two points at the average plus and minus the scale factor force the chart's Y
                // range to extend at least that far around the average line. Without them, a flat
                // reading would collapse the axis. The index of -1 keeps these points off the
                // plotted range, which starts at 1.
                rec = new DistanceAverageRec
                {
                    Average = sensorReading.DistanceFiltered + YAxisScaleFactorInches,  //e.g. This is a data structure needed to adjust y axis
                    Index = -1
                };
                adjustData.Add(rec);

                rec = new DistanceAverageRec
                {
                    Average = sensorReading.DistanceFiltered - YAxisScaleFactorInches,
                    Index = -1
                };
                // The lower bound is clamped at 0 so the Y axis never shows a negative distance.
                // For example, an average of 3 gives bounds of 8 and 0 rather than 8 and -2.
                if (rec.Average < 0)
                {
                    rec.Average = 0;
                }
                adjustData.Add(rec);            

                // This is recomputed after every added reading, so the stored zero-level distance
                // always reflects only the readings taken so far in the current run.
                PortInfo.US9000Settings.ZeroLevelDistance = ZeroLevelDistanceAvg;                
            }
            // A null property name raises change notification for every bound property, because
            // the averages, axis limits, sample-applies flags and firmware version all derive from
            // RawSensorReadings.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Does the sample taking.
        /// </summary>     
        private void DoTakeSamples()  
        {   
            TakeSampleInProgress = true;
            StatusTimerIsEnabled = true;

            IsBackEnabled = false;
            IsNextEnabled = false;
            IsCancelEnabled = false;
            Mouse.OverrideCursor = Cursors.Wait;

            // All readings and chart series are cleared before the first request is sent. Because
            // of this, a resample never mixes points from the previous run into the averages or
            // graphs.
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
 
            // The samples are chained. Each completion handler requests the next reading only
            // after it has stored the previous one, and only the first request is flagged as the
            // first reading.
            var readSensor1 = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete1);
            FS950Connection.GetSensorData(SetupWizardData.PortNumber, true, Fs950SensorType.LevelRadarAcoustic, false, readSensor1);            
        }

        /// <summary>
        /// Called when complete for the first sensor reading.
        /// </summary>
        /// <param name="payload">The payload.</param>
        private void OnReadSensorDiagnosticComplete1(ReadSensorDiagnosticPayload payload)
        {
            AppLogger.Log("DoTakeSamples: OnReadSensorDiagnosticComplete", Category.Info, Priority.None);
            var error = string.Empty;
            try
            {
                if (payload.Exception != null)
                {
                    AppLogger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    error = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);
                    return;
                }

                var record = (IUs9000RecordBody)payload.DiagRecord.RecordBody;                
                AddSensorReading(1, record);
 
                if (SetupWizardData.NumberOfSamples < 2)
                {
                    // Setup sample 1 only
                    ExitTakeSamplesSuccess();
                    return;
                }
                // Setup Sample 2;
                var readSensor2 = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete2);
                FS950Connection.GetSensorData(SetupWizardData.PortNumber, false, Fs950SensorType.LevelRadarAcoustic, false, readSensor2);
                
                return;
            }
            catch (Exception e)
            {
                error = e.ToString();
                AppLogger.Log(error, Category.Exception, Priority.High);
                // The original exception has already been logged, so the rethrown exception
                // carries only the sensor name and port. The finally block still runs first: it
                // shows the error status and restores the buttons and cursor.
                throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.", FS950SensorTypes.GetName(Fs950SensorType.LevelRadarAcoustic), SetupWizardData.PortNumber));                
            }
            finally
            {
                // The error text is set only by the payload-exception path or the catch block. Any
                // failure therefore ends the run here, while success paths end it through
                // ExitTakeSamplesSuccess or leave it open while the next reading is pending.
                if (error != string.Empty)
                {
                    var msg = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);
                    StatusMessage = msg;
                    ExitTakeSamples();                    
                }
                else
                {
                    StatusMessage = string.Empty;                    
                }

                // when only 1 sensor sample is to be taken we don't want to execute next because we are done at this point
                // But we also don't want to advance 1 second.  So we will give feedback if we are done even if we did not
                // advance because we do not allow it.
                if (!IsNextEnabled && SetupWizardData.NumberOfSamples == 1)
                {
                    // show sample message feedback
                    ICommonDialogService commonDialog = _commonDialog;
                    string messageBoxText  = Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_StatusMsg;
                    // When one sample was requested, the first completion either closed out the
                    // run or failed. Next can then stay disabled only because every reading was an
                    // echo loss, or because of the error branch, so this box tells the user the
                    // sample run is over instead of leaving the page looking idle.
                    commonDialog.ShowMessageBox(Application.Current.MainWindow, messageBoxText, Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupWizardDialogView_Caption, MessageBoxImage.Hand);
                }
            }
        }

        /// <summary>
        /// Called when complete for the second sensor sample.
        /// </summary>
        /// <param name="payload">The payload.</param>
        private void OnReadSensorDiagnosticComplete2(ReadSensorDiagnosticPayload payload)
        {
            AppLogger.Log("DoTakeSamples: OnReadSensorDiagnosticComplete2", Category.Info, Priority.None);
            var error = string.Empty;
            try
            {
                if (payload.Exception != null)
                {
                    AppLogger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    error = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);
                    return;
                }

                var record = (IUs9000RecordBody)payload.DiagRecord.RecordBody;
                AddSensorReading(2, record);

                // Once the requested sample count is reached, the run ends here. Otherwise the
                // third reading is requested on the same port, and the page stays in progress
                // until its completion arrives.
                if (SetupWizardData.NumberOfSamples < 3)
                {
                    ExitTakeSamplesSuccess();
                    return;
                }

                // Setup the third sensor sample only if the user has requested it.
                var readSensor3 = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete3);
                FS950Connection.GetSensorData(SetupWizardData.PortNumber, false, Fs950SensorType.LevelRadarAcoustic, false, readSensor3);
                
                return;
            }
            catch (Exception e)
            {
                error = e.ToString();
                AppLogger.Log(error, Category.Exception, Priority.High);
                throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.", FS950SensorTypes.GetName(Fs950SensorType.LevelRadarAcoustic), SetupWizardData.PortNumber));                
            }
            finally
            {
                if (error != string.Empty)
                {
                    var msg = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);
                    StatusMessage = msg;
                    ExitTakeSamples();
                }
                else
                {
                    StatusMessage = string.Empty;
                }

                // see the comment in above OnReadSensorDiagnosticComplete1 method.
                if (!IsNextEnabled && SetupWizardData.NumberOfSamples == 2)
                {
                    // show sample message feedback
                    ICommonDialogService commonDialog = _commonDialog;
                    string messageBoxText  = Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_StatusMsg;
                    commonDialog.ShowMessageBox(Application.Current.MainWindow, messageBoxText, Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupWizardDialogView_Caption, MessageBoxImage.Hand);
                }                
            }
        }

        /// <summary>
        /// Called when sensor complete for the thirs sensor reading.
        /// </summary>
        /// <param name="payload">The payload.</param>
        private void OnReadSensorDiagnosticComplete3(ReadSensorDiagnosticPayload payload)
        {
            AppLogger.Log("DoTakeSamples: OnReadSensorDiagnosticComplete3", Category.Info, Priority.None);
            var error = string.Empty;
            try
            {
                if (payload.Exception != null)
                {
                    AppLogger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    error = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);
                    return;
                }

                var record = (IUs9000RecordBody)payload.DiagRecord.RecordBody;
                AddSensorReading(3, record);
                ExitTakeSamplesSuccess();
                return;
            }
            catch (Exception e)
            {
                error = e.ToString();
                AppLogger.Log(error, Category.Exception, Priority.High);
                throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.", FS950SensorTypes.GetName(Fs950SensorType.LevelRadarAcoustic), SetupWizardData.PortNumber));                
            }
            finally
            {
                if (error != string.Empty)
                {
                    var msg = string.Format(Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg, SetupWizardData.PortNumber);
                    StatusMessage = msg;
                    ExitTakeSamples();                    
                }
                else
                {
                    StatusMessage = string.Empty;
                }

                // see the comment in above OnReadSensorDiagnosticComplete1 method.
                if (!IsNextEnabled && SetupWizardData.NumberOfSamples == 3)
                {
                    // show sample message feedback
                    ICommonDialogService commonDialog = _commonDialog;
                    string messageBoxText  = Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_StatusMsg;
                    commonDialog.ShowMessageBox(Application.Current.MainWindow, messageBoxText, Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupWizardDialogView_Caption, MessageBoxImage.Hand);
                }                
            }
        }

        /// <summary>
        /// Exits the take samples success.
        /// </summary>
        private void ExitTakeSamplesSuccess()
        {
            // A run that finishes with every reading flagged as echo loss is not valid. Here the
            // status message explains why Next remains disabled.
            if (!IsValid())
            {
                StatusMessage = Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_StatusMsg;
            }

            ExitTakeSamples();          
        }

        /// <summary>
        /// Exits the take samples.
        /// </summary>
        private void ExitTakeSamples()
        {
            // This stops the waiting counter and restores the cursor. It must run on every exit
            // path, because DoTakeSamples set a global wait cursor that nothing else clears.
            StatusTimerIsEnabled = false;
            Mouse.OverrideCursor = null;

            // Clearing the in-progress flag first matters, because GetNextButtonStatus below
            // returns false while a sample is in progress.
            TakeSampleInProgress = false;

            IsBackEnabled = true;
            IsNextEnabled = GetNextButtonStatus();            
            IsCancelEnabled = true;

        }
        #endregion Methods
    }
}
