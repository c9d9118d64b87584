using System;

namespace Garlavia.Melmedor.FL900.DownloadData
{
    /// <summary>
    /// Raised once per finished task; the flag reports that task alone.
    /// </summary>
    public class DownloadTaskCompletedEventArgs : EventArgs
    {
        public DownloadTaskCompletedEventArgs(DownloadTaskType downloadTask, bool downloadTaskSucceeded)
        {
            DownloadTask = downloadTask;
            DownloadTaskSucceeded = downloadTaskSucceeded;
        }

        public DownloadTaskType DownloadTask { get; private set; }

        public bool DownloadTaskSucceeded { get; private set; }
    }
}
