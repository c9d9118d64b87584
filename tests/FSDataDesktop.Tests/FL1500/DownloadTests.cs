using System;
using System.Collections.Generic;
using System.Linq;
using Garlavia.Melmedor.FS950.ClearData;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Communications.Progress;
using Garlavia.Melmedor.FS950.DownloadData;
using Modbus.Garlavia.FS950.Enumerations;
using Xunit;
using DataModel = Garlavia.Melmedor.DataModel.ChannelType;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>
    /// Clear the data log, then download all data and since the last download, as the dialogs start
    /// them on the connection's queue. The logger logs its programmed channels every 15 minutes on its clock.
    /// </summary>
    public class DownloadTests
    {
        [Fact]
        public void DownloadsWhatWasLoggedSinceTheClearThenOnlyWhatCameSince()
        {
            var connection = FL1500Fixture.Connect();
            var logger = FL1500Fixture.Logger;
            logger.SetClock(new DateTime(2030, 3, 1, 9, 0, 0, DateTimeKind.Utc));
            var cleared = FL1500Fixture.Run<ClearDataPayload>(done => connection.ClearData(ClearDataType.MeasurementData, done));
            Assert.Null(cleared.Exception);

            logger.SetClock(new DateTime(2030, 3, 1, 10, 5, 0, DateTimeKind.Utc));
            Assert.Equal(new[] { 9.25, 9.5, 9.75, 10 }, LevelHours(DownloadType.DownloadAll));
            logger.SetClock(new DateTime(2030, 3, 1, 10, 35, 0, DateTimeKind.Utc));
            Assert.Equal(new[] { 10.25, 10.5 }, LevelHours(DownloadType.DownloadSinceLast));
        }

        /// <summary>
        /// The logger's own battery, temperature and rain, programmed on port 0 (source None) as the program writes
        /// them, are downloaded and mapped to the data model's channels by ChannelTypeConverters.GetChannelType, as
        /// the CSV header, FS950DataFileLoader and the status poll map them (those three stop earlier under Mono).
        /// So is the internal analog input, set to Flow and logged as the program write stores it
        /// (the data model's InternalFlow, in the flow base unit).
        /// </summary>
        [Fact]
        public void DownloadsTheLoggersOwnChannelsAndItsInternalAnalogInputAsWhatTheyMeasure()
        {
            FL1500Fixture.Connect();
            var logger = FL1500Fixture.Logger;
            var own = new[] { ChannelType.Battery, ChannelType.Temperature, ChannelType.Rain, ChannelType.AnalogInput0_20Milliamps };
            logger.SetClock(new DateTime(2030, 4, 1, 9, 0, 0, DateTimeKind.Utc));
            try
            {
                Assert.Null(FL1500Fixture.WriteProgram((program, general) =>
                    {
                        program.InternalAnalogInputSettings.IsEnabled = true;
                        program.InternalAnalogInputSettings.ParameterType = ChannelType.Flow;
                        for (var i = 0; i < own.Length; i++)
                        {
                            var channel = program.LogChannels[5 + i];
                            channel.LogChannelParameter = own[i];
                            channel.LogChannelSource = own[i] == ChannelType.AnalogInput0_20Milliamps ? ChannelSourceType.Internal : ChannelSourceType.None;
                            channel.LogChannelSensor = SensorType.SINGLE_AI_MODULE;
                            channel.LogChannelPrimaryInterval = LoggingIntervalType.FifteenMinutes;
                            channel.LogChannelSecondaryInterval = LoggingIntervalType.FifteenMinutes;
                        }
                    }).Exception);
                logger.SetClock(new DateTime(2030, 4, 1, 9, 35, 0, DateTimeKind.Utc));
                var download = FL1500Fixture.Download(DownloadType.DownloadAll);
                Assert.Null(download.Exception);

                var channels = download.SiteFileContents.GetLoggedChannelInformation();
                Assert.Equal(
                    new List<DataModel> { DataModel.PowerSupply, DataModel.MemoryBattery, DataModel.Rain1, DataModel.CabinetTemperature },
                    channels.Where(c => c.ChannelSource == ChannelSourceType.None).Select(c => c.GetChannelType()).OrderBy(c => c));
                var analog = channels.Single(c => c.ChannelSource == ChannelSourceType.Internal);
                Assert.Equal(DataModel.InternalFlow, analog.GetChannelType());
                Assert.Equal(UnitType.Gpm, analog.BaseUnit);
            }
            finally
            {
                FL1500Fixture.WriteProgram((program, general) =>
                    {
                        program.InternalAnalogInputSettings.IsEnabled = false;
                        program.InternalAnalogInputSettings.ParameterType = ChannelType.LevelMain;
                        for (var i = 0; i < own.Length; i++)
                            program.LogChannels[5 + i].Clear();
                    });
            }
        }

        /// <summary>A finished download's progress object hears nothing of the next download.</summary>
        [Fact]
        public void AFinishedDownloadsProgressHearsNothingOfTheNext()
        {
            var connection = FL1500Fixture.Connect();
            var reports = 0;
            Garlavia.Melmedor.Infrastructure.Communications.IProgress<FileTransferProgress> first = null;
            FL1500Fixture.Ui(() => first = new Garlavia.Melmedor.Infrastructure.Communications.Progress<FileTransferProgress>(p => reports++));
            Assert.Null(FL1500Fixture.Run<DownloadDataPayload>(done => connection.DownloadData(DownloadType.DownloadAll, done, first)).Exception);
            var afterFirst = reports;

            Assert.Null(FL1500Fixture.Download(DownloadType.DownloadAll).Exception);
            Assert.Equal(afterFirst, reports);
        }

        private static double[] LevelHours(DownloadType type)
        {
            var download = FL1500Fixture.Download(type);
            Assert.Null(download.Exception);
            return download.SiteFileContents.DataLog.Channels.Single(c => c.ChannelParameter == ChannelType.Level)
                .DataRecords.Select(r => r.RecordTime.TimeOfDay.TotalHours).ToArray();
        }
    }
}
