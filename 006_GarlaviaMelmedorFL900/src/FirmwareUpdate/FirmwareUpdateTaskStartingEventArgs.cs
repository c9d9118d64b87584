using System;

namespace Garlavia.Melmedor.FL900.FirmwareUpdate
{
    /// <summary>
    /// The firmware update task about to run.
    /// </summary>
    public class FirmwareUpdateTaskStartingEventArgs : EventArgs
    {
        public FirmwareUpdateTaskStartingEventArgs(FirmwareUpdateTaskType firmwareUpdateTask)
        {
            FirmwareUpdateTask = firmwareUpdateTask;
        }

        public FirmwareUpdateTaskType FirmwareUpdateTask { get; private set; }
    }
}
