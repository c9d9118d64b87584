using System;

namespace Garlavia.Melmedor.FL900.DownloadData
{
    /// <summary>
    /// Bytes read so far by the running download task against the bytes expected.
    /// </summary>
    public class DownloadTaskProgressEventArgs : EventArgs
    {
        public DownloadTaskProgressEventArgs(int bytesTransferred, int totalBytesToTransfer)
        {
            BytesTransferred = bytesTransferred;
            TotalBytesToTransfer = totalBytesToTransfer;
        }

        public int BytesTransferred { get; private set; }

        public int TotalBytesToTransfer { get; private set; }
    }
}
