using System;

namespace Garlavia.Melmedor.FL900.DownloadData
{
    /// <summary>
    /// The download task about to run.
    /// </summary>
    public class DownloadTaskStartingEventArgs : EventArgs
    {
        public DownloadTaskStartingEventArgs(DownloadTaskType downloadTask)
        {
            DownloadTask = downloadTask;
        }

        public DownloadTaskType DownloadTask { get; private set; }
    }
}
