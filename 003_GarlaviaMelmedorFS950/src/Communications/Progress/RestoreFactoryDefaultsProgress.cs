/*
 * Progress report for restoring factory defaults; it starts with no task type and a null elapsed
 * time, so no time has been given yet.
 */
using System;

namespace Garlavia.Melmedor.FS950.Communications.Progress
{
    public class RestoreFactoryDefaultsProgress 
    {
        public RestoreFactoryDefaultsProgress() 
        {
            this.ConnectionTaskType = ConnectionTaskType.None;
            ElapsedSeconds = null;
        }

        public ConnectionTaskType ConnectionTaskType { get; set; }

        public int? ElapsedSeconds { get; set; }
    }
}
