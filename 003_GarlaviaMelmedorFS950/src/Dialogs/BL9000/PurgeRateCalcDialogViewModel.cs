/*
 * Drives a BL9000 dialog that runs a bubbler manual purge on the dialog's port and edits the
 * port's US9000 settings. Take Sample starts the purge on a BackgroundWorker. Purge blocks that
 * worker until the logger's completion callback delivers an exception or null, and the completed
 * handler then clears the busy state and shows any error. ActualLevel and SensorDistance feed
 * ZeroLevelDistance as their sum, and the user may pick one of two sensor types. OK copies
 * ZeroLevelDistance and the chosen sensor into US9000Settings; Cancel closes without writing
 * either.
 */
using Garlavia.Melmedor.FS950.SensorDiagnostics;
using Garlavia.Melmedor.FS950.ExtensionMethods;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950.FileLog;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.FS950.DataFiles;
using Garlavia.Melmedor.FS950.Programming;
using System.ComponentModel;
using System.Collections.Generic;
using Garlavia.Melmedor.FS950.Comparables;
using System.Windows;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

namespace Garlavia.Melmedor.FS950.Dialogs.BL9000
{
    /// <summary>
    /// Uses the port manager, connection, status text, status timer and window closing from
    /// CalcDialogViewModelBase.
    /// </summary>
    public class PurgeRateCalcDialogViewModel : CalcDialogViewModelBase
    {
        #region Fields

        private readonly ILoggerFacade _logger;
        private readonly IFS950DialogService _fs950Dialog;
        private SensorDiagnosticRecord _currentDiagnosticRecord;
        private float _actualLevel;
        /// <summary>
        /// Added to ActualLevel to give ZeroLevelDistance.
        /// </summary>
        private float _sensorDistance;
        /// <summary>
        /// The derived value that OK writes to US9000Settings.ZeroLevelDistance.
        /// </summary>
        private float _zeroLevelDistance;
        /// <summary>
        /// The user's pick. It stays null until the user selects, and until then SelectedSensorType
        /// falls back to the stored sensor.
        /// </summary>
        private US9000SensorTypeComparable _selectedSensorType;
        private bool _takeSampleInProgress;
        private ICommand _viewFullSensorDiagnosticCommand;
        private ICommand _takeSampleCommand;
        private ICommand _okCommand;
        private ICommand _cancelCommand;

        #endregion

        #region Constructors

        public PurgeRateCalcDialogViewModel(SensorPortManager sensorPortManager)
            : base(sensorPortManager)
        {
            // Services come from ServiceLocator, so the container must be set up first. The sensor
            // choices are fixed at Q45 and Q70 for the dialog's lifetime.
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fs950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();
            //get sensors for US
            this.USSensorTypeList = new List<US9000SensorTypeComparable>()
            {
                new US9000SensorTypeComparable(Modbus.Garlavia.FS950.Enumerations.Us9000SensorType.Q45),
                new US9000SensorTypeComparable(Modbus.Garlavia.FS950.Enumerations.Us9000SensorType.Q70)
            };
        }

        #endregion

        #region Properties

        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get { return _currentDiagnosticRecord; }

            set
            {
                _currentDiagnosticRecord = value;

                // Make sure the View full sensor diagnostic button state is refreshed.
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Choices for SelectedSensorType, filled once in the constructor.
        /// </summary>
        public List<US9000SensorTypeComparable> USSensorTypeList { get;  private set; }

        public US9000SensorTypeComparable SelectedSensorType
        {
            get
            {
                // Until the user picks one, the stored sensor; null when it is neither of the two
                // types in USSensorTypeList.
                return _selectedSensorType ?? this.USSensorTypeList.Where(x => x.SensorType == this.SensorPortMgr.US9000Settings.Sensor).FirstOrDefault();
            }
            set
            {
                // Kept here until OK writes it to the port settings, so Cancel discards it.
                _selectedSensorType = value;
                OnPropertyChanged("SelectedSensorType");
            }
        }
       

        public float ActualLevel
        {
            get
            {
                return _actualLevel;
            }

            // Each edit recomputes ZeroLevelDistance. Example: an ActualLevel of 2 with a
            // SensorDistance of 10 gives 12.
            set
            {
                _actualLevel = value;
                OnPropertyChanged("ActualLevel");
                CalcLevelCal();
            }
        }

        public float SensorDistance
        {
            get
            {
                return _sensorDistance;
            }

            // Also recomputes ZeroLevelDistance, so a change to either input keeps the sum
            // current.
            private set
            {
                _sensorDistance = value;
                OnPropertyChanged("SensorDistance");
                CalcLevelCal();
            }
        }

        public float ZeroLevelDistance
        {
            get
            {
                return _zeroLevelDistance;
            }

            // Only CalcLevelCal assigns it. The change notification lets the view show the new
            // sum.
            private set
            {
                _zeroLevelDistance = value;
                OnPropertyChanged("ZeroLevelDistance");
            }
        }

        public bool TakeSampleInProgress
        {
            get
            {
                return _takeSampleInProgress;
            }

            // TakeSample, OK and Cancel all test this flag in their CanExecute, so each change
            // makes the buttons re-query their state.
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

        public Garlavia.Melmedor.DataModel.MeasurementUnitType LevelBaseUnit
        {
            get { return Garlavia.Melmedor.DataModel.MeasurementUnitType.InH2O68F; }
        }

        /// <summary>
        /// Mapped from the port manager's stored LevelUnit; LevelUserUnitText is its short name.
        /// </summary>
        public Garlavia.Melmedor.DataModel.MeasurementUnitType LevelUserUnit
        {
            get { return Garlavia.Melmedor.FS950.Converters.MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit); }
        }
        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }
        #endregion

        #region Commands

        public ICommand ViewFullSensorDiagnosticCommand
        {
            get
            {
                // Created lazily on first read and then reused, so the DelegateCommand casts in
                // the setters get this same instance.
                return _viewFullSensorDiagnosticCommand ??
                       (_viewFullSensorDiagnosticCommand =
                        new DelegateCommand(ViewFullSensorDiagnosticExecute,
                                            ViewFullSensorDiagnosticEnabled));
            }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
            // Opens the full diagnostic dialog for CurrentDiagnosticRecord, owned by the main
            // window.
            _fs950Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return CurrentDiagnosticRecord != null;
        }

        public ICommand TakeSampleCommand
        {
            get { return _takeSampleCommand ?? (_takeSampleCommand = new DelegateCommand(TakeSample, CanTakeSample)); }
        }

        private void TakeSample()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);

            DoTakeSample();
        }

        private bool CanTakeSample()
        {
            return TakeSampleInProgress == false;
        }

        public ICommand OkCommand
        {
            get
            {
                return this._okCommand ??
                       (this._okCommand = new DelegateCommand(OkExecute, OkEnabled));
            }
        }

        private void OkExecute()
        {
            // ZeroLevelDistance is always written. The sensor type is written only when
            // SelectedSensorType resolves, so a stored sensor outside the two choices, with no
            // pick made, leaves Sensor unchanged.
            SensorPortMgr.US9000Settings.ZeroLevelDistance = ZeroLevelDistance;
            if (this.SelectedSensorType != null)
                SensorPortMgr.US9000Settings.Sensor = this.SelectedSensorType.SensorType;
            AppLogger.Log(String.Format(EnUsCulture, "LevelCalCalcDialogViewModel.OkExecute(). Sensor Distance: {0}", ZeroLevelDistance), Category.Debug, Priority.None);
            DoCloseWindow();
        }

        private bool OkEnabled()
        {
            // OK has no range check here; only a running purge disables it.
            return TakeSampleInProgress == false;
        }

        public ICommand CancelCommand
        {
            get
            {
                return this._cancelCommand ??
                       (this._cancelCommand = new DelegateCommand(CancelExecute, CancelEnabled));
            }
        }

        private void CancelExecute()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);

            DoCloseWindow();
        }

        private bool CancelEnabled()
        {
            return TakeSampleInProgress == false;
        }

        #endregion

        #region Private Functions
        private void HandleDiagnosticRecord(IFileLogRecord fileBody)
        {
            if (fileBody == null)
                return;

            var diagRecord = new SensorDiagnosticRecord
            {
                RecordTime = fileBody.RecordTime,
                InstrumentId = (short)Garlavia.Melmedor.DataModel.InstrumentType.FL1500,
                Sensor = (short)Modbus.Garlavia.FS950.Enumerations.SensorType.US9000,
                Data = ((Us9000RecordBody)fileBody.RecordBody).ToXml(EnUsCulture)
            };

            CurrentDiagnosticRecord = diagRecord;
        }


        /// <summary>
        /// Attaches the worker's handlers, marks the dialog busy with status text, timer and wait
        /// cursor, and clears the diagnostic record. It then starts the worker with the connection
        /// in a one-item list.
        /// </summary>
        private void DoTakeSample()
        {
            var backgroundWorker = new BackgroundWorker();

            // The worker starts the purge on the dialog's port through the connection it is handed.
            backgroundWorker.DoWork += (sender, args) =>
            {
                // Purge returns a failure as a value rather than throwing, so the completed
                // handler finds it in Result.
                args.Result = Purge((IFS950Connection)((List<object>)args.Argument)[0]);
            };

            // Called when the background worker has completed
            backgroundWorker.RunWorkerCompleted += (sender, args) =>
            {
                // RunWorkerCompleted runs on the context captured by RunWorkerAsync, here the UI
                // thread, so it can reset bound properties and the cursor. The status text is
                // cleared first and is replaced below only when the purge failed.
                StatusTimerIsEnabled = false;
                StatusText = string.Empty;

                string errorMessage = string.Empty;

                // A null result means success. An Exception result is logged and then replaced by
                // the localized message naming the sensor and port.
                if (args.Result is Exception)
                {
                    errorMessage = args.Result.ToString();
                }

                TakeSampleInProgress = false;

                Mouse.OverrideCursor = null;

                if (String.IsNullOrEmpty(errorMessage) == false)
                {
                    AppLogger.Log(errorMessage, Category.Exception, Priority.High);

                    errorMessage = string.Format(Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Dialogs_US9000_LevelCalCalcDialogViewModel_ErrorMessage,
                        FS950SensorTypes.GetName(Modbus.Garlavia.FS950.Enumerations.SensorType.US9000), SensorPortMgr.PortNumber);

                    StatusText = errorMessage;
                }
            };

            string readingStatus = String.Format("LevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.",
                                                 Modbus.Garlavia.FS950.Enumerations.SensorType.US9000.GetName(), SensorPortMgr.PortNumber);
            AppLogger.Log(readingStatus, Category.Info, Priority.None);

            // Setting the busy flag disables Take Sample, OK and Cancel until the completed
            // handler clears it.
            TakeSampleInProgress = true;

            StatusText = Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Dialogs_US9000_LevelCalCalcDialogViewModel_StatusText;
            StatusTimerIsEnabled = true;

            Mouse.OverrideCursor = Cursors.Wait;

            //  Clear out the diagnostic data.
            CurrentDiagnosticRecord = null;

            // Now that everything is set up, request that the background worker run.
            var parameters = new List<object>() { this.FS950Connection };
            // The connection is read here on the calling thread and handed to the worker as its
            // argument.
            backgroundWorker.RunWorkerAsync(parameters);
        }

        /// <summary>
        /// Starts the purge on the dialog's port and waits for the logger's answer, posted to the thread pool
        /// (the worker's thread has no synchronization context). Returns the failure, or null.
        /// </summary>
        private Exception Purge(IFS950Connection connection)
        {
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            // Completed once by the purge callback with payload.Exception; a null value means
            // success.
            var answer = new TaskCompletionSource<Exception>();
            string message;
            connection.BubblerManualPurge(SensorPortMgr.PortNumber,
                new CompletionStatus<ReadSensorDiagnosticPayload>(payload => answer.SetResult(payload.Exception)), out message);
            // Reading Result blocks the worker thread until the callback calls SetResult.
            return answer.Task.Result;
        }

        private void CalcLevelCal()
        {
            // A plain sum of the two inputs; each call raises a change for ZeroLevelDistance.
            ZeroLevelDistance =  ActualLevel + SensorDistance;
    
        }


        #endregion

    }
}
