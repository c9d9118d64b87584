/*
 * Checks that Connect with no instrument chosen leaves the connection disconnected and records the
 * reason in the program's log file, which is read back from its default folder and name.
 */
using System.IO;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Microsoft.Practices.Prism.Logging;
using Xunit;

namespace FSDataDesktop.Tests
{
    /// <summary>Connect's error path: no instrument chosen (drivers with their views need PresentationFramework).</summary>
    public class ConnectionTests
    {
        [Fact]
        public void ConnectingWithoutAnInstrumentLogsTheReasonAndStaysDisconnected()
        {
            var connection = new InstrumentConnectionManager(Program.Get<IAvailableDrivers>(), Program.Get<ILoggerFacade>());
            connection.Connect();
            Assert.Equal(ConnectState.Disconnected, connection.ConnectState);
            // The assertion depends on the container's logger having written the message key to
            // this default log path.
            var log = Path.Combine(DefaultSettings.GetDefaultApplicationLogFolder(), DefaultSettings.GetDefaultApplicationLogFileName());
            Assert.Contains("InstrumentConnectionManager_Error_InstrumentNull", File.ReadAllText(log));
        }
    }
}
