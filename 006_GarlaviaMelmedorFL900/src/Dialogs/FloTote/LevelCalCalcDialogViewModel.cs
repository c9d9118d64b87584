/*
 * Backs the Flo-Tote 3 level calibration calculator: the user takes a sample from the sensor port
 * and enters the actual level, and their difference is kept as LevelCalibration. Taking a sample
 * runs on a BackgroundWorker that waits for the FL900 connection, checks that the port reports a
 * Flo-Tote 3 level sensor and reads its data. Its completion handler then builds a diagnostic
 * record and sets SensorLevel. Setting SensorLevel or ActualLevel recalculates LevelCalibration at
 * once. While a sample runs, the take sample, OK and cancel commands are disabled, and OK writes
 * the value into the port's Flo-Tote 3 settings before closing.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Services;
using InstrumentConnection = Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.FL900.Programming;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Garlavia.Melmedor.FL900.DataFiles;

namespace Garlavia.Melmedor.FL900.Dialogs.FloTote
{
    using Properties = Garlavia.Melmedor.Infrastructure.Properties;

    /// <summary>
    /// Flo-Tote 3 LevelCal Calculator dialog view model.
    /// </summary>
    public class LevelCalCalcDialogViewModel : CalcDialogViewModelBase
    {
        #region Member Variables

        private readonly ILoggerFacade _logger;
        private readonly IFL900DialogService _fl900Dialog;

        /// <summary>
        /// Null until a sample succeeds, and reset to null at the start of each sample, so the
        /// diagnostic view command is off while a read is pending.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;

        /// <summary>
        /// Sensor reading with the port's LevelOffset already added (see GetLevel).
        /// </summary>
        private float _sensorLevel;
        private float _actualLevel;
        /// <summary>
        /// After either level setter runs, this equals ActualLevel minus SensorLevel; only OK
        /// copies it into the port settings.
        /// </summary>
        private float _levelCalibration;

        private bool _takeSampleInProgress;

        /// <summary>
        /// Commands are created lazily on first get. The setters below cast them back to
        /// DelegateCommand to refresh enablement, which also creates any command not yet read.
        /// </summary>
        private ICommand _viewFullSensorDiagnosticCommand;
        private ICommand _takeSampleCommand;
        private ICommand _okCommand;
        private ICommand _cancelCommand;

        #endregion


        #region Constructor

        /// <summary>
        /// Constructor for the LevelCalCalcDialogViewModel.
        /// </summary>
        /// <param name="sensorPortManager">The SensorPortManager object (the settings for a sensor port).</param>
        public LevelCalCalcDialogViewModel(SensorPortManager sensorPortManager) : base(sensorPortManager)
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fl900Dialog = ServiceLocator.Current.GetInstance<IFL900DialogService>();
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets/sets the SensorDiagnosticRecord of the most recently recieved diagnostic data.
        /// </summary>
        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get { return _currentDiagnosticRecord; }
            set
            {
                // Set through the property rather than the field so that
                // ViewFullSensorDiagnosticCommand, which is enabled only while this record is
                // non-null, is re-queried.
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets/sets the level reported by the sensor.
        /// </summary>
        public float SensorLevel
        {
            get { return _sensorLevel; }
            private set
            {
                // There is no equality check, so every set raises the change and recomputes
                // LevelCalibration.
                _sensorLevel = value;
                OnPropertyChanged("SensorLevel");
                // For example, ActualLevel 12.5 and a new SensorLevel 12.0 give LevelCalibration
                // 0.5; a sensor reading above the actual level gives a negative value.
                CalcLevelCal();
            }
        }

        /// <summary>
        /// Gets/sets the "actual" level.
        /// </summary>
        public float ActualLevel
        {
            get { return _actualLevel; }
            set
            {
                // This runs the same recompute as SensorLevel, so entering the actual level before
                // or after taking a sample gives the same result.
                _actualLevel = value;
                OnPropertyChanged("ActualLevel");
                CalcLevelCal();
            }
        }

        /// <summary>
        /// Gets/sets the level calibration value.
        /// </summary>
        /// <remarks>
        /// The level calibration value is calculated:
        /// <code>LevelCalibration = ActualLevel - SensorLevel</code>
        /// </remarks>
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
        /// Gets/sets the flag that determines if the Take Sample action is in progress.
        /// </summary>
        public bool TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }
            private set
            {
                // Raising CanExecuteChanged on all four commands makes bound buttons re-query;
                // take sample, OK and cancel are disabled while this is true.
                _takeSampleInProgress = value;
                OnPropertyChanged("TakeSampleInProgress");
                ((DelegateCommand)TakeSampleCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the MeasurementUnitType of the level base units.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit
        {
            // This base unit is fixed, whatever the port setting; LevelUserUnit below follows
            // SensorPortMgr.LevelUnit instead.
            get { return MeasurementUnitType.InH2O; }
        }

        /// <summary>
        /// Gets the MeasurementUnitType of the level user units.
        /// </summary>
        public MeasurementUnitType LevelUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit); }
        }

        /// <summary>
        /// Gets the short name of the level user units (e.g. "in" or "mm").
        /// </summary>
        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        #endregion


        #region Commands

        /// <summary>
        /// The command to view the full sensor diagnostic record.
        /// </summary>
        public ICommand ViewFullSensorDiagnosticCommand
        {
            get
            {
                return _viewFullSensorDiagnosticCommand ??
                       (_viewFullSensorDiagnosticCommand =
                        new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled));
            }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);

            // The record dialog is owned by the application's main window, not by this dialog.
            _fl900Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return (CurrentDiagnosticRecord != null);
        }


        /// <summary>
        /// Gets the command that initiates the take sample operation.
        /// </summary>
        public ICommand TakeSampleCommand
        {
            get
            {
                return _takeSampleCommand ?? (_takeSampleCommand =
                                              new DelegateCommand(TakeSample, CanTakeSample));
            }
        }

        private void TakeSample()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);

            DoTakeSample();
        }

        private bool CanTakeSample()
        {
            // Only one sample read runs at a time; the flag is cleared in the worker's completion
            // handler.
            return (!TakeSampleInProgress);
        }


        /// <summary>
        /// Gets the command that saves the calculated results and closes the dialog.
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                return _okCommand ??
                       (_okCommand =
                        new DelegateCommand(OkExecute, OkEnabled));
            }
        }

        /// <summary>
        /// Saves the calculated Level Calibration and closes the dialog.
        /// </summary>
        private void OkExecute()
        {
            // Saves whatever LevelCalibration holds now. If no sample was taken, SensorLevel is
            // still 0, so an ActualLevel of 12.5 is saved as 12.5.
            SensorPortMgr.FloTote3Settings.LevelCalibration = LevelCalibration;

            AppLogger.Log(string.Format(EnUsCulture, "LevelCalCalcDialogViewModel.OkExecute(). Level Calibration: {0}", LevelCalibration), 
                          Category.Debug, Priority.None);

            DoCloseWindow();
        }

        private bool OkEnabled()
        {
            return (!TakeSampleInProgress);
        }


        /// <summary>
        /// The command to closes the dialog without saving anything.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ??
                       (_cancelCommand =
                        new DelegateCommand(CancelExecute, CancelEnabled));
            }
        }

        private void CancelExecute()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);

            // Closes without touching SensorPortMgr, so the port keeps its previous
            // LevelCalibration.
            DoCloseWindow();
        }

        private bool CancelEnabled()
        {
            return (!TakeSampleInProgress);
        }

        #endregion


        #region Private Methods

        //  A diagnostic serialization record was read
        private void HandleDiagnosticRecord(IFileBody fileBody)
        {
            // A null body leaves CurrentDiagnosticRecord unchanged, which after the reset in
            // DoTakeSample means it stays null.
            if (fileBody == null)
            {
                return;
            }

            // The cast to TFloToteBody throws if the body is another IFileBody type; the caller's
            // catch turns that into the error status.
            var diagRecord = new SensorDiagnosticRecord
                                 {
                                     RecordTime = fileBody.Timestamp,
                                     InstrumentId = (short)TNBLInstrumentDescriptor.eInstrumentType.FloTote3,
                                     Sensor = (short)SensorType.FloTote3,
                                     Data = ((TFloToteBody)fileBody).ToXml(EnUsCulture)
                                 };

            CurrentDiagnosticRecord = diagRecord;
        }

        private void CalcLevelCal()
        {
            LevelCalibration = ActualLevel - SensorLevel;
        }

        private float GetLevel(IFloToteBody floToteBody)
        {
            // For example, a reported Level of 10.0 with a LevelOffset of 0.25 returns 10.25, so
            // the offset lowers LevelCalibration by the same 0.25.
            var result = floToteBody.Level;
            result += SensorPortMgr.FloTote3Settings.LevelOffset;
            return result;
        }

        //  Read sensor data
        private void DoTakeSample()
        {
            // The work runs off the UI thread. RunWorkerCompleted is raised on the starting
            // thread's synchronization context, which lets that handler set bound properties and
            // the cursor.
            var worker = new BackgroundWorker();

            //  DoWork event handler
            worker.DoWork += (sender, args) =>
                {
                    var workerArgs = args.Argument as List<object>;
                    // Only a List<object> argument is accepted. Returning here leaves Result null,
                    // and the completion handler then fails when reading the level and reports
                    // that as an error.
                    if (workerArgs == null)
                    {
                        return;
                    }

                    // Every failure is stored in args.Result instead of being thrown, so the
                    // completion handler tells success from failure by checking whether Result is
                    // an Exception.
                    try
                    {
                        //  Wait for a connection...
                        while ((FL900Connection.ConnectState != InstrumentConnection.ConnectState.Connected) &&
                               (FL900Connection.ConnectState != InstrumentConnection.ConnectState.Failed) &&
                               (FL900Connection.ConnectState != InstrumentConnection.ConnectState.Disconnected))
                        {
                            // Polls every 20 ms until the state is Connected or Failed, or
                            // Disconnected, when the read below throws. There is no timeout, so
                            // the worker keeps waiting while the state is anything else.
                            System.Threading.Thread.Sleep(20);
                        }

                        //  Validate the expected sensor type read from the port...
                        var instrumentDesc = FL900Connection.ReadInstrumentDescriptor();
                        // The port number is narrowed to byte, and the sensor type is looked up
                        // for that port in the instrument descriptor.
                        var sensorType = instrumentDesc.GetSensorType((byte)SensorPortMgr.PortNumber);
                        if (sensorType != TNBLSensorTypes.eSensorTypeID.FIOFloTote3Level)
                        {
                            var msg = string.Format("Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                                    TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FIOFloTote3Level),
                                    SensorPortMgr.PortNumber, TNBLSensorTypes.GetName(sensorType));

                            throw new InvalidOperationException(msg);
                        }

                        //  Read sensor data...
                        var sensorData = FL900Connection.GetSensorData((byte)SensorPortMgr.PortNumber, false) as IFloToteBody;
                        // The result is cast with 'as', so a body that is not an IFloToteBody
                        // arrives here as null and is treated like a failed read.
                        if (sensorData == null)
                        {
                            var msg = string.Format("Could not read data for the '{0}' on port {1}.",
                                                    TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FIOFloTote3Level),
                                                    SensorPortMgr.PortNumber);

                            throw new InvalidOperationException(msg);
                        }

                        args.Result = sensorData;
                    }
                    catch (Exception ex)
                    {
                        args.Result = ex;
                    }
                };

            //  RunWorkerCompleted event handler
            worker.RunWorkerCompleted += (sender, args) =>
                {
                    // Status is cleared first so the in-progress text disappears on both success
                    // and failure; an error message is set again at the end.
                    StatusTimerIsEnabled = false;
                    StatusText = string.Empty;

                    var errMsg = string.Empty;
                    if (args.Result is Exception)
                    {
                        // Exception.ToString includes the type, message and stack trace; this goes
                        // only to the log, and the user sees the localized message below.
                        errMsg = args.Result.ToString();
                    }
                    else
                    {
                        try
                        {
                            var sensorData = (IFloToteBody)args.Result;
                            // The diagnostic record is built before SensorLevel is set, so if the
                            // conversion throws, the level and LevelCalibration keep their
                            // previous values.
                            HandleDiagnosticRecord(sensorData);

                            SensorLevel = GetLevel(sensorData);
                        }
                        catch (Exception ex)
                        {
                            errMsg = ex.ToString();
                        }
                    }

                    // Runs on every path, re-enabling the commands and restoring the cursor even
                    // after an error.
                    TakeSampleInProgress = false;
                    Mouse.OverrideCursor = null;

                    //  Error with take sample operation
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        AppLogger.Log(errMsg, Category.Exception, Priority.High);

                        // The text shown replaces the full exception text and is formatted with
                        // the sensor name and port number.
                        errMsg = string.Format(Properties.Resources.FL900_Dialogs_FloTote_LevelCalCalcDialogViewModel_ErrorMessage,
                            TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FIOFloTote3Level), SensorPortMgr.PortNumber);

                        StatusText = errMsg;
                    }
                };

            var logStr = string.Format("LevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.",
                TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FIOFloTote3Level), 
                SensorPortMgr.PortNumber);
            AppLogger.Log(logStr, Category.Info, Priority.None);

            // The flag and wait cursor are set before RunWorkerAsync, so no second sample, OK or
            // cancel can be issued while the read is pending.
            TakeSampleInProgress = true;
            StatusText = Properties.Resources.FL900_Dialogs_FloTote_LevelCalCalcDialogViewModel_StatusText;
            StatusTimerIsEnabled = true;
            Mouse.OverrideCursor = Cursors.Wait;

            //  Reset the Current Diagnostic Record
            CurrentDiagnosticRecord = null;

            var argumentList = new List<object>
                           {
                               FL900Connection
                           };

            // Returns at once; results arrive through the RunWorkerCompleted handler above.
            worker.RunWorkerAsync(argumentList);
        }

        #endregion
    }
}
