/*
 * Event data reporting which clear-data task finished and whether it succeeded. Both values are
 * fixed at construction because their setters are private, so handlers cannot alter them.
 */
using System;

namespace Garlavia.Melmedor.FL900.ClearData
{
    public class ClearDataTaskCompletedEventArgs : EventArgs
    {
        public ClearDataTaskCompletedEventArgs(ClearDataTaskType clearDataTask, bool taskSucceeded)
        {
            ClearDataTask = clearDataTask;
            ClearDataTaskSucceeded = taskSucceeded;
        }

        public ClearDataTaskType ClearDataTask { get; private set; }
        public bool ClearDataTaskSucceeded { get; private set; }
    }
}
