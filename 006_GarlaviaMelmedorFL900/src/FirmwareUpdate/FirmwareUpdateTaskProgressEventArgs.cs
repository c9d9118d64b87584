/*
 * Carries a pair of byte counts posted while the firmware image is written: bytes sent so far, and
 * the transfer total.
 */
using System;

namespace Garlavia.Melmedor.FL900.FirmwareUpdate
{
    /// <summary>
    /// Progress of the running firmware update task.
    /// </summary>
    public class FirmwareUpdateTaskProgressEventArgs : EventArgs
    {
        public FirmwareUpdateTaskProgressEventArgs(int currentValue, int totalValue)
        {
            CurrentValue = currentValue;
            TotalValue = totalValue;
        }

        public int CurrentValue { get; private set; }

        public int TotalValue { get; private set; }
    }
}
