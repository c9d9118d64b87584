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
  /// Calibration dialog that derives a surcharge level offset from one live sample. The offset is
  /// the actual level the user enters minus the surcharge level the sensor reports.
  /// </summary>
  public class SurchargeLevelCalCalcDialogViewModel : CalcDialogViewModelBase
  {
    private readonly ILoggerFacade _logger;
    private readonly IFL900DialogService _fl900Dialog;
    private SensorDiagnosticRecord _currentDiagnosticRecord;
    private float _sensorSurchargeLevel;
    private float _actualLevel;
    private float _surchargeLevelCal;
    private bool _takeSampleInProgress;


    public SurchargeLevelCalCalcDialogViewModel(SensorPortManager sensorPortManager)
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
    /// Gets the surcharge level that the sensor is measuring.
    /// </summary>
    public float SensorSurchargeLevel
    {
      get { return _sensorSurchargeLevel; }
      private set
      {
        _sensorSurchargeLevel = value;
        OnPropertyChanged("SensorSurchargeLevel");
        // Each new sensor reading recomputes the offset against the entered level.
        CalcSurchargeLevelCal();
      }
    }

    /// <summary>
    /// Gets or sets the surcharge level at the site that the data logger is installed at.
    /// </summary>
    public float ActualLevel
    {
      get { return _actualLevel; }
      set
      {
        _actualLevel = value;
        OnPropertyChanged("ActualLevel");
        // The offset follows each edit of the entered level.
        CalcSurchargeLevelCal();
      }
    }

    /// <summary>
    /// Gets the Calculated Surcharge Level Calibration value.
    /// </summary>
    public float SurchargeLevelCalibration
    {
      get { return _surchargeLevelCal; }
      private set
      {
        _surchargeLevelCal = value;
        OnPropertyChanged("SurchargeLevelCalibration");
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
    /// Gets the instrument level row label.
    /// </summary>
    public MeasurementUnitType LevelBaseUnit
    {
      get { return MeasurementUnitType.Inch; }
    }

    /// <summary>
    /// Gets the level user measurement unit type.
    /// </summary>
    public MeasurementUnitType LevelUserUnit
    {
      // The user unit comes from the port's settings. The base unit stays fixed at inches.
      get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit); }
    }

    /// <summary>
    /// Gets the level user measurement unit type.
    /// </summary>
    public string LevelUserUnitText
    {
      get { return LevelUserUnit.GetShortName(); }
    }

    /// <summary>
    /// Gets the full sensor diagnostic command for the current level data.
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
      _logger.Log("SurchargeLevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().",
                   Category.Debug, Priority.None);
      _fl900Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
    }
    /// <summary>
    /// Gets whether the Show Full Sensor Diagnostic command is allowed to execute.
    /// </summary>
    /// <returns>Returns whether Show Full Sensor Diagnostic is allowed to execute.</returns>
    private bool ViewFullSensorDiagnosticEnabled()
    {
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
      AppLogger.Log("SurchargeLevelCalCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);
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
    /// Writes out the new calculated surcharge level value.
    /// </summary>
    private void OkExecute()
    {
        // Ok stores the offset in the port's settings and closes the dialog.
        SensorPortMgr.FloDarSettings.SurchargeLevelCal = SurchargeLevelCalibration;
      
      AppLogger.Log(
        String.Format(EnUsCulture, "SurchargeLevelCalCalcDialogViewModel.OkExecute(). Surcharge Level Calibration: {0}", SurchargeLevelCalibration),
                    Category.Debug, Priority.None);

      DoCloseWindow();
    }
    /// <summary>
    /// Gets whether the Ok command is allowed to execute.
    /// </summary>
    /// <returns>Returns whether Ok is allowed to execute.</returns>
    private bool OkEnabled()
    {
      // Unlike the multiplier dialog, there is no value check here. An offset of zero, including
      // one computed before any sample was taken, can be saved.
      return !TakeSampleInProgress;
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
      AppLogger.Log("SurchargeLevelCalCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);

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
      
      // The record wraps the sample as XML, formatted with en-US culture. The cast requires the
      // body to be a TFloDarBody.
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
    /// Calculates the Surcharge Level Calibration
    /// </summary>
    private void CalcSurchargeLevelCal()
    {
      // For example, an actual level of 30.0 with a sensor reading of 28.5 gives an offset of
      // +1.5. A negative result means the sensor reads high.
      SurchargeLevelCalibration = ActualLevel - SensorSurchargeLevel;
    }

    /// <summary>
    /// Returns the surcharge level measured by the sensor.
    /// </summary>
    /// <param name="floDarBody"></param>
    /// <returns></returns>
    private float GetSurchargeLevel(IFloDarBody floDarBody)
    {
      // No quality checks are made here. Any successfully read sample is accepted as it stands.
      return floDarBody.SurchargeLevel;
    }

    private void DoTakeSample()
    {
      BackgroundWorker bw = new BackgroundWorker();
      bw.DoWork += (sender, args) =>
      {
        List<object> argList = args.Argument as List<object>;
        if (argList == null)
          return;

        try
        {
          // This blocks, polling every 20 ms, until the connection is free (Idle or
          // Configuration) or lost; a disconnected logger makes the read below throw. Unlike the
          // velocity dialog, the read below is not preceded by a second wait.
          while (FL900Connection.ConnectState != ConnectState.Idle &&
              FL900Connection.ConnectState != ConnectState.Configuration &&
              FL900Connection.ConnectState != ConnectState.Disconnected)
          {
            System.Threading.Thread.Sleep(20);
          }

          // The connection and port are read from the view model's members on the worker thread,
          // not from the list passed to the worker.
          TNBLSensorTypes.eSensorTypeID sensorType = FL900Connection.ReadInstrumentDescriptor().GetSensorType((byte)SensorPortMgr.PortNumber);
          if (sensorType != TNBLSensorTypes.eSensorTypeID.FloDar)
            throw new InvalidOperationException(string.Format("Expected a '{0}' on port {1}. Actually detected: '{2}'.",
              TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FloDar), SensorPortMgr.PortNumber, TNBLSensorTypes.GetName(sensorType)));

          object obj = FL900Connection.GetSensorData((byte)SensorPortMgr.PortNumber, false);
          IFloDarBody floDarBody = obj as IFloDarBody;
          if (floDarBody == null)
            throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.",
              TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FloDar), SensorPortMgr.PortNumber));

          args.Result = floDarBody;
        }
        catch (Exception e)
        {
          args.Result = e;
        }
      };

      bw.RunWorkerCompleted += (sender, args) =>
      {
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
            HandleDiagnosticRecord(floDarBody);

            // The diagnostic record is set first, so the sample stays viewable even if setting the
            // level throws.
            SensorSurchargeLevel = GetSurchargeLevel(floDarBody);
          }
          catch (Exception @e)
          {
            message = @e.ToString();
          }
        }

        // This runs on every path, so the commands and cursor are always restored.
        TakeSampleInProgress = false;
        Mouse.OverrideCursor = null;

        if (string.IsNullOrEmpty(message))
          return;

        AppLogger.Log(message, Category.Exception, Priority.High);
        message = string.Format(PropertyResx.FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogViewModel_ErrorMessage,
          TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FloDar), SensorPortMgr.PortNumber);
        StatusText = message;
      };

      string logMsg = string.Format("SurchargeLevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.",
        TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FloDar), SensorPortMgr.PortNumber);
      AppLogger.Log(logMsg, Category.Info, Priority.None);

      TakeSampleInProgress = true;
      StatusText = PropertyResx.FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogViewModel_StatusText;
      StatusTimerIsEnabled = true;
      Mouse.OverrideCursor = Cursors.Wait;
      // The previous record is dropped so the diagnostic view cannot show stale data while a read
      // is pending.
      CurrentDiagnosticRecord = null;
      List<object> list = new List<object>() { FL900Connection };
      bw.RunWorkerAsync(list);
    }
  }
}
