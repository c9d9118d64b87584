/*
 * Declares a handler that is started with a connection, a reboot type, and a baud rate and parity.
 * It also offers Cancel and raises events when the reboot is starting, succeeds or fails.
 */
using Garlavia.Melmedor.FS950.Communications;
using Modbus.Garlavia.FS950.Enumerations;
using System;

namespace Garlavia.Melmedor.FS950.RebootLogger
{
    public interface IRebootLoggerHandler
    {
        void Start(IFS950Connection fS950Connection, RebootLoggerType rebootLoggerType,BaudRateType baudRate,ParityType parity);
        void Cancel();
        event EventHandler<EventArgs> RebootLoggerStarting;
        event EventHandler<EventArgs> RebootLoggerSuccess;
        event EventHandler<RebootLoggerFailedEventArgs> RebootLoggerFailed;
    }

    public enum RebootLoggerType
    {
        RebootOnly,
        RebootAndRestoreDefaults
    }
}
