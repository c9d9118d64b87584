/*
 * Tests the clear-data, firmware-update and reboot handlers against the simulated logger that
 * FL900Fixture.Connect returns. Each test attaches both the success and the failure event to one
 * ManualResetEventSlim, then starts the handler through FL900Fixture.Run, which waits up to four
 * minutes for that event. The failure handler keeps the exception, so a null error means the
 * success path ran. Each test reconnects first when the instrument is disconnected, so the
 * disconnect in the failure test does not carry over.
 */
using System;
using System.IO;
using System.Threading;
using Garlavia.Melmedor.FL900.ClearData;
using Garlavia.Melmedor.FL900.FirmwareUpdate;
using Garlavia.Melmedor.FL900.RebootLogger;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Modbus.Garlavia.NBL;
using Xunit;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>
    /// The FL900 instrument tools' handlers as their dialogs start them (the dialog view models join through
    /// PropertyChangedEventManager.AddListener, not implemented in Mono's WindowsBase).
    /// </summary>
    public class ToolsTests
    {
        [Fact]
        public void ClearDataErasesTheSelectedLogs()
        {
            var instrument = FL900Fixture.Connect();
            // Ten logged readings make the data log non-empty, so the final zero shows a real
            // erase rather than a log that was already empty.
            FL900Fixture.LogTenMinutes(instrument, "JOB5CLR", new DateTime(2034, 1, 1));
            Assert.True(instrument.ReadInstrumentDescriptor().PctDataLogUsed > 0);

            var handler = new ClearDataHandler();
            var done = new ManualResetEventSlim();
            Exception error = null;
            // Both outcomes set the event, so Run's wait ends on either one; only the failure path
            // records an error.
            handler.ClearDataSuccess += (s, a) => done.Set();
            handler.ClearDataFailed += (s, a) => { error = a.ClearDataException; done.Set(); };
            FL900Fixture.Run(() => handler.Start(instrument, new ClearDataSelections { DataLog = true, EventLog = true }), done);

            Assert.Null(error);
            Assert.Equal(ConnectState.Connected, instrument.ConnectState);
            Assert.Equal(0, instrument.ReadInstrumentDescriptor().PctDataLogUsed);
        }

        /// <summary>A step that fails before the last one (the logger was disconnected) is reported, and a later clear runs.</summary>
        [Fact]
        public void ClearDataReportsAFailedStepAndRunsAgainAfterIt()
        {
            var instrument = FL900Fixture.Connect();
            // Disconnecting before Start makes a step fail, which exercises the failure event.
            instrument.Disconnect();
            var handler = new ClearDataHandler();
            var done = new ManualResetEventSlim();
            Exception error = null;
            handler.ClearDataSuccess += (s, a) => done.Set();
            handler.ClearDataFailed += (s, a) => { error = a.ClearDataException; done.Set(); };
            FL900Fixture.Run(() => handler.Start(instrument, new ClearDataSelections { DataLog = true, EventLog = true }), done);
            Assert.NotNull(error);

            // Connect finds the Disconnected state and connects again before the same handler is
            // reused.
            FL900Fixture.Connect();
            error = null;
            // The first run left the event set, so without Reset the wait would return at once and
            // the assertion could run before the second clear ends.
            done.Reset();
            FL900Fixture.Run(() => handler.Start(instrument, new ClearDataSelections { EventLog = true }), done);
            Assert.Null(error);
        }

        [Fact]
        public void FirmwareUpdateWritesTheImageAndRestoresTheProgramAfterTheReboot()
        {
            var instrument = FL900Fixture.Connect();
            var template = instrument.ReadProgramTemplate();
            template.SiteID = "JOB5FW";
            instrument.WriteProgramSettings(template, null, string.Empty);
            // An image of another version than the logger runs, carrying its version as the simulated logger reads it.
            var file = Path.Combine(Program.Home, "FL900_0_38_P01_AC_V1_23.bin");
            Directory.CreateDirectory(Program.Home);
            // The image holds just its own name as text, so the read-back at the end can compare
            // it byte for byte.
            File.WriteAllText(file, "FL900_0_38_P01_AC_V1_23");

            var handler = new FirmwareUpdateHandler();
            var done = new ManualResetEventSlim();
            Exception error = null;
            handler.FirmwareUpdateCompleted += (s, a) => { error = a.Error; done.Set(); };
            FL900Fixture.Run(() => handler.Start(instrument, new FirmwareFile(file)), done);

            Assert.Null(error);
            Assert.Equal(ConnectState.Connected, instrument.ConnectState);
            var image = new MemoryStream();
            instrument.ReadFile((short)NBLFileID.LoggerFirmware, image);
            Assert.Equal(File.ReadAllBytes(file), image.ToArray());
            // The name's V1_23 ending gives the expected version: 1 and 23 read as 1.23.
            Assert.Equal(1.23f, instrument.ReadInstrumentDescriptor().AppFirmwareVersion);
            // A site id written before the update and read back afterwards shows the program was
            // restored across the reboot.
            Assert.Equal("JOB5FW", instrument.ReadProgramTemplate().SiteID);
        }

        [Fact]
        public void RestoreFactoryDefaultsRebootsTheLoggerAndReconnects()
        {
            var instrument = FL900Fixture.Connect();
            var template = instrument.ReadProgramTemplate();
            template.SiteID = "JOB5DEF";
            // A non-empty server code is written so the last assertion shows that the restored
            // defaults clear it.
            instrument.WriteProgramSettings(template, null, "AB12CD34");

            var handler = new RebootLoggerHandler();
            var done = new ManualResetEventSlim();
            Exception error = null;
            handler.RebootLoggerSuccess += (s, a) => done.Set();
            handler.RebootLoggerFailed += (s, a) => { error = a.RebootLoggerException; done.Set(); };
            FL900Fixture.Run(() => handler.Start(instrument, RebootLoggerType.RebootAndRestoreDefaults, eCommBaudRate.eCommBaudRate_115200, eCommParity.None), done);

            Assert.Null(error);
            Assert.Equal(ConnectState.Connected, instrument.ConnectState);
            // Only the inequality is checked: the program must no longer carry the site id written
            // above.
            Assert.NotEqual("JOB5DEF", instrument.ReadProgramTemplate().SiteID);
            Assert.Equal(string.Empty, instrument.ReadInstrumentDescriptor().ServerVerificationCode);
        }
    }
}
