/*
 * Contract for a clear-data run on a logger: Start takes an open connection and the log
 * selections, and Cancel stops the run. Whole-run events report starting, success, or failure with
 * an exception, while per-task events carry the ClearDataTaskType and, on completion, a success
 * flag.
 */
using System;
using Garlavia.Melmedor.FL900.Communications;

namespace Garlavia.Melmedor.FL900.ClearData
{
    public interface IClearDataHandler
    {
        void Start(IFL900Connection fl900Connection, ClearDataSelections clearDataSelections);

        void Cancel();

        event EventHandler<EventArgs> ClearDataStarting;
        event EventHandler<EventArgs> ClearDataSuccess;
        event EventHandler<ClearDataFailedEventArgs> ClearDataFailed;

        event EventHandler<ClearDataTaskStartingEventArgs> ClearDataTaskStarting;
        event EventHandler<ClearDataTaskCompletedEventArgs> ClearDataTaskCompleted;
    }
}
