using System;
using System.Collections.Generic;

namespace Garlavia.Melmedor.FL900.DownloadData
{
    /// <summary>
    /// The logger clock at download time and the raw bytes read for each download task.
    /// </summary>
    public class DownloadSuccessEventArgs : EventArgs
    {
        public DownloadSuccessEventArgs(DateTime instrumentTime, IDictionary<DownloadTaskType, byte[]> data)
        {
            InstrumentTime = instrumentTime;
            Data = data;
        }

        public DateTime InstrumentTime { get; private set; }

        public IDictionary<DownloadTaskType, byte[]> Data { get; private set; }
    }
}
