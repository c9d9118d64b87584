using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Dialogs.AddSystemAlarmDialog;
using Garlavia.Melmedor.FS950.ExtensionMethods;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950.Enumerations;
using Xunit;
using FloDarSvsPage = Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.SVSViewModel;
using FloDarWizardData = Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog.WizardData;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>
    /// On the connection's queue: read the program from the logger and set its clock; write a changed program
    /// (through FL1500Fixture.WriteProgram, as ProgrammingData does not construct under Mono) and read it back.
    /// The program-settings view models below don't construct under Mono either: the alarms tab's and the
    /// add-system-alarm dialog's constructors name CollectionViewSource (PresentationFramework), so they are made
    /// without them and given what their constructors give (the settings, the lists that AddSystemAlarms fills, the
    /// logger).
    /// </summary>
    public class ProgramTests
    {
        private const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;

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

        [Fact]
        public void SystemAlarmsChosenInTheAddDialogAreWrittenAndReadBack()
        {
            var data = FL1500Fixture.ReadProgram();
            data.DigitalInputSettings.InternalDigitalInputSettings[0].IsEnabled = true;
            var alarmsTab = (ProgramAlarmsViewModel)FormatterServices.GetUninitializedObject(typeof(ProgramAlarmsViewModel));
            typeof(ProgramAlarmsViewModel).GetProperty("ProgrammingData").SetValue(alarmsTab, data);
            alarmsTab.SystemAlarmList = new ObservableCollection<SystemAlarm>();
            typeof(ProgramAlarmsViewModel).GetMethod("AddSystemAlarms", hidden).Invoke(alarmsTab, null);

            var dialog = (AddSystemAlarmDialogViewModel)FormatterServices.GetUninitializedObject(typeof(AddSystemAlarmDialogViewModel));
            var choices = new ObservableCollection<SystemAlarm>();
            typeof(AddSystemAlarmDialogViewModel).GetField("_logger", hidden).SetValue(dialog, ServiceLocator.Current.GetInstance<ILoggerFacade>());
            typeof(AddSystemAlarmDialogViewModel).GetProperty("ProgrammingData", hidden).SetValue(dialog, data);
            typeof(AddSystemAlarmDialogViewModel).GetProperty("ProgramAlarmsViewModel", hidden).SetValue(dialog, alarmsTab);
            typeof(AddSystemAlarmDialogViewModel).GetField("SystemAlarmList", hidden).SetValue(dialog, choices);
            typeof(AddSystemAlarmDialogViewModel).GetMethod("AddSystemAlarms", hidden).Invoke(dialog, null);
            // The dialog's second and third choices: sensor timeout, internal digital input 1 (enabled above).
            foreach (var choice in choices.Skip(1).Take(2))
            {
                dialog.SelectedAlarmtype = choice;
                dialog.SelectedAlarmActionType = new AlarmActionTypeComparable(AlarmActionType.Normal);
                dialog.OkCommand.Execute(null);
            }

            Assert.Null(FL1500Fixture.WriteProgram(data).Exception);
            var read = FL1500Fixture.ReadProgram().ProgramSettings;
            Assert.Equal(SystemAlarmSourceType.SensorTimeOut, read.SystemAlarms[0].AlarmSource);
            Assert.Equal(SystemAlarmSourceType.InternalDigitalInput1, read.SystemAlarms[1].AlarmSource);
            Assert.All(read.SystemAlarms.Take(2), a => Assert.Equal(AlarmActionType.Normal, a.AlarmAction));

            // IO9000 digital input 4's alarm is offered by input 4's setting (index 3), not by input 3's.
            var io9000 = data.DigitalInputSettings.Io9000DigitalInputSettings;
            Func<int, bool> offersInput4WithOnly = index =>
                {
                    for (int i = 0; i < io9000.Length; i++)
                        io9000[i].IsEnabled = i == index;
                    choices.Clear();
                    typeof(AddSystemAlarmDialogViewModel).GetMethod("AddSystemAlarms", hidden).Invoke(dialog, null);
                    return choices.Any(c => c.SystemAlarmInfo.AlarmSource == SystemAlarmSourceType.Io9000Diginput4);
                };
            Assert.True(offersInput4WithOnly(3));
            Assert.False(offersInput4WithOnly(2));
        }

        [Fact]
        public void ASamplerPacingFlowSourceChosenOnTheSamplerTabIsWrittenAndReadBack()
        {
            var data = FL1500Fixture.ReadProgram();
            var samplerTab = SamplerTab(data);
            samplerTab.SelectedSamplerPacingFlowSource = new SamplerPacingFlowSourceComparable(1);

            Assert.Null(FL1500Fixture.WriteProgram(data).Exception);
            var read = FL1500Fixture.ReadProgram().ProgramSettings;
            Assert.Equal(1, (int)read.FlowPaceSource);
        }

        /// <summary>
        /// A program paced by port 1 written and read back; the sampler tab, open during the read or built
        /// after it, lists port 1 (whose FloDar logs velocity) and shows it. The tab is made without its constructor
        /// (AddListener) and builds its list as the constructor does; port 1 gets what LoadSettings gives it, its
        /// sensor and its logged velocity channel made without the channel's constructor (which names WPF types),
        /// and the read's change of every property (FromXml) reaches the open tab as the event manager passes it.
        /// </summary>
        [Fact]
        public void TheSamplerTabShowsThePacingSourceReadBack()
        {
            Assert.Null(FL1500Fixture.WriteProgram((program, general) => program.FlowPaceSource = FlowSourceType.Flow1).Exception);
            var data = FL1500Fixture.ReadProgram();
            var openDuringRead = SamplerTab(data);
            typeof(SensorPortManager).GetField("_sensorType", hidden).SetValue(data.Port1Sensor, SensorType.FloDar);
            var velocity = PortChannel(1, ChannelType.Velocity);
            velocity.IsLogged = true;
            data.Port1Sensor.Channels.Add(velocity);
            openDuringRead.ReceiveWeakEvent(typeof(PropertyChangedEventManager), data, new PropertyChangedEventArgs(null));

            foreach (var tab in new[] { openDuringRead, SamplerTab(data) })
            {
                Assert.Equal(new byte[] { 0, 1 }, tab.SamplerPacingFlowSourceList.Select(source => source.FlowSource));
                Assert.Equal(1, tab.SelectedSamplerPacingFlowSource.FlowSource);
            }

            // Port 1 changed to a sensor that logs no velocity: the open tab no longer offers it.
            data.Port1Sensor.Channels.Clear();
            openDuringRead.ReceiveWeakEvent(typeof(PropertyChangedEventManager), data, new PropertyChangedEventArgs("Port1Sensor"));
            Assert.Equal(new byte[] { 0 }, openDuringRead.SamplerPacingFlowSourceList.Select(source => source.FlowSource));
        }

        /// <summary>
        /// After a read, port 1's channels have names (their types' GetName); the
        /// internal analog input, logged as a program write stores it (SaveChannels), reads back as the channel a
        /// program read looks for to mark it logged (ProgrammingDataInstallation: InternalAnalogInput).
        /// </summary>
        [Fact]
        public void PortChannelsAreNamedAndTheInternalAnalogInputReadsBackLogged()
        {
            var program = FL1500Fixture.ReadProgram().ProgramSettings;
            var names = program.LogChannels.Where(c => c.LogChannelSource == ChannelSourceType.Port1).Select(c => c.LogChannelParameter.GetName()).ToList();
            Assert.Equal(4, names.Distinct().Count());
            Assert.DoesNotContain(string.Empty, names);
            // A port's channel is named as that port's (the add-channel-alarm dialog and the output tab list ChannelName).
            Assert.NotEqual(PortChannel(1, ChannelType.Level).ChannelName, PortChannel(2, ChannelType.Level).ChannelName);

            try
            {
                Assert.Null(FL1500Fixture.WriteProgram((written, general) =>
                    {
                        var slot = written.LogChannels[5];
                        slot.LogChannelParameter = ChannelType.AnalogInput0_20Milliamps;
                        slot.LogChannelSource = ChannelSourceType.Internal;
                        slot.LogChannelSensor = SensorType.SINGLE_AI_MODULE;
                    }).Exception);
                var read = FL1500Fixture.ReadProgram().ProgramSettings;
                Assert.Equal(ChannelType.InternalAnalogInput, read.LogChannels[5].LogChannelParameter);
            }
            finally
            {
                FL1500Fixture.WriteProgram((written, general) => written.LogChannels[5].Clear());
            }
        }

        /// <summary>
        /// The internal analog input, loaded as Flow, set to Level by the general tab's type selector (which
        /// sets its channel's type; the rest of that setter reaches the WPF MeasurementUnitConverter): the channel's
        /// detail panel lists the level units, not the flow units.
        /// </summary>
        [Fact]
        public void AnAnalogInputSwitchedFromFlowToLevelOffersLevelUnits()
        {
            var input = PortChannel(5, ChannelType.FlowRate, ChannelType.AnalogInput0_20Milliamps);
            input.UnitList = new[] { UnitType.Gpm, UnitType.Cfs };
            input.ChannelType = ChannelType.LevelMain;

            var units = new ProgramGeneralSettingsViewModel.PortChannel(null) { Source = input }.UnitList.Select(u => u.MeasurementUnit).ToList();
            Assert.Contains(UnitType.In, units);
            Assert.DoesNotContain(UnitType.Gpm, units);
        }

        /// <summary>
        /// The open alarms tab rebuilds its rows when the general tab ticks or unticks an analog input (the
        /// logged channel list's change, as ProgrammingData.LoggedChannelListUpdated raises it). A row cannot be made
        /// under Mono (ChannelAlarm's constructor calls AddListener), so the tab, opened while the internal input was
        /// ticked, holds the row of its Hi alarm, and the input is unticked (not enabled in the program read): the row
        /// goes. The tab is made without its constructor (CollectionViewSource), its view one that is never empty.
        /// </summary>
        [Fact]
        public void TheOpenAlarmsTabDropsTheRowOfAnAnalogInputUnticked()
        {
            var data = FL1500Fixture.ReadProgram();
            Assert.False(data.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled);
            var row = (ChannelAlarm)FormatterServices.GetUninitializedObject(typeof(ChannelAlarm));
            row.ChannelAlarmManager = new ChannelAlarmManager(PortChannel(5, ChannelType.AnalogInput0_20Milliamps), ChannelAlarmTriggerType.Hi) { IsEnabled = true };
            var rows = new ObservableCollection<ChannelAlarm> { row };
            var alarmsTab = (ProgramAlarmsViewModel)FormatterServices.GetUninitializedObject(typeof(ProgramAlarmsViewModel));
            typeof(ProgramAlarmsViewModel).GetProperty("ProgrammingData").SetValue(alarmsTab, data);
            typeof(ProgramAlarmsViewModel).GetProperty("ChannelAlarmList", hidden).SetValue(alarmsTab, rows);
            typeof(ProgramAlarmsViewModel).GetField("_enabledChannelAlarms", hidden).SetValue(alarmsTab, new FL1500Fixture.Defaults(typeof(ICollectionView)).GetTransparentProxy());

            alarmsTab.ReceiveWeakEvent(typeof(PropertyChangedEventManager), data, new PropertyChangedEventArgs("LoggedChannelListChanged"));
            Assert.Empty(rows);
        }

        [Fact]
        public void AUS9000RejectionUpperSizeIsCheckedOnItsOwnFieldAndTheDefaultZeroPasses()
        {
            var us9000 = new US9000Settings(new Modbus.Garlavia.FS950.ProgramSettings.Us9000Template());
            Assert.True(string.IsNullOrEmpty(us9000["InputRejectionFilterUpperSize"]));
            Assert.True(string.IsNullOrEmpty(us9000["InputRejectionFilterLowerSize"]));
            us9000.InputRejectionFilterUpperSize = 60;
            Assert.False(string.IsNullOrEmpty(us9000["InputRejectionFilterUpperSize"]));
        }

        /// <summary>
        /// The FloDar wizard's SVS page (its wizard data, program and port made without their constructors): a port whose
        /// program takes its velocity from the SVS on port 2 keeps that source when the user goes on.
        /// </summary>
        [Fact]
        public void TheFloDarWizardKeepsTheStoredSvsSource()
        {
            Assert.NotNull(Program.Container);
            var programming = (ProgrammingData)FormatterServices.GetUninitializedObject(typeof(ProgrammingData));
            programming.Port1Sensor = (SensorPortManager)FormatterServices.GetUninitializedObject(typeof(SensorPortManager));
            typeof(SensorPortManager).GetProperty("FloDarSettings").SetValue(programming.Port1Sensor, new FloDarSettings(new Modbus.Garlavia.FS950.ProgramSettings.FloDarTemplate()));
            programming.Port1Sensor.FloDarSettings.SVSSource = FloDarSvsSourceType.Port2;
            var data = (FloDarWizardData)FormatterServices.GetUninitializedObject(typeof(FloDarWizardData));
            typeof(FloDarWizardData).GetProperty("WizardProgrammingData").SetValue(data, programming);
            typeof(FloDarWizardData).GetProperty("PortNumber").SetValue(data, (byte)1);

            Assert.True(new FloDarSvsPage(null, data).IsValid());
            Assert.Equal(FloDarSvsSourceType.Port2, programming.Port1Sensor.FloDarSettings.SVSSource);
        }

        /// <summary>
        /// A port's (or analog input's) channel as BuildChannels (or ProgrammingData) makes it, without its constructor (it
        /// reaches the WPF MeasurementUnitConverter): its type, its original type (the type unless given) and its port's number.
        /// </summary>
        private static SensorChannelManager PortChannel(int port, ChannelType type, ChannelType? original = null)
        {
            var channel = (SensorChannelManager)FormatterServices.GetUninitializedObject(typeof(SensorChannelManager));
            typeof(SensorChannelManager).GetField("_channelType", hidden).SetValue(channel, type);
            typeof(SensorChannelManager).GetProperty("OriginalChannelType").SetValue(channel, original ?? type);
            typeof(SensorChannelManager).GetProperty("PortNumber").SetValue(channel, port);
            return channel;
        }

        /// <summary>The sampler tab over the program, made without its constructor and given its list as that constructor builds it.</summary>
        private static ProgramSamplerViewModel SamplerTab(IProgrammingData data)
        {
            var tab = (ProgramSamplerViewModel)FormatterServices.GetUninitializedObject(typeof(ProgramSamplerViewModel));
            typeof(ProgramSamplerViewModel).GetProperty("ProgrammingData").SetValue(tab, data);
            typeof(ProgramSamplerViewModel).GetMethod("LoadSamplerPacingFlowSourceList", hidden).Invoke(tab, null);
            return tab;
        }
    }
}
