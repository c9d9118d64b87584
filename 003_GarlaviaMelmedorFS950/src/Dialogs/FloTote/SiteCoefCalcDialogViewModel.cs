/*
 * Computes a FloTote3 site coefficient from one sensor sample and a velocity the user enters. The
 * take-sample command starts an asynchronous FS950 sensor read that includes a diagnostic record;
 * its completion handler stores the record body as the sample, builds a SensorDiagnosticRecord for
 * the full-diagnostic dialog, and sets SensorVelocityFps, which recalculates the coefficient.
 * Editing ActualVelocityFps recalculates it as well. While a read is in progress,
 * TakeSampleInProgress disables the sample, OK and Cancel commands. OK writes the coefficient into
 * the port's FloTote3 settings and closes the dialog; Cancel closes it without writing.
 */
using System;
using System.Windows;
using System.Windows.Input;

using C1.WPF;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.FileLog;
using Modbus.Garlavia.FS950.ProgramSettings;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;

using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.DataFiles;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.SensorDiagnostics;

using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Sensor.FloTote3;

using Garlavia.Melmedor.PrimaryDevice;




namespace Garlavia.Melmedor.FS950.Dialogs.FloTote
{
   public class SiteCoefCalcDialogViewModel : CalcDialogViewModelBase
   {
      private readonly ILoggerFacade _logger;
      private readonly IFS950DialogService _fs950Dialog;
      /// <summary>
      /// Holds the body of the last successful sample. It stays null until a read completes, and
      /// while it is null CalcSiteCoef reports a coefficient of 0.
      /// </summary>
      private Modbus.Garlavia.FS950.FileLog.IFloTote3RecordBody _sampleResult;

      /// <summary>
      /// The logger and the dialog service are resolved from the service locator here, so both must
      /// be registered before this view model is created.
      /// </summary>
      public SiteCoefCalcDialogViewModel(SensorPortManager sensorPortManager)
         : base(sensorPortManager)
      {
         _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
         _fs950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();
         _sampleResult = null;
      }

      /// <summary>
      /// Holds the diagnostic record from the latest sample. DoTakeSample clears it when a new read
      /// starts, so the view command is disabled until fresh data arrives.
      /// </summary>
      private SensorDiagnosticRecord _currentDiagnosticRecord;

      public SensorDiagnosticRecord CurrentDiagnosticRecord
      {
         get { return _currentDiagnosticRecord; }
         set
         {
            // Each assignment re-queries ViewFullSensorDiagnosticCommand, because its enabled
            // state depends only on whether this record is non-null.
            _currentDiagnosticRecord = value;
            (ViewFullSensorDiagnosticCommand as DelegateCommand).RaiseCanExecuteChanged();
         }
      }

      #region Properties



      private float _sensorVelocityFps;

      /// <summary>
      /// Only the read completion handler sets this. It displays the record's Velocity, but
      /// CalcSiteCoef reads PointVelocity from the stored sample instead, so this value does not
      /// feed the calculation.
      /// </summary>
      public float SensorVelocityFps
      {
         get { return _sensorVelocityFps; }
         private set
         {
            _sensorVelocityFps = value;
            OnPropertyChanged("SensorVelocityFps");

            // The setter has no equality check, so every completed read recalculates the
            // coefficient, even when the velocity is unchanged.
            CalcSiteCoef();
         }
      }

      private float _actualVelocityFps;

      /// <summary>
      /// Bound to the user's entry. The calculation treats it as feet per second, and each
      /// assignment recomputes SiteCoefficient against the current sample.
      /// </summary>
      public float ActualVelocityFps
      {
         get { return _actualVelocityFps; }
         set
         {
            _actualVelocityFps = value;
            OnPropertyChanged("ActualVelocityFps");

            CalcSiteCoef();
         }
      }

      private float _siteCoefficient;

      public float SiteCoefficient
      {
         get { return _siteCoefficient; }
         private set { _siteCoefficient = value; OnPropertyChanged("SiteCoefficient"); }
      }


      private bool _takeSampleInProgress;

      /// <summary>
      /// Every change re-queries the four commands, so the bound buttons enable and disable as a
      /// read starts and ends.
      /// </summary>
      public bool TakeSampleInProgress
      {
         get { return _takeSampleInProgress; }
         private set
         {
            _takeSampleInProgress = value;
            OnPropertyChanged("TakeSampleInProgress");

            (TakeSampleCommand as DelegateCommand).RaiseCanExecuteChanged();

            (OkCommand as DelegateCommand).RaiseCanExecuteChanged();
            (CancelCommand as DelegateCommand).RaiseCanExecuteChanged();
            (ViewFullSensorDiagnosticCommand as DelegateCommand).RaiseCanExecuteChanged();
         }
      }


      /// <summary>
      /// The base unit is fixed at feet per second, while the user unit follows the port manager's
      /// velocity setting, giving the view both ends of a unit conversion.
      /// </summary>
      public MeasurementUnitType VelocityBaseUnit
      {
         get { return Garlavia.Melmedor.DataModel.MeasurementUnitType.Velocity_FtSec; }
      }

      public MeasurementUnitType VelocityUserUnit
      {
         get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.VelocityUnit); }
      }

      public string VelocityUserUnitText
      {
         get { return VelocityUserUnit.GetShortName(); }
      }
      #endregion Properties



      #region Commands
      private ICommand _viewFullSensorDiagnosticCommand;

      public ICommand ViewFullSensorDiagnosticCommand
      {
         get 
         {
            // Each command is created on first access and cached, so the same instance is returned
            // for the life of the view model.
            return _viewFullSensorDiagnosticCommand ??
               (_viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled));
         }
      }

      private void ViewFullSensorDiagnosticExecute()
      {
         _logger.Log("SiteCoefCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
         // Opens the diagnostic dialog owned by the application's main window and hands it the
         // record from the latest sample.
         _fs950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
      }

      private bool ViewFullSensorDiagnosticEnabled()
      {
         return (CurrentDiagnosticRecord != null);
      }

      private ICommand _takeSampleCommand;

      /// <summary>
      /// Gets the command to take a sample.
      /// </summary>
      public ICommand TakeSampleCommand
      {
         get
         {
            return _takeSampleCommand ??
               (_takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample));
         }
      }

      /// <summary>
      /// Execute the TakeSampleCommand logic.
      /// </summary>
      private void TakeSample()
      {
         AppLogger.Log("SiteCoefCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);


         DoTakeSample();
      }

      /// <summary>
      /// Gets if the TakeSampleCommand can execute.
      /// </summary>
      /// <returns>Returns if the command can execute.</returns>
      private bool CanTakeSample()
      {
         // OK and Cancel use the same guard, so the dialog can be neither closed nor resampled
         // until the pending read's finally block resets the flag.
         return !TakeSampleInProgress;
      }

      private ICommand _okCommand;

      /// <summary>
      /// Gets the command to hide the view.
      /// </summary>
      public ICommand OkCommand
      {
         get
         {
            return _okCommand ??
               (_okCommand = new DelegateCommand(OkExecute, OkEnabled));
         }
      }

      /// <summary>
      /// Execute the OkCommand logic.
      /// </summary>
      private void OkExecute()
      {
         // The current value is written as it stands. If no sample has been taken, or the level
         // was too low, this stores 0.
         SensorPortMgr.FloTote3Settings.SiteCoefficient = SiteCoefficient;

         AppLogger.Log(string.Format(EnUsCulture,
            "SiteCoefCalcDialogViewModel.OkExecute(). Site Coefficient: {0}",
            SiteCoefficient),
            Category.Debug, Priority.None);

         DoCloseWindow();
      }

      /// <summary>
      /// Returns if the OkCommand can execute.
      /// </summary>
      /// <returns>Returns if the command can execute.</returns>
      private bool OkEnabled()
      {
         return !TakeSampleInProgress;
      }

      private ICommand _cancelCommand;

      /// <summary>
      /// Gets the command to hide the view.
      /// </summary>
      public ICommand CancelCommand
      {
         get
         {
            return _cancelCommand ??
               (_cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled));
         }
      }

      /// <summary>
      /// Execute the CancelCommand logic.
      /// </summary>
      private void CancelExecute()
      {
         AppLogger.Log("SiteCoefCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);

         DoCloseWindow();
      }

      /// <summary>
      /// Returns if the CancelCommand can execute.
      /// </summary>
      /// <returns>Returns if the command can execute.</returns>
      private bool CancelEnabled()
      {
         return !TakeSampleInProgress;
      }
      #endregion Commands




      /// <summary>
      /// Builds the record that the full-diagnostic dialog displays. A null record returns early
      /// and leaves CurrentDiagnosticRecord unchanged. The body is cast to the concrete
      /// FloTote3RecordBody, so any other body type throws, and the completion handler's catch
      /// reports that as a read failure.
      /// </summary>
      private void HandleDiagnosticRecord(IFileLogRecord fileBody, IProgramSettings programSettings)
      {
         if (fileBody == null)
         {
            return;
         }

         // General.
         SensorDiagnosticRecord currentDiagnosticRecord = new SensorDiagnosticRecord()
         {
            RecordTime = fileBody.RecordTime,
            InstrumentId = 134,
            Sensor = 4,
            Data = ((FloTote3RecordBody)fileBody.RecordBody).ToXml(EnUsCulture),

            LevelIn = MeasurementUnitConverter.GetUnitType(programSettings.LevelUnit),
            FlowIn = MeasurementUnitConverter.GetUnitType(programSettings.FlowUnit),
            VelocityIn = MeasurementUnitConverter.GetUnitType(programSettings.VelocityUnit),
            TemperatureIn = MeasurementUnitConverter.GetUnitType(programSettings.TemperatureUnit)
         };

         // Set the port number if this file level is associated with a single sensor port.
         ChannelSourceType dataSource = fileBody.DataSource;
         // Only the four single-port sources carry a port number, taken from the enum's numeric
         // value. Every other source leaves PortNumber null.
         switch (dataSource)
         {
            case ChannelSourceType.Port1:
            case ChannelSourceType.Port2:
            case ChannelSourceType.Port3:
            case ChannelSourceType.Port4:
            {
               currentDiagnosticRecord.PortNumber = (int)dataSource;
               break;
            }

            default:
            {
               currentDiagnosticRecord.PortNumber = null;
               break;
            }
         }

         this.CurrentDiagnosticRecord = currentDiagnosticRecord;
      }

      /// <summary>
      /// Gets the coefficient in three steps: check the sample, compute a flow from the user's
      /// velocity and the primary device geometry, then pass both velocities, the level, the flow
      /// and the sediment setting to the FloTote3 site coefficient routine.
      /// </summary>
      private void CalcSiteCoef()
      {
         if (_sampleResult == null)
         {
            SiteCoefficient = 0;
            return;
         }

         // The water level is the same in either unit.
         float sensorLevelF = _sampleResult.Level;

         // Any level below 0.01 yields a coefficient of 0 without computing a flow. For example, a
         // sampled level of 0.005 returns 0 at this point.
         const double minWaterLevel = 0.01;
         if (sensorLevelF < minWaterLevel)
         {
            SiteCoefficient = 0;
            return;
         }

         float sensorPointVelocityFpsF = _sampleResult.PointVelocity;

         // Use the user-settable velocity.
         float actualUserVelocityF = ActualVelocityFps;


         float sedimentCoefF = SensorPortMgr.FloTote3Settings.Sediment;

         // Calc the flow [cfs].
         double flowCfsD;

         // The flow is computed from the user's actual velocity, not from the sensor's velocity. A
         // circular channel is initialised with argument 1 only, and a rectangular channel with
         // arguments 1 and 2.
         switch (SensorPortMgr.FlowSettings.PrimaryDeviceId)
         {
            case PrimaryDeviceType.AreaVelCirc:
            {
               AreaVelCirc primDev = new AreaVelCirc();
               primDev.Initialize(SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue1, 0.0D, 0.0D, 0.0D, 0.0D);
               primDev.CalculateFlow(out flowCfsD, sensorLevelF, actualUserVelocityF);
               break;
            }

            case PrimaryDeviceType.AreaVelRect:
            {
               AreaVelRect primDev = new AreaVelRect();
               primDev.Initialize(SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue1, SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue2,
                   0.0D, 0.0D, 0.0D);
               primDev.CalculateFlow(out flowCfsD, sensorLevelF, actualUserVelocityF);
               break;
            }

            default:
            {
               // Any other primary device type takes a fixed flow of 1000 cfs, which still goes
               // through the conversion and into the calculation below.
               flowCfsD = 1000.0D;
               break;
            }
         }


         // Flow needs to be converted from cfs to fsec.
         double dFlowFt3Sec = DataConverter.Convert(flowCfsD,
            MeasurementUnitType.Flow_Cfs,
            MeasurementUnitType.Flow_Ft3Sec);
         // The flow is converted from the Cfs unit type to the Ft3Sec unit type through
         // DataConverter, then narrowed to float for the coefficient routine.
         float flowSensorFt3SecF = (float)dFlowFt3Sec;


         // Calc the site coeff based on primary device type.
         switch (SensorPortMgr.FlowSettings.PrimaryDeviceId)
         {
            // The second switch repeats the device choice to pass the matching geometry: a
            // circular device passes argument 1 and 0, a rectangular device passes arguments 1 and
            // 2, and any other type passes two zeros.
            case Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.AreaVelCirc:
            {
               this.SiteCoefficient = Garlavia.Melmedor.Infrastructure.Sensor.FloTote3.SiteCoefficient.CalcSiteCoefficient(
                  actualUserVelocityF,                // Actual velocity    [fps]
                  sensorPointVelocityFpsF,            // Sensor velocity
                  sensorLevelF,                       // Level
                  flowSensorFt3SecF,                  // Flow Rate in Ft3/Sec
                  sedimentCoefF,                      // Sediment coefficient.

                  SensorPortMgr.FlowSettings.PrimaryDeviceId,    // Primary dev id        
                  SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue1,  // Diameter
                  0.0F); // N/A
               break;
            }

            case Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceType.AreaVelRect:
            {
               this.SiteCoefficient = Garlavia.Melmedor.Infrastructure.Sensor.FloTote3.SiteCoefficient.CalcSiteCoefficient(
                  actualUserVelocityF,                            // Actual velocity    [fps]
                  sensorPointVelocityFpsF,                            // Sensor velocity
                  sensorLevelF,                                   // Level
                  flowSensorFt3SecF,                              // Flow Rate in Ft3/Sec
                  sedimentCoefF,                                  // Sediment coefficient.

                  SensorPortMgr.FlowSettings.PrimaryDeviceId,    // Primary dev id        
                  SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue1,  // Width
                  SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue2); // Bottom width
               break;
            }

            default:
            {
               this.SiteCoefficient = Garlavia.Melmedor.Infrastructure.Sensor.FloTote3.SiteCoefficient.CalcSiteCoefficient(
                  actualUserVelocityF,                           // Actual velocity    [fps]
                  sensorPointVelocityFpsF,                           // Sensor velocity
                  sensorLevelF,                                  // Level
                  flowSensorFt3SecF,                             // Flow Rate in Ft3/Sec
                  sedimentCoefF,                                 // Sediment coefficient.

                  SensorPortMgr.FlowSettings.PrimaryDeviceId,    // Primary dev id        
                  0.0F,   // N/A
                  0.0F);  // N/A
               break;
            }
         }
      }




      /// <summary>
      /// Puts the dialog into its busy state before the request starts: in-progress flag, status
      /// text, status timer, wait cursor and a cleared diagnostic record. _sampleResult is not
      /// cleared, so the previous coefficient stays on display until a new read completes.
      /// </summary>
      private void DoTakeSample()
      {
         try
         {
            string msg = string.Format("SiteCoefCalcDialogViewModel: Start read from '{0}' on port {1}.",
                FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
                SensorPortMgr.PortNumber);

            AppLogger.Log(msg, Category.Info, Priority.None);



            TakeSampleInProgress = true;
            StatusText = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Dialogs_FloTote_SiteCoefCalcDialogViewModel_StatusText;
            StatusTimerIsEnabled = true; // false when read is complete.

            Mouse.OverrideCursor = Cursors.Wait;
            this.CurrentDiagnosticRecord = null;


            Action<ReadSensorDiagnosticPayload> onReadSensorDiagnosticComplete =
                new Action<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete);

            CompletionStatus<ReadSensorDiagnosticPayload> completionStatus =
                new CompletionStatus<ReadSensorDiagnosticPayload>(onReadSensorDiagnosticComplete);

            // The diagnostic record must be requested, because the completion handler reads
            // DiagRecord from the payload. The port number is narrowed to a byte.
            FS950Connection.GetSensorData((byte)SensorPortMgr.PortNumber,   // portNumber
                true,                                // includeDiagnosticRecord
                Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3,                 // sensorType
                false,                               // doLogFileRead
                completionStatus);                   // completionStatus
         }
         catch (Exception ex)
         {
            // This branch handles only a failure to start the request. It undoes the busy state
            // itself, because no completion callback will run to do so.
            this.TakeSampleInProgress = false;

            string msg =
                string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Dialogs_FloTote_SiteCoefCalcDialogViewModel_ErrorMessage,
                FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
                SensorPortMgr.PortNumber);
            StatusText = msg;
            StatusTimerIsEnabled = false;

            Mouse.OverrideCursor = null;

            _logger.Log(ex.ToString(), Category.Exception, Priority.High);

            string errorMessage = string.Format("Unable to start sensor diagnostic request for the '{0}' on port {1}.",
                FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
                SensorPortMgr.PortNumber);
            _logger.Log(errorMessage, Category.Exception, Priority.High);
         }
      }

      /// <summary>
      /// Handler when communication is complete.
      /// </summary>
      private void OnReadSensorDiagnosticComplete(ReadSensorDiagnosticPayload payload)
      {
         // Each outcome sets sTempMessage or leaves it empty, and the finally block uses it to
         // choose the status text and to always restore the idle state.
         _logger.Log("DoTakeSample: OnReadSensorDiagnosticComplete", Category.Info, Priority.None);

         string sTempMessage = string.Empty;

         try
         {
            if (payload.Exception != null)
            {
               _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
               string msg =
                   string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Dialogs_FloTote_SiteCoefCalcDialogViewModel_ErrorMessage,
                   FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
                   SensorPortMgr.PortNumber);
               sTempMessage = msg;

               // Returning here still runs the finally block, which shows the localised error and
               // clears the busy state.
               return;
            }

            IFileLogRecord record = payload.DiagRecord;
            // If the payload has no record, this dereference throws, and the catch reports it as a
            // failed read.
            IFloTote3RecordBody diagRecordBody = (IFloTote3RecordBody)record.RecordBody;
            IProgramSettings programSettings = payload.ProgramSettings;

            this.HandleDiagnosticRecord(record, programSettings);

            // The sample must be stored before SensorVelocityFps is set, because that setter
            // triggers CalcSiteCoef, which reads _sampleResult.
            _sampleResult = (IFloTote3RecordBody)record.RecordBody;

            this.SensorVelocityFps = diagRecordBody.Velocity;
         }
         catch (Exception ex)
         {
            sTempMessage = ex.ToString();
            _logger.Log(sTempMessage, Category.Exception, Priority.High);
            // The finally block runs before this exception leaves the handler, so the cursor, the
            // timer and the command states are reset even when the read fails.
            throw new InvalidOperationException(
                   string.Format("Could not read data for the '{0}' on port {1}.",
                   FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
                   SensorPortMgr.PortNumber));
         }
         finally
         {
            // A non-empty message marks a failure. The status then shows the localised error
            // rather than the raw exception text, and a successful read clears the status.
            if (sTempMessage != string.Empty)
            {
               string msg =
                   string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Dialogs_FloTote_SiteCoefCalcDialogViewModel_ErrorMessage,
                   FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
                   SensorPortMgr.PortNumber);
               this.StatusText = msg;
            }
            else
            {
               this.StatusText = string.Empty;
            }

            // Resetting the flag here, on every path, re-enables the sample, OK and Cancel
            // commands.
            this.TakeSampleInProgress = false;
            StatusTimerIsEnabled = false; // Stop the timer when read is complete.
            Mouse.OverrideCursor = null;
         }
      }
   }
}
