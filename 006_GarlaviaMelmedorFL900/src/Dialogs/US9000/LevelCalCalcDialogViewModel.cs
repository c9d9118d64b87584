/*
 * Works out a US9000 zero level distance from one sensor distance sample and an entered actual
 * level. Take Sample reads the sensor on a BackgroundWorker and feeds the filtered distance and a
 * diagnostic record back into the bound properties. Any change to SensorDistance or ActualLevel
 * recomputes ZeroLevelDistance. OK writes that value into the port's US9000 settings and closes
 * the window. While a sample is running, TakeSampleInProgress disables Take Sample, OK, Cancel and
 * the diagnostic viewer together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using InstrumentConnection = Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;

namespace Garlavia.Melmedor.FL900.Dialogs.US9000
{
    using Properties = Garlavia.Melmedor.Infrastructure.Properties;

    /// <summary>
    /// US9000 LevelCal Calculator dialog view model. It works out the zero level distance from one
    /// sensor distance sample and an entered actual level; OK writes it to the port's US9000
    /// settings.
    /// </summary>
    public class LevelCalCalcDialogViewModel : CalcDialogViewModelBase
    {
        #region Member Variables

        /// <summary>
        /// Resolved from the service locator in the constructor; used only to open the sensor
        /// diagnostic dialog.
        /// </summary>
        private readonly IFL900DialogService _fl900Dialog;
        /// <summary>
        /// Holds the record built from the latest successful sample; it is null before the first
        /// sample and while a sample runs.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;
        private float _sensorDistance;
        private float _actualLevel;
        /// <summary>
        /// Starts from the stored settings value, so OK without a new sample or edit writes back
        /// the same number.
        /// </summary>
        private float _zeroLevelDistance;
        private bool _takeSampleInProgress;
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
            _fl900Dialog = ServiceLocator.Current.GetInstance<IFL900DialogService>();
            // The sum is not computed here, so the stored value stays in place until
            // SensorDistance or ActualLevel is set. For example, entering an ActualLevel of 1.2
            // before any sample gives 0 + 1.2 = 1.2.
            _zeroLevelDistance = SensorPortMgr.US9000Settings.ZeroLevelDistance;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The record bound to the diagnostic viewer. It raises no property-change notification.
        /// </summary>
        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get { return _currentDiagnosticRecord; }
            set
            {
                // After storing the record, the setter re-checks the diagnostic command, whose
                // CanExecute requires a non-null record.
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the distance from the sensor to the water reported by the sensor.
        /// </summary>
        public float SensorDistance
        {
            get { return _sensorDistance; }
            private set
            {
                _sensorDistance = value;
                OnPropertyChanged("SensorDistance");
                // Recalculates on every sample. For example, 3.5 plus an ActualLevel of 1.25 gives
                // 4.75.
                CalcZeroLevelDistance();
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
                _actualLevel = value;
                OnPropertyChanged("ActualLevel");
                // Recalculates on every edit, so the displayed result follows the entered level.
                CalcZeroLevelDistance();
            }
        }

        /// <summary>
        /// Gets the zero level distance: <code>ZeroLevelDistance = SensorDistance + ActualLevel</code>
        /// </summary>
        public float ZeroLevelDistance
        {
            get { return _zeroLevelDistance; }
            private set
            {
                _zeroLevelDistance = value;
                OnPropertyChanged("ZeroLevelDistance");
            }
        }

        /// <summary>
        /// One flag controls all four commands.
        /// </summary>
        public bool TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }
            private set
            {
                // The setter reads each command property, which creates any command not yet built.
                // The DelegateCommand casts hold because every getter creates a DelegateCommand.
                _takeSampleInProgress = value;
                OnPropertyChanged("TakeSampleInProgress");
                ((DelegateCommand)TakeSampleCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        public MeasurementUnitType LevelUserUnit
        {
            // The unit comes from the port's configured level unit, converted to a
            // MeasurementUnitType.
            get { return MeasurementUnitConverter.GetUnitType(SensorPortMgr.LevelUnit); }
        }

        public string LevelUserUnitText
        {
            // Short name of LevelUserUnit, for labels beside the level values.
            get { return LevelUserUnit.GetShortName(); }
        }

        #endregion

        #region Commands

        public ICommand ViewFullSensorDiagnosticCommand
        {
            get
            {
                // Commands are created on first access and reused afterwards.
                return _viewFullSensorDiagnosticCommand ??
                       (_viewFullSensorDiagnosticCommand = new DelegateCommand(ViewFullSensorDiagnosticExecute, () => CurrentDiagnosticRecord != null));
            }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            AppLogger.Log("LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None);
            // The dialog is owned by the application's main window and shows the record from the
            // last sample.
            _fl900Dialog.ShowSensorDiagnosticDialog(Application.Current.MainWindow, CurrentDiagnosticRecord);
        }

        public ICommand TakeSampleCommand
        {
            get { return _takeSampleCommand ?? (_takeSampleCommand = new DelegateCommand(DoTakeSample, () => !TakeSampleInProgress)); }
        }

        public ICommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new DelegateCommand(OkExecute, () => !TakeSampleInProgress)); }
        }

        /// <summary>
        /// Saves the calculated zero level distance and closes the dialog.
        /// </summary>
        private void OkExecute()
        {
            // The settings are written before the window closes.
            SensorPortMgr.US9000Settings.ZeroLevelDistance = ZeroLevelDistance;
            // Formatting with EnUsCulture keeps the logged number's decimal separator the same on
            // every machine.
            AppLogger.Log(string.Format(EnUsCulture, "LevelCalCalcDialogViewModel.OkExecute(). Zero Level Distance: {0}", ZeroLevelDistance),
                          Category.Debug, Priority.None);
            DoCloseWindow();
        }

        public ICommand CancelCommand
        {
            // Cancel only closes the window and writes nothing to the settings.
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(DoCloseWindow, () => !TakeSampleInProgress)); }
        }

        #endregion

        #region Private Methods

        private void CalcZeroLevelDistance()
        {
            // Both operands are in the port's level unit, whichever setter triggered the call.
            ZeroLevelDistance = SensorDistance + ActualLevel;
        }

        private void HandleDiagnosticRecord(IFileBody fileBody)
        {
            // Instrument and sensor ids are fixed to FL900 and US9000. The data is the body
            // serialized to XML with EnUsCulture. The cast to the concrete US9000Body throws on
            // any other body type; the completion handler catches that and reports it as a failed
            // sample.
            CurrentDiagnosticRecord = new SensorDiagnosticRecord
            {
                RecordTime = fileBody.Timestamp,
                InstrumentId = (short)SensorIndex.FL900,
                Sensor = (short)SensorIndex.US9000,
                Data = ((US9000Body)fileBody).ToXml(EnUsCulture)
            };
        }

        /// <summary>
        /// Reads the sensor on a background thread; the result is handled back on the UI thread.
        /// </summary>
        private void DoTakeSample()
        {
            // Both handlers are attached before RunWorkerAsync at the end of the method, so
            // neither event can be missed.
            var worker = new BackgroundWorker();

            worker.DoWork += (sender, args) =>
            {
                // Every failure is stored in args.Result rather than left to propagate, so the
                // completion handler can tell success from failure by the result's type.
                try
                {
                    // Waits in 20 ms steps while the connection is in any other state. It goes on
                    // to read once the state is Connected, Failed or Disconnected.
                    while ((FL900Connection.ConnectState != InstrumentConnection.ConnectState.Connected) &&
                           (FL900Connection.ConnectState != InstrumentConnection.ConnectState.Failed) &&
                           (FL900Connection.ConnectState != InstrumentConnection.ConnectState.Disconnected))
                    {
                        System.Threading.Thread.Sleep(20);
                    }

                    // Checks that the port really has a US9000 before reading. A mismatch throws
                    // with both the expected and the detected type names.
                    var sensorType = FL900Connection.ReadInstrumentDescriptor().GetSensorType((byte)SensorPortMgr.PortNumber);
                    if (sensorType != TNBLSensorTypes.eSensorTypeID.US9000)
                    {
                        throw new InvalidOperationException(string.Format("Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                            TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.US9000), SensorPortMgr.PortNumber, TNBLSensorTypes.GetName(sensorType)));
                    }

                    // The "as" cast yields null when the port returns no data or a different body
                    // type; both cases throw.
                    var sensorData = FL900Connection.GetSensorData((byte)SensorPortMgr.PortNumber, false) as IUS9000Body;
                    if (sensorData == null)
                    {
                        throw new InvalidOperationException(string.Format("Could not read data for the '{0}' on port {1}.",
                            TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.US9000), SensorPortMgr.PortNumber));
                    }

                    args.Result = sensorData;
                }
                catch (Exception ex)
                {
                    args.Result = ex;
                }
            };

            worker.RunWorkerCompleted += (sender, args) =>
            {
                // The status set at the start is cleared first, so an error message written below
                // stays visible.
                StatusTimerIsEnabled = false;
                StatusText = string.Empty;

                var errMsg = string.Empty;
                if (args.Result is Exception)
                {
                    errMsg = args.Result.ToString();
                }
                else
                {
                    try
                    {
                        var sensorData = (IUS9000Body)args.Result;
                        // The record is built before SensorDistance is set. If the cast inside
                        // fails, the distance and the computed zero level keep their previous
                        // values.
                        HandleDiagnosticRecord((IFileBody)sensorData);
                        SensorDistance = sensorData.DistanceFiltered;
                    }
                    catch (Exception ex)
                    {
                        errMsg = ex.ToString();
                    }
                }

                // Commands are re-enabled and the wait cursor cleared on success and on failure
                // alike.
                TakeSampleInProgress = false;
                Mouse.OverrideCursor = null;

                if (!string.IsNullOrEmpty(errMsg))
                {
                    // The full exception text goes to the log. The user sees only a localized
                    // message with the sensor name and port number.
                    AppLogger.Log(errMsg, Category.Exception, Priority.High);
                    StatusText = string.Format(Properties.Resources.FL900_Dialogs_US9000_LevelCalCalcDialogViewModel_ErrorMessage,
                        TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.US9000), SensorPortMgr.PortNumber);
                }
            };

            AppLogger.Log(string.Format("LevelCalCalcDialogViewModel: Start read from '{0}' on port {1}.",
                TNBLSensorTypes.GetName(TNBLSensorTypes.eSensorTypeID.US9000), SensorPortMgr.PortNumber), Category.Info, Priority.None);

            // Setting this first disables Take Sample, OK and Cancel, so a second sample cannot
            // start and the dialog cannot close mid-read.
            TakeSampleInProgress = true;
            StatusText = Properties.Resources.FL900_Dialogs_US9000_LevelCalCalcDialogViewModel_StatusText;
            StatusTimerIsEnabled = true;
            Mouse.OverrideCursor = Cursors.Wait;
            // Clearing the previous record disables the diagnostic viewer until the new sample
            // arrives.
            CurrentDiagnosticRecord = null;

            worker.RunWorkerAsync();
        }

        #endregion
    }
}
