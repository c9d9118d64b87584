using System;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Communications.Progress;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Modbus.Garlavia.FS950.Enumerations;
using Xunit;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>
    /// On the connection's queue: factory defaults with the reboot and reconnect; a sensor diagnostic read
    /// that the FloDar diagnostics views take; diagnostic logging, which the FL1500 takes from the program at a write.
    /// </summary>
    public class ToolsTests
    {
        [Fact]
        public void FactoryDefaultsRebootTheLoggerAndReconnectWithTheDefaultSiteId()
        {
            Assert.Null(FL1500Fixture.WriteProgram((program, general) => general.SiteId = "CHANGED").Exception);
            var connection = FL1500Fixture.Connect();
            FL1500Fixture.Until(() => connection.SiteId == "CHANGED");

            Garlavia.Melmedor.Infrastructure.Communications.IProgress<RestoreFactoryDefaultsProgress> progress = null;
            FL1500Fixture.Ui(() => progress = new Garlavia.Melmedor.Infrastructure.Communications.Progress<RestoreFactoryDefaultsProgress>(p => { }));
            var restored = FL1500Fixture.Run<FS950ConnectionPayloadBase>(done => connection.RestoreFactoryDefaults(done, progress));
            Assert.Null(restored.Exception);
            FL1500Fixture.Until(() => connection.ConnectState == ConnectState.Connected && connection.SiteId != "CHANGED");
            Assert.Equal(FL1500Fixture.Logger.ReadDescriptor().SiteId, connection.SiteId);
        }

        [Fact]
        public void ReadsTheDiagnosticOfTheSensorOnPort1()
        {
            var connection = FL1500Fixture.Connect();
            var read = FL1500Fixture.Run<ReadSensorDiagnosticPayload>(done => connection.GetSensorData(1, true, SensorType.FloDar, true, done));
            Assert.Null(read.Exception);
            Assert.Equal(ChannelSourceType.Port1, read.DiagRecord.DataSource);
            // The record of the FloDar on port 1 is shown under the code that the diagnostics views take as FloDar's
            // (FS950SensorDiagnostics{,Small}ViewModel, SensorDiagnosticFloDar{,Small}ViewModel: 3), which
            // FS950InstrumentViewModel.HandleDiagnosticRecord gives as (short)SensorType.FloDar.
            Assert.Equal(FileLogRecordType.FloDar, read.DiagRecord.RecordType);
            Assert.Equal(3, (short)SensorType.FloDar);
        }

        [Fact]
        public void TheDiagnosticTimeWrittenInTheProgramReachesTheLogger()
        {
            // Port 1 marked for 30 minutes of diagnostic logging, as StartSensorDiagnostics marks it.
            var written = FL1500Fixture.WriteProgram((program, general) =>
                {
                    program.Port1DisplayTime = 30;
                    program.Port1DisplayEndTime = DateTime.UtcNow;
                });
            Assert.Null(written.Exception);

            var connection = FL1500Fixture.Connection;
            var read = FL1500Fixture.Run<ReadProgramTemplatePayload>(done => connection.ReadProgramTemplate(done));
            var end = ((Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings)read.InstProgramSettings).Port1DisplayEndTime;
            Assert.InRange(end, DateTime.UtcNow.AddMinutes(29), DateTime.UtcNow.AddMinutes(30));
        }
    }
}
