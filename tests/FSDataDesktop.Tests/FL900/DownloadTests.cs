using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.DownloadData;
using Garlavia.Melmedor.FL900.Programming;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.AlarmLog;
using Modbus.Garlavia.NBL.RPTemplate;
using Xunit;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>Download through the download handler into a .fl9 site file that holds the logged readings.</summary>
    public class DownloadTests
    {
        [Fact]
        public void DownloadsTheLoggedReadingsIntoAnFl9SiteFile()
        {
            var instrument = FL900Fixture.Connect();
            var start = new DateTime(2033, 1, 1);
            FL900Fixture.LogTenMinutes(instrument, "JOB4SITE", start);

            var site = FL900Fixture.Download(instrument, DownloadType.DownloadAll);

            Assert.Equal("JOB4SITE", site.SiteID);
            var channel = site.DataLog.GetChannel(0);
            Assert.Equal(Enumerable.Range(1, 10).Select(m => start.AddMinutes(m)), Enumerable.Range(0, channel.DataCount).Select(i => channel.GetData(i).Time));
        }

        [Fact]
        public void DownloadsSinceLastOnlyTheEventsLoggedAfterTheLastDownload()
        {
            var instrument = FL900Fixture.Connect();
            var start = new DateTime(2033, 2, 1);
            FL900Fixture.LogTenMinutes(instrument, "JOB4LAST", start);
            var all = FL900Fixture.Download(instrument, DownloadType.DownloadAll);
            // The CRC the download dialog saves after a download.
            ServiceLocator.Current.GetInstance<ILastDownloadCrcs>().SetCrc(all.InstrumentDescriptor.SerialNumber, LastCrcLogType.EventLog, all.EventLog.GetLastGoodCRC());

            instrument.WriteProgramSettings(instrument.ReadProgramTemplate(), start.AddMinutes(20), string.Empty);
            var since = FL900Fixture.Download(instrument, DownloadType.DownloadSinceLast);

            Assert.Equal(new[] { "Clock set", "Program changed" }, since.EventLog.Records.Select(r => r.RecTypeStr));
            Assert.Equal(20, since.DataLog.GetChannel(0).DataCount);
        }

        /// <summary>
        /// Restore defaults (ProgrammingData.Clear(true), which cannot be built under Mono) clears the template and loads
        /// each port with the preferred units; the level channel it builds on an AV9000 port 3 is logged in its UserUnit,
        /// as SaveChannels writes it.
        /// </summary>
        [Fact]
        public void ALevelLoggedAfterRestoreDefaultsDownloadsInAUnitItsListOffers()
        {
            var instrument = FL900Fixture.Connect();
            var template = instrument.ReadProgramTemplate();
            template.Clear();
            var port = new SensorPortManager(3);
            port.LoadSettings(3, TNBLSensorTypes.eSensorTypeID.AV9000, template, true);
            var level = port.Channels.Single(c => c.ChannelType == TNBLDataParamTypes.eDataParamID.Level);
            FL900Fixture.LogTenMinutes(instrument, "DEFAULTS", new DateTime(2033, 3, 1), level.UserUnit);

            var site = FL900Fixture.Download(instrument, DownloadType.DownloadAll);

            Assert.Equal(10, site.DataLog.GetChannel(0).DataCount);
            Assert.Contains(site.GetChannelInfo(0).UserUnit, level.UnitList);
        }

        /// <summary>
        /// FL900DataFileLoader reads each alarm record of an opened .fl9 through AlarmTypeConverters (the loader names
        /// MeasurementUnitConverter, a WPF IValueConverter, and cannot run under Mono). The simulated logger logs no
        /// alarms: a channel alarm on the port 3 level that set and a digital-input alarm that cleared are added. The log
        /// viewer's export names a system alarm's source through SystemAlarmTypeToStringConverter (a WPF IValueConverter that
        /// cannot load under Mono), whose case for "Internal Digital Input 1" is StartSample.
        /// </summary>
        [Fact]
        public void AnFl9OpensWithItsAlarmsSourcesAndStates()
        {
            var site = FL900Fixture.Download(FL900Fixture.Connect(), DownloadType.DownloadAll);
            var level = new TLogChannel { DataSource = TNBLDataSource.eDataSourceID.srcPort3, ParameterType = TNBLDataParamTypes.eDataParamID.Level };
            site.AlarmLog.AlarmRecords.Add(new TAlarmLogRec { AlarmType = TAlarmLogRec.eAlarmType.atChannel, AlarmState = 2, LogChannel = level });
            site.AlarmLog.AlarmRecords.Add(new TAlarmLogRec { AlarmType = TAlarmLogRec.eAlarmType.atDigitalIn, AlarmState = 3, AlarmID = (short)SystemAlarmType.InternalDigitalInput1 });
            var file = Path.Combine(Program.Home, "alarms.fl9");
            site.SaveToSiteFile(file);
            var opened = new TNBLSiteData();
            opened.LoadFromSiteFile(file);

            var alarms = opened.AlarmLog.AlarmRecords;
            Assert.Equal(new List<AlarmSourceType> { AlarmSourceType.ChannelAlarm, AlarmSourceType.SystemAlarm }, alarms.Select(AlarmTypeConverters.GetAlarmSource));
            Assert.Equal(new List<AlarmStateType> { AlarmStateType.AlarmSet, AlarmStateType.AlarmClear }, alarms.Select(AlarmTypeConverters.GetAlarmState));
            Assert.Equal(new short?[] { (short)ChannelType.Level3, (short)SystemAlarmType.InternalDigitalInput1 }, alarms.Select(AlarmTypeConverters.GetAlarmAssociation));
            Assert.Equal(SystemAlarmType.StartSample, (SystemAlarmType)AlarmTypeConverters.GetAlarmAssociation(alarms[1]));
        }
    }
}
