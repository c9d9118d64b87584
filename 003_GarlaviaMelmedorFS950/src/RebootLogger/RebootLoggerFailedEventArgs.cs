using System;

namespace Garlavia.Melmedor.FS950.RebootLogger
{
    /// <summary>
    /// Carries the error that stopped a reboot.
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
