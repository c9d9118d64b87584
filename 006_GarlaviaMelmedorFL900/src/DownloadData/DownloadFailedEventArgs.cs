using System;

namespace Garlavia.Melmedor.FL900.DownloadData
{
    /// <summary>
    /// The exception that ended the download.
    /// </summary>
    public class DownloadFailedEventArgs : EventArgs
    {
        public DownloadFailedEventArgs(Exception downloadException)
        {
            DownloadException = downloadException;
        }

        public Exception DownloadException { get; private set; }
    }
}
