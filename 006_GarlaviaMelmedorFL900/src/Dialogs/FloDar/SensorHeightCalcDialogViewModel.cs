/*
 * View model for a dialog that works out a FloDar sensor height as the sum of a user-entered
 * actual level and a distance sampled from the sensor on the port held by SensorPortMgr.
 * TakeSampleCommand starts DoTakeSample, which marks the dialog busy. A BackgroundWorker then
 * checks that the port holds a SignatureFlow sensor, reads the program template and the sensor
 * data, and hands both back to the completion handler. That handler builds a diagnostic record,
 * applies distance adjustments and sets SensorDistance, whose setter recomputes SensorHeight.
 * OkCommand writes SensorHeight into the port's FloDarSettings and closes; CancelCommand closes
 * without writing.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Services;
using InstrumentConnection = Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.FL900.Converters;

using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Modbus.Garlavia.NBL.RPTemplate;

using SensorDiagnosticRecord = Garlavia.Melmedor.DataModel.SensorDiagnosticRecord;

namespace Garlavia.Melmedor.FL900.Dialogs.FloDar
{
    /// <summary>
    /// SensorPortMgr, which the base constructor receives, supplies the port number, level unit and
    /// FloDarSettings used throughout.
    /// </summary>
    public class SensorHeightCalcDialogViewModel : CalcDialogViewModelBase
    {
        #region Private Members

        private readonly ILoggerFacade _logger;
        private readonly IFL900DialogService _fl900Dialog;
        /// <summary>
        /// Set to null when a sample starts and to a new record when a sample completes; whether it
        /// is null alone decides if the full-diagnostic command is enabled.
        /// </summary>
        private SensorDiagnosticRecord _currentDiagnosticRecord;
        /// <summary>
        /// Distance from the last successful sample, after adjustments; only the completion handler
        /// of DoTakeSample sets it.
        /// </summary>
        private float _sensorDistance;
        private float _actualLevel;
        private float _sensorHeight;
        /// <summary>
        /// True from the start of DoTakeSample until its completion handler runs, whether the read
        /// succeeded or failed.
        /// </summary>
        private bool _takeSampleInProgress;
        
        #region Commands

        private ICommand _viewFullSensorDiagnosticCommand;
        private ICommand _takeSampleCommand;
        private ICommand _okCommand;
        private ICommand _cancelCommand;

        #endregion

        #endregion

        #region Construction

		public SensorHeightCalcDialogViewModel( SensorPortManager sensorPortManager ) :
            base( sensorPortManager )
		{
			// Both services are resolved from the global service locator at construction, so the
			// locator must be configured before this dialog is created.
			_logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
			_fl900Dialog = ServiceLocator.Current.GetInstance<IFL900DialogService>();
		}

		#endregion

        #region Public Properties

        public SensorDiagnosticRecord CurrentDiagnosticRecord
        {
            get { return _currentDiagnosticRecord; }
            set
            {
                // Refreshing the command's CanExecute here is what enables or disables the
                // full-diagnostic view as records are cleared and created.
                _currentDiagnosticRecord = value;
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        public float SensorDistance
        {
            get { return _sensorDistance; }
            private set
            {
                _sensorDistance = value;
                OnPropertyChanged( "SensorDistance" );
                // Recomputing on every change keeps SensorHeight in step with each new sample
                // without a separate call.
                CalcSensorHeight();
            }
        }

        public float ActualLevel
        {
            get { return _actualLevel; }
            set
            {
                _actualLevel = value;
                OnPropertyChanged( "ActualLevel" );
                // A change of level recomputes the height at once against the last sampled
                // distance, which is zero until a sample succeeds.
                CalcSensorHeight();
            }
        }

        public float SensorHeight
        {
            get { return _sensorHeight; }
            private set
            {
                _sensorHeight = value;
                OnPropertyChanged( "SensorHeight" );
            }
        }

        public bool TakeSampleInProgress
        {
            get { return _takeSampleInProgress; }
            private set
            {
                _takeSampleInProgress = value;
                // Take, OK and Cancel are disabled while this flag is true, so each command is
                // told to re-query CanExecute on every change.
                OnPropertyChanged( "TakeSampleInProgress" );
                ((DelegateCommand)TakeSampleCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ViewFullSensorDiagnosticCommand).RaiseCanExecuteChanged();
            }
        }

        public MeasurementUnitType LevelBaseUnit
        {
            get { return MeasurementUnitType.FloDarLevel; }
        }
        
        public MeasurementUnitType LevelUserUnit 
        {
            // Maps the port's configured level unit to a unit type; LevelUserUnitText shows that
            // type's short name.
            get { return MeasurementUnitConverter.GetUnitType( SensorPortMgr.LevelUnit ); }
        }

        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        #region Commands

        public ICommand ViewFullSensorDiagnosticCommand
        {
            // Created lazily on first access and then reused; the setters above cast it to
            // DelegateCommand to raise CanExecuteChanged.
            get { return _viewFullSensorDiagnosticCommand ?? ( _viewFullSensorDiagnosticCommand = new DelegateCommand( ViewFullSensorDiagnosticExecute, ViewFullSensorDiagnosticEnabled ) ); }
        }

        private void ViewFullSensorDiagnosticExecute()
        {
            _logger.Log( "LevelCalCalcDialogViewModel.ViewFullSensorDiagnosticExecute().", Category.Debug, Priority.None );

            // Use the Dialog service to show the Sensor Diagnostic dialog
            _fl900Dialog.ShowSensorDiagnosticDialog( Application.Current.MainWindow, CurrentDiagnosticRecord );
        }

        private bool ViewFullSensorDiagnosticEnabled()
        {
            // During a sample this is false, because DoTakeSample clears the record before
            // starting the worker.
            return ( (SensorDiagnosticRecord) null != CurrentDiagnosticRecord );
        }

        public ICommand TakeSampleCommand
        {
            get { return _takeSampleCommand ?? ( _takeSampleCommand = new DelegateCommand( TakeSample, CanTakeSample ) ); }
        }

        private void TakeSample()
        {
            AppLogger.Log( "SensorHeightCalcDialogViewModel.TakeSample()", Category.Debug, Priority.None );

            DoTakeSample();
        }

        private bool CanTakeSample()
        {
            // Prevents a second sample from starting while a worker is still running.
            return ( !TakeSampleInProgress );
        }

        public ICommand OkCommand
        {
            get { return _okCommand ?? ( _okCommand = new DelegateCommand( OkExecute, OkEnabled ) ); }
        }

        /// <summary>
        /// Only this path stores the result; Cancel closes without touching FloDarSettings.
        /// </summary>
        private void OkExecute()
        {
            // Save the new sensor height in the FloDarSettings
            SensorPortMgr.FloDarSettings.SensorHeight = SensorHeight;

            // Log what we changed
            AppLogger.Log( string.Format( EnUsCulture,
                                             "SensorHeightCalcDialogViewModel.OkExecute(). Sensor Height: {0}",
                                             SensorHeight ),
                              Category.Debug, Priority.None );

            // Close us
            DoCloseWindow();
        }

        private bool OkEnabled()
        {
            return ( !TakeSampleInProgress );
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? ( _cancelCommand = new DelegateCommand( CancelExecute, CancelEnabled ) ); }
        }

        private void CancelExecute()
        {
            AppLogger.Log( "SensorHeightCalcDialogViewModel.CancelExecute()", Category.Debug, Priority.None );

            // Close us
            DoCloseWindow();
        }

        private bool CancelEnabled()
        {
            return ( !TakeSampleInProgress );
        }

        #endregion //Commands

        #endregion

        #region Private Methods

        private void HandleDiagnosticRecord( IFileBody fileBody )
        {
            if ( null == fileBody )
            {
                return;
            }

            // The cast to TFloDarBody throws if the body is some other IFloDarBody type; the
            // caller runs inside a try, so that surfaces as the sampling error.
            var record = new SensorDiagnosticRecord()
            {
                RecordTime = fileBody.Timestamp,
                InstrumentId = 38,
                Sensor = 3,
                Data = (( TFloDarBody ) fileBody).ToXml( EnUsCulture )
            };

            CurrentDiagnosticRecord = record;
        }

        private void CalcSensorHeight()
        {
            // Example: an actual level of 0.5 and a sampled distance of 1.2 give a sensor height
            // of 1.7, in whatever unit the two inputs share.
            SensorHeight = ActualLevel + SensorDistance;
        }

        private void DoTakeSample()
        {
            // Create a local background worker
            var worker = new BackgroundWorker();

            // Hook up the background worker methods
            worker.DoWork += ( sender, args ) =>
            {
                // Cast the incoming argument into a List
                var list = args.Argument as List<object>;

                // The argument is always the list built at the end of DoTakeSample; returning here
                // would leave Result null, and indexing that null result in the completion handler
                // becomes a caught error.
                if ( null == list )
                {
                    return;
                }

                // Any failure is stored as the Result rather than allowed to escape, which is why
                // the completion handler tests Result for an Exception instead of reading
                // args.Error.
                try
                {
                    // Wait until we're idle
                    while ( (InstrumentConnection.ConnectState.Idle != FL900Connection.ConnectState) &&
                            (InstrumentConnection.ConnectState.Configuration != FL900Connection.ConnectState) &&
                            (InstrumentConnection.ConnectState.Disconnected != FL900Connection.ConnectState) )
                    {
                        // Polls every 20 ms until the connection reports Idle, Configuration or
                        // Disconnected; the same wait comes before each of the three instrument
                        // reads.
                        Thread.Sleep( 20 );
                    }

                    var instrumentDescriptor = FL900Connection.ReadInstrumentDescriptor();

                    // The descriptor reports the sensor type per port; anything other than a
                    // SignatureFlow sensor aborts the sample with a message naming the expected
                    // and detected types.
                    var sensorType = instrumentDescriptor.GetSensorType( ( byte ) SensorPortMgr.PortNumber );

                    if ( TNBLSensorTypes.eSensorTypeID.SignatureFlow != sensorType )
                    {
                        throw new InvalidOperationException( string.Format( "Expected a '{0}' on port {1}. Actually detected: '{2}'.",
                            TNBLSensorTypes.GetName( TNBLSensorTypes.eSensorTypeID.SignatureFlow ),
                            SensorPortMgr.PortNumber,
                            TNBLSensorTypes.GetName( sensorType ) ) );
                    }

                    // Wait until we're idle
                    while ( (InstrumentConnection.ConnectState.Idle != FL900Connection.ConnectState) &&
                            (InstrumentConnection.ConnectState.Configuration != FL900Connection.ConnectState) &&
                            (InstrumentConnection.ConnectState.Disconnected != FL900Connection.ConnectState) )
                    {
                        Thread.Sleep( 20 );
                    }

                    // Read the program template.
                    var programTemplate = FL900Connection.ReadProgramTemplate();

                    // Wait until we're idle
                    while ( (InstrumentConnection.ConnectState.Idle != FL900Connection.ConnectState) &&
                            (InstrumentConnection.ConnectState.Configuration != FL900Connection.ConnectState) &&
                            (InstrumentConnection.ConnectState.Disconnected != FL900Connection.ConnectState) )
                    {
                        Thread.Sleep( 20 );
                    }
                    
                    // Get the sensor data and cast it to an IFloDarBody
                    if ( !( FL900Connection.GetSensorData( ( byte ) SensorPortMgr.PortNumber, false ) is IFloDarBody sigFlowBody))
                    {
                        // The pattern match fails both when GetSensorData returns null and when it
                        // returns a body that is not an IFloDarBody.
                        throw new InvalidOperationException( string.Format( "Could not read data for the '{0}' on port {1}.",
                            TNBLSensorTypes.GetName( TNBLSensorTypes.eSensorTypeID.SignatureFlow ),
                            SensorPortMgr.PortNumber ) );
                    }

                    // We return a list of the program template and the sensor data
                    args.Result = new List<object>
                    {
                        programTemplate,
                        sigFlowBody
                    };
                }
                catch ( Exception ex )
                {
                    // Result carries either this exception or the two-item list, never both.
                    args.Result = ex;
                }
            };
            // Runs on the thread that called RunWorkerAsync when that thread has a synchronization
            // context, such as the WPF dispatcher, so it can touch bound properties, the cursor
            // and commands directly.
            worker.RunWorkerCompleted += (sender, args) =>
            {
                // Stop the status timer and clear the status text.
                StatusTimerIsEnabled = false;
                // Cleared on every completion, so a successful sample leaves no status text; an
                // error overwrites it below.
                StatusText = string.Empty;

                var errorText = string.Empty;

                if ( args.Result is Exception )
                {
                    errorText = args.Result.ToString();
                }
                else
                {
                    try
                    {
                        // Index 0 is the program template and index 1 the sensor body, matching
                        // the order in which DoWork builds the list.
                        var resultList = (List<object>) args.Result;
                        var programTemplate = ( TProgramTemplate ) resultList[ 0 ];
                        // The template holds one FloDarSettings per sensor port 1 to 4, from index 0.
                        var floDarSettings = programTemplate.FloDarSettings[SensorPortMgr.PortNumber - 1];
                        var fileBody = ( IFloDarBody ) resultList[ 1 ];

                        // Make a record and hand it to the public read-only property
                        HandleDiagnosticRecord( fileBody );

                        // Calculate the distance adjustments
                        DiagnosticData.PerformDistanceAdjustments(
                            fileBody,
                            floDarSettings.USonicSensorType,
                            SensorPortMgr.FloDarSettings.USonicSensorType );

                        // Distance is read only after the adjustment call, which receives both the
                        // sensor type in the instrument's template and the one in the local
                        // FloDarSettings; assigning it also recomputes SensorHeight.
                        SensorDistance = fileBody.Distance;
                    }
                    catch ( Exception ex )
                    {
                        errorText = ex.ToString();
                    }
                }

                // Cleared on both paths, re-enabling Take, OK and Cancel before any error is
                // reported.
                TakeSampleInProgress = false;

                // Restore the normal cursor
                Mouse.OverrideCursor = null;

                // Success ends here, leaving SensorDistance, SensorHeight and the diagnostic
                // record updated.
                if ( String.IsNullOrEmpty( errorText ) )
                {
                    return;
                }

                // Since there was a problem, log the exception and the associated position
                AppLogger.Log( errorText, Category.Exception, Priority.High );

                // The full exception text goes only to the log; the status line gets the localized
                // resource message filled with the sensor type name and port number.
                errorText =
                    string.Format(
                        Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Dialogs_FloDar_SensorHeightCalcDialogViewModel_ErrorMessage,
                        TNBLSensorTypes.GetName( TNBLSensorTypes.eSensorTypeID.SignatureFlow ),
                        SensorPortMgr.PortNumber );

                StatusText = errorText;
            };

            // Log our start of the operation.
            string s = string.Format( "SiteMultCalcDialogViewModel: Start read from '{0}' on port {1}.",
                                        TNBLSensorTypes.GetName( TNBLSensorTypes.eSensorTypeID.SignatureFlow ),
                                        SensorPortMgr.PortNumber );

            AppLogger.Log( s, Category.Info, Priority.None );

            // Let the dialog know we're busy.
            TakeSampleInProgress = true;

            // Restart the status timer with a new text.
            StatusText = Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Dialogs_FloDar_SensorHeightCalcDialogViewModel_StatusText;
            // Status text and timer are set on the calling thread before the worker starts; the
            // completion handler turns the timer off again.
            StatusTimerIsEnabled = true;

            // Show the wait cursor while reading
            Mouse.OverrideCursor = Cursors.Wait;

            // Clearing the record disables the full-diagnostic command for the duration of the
            // read and drops the previous record if this sample fails.
            CurrentDiagnosticRecord = null;

            // Kick off the worker
            var workerArgs = new List<object>
            {
                FL900Connection
            };
            // Returns immediately; the read and the completion handler run later, so the caller
            // sees only the busy state.
            worker.RunWorkerAsync( workerArgs );
        }

        #endregion
    }
}
