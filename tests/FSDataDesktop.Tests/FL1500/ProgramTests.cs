using System;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Modbus.Garlavia.FS950.Enumerations;
using Xunit;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>
    /// Job 3 as far as Mono lets it run: read the program from the logger and set its clock, on the connection's
    /// queue. (Writing takes a ProgrammingData, whose constructor needs PresentationFramework.)
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void ReadsTheLoggersProgramAndSetsItsClock()
        {
            var connection = FL1500Fixture.Connect();
            var read = FL1500Fixture.Run<ReadProgramTemplatePayload>(done => connection.ReadProgramTemplate(done));
            Assert.Null(read.Exception);
            Assert.Equal(ChannelType.Level, ((Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings)read.InstProgramSettings).LogChannels[0].LogChannelParameter);

            var time = new DateTime(2031, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            var set = FL1500Fixture.Run<FS950ConnectionPayloadBase>(done => connection.SendTimeToInstrument(time, done));
            Assert.Null(set.Exception);
            Assert.InRange(FL1500Fixture.Logger.Now, time, time.AddMinutes(1));
        }
    }
}
