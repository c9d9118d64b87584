/*
 * Works out a site coefficient for the FLO_TOTE_3 sensor on one port from a sampled reading and a
 * velocity the user enters. A BackgroundWorker reads one sample from the instrument. Its
 * completion handler keeps the whole body in _sampleResult, shows the body's Velocity, and stores
 * it as a diagnostic record. CalcSiteCoef runs whenever the sensor or actual velocity changes: it
 * takes level and point velocity from the stored sample, computes a flow for the configured
 * primary device, and passes everything to the shared site coefficient routine. OK writes the
 * result to the FloTote 3 settings; cancel closes without writing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using InstrumentConnection = Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.PrimaryDevice;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using System.ComponentModel;

namespace Garlavia.Melmedor.FL900.Dialogs.FloTote
{
    /// <summary>
    /// Site Coefficient Calc Dialog ViewModel
    /// </summary>
    public class SiteCoefCalcDialogViewModel : CalcDialogViewModelBase
    {
        private readonly ILoggerFacade _logger;
        private readonly IFL900DialogService _fl900Dialog;
        /// <summary>
        /// Last successfully read sample body; while it is null, CalcSiteCoef forces the
        /// coefficient to 0. A failed read leaves the previous sample in place.
        /// </summary>
        private IFloToteBody _sampleResult;

        public SiteCoefCalcDialogViewModel(SensorPortManager sensorPortManager) : base(sensorPortManager)
        {
            // Resolved from the service locator, so both services must be registered before
            // construction.
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _fl900Dialog = ServiceLocator.Current.GetInstance<IFL900DialogService>();
            _sampleResult = null;
        }
                        
        #region FL900 Diagnostic (Properties + Event)

        private SensorDiagnosticRecord _currentDiagnosticRecord;

        /// <summary>
        /// Gets or sets the current diagnostic record.
        /// </summary>
        /// <value>The current diagnostic record.</value>
        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get
            { return _currentDiagnosticRecord; }
            set
            {
                // Re-queries the view-diagnostic command, which is enabled only while a record is
                // present.
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        #endregion //FL900 Diagnostic (Properties + Event)

        /// <summary>
        /// The former name was SensorVelocityFtpm...but the units are user defined - therefore the name
        /// is no longer appropriate. Just call it 'SensorVelocity'.
        /// </summary>
        private float _sensorVelocityFps;

        /// <summary>
        /// Gets or sets the sensor velocity (user defined units).
        /// The var name is SensorVelocityFps, but the actual units is user defined...
        /// This is the velocity measured by the sensor.
        /// </summary>
        /// <value>The sensor velocity fps.</value>
        public float SensorVelocityFps
        {
            get { return _sensorVelocityFps; }
            private set
            {
                // Set only by the completion handler after _sampleResult holds the new body, so
                // the CalcSiteCoef call below uses the sample just read. With no equality check,
                // every sample recomputes.
                _sensorVelocityFps = value;
                OnPropertyChanged("SensorVelocityFps");
                CalcSiteCoef();
            }
        }

        private float _actualVelocityFps;

        /// <summary>
        /// Gets or sets the actual velocity fps.
        /// The var name is ActualVelocityFps, but the actual units is user defined...
        /// This is the velocity the user can enter via a keyboard.
        /// </summary>
        /// <value>The actual velocity fps.</value>
        public float ActualVelocityFps
        {
            get { return _actualVelocityFps; }
            set
            {
                // User input that recomputes at once, but gives 0 until a sample with a level of
                // at least 0.01 has been read.
                _actualVelocityFps = value;
                OnPropertyChanged("ActualVelocityFps");
                CalcSiteCoef();
            }
        }

        private float _siteCoefficient;

        /// <summary>
        /// Gets or sets the site coefficient.
        /// </summary>
        /// <value>The site coefficient.</value>
        public float SiteCoefficient
        {
            get { return _siteCoefficient; }
            private set
            {
                // Written only by CalcSiteCoef; OkExecute copies it to the settings.
                _siteCoefficient = value;
                OnPropertyChanged("SiteCoefficient");
            }
        }

        private bool _takeSampleInProgress;

        /// <summary>
        /// Gets or sets a value indicating whether [take sample in progress].
        /// </summary>
        /// <value><c>true</c> if [take sample in progress]; otherwise, <c>false</c>.</value>
        public bool TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }
            private set
            {
                _takeSampleInProgress = value;

                // Take-sample, OK and cancel can run only while this is false, so the commands are
                // re-queried on each change.
                OnPropertyChanged("TakeSampleInProgress");
                ((DelegateCommand)TakeSampleCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();

                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        public MeasurementUnitType VelocityBaseUnit
        {
            // Fixed base unit, while VelocityUserUnit re-reads the port manager's VelocityUnit
            // each time it is read.
            get { return MeasurementUnitType.FeetPerSecond; }
        }
        public MeasurementUnitType VelocityUserUnit
        {
            get
            { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.VelocityUnit); }
        }

        public string VelocityUserUnitText
        {
            get { return VelocityUserUnit.GetShortName(); }
        }

        #region Commands
        #region -- ViewFullSensorDiagnosticCommand --

        private ICommand _viewFullSensorDiagnosticCommand;
        /// <summary>
        /// Command to view the full sensordiagnostic
        /// </summary>
        public ICommand ViewFullSensorDiagnosticCommand
        {
            get
            {
                // Built lazily and then reused; the DelegateCommand casts in the property setters
                // depend on this getter.
                return _viewFullSensorDiagnosticCommand ?? (_viewFullSensorDiagnosticCommand =
                new DelegateCommand(ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled));
            }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log("SiteCoefCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
            // Shows the last sample's record in a dialog owned by the main window.
            _fl900Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            return CurrentDiagnosticRecord != null;
        }
        #endregion // ViewFullSensorDiagnosticCommand

        #region -- TakeSampleCommand --
        private ICommand _takeSampleCommand;
        /// <summary>
        /// Gets the take sample command.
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
            AppLogger.Log("SiteCoefCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None);
            
            DoTakeSample();
        }

        private bool CanTakeSample()
        {
            // False during a read, so a second worker cannot start while one runs.
            return !TakeSampleInProgress;
        }
        #endregion -- TakeSampleCommand --

        #region -- OkCommand --
        private ICommand _okCommand;
        /// <summary>
        /// Gets the OK command.
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                return _okCommand ?? (_okCommand =
                new DelegateCommand(OkExecute, OkEnabled));
            }
        }

        private void OkExecute()
        {
            // Stores the coefficient currently shown; without a sample this is 0.
            SensorPortMgr.FloTote3Settings.SiteCoefficient = SiteCoefficient;
            AppLogger.Log(string.Format(EnUsCulture,
                "SiteCoefCalcDialogViewModel.OkExecute(). Site Coefficient: {0}", SiteCoefficient),
                Category.Debug, Priority.None);
            
            DoCloseWindow();
        }

        private bool OkEnabled()
        {
            return !TakeSampleInProgress;
        }
        #endregion -- OkCommand --

        #region -- CancelCommand --
        private ICommand _cancelCommand;

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand =
                new DelegateCommand(CancelExecute, CancelEnabled));
            }
        }

        private void CancelExecute()
        {
            AppLogger.Log("SiteCoefCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None);
            
            // Closes without touching FloTote3Settings.
            DoCloseWindow();
        }

        private bool CancelEnabled()
        {
            return !TakeSampleInProgress;
        }
        #endregion -- CancelCommand --
        #endregion // Commands

        private void HandleDiagnosticRecord(IFileBody fileBody)
        {
            // A null body leaves the previous record as it was.
            if (fileBody == null) return;

            // The body must be a TFloToteBody for the XML cast; otherwise InvalidCastException,
            // which the completion handler catches and reports as a failed read.
            var dr = new SensorDiagnosticRecord
            {
                RecordTime = fileBody.Timestamp,
                InstrumentId = (short)TNBLDefinitions.eInstrumentTypeID.FLSeriesInstrument,
                Sensor = (short)TNBLDefinitions.eSensorTypeID.FLO_TOTE_3,
                Data = ((TFloToteBody)fileBody).ToXml(EnUsCulture)
            };

            CurrentDiagnosticRecord = dr;
        }

        private void CalcSiteCoef()
        {
            // Nothing to compute before the first successful sample.
            if (_sampleResult == null)
            {
                SiteCoefficient = 0f;
                return;
            }
            float lvlFeet = _sampleResult.Level;
            // For example, a sampled Level of 0.005 gives a coefficient of 0 without calling the
            // calculation routine.
            if (lvlFeet < 0.01)
            {
                SiteCoefficient = 0f;
                return;  // if no level, don't want to have difference of zero...
            }
            // Uses the sample's PointVelocity, not the Velocity shown in SensorVelocityFps, as the
            // sensor velocity.
            float sensVelInFpS = _sampleResult.PointVelocity;
            float actVelInFpS = ActualVelocityFps;
            // The Sediment setting is passed through unchanged as methodCal.
            float methodCal = SensorPortMgr.FloTote3Settings.Sediment;

            #region Calulate Flow (We need the difference between what the device thinks the value is and some other value)
            double flwfpm;
            // Flow from the sampled level and the user's actual velocity for the two device types
            // handled; each Initialize uses one or two device argument values and zeros for the
            // rest.
            switch (SensorPortMgr.FlowSettings.PrimaryDeviceId)
            {
                case PrimaryDeviceType.CircularPipe:
                    {
                        var primDev = new AreaVelCirc();
                        primDev.Initialize(SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue1, 0, 0, 0, 0);
                        primDev.CalculateFlow(out flwfpm, lvlFeet, actVelInFpS);
                    }
                    break;
                case PrimaryDeviceType.RectCpSemicircularBottom:
                    {
                        var primDev = new AreaVelRect();
                        primDev.Initialize(SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue1, SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue2, 0, 0, 0);
                        primDev.CalculateFlow(out flwfpm, lvlFeet, actVelInFpS);
                    }
                    break;
                default:
                    // Any other device type gets a fixed flow of 1000 instead of a calculated one.
                    flwfpm = 1000;
                    break;
            }
            // Cubic feet per minute to per second: the default 1000 becomes about 16.67. The
            // result is passed to CalcSiteCoefficient as a float.
            double vel = DataConverter.Convert(flwfpm, MeasurementUnitType.CubicFeetPerMinute, MeasurementUnitType.CubicFeetPerSecond);
            #endregion
            
            // Same device split as above: circular pipe passes only the first argument value,
            // rectangular passes both, and any other type passes zeros for both.
            switch (SensorPortMgr.FlowSettings.PrimaryDeviceId)
            {
                case PrimaryDeviceType.CircularPipe:
                    SiteCoefficient = Garlavia.Melmedor.Infrastructure.Sensor.FloTote3.SiteCoefficient.CalcSiteCoefficient(
                        actVelInFpS, sensVelInFpS, lvlFeet, (float)vel, methodCal,
                        SensorPortMgr.FlowSettings.PrimaryDeviceId,
                        SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue1, 0);
                    break;
                case PrimaryDeviceType.RectCpSemicircularBottom:
                    SiteCoefficient = Garlavia.Melmedor.Infrastructure.Sensor.FloTote3.SiteCoefficient.CalcSiteCoefficient(
                        actVelInFpS, sensVelInFpS, lvlFeet, (float)vel, methodCal,
                        SensorPortMgr.FlowSettings.PrimaryDeviceId,
                        SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue1,
                        SensorPortMgr.FlowSettings.PrimaryDeviceArgumentValue2);
                    break;
                default:
                    SiteCoefficient = Garlavia.Melmedor.Infrastructure.Sensor.FloTote3.SiteCoefficient.CalcSiteCoefficient(
                        actVelInFpS, sensVelInFpS, lvlFeet, (float)vel, methodCal,
                        SensorPortMgr.FlowSettings.PrimaryDeviceId, 0, 0);
                    break;
            }
        }

        private void DoTakeSample()
        {
            // One worker per sample; both handlers are attached before RunWorkerAsync at the end
            // of this method.
            var bg = new BackgroundWorker();
            bg.DoWork += (sender, args) =>
            {
                // The list built at the end of this method always passes this test.
                if (!(args.Argument is List<object>)) return;

                try
                {
                    // Polls every 20 ms until the connection reports Closed or ReadsSuspended, or
                    // is lost, when the read below throws; there is no timeout, so this waits
                    // indefinitely otherwise.
                    while (FL900Connection.ConnectState != InstrumentConnection.ConnectState.Closed
                        && FL900Connection.ConnectState != InstrumentConnection.ConnectState.ReadsSuspended
                        && FL900Connection.ConnectState != InstrumentConnection.ConnectState.Disconnected)
                    {
                        // The sleep blocks only the worker thread, so the dialog stays responsive.
                        Thread.Sleep(20);
                    }

                    // Confirms the port reports a FLO_TOTE_3 before reading; any other type
                    // becomes an InvalidOperationException naming both sensor types.
                    TNBLSensorTypes.eSensorTypeID sensor = FL900Connection.ReadInstrumentDescriptor()
                        .GetSensorType((byte)SensorPortMgr.PortNumber);
                    if (sensor != TNBLSensorTypes.eSensorTypeID.FLO_TOTE_3)
                    {
                        throw (new InvalidOperationException(
                            string.Format("Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                            TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FLO_TOTE_3),
                            SensorPortMgr.PortNumber, TNBLSensorTypes.GetName(sensor))));
                    }

                    // The 'as' cast gives null for any other body type, and the next check reports
                    // that.
                    var body = FL900Connection.GetSensorData((byte)SensorPortMgr.PortNumber, false) as IFloToteBody;

                    if (body == null)
                    {
                        throw (new InvalidOperationException(
                            string.Format("Could not read data for the '{0}' on port {1}.",
                            TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FLO_TOTE_3),
                            SensorPortMgr.PortNumber)));
                    }

                    args.Result = body;
                }
                catch (Exception ex)
                {
                    // Every failure, including those thrown above, is returned as the Result
                    // object rather than rethrown.
                    args.Result = ex;
                }
            };

            // Raised on the thread that called RunWorkerAsync, so bound properties and the cursor
            // can be set here; the status text and timer are reset first on every outcome.
            bg.RunWorkerCompleted += (sender, args) =>
            {
                StatusTimerIsEnabled = false;
                StatusText = string.Empty;

                string errMsg = string.Empty;
                // Stored exceptions land here; errors while applying a good sample are caught in
                // the else branch, so both paths fill errMsg.
                if (args.Result is Exception)
                {
                    errMsg = args.Result.ToString();
                }
                else
                {
                    try
                    {
                        // Stored before SensorVelocityFps is set, because that setter calls
                        // CalcSiteCoef, which reads _sampleResult.
                        _sampleResult = (IFloToteBody)args.Result;

                        // The record is set before the velocity, so it stays viewable if a later
                        // step throws.
                        HandleDiagnosticRecord(_sampleResult);

                        SensorVelocityFps = _sampleResult.Velocity;
                    }
                    catch (Exception ex)
                    {
                        errMsg = ex.ToString();
                    }
                }

                // Cleared on success and failure alike, which re-enables the three gated commands.
                TakeSampleInProgress = false;
                // Removes the wait cursor set when the read started.
                Mouse.OverrideCursor = null;

                if (string.IsNullOrEmpty(errMsg))
                {
                    // success!
                    return;
                }

                // The full exception text is logged; the user sees only the formatted resource
                // message with the sensor name and port.
                AppLogger.Log(errMsg, Category.Exception, Priority.High);
                errMsg = string.Format(Resources.FL900_Dialogs_FloTote_SiteCoefCalcDialogViewModel_ErrorMessage,
                    TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FLO_TOTE_3),
                    SensorPortMgr.PortNumber);
                StatusText = errMsg;
            };

            // Start work...
            string s = string.Format("SiteCoefCalcDialogViewModel: Start read from '{0}' on port {1}.",
                TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.FLO_TOTE_3), SensorPortMgr.PortNumber);
            AppLogger.Log(s, Category.Info, Priority.None);

            // Set before starting, so a repeated take-sample click is refused while this read
            // runs.
            TakeSampleInProgress = true;

            StatusText = Resources.FL900_Dialogs_FloTote_SiteCoefCalcDialogViewModel_StatusText;
            StatusTimerIsEnabled = true;

            // Application-wide wait cursor until the completion handler clears it.
            Mouse.OverrideCursor = Cursors.Wait;

            // Drops the old record, so the diagnostic command stays disabled until this read
            // completes.
            CurrentDiagnosticRecord = null;

            var arguments = new List<object> {
				FL900Connection
			};

            // Returns at once; DoWork runs on a thread-pool thread.
            bg.RunWorkerAsync(arguments);
        }
    }
}
