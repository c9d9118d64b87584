/*
 * Checks DataSummaryRptHelper.GetReportData on five records half an hour apart over two hours,
 * summarised per hour. The first test reads the overall and per-hour extremes and averages of a
 * level channel, and a velocity channel that never has a value. The second test reads per-hour
 * totals of a flow-total channel. Both touch Program.Container first so the program's parts are
 * composed before the helper runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FSDataDesktop.Reports.DataReports;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Xunit;

namespace FSDataDesktop.Tests.Reports
{
    /// <summary>
    /// Jobs: data summary and summary statistics reports. Their view models (like all six report view models) hold
    /// WPF Colors in fields (_fontColor), so Mono cannot load them; the figures they print come from
    /// DataSummaryRptHelper.GetReportData, called here as their GetStatistics calls it.
    /// </summary>
    public class ReportDataTests
    {
        [Fact]
        public void TheSummaryGivesOverallAndHourlyExtremesAndTimeWeightedAverages()
        {
            Assert.NotNull(Program.Container);
            var start = new DateTime(2020, 3, 1, 10, 0, 0);
            // The records fall at 10:00, 10:30, 11:00, 11:30 and 12:00 with Level1 values 1, 3, 2,
            // 4 and 5. Velocity1 is listed among the fields but gets no value.
            var records = new[] { 1.0, 3, 2, 4, 5 }.Select((value, i) => new MeasurementsRecord(start.AddMinutes(30 * i),
                new[] { "North.Level1", "North.Velocity1" }, new Dictionary<string, double?> { { "North.Level1", value } })).ToList();
            var channels = new[] { ChannelType.Level1, ChannelType.Velocity1 }.Select(type => new DataSummaryRptHelper.ChannelInfo
                { ChannelType = type, FieldName = "North." + type, DataUnits = BaseMeasurementUnits.GetBaseMeasurementUnitType(type) }).ToList();

            // The end time equals the last record's time, so the 12:00 record counts toward the
            // overall maximum.
            var summary = DataSummaryRptHelper.GetReportData(start, start.AddHours(2), records, DataSummaryRptHelper.Summary.eSummaryType.Hourly, channels, true);

            var level = summary.Channels[0];
            Assert.Equal(Tuple.Create(1.0, start), Tuple.Create(level.OverallMinimum.Data, level.OverallMinimum.TimeStamp));
            Assert.Equal(Tuple.Create(5.0, start.AddHours(2)), Tuple.Create(level.OverallMaximum.Data, level.OverallMaximum.TimeStamp));
            // Each value is weighted by the half hour until the next record: (1+3+2+4)/4 = 2.5,
            // not the plain mean 3.0. The last record, at 12:00, carries no weight.
            Assert.Equal(2.5, level.OverallAverage.Data, 9);
            // There are only two slots; the 12:00 record opens no third slot, and its 5 becomes
            // the 11:00 slot's maximum.
            Assert.Equal(new[] { start, start.AddHours(1) }, level.IntervalSummaries.Select(i => i.TimeStamp));
            Assert.Equal(new[] { 3.0, 5 }, level.IntervalSummaries.Select(i => i.Maximum.Data));
            // The per-slot averages follow the same weighting: (1+3)/2 = 2 for the 10:00 slot and
            // (2+4)/2 = 3 for the 11:00 slot.
            Assert.Equal(new[] { 2.0, 3 }, level.IntervalSummaries.Select(i => i.Average.Data));
            // A channel with no values has no overall maximum at all, rather than a zero.
            Assert.Null(summary.Channels[1].OverallMaximum);
        }

        [Fact]
        public void AnHourlyTotalCountsARecordOnTheHourInOneSlotOnly()
        {
            Assert.NotNull(Program.Container);
            var start = new DateTime(2020, 3, 1, 10, 0, 0);
            // Powers of two show which records each total summed: 3 = 1+2 for the 10:00 slot and
            // 28 = 4+8+16 for the 11:00 slot. So the 11:00 record is counted only in the later
            // slot, and the 12:00 record joins it there.
            var records = new[] { 1.0, 2, 4, 8, 16 }.Select((value, i) => new MeasurementsRecord(start.AddMinutes(30 * i),
                new[] { "North.Total" }, new Dictionary<string, double?> { { "North.Total", value } })).ToList();
            var channel = new DataSummaryRptHelper.ChannelInfo { ChannelType = ChannelType.Flow_Total, FieldName = "North.Total", DataUnits = MeasurementUnitType.Liters };

            var summary = DataSummaryRptHelper.GetReportData(start, start.AddHours(2), records, DataSummaryRptHelper.Summary.eSummaryType.Hourly, new[] { channel });

            Assert.Equal(new[] { 3.0, 28 }, summary.Channels[0].IntervalSummaries.Select(i => i.Total.Data));
        }
    }
}
