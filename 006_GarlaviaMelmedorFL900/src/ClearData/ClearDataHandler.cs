using System;
using System.Threading;
using System.Threading.Tasks;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FL900.ClearData
{
    /// <summary>
    /// Clear data request handler for the FL900 module.
    /// </summary>
    public class ClearDataHandler : IClearDataHandler, IDisposable
    {
        /// <summary>
        /// Replaced on every Start; the handlers below act on the connection from the latest run.
        /// </summary>
        private IFL900Connection _fl900Connection;
        private bool _isRunning;
        private ClearDataTaskType _currentTask;
        private CancellationTokenSource _cancelTaskToken;

        protected bool Disposed { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Dispose objects
                    if (_cancelTaskToken != null)
                    {
                        _cancelTaskToken.Dispose();
                        _cancelTaskToken = null;
                    }
                }
            }
            // Set even on repeated calls, so later Dispose calls do nothing further.
            Disposed = true;
        }

        public event EventHandler<EventArgs> ClearDataStarting;
        public event EventHandler<EventArgs> ClearDataSuccess;
        public event EventHandler<ClearDataFailedEventArgs> ClearDataFailed;
        public event EventHandler<ClearDataTaskStartingEventArgs> ClearDataTaskStarting;
        public event EventHandler<ClearDataTaskCompletedEventArgs> ClearDataTaskCompleted;

        public void Start(IFL900Connection fl900Connection, ClearDataSelections clearDataSelections)
        {
            // Set in DoClearDataStarting and cleared only by the success or failed handlers, so a
            // new run waits until the previous one has reported.
            if (_isRunning)
            {
                throw new FL900Exception(Resources.FL900_ClearData_ClearDataHandler_Message_ClearDataAlreadyRunning,
                    "Clear data is already running.");
            }

            // Set up task cancellation token (dispose the old one if one already exists).
            if (_cancelTaskToken != null)
            {
                _cancelTaskToken.Dispose();
                _cancelTaskToken = null;
            }
            _cancelTaskToken = new CancellationTokenSource();

            _fl900Connection = fl900Connection;
            DoClearDataStarting();
            // This needs a synchronization context, so Start must be called from the UI thread.
            // Task notifications and the final handlers are marshalled back to it.
            var uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // Each step runs only if the previous one ran to completion; an unselected or
            // cancelled step returns normally, so the chain moves on to the next log.
            var clearTask = Task.Factory.
                StartNew(() => RunClearDataTask(uiScheduler, ClearDataTaskType.DataLog, clearDataSelections.DataLog),
                    TaskCreationOptions.LongRunning).
                ContinueWith(task => { task.GetAwaiter().GetResult(); RunClearDataTask(uiScheduler, ClearDataTaskType.EventLog,
                    clearDataSelections.EventLog); }, TaskContinuationOptions.None).
                ContinueWith(task => { task.GetAwaiter().GetResult(); RunClearDataTask(uiScheduler, ClearDataTaskType.AlarmLog,
                    clearDataSelections.AlarmLog); }, TaskContinuationOptions.None).
                ContinueWith(
                    task => { task.GetAwaiter().GetResult(); RunClearDataTask(uiScheduler, ClearDataTaskType.SampleLog, clearDataSelections.SampleLog); },
                    TaskContinuationOptions.None);

            // If an exception occurred, notify the client
            clearTask.ContinueWith(task => DoClearDataFailed(task.Exception), CancellationToken.None,
                TaskContinuationOptions.OnlyOnFaulted, uiScheduler);

            // CancellationToken.None keeps these final notifications independent of the run's
            // cancellation source.
            clearTask.ContinueWith(task => DoClearDataSuccess(), CancellationToken.None,
                TaskContinuationOptions.OnlyOnRanToCompletion, uiScheduler);
        }

        public void Cancel()
        {
            try
            {
                // Before the first Start, or after Dispose, the source is null. That failure is
                // also wrapped below. Steps check the token only on entry, so a step that is
                // already polling keeps running.
                _cancelTaskToken.Cancel();
            }
            catch (Exception e)
            {
                throw new FL900Exception(Resources.FL900_ClearData_ClearDataHandler_Message_CancelError,
                    "Could not cancel the clear data process.", e);
            }
        }

        /// Executes a single clear log command, as well as progress commands.
        private void RunClearDataTask(TaskScheduler uiScheduler, ClearDataTaskType taskType, bool doClearData)
        {
            // If the selection's flag is not set, or if Cancel() was called,
            // then return back to caller who will skip to the next task.
            if (!doClearData || _cancelTaskToken.Token.IsCancellationRequested)
            {
                // No task starting or completed events are raised for a skipped step.
                return;
            }

            // Set to false if there was an exception
            bool succeeded = true;

            // Notify client (via the UI thread) that a clear task is starting.
            Task.Factory.StartNew(() => DoClearDataTaskStarting(taskType),
                CancellationToken.None, TaskCreationOptions.None, uiScheduler).Wait();

            // The Wait() above blocks until the UI handler has run, so _currentTask names this
            // step before any command is sent.
            ushort commandCode;
            ushort paramGetStatus;
            ushort paramStart;
            ushort resultInProgress;
            ushort resultSuccessful;

            switch (taskType)
            {
                case ClearDataTaskType.DataLog:
                    commandCode = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseDataLog.Code;
                    paramGetStatus = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseDataLog.Param_GetStatus;
                    paramStart = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseDataLog.Param_Start;
                    resultInProgress = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseDataLog.Result_InProgress;
                    resultSuccessful = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseDataLog.Result_Successful;
                    break;
                case ClearDataTaskType.EventLog:
                    commandCode = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseEventLog.Code;
                    paramGetStatus = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseEventLog.Param_GetStatus;
                    paramStart = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseEventLog.Param_Start;
                    resultInProgress = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseEventLog.Result_InProgress;
                    resultSuccessful = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseEventLog.Result_Successful;
                    break;
                case ClearDataTaskType.AlarmLog:
                    commandCode = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseAlarmLog.Code;
                    paramGetStatus = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseAlarmLog.Param_GetStatus;
                    paramStart = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseAlarmLog.Param_Start;
                    resultInProgress = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseAlarmLog.Result_InProgress;
                    resultSuccessful = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseAlarmLog.Result_Successful;
                    break;
                case ClearDataTaskType.SampleLog:
                    commandCode = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseSampleLog.Code;
                    paramGetStatus = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseSampleLog.Param_GetStatus;
                    paramStart = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseSampleLog.Param_Start;
                    resultInProgress = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseSampleLog.Result_InProgress;
                    resultSuccessful = Modbus.Garlavia.NBL.NBLProgramSequenceCodes.EraseSampleLog.Result_Successful;
                    break;
                default:
                    // Thrown outside the try below, so no completed notification follows the
                    // starting one already sent.
                    throw new ArgumentOutOfRangeException("taskType");
            }

            try
            {
                // Issue the initial command to start the clear data task.
                // Set timeout to 5 seconds.
                ushort result = _fl900Connection.RunProgramSequence(commandCode,
                    paramStart, 5 * 1000, false);

                // We don't know how long the AlarmLog, EventLog, or original DataLog clear 
                // command will take.  Start polling every second, and cut off after 90 seconds.
                int giveUpTicks = Environment.TickCount + 90 * 1000;
                // Polls about once a second for up to 90 seconds. The deadline is checked before
                // each sleep, and each status call may take up to 5 seconds, so the last poll can
                // end about 6 seconds past the deadline.
                while (giveUpTicks > Environment.TickCount &&
                       result == resultInProgress)
                {
                    Thread.Sleep(1000);
                    result = _fl900Connection.RunProgramSequence(commandCode,
                        paramGetStatus, 5 * 1000, false);
                }

                // Both an unexpected result code and a deadline reached while still in progress
                // end up here as a failure.
                if (result != resultSuccessful)
                {
                    throw new InvalidOperationException(string.Format("Clear data task failed: {0}", taskType));
                }
            }
            catch
            {
                // Set before rethrowing so the finally block reports the failure. The rethrow
                // faults this step's task.
                succeeded = false;
                throw;
            }
            finally
            {
                // Notify client (via the UI thread) that a clear task completed.
                Task.Factory.StartNew(() => DoClearDataTaskCompleted(succeeded),
                    CancellationToken.None, TaskCreationOptions.None, uiScheduler).Wait();
            }
        }

        // Notify clients that clear data request is starting.
        private void DoClearDataStarting()
        {
            // Put connection class in bulk command mode.
            _fl900Connection.BulkCommandMode = true;

            _isRunning = true;
            // Copied to a local so an unsubscribe between the null check and the call cannot leave
            // a null handler.
            var startingEvent = ClearDataStarting;
            if (startingEvent != null)
            {
                startingEvent(this, new EventArgs());
            }
        }

        // Notify clients that clear data completed successfully.
        private void DoClearDataSuccess()
        {
            // Runs on the UI thread, so clearing the flag here lets the next Start be made from
            // that thread.
            _isRunning = false;

            // Turn off Bulk command mode.
            _fl900Connection.BulkCommandMode = false;

            var successEvent = ClearDataSuccess;
            if (successEvent != null)
            {
                successEvent(this, new EventArgs());
            }
        }

        // Notify clients that clear data did not complete successfully.
        private void DoClearDataFailed(Exception exception)
        {
            _isRunning = false;

            // Turn off Bulk command mode.
            _fl900Connection.BulkCommandMode = false;

            var doClearDataFailedEvent = ClearDataFailed;
            if (doClearDataFailedEvent != null)
            {
                doClearDataFailedEvent(this, new ClearDataFailedEventArgs(exception));
            }
        }

        // Executes on the UI thread.
        // Notify clients that a task to clear a log is starting.
        private void DoClearDataTaskStarting(ClearDataTaskType task)
        {
            _currentTask = task;

            var startingEvent = ClearDataTaskStarting;
            if (startingEvent != null)
            {
                startingEvent(this, new ClearDataTaskStartingEventArgs(_currentTask));
            }
        }

        // Executes on the UI thread.
        // Notify clients that a task to clear a log completed .
        private void DoClearDataTaskCompleted(bool taskSucceeded)
        {
            // Notify client (via the UI thread) that a clear task completed.
            var successEvent = ClearDataTaskCompleted;
            if (successEvent != null)
            {
                successEvent(this, new ClearDataTaskCompletedEventArgs(_currentTask, taskSucceeded));
            }

            // Reset after notifying, so any later completed event reports None unless a new
            // starting event sets the task.
            _currentTask = ClearDataTaskType.None;
        }
    }
}
