/*
 * Progress report for a firmware update; the constructor gives every field a starting value before
 * any progress is assigned.
 */
using System;

namespace Garlavia.Melmedor.FS950.Communications.Progress
{
    public class UpdateFirmwareProgress 
    {
        public UpdateFirmwareProgress() 
        {
            this.ConnectionTaskType = ConnectionTaskType.None;
            // The version starts at -1 rather than 0, which sets it apart from any zero a sender
            // might assign, and the percent starts at 0.0.
            FirmwareVersion = -1;
            PercentComplete = 0.0f;
            ElapsedSeconds = null;
            IsDetectingHardware = false;
        }

        public ConnectionTaskType ConnectionTaskType { get; set; }

        public int? ElapsedSeconds { get; set; }

        public float FirmwareVersion { get; set; }

        public float PercentComplete { get; set; }

        public bool IsDetectingHardware { get; set; }
    }
}
