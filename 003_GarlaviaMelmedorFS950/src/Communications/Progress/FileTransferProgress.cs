/*
 * Progress report for a file transfer in which each of its three values has a companion flag. This
 * lets a consumer tell a field that was assigned, even to zero or null, apart from one left at its
 * default.
 */
using System;
using Garlavia.Melmedor.Infrastructure.Communications;
using Modbus.Garlavia.FS950.GeneralSettings;

namespace Garlavia.Melmedor.FS950.Communications.Progress
{
    public class FileTransferProgress
    {
        private ulong _bytesTransferred;
        private ulong _totalBytesToTransfer;
        private string _statusMessage;

        public ulong BytesTransferred {
            get { return _bytesTransferred; } 
            set { 
                _bytesTransferred = value;
                IsBytesTransferredSet = true;
            }
        }

        /// <summary>
        /// Only the BytesTransferred setter turns this on, and nothing here turns it off, so a
        /// reused instance keeps reporting the field as set.
        /// </summary>
        public bool IsBytesTransferredSet { get; set; }

        public ulong TotalBytesToTransfer {
            get { return _totalBytesToTransfer; }
            set
            {
                _totalBytesToTransfer = value;
                IsTotalBytesToTransferSet = true;
            }
        }

        public bool IsTotalBytesToTransferSet { get; set; }

        public string StatusMessage {
            get { return _statusMessage; } 
            set { 
                _statusMessage = value;
                IsStatusMessageSet = true;
            }
        }

        public bool IsStatusMessageSet { get; set; }
    }
}
