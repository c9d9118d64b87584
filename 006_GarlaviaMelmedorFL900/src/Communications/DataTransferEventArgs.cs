/*
 * Event data for a transfer, carrying a byte count and a string of data, both fixed when the
 * arguments are created.
 */
using System;

namespace Garlavia.Melmedor.FL900.Communications
{
    public class DataTransferEventArgs : EventArgs
    {
        public DataTransferEventArgs(int bytes, string data)
        {
            this.Bytes = bytes;
            this.Data = data;
        }

        public int Bytes { get; private set; }
        public string Data { get; private set; }
    }
}
