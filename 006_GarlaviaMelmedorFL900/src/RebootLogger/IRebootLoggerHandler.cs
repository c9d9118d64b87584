/*
 * Contract for rebooting a logger: Start takes an open connection, whether to reboot only or also
 * restore defaults, and a baud rate and parity; Cancel stops the run. Events report starting,
 * success, or failure with its event data.
 */
using System;
using Garlavia.Melmedor.FL900.Communications;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.RebootLogger
{
    public interface IRebootLoggerHandler
    {
        void Start(IFL900Connection fl900Connection, RebootLoggerType rebootLoggerType, eCommBaudRate baudRate, eCommParity parity);

        void Cancel();

        event EventHandler<EventArgs> RebootLoggerStarting;
        event EventHandler<EventArgs> RebootLoggerSuccess;
        event EventHandler<RebootLoggerFailedEventArgs> RebootLoggerFailed;
    }
}
