using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using FSDataDesktop.Reports.DataReports;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.Infrastructure.Units;
using Modbus.Garlavia.FS950.DataLog;
using Modbus.Garlavia.FS950.Enumerations;
using Xunit;
using ChannelType = Garlavia.Melmedor.DataModel.ChannelType;
using FS950Channels = Garlavia.Melmedor.FS950.Converters.ChannelTypeConverters;
using Summary = FSDataDesktop.Reports.DataReports.DataSummaryRptHelper.Summary;

namespace FSDataDesktop.Tests.Data
{
    /// <summary>
    /// Job: tabular data and statistics over a time range in each channel's display units. MeasurementsManager,
    /// which builds the table's records, does not load under Mono (its CollectionViewSource field), nor do the
    /// table's and the units dialog's view models without it; the test takes the steps below them: the units
    /// dialog sets the channel's display units, DataTabularViewModel.GetStatistics hands the channel's key and
    /// display units with the table's range to DataSummaryRptHelper.
    /// </summary>
    public class StatisticsTests
    {
        [Fact]
        public void StatisticsCoverOnlyTheRangeInTheChosenDisplayUnitsAndAnEmptyRangeHasNone()
        {
            Program.Get<UnitSettings>();
            var level = new NativeDataChannel(new Site(), NativeDataChannelType.AllNativeDataChannelTypes[ChannelType.Level1]);
            // As LogChannelUnitsViewModel.SaveSettings, from the units it offers.
            level.DisplayUnits = level.ChannelType.GetAvailableUnits().Single(u => u.MeasurementUnitType == MeasurementUnitType.Millimeter).MeasurementUnitType;
            var key = level.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            var start = new DateTime(2021, 6, 1, 10, 0, 0);
            // A reading each quarter hour from 10:00 to 13:00, in the level's base unit, inches: 1.0, 1.1 ... 1.3 at 11:00, peaking 1.7 at 11:45.
            var values = new[] { 1.0, 1.1, 1.2, 1.2, 1.3, 1.5, 1.4, 1.7, 1.6, 0.2, 0.1, 0.3, 0.4 };
            var records = values.Select((v, i) => new MeasurementsRecord(start.AddMinutes(15 * i), new[] { key }, new Dictionary<string, double?> { { key, v } })).ToList();
            var channel = new DataSummaryRptHelper.ChannelInfo { FieldName = key, ChannelType = level.ChannelType, DataUnits = level.DisplayUnits };

            var summary = DataSummaryRptHelper.GetReportData(start.AddHours(1), start.AddHours(2), records, Summary.eSummaryType.None, new[] { channel }, false, MeasurementUnitType.Both).Channels.Single();

            Assert.Equal(1.3 * 25.4, summary.OverallMinimum.Data, 6);
            Assert.Equal(start.AddHours(1), summary.OverallMinimum.TimeStamp);
            Assert.Equal(1.7 * 25.4, summary.OverallMaximum.Data, 6);
            Assert.Equal(start.AddMinutes(105), summary.OverallMaximum.TimeStamp);
            Assert.Null(DataSummaryRptHelper.GetReportData(start.AddDays(1), start.AddDays(2), records, Summary.eSummaryType.None, new[] { channel }).Channels.Single().OverallMinimum);
        }

        /// <summary>
        /// The FL1500's internal analog input set to Flow downloads as InternalFlow in gpm. The units dialog
        /// offers it cfs as it offers a port's flow, and its readings show in cfs as Flow1's do.
        /// </summary>
        [Fact]
        public void AnInternalInputsFlowIsOfferedAndShownInCfsAsAPortsFlowIs()
        {
            Program.Get<UnitSettings>();
            var start = new DateTime(2021, 6, 1, 10, 0, 0);
            var maxima = new[] { ChannelType.InternalFlow, ChannelType.Flow1 }.Select(type =>
                {
                    var flow = new NativeDataChannel(new Site(), NativeDataChannelType.AllNativeDataChannelTypes[type]);
                    flow.DisplayUnits = flow.ChannelType.GetAvailableUnits().Single(u => u.MeasurementUnitType == MeasurementUnitType.CubicFeetPerSecond).MeasurementUnitType;
                    var key = type.ToString();
                    var records = new[] { 1657.16, 1385.17 }.Select((v, i) => new MeasurementsRecord(start.AddMinutes(15 * i), new[] { key }, new Dictionary<string, double?> { { key, v } })).ToList();
                    var channel = new DataSummaryRptHelper.ChannelInfo { FieldName = key, ChannelType = type, DataUnits = flow.DisplayUnits };
                    return DataSummaryRptHelper.GetReportData(start, start.AddMinutes(15), records, Summary.eSummaryType.None, new[] { channel }, false, MeasurementUnitType.Both).Channels.Single().OverallMaximum.Data;
                }).ToList();

            Assert.Equal(3.692, maxima[0], 3);
            Assert.Equal(maxima[1], maxima[0], 6);
        }

        [Fact]
        public void ADownloadedFl1500LevelShowsInItsDisplayUnitAsTheDownloadsExportShowsIt()
        {
            Program.Get<UnitSettings>();
            var download = FL1500.FL1500Fixture.DownloadLoggedBetween(new DateTime(2032, 7, 1, 9, 0, 0, DateTimeKind.Utc), new DateTime(2032, 7, 1, 15, 5, 0, DateTimeKind.Utc));
            Assert.Null(download.Exception);
            var file = download.SiteFileContents;

            // The download dialog's export: a column for each channel with records, headed with its user unit (the
            // program's level unit, feet), and the rows ExportData writes under that header.
            var channels = file.GetLoggedChannelInformation().Where(c => c.DataChannel.DataRecords.Count > 0).ToList();
            var level = channels.Single(c => FS950Channels.GetChannelType(c) == ChannelType.Level1);
            Assert.Equal(UnitType.Ft, level.UserUnit);
            var export = new MemoryStream();
            var writer = new StreamWriter(export);
            ((IDataLogExporter)file).ExportData(writer, ";", "\n", null, DataUnitType.Excel, CultureInfo.InvariantCulture, "o", false, true);
            writer.Flush();
            var exported = Encoding.UTF8.GetString(export.ToArray()).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(row => double.Parse(row.Split(';')[1 + channels.IndexOf(level)], CultureInfo.InvariantCulture)).ToList();

            // FS950DataFileLoader stores each value as read under the channel's type, shown in the user unit
            // (MeasurementUnitConverter gives Ft as Feet); the statistics over the six hours in that unit.
            var key = "SIM.Level1";
            var records = level.DataChannel.DataRecords.Select(r => new MeasurementsRecord(r.RecordTime, new[] { key }, new Dictionary<string, double?> { { key, r.DataValue } })).ToList();
            var channel = new DataSummaryRptHelper.ChannelInfo { FieldName = key, ChannelType = ChannelType.Level1, DataUnits = MeasurementUnitType.Feet };
            var summary = DataSummaryRptHelper.GetReportData(records.First().InstrumentTime, records.Last().InstrumentTime, records, Summary.eSummaryType.None, new[] { channel }, false, MeasurementUnitType.Both).Channels.Single();

            Assert.Equal(24, exported.Count);
            Assert.Equal(exported.Min(), summary.OverallMinimum.Data, 3);
            Assert.Equal(exported.Max(), summary.OverallMaximum.Data, 3);
        }
    }
}
