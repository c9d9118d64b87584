using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Dialogs;
using Garlavia.Melmedor.FL900.Dialogs.AV9000;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.FL900.Programming;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Xunit;
using FloDarLevelCalc = Garlavia.Melmedor.FL900.Dialogs.FloDar.LevelCalCalcDialogViewModel;
using FloDarSiteMultCalc = Garlavia.Melmedor.FL900.Dialogs.FloDar.SiteMultCalcDialogViewModel;
using FloDarSensorHeightCalc = Garlavia.Melmedor.FL900.Dialogs.FloDar.SensorHeightCalcDialogViewModel;
using FloDarSurchargeLevelCalc = Garlavia.Melmedor.FL900.Dialogs.FloDar.SurchargeLevelCalCalcDialogViewModel;
using US9000LevelCalc = Garlavia.Melmedor.FL900.Dialogs.US9000.LevelCalCalcDialogViewModel;
using FloToteLevelCalc = Garlavia.Melmedor.FL900.Dialogs.FloTote.LevelCalCalcDialogViewModel;
using FloToteSiteCoefCalc = Garlavia.Melmedor.FL900.Dialogs.FloTote.SiteCoefCalcDialogViewModel;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>
    /// The AV9000 site-multiplier calculator, as SiteMultCalcDialogViewModel's TakeSample worker reads the
    /// logger, its completion sets the sensor velocity (CalcSiteMult), the user enters the measured velocity
    /// (CalcSiteMult) and OK puts the multiplier into the port's settings, which the program then writes.
    /// CalcDialogViewModelBase's constructor calls PropertyChangedEventManager.AddListener (NotImplementedException
    /// in Mono's WindowsBase) and TakeSample sets Mouse.OverrideCursor (PresentationCore): the view model is made
    /// without its constructor and given the port and logger that constructor gives it.
    /// </summary>
    public class CalculatorTests
    {
        private const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void SiteMultiplierFromTheSensorsVelocityGoesIntoTheProgram()
        {
            var instrument = FL900Fixture.Connect();
            var template = instrument.ReadProgramTemplate();
            var port = new SensorPortManager(3);
            port.LoadSettings(3, TNBLSensorTypes.eSensorTypeID.AV9000, template, false);
            var calculator = Calculator<SiteMultCalcDialogViewModel>(port);

            // The worker's check of the port's sensor type, then one reading of it; the completion's velocity.
            Assert.Equal(TNBLSensorTypes.eSensorTypeID.SENSTYPE_AV9000, instrument.ReadInstrumentDescriptor().GetSensorType(3));
            var body = (IAV9000Body)instrument.GetSensorData(3, false);
            var velocity = typeof(SiteMultCalcDialogViewModel).GetMethod("GetVelocity", hidden).Invoke(calculator, new object[] { body });
            typeof(SiteMultCalcDialogViewModel).GetProperty("SensorVelocityFps").SetValue(calculator, velocity);
            Assert.Equal(body.CalculatedVelocity, calculator.SensorVelocityFps);
            calculator.ActualVelocityFps = 1.4f;
            Assert.Equal(1.4f, calculator.SiteMultiplier * calculator.SensorVelocityFps, 4);
            Assert.True(calculator.OkCommand.CanExecute(null));
            calculator.OkCommand.Execute(null);
            instrument.WriteProgramSettings(template, null, string.Empty);

            Assert.Equal(calculator.SiteMultiplier, instrument.ReadProgramTemplate().AV9000Settings[2].SiteMultiplier);
        }

        /// <summary>
        /// The FloDar calculator checks the sample's NOS and PMR against the velocity-check windows of the
        /// logger's own program; the simulated FloDar's sample passes them, so the multiplier is the entered velocity
        /// over the sensor's.
        /// </summary>
        [Fact]
        public void FloDarSampleIsAcceptedByTheLoggersOwnProgramAndGivesTheSiteMultiplier()
        {
            var instrument = FL900Fixture.Connect();
            var port = new SensorPortManager(1);
            port.LoadSettings(1, TNBLSensorTypes.eSensorTypeID.FloDar, instrument.ReadProgramTemplate(), false);
            var calculator = Calculator<FloDarSiteMultCalc>(port);

            // The worker's reading of port 1; the completion's velocity from it.
            var body = (IFloDarBody)instrument.GetSensorData(1, false);
            var velocity = typeof(FloDarSiteMultCalc).GetMethod("GetSensorVelocity", hidden).Invoke(calculator, new object[] { body });
            typeof(FloDarSiteMultCalc).GetProperty("SensorVelocityFps").SetValue(calculator, velocity);
            calculator.ActualVelocityFps = 1.4f;

            Assert.Equal(body.Velocity, calculator.SensorVelocityFps);
            Assert.Equal(1.4f / body.Velocity, calculator.SiteMultiplier, 4);
            Assert.True(calculator.OkCommand.CanExecute(null));
        }

        /// <summary>
        /// The FloDar level calculator's record of the sample (its completion's HandleDiagnosticRecord on the
        /// reading DoTakeSample takes) opens "View full sensor diagnostic": SensorDiagnosticDialogViewModel looks the view up
        /// by the record's InstrumentId, under which FL900SensorDiagnosticsView is exported (InstrumentType.FL900, "38"), and
        /// that view shows FloDar under SensorType.FloDar (3). The views need PresentationFramework (followed in code only).
        /// </summary>
        [Fact]
        public void FloDarLevelCalibrationSampleOpensTheFL900DiagnosticsView()
        {
            var instrument = FL900Fixture.Connect();
            var calculator = Calculator<FloDarLevelCalc>(new SensorPortManager(1));

            typeof(FloDarLevelCalc).GetMethod("HandleDiagnosticRecord", hidden).Invoke(calculator, new object[] { instrument.GetSensorData(1, false) });

            Assert.Equal((short)InstrumentType.FL900, calculator.CurrentDiagnosticRecord.InstrumentId);
            Assert.Equal((short)SensorType.FloDar, calculator.CurrentDiagnosticRecord.Sensor);
        }

        /// <summary>
        /// Each calculator's background sample (DoTakeSample's DoWork, with the connection and port it is started with)
        /// while the logger is disconnected, as when it is unplugged during a sample (CalcDialogViewModelBase then closes
        /// the window): the wait for a free connection ends, the read fails and the failure is handed to the completion,
        /// instead of the worker waiting forever.
        /// </summary>
        [Fact]
        public async Task FL900CalculatorSamplesEndWhenTheLoggerIsDisconnected()
        {
            var instrument = FL900Fixture.Connect();
            var calculators = new CalcDialogViewModelBase[]
            {
                Calculator<FloDarSensorHeightCalc>(new SensorPortManager(1)),
                Calculator<FloDarSurchargeLevelCalc>(new SensorPortManager(1)),
                Calculator<FloDarSiteMultCalc>(new SensorPortManager(1)),
                Calculator<FloDarLevelCalc>(new SensorPortManager(1)),
                Calculator<US9000LevelCalc>(new SensorPortManager(2)),
                Calculator<FloToteLevelCalc>(new SensorPortManager(2)),
                Calculator<FloToteSiteCoefCalc>(new SensorPortManager(2)),
                Calculator<SiteMultCalcDialogViewModel>(new SensorPortManager(3))
            };

            instrument.Disconnect();
            try
            {
                foreach (var calculator in calculators)
                {
                    typeof(CalcDialogViewModelBase).GetProperty("FL900Connection", hidden).SetValue(calculator, instrument);
                    var type = calculator.GetType();
                    var work = new[] { type }.Concat(type.GetNestedTypes(BindingFlags.NonPublic))
                        .SelectMany(t => t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                        .Single(m => m.Name.Contains("DoTakeSample") && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(object), typeof(DoWorkEventArgs) }));
                    var target = work.IsStatic ? null : work.DeclaringType == type ? calculator : Activator.CreateInstance(work.DeclaringType, true);
                    var args = new DoWorkEventArgs(new List<object> { instrument, (byte)((SensorPortManager)typeof(CalcDialogViewModelBase).GetProperty("SensorPortMgr", hidden).GetValue(calculator)).PortNumber });

                    var sample = Task.Run(() => work.Invoke(target, new object[] { null, args }));

                    Assert.Same(sample, await Task.WhenAny(sample, Task.Delay(TimeSpan.FromSeconds(30))));
                    await sample;
                    Assert.IsType<FL900Exception>(args.Result);
                }
            }
            finally
            {
                FL900Fixture.Connect();
            }
        }

        private static T Calculator<T>(SensorPortManager port) where T : CalcDialogViewModelBase
        {
            return Calculators.Make<CalcDialogViewModelBase, T>(port);
        }
    }
}
