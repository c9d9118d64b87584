using System;

namespace Garlavia.Melmedor.FL900.FirmwareUpdate
{
    /// <summary>
    /// Ends a firmware update; Error is null when the update succeeded.
    /// </summary>
    public class FirmwareUpdateCompletedEventArgs : EventArgs
    {
        public FirmwareUpdateCompletedEventArgs(Exception error)
        {
            Error = error;
        }

        public Exception Error { get; private set; }
    }
}
