/*
 * Event data reporting whether a file transfer finished successfully, as a flag set once at
 * construction.
 */
using System;

namespace Garlavia.Melmedor.FL900.Communications
{
    public class FileTransferCompleteEventArgs : EventArgs
    {
        public FileTransferCompleteEventArgs(bool fileTransferSucceeded)
        {
            this.FileTransferSucceeded = fileTransferSucceeded;
        }

        public bool FileTransferSucceeded { get; private set; }
    }
}
