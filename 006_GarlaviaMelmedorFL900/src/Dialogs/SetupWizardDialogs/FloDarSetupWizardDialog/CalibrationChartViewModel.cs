/*
 * Collects one to three FLO-DAR sensor readings on background tasks, plots each reading's FFT
 * spectrum and averages the readings. It then checks those averages before writing distance,
 * level, velocity and surcharge values back into the shared wizard data. DoTakeSamples clears
 * earlier results and chains GetSensorSample for samples 1, 2 and 3. Each sample waits until the
 * connection is idle, faulted or disconnected, reads the port, and hands the reading to
 * AddSensorReading on the UI thread. Sample 1 also checks the sensor type and loads the program
 * template that AddSensorReading needs. RawSensorReadings backs every average, chart marker and
 * sensor-info property, and IsValid reads those averages, so it only gives meaningful results
 * after a sampling run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.Units;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
	public class CalibrationChartViewModel : WizardPageViewModelBase
	{
		#region Fields
		private string _statusMessage;
		/// <summary>
		/// Backs TakeSampleInProgress; it is true from the start of DoTakeSamples until its final
		/// continuation runs on the UI thread.
		/// </summary>
		private bool _takeSampleInProgress;
	    private ICommand _resampleCommand;
		/// <summary>
		/// One chart collection per sample, filled by AddSensorReading for reading numbers 1 to 3.
		/// The collections are readonly and cleared rather than replaced, so bound charts keep the
		/// same instance.
		/// </summary>
		private readonly ObservableCollection<FFTDataRecord> _graph1Data = new ObservableCollection<FFTDataRecord>();
		private readonly ObservableCollection<FFTDataRecord> _graph2Data = new ObservableCollection<FFTDataRecord>();
		private readonly ObservableCollection<FFTDataRecord> _graph3Data = new ObservableCollection<FFTDataRecord>();
		#endregion fields

		#region Constructor

		/// <summary>
		/// Resolves the instrument connection and unit settings from the service locator and picks
		/// the port's sensor settings from the wizard data. The one-second timer is created but
		/// left off until StatusTimerIsEnabled starts it.
		/// </summary>
		public CalibrationChartViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData) : base(owner)
		{
			SetupWizardData = setupWizardData;
            FL900Connection = ServiceLocator.Current.GetInstance<IFL900Connection>();
			UnitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();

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
					// Only ports 1 to 4 are accepted, so the page cannot be built for any other
					// port number.
					throw new InvalidDataException("Invalid Port Number");
			}
            RawSensorReadings = new List<IFloDarBody>();
            // A DispatcherTimer raises Tick on the dispatcher thread that created it, so TimerTick
            // can set the bound StatusMessage directly.
            Timer = new DispatcherTimer{Interval = TimeSpan.FromSeconds(1)};
            Timer.Tick += TimerTick;
		}

		#endregion Constructor

		#region Properties

        #region Model Properties (Business Layer)
        private IWizardData SetupWizardData{ get; set; }

        public SensorPortManager PortInfo { get; set; }
        #endregion Model Properties (Business Layer)
        #region Other Properties
        private IFL900Connection FL900Connection {get; set;}
        private UnitSettings UnitSettings {get;set;}
        /// <summary>
        /// Set only while sample 1 is taken in GetSensorSample, and read by AddSensorReading, so it
        /// must be loaded before any reading is added.
        /// </summary>
        private TProgramTemplate InstrumentProgramTemplate {get; set;}

    
        #region Graph1
        /// <summary>
        /// Gets the row height pct value.
        /// </summary>
        /// <value>The row height pct value.</value>
        public GridLength GraphRowHeight1
        {
            get
            {
                // Star weight 75 is split by the sample count with integer division: 1 sample
                // gives 75, 2 give 37, and 3 give 25. With no samples the weight is 0 and the row
                // collapses.
                int value = 0;
                if (SetupWizardData.NumberOfSamples > 0)
                {
                    value = (75) / SetupWizardData.NumberOfSamples;
                }
                return new GridLength(value, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Gets the _graph1 data.
        /// </summary>
        /// <value>The _graph1 data.</value>
        public ObservableCollection<FFTDataRecord> Graph1Data
        {
            get { return _graph1Data; }
        }

        public float Graph1MaxX
        {
            get
            {
                // The x axis ends at 21 ft/s, converted to the port's velocity unit. This is just
                // above the 20 ft/s that FFTIndexToVelocityFps gives for index 1024.
                double maxX = DataConverter.Convert(21, MeasurementUnitType.FEET_PER_SECOND, VelocityUserUnit);
                return (float)maxX;
            }
        }

        public float Graph1MinVelocitySelection
        {
            get
            {
                // Until the first reading arrives the marker sits at 0 rather than indexing an
                // empty list.
                if (RawSensorReadings.Count <= 0)
                {
                    return 0;
                }
                // The selection markers are computed in ft/s from the raw FFT indexes and converted
                // to VelocityUserUnit, like the chart points and Graph1MaxX.
                return (float)DataConverter.Convert(FFTIndexToVelocityFps(RawSensorReadings[0].FFTLowIndex), MeasurementUnitType.FEET_PER_SECOND, VelocityUserUnit);
            }
        }

        public float Graph1MaxVelocitySelection
        {
            get
            {
                if (RawSensorReadings.Count <= 0)
                {
                    return 0;
                }
                return (float)DataConverter.Convert(FFTIndexToVelocityFps(RawSensorReadings[0].FFTHighIndex), MeasurementUnitType.FEET_PER_SECOND, VelocityUserUnit);
            }
        }

        #endregion Graph1

        #region Graph2
        /// <summary>
        /// Gets the row height pct value.
        /// </summary>
        /// <value>The row height pct value.</value>
        public GridLength GraphRowHeight2
        {
            get
            {
                int value = 0;
                // Row 2 only gets height when at least two samples are configured; with 2 samples
                // the weight is 75 / 2 = 37.
                if (SetupWizardData.NumberOfSamples > 1)
                {
                    value = (75) / SetupWizardData.NumberOfSamples;
                }
                return new GridLength(value, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Gets the _graph2 data.
        /// </summary>
        /// <value>The _graph2 data.</value>
        public ObservableCollection<FFTDataRecord> Graph2Data
        {
            get
            {
                return _graph2Data;
            }
        }

        public float Graph2MaxX
        {
            get
            {
                double maxX = DataConverter.Convert(21, MeasurementUnitType.FEET_PER_SECOND, VelocityUserUnit);
                return (float)maxX;
            }
        }

        public float Graph2MinVelocitySelection
        {
            get
            {
                // Index 1 holds the second reading, so the marker needs at least two readings.
                if (RawSensorReadings.Count <= 1)
                {
                    return 0;
                }
                return (float)DataConverter.Convert(FFTIndexToVelocityFps(RawSensorReadings[1].FFTLowIndex), MeasurementUnitType.FEET_PER_SECOND, VelocityUserUnit);
            }
        }

        public float Graph2MaxVelocitySelection
        {
            get
            {
                if (RawSensorReadings.Count <= 1)
                {
                    return 0;
                }
                return (float)DataConverter.Convert(FFTIndexToVelocityFps(RawSensorReadings[1].FFTHighIndex), MeasurementUnitType.FEET_PER_SECOND, VelocityUserUnit);
            }
        }



        #endregion Graph2

        #region Graph3
        /// <summary>
        /// Gets the row height pct value.
        /// </summary>
        /// <value>The row height pct value.</value>
        public GridLength GraphRowHeight3
        {
            get
            {
                int value = 0;
                // Row 3 only gets height when three samples are configured, giving 75 / 3 = 25.
                if (SetupWizardData.NumberOfSamples > 2)
                {
                    value = (75) / SetupWizardData.NumberOfSamples;
                }
                return new GridLength(value, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Gets the _graph3 data.
        /// </summary>
        /// <value>The _graph3 data.</value>
        public ObservableCollection<FFTDataRecord> Graph3Data
        {
            get
            {
                return _graph3Data;
            }
        }

        public float Graph3MaxX
        {
            get
            {
                double maxX = DataConverter.Convert(21, MeasurementUnitType.FEET_PER_SECOND, VelocityUserUnit);
                return (float)maxX;
            }
        }

        public float Graph3MinVelocitySelection
        {
            get
            {
                // Index 2 holds the third reading, so the marker needs all three readings.
                if (RawSensorReadings.Count <= 2)
                {
                    return 0;
                }
                return (float)DataConverter.Convert(FFTIndexToVelocityFps(RawSensorReadings[2].FFTLowIndex), MeasurementUnitType.FEET_PER_SECOND, VelocityUserUnit);
            }
        }

        public float Graph3MaxVelocitySelection
        {
            get
            {
                if (RawSensorReadings.Count <= 2)
                {
                    return 0;
                }
                return (float)DataConverter.Convert(FFTIndexToVelocityFps(RawSensorReadings[2].FFTHighIndex), MeasurementUnitType.FEET_PER_SECOND, VelocityUserUnit);
            }
        }
        #endregion Graph3

        #region Graph4
        /// <summary>
        /// Gets the row height pct value.
        /// </summary>
        /// <value>The row height pct value.</value>
        public GridLength GraphRowHeight4
        {
            get
            {
                int value = 0;
                if (SetupWizardData.NumberOfSamples > 0)
                {
                    // Row 4 has a fixed weight of 36 whenever any sample is configured, regardless
                    // of the count. With three samples the rows weigh 25, 25, 25 and 36.
                    value = 36;
                }
                return new GridLength(value, GridUnitType.Star);
            }
        }
        #endregion Graph4

		/// <summary>
		/// Readings in sample order, so index 0 is sample 1. DoTakeSamples clears the list, and
		/// only AddSensorReading appends to it, on the UI thread.
		/// </summary>
		private List<IFloDarBody> RawSensorReadings { get; set; }

        #region Sample Range Properties
        public bool Sample1Applies
        {
            // These flags follow the readings actually received, not the configured count, so they
            // stay false for samples that have not arrived or failed.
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

        #endregion Sample Range Properties

        #region Unit Properties
        /// <summary>
        /// Gets the unit base unit for level.
        /// </summary>
        /// <value>The unit base unit for Level.</value>
        public MeasurementUnitType LevelBaseUnit
        {
            get { return MeasurementUnitType.FEET; }
        }

        /// <summary>
        /// Gets the user configured units for Level.
        /// </summary>
        /// <value>The level user unit.</value>
        public MeasurementUnitType LevelUserUnit
        {
            // Level and velocity units come from the port's own settings, while temperature uses
            // the application-wide UnitSettings.
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); }
        }

        /// <summary>
        /// Gets the user unit text.
        /// </summary>
        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        /// <summary>
        /// Gets the unit base unit for velocity.
        /// </summary>
        /// <value>The unit base unit for velocity.</value>
        public MeasurementUnitType VelocityBaseUnit
        {
            get { return MeasurementUnitType.FEET_PER_SECOND; }
        }

        /// <summary>
        /// Gets the user configured units for velocity.
        /// </summary>
        /// <value>The VelocityUserUnit.</value>
        public MeasurementUnitType VelocityUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.VelocityUnit); }
        }

        /// <summary>
        /// Gets the user unit text.
        /// </summary>
        public string VelocityUserUnitText
        {
            get { return VelocityUserUnit.GetShortName(); }
        }

        /// <summary>
        /// Gets the unit base unit for temperature.
        /// </summary>
        /// <value>The unit base unit for temperature.</value>
        public MeasurementUnitType TemperatureBaseUnit
        {
            get { return MeasurementUnitType.CELSIUS; }
        }

        /// <summary>
        /// Gets the user configured units for temperature.
        /// </summary>
        /// <value>The TemperatureUserUnit.</value>
        public MeasurementUnitType TemperatureUserUnit
        {
            get { return UnitSettings.PreferredDisplayUnitsForTemperature.MeasurementUnitType; }
        }

        /// <summary>
        /// Gets the user unit text.
        /// </summary>
        public string TemperatureUserUnitText
        {
            get { return TemperatureUserUnit.GetShortName(); }
        }
        #endregion Unit Properties
        #region Sensor Properties
        public int PortNumber
        {
            get { return SetupWizardData.PortNumber; }
        }

        public DateTime? SensorCalibrationDate
        {
            get
            {
                // Calibration date, firmware versions and serial number are taken from the first
                // reading only. Before any reading arrives they are null, or an empty string for
                // the serial number.
                if (RawSensorReadings.Count >= 1)
                {
                    var sensorData = RawSensorReadings[0];
                    return sensorData.CalibrationDate;
                }
                return null;
            }
        }

        public float? SensorBootVersion
        {
            get
            {
                if (RawSensorReadings.Count >= 1)
                {
                    var sensorData = RawSensorReadings[0];
                    return sensorData.BootFirmwareVersion;
                }
                return null;
            }
        }

        public float? SensorFirmwareVersion
        {
            get
            {
                if (RawSensorReadings.Count >= 1)
                {
                    IFloDarBody sensorData = RawSensorReadings[0];
                    return sensorData.ApplicationFirmwareVersion;
                }
                return null;
            }
        }

        public string SensorSerialNumber
        {
            get
            {
                if (RawSensorReadings.Count >= 1)
                {
                    IFloDarBody sensorData = RawSensorReadings[0];
                    return sensorData.SerialNumber;
                }
                return String.Empty;
            }
        }


        #endregion Sensor Properties
        #region Average Properties
        public float SurfaceVelocityAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                // Each average is the arithmetic mean over all readings received and is 0 when
                // there are none. For example, velocities of 1.0, 1.2 and 1.4 average to 1.2.
                return RawSensorReadings.Sum(r => r.SurfaceVelocity) / RawSensorReadings.Count;
            }
        }

        public float VelocityAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                return RawSensorReadings.Sum(r => r.Velocity) / RawSensorReadings.Count;
            }
        }

        public float DistanceAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                return RawSensorReadings.Sum(r => r.Distance) / RawSensorReadings.Count;
            }
        }

        public float MinimumDistanceAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                return RawSensorReadings.Sum(r => r.MinDistance) / RawSensorReadings.Count;
            }
        }

        public float MaximumDistanceAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                return RawSensorReadings.Sum(r => r.MaxDistance) / RawSensorReadings.Count;
            }
        }

        public int DistanceReadingsAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                // Integer sum and division truncate the result: counts of 5, 6 and 6 sum to 17,
                // and 17 / 3 gives 5.
                return RawSensorReadings.Sum(r => r.DistanceReadingCount) / RawSensorReadings.Count;
            }
        }

        public float NOSAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                return RawSensorReadings.Sum(r => r.NOS) / RawSensorReadings.Count;
            }
        }

        public float PMRAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                return RawSensorReadings.Sum(r => r.PMR) / RawSensorReadings.Count;
            }
        }

        public float SurchargeLevelAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                return RawSensorReadings.Sum(r => r.SurchargeLevel) / RawSensorReadings.Count;
            }
        }

        public float TemperatureAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1) return 0;
                return RawSensorReadings.Sum(r => r.Temperature) / RawSensorReadings.Count;
            }
        }

        #endregion Average Properties

		public string StatusMessage 
		{ 
			get {return _statusMessage;}
			set 
			{ 
				// Change notification is raised only when the text actually differs.
				if (_statusMessage == value) return;
				_statusMessage = value;
				OnPropertyChanged("StatusMessage");
			}
		}

		public bool TakeSampleInProgress
		{
			get { return _takeSampleInProgress;}
			// Every assignment notifies the binding, disables Back and Next while sampling runs,
			// and re-queries the resample command's CanExecute. The cast relies on ResampleCommand
			// always creating a DelegateCommand.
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

		private int StatusTimerSeconds { get; set; }
		/// <summary>
		/// Setting the same state as the timer already has does nothing. Otherwise the seconds
		/// counter is reset to 0 before the timer starts or stops, so each run counts up from 1.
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
        #endregion
        #region Commands

        /// <summary>
        /// Gets the resample command.
        /// </summary>
        /// <value>The resample command.</value>
        public ICommand ResampleCommand
        {
            // Created on first use. ResampleCommandEnabled blocks resampling while a run is in
            // progress.
            get { return _resampleCommand ?? (_resampleCommand = new DelegateCommand(OnResampleCommand, ResampleCommandEnabled)); }
        }

        /// <summary>
        /// Resamples the command enabled.
        /// </summary>
        /// <returns></returns>
        private bool ResampleCommandEnabled()
        {
            return !TakeSampleInProgress;
        }

        /// <summary>
        /// Called when [resample command].
        /// </summary>
        private void OnResampleCommand()
        {
            // Clears any earlier error before a new run. DoTakeSamples then clears the readings
            // and charts.
            StatusMessage = string.Empty;
            DoTakeSamples();
        }

        #endregion Commands
        #endregion Properties

		#region Public Methods

		/// <summary>
		/// Called when [activate].
		/// </summary>
		public override void OnActivate()
		{
			base.OnActivate();
			StatusMessage = string.Empty;
			// Sampling starts automatically only when no readings are held, so returning to this
			// page after a run keeps the earlier results; Resample forces a new run.
			if (RawSensorReadings.Count < 1) 
			{
				DoTakeSamples();
			}
		}

		/// <summary>
		/// Reads each average once and checks, in order: distance quality, distance against sensor
		/// height (direct measurement only), velocity signal quality, and a positive velocity. Each
		/// failed check throws an FL900Exception that the catch below turns into a logged error, a
		/// status message and a false result with Next disabled. Only when every check passes are
		/// the results written to the wizard data.
		/// </summary>
		public override bool IsValid()
		{
			int distanceReadingsAvg = DistanceReadingsAvg;
			float distanceAvg = DistanceAvg;
			float pmrAvg = PMRAvg;
			float nosAvg = NOSAvg;
			float velocityAvg = VelocityAvg;
			float surchargeLevelAvg = SurchargeLevelAvg;
			try
			{
				IsNextEnabled = true;
				string info;
				// A reading count below 1 or a mean distance below 1 fails. For example, a mean
				// distance of 0.5 fails even when readings were counted.
				if (distanceReadingsAvg < 1 || distanceAvg < 1)
				{
					string errMsg = Resources.FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_DistanceReadingsAvg_usrMsg;
					info = @"Could not calibrate level because the ultrasonic signal failed quality parameter checks.";
					IsNextEnabled = false;
					throw new FL900Exception(errMsg, string.Format("{0} DistanceReadingsAvg: {1}, Distance: {2}", info, distanceReadingsAvg, distanceAvg));
				}
				// In direct-measurement mode the water surface cannot be farther away than the
				// sensor is mounted. For example, a sensor height of 10 with a mean distance of
				// 10.4 fails.
				if (SetupWizardData.MeasurementMethod == SensorHeightMeasurementMethodType.DirectMeasurement && distanceAvg > PortInfo.FloDarSettings.SensorHeight)
				{
					string errMsg = Resources.FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_DistanceAvg_usrMsg;
					info = @"Could not calibrate level because distance is greater than sensor height.";
					IsNextEnabled = false;
					throw new FL900Exception(errMsg, string.Format("{0} DistanceAvg: {1}, SensorHeight: {2}", info, distanceAvg, PortInfo.FloDarSettings.SensorHeight));
				}
				// PMR must be within 2 to 95 and NOS within 3 to 99, both inclusive; for example,
				// a PMR of 1.5 fails.
				if ((pmrAvg < 2) || (pmrAvg > 95) || (nosAvg < 3) || (nosAvg > 99))
				{
					string errMsg = Resources.FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_PMRAvg_usrMsg;
					info = @"Could not calibrate because the velocity signal failed quality parameter checks.";
					IsNextEnabled = false;
					throw new FL900Exception(errMsg, string.Format("{0} PMRAvg: {1}, NOSAvg: {2}", info, pmrAvg, nosAvg));
				}
				// Any mean velocity below 0.01 fails, which covers zero and negative means.
				if (velocityAvg < 0.01f)
				{
					string errMsg = Resources.FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_VelocityAvg_usrMsg;
					info = @"Could not calibrate because the calculated average velocity is zero or negative.";
					IsNextEnabled = false;
					throw new FL900Exception(errMsg, string.Format("{0} VelocityAvg: {1}", info, velocityAvg));
				}

			}
			catch (Exception ex)
			{
				AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);
				// The catch also handles any other exception thrown while checking, and shows the
				// exception's Message text.
				StatusMessage = ex.Message;
				IsNextEnabled = false;
				return false;
			}

		    if (SetupWizardData.MeasurementMethod == SensorHeightMeasurementMethodType.DirectMeasurement)
		    {
		        // Level is the sensor height minus the mean distance; for example, a height of 10
		        // and a mean distance of 7.5 give 2.5.
		        SetupWizardData.UserMeasuredLevel = PortInfo.FloDarSettings.SensorHeight - DistanceAvg;
		    }
		    else
		    {
		        // For any other measurement method the level is set to 0 here.
		        SetupWizardData.UserMeasuredLevel = 0;
		    }
		    SetupWizardData.SensorDistance = distanceAvg;
            // SensorLevel is copied from UserMeasuredLevel, so the two always match after a
            // successful check.
            SetupWizardData.SensorLevel = SetupWizardData.UserMeasuredLevel;
		    SetupWizardData.SensorVelocity = velocityAvg;
			SetupWizardData.SensorSurchargeLevel = surchargeLevelAvg;
					

		    return true;
		}

		#endregion Public Methods

		#region Private Methods
        /// <summary>
        /// FFTs the index to velocity FPS.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        private float FFTIndexToVelocityFps(int index)
        {
            // Maps an FFT bin onto 0 to 20 ft/s across 1024 bins, so index 512 gives 10 ft/s and
            // each bin spans about 0.0195 ft/s.
            return (float)((index / 1024.00) * 20.00);
        }

		/// <summary>
		/// Runs on the UI thread, called from GetSensorSample through the UI scheduler. It adjusts
		/// the reading's distances and average velocity, appends the reading, and adds one chart
		/// point per FFT value to the graph for that reading number.
		/// </summary>
		private void AddSensorReading(byte readingNum, IFloDarBody sensorReading)
		{
			ObservableCollection<FFTDataRecord> graphData;
			switch (readingNum)
			{
				case 1:
					graphData = _graph1Data;
					break;
				case 2:
					graphData = _graph2Data;
					break;
				case 3:
					graphData = _graph3Data;
					break;
				default:
					// Only reading numbers 1 to 3 have a chart; any other value throws.
					throw new ArgumentOutOfRangeException("readingNum", string.Format("readingNum={0}", readingNum));
			}

			if (graphData != null)
			{
				//Adjust the raw data for the distance sensor type if necessary.
				TFloDarSettings floDarSettings = InstrumentProgramTemplate.FloDarSettings[SetupWizardData.PortNumber - 1];
                DiagnosticData.PerformDistanceAdjustments(sensorReading, floDarSettings.USonicSensorType, PortInfo.FloDarSettings.USonicSensorType);
                Communications.DiagnosticData.CalculateAverageVelocity(sensorReading, PortInfo.FloDarSettings, PortInfo.FlowSettings);

                // The reading is stored after the adjustments, so the averages see the adjusted
                // distance and velocity values.
                RawSensorReadings.Add(sensorReading);
				// The index restarts at 0 for each reading, so the i-th FFT value is plotted at
				// FFTIndexToVelocityFps(i).
				int index = 0;
				foreach (ushort rec in sensorReading.FFTDataRecords)
				{
                    float velocityFps = FFTIndexToVelocityFps(index++);
					graphData.Add(new FFTDataRecord(rec, velocityFps, VelocityUserUnit));
				}
			}
			// A null property name tells bindings that every property changed, which refreshes the
			// averages, markers, row heights and SampleNApplies flags together.
			OnPropertyChanged(null);
		}

		/// <summary>
		/// Runs on a worker thread and blocks it while waiting on the instrument and on the UI
		/// thread.
		/// </summary>
		private void GetSensorSample(TaskScheduler uiScheduler, byte sampleNum)
		{
			if (sampleNum < 1 || sampleNum > 3) throw new ArgumentOutOfRangeException("sampleNum", string.Format("sampleNum={0}", sampleNum));

			// Sample numbers above the configured count return without reading. The task still
			// completes, so the continuation chain carries on; for example, with NumberOfSamples
			// 2, sample 3 does nothing.
			byte numSamples = (byte)SetupWizardData.NumberOfSamples;
			if (sampleNum > numSamples)
			{
				return;
			}

			AppLogger.Log(string.Format("Taking FLO-DAR measurement #{0}", sampleNum), Category.Info, Priority.None);

			IFL900Connection instrument = FL900Connection;
			byte portNum = SetupWizardData.PortNumber;
			if (sampleNum == 1)
			{
				//Wait for any active communications to complete.
				while (instrument.ConnectState != ConnectState.Idle
					&& instrument.ConnectState != ConnectState.Fault
					&& instrument.ConnectState != ConnectState.Disconnected)
				{
					// Polls every 20 ms, and the loop has no exit other than the connection
					// reaching one of these three states.
					Thread.Sleep(20);
				}
                // A sensor of any other type on the port throws, faulting sample 1 so that samples
                // 2 and 3 are not taken.
                TNBLSensorTypes.eSensorTypeID sensorType = instrument.ReadInstrumentDescriptor().GetSensorType(portNum);
				if (sensorType != TNBLSensorTypes.eSensorTypeID.FLO_DAR)
				{
					throw new InvalidOperationException(string.Format("Expected a '{0}' on port {1}. Actually detected: '{2}'.", TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FLO_DAR), portNum, TNBLSensorTypes.GetName(sensorType)));
				}

				while (instrument.ConnectState != ConnectState.Idle
					&& instrument.ConnectState != ConnectState.Fault
					&& instrument.ConnectState != ConnectState.Disconnected)
				{
					Thread.Sleep(20);
				}
				// The template is read once per run, on sample 1, and reused by every later
				// AddSensorReading call.
				InstrumentProgramTemplate = instrument.ReadProgramTemplate();
			}

			//get the data from the FLO-DAR;
			while (instrument.ConnectState != ConnectState.Idle
				&& instrument.ConnectState != ConnectState.Fault
				&& instrument.ConnectState != ConnectState.Disconnected)
			{
				Thread.Sleep(20);
			}

            // The as cast turns a response that is not a FLO-DAR body into null, which then raises
            // the error below.
            IFloDarBody newDarData = instrument.GetSensorData(portNum, false) as IFloDarBody;
			if (newDarData == null)
			{
				throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.", TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FLO_DAR), portNum));
			}

			// The reading is handed to the UI scheduler because AddSensorReading changes bound
			// collections. Wait holds the worker until the reading is added, so readings stay in
			// order and any error in AddSensorReading faults this sample's task.
			Task xferToUiThread = Task.Factory.StartNew(() =>
														{
															AddSensorReading(sampleNum, newDarData);
														}, CancellationToken.None, TaskCreationOptions.None, uiScheduler);
			xferToUiThread.Wait();
		}

		/// <summary>
		/// Must be called on the UI thread, because it captures the scheduler from the current
		/// synchronization context.
		/// </summary>
		private void DoTakeSamples()
		{
			TakeSampleInProgress = true;
			StatusTimerIsEnabled = true;
			IsBackEnabled = false;
			IsNextEnabled = false;
			IsCancelEnabled = false;
			Mouse.OverrideCursor = Cursors.Wait;
			// Earlier results are cleared so a resample does not add to old readings or chart
			// points.
			RawSensorReadings.Clear();
			Graph1Data.Clear();
			Graph2Data.Clear();
			Graph3Data.Clear();
			OnPropertyChanged(null);

			TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
			// LongRunning hints that the task blocks for a long time, so it may get its own thread
			// instead of a pool thread.
			Task tTakeSample1 = Task.Factory.StartNew(() => GetSensorSample(uiScheduler, 1), TaskCreationOptions.LongRunning);
			// OnlyOnRanToCompletion means a failed sample cancels every later sample instead of
			// running it.
			Task tTakeSample2 = tTakeSample1.ContinueWith(t => GetSensorSample(uiScheduler, 2), TaskContinuationOptions.OnlyOnRanToCompletion);
			Task tTakeSample3 = tTakeSample2.ContinueWith(t => GetSensorSample(uiScheduler, 3), TaskContinuationOptions.OnlyOnRanToCompletion);
			// The final continuation has no completion condition, so it runs on the UI thread
			// whether the chain succeeded, faulted or was canceled.
			tTakeSample3.ContinueWith(t =>
										{
											StatusTimerIsEnabled = false;
											// The message is cleared after the timer stops, so no
											// late tick can leave the waiting text behind.
											StatusMessage = string.Empty;
											Mouse.OverrideCursor = null;
											OnPropertyChanged(null);
											IsBackEnabled = true;
											IsNextEnabled = true;
											IsCancelEnabled = true;

											string errMsg = string.Empty;
											// Canceled follow-on tasks carry no Exception, so this
											// reports the first sample that actually faulted.
											if (tTakeSample1.Exception != null)
											{
												errMsg = tTakeSample1.Exception.ToString();
											}
											else if (tTakeSample2.Exception != null)
											{
												errMsg = tTakeSample2.Exception.ToString();
											}
											else if (tTakeSample3.Exception != null)
											{
												errMsg = tTakeSample3.Exception.ToString();
											}
											
										    // Clearing the flag re-enables the resample command
										    // through its setter.
										    TakeSampleInProgress = false;
											if (!String.IsNullOrEmpty(errMsg))
											{
												// The full exception goes to the log, while the user
												// sees a resource message formatted with the port
												// number.
												AppLogger.Log(errMsg, Category.Exception, Priority.High);
												errMsg = String.Format(Resources.FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_ErrorMsg, SetupWizardData.PortNumber);
												StatusMessage = errMsg;
											}
										}, CancellationToken.None, TaskContinuationOptions.None, uiScheduler);
		}

		/// <summary>
		/// Each tick adds one second and shows the waiting message with the elapsed count, for
		/// example the message followed by 3 after three ticks.
		/// </summary>
		private void TimerTick(object sender, EventArgs e)
		{
			StatusTimerSeconds++;
            StatusMessage = string.Format(Resources.FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_Msg_WaitingForSensorData + " {0}", StatusTimerSeconds);
		}

		#endregion Private Methods
	}
}
