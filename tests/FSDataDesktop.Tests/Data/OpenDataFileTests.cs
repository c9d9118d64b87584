using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.FS950.DataFiles;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.Infrastructure.Services.Repository;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950.SiteFile;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.RPTemplate;
using Xunit;
using FL900Channels = Garlavia.Melmedor.FL900.Converters.ChannelTypeConverters;
using FS950Channels = Garlavia.Melmedor.FS950.Converters.ChannelTypeConverters;

namespace FSDataDesktop.Tests.Data
{
    /// <summary>
    /// Job: open a data file. FileOpenCommand.Execute takes the chosen file's extension as the loader's contract and
    /// hands the loader the MemoryDal repository; the loader publishes the change, which selects the site. Execute
    /// itself cannot run under Mono (it names Application.Current.MainWindow, Mouse.OverrideCursor and the dialog
    /// service's Window/MessageBoxImage signatures), so the test takes its lookup and call below it. Under Mono the
    /// loaders stop before they fill the store (both name their module's MeasurementUnitConverter, a WPF
    /// IValueConverter; the FL1500 loader looks up a Windows time-zone name), so a downloaded file is opened up to
    /// the channel mapping each loader makes for its measurement data.
    /// </summary>
    public class OpenDataFileTests
    {
        private static IDataFileLoader LoaderFor(string fileName)
        {
            // The modules joined as the Bootstrapper's Modules catalog joins them (through their fixtures, once).
            FL1500.FL1500Fixture.Ui(() => { });
            Assert.NotNull(FL900.FL900Fixture.Instrument);
            // As FileOpenCommand.Execute: the extension, lower case, without its period.
            var extension = Path.GetExtension(fileName).Substring(1).ToLower(CultureInfo.GetCultureInfo("en-US"));
            return ServiceLocator.Current.GetInstance<IDataFileLoader>(extension);
        }

        [Fact]
        public void EachSiteFileExtensionHasItsDriversLoaderAndOtherFilesNone()
        {
            Assert.IsAssignableFrom<FS950DataFileLoader>(LoaderFor("North.FL1"));
            Assert.IsAssignableFrom<FS950DataFileLoader>(LoaderFor("North.sdf"));
            Assert.IsAssignableFrom<FL900DataFileLoader>(LoaderFor("North.fl9"));
            // FileOpenCommand shows its general "file open failed" message for this.
            Assert.Throws<ActivationException>(() => LoaderFor("North.csv"));
        }

        [Fact]
        public void FilesDownloadedFromEachLoggerHoldTheLoggedChannelsAsLevel1AndVelocity1()
        {
            // FL1500: the logger's program logs level, velocity, flow and temperature on port 1, and its supply voltage.
            var download = FL1500.FL1500Fixture.DownloadLoggedBetween(new DateTime(2031, 5, 1, 9, 0, 0, DateTimeKind.Utc), new DateTime(2031, 5, 1, 10, 5, 0, DateTimeKind.Utc));
            Assert.Null(download.Exception);
            // As the download dialog's SaveDownloadedData writes it, and as FS950DataFileLoader.LoadFile reads it.
            var fl1 = Path.Combine(Program.Home, "FL1500_SIM.fl1");
            download.SiteFileContents.SaveFile(fl1);
            Assert.IsAssignableFrom<FS950DataFileLoader>(LoaderFor(fl1));
            var fs950File = new SiteFile();
            fs950File.LoadFile(fl1);
            var fl1500 = fs950File.GetLoggedChannelInformation().ToDictionary(FS950Channels.GetChannelType, c => c.DataChannel.DataRecords.Select(r => r.DataValue).ToList());
            Assert.Equal(new List<ChannelType> { ChannelType.PowerSupply, ChannelType.Level1, ChannelType.Velocity1, ChannelType.Flow1, ChannelType.Temperature1 }, fl1500.Keys.OrderBy(c => c));
            var levels = download.SiteFileContents.DataLog.Channels.Single(c => c.ChannelParameter == Modbus.Garlavia.FS950.Enumerations.ChannelType.Level).DataRecords.Select(r => r.DataValue);
            Assert.Equal(4, fl1500[ChannelType.Level1].Count);
            Assert.Equal(levels, fl1500[ChannelType.Level1]);

            // FL900: level and velocity of the area-velocity sensor on port 1, each minute.
            var instrument = FL900.FL900Fixture.Connect();
            var start = new DateTime(2033, 5, 1);
            var template = instrument.ReadProgramTemplate();
            template.SiteID = "OPENSITE";
            template.LogChannels[0] = new TLogChannel();
            instrument.WriteProgramSettings(template, null, string.Empty);
            template.LogChannels[0] = new TLogChannel { DataSource = TNBLDataSource.eDataSourceID.srcPort1, SensorType = TNBLSensorTypes.eSensorTypeID.AV9000, ParameterType = TNBLDataParamTypes.eDataParamID.Level, PrimaryInterval = eLoggingInterval.eLOGINT_1MIN };
            template.LogChannels[1] = new TLogChannel { DataSource = TNBLDataSource.eDataSourceID.srcPort1, SensorType = TNBLSensorTypes.eSensorTypeID.AV9000, ParameterType = TNBLDataParamTypes.eDataParamID.Velocity, PrimaryInterval = eLoggingInterval.eLOGINT_1MIN };
            instrument.WriteProgramSettings(template, start, string.Empty);
            instrument.WriteProgramSettings(template, start.AddMinutes(10), string.Empty);
            // Written as the download dialog writes the .fl9 and read as FL900DataFileLoader.LoadFile reads it.
            var fl9File = FL900.FL900Fixture.Download(instrument, Garlavia.Melmedor.FL900.DownloadData.DownloadType.DownloadAll);
            Assert.IsAssignableFrom<FL900DataFileLoader>(LoaderFor(Path.Combine(Program.Home, "download.fl9")));
            var fl900 = Enumerable.Range(0, fl9File.DataLog.ChannelCount).ToDictionary(i => FL900Channels.GetChannelType(fl9File.GetChannelInfo(i).ChannelID), fl9File.DataLog.GetChannel);
            Assert.Equal(new List<ChannelType> { ChannelType.Level1, ChannelType.Velocity1 }, fl900.Keys);
            var level = fl900[ChannelType.Level1];
            Assert.Equal(Enumerable.Range(1, 10).Select(m => start.AddMinutes(m)), Enumerable.Range(0, level.DataCount).Select(i => level.GetData(i).Time));
            Assert.NotEqual(Enumerable.Range(0, 10).Select(i => level.GetData(i).Data), Enumerable.Range(0, 10).Select(i => fl900[ChannelType.Velocity1].GetData(i).Data));
        }

        [Fact]
        public void AMissingFileFailsWithTheDriversMessageAndLeavesNoSiteSelected()
        {
            var repository = Program.Get<IRepositoryManager>();
            if (!repository.IsConnected)
                repository.Connect("MemoryRepository");
            var selections = Program.Get<ICurrentSelectionsManager>();
            foreach (var name in new[] { "missing.fl1", "missing.fl9" })
            {
                var loader = LoaderFor(name);
                selections.Site = repository.Sites.AddEntity(new Site { SiteId = "North" });

                // An AppException: FileOpenCommand shows its message as it is.
                var error = Assert.ThrowsAny<AppException>(() => loader.LoadFile(Path.Combine(Program.Home, name), repository, true, Program.Get<ILoggerFacade>()));
                Assert.IsType<FileNotFoundException>(error.InnerException);
                Assert.Empty(repository.Sites.GetAll());
                Assert.Null(selections.Site);
            }
        }
    }
}
