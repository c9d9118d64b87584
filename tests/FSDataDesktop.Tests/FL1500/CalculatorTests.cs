using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Dialogs;
using Garlavia.Melmedor.FS950.Dialogs.BL9000;
using Garlavia.Melmedor.FS950.Dialogs.FloDar;
using Garlavia.Melmedor.FS950.Programming;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.FileLog;
using Xunit;
using ProgramSettings = Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>
    /// The FloDar site-multiplier calculator on the logger's program as it comes from the logger: TakeSample reads
    /// the sensor on the port, its completion screens the sample against the port's NOS/PMR windows and sets the
    /// sensor velocity, the user enters the measured velocity and OK puts the multiplier into the port's settings,
    /// which the program then writes. CalcDialogViewModelBase's constructor calls
    /// PropertyChangedEventManager.AddListener (not implemented in Mono's WindowsBase), DoTakeSample sets
    /// Mouse.OverrideCursor and the completion's HandleDiagnosticRecord calls MeasurementUnitConverter (both WPF):
    /// the view model is made without its constructor, given the port, logger and status lock that its construction gives it, and its
    /// completion's screening (GetSensorVelocity) is called on the sample the connection reads as DoTakeSample asks.
    /// SensorPortManager.LoadSettings stops under Mono in its channels (SensorChannelManager names WPF types), so the
    /// port gets the FloDar settings of port 1 as LoadSettings gives them, around the program's template.
    /// </summary>
    public class CalculatorTests
    {
        private const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void SiteMultiplierFromTheFloDarsVelocityGoesIntoTheProgram()
        {
            SiteMultCalcDialogViewModel calculator = null;
            var written = FL1500Fixture.WriteProgram((program, general) =>
                {
                    var port = new SensorPortManager(1, null);
                    typeof(SensorPortManager).GetProperty("FloDarSettings").SetValue(port, new FloDarSettings(program.FloDarSettings[0]));
                    calculator = Calculator<SiteMultCalcDialogViewModel>(port);

                    var connection = FL1500Fixture.Connection;
                    var sample = FL1500Fixture.Run<ReadSensorDiagnosticPayload>(done => connection.GetSensorData(1, true, SensorType.FloDar, false, done));
                    Assert.Null(sample.Exception);
                    var body = (IFloDarRecordBody)sample.DiagRecord.RecordBody;
                    var velocity = typeof(SiteMultCalcDialogViewModel).GetMethod("GetSensorVelocity", hidden).Invoke(calculator, new object[] { body });
                    typeof(SiteMultCalcDialogViewModel).GetProperty("SensorVelocityFps").SetValue(calculator, velocity);
                    Assert.Equal(body.Velocity, calculator.SensorVelocityFps);
                    calculator.ActualVelocityFps = 1.4f;
                    Assert.Equal(1.4f, calculator.SiteMultiplier * calculator.SensorVelocityFps, 4);
                    Assert.True(calculator.OkCommand.CanExecute(null));
                    calculator.OkCommand.Execute(null);
                });
            Assert.Null(written.Exception);

            var reader = FL1500Fixture.Connection;
            var read = FL1500Fixture.Run<ReadProgramTemplatePayload>(done => reader.ReadProgramTemplate(done));
            Assert.Equal(calculator.SiteMultiplier, ((ProgramSettings)read.InstProgramSettings).FloDarSettings[0].SiteMultiplier);
        }

        /// <summary>
        /// Start Purge on the simulated logger's bubbler (port 2). The dialog's Take Sample worker runs Purge
        /// with the connection it is handed (DoTakeSample sets Mouse.OverrideCursor, so Purge is called on a pool
        /// thread as the worker calls it): the logger runs the purge on the BL9000's port and refuses it on the
        /// FloDar's, whose failure is the worker's Result, the error the completion shows.
        /// </summary>
        [Fact]
        public void StartPurgeRunsOnTheBubblersPortAndIsRefusedOnAnother()
        {
            var connection = FL1500Fixture.Connect();
            Func<int, object> purge = port =>
                {
                    var dialog = Calculator<PurgeRateCalcDialogViewModel>(new SensorPortManager(port, null));
                    var worker = Task.Run(() => typeof(PurgeRateCalcDialogViewModel).GetMethod("Purge", hidden).Invoke(dialog, new object[] { connection }));
                    Assert.True(worker.Wait(TimeSpan.FromMinutes(1)));
                    return worker.Result;
                };

            Assert.Null(purge(2));
            Assert.IsType<FS950Exception>(purge(1));
        }

        /// <summary>
        /// Start Purge's OK on a port whose stored US9000 sensor is neither of the two the dialog lists (port
        /// 1's template sensor, DownLooking, which a port changed to BL9000 keeps) stores the zero-level distance and
        /// leaves the sensor as it is. The dialog, made without its constructor, gets the two sensors that constructor lists.
        /// </summary>
        [Fact]
        public void StartPurgeOkOnAPortWithAnUnlistedSensorStoresTheZeroLevelDistance()
        {
            var port = Port1WithItsUS9000Settings();
            var dialog = PurgeDialog(port);
            dialog.ActualLevel = 7f;
            dialog.OkCommand.Execute(null);

            Assert.Equal(7f, port.US9000Settings.ZeroLevelDistance);
            Assert.Equal(Us9000SensorType.DownLooking, port.US9000Settings.Sensor);
        }

        /// <summary>
        /// Start Purge's sensor choice reaches the port at OK only: Q45 picked and then cancelled leaves port 1's
        /// stored sensor (DownLooking); picked and confirmed, it is stored.
        /// </summary>
        [Fact]
        public void StartPurgeCancelDiscardsThePickedSensorAndOkStoresIt()
        {
            var port = Port1WithItsUS9000Settings();
            var dialog = PurgeDialog(port);
            dialog.SelectedSensorType = dialog.USSensorTypeList[0];
            dialog.CancelCommand.Execute(null);
            Assert.Equal(Us9000SensorType.DownLooking, port.US9000Settings.Sensor);

            dialog = PurgeDialog(port);
            dialog.SelectedSensorType = dialog.USSensorTypeList[0];
            dialog.OkCommand.Execute(null);
            Assert.Equal(Us9000SensorType.Q45, port.US9000Settings.Sensor);
        }

        private static SensorPortManager Port1WithItsUS9000Settings()
        {
            var port = new SensorPortManager(1, null);
            typeof(SensorPortManager).GetProperty("US9000Settings").SetValue(port, new US9000Settings(FL1500Fixture.ReadProgram().ProgramSettings.Us9000Settings[0]));
            return port;
        }

        /// <summary>The dialog, made without its constructor, with the two sensors that constructor lists.</summary>
        private static PurgeRateCalcDialogViewModel PurgeDialog(SensorPortManager port)
        {
            var dialog = Calculator<PurgeRateCalcDialogViewModel>(port);
            typeof(PurgeRateCalcDialogViewModel).GetProperty("USSensorTypeList").SetValue(dialog, new List<US9000SensorTypeComparable>
                { new US9000SensorTypeComparable(Us9000SensorType.Q45), new US9000SensorTypeComparable(Us9000SensorType.Q70) });
            return dialog;
        }

        private static T Calculator<T>(SensorPortManager port) where T : CalcDialogViewModelBase
        {
            return Calculators.Make<CalcDialogViewModelBase, T>(port);
        }
    }
}
