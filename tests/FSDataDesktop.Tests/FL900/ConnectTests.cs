using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Xunit;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>Connect on the simulated logger's port (the custom slave id checks pass) and disconnect.</summary>
    public class ConnectTests
    {
        [Fact]
        public void ConnectsToTheFL900OnItsPortAndDisconnects()
        {
            var instrument = FL900Fixture.Connect();
            Assert.Equal(ConnectState.Connected, instrument.ConnectState);

            instrument.Disconnect();
            Assert.Equal(ConnectState.Disconnected, instrument.ConnectState);
            Assert.Equal(string.Empty, instrument.SiteId);
        }
    }
}
