using System;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Communications.Progress;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Modbus.Garlavia.FS950.Enumerations;
using Xunit;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>
    /// Jobs 6 and 7 on the connection's queue: factory defaults with the reboot and reconnect; a sensor diagnostic read;
    /// a diagnostic logging request, which the FL1500 takes from the program at the next write.
    /// </summary>
    public class ToolsTests
    {
        [Fact]
        public void FactoryDefaultsRebootTheLoggerAndReconnect()
        {
            var connection = FL1500Fixture.Connect();
            var siteId = FL1500Fixture.Logger.ReadDescriptor().SiteId;
            Garlavia.Melmedor.Infrastructure.Communications.IProgress<RestoreFactoryDefaultsProgress> progress = null;
            FL1500Fixture.Ui(() => progress = new Garlavia.Melmedor.Infrastructure.Communications.Progress<RestoreFactoryDefaultsProgress>(p => { }));
            var restored = FL1500Fixture.Run<FS950ConnectionPayloadBase>(done => connection.RestoreFactoryDefaults(done, progress));
            Assert.Null(restored.Exception);
            FL1500Fixture.Until(() => connection.ConnectState == ConnectState.Connected && connection.SiteId == siteId);
        }

        [Fact]
        public void ReadsTheDiagnosticOfTheSensorOnPort1()
        {
            var connection = FL1500Fixture.Connect();
            var read = FL1500Fixture.Run<ReadSensorDiagnosticPayload>(done => connection.GetSensorData(1, true, SensorType.FloDar, true, done));
            Assert.Null(read.Exception);
            Assert.Equal(ChannelSourceType.Port1, read.DiagRecord.DataSource);
        }

        [Fact]
        public void AcceptsADiagnosticLoggingRequest()
        {
            var connection = FL1500Fixture.Connect();
            var started = FL1500Fixture.Run<FS950ConnectionPayloadBase>(done => connection.StartSensorDiagnostics(30, done));
            Assert.Null(started.Exception);
        }
    }
}
