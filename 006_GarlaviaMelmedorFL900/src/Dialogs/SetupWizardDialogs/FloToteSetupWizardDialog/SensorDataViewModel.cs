/*
 * Wizard page that reads up to three samples from the sensor on the selected port, shows each
 * sample's values with their averages, and hands the averaged raw level and point velocity to the
 * wizard data. Activation or the resample command calls DoTakeSamples, which locks the wizard
 * buttons, starts a one-second status timer and chains three background tasks through
 * GetSensorSample. Each task checks the connection, reads one sample and adds it to
 * RawSensorReadings on the UI thread. A final continuation, also on the UI thread, restores the
 * buttons and reports the first failure. IsValid then rejects negative averages before storing
 * them.
 */
using System;
using System.Collections.Generic;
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

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public class SensorDataViewModel : WizardPageViewModelBase
    {
        #region ctor, private Properties

        /// <summary>
        /// The port number picks which port manager supplies the level and velocity units. Any
        /// value other than 1 to 4 throws, so the wizard data must already hold a valid port when
        /// this page is built.
        /// </summary>
        public SensorDataViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;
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
                    throw new InvalidDataException("Invalid Port Number");
            }

            RawSensorReadings = new List<IFloToteBody>();

            // The timer is created stopped and is started and stopped only through
            // StatusTimerIsEnabled.
            Timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            Timer.Tick += new EventHandler(TimerTick);
        }

        private IWizardData SetupWizardData { get; set; }

        public SensorPortManager PortInfo { get; set; }

        private UnitSettings UnitSettings { get; set; }

        /// <summary>
        /// Readings are kept in arrival order, so index 0 is the first sample. The list is cleared
        /// at the start of each run and added to only from AddSensorReading on the UI thread.
        /// </summary>
        private List<IFloToteBody> RawSensorReadings { get; set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// These flags have no change events of their own. They update when a whole-object refresh
        /// (OnPropertyChanged(null)) is raised after each reading is added.
        /// </summary>
        public bool Sample1Applies { get { return (RawSensorReadings.Count > 0); } }
        public bool Sample2Applies { get { return (RawSensorReadings.Count > 1); } }
        public bool Sample3Applies { get { return (RawSensorReadings.Count > 2); } }
        /// <summary>
        /// Base units are fixed to feet, feet per second and Celsius. The user units come from the
        /// port manager for level and velocity and from the application's unit settings for
        /// temperature.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit { get { return MeasurementUnitType.Feet; } }

        public MeasurementUnitType LevelUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); }
        }

        public string LevelUserUnitText { get { return LevelUserUnit.GetShortName(); } }
        public MeasurementUnitType VelocityBaseUnit { get { return MeasurementUnitType.FeetPerSecond; } }

        public MeasurementUnitType VelocityUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.VelocityUnit); }
        }

        public string VelocityUserUnitText { get { return VelocityUserUnit.GetShortName(); } }
        public MeasurementUnitType TemperatureBaseUnit { get { return MeasurementUnitType.Celsius; } }

        public MeasurementUnitType TemperatureUserUnit
        {
            get { return UnitSettings.PreferredDisplayUnitsForTemperature.MeasurementUnitType; }
        }

        public string TemperatureUserUnitText { get { return TemperatureUserUnit.GetShortName(); } }

        public int PortNumber
        {
            get { return SetupWizardData.PortNumber; }
        }

        /// <summary>
        /// Calibration date, firmware, hardware and serial number are all taken from the first
        /// reading only. They are null (or empty for the serial) until a reading exists.
        /// </summary>
        public DateTime? CalibrationDate
        {
            get
            {
                if (RawSensorReadings.Count >= 1)
                    return RawSensorReadings[0].CalibrationDate;

                return null;
            }
        }

        public float? FirmwareVersion
        {
            get
            {
                if (RawSensorReadings.Count >= 1)
                    return RawSensorReadings[0].FirmwareVersion;

                return null;
            }
        }

        public int? HardwareVersion
        {
            get
            {
                if (RawSensorReadings.Count >= 1)
                    return RawSensorReadings[0].HardwareVersion;

                return null;
            }
        }
        
        public string SerialNumber
        {
            get
            {
                if (RawSensorReadings.Count >= 1)
                    return RawSensorReadings[0].SerialNumber;

                return String.Empty;
            }
        }
        
        /// <summary>
        /// A per-sample value returns 0 when that sample has not been read, so a missing sample
        /// shows the same as a real zero reading.
        /// </summary>
        public float PointVelocity1
        {
            get
            {
                if (RawSensorReadings.Count >= 1)
                    return RawSensorReadings[0].PointVelocity;

                return 0;
            }
        }
        
        public float PointVelocity2
        {
            get
            {
                if (RawSensorReadings.Count >= 2)
                    return RawSensorReadings[1].PointVelocity;

                return 0;
            }
        }
        
        public float PointVelocity3
        {
            get
            {
                if (RawSensorReadings.Count >= 3)
                    return RawSensorReadings[2].PointVelocity;

                return 0;
            }
        }
        
        /// <summary>
        /// The average divides by the number of readings actually held, not by the requested count.
        /// For example, velocities 1.0, 1.2 and 1.4 give 3.6 / 3 = 1.2, and if a failure stops the
        /// run after two readings, only those two are averaged. With no readings the result is 0.
        /// </summary>
        public float PointVelocityAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1)
                    return 0;

                return RawSensorReadings.Sum(r => r.PointVelocity) / RawSensorReadings.Count;
            }
        }
        
        public float RawLevel1
        {
            get
            {
                if (RawSensorReadings.Count >= 1)
                    return RawSensorReadings[0].RawLevel;

                return 0;
            }
        }
        
        public float RawLevel2
        {
            get
            {
                if (RawSensorReadings.Count >= 2)
                    return RawSensorReadings[1].RawLevel;

                return 0;
            }
        }
        
        public float RawLevel3
        {
            get
            {
                if (RawSensorReadings.Count >= 3)
                    return RawSensorReadings[2].RawLevel;

                return 0;
            }
        }
        
        public float RawLevelAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1)
                    return 0;

                return RawSensorReadings.Sum(r => r.RawLevel) / RawSensorReadings.Count;
            }
        }
        
        public float Conductivity1
        {
            get
            {
                if (RawSensorReadings.Count >= 1)
                    return RawSensorReadings[0].Conductivity;

                return 0;
            }
        }
        
        public float Conductivity2
        {
            get
            {
                if (RawSensorReadings.Count >= 2)
                    return RawSensorReadings[1].Conductivity;

                return 0;
            }
        }
        
        public float Conductivity3
        {
            get
            {
                if (RawSensorReadings.Count >= 3)
                    return RawSensorReadings[2].Conductivity;

                return 0;
            }
        }
        
        public float ConductivityAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1)
                    return 0;

                return RawSensorReadings.Sum(r => r.Conductivity) / RawSensorReadings.Count;
            }
        }
        
        public float Temperature1
        {
            get
            {
                if (RawSensorReadings.Count >= 1)
                    return RawSensorReadings[0].Temperature;

                return 0;
            }
        }
        
        public float Temperature2
        {
            get
            {
                if (RawSensorReadings.Count >= 2)
                    return RawSensorReadings[1].Temperature;

                return 0;
            }
        }
        
        public float Temperature3
        {
            get
            {
                if (RawSensorReadings.Count >= 3)
                    return RawSensorReadings[2].Temperature;

                return 0;
            }
        }
        
        public float TemperatureAvg
        {
            get
            {
                if (RawSensorReadings.Count < 1)
                    return 0;

                return RawSensorReadings.Sum(r => r.Temperature) / RawSensorReadings.Count;
            }
        }

        private string _statusMessage;

        public string StatusMessage
        {
            get { return _statusMessage; }
            set
            {
                if (_statusMessage == value)
                    return;

                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        private bool _takeSampleInProgress;
        /// <summary>
        /// The setter raises its change event even when the value is unchanged. It also mirrors the
        /// flag onto the Back and Next buttons and re-queries the resample command, so the command
        /// is disabled while sampling.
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

        private int StatusTimerSeconds { get; set; }

        /// <summary>
        /// This property is write-only. A real state change resets the seconds counter, so each
        /// run's waiting count starts from 1; setting the current state again does nothing.
        /// </summary>
        protected bool StatusTimerIsEnabled
        {
            set
            {
                if (Timer.IsEnabled == value)
                    return;

                StatusTimerSeconds = 0;
                Timer.IsEnabled = value;
            }
        }

        #endregion

        #region Commands

        private ICommand _resampleCommand;

        public ICommand ResampleCommand
        {
            get
            {
                // The command is created on first access, and its CanExecute is the inverse of
                // TakeSampleInProgress.
                return _resampleCommand ?? (_resampleCommand = new DelegateCommand(
                    OnResampleCommand,
                    ResampleCommandEnabled));
            }
        }

        private bool ResampleCommandEnabled()
        {
            return !TakeSampleInProgress;
        }

        /// <summary>
        /// The status message is cleared before a new run. The readings themselves are cleared
        /// inside DoTakeSamples.
        /// </summary>
        private void OnResampleCommand()
        {
            StatusMessage = String.Empty;
            DoTakeSamples();
        }

        #endregion

        /// <summary>
        /// This runs on the UI thread, marshalled there by GetSensorSample. Passing a null property
        /// name tells WPF bindings that every property changed, which refreshes all per-sample
        /// values and averages at once.
        /// </summary>
        private void AddSensorReading(IFloToteBody sensorReading)
        {
            RawSensorReadings.Add(sensorReading);

            // Force a refresh of all dependent properties.
            // NOTE: passing "null" is a real hack, since we want to "refresh all"
            // Since events are not "raised" outside an MVVM context (specifically
            // for us, during a Task.Run, this hack is NECESSARY!
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Runs on a background thread for the 1-based sample number. A number above the requested
        /// count returns without reading, so the task still completes normally; for example, with
        /// NumberOfSamples 2, sample 3 returns at once. After reading, the task blocks until
        /// AddSensorReading has finished on the UI thread, so the next sample starts only after
        /// this one is in the list.
        /// </summary>
        private void GetSensorSample(TaskScheduler uiScheduler, byte sampleNum)
        {
            byte numberOfSamples = (byte)SetupWizardData.NumberOfSamples;
            if (sampleNum > numberOfSamples)
                return;

            IFL900Connection connection = Owner.FL900Connection;
            byte portNumber = SetupWizardData.PortNumber;

            // The sensor type is checked only before the first sample. Bulk command mode is
            // switched on just for the descriptor read and switched back off in the finally block,
            // even when the check throws.
            if (sampleNum == 1)
            {
                // wait until the sensor is no longer busy
                while (connection.ConnectState != ConnectState.Connected &&
                       connection.ConnectState != ConnectState.ConnectedButRecordingLog &&
                       connection.ConnectState != ConnectState.Disconnected)
                {
                    // The loop polls every 20 ms and has no timeout, so this background thread
                    // waits for as long as the connection stays in any other state.
                    Thread.Sleep(20);
                }

                connection.BulkCommandMode = true;
                try
                {
                    var sensorTypeId = connection.ReadInstrumentDescriptor().GetSensorType(portNumber);
                    // A mismatch faults the first task. Because the later tasks continue only on
                    // successful completion, they are canceled and no reading is taken.
                    if (sensorTypeId != TNBLSensorTypes.eSensorTypeID.Garlavia_FlototeFlowMeasurementSensor)
                    {
                        var message = String.Format("Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                                                    TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.Garlavia_FlototeFlowMeasurementSensor),
                                                    portNumber,
                                                    TNBLSensorTypes.GetName(sensorTypeId));
                        throw new InvalidOperationException(message);
                    }
                }
                finally
                {
                    connection.BulkCommandMode = false;
                }
            }

            // Busy-waits until the connection is Connected or ConnectedButRecordingLog, or lost:
            // a disconnected logger makes the read below throw, which ends the chain.
            while (connection.ConnectState != ConnectState.Connected &&
                   connection.ConnectState != ConnectState.ConnectedButRecordingLog &&
                   connection.ConnectState != ConnectState.Disconnected)
            {
                Thread.Sleep(20);
            }

            // The "as" cast gives null when the returned data is not a FloTote body. That is
            // treated like a failed read and faults this task.
            var sensorData = connection.GetSensorData(portNumber, false) as IFloToteBody;
            if (sensorData == null)
            {
                var msg = string.Format("Could not read data for the '{0}' on port {1}.",
                                        TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.Garlavia_FlototeFlowMeasurementSensor),
                                        portNumber);
                throw new InvalidOperationException(msg);
            }

            // to marshal this call to the UI thread.
            Task.Factory.StartNew(() => AddSensorReading(sensorData), CancellationToken.None,
                                  TaskCreationOptions.None, uiScheduler).Wait();
        }

        /// <summary>
        /// This must be called on the UI thread, because the UI scheduler is captured from the
        /// current synchronization context.
        /// </summary>
        private void DoTakeSamples()
        {
            TakeSampleInProgress = true;

            StatusTimerIsEnabled = true;
            IsBackEnabled = false;
            IsNextEnabled = false;
            IsCancelEnabled = false;
            Mouse.OverrideCursor = Cursors.Wait;

            // Clearing before the run makes the Sample*Applies flags false and the averages 0
            // while sampling is in progress.
            RawSensorReadings.Clear();

            // force a refresh of the dependent stuff
            OnPropertyChanged(null);

            TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // Each continuation runs only if the previous task ran to completion; otherwise it is
            // canceled, and everything after it is canceled too. LongRunning is requested only for
            // the first task.
            Task tTakeSample1 = Task.Factory.StartNew(() => GetSensorSample(uiScheduler, 1), TaskCreationOptions.LongRunning);
            Task tTakeSample2 = tTakeSample1.ContinueWith((t) => GetSensorSample(uiScheduler, 2),
                                                          TaskContinuationOptions.OnlyOnRanToCompletion);
            Task tTakeSample3 = tTakeSample2.ContinueWith((t) => GetSensorSample(uiScheduler, 3),
                                                          TaskContinuationOptions.OnlyOnRanToCompletion);

            // With TaskContinuationOptions.None, this final step runs on the UI thread whether the
            // chain succeeded, faulted or was canceled. Stopping the timer before clearing the
            // message keeps a later tick from writing the waiting text back.
            tTakeSample3.ContinueWith(
                (t) =>
                {
                    StatusTimerIsEnabled = false;
                    StatusMessage = String.Empty;
                    Mouse.OverrideCursor = null;

                    // force a refresh of the dependent stuff
                    OnPropertyChanged(null);

                    IsBackEnabled = true;
                    IsNextEnabled = true;
                    IsCancelEnabled = true;
                    string errMsg = String.Empty;

                    // Only the earliest faulted task is reported. Canceled continuations have a
                    // null Exception, so the message reflects the original failure. The full
                    // exception is logged, while the user sees a short resource message that
                    // includes the port number.
                    if (tTakeSample1.Exception != null)
                        errMsg = tTakeSample1.Exception.ToString();
                    else if (tTakeSample2.Exception != null)
                        errMsg = tTakeSample2.Exception.ToString();
                    else if (tTakeSample3.Exception != null)
                        errMsg = tTakeSample3.Exception.ToString();

                    // This is set last. Its setter also re-enables Back and Next and lets the
                    // resample command execute again.
                    TakeSampleInProgress = false;

                    if (!String.IsNullOrEmpty(errMsg))
                    {
                        AppLogger.Log(errMsg, Category.Exception, Priority.High);

                        errMsg = String.Format(Resources.FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataViewModel_ErrorMsg,
                                               SetupWizardData.PortNumber);
                        StatusMessage = errMsg;
                    }
                },
                CancellationToken.None, TaskContinuationOptions.None,
                uiScheduler);


        }

        /// <summary>
        /// Counts the seconds since the timer was enabled and appends the count to the waiting
        /// text; after three ticks the message ends with " 3".
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            StatusTimerSeconds++;
            StatusMessage = string.Format(Resources.FL900_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_StatusMessage_Waiting + " {0}",
                                      StatusTimerSeconds);
        }

        #region Overrides of WizardPageViewModelBase

        /// <summary>
        /// Sampling starts on entry only when no readings are held, so returning to the page keeps
        /// earlier readings and the resample command is needed to read again. If a previous run
        /// ended with no readings, entering the page starts a new run.
        /// </summary>
        public override void OnActivate()
        {
            base.OnActivate();

            StatusMessage = String.Empty;
            
            // if we haven't already done so, read the sensor when
            // we are entered. it will take several seconds.
            if (RawSensorReadings.Count < 1)
                DoTakeSamples();
        }

        /// <summary>
        /// A negative average raw level or average point velocity is rejected. The exception is
        /// thrown only to route into the catch, which logs it, shows its Message in the status line
        /// and returns false. On success, both averages are copied into the wizard data.
        /// </summary>
        public override bool IsValid()
        {
            try
            {
                if (RawLevelAvg < 0)
                    throw new FL900Exception(Resources.FL900_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_ErrorMessage_NotSubmerged,
                                             String.Format("RawLevelAvg: {0}", RawLevelAvg));

                if (PointVelocityAvg < 0)
                    throw new FL900Exception(Resources.FL900_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_ErrorMessage_ReverseFlow,
                                             String.Format("PointVelocityAvg: {0}", PointVelocityAvg));

            }
            catch (Exception ex)
            {
                AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);
                StatusMessage = ex.Message;
                return false;
            }

            SetupWizardData.SensorRawLevel = RawLevelAvg;
            SetupWizardData.SensorPointVelocity = PointVelocityAvg;
            return true;
        }
        #endregion
    }
}
