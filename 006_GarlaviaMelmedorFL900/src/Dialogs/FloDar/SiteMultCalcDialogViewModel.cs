#region Using Directives

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using PropertyResx = Garlavia.Melmedor.Infrastructure.Properties.Resources;

#endregion //Using Directives

namespace Garlavia.Melmedor.FL900.Dialogs.FloDar
{
  /// <summary>
  /// Calibration dialog that reads one live sample from the sensor on this port and derives a
  /// velocity multiplier from it. The multiplier is the ratio of the velocity the user enters to
  /// the velocity the sensor reports.
  /// </summary>
  public class SiteMultCalcDialogViewModel : CalcDialogViewModelBase
  {
    private readonly ILoggerFacade _logger;
    private readonly IFL900DialogService _fl900Dialog;
    private SensorDiagnosticRecord _currentDiagnosticRecord;
    private float _sensorVelocityFps;
    private float _actualVelocityFps;
    private float _siteMultiplier;
    private bool _takeSampleInProgress;


    public SiteMultCalcDialogViewModel(SensorPortManager sensorPortManager)
      : base(sensorPortManager)
    {
      _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
      _fl900Dialog = ServiceLocator.Current.GetInstance<IFL900DialogService>();
    }

    /// <summary>
    /// Gets or sets the calculation dialog's current SensorDiagnosticRecord.
    /// </summary>
    public SensorDiagnosticRecord CurrentDiagnosticRecord
    {
      get { return _currentDiagnosticRecord; }
      set
      {
        _currentDiagnosticRecord = value;
        ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
      }
    }

    /// <summary>
    /// Gets the velocity that the sensor is measuring.
    /// </summary>
    public float SensorVelocityFps
    {
      get { return _sensorVelocityFps; }
      private set
      {
        _sensorVelocityFps = value;
        OnPropertyChanged("SensorVelocityFps");
        // Every new sensor reading recomputes the multiplier. This includes the zero that
        // GetSensorVelocity returns for a rejected sample, which forces the multiplier back to
        // zero.
        CalcSiteMultiplier();
      }
    }

    /// <summary>
    /// Gets or sets the velocity of the fluid that the data logger is installed at.
    /// </summary>
    public float ActualVelocityFps
    {
      get { return _actualVelocityFps; }
      set
      {
        _actualVelocityFps = value;
        OnPropertyChanged("ActualVelocityFps");
        // The multiplier follows each edit of the entered velocity, so it is always current when
        // Ok is pressed.
        CalcSiteMultiplier();
      }
    }

    /// <summary>
    /// Gets the Calculated Site Multiplier value.
    /// </summary>
    public float SiteMultiplier
    {
      get { return _siteMultiplier; }
      private set
      {
        _siteMultiplier = value;
        OnPropertyChanged("SiteMultiplier");
      }
    }

    /// <summary>
    /// Gets or sets an indication of whether a 'Take Sample' is in progress.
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

    /// <summary>
    /// Gets the instrument velocity row label.
    /// </summary>
    public MeasurementUnitType VelocityBaseUnit
    {
      get { return MeasurementUnitType.Fps; }
    }

    /// <summary>
    /// Gets the velocity user measurement unit type.
    /// </summary>
    public MeasurementUnitType VelocityUserUnit
    {
      // The user unit comes from the port's settings. The base unit stays fixed at feet per
      // second, because that is the unit the multiplier is computed in.
      get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.VelocityUnit); }
    }

    /// <summary>
    /// Gets the velocity user measurement unit type.
    /// </summary>
    public string VelocityUserUnitText
    {
      get { return VelocityUserUnit.GetShortName(); }
    }

    /// <summary>
    /// Gets the full sensor diagnostic command for the current velocity data.
    /// </summary>
    public ICommand ViewFullSensorDiagnosticCommand
    {
      get
      {
        return _viewFullSensorDiagnosticCommand ??
          (_viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled));
      }
    }
    private ICommand _viewFullSensorDiagnosticCommand;
    /// <summary>
    /// Implementation of Instrument Setup Communications Subview Test Output ViewSensorDiagnosticCommand
    /// finalizes test and displays sensor diagnostic 
    /// </summary>
    private void ViewFullSensorDiagnosticExecute()
    {
      _logger.Log("SiteMultCalcDialogViewModel.ViewFullSensorDiagnosticExecute().",
                   Category.Debug, Priority.None);
      _fl900Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
    }
    /// <summary>
    /// Gets whether the Show Full Sensor Diagnostic command is allowed to execute.
    /// </summary>
    /// <returns>Returns whether Show Full Sensor Diagnostic is allowed to execute.</returns>
    private bool ViewFullSensorDiagnosticEnabled()
    {
      // A record exists only after a sample has been read successfully. It is cleared when each
      // new sample starts.
      return CurrentDiagnosticRecord != null;
    }

    /// <summary>
    /// Gets the take sample command that gets a new data value from the sensor in this port.
    /// </summary>
    public ICommand TakeSampleCommand
    {
      get { return _takeSampleCommand ?? (_takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample)); }
    }
    private ICommand _takeSampleCommand;
    /// <summary>
    /// Gets a new data value from the sensor in this port.
    /// </summary>
    private void TakeSample()
    {
      AppLogger.Log("SiteMultCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);
      DoTakeSample();
    }
    /// <summary>
    /// Gets whether the take sample command is allowed to execute.
    /// </summary>
    /// <returns>Returns whether take sample is allowed to execute.</returns>
    private bool CanTakeSample()
    {
      return !TakeSampleInProgress;
    }

    /// <summary>
    /// Gets the Ok command that closes the dialog and saves its values.
    /// </summary>
    public ICommand OkCommand
    {
      get { return _okCommand ?? (_okCommand = new DelegateCommand(OkExecute, OkEnabled)); }
    }
    private ICommand _okCommand;
    /// <summary>
    /// Writes out the new calculated site multiplier value.
    /// </summary>
    private void OkExecute()
    {
        // Ok stores the multiplier in the port's settings and closes the dialog. Cancel closes the
        // dialog without touching the settings.
        SensorPortMgr.FloDarSettings.VelocityMultiplier = SiteMultiplier;
      
      AppLogger.Log(
        String.Format(EnUsCulture, "SiteMultCalcDialogViewModel.OkExecute(). Site Multiplier: {0}", SiteMultiplier),
                    Category.Debug, Priority.None);

      DoCloseWindow();
    }
    /// <summary>
    /// Gets whether the Ok command is allowed to execute.
    /// </summary>
    /// <returns>Returns whether Ok is allowed to execute.</returns>
    private bool OkEnabled()
    {
      // Ok stays disabled while the multiplier is effectively zero. That covers a rejected sample,
      // a sensor velocity too small to divide by, and an entered velocity of zero, so a zero
      // multiplier can never be saved.
      return !TakeSampleInProgress && (Math.Abs(SiteMultiplier) > .00009);
    }

    /// <summary>
    /// Gets the Cancel command that closes the dialog without changing any values.
    /// </summary>
    public ICommand CancelCommand
    {
      get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled)); }
    }
    private ICommand _cancelCommand;
    /// <summary>
    /// Cancels the dialog and doesn't write out any new values.
    /// </summary>
    private void CancelExecute()
    {
      AppLogger.Log("SiteMultCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);

      DoCloseWindow();
    }
    /// <summary>
    /// Gets whether the Cancel command is allowed to execute.
    /// </summary>
    /// <returns>Returns whether Cancel is allowed to execute.</returns>
    private bool CancelEnabled()
    {
      return !TakeSampleInProgress;
    }

    /// <summary>
    /// Handles the provided FloDar file log body.
    /// </summary>
    /// <param name="fileBody"></param>
    private void HandleDiagnosticRecord(IFileBody fileBody)
    {
      if (fileBody == null)
        return;
      
      // The record wraps the sample as XML, formatted with en-US culture so the text does not
      // depend on the machine's locale. The cast requires the body to be a TFloDarBody.
      SensorDiagnosticRecord rec = new SensorDiagnosticRecord
      {
        RecordTime = fileBody.Timestamp,
        InstrumentId = 38,
        Sensor = 3,
        Data = ((TFloDarBody)fileBody).ToXml(EnUsCulture),
      };

      CurrentDiagnosticRecord = rec;
    }

    /// <summary>
    /// Calculates the Site Multiplier
    /// </summary>
    private void CalcSiteMultiplier()
    {
      // Sensor velocities at or below 0.009 fps in magnitude give a multiplier of zero rather than
      // dividing by a tiny number. For example, 1.8 fps entered over 1.5 fps read gives 1.2, while
      // 0.005 fps read gives 0.
      if (Math.Abs(SensorVelocityFps) > .00900)
        SiteMultiplier = ActualVelocityFps/SensorVelocityFps;
      else
        SiteMultiplier = 0.0f;

      ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Verifies the reading and sample set qualities and returns the Sensor Velocity for a valid sample set,
    /// otherwise returns 0 and sets the dialog's Status Text to an appropriate message.
    /// </summary>
    /// <param name="floDarBody"></param>
    /// <returns></returns>
    private float GetSensorVelocity(IFloDarBody floDarBody)
    {
      FloDarSettings floDarSettings = SensorPortMgr.FloDarSettings;
      if (floDarBody.DistanceReadingCount < floDarSettings.NOH)
      {
        AppLogger.Log(String.Format("Bad Level: DistanceReadingCount={0:F2}, NOH={1:F2}.",
          floDarBody.DistanceReadingCount, floDarSettings.NOH),
          Category.Info, Priority.None);
        StatusText = PropertyResx.FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadLevelData;
        return 0.0f;
      }

      // A sample counts as surcharged if either the distance is below the switch-over distance or
      // the surcharge level is above its trigger.
      if (floDarBody.Distance < floDarSettings.DistanceSwitchOver
        || floDarBody.SurchargeLevel > floDarSettings.SurchargeLevelTrigger)
      {
        AppLogger.Log(String.Format("Surcharged: Distance={0:F2}, DistanceSwitchOver={1:F2}, SurchargeLevel={2:F2}, SurchargeLevelTrigger={3:F2}.",
          floDarBody.Distance, floDarSettings.DistanceSwitchOver, floDarBody.SurchargeLevel, floDarSettings.SurchargeLevelTrigger),
          Category.Info, Priority.None);
        StatusText = PropertyResx.FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_SiteSurcharged;
        return 0.0f;
      }

      // The level cutout is compared against the level after the configured level calibration has
      // been added, not against the raw reading.
      float calibratedLevel = floDarBody.Level + floDarSettings.LevelCal;
      if (calibratedLevel < floDarSettings.LowLevelCutout)
      {
        AppLogger.Log(String.Format("Bad Level: CalibratedLevel={0:F2}, LowLevelCutout={1:F2}.",
          calibratedLevel, floDarSettings.LowLevelCutout),
          Category.Info, Priority.None);
        StatusText = PropertyResx.FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadLevelData;
        return 0.0f;
      }

      // Both NOS and PMR must fall inside the first window, inclusive at each end, or the sample
      // is rejected.
      if (floDarBody.NOS < floDarSettings.NOS1Minimum || floDarBody.NOS > floDarSettings.NOS1Maximum
        || floDarBody.PMR < floDarSettings.PMR1Minimum || floDarBody.PMR > floDarSettings.PMR1Maximum)
      {
        AppLogger.Log(String.Format("Bad Velocity: NOS={0:F2}, PMR={1:F2}, NOS1Minimum={2:F2}, NOS1Maximum={3:F2},  PMR1Minimum={4:F2}, PMR1Maximum={5:F2}.",
          floDarBody.NOS, floDarBody.PMR, floDarSettings.NOS1Minimum, floDarSettings.NOS1Maximum, floDarSettings.PMR1Minimum, floDarSettings.PMR1Maximum),
          Category.Info, Priority.None);
        StatusText = PropertyResx.FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadVelocityData;
        return 0.0f;
      }

      // The second window rejects a sample only when PMR and NOS are both outside it. If either
      // one is in range, the sample passes.
      if (floDarBody.PMR < floDarSettings.PMR2Minimum || floDarBody.PMR > floDarSettings.PMR2Maximum)
      {
        if (floDarBody.NOS < floDarSettings.NOS2Minimum || floDarBody.NOS > floDarSettings.NOS2Maximum)
        {
          AppLogger.Log(String.Format("Bad Velocity: NOS={0:F2}, PMR={1:F2}, NOS2Minimum={2:F2}, NOS2Maximum={3:F2},  PMR2Minimum={4:F2}, PMR2Maximum={5:F2}.",
            floDarBody.NOS, floDarBody.PMR, floDarSettings.NOS2Minimum, floDarSettings.NOS2Maximum, floDarSettings.PMR2Minimum, floDarSettings.PMR2Maximum),
            Category.Info, Priority.None);
          StatusText = PropertyResx.FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadVelocityData;
          return 0.0f;
        }
      }

      return floDarBody.Velocity;
    }

    /// <summary>
    /// The read runs on a background worker so the UI stays responsive. All sensor results and
    /// exceptions are handed back to the completion handler, which runs on the UI thread.
    /// </summary>
    private void DoTakeSample()
    {
      BackgroundWorker bw = new BackgroundWorker();
      bw.DoWork += (sender, args) =>
        {
          // The worker receives the connection and the port number through a list, in that order.
          List<object> argList = args.Argument as List<object>;
          if (argList == null)
            return;

          try
          {
            IFL900Connection fl900Connection = argList[0] as IFL900Connection;
            if (fl900Connection == null)
              return;

            byte portNumber = Convert.ToByte(argList[1]);

            // This blocks, polling every 20 ms, until the connection is free (Idle or
            // Configuration) or lost, when the request below throws. It runs before each
            // instrument request.
            while (fl900Connection.ConnectState != ConnectState.Idle &&
                fl900Connection.ConnectState != ConnectState.Configuration &&
                fl900Connection.ConnectState != ConnectState.Disconnected)
            {
              System.Threading.Thread.Sleep(20);
            }

            ISensorExtended sensor = fl900Connection.ReadInstrumentDescriptor();
            TNBLSensorTypes.eSensorTypeID sensorType = sensor.GetSensorType(portNumber);
            // Reading from a port that holds a different sensor type is reported as an error
            // instead of being parsed as FloDar data.
            if (sensorType != TNBLSensorTypes.eSensorTypeID.FloDar)
              throw new InvalidOperationException(string.Format("Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FloDar), portNumber, TNBLSensorTypes.GetName(sensorType)));

            while (fl900Connection.ConnectState != ConnectState.Idle &&
                fl900Connection.ConnectState != ConnectState.Configuration &&
                fl900Connection.ConnectState != ConnectState.Disconnected)
            {
              System.Threading.Thread.Sleep(20);
            }

            object obj = fl900Connection.GetSensorData(portNumber, false);
            IFloDarBody floDarBody = obj as IFloDarBody;
            if (floDarBody == null)
              throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.",
                TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FloDar), portNumber));

            args.Result = floDarBody;
          }
          catch (Exception e)
          {
            // Any failure is passed back as the result, so the completion handler alone decides
            // what message to show.
            args.Result = e;
          }
        };

      bw.RunWorkerCompleted += (sender, args) =>
        {
          // The busy indicators are reset before the result is examined, so the status is cleared
          // on both success and failure.
          StatusTimerIsEnabled = false;
          StatusText = string.Empty;

          string message = string.Empty;
          if (args.Result is Exception)
          {
            message = args.Result.ToString();
          }
          else
          {
            try
            {
              IFloDarBody floDarBody = (IFloDarBody)args.Result;
              // The diagnostic record is set before the velocity. A sample that fails the quality
              // checks therefore stays viewable.
              HandleDiagnosticRecord(floDarBody);

              SensorVelocityFps = GetSensorVelocity(floDarBody);
            }
            catch (Exception @e)
            {
              message = @e.ToString();
            }
          }

          // This runs on every path, so the commands and cursor are always restored, even after an
          // error.
          TakeSampleInProgress = false;
          Mouse.OverrideCursor = null;

          if (string.IsNullOrEmpty(message))
            return;

          AppLogger.Log(message, Category.Exception, Priority.High);
          // The full exception goes to the log. The user sees only a localized message naming the
          // sensor and the port.
          message = string.Format(PropertyResx.FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_ErrorMessage,
            TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FloDar), SensorPortMgr.PortNumber);
          StatusText = message;
        };

      string logMsg = string.Format("SiteMultCalcDialogViewModel: Start read from '{0}' on port {1}.",
        TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FloDar), SensorPortMgr.PortNumber);
      AppLogger.Log(logMsg, Category.Info, Priority.None);

      TakeSampleInProgress = true;
      StatusText = PropertyResx.FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_StatusText;
      StatusTimerIsEnabled = true;
      Mouse.OverrideCursor = Cursors.Wait;
      // The previous record is dropped so the diagnostic view cannot show stale data while a read
      // is pending.
      CurrentDiagnosticRecord = null;
      List<object> list = new List<object>() { FL900Connection, (byte)SensorPortMgr.PortNumber };
      bw.RunWorkerAsync(list);
    }
  }
}
