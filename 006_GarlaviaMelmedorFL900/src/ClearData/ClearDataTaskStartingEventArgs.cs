/*
 * Event data naming the clear-data task about to start; the private setter leaves it fixed after
 * construction.
 */
using System;

namespace Garlavia.Melmedor.FL900.ClearData
{
    public class ClearDataTaskStartingEventArgs : EventArgs
    {
        public ClearDataTaskStartingEventArgs(ClearDataTaskType clearDataTask)
        {
            ClearDataTask = clearDataTask;
        }

        public ClearDataTaskType ClearDataTask { get; private set; }
    }
}
