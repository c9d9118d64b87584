/*
 * Event data carrying the exception behind a failed clear-data run; the private setter means only
 * the constructor sets it.
 */
using System;

namespace Garlavia.Melmedor.FL900.ClearData
{
    public class ClearDataFailedEventArgs : EventArgs
    {
        public ClearDataFailedEventArgs(Exception exception)
        {
            ClearDataException = exception;
        }

        public Exception ClearDataException { get; private set; }
    }
}
