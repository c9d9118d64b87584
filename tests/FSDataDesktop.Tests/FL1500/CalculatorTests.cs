using System;
using System.Reflection;
using System.Runtime.Serialization;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Dialogs;
using Garlavia.Melmedor.FS950.Dialogs.FloDar;
using Garlavia.Melmedor.FS950.Programming;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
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
        [Fact]
        public void SiteMultiplierFromTheFloDarsVelocityGoesIntoTheProgram()
        {
            const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            SiteMultCalcDialogViewModel calculator = null;
            var written = FL1500Fixture.WriteProgram((program, general) =>
                {
                    var port = new SensorPortManager(1, null);
                    typeof(SensorPortManager).GetProperty("FloDarSettings").SetValue(port, new FloDarSettings(program.FloDarSettings[0]));
                    calculator = (SiteMultCalcDialogViewModel)FormatterServices.GetUninitializedObject(typeof(SiteMultCalcDialogViewModel));
                    GC.SuppressFinalize(calculator);
                    typeof(CalcDialogViewModelBase).GetProperty("SensorPortMgr", hidden).SetValue(calculator, port);
                    typeof(CalcDialogViewModelBase).GetProperty("AppLogger", hidden).SetValue(calculator, ServiceLocator.Current.GetInstance<ILoggerFacade>());
                    typeof(CalcDialogViewModelBase).GetField("_statusTextLock", hidden).SetValue(calculator, new object());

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
    }
}
