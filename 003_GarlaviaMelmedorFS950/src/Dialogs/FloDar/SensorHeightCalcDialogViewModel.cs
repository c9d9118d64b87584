/*
 * Works out a FloDar sensor height as the user-entered actual level plus a sensor distance read
 * from the instrument. A sample runs as two chained asynchronous reads: DoTakeSample asks for
 * sensor diagnostic data, OnReadSensorDiagnosticComplete keeps the reading and builds a diagnostic
 * record, then asks for the program template, and OnReadProgramSettingsComplete turns the reading
 * into SensorDistance. TakeSampleInProgress stays true across both reads and disables Take Sample,
 * OK and Cancel until the chain ends. OK copies SensorHeight into the port manager's FloDar
 * settings and closes the window, while Cancel only closes it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.DataFiles;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.SensorDiagnostics;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Services;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.FileLog;
using Modbus.Garlavia.FS950.ProgramSettings;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Dialogs.FloDar
{
    public class SensorHeightCalcDialogViewModel : CalcDialogViewModelBase
    {
        private readonly ILoggerFacade _logger;
        private readonly IFS950DialogService _fs950Dialog;
        /// <summary>
        /// Cleared at the start of each sample and set again only when a diagnostic response
        /// arrives, so the view-diagnostic command is disabled while no record exists.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;
        private float _sensorDistance;
        private float _actualLevel;
        private float _sensorHeight;
        private bool _takeSampleInProgress;

        private ICommand _viewFullSensorDiagnosticCommand;
        private ICommand _takeSampleCommand;
        private ICommand _okCommand;
        private ICommand _cancelCommand;
        /// <summary>
        /// Carries the reading from the first callback to the second, which needs this port's
        /// program settings before it can take the distance from it.
        /// </summary>
        private IFloDarRecordBody _sensorReading;

        /// <summary>
        /// Both services come from the global ServiceLocator, so the container must be set up
        /// before this view model is created.
        /// </summary>
        public SensorHeightCalcDialogViewModel(SensorPortManager sensorPortManager)
            : base(sensorPortManager)
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fs950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();
        }

        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get { return _currentDiagnosticRecord; }
            set
            {
                // CanExecuteChanged is raised here so the view-diagnostic button follows the null
                // check in ViewFullSensorDiagnosticEnabled.
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        public float SensorDistance
        {
            get { return _sensorDistance; }
            // The setter is private because only the sample chain sets the distance, and each set
            // recalculates SensorHeight.
            private set
            {
                _sensorDistance = value;
                OnPropertyChanged("SensorDistance");
                CalcSensorHeight();
            }
        }

        public float ActualLevel
        {
            get { return _actualLevel; }
            // The height is recalculated on every edit, so it is current whether the level is
            // typed before or after a sample.
            set
            {
                _actualLevel = value;
                OnPropertyChanged("ActualLevel");
                CalcSensorHeight();
            }
        }

        public float SensorHeight
        {
            get { return _sensorHeight; }
            private set
            {
                _sensorHeight = value;
                OnPropertyChanged("SensorHeight");
            }
        }

        public bool TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }
            // All four commands are re-queried here, because three of them depend directly on this
            // flag.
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

        public MeasurementUnitType LevelBaseUnit
        {
            get { return MeasurementUnitType.Inches; }
        }

        public MeasurementUnitType LevelUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit); }
        }

        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        #region View Full Sensor Diagnostic Command

        public ICommand ViewFullSensorDiagnosticCommand
        {
            // The command is created on first access as a DelegateCommand, so the casts that raise
            // CanExecuteChanged hold however early the property is read.
            get { return _viewFullSensorDiagnosticCommand ?? (_viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled)); }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
            // The diagnostic dialog is owned by the application's main window.
            _fs950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return (CurrentDiagnosticRecord != null);
        }

        #endregion View Full Sensor Diagnostic Command

        #region Take Sample Command

        public ICommand TakeSampleCommand
        {
            get { return _takeSampleCommand ?? (_takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample)); }
        }

        private void TakeSample()
        {
            AppLogger.Log("SensorHeightCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);
            DoTakeSample();
        }

        private bool CanTakeSample()
        {
            return (!TakeSampleInProgress);
        }

        #endregion Take Sample Command

        #region Ok Command

        public ICommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new DelegateCommand(OkExecute, OkEnabled)); }
        }

        private void OkExecute()
        {
            // The value is written as it stands: with no sample taken, SensorDistance is still 0
            // and the stored height equals ActualLevel.
            SensorPortMgr.FloDarSettings.SensorHeight = SensorHeight;

            string message = string.Format(EnUsCulture, "SensorHeightCalcDialogViewModel.OkExecute(). Sensor Height: {0}", SensorHeight);
            AppLogger.Log(message, Category.Debug, Priority.None);
            DoCloseWindow();
        }

        private bool OkEnabled()
        {
            return (!TakeSampleInProgress);
        }

        #endregion Ok Command

        #region Cancel Command

        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled)); }
        }

        private void CancelExecute()
        {
            AppLogger.Log("SensorHeightCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);
            DoCloseWindow();
        }

        private bool CancelEnabled()
        {
            return (!TakeSampleInProgress);
        }

        #endregion Cancel Command

        /// <summary>
        /// The FloDar body is cast to its concrete type for XML export, and the unit fields come
        /// from the program settings that came with the payload. A null record leaves
        /// CurrentDiagnosticRecord null, since DoTakeSample has already cleared it.
        /// </summary>
        private void HandleDiagnosticRecord(IFileLogRecord fileBody, IProgramSettings programSettings)
        {
            if (fileBody == null)
            {
                return;
            }

            var diagmostic = new SensorDiagnosticRecord
            {
                RecordTime = fileBody.RecordTime,
                InstrumentId = (short) FS950InstrumentSensorIds.FloDarId,
                Sensor = 3,
                Data = ((FloDarRecordBody) fileBody.RecordBody).ToXml(EnUsCulture),
                LevelIn = MeasurementUnitConverter.GetUnitType(programSettings.LevelUnit),
                FlowIn = MeasurementUnitConverter.GetUnitType(programSettings.FlowUnit),
                VelocityIn = MeasurementUnitConverter.GetUnitType(programSettings.VelocityUnit),
                TemperatureIn = MeasurementUnitConverter.GetUnitType(programSettings.TemperatureUnit)
            };

            // Only the four sensor-channel sources map to a port number, taken from the enum value
            // itself. Any other source leaves PortNumber null.
            switch (fileBody.DataSource)
            {
                case ChannelSourceType.SensorCh1:
                case ChannelSourceType.SensorCh2:
                case ChannelSourceType.SensorCh3:
                case ChannelSourceType.SensorCh4:
                    diagmostic.PortNumber = (int)fileBody.DataSource;
                    break;

                default:
                    diagmostic.PortNumber = null;
                    break;
            }

            CurrentDiagnosticRecord = diagmostic;
        }

        private void CalcSensorHeight()
        {
            // For example, ActualLevel 12 and SensorDistance 30.5 give SensorHeight 42.5. No unit
            // conversion takes place here.
            SensorHeight = ActualLevel + SensorDistance;
        }

        /// <summary>
        /// The busy flag, status text and wait cursor are set before the request goes out, and the
        /// old record and reading are cleared so nothing stale remains if the reads fail. The catch
        /// only covers failures to start the request, and it puts the UI back because no callback
        /// will follow.
        /// </summary>
        private void DoTakeSample()
        {
            try
            {
                string msg = string.Format("SensorHeightCalcDialogViewModel: Start read from '{0}' on port {1}.",
                    FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar),
                    SensorPortMgr.PortNumber);
                AppLogger.Log(msg, Category.Info, Priority.None);

                TakeSampleInProgress = true;
                StatusText = Resources.FS950_Dialogs_FloDar_SensorHeightCalcDialogViewModel_StatusText;
                StatusTimerIsEnabled = true;
                Mouse.OverrideCursor = Cursors.Wait;

                CurrentDiagnosticRecord = null;
                _sensorReading = null;

                var completionStatus = new CompletionStatus<ReadSensorDiagnosticPayload>(OnReadSensorDiagnosticComplete);
                FS950Connection.GetSensorData((byte)SensorPortMgr.PortNumber, true, Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar,false, completionStatus);
            }
            catch (Exception ex)
            {
                TakeSampleInProgress = false;
                StatusText = string.Format(Resources.FS950_Dialogs_FloDar_SensorHeightCalcDialogViewModel_ErrorMessage,
                    FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);

                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;

                _logger.Log(ex.ToString(), Category.Exception, Priority.High);

                string errorMessage = string.Format("Unable to start sensor diagnostic request for the '{0}' on port {1}.",
                    FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar),
                    SensorPortMgr.PortNumber);

                _logger.Log(errorMessage, Category.Exception, Priority.High);
            }
        }

        /// <summary>
        /// On success the busy state is left on on purpose, because the chain goes on to the
        /// program-template read, whose callback clears it.
        /// </summary>
        private void OnReadSensorDiagnosticComplete(ReadSensorDiagnosticPayload payload)
        {
            _logger.Log("DoTakeSample: OnReadSensorDiagnosticComplete", Category.Info, Priority.None);
            string message = string.Empty;

            try
            {
	            // This path returns with message set, so the finally block shows the error text
	            // and ends the busy state.
	            if (payload.Exception != null)
	            {
		            _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
		            message = string.Format(Resources.FS950_Dialogs_FloDar_SensorHeightCalcDialogViewModel_ErrorMessage,
		                                    FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);
		            return;
	            }

	            IFileLogRecord response = payload.DiagRecord;
	            // The reading must be kept here, because OnReadProgramSettingsComplete reads its
	            // Distance after the second round trip.
	            _sensorReading = (IFloDarRecordBody) response.RecordBody;
                HandleDiagnosticRecord(response, payload.ProgramSettings);

	            var completionStatus = new CompletionStatus<ReadProgramTemplatePayload>(OnReadProgramSettingsComplete);
	            FS950Connection.ReadProgramTemplate(completionStatus);
            }
            catch (Exception ex)
            {
                // Setting message before rethrowing makes sure the finally block restores the UI
                // before the wrapping exception propagates.
                message = ex.ToString();
                _logger.Log(message, Category.Exception, Priority.High);

                var exception = new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber));
                throw exception;
            }
            finally
            {
                // message is non-empty only on a failure path, so a successful first read leaves
                // the busy UI for the second callback.
                if (message != String.Empty)
                {
                    StatusText = string.Format(Resources.FS950_Dialogs_FloDar_SensorHeightCalcDialogViewModel_ErrorMessage,
                                                FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);
                    TakeSampleInProgress = false;
                    StatusTimerIsEnabled = false;
                    Mouse.OverrideCursor = null;
                }
            }
        }

        /// <summary>
        /// Ends the sample chain: it takes the distance from the stored reading after adjusting it
        /// with this port's ultrasonic settings, and then always clears the busy state.
        /// </summary>
        private void OnReadProgramSettingsComplete(ReadProgramTemplatePayload payload)
        {
            string message = string.Empty;
            _logger.Log("OnReadProgramTemplateComplete", Category.Info, Priority.None);

            try
            {
                if (payload.Exception != null)
                {
                    _logger.Log(payload.Exception.ToString(), Category.Exception, Priority.High);
                    message = string.Format(Resources.FS950_Dialogs_FloDar_SensorHeightCalcDialogViewModel_ErrorMessage,
                                            FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);
                    return;
                }

                IInstrumentProgramSettings programSettings = (IInstrumentProgramSettings)payload.InstProgramSettings;
                // Ports are numbered from 1 and the settings array from 0, so port 1 uses element
                // 0.
                IFloDarSettings floDarSettings = programSettings.FloDarSettings[SensorPortMgr.PortNumber - 1];
                DiagnosticData.PerformDistanceAdjustments(_sensorReading, floDarSettings.UltrasonicSensor, 
                                                            SensorPortMgr.FloDarSettings.USonicSensorType);
                // Setting SensorDistance through its setter also recalculates SensorHeight.
                SensorDistance = _sensorReading.Distance;
            }
            catch (Exception exception)
            {
                message = exception.ToString();
                _logger.Log(message, Category.Exception, Priority.High);

                var newException = new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.", FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber));
                throw newException;
            }
            finally
            {
                // The status shows the error text on failure and is cleared on success. Either way
                // the busy state, status timer and cursor are reset here, because this callback
                // ends the chain.
                if (message != String.Empty)
                {
                    StatusText = string.Format(Resources.FS950_Dialogs_FloDar_SensorHeightCalcDialogViewModel_ErrorMessage,
                                                FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar), SensorPortMgr.PortNumber);
                }
                else
                {
                    StatusText = String.Empty;
                }

                TakeSampleInProgress = false;
                StatusTimerIsEnabled = false;
                Mouse.OverrideCursor = null;
            }
        }
    }
}
