using System.IO;
using System.Linq;
using Garlavia.Melmedor.FL900.DownloadData;
using Garlavia.Melmedor.Infrastructure.Services;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Modbus.Garlavia.NBL.ModemDiagnostics;
using Xunit;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>
    /// Sensor diagnostics, diagnostic logging, modem call and capture file, as the instrument view model's
    /// workers and the modem information view model's workers call the connection (both view models join through
    /// PropertyChangedEventManager.AddListener, not implemented in Mono's WindowsBase).
    /// </summary>
    public class DiagnosticsTests
    {
        [Fact]
        public void ReadsAPortsSensorDiagnosticAndLogsItWhileDiagnosticLoggingRuns()
        {
            var instrument = FL900Fixture.Connect();
            Assert.Equal(TNBLSensorTypes.eSensorTypeID.AV9000, instrument.ReadInstrumentDescriptor().GetSensorType(3));
            instrument.StartSensorDiagnostics(60);

            var body = instrument.GetSensorData(3, true);

            // The record type the instrument view model shows as an AV9000 record.
            Assert.Equal(TFileLog.eRecordType.dtIM9000Log, body.RecordType);
            Assert.Equal(TNBLDataSource.eDataSourceID.srcPort3, ((TAV9000Body)body).DataSource);
            var logged = FL900Fixture.Download(instrument, DownloadType.DownloadAll).FileLog.FileBodyList;
            Assert.Contains(logged, b => b.RecordType == TFileLog.eRecordType.AV9000 && b.Timestamp == body.Timestamp);
        }

        [Fact]
        public void SavesTheModemCaptureOfAServerCallThatTheFL900CaptureLoaderOpens()
        {
            var instrument = FL900Fixture.Connect();
            var enable = NBLProgramSequenceCodes.EnableMdmDignosticMode;
            Assert.Equal(enable.Result_Successful, instrument.RunProgramSequence(enable.Code, enable.Parameter, 5000));
            var info = new MemoryStream();
            instrument.ReadFile((short)NBLFileID.ModemInfoFile, info);
            info.Position = 0;
            Assert.Equal(instrument.ReadInstrumentDescriptor().ModemType, ModemInfoFile.LoadFromStream(info).ModemType);

            var call = NBLProgramSequenceCodes.TamperCallProgSeq;
            Assert.Equal(call.Result_Successful, instrument.RunProgramSequence(call.Code, call.Parameter, 5000));
            // Ten seconds on the logger's clock: the call has gone through all its steps.
            instrument.WriteProgramSettings(instrument.ReadProgramTemplate(), instrument.ReadClock().AddSeconds(10), instrument.ReadInstrumentDescriptor().ServerVerificationCode);
            // The call status as the modem view model reads it: the call has ended (the simulated modem has no SIM).
            Assert.Equal(eCallStatus.Fail, (eCallStatus)((instrument.ReadUInt16(NBLRegisters.ModemCallStatus) & 0xFF00) >> 8));
            var disable = NBLProgramSequenceCodes.DisableMdmDignosticMode;
            instrument.RunProgramSequence(disable.Code, disable.Parameter, 5000);
            var file = Path.Combine(Program.Home, "capture.bin");
            Directory.CreateDirectory(Program.Home);
            instrument.ReadFile((short)NBLFileID.ModemCaptureFile, file);

            var loader = ServiceLocator.Current.GetInstance<IModemCaptureFileLoader>("FL900");
            loader.LoadFromFile(file);
            Assert.Equal(8, loader.DataRecords.Count);
            Assert.Equal(new[] { false, true, false, true, false, true, false, true }, loader.DataRecords.Select(r => r.FromModem));
            Assert.All(loader.DataRecords, r => Assert.DoesNotContain("\n", r.Data));
        }
    }
}
