using System;

namespace Garlavia.Melmedor.FL900.RebootLogger
{
    /// <summary>
    /// The exception that ended the reboot; it is stored as passed, so it may be null.
    /// </summary>
    public class RebootLoggerFailedEventArgs : EventArgs
    {
        public RebootLoggerFailedEventArgs(Exception rebootLoggerException)
        {
            RebootLoggerException = rebootLoggerException;
        }

        public Exception RebootLoggerException { get; private set; }
    }
}
