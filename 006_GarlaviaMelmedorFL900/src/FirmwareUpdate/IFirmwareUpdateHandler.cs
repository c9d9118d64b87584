/*
 * Contract for a firmware update run: Start takes an open connection and a FirmwareFile. Unlike
 * the clear, download and reboot handlers it has no Cancel member. Events report the run starting
 * and completing, and each task's start, progress and completion.
 */
using System;
using Garlavia.Melmedor.FL900.Communications;

namespace Garlavia.Melmedor.FL900.FirmwareUpdate
{
    public interface IFirmwareUpdateHandler
    {
        void Start(IFL900Connection fl900Connection, FirmwareFile firmwareFile);

        event EventHandler<EventArgs> FirmwareUpdateStarting;
        event EventHandler<FirmwareUpdateCompletedEventArgs> FirmwareUpdateCompleted;
        event EventHandler<FirmwareUpdateTaskStartingEventArgs> FirmwareUpdateTaskStarting;
        event EventHandler<FirmwareUpdateTaskProgressEventArgs> FirmwareUpdateTaskProgress;
        event EventHandler<FirmwareUpdateTaskCompletedEventArgs> FirmwareUpdateTaskCompleted;
    }
}
