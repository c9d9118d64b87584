/*
 * Contract for a data download run: Start takes an open connection, a store of per-instrument CRCs
 * of previously read logs, and whether to download everything or only since last time; Cancel
 * stops it. Whole-run events report starting, success or failure, and per-task events report each
 * step's start, progress and completion.
 */
using System;
using Garlavia.Melmedor.FL900.Communications;

namespace Garlavia.Melmedor.FL900.DownloadData
{
    public interface IDownloadDataHandler
    {
        void Start(IFL900Connection fl900Connection, ILastDownloadCrcs lastDownloadCrcs, DownloadType downloadType);

        void Cancel();

        event EventHandler<EventArgs> DownloadStarting;
        event EventHandler<DownloadSuccessEventArgs> DownloadSuccess;
        event EventHandler<DownloadFailedEventArgs> DownloadFailed;

        event EventHandler<DownloadTaskStartingEventArgs> DownloadTaskStarting;
        event EventHandler<DownloadTaskProgressEventArgs> DownloadTaskProgress;
        event EventHandler<DownloadTaskCompletedEventArgs> DownloadTaskCompleted;
    }
}
