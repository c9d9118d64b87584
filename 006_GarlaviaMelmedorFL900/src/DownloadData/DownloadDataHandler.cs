/*
 * Reads an FL900 logger over its connection on a background task and returns the logger clock and
 * the raw bytes of each read, keyed by download task. Start flags the run, switches the connection
 * to bulk command mode and launches RunDownload, which calls RunDownloadTask once per read in a
 * fixed order. Each read raises its starting, progress and completed events on the UI thread. When
 * the task ends, a continuation raises DownloadSuccess or DownloadFailed on the UI thread and
 * clears the running flag and bulk mode. Cancel only stops further reads from starting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.AlarmLog;
using Modbus.Garlavia.NBL.EventLog;
using Modbus.Garlavia.NBL.SampleLog;

namespace Garlavia.Melmedor.FL900.DownloadData
{
    /// <summary>
    /// Download data request handler for the FL900 module. It reads the instrument descriptor,
    /// the program template and every log of the logger in turn and hands the raw bytes to the
    /// client, which builds the site file from them.
    /// </summary>
    public class DownloadDataHandler : IDownloadDataHandler, IDisposable
    {
        /// <summary>
        /// Connection of the current run; set by Start and used by every read and by the end-of-run
        /// notifications.
        /// </summary>
        private IFL900Connection _fl900Connection;

        /// <summary>
        /// True from DownloadStarting until the success or failure notification; it makes a second
        /// Start throw while a run is going.
        /// </summary>
        private bool _isRunning;

        /// <summary>
        /// Task whose starting event was last raised; read by the completed event and reset to None
        /// after it.
        /// </summary>
        private DownloadTaskType _currentTask;

        /// <summary>
        /// Source of the cancel request; a new one is made per Start and checked before each read.
        /// </summary>
        private CancellationTokenSource _cancelTaskToken;

        /// <summary>
        /// Scheduler of the thread that called Start; every event of the run is posted to it.
        /// </summary>
        private TaskScheduler _uiScheduler;

        protected bool Disposed { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the token source is disposed here; the connection is not.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    if (_cancelTaskToken != null)
                    {
                        _cancelTaskToken.Dispose();
                        _cancelTaskToken = null;
                    }
                }
            }

            Disposed = true;
        }

        public event EventHandler<EventArgs> DownloadStarting;
        public event EventHandler<DownloadSuccessEventArgs> DownloadSuccess;
        public event EventHandler<DownloadFailedEventArgs> DownloadFailed;
        public event EventHandler<DownloadTaskStartingEventArgs> DownloadTaskStarting;
        public event EventHandler<DownloadTaskProgressEventArgs> DownloadTaskProgress;
        public event EventHandler<DownloadTaskCompletedEventArgs> DownloadTaskCompleted;

        /// <summary>
        /// A download since the last one keeps, of the event, alarm and sample logs, the records after
        /// the last-download CRC of the instrument; the data log has no CRC and is read whole.
        /// </summary>
        public void Start(IFL900Connection fl900Connection, ILastDownloadCrcs lastDownloadCrcs, DownloadType downloadType)
        {
            // A second Start during a run throws before any state is touched.
            if (_isRunning)
            {
                throw new FL900Exception(Resources.FL900_DownloadData_DownloadDataHandler_Error_DownloadAlreadyRunning,
                    "Download is already running.");
            }

            // A source left from an earlier run is disposed before a fresh one replaces it, so a
            // late Cancel for that run cannot stop this one.
            if (_cancelTaskToken != null)
            {
                _cancelTaskToken.Dispose();
                _cancelTaskToken = null;
            }

            _cancelTaskToken = new CancellationTokenSource();
            _fl900Connection = fl900Connection;

            // Raised on the calling thread before the background task exists, so handlers already
            // see bulk mode on and the run flagged.
            DoDownloadStarting();

            // Start must be called from the UI thread; notifications are marshalled back to it.
            _uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // LongRunning gives the download its own thread, since it blocks on the instrument
            // reads and on waits for the UI thread.
            var downloadTask = Task.Factory.StartNew(() => RunDownload(lastDownloadCrcs, downloadType), TaskCreationOptions.LongRunning);

            // A faulted task carries an AggregateException; its inner exception is the one thrown
            // by the read. A Cancel also ends up here: the cancellation exception comes from a
            // token the task was not started with, so the task faults instead of being cancelled.
            downloadTask.ContinueWith(task => DoDownloadFailed(task.Exception.InnerException), CancellationToken.None,
                TaskContinuationOptions.OnlyOnFaulted, _uiScheduler);

            // Task.Result does not block here, because this continuation runs only after the task
            // ran to completion.
            downloadTask.ContinueWith(task => DoDownloadSuccess(task.Result.Item1, task.Result.Item2), CancellationToken.None,
                TaskContinuationOptions.OnlyOnRanToCompletion, _uiScheduler);
        }

        public void Cancel()
        {
            if (_cancelTaskToken != null)
            {
                _cancelTaskToken.Cancel();
            }
        }

        /// <summary>
        /// The clock is read first, outside any download task, so it has no events and no
        /// cancellation check.
        /// </summary>
        private Tuple<DateTime, IDictionary<DownloadTaskType, byte[]>> RunDownload(ILastDownloadCrcs lastDownloadCrcs, DownloadType downloadType)
        {
            var data = new Dictionary<DownloadTaskType, byte[]>();
            var instrumentTime = _fl900Connection.ReadClock();
            NBLCustomSlaveID descriptor = null;

            // The descriptor is kept because its serial number keys the last-download CRCs in the
            // trimming step below.
            data[DownloadTaskType.DownloadInstrumentDescriptor] = RunDownloadTask(DownloadTaskType.DownloadInstrumentDescriptor, stream =>
                (descriptor = _fl900Connection.ReadInstrumentDescriptor()).SaveToStream(stream));
            data[DownloadTaskType.DownloadProgramSettings] = RunDownloadTask(DownloadTaskType.DownloadProgramSettings, stream =>
                _fl900Connection.ReadFile((short)NBLFileID.ProgramTemplate, stream));
            data[DownloadTaskType.DownloadDataLog] = RunDownloadTask(DownloadTaskType.DownloadDataLog, stream =>
                _fl900Connection.ReadFile((short)NBLFileID.DataLog, stream));
            data[DownloadTaskType.DownloadEventLog] = RunDownloadTask(DownloadTaskType.DownloadEventLog, stream =>
                _fl900Connection.ReadFile((short)NBLFileID.EventLog, stream));
            data[DownloadTaskType.DownloadSensorDiagnostics] = RunDownloadTask(DownloadTaskType.DownloadSensorDiagnostics, stream =>
                _fl900Connection.ReadFile((short)NBLFileID.FileLog, stream));
            data[DownloadTaskType.DownloadAlarmLog] = RunDownloadTask(DownloadTaskType.DownloadAlarmLog, stream =>
                _fl900Connection.ReadFile((short)NBLFileID.AlarmLog, stream));
            data[DownloadTaskType.DownloadSampleLog] = RunDownloadTask(DownloadTaskType.DownloadSampleLog, stream =>
                _fl900Connection.ReadFile((short)NBLFileID.SampleLog, stream));

            // Trimming works on the parsed logs, and each one is serialized back so the dictionary
            // still holds bytes. Any other download type returns the logs untrimmed.
            if (downloadType == DownloadType.DownloadSinceLast)
            {
                var eventLog = TEventLog.FromBytes(data[DownloadTaskType.DownloadEventLog]);
                KeepSinceLast(eventLog.Records, r => r.CRC, lastDownloadCrcs.GetCrc(descriptor.SerialNumber, LastCrcLogType.EventLog));
                data[DownloadTaskType.DownloadEventLog] = eventLog.ToBytes();
                var alarmLog = TAlarmLog.FromBytes(data[DownloadTaskType.DownloadAlarmLog]);
                KeepSinceLast(alarmLog.AlarmRecords, r => r.CRC, lastDownloadCrcs.GetCrc(descriptor.SerialNumber, LastCrcLogType.AlarmLog));
                data[DownloadTaskType.DownloadAlarmLog] = alarmLog.ToBytes();
                var sampleLog = TSampleLog.FromBytes(data[DownloadTaskType.DownloadSampleLog]);
                KeepSinceLast(sampleLog.Records, r => r.CRC, lastDownloadCrcs.GetCrc(descriptor.SerialNumber, LastCrcLogType.SampleLog));
                data[DownloadTaskType.DownloadSampleLog] = sampleLog.ToBytes();
            }

            return Tuple.Create(instrumentTime, (IDictionary<DownloadTaskType, byte[]>)data);
        }

        /// <summary>
        /// Drops the records up to the one of the last-download CRC; keeps them all when none has it.
        /// </summary>
        private static void KeepSinceLast<T>(List<T> records, Func<T, ushort> crc, uint? lastCrc)
        {
            // Example: CRCs A, B, C, D with last CRC B give FindIndex 1, so 2 records are removed
            // and C, D stay. With no match FindIndex is -1, so the count is 0. A null last CRC
            // compares unequal to every record, so nothing is removed.
            records.RemoveRange(0, records.FindIndex(r => crc(r) == lastCrc) + 1);
        }

        /// <summary>
        /// Runs one read with its starting, progress and completed notifications and returns the
        /// bytes read.
        /// </summary>
        private byte[] RunDownloadTask(DownloadTaskType taskType, Action<Stream> read)
        {
            // Cancellation is checked only here, between reads; a read that has begun runs to its
            // end.
            _cancelTaskToken.Token.ThrowIfCancellationRequested();

            // Waiting lets the UI thread record the current task before any progress or completed
            // event for it.
            Task.Factory.StartNew(() => DoDownloadTaskStarting(taskType),
                CancellationToken.None, TaskCreationOptions.None, _uiScheduler).Wait();

            var succeeded = true;
            // Progress is posted without waiting, so the transfer does not stall on the UI.
            EventHandler<FileTransferProgressEventArgs> progress = (sender, args) =>
                Task.Factory.StartNew(() => DoDownloadTaskProgress((int)args.BytesTransferred, (int)args.TotalBytesToTransfer),
                    CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

            // Attached for this read only and removed in finally, so progress from one read is
            // never reported under another task.
            _fl900Connection.FileTransferProgress += progress;
            try
            {
                using (var stream = new MemoryStream())
                {
                    read(stream);
                    return stream.ToArray();
                }
            }
            catch
            {
                // Marks the failure for the completed event and rethrows, which ends RunDownload
                // and faults the download task.
                succeeded = false;
                throw;
            }
            finally
            {
                _fl900Connection.FileTransferProgress -= progress;
                // Raised after success and failure alike and waited on, so the next task's
                // starting event cannot overtake it.
                Task.Factory.StartNew(() => DoDownloadTaskCompleted(succeeded),
                    CancellationToken.None, TaskCreationOptions.None, _uiScheduler).Wait();
            }
        }

        private void DoDownloadStarting()
        {
            _fl900Connection.BulkCommandMode = true;
            _isRunning = true;

            var handler = DownloadStarting;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Both ends of the run clear the running flag and bulk mode before notifying, so a handler
        /// may call Start again.
        /// </summary>
        private void DoDownloadSuccess(DateTime instrumentTime, IDictionary<DownloadTaskType, byte[]> data)
        {
            _isRunning = false;
            _fl900Connection.BulkCommandMode = false;

            var handler = DownloadSuccess;
            if (handler != null)
            {
                handler(this, new DownloadSuccessEventArgs(instrumentTime, data));
            }
        }

        private void DoDownloadFailed(Exception exception)
        {
            _isRunning = false;
            _fl900Connection.BulkCommandMode = false;

            var handler = DownloadFailed;
            if (handler != null)
            {
                handler(this, new DownloadFailedEventArgs(exception));
            }
        }

        private void DoDownloadTaskStarting(DownloadTaskType task)
        {
            _currentTask = task;

            var handler = DownloadTaskStarting;
            if (handler != null)
            {
                handler(this, new DownloadTaskStartingEventArgs(task));
            }
        }

        private void DoDownloadTaskProgress(int bytesTransferred, int totalBytesToTransfer)
        {
            var handler = DownloadTaskProgress;
            if (handler != null)
            {
                handler(this, new DownloadTaskProgressEventArgs(bytesTransferred, totalBytesToTransfer));
            }
        }

        private void DoDownloadTaskCompleted(bool taskSucceeded)
        {
            var handler = DownloadTaskCompleted;
            if (handler != null)
            {
                handler(this, new DownloadTaskCompletedEventArgs(_currentTask, taskSucceeded));
            }

            // Reset to None once this task's completed event has been raised.
            _currentTask = DownloadTaskType.None;
        }
    }
}
