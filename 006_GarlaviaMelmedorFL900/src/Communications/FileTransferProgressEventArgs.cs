/*
 * Event data for file transfer progress, giving the bytes transferred so far and the total
 * expected; both are 64-bit counts set once at construction.
 */
using System;

namespace Garlavia.Melmedor.FL900.Communications
{
    public class FileTransferProgressEventArgs : EventArgs
    {
        public FileTransferProgressEventArgs(long bytesTransferred, long totalBytesToTransfer)
        {
            this.BytesTransferred = bytesTransferred;
            this.TotalBytesToTransfer = totalBytesToTransfer;
        }

        public long BytesTransferred { get; private set; }
        public long TotalBytesToTransfer { get; private set; }
    }
}
