using System;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.DataFiles;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.SensorDiagnostics;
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

namespace Garlavia.Melmedor.FS950.Dialogs.FloTote
{
  /// <summary>
  /// View model for the level calibration dialog. It reads one diagnostic sample from the sensor
  /// and stores the actual level minus the sensor level as the level calibration when OK is
  /// pressed.
  /// </summary>
  public class LevelCalCalcDialogViewModel : CalcDialogViewModelBase
  {
    #region Data members

    private readonly ILoggerFacade _logger;
    private readonly IFS950DialogService _fs950Dialog;

    private SensorDiagnosticRecord _currentDiagnosticRecord;

    private float _sensorLevel;
    private float _actualLevel;
    private float _levelCalibration;

    private bool _takeSampleInProgress;

    private ICommand _viewFullSensorDiagnosticCommand;
    private ICommand _takeSampleCommand;
    private ICommand _okCommand;
    private ICommand _cancelCommand;
    #endregion

    #region Constructors

    public LevelCalCalcDialogViewModel(SensorPortManager sensorPortManager)
      : base(sensorPortManager)
    {
      _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
      _fs950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the current diagnostic record.
    /// </summary>
    /// <value>The current diagnostic record.</value>
    public SensorDiagnosticRecord CurrentDiagnosticRecord
    {
      get { return _currentDiagnosticRecord; }
      set
      {
        _currentDiagnosticRecord = value;

        ((DelegateCommand) ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
      }
    }

    public float SensorLevel
    {
      get { return _sensorLevel; }
      private set
      {
        _sensorLevel = value;
        OnPropertyChanged("SensorLevel");
        // Recalculate whenever either side of the difference changes, so LevelCalibration always
        // matches the two values shown.
        CalcLevelCal();
      }
    }

    public float ActualLevel
    {
      get { return _actualLevel; }
      set
      {
        _actualLevel = value;
        OnPropertyChanged("ActualLevel");

        // Calculate the new level calibration.
        CalcLevelCal();
      }
    }

    public float LevelCalibration
    {
      get { return _levelCalibration; }
      private set
      {
        _levelCalibration = value;
        OnPropertyChanged("LevelCalibration");
      }
    }

    /// <summary>
    /// Gets a value indicating whether the take sample is in progress.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if [take sample is in progress]; otherwise, <c>false</c>.
    /// </value>
    public bool TakeSampleInProgress
    {
      get { return _takeSampleInProgress; }
      private set
      {
        // While a sample is in progress, OK, Cancel, Take Sample and View Diagnostic are all
        // disabled. This stops the dialog closing, or a second request starting, before the
        // callback runs.
        _takeSampleInProgress = value;
        OnPropertyChanged("TakeSampleInProgress");

        // Raise TakeSampleCommand.CanExecute event.
        ((DelegateCommand) TakeSampleCommand).RaiseCanExecuteChanged();

        // Raise OkCommand.CanExecute event.
        ((DelegateCommand) OkCommand).RaiseCanExecuteChanged();

        // Raise CancelCommand.CanExecute event.
        ((DelegateCommand) CancelCommand).RaiseCanExecuteChanged();

        // Raise ViewFullSensorDiagnosticCommand.CanExecute event.
        ((DelegateCommand) ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
      }
    }

    /// <summary>
    /// Gets the level base unit.
    /// </summary>
    /// <value>The level base unit.</value>
    public MeasurementUnitType LevelBaseUnit { get { return MeasurementUnitType.Millimeter; } }

    /// <summary>
    /// Gets the level user unit.
    /// </summary>
    /// <value>The level user unit.</value>
    public MeasurementUnitType LevelUserUnit
    {
      get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit); }
    }

    /// <summary>
    /// Gets the level user unit text.
    /// </summary>
    /// <value>The level user unit text.</value>
    public string LevelUserUnitText
    {
      get { return LevelUserUnit.GetShortName(); }
    }
    #endregion

    #region Commands

    #region Command: ViewFullSensorDiagnosticCommand
    public ICommand ViewFullSensorDiagnosticCommand
    {
      get
      {
        return _viewFullSensorDiagnosticCommand
               ?? (_viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled));
      }
    }

    private void ViewFullSensorDiagnosticExecute()
    {
      _logger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);

      _fs950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
    }

    private bool ViewFullSensorDiagnosticEnabled()
    {
      return null != CurrentDiagnosticRecord;
    }
    #endregion

    #region Command: TakeSampleCommand
    public ICommand TakeSampleCommand
    {
      get
      {
        return _takeSampleCommand
               ?? (_takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample));
      }
    }

    private void TakeSample()
    {
      AppLogger.Log("LevelCalCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);

      DoTakeSample();
    }

    private bool CanTakeSample()
    {
      return !TakeSampleInProgress;
    }
    #endregion

    #region Command: OkCommand
    public ICommand OkCommand
    {
      get
      {
        return _okCommand
               ?? (_okCommand = new DelegateCommand(OkExecute, OkEnabled));
      }
    }

    private void OkExecute()
    {
      // Save the level calibration.
      SensorPortMgr.FloTote3Settings.LevelCalibration = LevelCalibration;

      AppLogger.Log(
        String.Format(EnUsCulture, "LevelCalCalcDialogViewModel.OkExecute(). Level Calibration: {0}", LevelCalibration),
        Category.Debug, Priority.None);
    
      DoCloseWindow();
    }

    private bool OkEnabled()
    {
      return !TakeSampleInProgress;
    }
    #endregion

    #region Command: CancelCommand
    public ICommand CancelCommand
    {
      get
      {
        return _cancelCommand
               ?? (_cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled));
      }
    }

    private void CancelExecute()
    {
      AppLogger.Log("LevelCalCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);

      DoCloseWindow();
    }

    private bool CancelEnabled()
    {
      return !TakeSampleInProgress;
    }
    #endregion

    #endregion

    #region Methods

    private void HandleDiagnosticRecord(IFileLogRecord fileBody, IProgramSettings programSettings)
    {
      // When there is no record, CurrentDiagnosticRecord stays null, so View Diagnostic remains
      // disabled.
      if (null == fileBody)
      {
        return;
      }

      var diagnosticRecord = new SensorDiagnosticRecord
      {
        // Record Time
        RecordTime = fileBody.RecordTime,

        // Instrument
        InstrumentId = (short) InstrumentType.FL1500,

        // Sensor
        Sensor = 4,

        // Raw Diagnostic Data
        Data = ((FloTote3RecordBody) fileBody.RecordBody).ToXml(EnUsCulture),

        // Units In...
        LevelIn = MeasurementUnitConverter.GetUnitType(programSettings.LevelUnit),
        FlowIn = MeasurementUnitConverter.GetUnitType(programSettings.FlowUnit),
        VelocityIn = MeasurementUnitConverter.GetUnitType(programSettings.VelocityUnit),
        TemperatureIn = MeasurementUnitConverter.GetUnitType(programSettings.TemperatureUnit),
      };

      // Only the analog and pulse channels carry a port number. Any other source leaves PortNumber
      // null.
      switch (fileBody.DataSource)
      {
        case ChannelSourceType.Analog1:
        case ChannelSourceType.Analog2:
        case ChannelSourceType.Pulse1:
        case ChannelSourceType.Pulse2:
          diagnosticRecord.PortNumber = (int) fileBody.DataSource;
          break;
        default:
          diagnosticRecord.PortNumber = null;
          break;
      }

      CurrentDiagnosticRecord = diagnosticRecord;
    }

    #region Calculations

    private void CalcLevelCal()
    {
      // Worked example: an actual level of 120 and a sensor level of 115.5 give a calibration of
      // 4.5. A negative result means the sensor reads high. The result is only saved in OkExecute,
      // so Cancel discards it.
      LevelCalibration = ActualLevel - SensorLevel;
    }

    private float GetLevel(IFloTote3RecordBody floToteBody)
    {
      // The sensor level already includes the configured level offset. The calibration therefore
      // corrects whatever remains after that offset.
      return floToteBody.Level + (float) SensorPortMgr.FloTote3Settings.LevelOffset;
    }
    #endregion

    #region Take Sample

    private void DoTakeSample()
    {
      try
      {
        // Log the starting reading.
        var msg = string.Format("LevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.",
                                FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
                                SensorPortMgr.PortNumber);

        AppLogger.Log(msg, Category.Info, Priority.None);

        // Disable take sample button
        TakeSampleInProgress = true;

        // Set status area.
        StatusText = Resources.FS950_Dialogs_FloTote_LevelCalCalcDialogViewModel_StatusText;

        // Start the status image rotation.
        StatusTimerIsEnabled = true;

        // Set the cursor to busy.
        Mouse.OverrideCursor = Cursors.Wait;

        // Clear any saved diagnostic records.
        CurrentDiagnosticRecord = null;

        var readSensorCmpStat =
          new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete);

        // The reply arrives in OnReadSensorDiagnosticComplete. Its finally block is what resets
        // the busy state and the cursor, so the catch below only has to undo these steps when the
        // request itself fails to start.
        FS950Connection.GetSensorData((byte) SensorPortMgr.PortNumber,
                                      true,
                                      Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3,
                                      false,
                                      readSensorCmpStat);

      }
      catch (Exception ex)
      {
        // Enable take sample button
        TakeSampleInProgress = false;

        // According to our style guide, so that our messages are more easily localized, messages should be applicable with more than one sentence.
        var errMsg = string.Format(Resources.FS950_Dialogs_FloTote_LevelCalCalcDialogViewModel_ErrorMessage,
                                   FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
                                   SensorPortMgr.PortNumber);

        // Display an error message.
        StatusText = errMsg;

        // Stop the status image rotation.
        StatusTimerIsEnabled = false;

        // Set the cursor to normal.
        Mouse.OverrideCursor = null;

        // Some kind of other exception.
        _logger.Log(ex.ToString(), Category.Exception, Priority.High);

        var msg = string.Format("Unable to start sensor diagnostic request for the '{0}' on port {1}.",
                                FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
                                SensorPortMgr.PortNumber);

        _logger.Log(msg, Category.Exception, Priority.High);
      }
    }

    /// <summary>
    /// Completion callback for GetSensorData. Every path ends in the finally block, which clears
    /// the busy flag, status animation and cursor. The status text shows the localized error only
    /// when errMsg was set.
    /// </summary>
    private void OnReadSensorDiagnosticComplete(ReadSensorDiagnosticPayload payload)
    {
      _logger.Log("DoTakeSample: OnReadSensorDiagnosticComplete", Category.Info, Priority.None);
      string errMsg = string.Empty;
      try
      {
        if (null != payload.Exception)
        {
          _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);

          // According to our style guide, so that our messages are more easily localized, messages should be applicable with more than one sentence.
          errMsg = string.Format(Resources.FS950_Dialogs_FloTote_LevelCalCalcDialogViewModel_ErrorMessage,
                                 FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
                                 SensorPortMgr.PortNumber);

          // Returning here still runs the finally block. The non-empty errMsg makes it display the
          // error message, and SensorLevel keeps its previous value.
          return;
        }

        // Grab the file log record.
        IFileLogRecord diagRecord = payload.DiagRecord;

        // Create the FloTote recordbody from the record's RecordBody property.
        var floToteBody = (IFloTote3RecordBody) diagRecord.RecordBody;

        // Process the record.  Save it...
        HandleDiagnosticRecord(diagRecord, payload.ProgramSettings);

        // Get the new sensor level.
        SensorLevel = GetLevel(floToteBody);

      }
      catch (Exception ex)
      {
        errMsg = ex.ToString();
        _logger.Log(errMsg, Category.Exception, Priority.High);

        throw new InvalidOperationException(string.Format(
          "Could not read data for the '{0}' on port {1}.",
          FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
          SensorPortMgr.PortNumber));
      }
      finally
      {
        // Display an error message.
        if (errMsg != string.Empty)
        {
          // According to our style guide, so that our messages are more easily localized, messages should be applicable with more than one sentence.
          var msg = string.Format(Resources.FS950_Dialogs_FloTote_LevelCalCalcDialogViewModel_ErrorMessage,
                                  FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloTote3),
                                  SensorPortMgr.PortNumber);
          StatusText = msg;
        }
        else
        {
          StatusText = string.Empty;
        }

        // Enable take sample button.
        TakeSampleInProgress = false;

        // Stop the status image rotation.
        StatusTimerIsEnabled = false;

        // Set the cursor to normal.
        Mouse.OverrideCursor = null;
      }
    }
    #endregion

    #endregion
  }
}
