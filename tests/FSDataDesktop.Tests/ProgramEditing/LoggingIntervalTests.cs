using System.Linq;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.FL900.ViewModels;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.RPTemplate;
using Xunit;

namespace FSDataDesktop.Tests.ProgramEditing
{
    /// <summary>
    /// The general tab's interval boxes write through the port or channel that its select buttons hand to
    /// PortChannelSelectedCommand (ProgramGeneralSettingsViewModel.PortChannel) into the port manager, whose channels'
    /// intervals ProgrammingData.SaveChannels writes to the log channels; a logged channel saved with interval 0
    /// (eLogDisabled) comes back not logged. The view model and ProgrammingData cannot be built under Mono
    /// (PropertyChangedEventManager.AddListener); PortChannel's Source and interval setters don't read their owner.
    /// </summary>
    public class LoggingIntervalTests
    {
        [Fact]
        public void AnIntervalSetOnAChannelOfAPortGoesToThePortAndAllItsChannels()
        {
            Assert.NotNull(Program.Container);
            // A new program: no channel logged, every interval disabled.
            var port = new SensorPortManager(3);
            port.LoadSettings(3, TNBLSensorTypes.eSensorTypeID.AV9000, new TProgramTemplate(), false);
            Assert.Equal(eLoggingInterval.eLogDisabled, port.PrimaryInterval);

            var selected = new ProgramGeneralSettingsViewModel.PortChannel(null) { Source = port.Channels.Last() };
            selected.PrimaryInterval = new LoggingIntervalComparable(eLoggingInterval.eLOGINT_5MIN);
            selected.SecondaryInterval = new LoggingIntervalComparable(eLoggingInterval.eLOGINT_1MIN);

            Assert.Equal(eLoggingInterval.eLOGINT_5MIN, port.PrimaryInterval);
            Assert.All(port.Channels, channel => Assert.Equal(eLoggingInterval.eLOGINT_5MIN, channel.PrimaryInterval));
            Assert.All(port.Channels, channel => Assert.Equal(eLoggingInterval.eLOGINT_1MIN, channel.SecondaryInterval));
        }
    }
}
