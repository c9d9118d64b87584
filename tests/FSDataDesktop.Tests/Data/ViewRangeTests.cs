using System;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.MemoryDal;
using Microsoft.Practices.Prism.Events;
using Xunit;
using Context = Garlavia.Melmedor.Infrastructure.Services.CurrentSelections.CurrentSelectionsContextsEnum;

namespace FSDataDesktop.Tests.Data
{
    /// <summary>
    /// Jobs: tabular data and statistics, and the log viewer, over the time range of an opened site. The log viewer
    /// keeps its range and extent under LogView; the data view's selector writes its range under Data, its table
    /// reads the statistics' range under MainData. (The view models hold CollectionViewSources, which Mono cannot load.)
    /// </summary>
    public class ViewRangeTests
    {
        [Fact]
        public void AnOpenedSiteGivesTheLogViewerItsLogsAndTheDataTableTheDataViewsRange()
        {
            var events = new EventAggregator();
            var selections = new CurrentSelectionsManager(events, new MemoryRepositoryManager());
            var site = new Site { SiteId = "North" };
            var day = new DateTime(2021, 6, 1);
            site.MeasurementData.Add(new MeasurementDataRecord { InstrumentTime = day.AddHours(1), ChannelTypeId = (short)ChannelType.Level1 });
            site.MeasurementData.Add(new MeasurementDataRecord { InstrumentTime = day.AddHours(9), ChannelTypeId = (short)ChannelType.Level1 });
            site.EventLogData.Add(new EventLogRecord { RecordTime = day.AddHours(2) });
            site.AlarmLogData.Add(new AlarmLogRecord { RecordTime = day.AddHours(5) });

            // As the data file loaders announce the loaded site.
            events.GetEvent<RepositoryChangedEvent>().Publish(new RepositoryChangedPayload("Sites", site));

            Assert.Equal(day.AddHours(2), selections.TimeRanges[Context.LogView].RangeStart);
            Assert.Equal(day.AddHours(5), selections.TimeRanges[Context.LogView].RangeEnd);
            Assert.Equal(day.AddHours(2), site.GetEarliest(Context.LogView));
            Assert.Equal(day.AddHours(9), site.GetLatest(Context.Data));
            selections.TimeRanges[Context.Data].RangeStart = day.AddHours(3);
            Assert.Equal(day.AddHours(3), selections.TimeRanges[Context.MainData].RangeStart);
            Assert.Equal(day.AddHours(9), selections.TimeRanges[Context.MainData].RangeEnd);
        }
    }
}
