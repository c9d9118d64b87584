using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Garlavia.Melmedor.FL900.Dialogs.FloDar;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.PrimaryDevice;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Modbus.Garlavia.NBL.RPTemplate;
using Xunit;
using FL900Port = Garlavia.Melmedor.FL900.Programming.SensorPortManager;
using FL900ProgrammingData = Garlavia.Melmedor.FL900.Programming.ProgrammingData;
using FloDarWizardData = Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.WizardData;
using FloDarSvsPage = Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.SVSViewModel;
using FL900SetupComplete = Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog.SetupCompleteViewModel;
using AV9000WizardData = Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog.WizardData;
using AV9000SensorDataPage = Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog.SensorDataViewModel;
using FloDarCalibrationChartPage = Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.CalibrationChartViewModel;

namespace FSDataDesktop.Tests.Wizards
{
    /// <summary>
    /// The setup wizards and calculators, below what Mono cannot build. The calculators' constructor
    /// (CalcDialogViewModelBase) and the wizards' (WizardData, ProgrammingData) call
    /// PropertyChangedEventManager.AddListener (NotImplementedException in Mono's WindowsBase) and set
    /// Mouse.OverrideCursor (PresentationCore): the calculator's background sample runs as DoTakeSample starts it, and
    /// the FL900 FloTote wizard's last page, made without its constructor, gets the port as its constructor sets it.
    /// </summary>
    public class WizardTests
    {
        [Fact]
        public async Task FL900FloDarSiteMultiplierSampleReturnsTheSensorsReading()
        {
            var instrument = FL900.FL900Fixture.Connect();
            // DoTakeSample's background work, with the connection and port 1 (the simulated logger's FloDar) that it
            // is started with.
            var work = new[] { typeof(SiteMultCalcDialogViewModel) }.Concat(typeof(SiteMultCalcDialogViewModel).GetNestedTypes(BindingFlags.NonPublic))
                .SelectMany(t => t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                .Single(m => m.Name.Contains("DoTakeSample") && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(object), typeof(DoWorkEventArgs) }));
            var args = new DoWorkEventArgs(new List<object> { instrument, (byte)1 });

            var sample = Task.Run(() => work.Invoke(work.IsStatic ? null : Activator.CreateInstance(work.DeclaringType, true), new object[] { null, args }));

            Assert.Same(sample, await Task.WhenAny(sample, Task.Delay(TimeSpan.FromSeconds(30))));
            await sample;
            Assert.IsAssignableFrom<IFloDarBody>(args.Result);
        }

        [Fact]
        public void FL900FloToteWizardWorksOutTheFlowOfAVNotchWeirATrapezoidalChannelAndALevelAreaTable()
        {
            Assert.NotNull(Program.Container);
            var port = new FL900Port(2);
            port.LoadSettings(2, TNBLSensorTypes.eSensorTypeID.FloTote3, new TProgramTemplate(), false);
            var page = (FL900SetupComplete)FormatterServices.GetUninitializedObject(typeof(FL900SetupComplete));
            page.PortInfo = port;
            var calculateFlow = typeof(FL900SetupComplete).GetMethod("CalculateFlow", BindingFlags.Instance | BindingFlags.NonPublic);

            // 90 degree V-notch, 6 in (0.5 ft) over the notch: Q = 0.58 x 8/15 x sqrt(2 x 32.174) x tan 45 x 0.5^2.5
            // = 0.58 x 0.53333 x 8.02172 x 1 x 0.176777 = 0.438651 ft3/s; x 448.831 (gpm per ft3/s) = 196.88 gpm.
            port.FlowSettings.PrimaryDeviceId = PrimaryDeviceType.WeirVNotch;
            port.FlowSettings.PrimaryDeviceArgumentValue1 = 90f;
            Assert.Equal(196.88, (float)calculateFlow.Invoke(page, new object[] { 6f, 0f }), 2);

            // Trapezoid 12 in across the bottom, 36 in across the top, 24 in high; 6 in deep at 2 ft/s: the width grows
            // 1 in per inch of depth, area = 12 x 6 + 6 x 6 / 2 = 90 in2 = 0.625 ft2, Q = 1.25 ft3/s = 561.04 gpm.
            port.FlowSettings.PrimaryDeviceId = PrimaryDeviceType.AreaVelocityTrapezoidal;
            port.FlowSettings.PrimaryDeviceArgumentValue1 = 12f;
            port.FlowSettings.PrimaryDeviceArgumentValue2 = 24f;
            port.FlowSettings.PrimaryDeviceArgumentValue3 = 36f;
            Assert.Equal(561.04, (float)calculateFlow.Invoke(page, new object[] { 6f, 2f }), 2);

            // A level-area table is a table device, so the page hands the device its table.
            // A channel 14.4 in wide: 0.1 ft2 of area per inch of level, one table row per inch (32 rows up to 31 in),
            // velocity multiplier 1. At 2 ft/s: 6 in gives 0.6 ft2 x 2 = 1.2 ft3/s x 448.831 = 538.60 gpm; 12.5 in,
            // between the rows of 12 and 13 in, gives 1.25 ft2 x 2 = 2.5 ft3/s = 1122.08 gpm.
            port.FlowSettings.PrimaryDeviceId = PrimaryDeviceType.AVLevelArea;
            port.FlowSettings.MaxLevel = port.FlowSettings.TableRowCount - 1;
            for (int row = 0; row < port.FlowSettings.TableRowCount; row++)
            {
                port.FlowSettings.TableData[row].Column1Value = 0.1f * row;
                port.FlowSettings.TableData[row].Column2Value = 1f;
            }

            Assert.Equal(538.60, (float)calculateFlow.Invoke(page, new object[] { 6f, 2f }), 2);
            Assert.Equal(1122.08, (float)calculateFlow.Invoke(page, new object[] { 12.5f, 2f }), 2);
        }

        /// <summary>
        /// The FL900 FloDar wizard's SVS page (its wizard data made without the constructor, which builds a
        /// ProgrammingData): a port whose program takes its velocity from the SVS on port 2 keeps that source when the
        /// user goes on; a port with no SVS goes on without one.
        /// </summary>
        [Fact]
        public void FL900FloDarWizardKeepsTheStoredSvsSource()
        {
            Assert.NotNull(Program.Container);
            var programming = (FL900ProgrammingData)FormatterServices.GetUninitializedObject(typeof(FL900ProgrammingData));
            programming.Port1Sensor = new FL900Port(1);
            programming.Port1Sensor.LoadSettings(1, TNBLSensorTypes.eSensorTypeID.FloDar, new TProgramTemplate(), false);
            programming.Port1Sensor.FloDarSettings.SVSSource = TNBLDataSource.eDataSourceID.DataSource2;
            programming.Port3Sensor = new FL900Port(3);
            programming.Port3Sensor.LoadSettings(3, TNBLSensorTypes.eSensorTypeID.FloDar, new TProgramTemplate(), false);
            var data = (FloDarWizardData)FormatterServices.GetUninitializedObject(typeof(FloDarWizardData));
            typeof(FloDarWizardData).GetProperty("WizardProgrammingData").SetValue(data, programming);

            typeof(FloDarWizardData).GetProperty("PortNumber").SetValue(data, (byte)1);
            Assert.True(new FloDarSvsPage(null, data).IsValid());
            Assert.Equal(TNBLDataSource.eDataSourceID.DataSource2, programming.Port1Sensor.FloDarSettings.SVSSource);

            typeof(FloDarWizardData).GetProperty("PortNumber").SetValue(data, (byte)3);
            Assert.True(new FloDarSvsPage(null, data).IsValid());
        }

        /// <summary>
        /// The first sample of a wizard's sensor data page (its page and wizard data made without their constructors),
        /// as DoTakeSamples starts it, with the logger disconnected: the sample fails, so the chain's final continuation
        /// runs and brings Back, Next and Cancel back, instead of waiting for a free connection forever.
        /// </summary>
        [Fact]
        public async Task FL900WizardSamplesEndWhenTheLoggerIsDisconnected()
        {
            var instrument = FL900.FL900Fixture.Connect();
            object Page(Type dataType, Type pageType, byte port)
            {
                var data = FormatterServices.GetUninitializedObject(dataType);
                SetProperty(data, "NumberOfSamples", 1);
                SetProperty(data, "PortNumber", port);
                var page = FormatterServices.GetUninitializedObject(pageType);
                SetProperty(page, "SetupWizardData", data);
                SetProperty(page, "FL900Connection", instrument);
                return page;
            }

            var floDarPage = Page(typeof(FloDarWizardData), typeof(FloDarCalibrationChartPage), 1);
            SetProperty(floDarPage, "AppLogger", ServiceLocator.Current.GetInstance<ILoggerFacade>());
            var pages = new[] { Page(typeof(AV9000WizardData), typeof(AV9000SensorDataPage), 3), floDarPage };

            instrument.Disconnect();
            try
            {
                foreach (var page in pages)
                {
                    var sample = page.GetType().GetMethod("GetSensorSample", BindingFlags.Instance | BindingFlags.NonPublic);
                    var run = Task.Run(() => sample.Invoke(page, new object[] { TaskScheduler.Default, (byte)1 }));
                    Assert.Same(run, await Task.WhenAny(run, Task.Delay(TimeSpan.FromSeconds(30))));
                    var error = await Assert.ThrowsAsync<TargetInvocationException>(() => run);
                    Assert.IsType<FL900Exception>(error.InnerException);
                }
            }
            finally
            {
                FL900.FL900Fixture.Connect();
            }
        }

        /// <summary>Sets a property where its type or a base type declares it, private setters included.</summary>
        private static void SetProperty(object target, string name, object value)
        {
            var type = target.GetType();
            while (type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) == null)
            {
                type = type.BaseType;
            }

            type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).SetValue(target, value);
        }
    }
}
