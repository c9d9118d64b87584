/*
 * Runs a firmware update on a background task and reports it as events on the thread that called
 * Start. Start marks the handler busy and launches RunFirmwareUpdate, which runs each step through
 * RunTask. RunTask raises a task-starting event, runs the step, then raises a task-completed event
 * with its outcome, waiting on the UI scheduler for both. The first step that throws ends the
 * sequence. The continuation then raises FirmwareUpdateCompleted with that exception and clears
 * the busy flag.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.FirmwareUpdate
{
    /// <summary>
    /// Firmware update request handler for the FL900 module. A logger update keeps the program
    /// settings across the update: they are read first, the image is written, the logger reboots,
    /// the new version is checked and the settings are written back. A module update only writes
    /// the image.
    /// </summary>
    public class FirmwareUpdateHandler : IFirmwareUpdateHandler
    {
        /// <summary>
        /// The logger restarts after taking a new image; it is given this long to come back.
        /// </summary>
        private const int RebootTimeoutMilliseconds = 180000;

        /// <summary>
        /// Set by Start before the background task begins and read only by that task while it runs.
        /// </summary>
        private IFL900Connection _fl900Connection;
        private FirmwareFile _firmwareFile;
        /// <summary>
        /// Set in Start and cleared only in DoFirmwareUpdateCompleted, which runs on the UI
        /// scheduler. While it is true, Start throws.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// Set by the starting notification and read by the completed one, so the two must run in
        /// that order. It is None between steps.
        /// </summary>
        private FirmwareUpdateTaskType _currentTask;
        private TaskScheduler _uiScheduler;

        public event EventHandler<EventArgs> FirmwareUpdateStarting;
        public event EventHandler<FirmwareUpdateCompletedEventArgs> FirmwareUpdateCompleted;
        public event EventHandler<FirmwareUpdateTaskStartingEventArgs> FirmwareUpdateTaskStarting;
        public event EventHandler<FirmwareUpdateTaskProgressEventArgs> FirmwareUpdateTaskProgress;
        public event EventHandler<FirmwareUpdateTaskCompletedEventArgs> FirmwareUpdateTaskCompleted;

        public void Start(IFL900Connection fl900Connection, FirmwareFile firmwareFile)
        {
            if (_isRunning)
            {
                throw new FL900Exception(Resources.FL900_FirmwareUpdate_FirmwareUpdateHandler_FirmwareUpdateAlreadyRunning_Exception,
                    "Firmware update is already running.");
            }

            _fl900Connection = fl900Connection;
            _firmwareFile = firmwareFile;
            _isRunning = true;

            var handler = FirmwareUpdateStarting;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }

            // Start must be called from the UI thread; notifications are marshalled back to it.
            _uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // On failure Task.Exception is an AggregateException, and its InnerException is the
            // exception the failing step threw. On success it is null.
            // TaskContinuationOptions.None runs the continuation on the UI scheduler whether the
            // task faulted or not, so FirmwareUpdateCompleted is raised either way.
            Task.Factory.StartNew(RunFirmwareUpdate, TaskCreationOptions.LongRunning)
                .ContinueWith(task => DoFirmwareUpdateCompleted(task.Exception == null ? null : task.Exception.InnerException),
                    CancellationToken.None, TaskContinuationOptions.None, _uiScheduler);
        }

        private void RunFirmwareUpdate()
        {
            // DeviceType falls back to the logger when the file name cannot be parsed, so such a
            // file takes the full logger path.
            var isLogger = _firmwareFile.DeviceType == TNBLSensorTypes.eSensorTypeID.ESensorTypeIDFL900Logger;
            // Filled by the first step and used by the last. A module update skips both, so these
            // stay null on that path.
            NBLCustomSlaveID instrumentDescriptor = null;
            TProgramTemplate programTemplate = null;

            if (isLogger)
            {
                RunTask(FirmwareUpdateTaskType.ReadingLoggerProgramSettings, () =>
                {
                    instrumentDescriptor = _fl900Connection.ReadInstrumentDescriptor();
                    programTemplate = _fl900Connection.ReadProgramTemplate();
                });
            }

            RunTask(FirmwareUpdateTaskType.WritingFirmwareToLogger, () =>
            {
                // Posted without waiting, so the transfer is not held up by the UI. The byte
                // counts are cast to int.
                EventHandler<FileTransferProgressEventArgs> progress = (sender, args) =>
                    Notify(() => DoFirmwareUpdateTaskProgress((int)args.BytesTransferred, (int)args.TotalBytesToTransfer), false);

                _fl900Connection.FileTransferProgress += progress;
                try
                {
                    _fl900Connection.WriteFile(_firmwareFile.FileNumber, _firmwareFile.FileName);
                }
                finally
                {
                    // Removed in finally so that later transfers on the same connection do not
                    // raise this update's progress.
                    _fl900Connection.FileTransferProgress -= progress;
                }
            });

            if (!isLogger)
            {
                return;
            }

            RunTask(FirmwareUpdateTaskType.RebootingLogger, WaitForRebootToComplete);

            RunTask(FirmwareUpdateTaskType.ValidatingLoggerFirmware, () =>
            {
                var version = _fl900Connection.ReadInstrumentDescriptor().AppFirmwareVersion;
                // Versions are parsed from names like V1_23. The 0.009 tolerance absorbs float
                // rounding but catches a change of 0.01. Example: expected 1.23 and reported 1.22
                // differ by 0.01, which is above 0.009, so this throws.
                if (Math.Abs(version - _firmwareFile.Version) > 0.009)
                {
                    throw new FL900Exception(Resources.FL900_FirmwareUpdate_FirmwareUpdateHandler_FirmwareUpdateFailed_Exception,
                        string.Format("Logger reports firmware {0}, expected {1}.", version, _firmwareFile.Version));
                }
            });

            // Writes back the template read in the first step, along with the verification code
            // from the descriptor read before the image was replaced.
            RunTask(FirmwareUpdateTaskType.WritingLoggerProgramSettings, () =>
                _fl900Connection.WriteProgramSettings(programTemplate, null, instrumentDescriptor.ServerVerificationCode));
        }

        /// <summary>
        /// The logger drops the link while it restarts: the port is closed and connecting is
        /// tried again until the logger answers or the time runs out.
        /// </summary>
        private void WaitForRebootToComplete()
        {
            // The link is closed before the logger drops it, so that Connect below starts from a
            // closed port.
            _fl900Connection.Disconnect();

            var start = Environment.TickCount;
            while (true)
            {
                // Sleeps before every attempt, including the first, so the logger has time to go
                // down before reconnecting.
                Thread.Sleep(5000);
                try
                {
                    _fl900Connection.Connect();
                    return;
                }
                catch (Exception ex)
                {
                    // Elapsed time comes from Environment.TickCount. The last failed Connect
                    // becomes the inner exception. The worst case is a little over 180 s plus one
                    // sleep and one connect attempt.
                    if (Environment.TickCount - start > RebootTimeoutMilliseconds)
                    {
                        throw new FL900Exception(Resources.FL900_FirmwareUpdate_FirmwareUpdateHandler_ReconnectException,
                            "Could not reconnect to the FL900 after the firmware update.", ex);
                    }
                }
            }
        }

        private void RunTask(FirmwareUpdateTaskType taskType, Action action)
        {
            // Waiting here ensures _currentTask is set before the step runs and before its
            // completed notification is queued.
            Notify(() => DoFirmwareUpdateTaskStarting(taskType), true);

            var succeeded = true;
            try
            {
                action();
            }
            catch
            {
                succeeded = false;
                // The rethrow ends RunFirmwareUpdate, so later steps are skipped.
                throw;
            }
            finally
            {
                // Runs on success and failure alike, so every started step gets exactly one
                // completed event.
                Notify(() => DoFirmwareUpdateTaskCompleted(succeeded), true);
            }
        }

        private void Notify(Action action, bool wait)
        {
            var task = Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            if (wait)
            {
                // The background thread blocks here until the UI thread runs the action. The UI
                // thread's message loop must keep running for the update to go on.
                task.Wait();
            }
        }

        private void DoFirmwareUpdateCompleted(Exception error)
        {
            // Cleared before the event is raised, so a handler of FirmwareUpdateCompleted can call
            // Start again.
            _isRunning = false;

            var handler = FirmwareUpdateCompleted;
            if (handler != null)
            {
                handler(this, new FirmwareUpdateCompletedEventArgs(error));
            }
        }

        private void DoFirmwareUpdateTaskStarting(FirmwareUpdateTaskType task)
        {
            _currentTask = task;

            var handler = FirmwareUpdateTaskStarting;
            if (handler != null)
            {
                handler(this, new FirmwareUpdateTaskStartingEventArgs(task));
            }
        }

        private void DoFirmwareUpdateTaskProgress(int currentValue, int totalValue)
        {
            var handler = FirmwareUpdateTaskProgress;
            if (handler != null)
            {
                handler(this, new FirmwareUpdateTaskProgressEventArgs(currentValue, totalValue));
            }
        }

        private void DoFirmwareUpdateTaskCompleted(bool succeeded)
        {
            var handler = FirmwareUpdateTaskCompleted;
            if (handler != null)
            {
                handler(this, new FirmwareUpdateTaskCompletedEventArgs(_currentTask, succeeded));
            }

            // Reset after the event, so handlers still see the finished step.
            _currentTask = FirmwareUpdateTaskType.None;
        }
    }
}
