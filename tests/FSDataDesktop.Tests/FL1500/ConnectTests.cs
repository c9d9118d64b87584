/*
 * Connects through the fixture, checks the connection is Connected with the simulated logger's own
 * site id, then disconnects and expects the site id cleared.
 */
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Xunit;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>Connect on the simulated logger's port (after its hardware detection) and disconnect.</summary>
    public class ConnectTests
    {
        [Fact]
        public void ConnectsToTheFL1500OnItsPortAndDisconnects()
        {
            var connection = FL1500Fixture.Connect();
            Assert.Equal(ConnectState.Connected, connection.ConnectState);
            Assert.Equal(FL1500Fixture.Logger.ReadDescriptor().SiteId, connection.SiteId);

            connection.Disconnect();
            // The connection posts its state to the UI thread, so the test polls until it reads
            // Disconnected before checking the site id.
            FL1500Fixture.Until(() => connection.ConnectState == ConnectState.Disconnected);
            Assert.Null(connection.SiteId);
        }
    }
}
