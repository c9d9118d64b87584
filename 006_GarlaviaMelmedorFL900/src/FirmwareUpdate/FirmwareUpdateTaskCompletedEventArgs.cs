/*
 * Carries which update step finished and whether it ran without throwing. The handler raises one
 * after every step it starts, passing false when the step threw.
 */
using System;

namespace Garlavia.Melmedor.FL900.FirmwareUpdate
{
    /// <summary>
    /// Raised once per finished firmware update task.
    /// </summary>
    public class FirmwareUpdateTaskCompletedEventArgs : EventArgs
    {
        public FirmwareUpdateTaskCompletedEventArgs(FirmwareUpdateTaskType firmwareUpdateTask, bool firmwareUpdateTaskSuccessful)
        {
            FirmwareUpdateTask = firmwareUpdateTask;
            FirmwareUpdateTaskSuccessful = firmwareUpdateTaskSuccessful;
        }

        public FirmwareUpdateTaskType FirmwareUpdateTask { get; private set; }

        public bool FirmwareUpdateTaskSuccessful { get; private set; }
    }
}
