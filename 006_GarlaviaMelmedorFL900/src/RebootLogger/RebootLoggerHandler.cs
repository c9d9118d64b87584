/*
 * Runs a logger restart in the background and reports the outcome on the UI thread. Start refuses
 * a second run, makes a fresh cancellation source, stores the connection and raises
 * RebootLoggerStarting on the caller's thread. It then runs RunReboot as a long-running task.
 * RunReboot sends the restart sequence, disconnects, applies the new baud rate and parity, and
 * retries Connect every 5 seconds until it succeeds, is cancelled or runs out of time. A
 * continuation on the UI scheduler clears _isRunning and raises either RebootLoggerFailed or
 * RebootLoggerSuccess.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.RebootLogger
{
    /// <summary>
    /// Reboot request handler for the FL900 module. The logger is told to restart (and, when
    /// asked, to restore its factory defaults first); the connection then follows it to the given
    /// baud rate and parity and reconnects once the logger answers again.
    /// </summary>
    public class RebootLoggerHandler : IRebootLoggerHandler, IDisposable
    {
        /// <summary>
        /// The logger is given this long to come back after the restart.
        /// </summary>
        private const int RebootTimeoutMilliseconds = 180000;

        /// <summary>
        /// Set by Start before the task begins and read by RunReboot on the background thread. It
        /// is not replaced during a run, because Start throws while _isRunning is true.
        /// </summary>
        private IFL900Connection _fl900Connection;
        /// <summary>
        /// Guards against overlapping runs. Start sets it before launching the task, and only
        /// DoRebootLoggerDone or a failed launch clears it.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// Null until the first Start, and set back to null by Dispose. Cancel in either state hits
        /// the null reference, and the error comes out wrapped as an FL900Exception.
        /// </summary>
        private CancellationTokenSource _cancelTaskToken;

        protected bool Disposed { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the cancellation source is released, and only on an explicit Dispose; Disposed is
        /// set in every case.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing && _cancelTaskToken != null)
                {
                    _cancelTaskToken.Dispose();
                    _cancelTaskToken = null;
                }
            }

            Disposed = true;
        }

        public event EventHandler<EventArgs> RebootLoggerStarting;
        public event EventHandler<EventArgs> RebootLoggerSuccess;
        public event EventHandler<RebootLoggerFailedEventArgs> RebootLoggerFailed;

        public void Start(IFL900Connection fl900Connection, RebootLoggerType rebootLoggerType, eCommBaudRate baudRate, eCommParity parity)
        {
            if (_isRunning)
            {
                throw new FL900Exception(Resources.FL900_RebootLogger_RebootLoggerHandler_Error_Start, "Reboot is already running.");
            }

            try
            {
                // _isRunning is false here, so the previous run's continuation has already
                // finished and its source is no longer used.
                if (_cancelTaskToken != null)
                {
                    _cancelTaskToken.Dispose();
                }

                _cancelTaskToken = new CancellationTokenSource();
                _fl900Connection = fl900Connection;
                _isRunning = true;

                // The delegate is copied to a local so that an unsubscribe between the null check
                // and the call cannot leave a null to invoke.
                var handler = RebootLoggerStarting;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }

                // Start must be called from the UI thread; the final notice is marshalled back.
                var uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                // The task captures this token copy rather than reading the field, so a later
                // Dispose that nulls the field cannot affect the running loop.
                var token = _cancelTaskToken.Token;

                // The continuation is given CancellationToken.None and no continuation options, so
                // it runs whether RunReboot returned, threw or was cancelled.
                Task.Factory.StartNew(() => RunReboot(rebootLoggerType, baudRate, parity, token), TaskCreationOptions.LongRunning)
                    .ContinueWith(task => DoRebootLoggerDone(task), CancellationToken.None, TaskContinuationOptions.None, uiScheduler);
            }
            catch (Exception e)
            {
                // Cleared so that Start can be called again; an exception from a
                // RebootLoggerStarting handler also ends up here.
                _isRunning = false;
                throw new FL900Exception(Resources.FL900_RebootLogger_RebootLoggerHandler_Error_StartProcessFail, "Could not start the reboot.", e);
            }
        }

        /// <summary>
        /// This only requests cancellation. RunReboot checks the token before each 5-second sleep,
        /// so a Connect already in progress is not interrupted.
        /// </summary>
        public void Cancel()
        {
            try
            {
                _cancelTaskToken.Cancel();
            }
            catch (Exception e)
            {
                throw new FL900Exception(Resources.FL900_RebootLogger_RebootLoggerHandler_Error_CancelReboot, "Could not cancel the reboot.", e);
            }
        }

        private void RunReboot(RebootLoggerType rebootLoggerType, eCommBaudRate baudRate, eCommParity parity, CancellationToken token)
        {
            var sequence = rebootLoggerType == RebootLoggerType.RebootAndRestoreDefaults
                ? NBLProgramSequenceCodes.RestoreFactoryDefaults
                : NBLProgramSequenceCodes.RebootLogger;

            try
            {
                _fl900Connection.RunProgramSequence(sequence.Code, sequence.Parameter, 1000, false);
            }
            catch (Exception)
            {
                // The logger restarts before it answers, so a missing or broken reply is expected.
            }

            // The connection is changed while disconnected, so every retry below uses the new baud
            // rate and parity.
            _fl900Connection.Disconnect();
            _fl900Connection.BaudRate = new BaudRateComparable((int)baudRate);
            _fl900Connection.Parity = new ParityComparable(parity);

            // The elapsed time is computed by int subtraction of TickCount values, which stays
            // correct across the counter's wrap.
            var start = Environment.TickCount;
            while (true)
            {
                token.ThrowIfCancellationRequested();
                // The first attempt comes only after 5 s. If each failed Connect returns at once,
                // attempts fall at about 5 s, 10 s and so on, and the first failure measured past
                // 180000 ms, around 185 s, ends the loop.
                Thread.Sleep(5000);
                try
                {
                    _fl900Connection.Connect();
                    return;
                }
                catch (Exception)
                {
                    if (Environment.TickCount - start > RebootTimeoutMilliseconds)
                    {
                        // A bare throw keeps the last Connect exception intact, and it becomes the
                        // task's fault.
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI scheduler captured in Start, so event handlers can touch the UI.
        /// </summary>
        private void DoRebootLoggerDone(Task task)
        {
            _isRunning = false;

            // Cancellation arrives as a fault too. The token was not passed to StartNew, so
            // ThrowIfCancellationRequested faults the task with an OperationCanceledException.
            if (task.IsFaulted || task.IsCanceled)
            {
                var failed = RebootLoggerFailed;
                if (failed != null)
                {
                    // task.Exception is an AggregateException, and only its first inner exception
                    // is passed on; the argument is null when there is no exception.
                    failed(this, new RebootLoggerFailedEventArgs(task.Exception == null ? null : task.Exception.InnerException));
                }

                return;
            }

            var success = RebootLoggerSuccess;
            if (success != null)
            {
                success(this, new EventArgs());
            }
        }
    }
}
