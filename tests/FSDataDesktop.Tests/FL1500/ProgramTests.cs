using System;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Comparables;
using Modbus.Garlavia.FS950.Enumerations;
using Xunit;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>
    /// Job 3 on the connection's queue: read the program from the logger and set its clock; write a changed program
    /// (through FL1500Fixture.WriteProgram, as ProgrammingData does not construct under Mono) and read it back.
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

        [Fact]
        public void WritesAChangedSiteIdAndLocationThatReadBack()
        {
            // The baud rate as restore defaults and a new program leave it: ProgrammingData.Clear sets SelectedBaudRate
            // to new BaudRateComparable(115200), whose setter stores that number as the BaudRateType.
            var baudRate = new BaudRateComparable(115200);
            var written = FL1500Fixture.WriteProgram((program, general) =>
                {
                    general.SiteId = "MAIN ST";
                    general.Location = "Manhole 7";
                    general.Rs485BaudRate = (BaudRateType)baudRate.BaudRate;
                });
            Assert.Null(written.Exception);

            var connection = FL1500Fixture.Connection;
            var read = FL1500Fixture.Run<ReadGeneralSettingsPayload>(done => connection.ReadGeneralSettings(done));
            Assert.Equal("MAIN ST", read.GeneralProgramSettings.SiteId);
            Assert.Equal("Manhole 7", read.GeneralProgramSettings.Location);
            Assert.Equal(baudRate.BaudRate, (int)read.GeneralProgramSettings.Rs485BaudRate);
        }
    }
}
