/*
 * Checks that the current-selections manager takes up a site and derives each context's time range
 * from that site's data. It publishes a change only when a value really changes. Some tests use
 * the program's shared container; others build a fresh event aggregator and in-memory repository.
 * The last test drives the time range selector's switching between range kinds.
 */
using System;
using System.Collections.Generic;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Controls.TimeRangeSelector;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.Infrastructure.Services.Repository;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace FSDataDesktop.Tests
{
    /// <summary>Job: choose site and time range (CurrentSelectionsManager, TimeRangeSelectorViewModel).</summary>
    public class CurrentSelectionsTests
    {
        /// <summary>
        /// First and Last bracket the site's measurement data, and the log record falls a day after
        /// First, so the measurement and log contexts get different ends.
        /// </summary>
        private static readonly DateTime First = new DateTime(2020, 3, 1, 8, 0, 0), Last = new DateTime(2020, 3, 4, 17, 30, 0);

        private static Site SiteWithData()
        {
            var site = new Site { SiteId = "North" };
            // Records are added out of time order, Last before First, so the asserted range shows
            // that the manager finds the earliest and latest times rather than taking the first
            // and last entries.
            site.MeasurementData.Add(new MeasurementDataRecord { InstrumentTime = Last, ChannelTypeId = (short)ChannelType.Level1, DataValue = 2 });
            site.MeasurementData.Add(new MeasurementDataRecord { InstrumentTime = First, ChannelTypeId = (short)ChannelType.Level1, DataValue = 1 });
            site.EventLogData.Add(new EventLogRecord { RecordTime = First.AddDays(1) });
            return site;
        }

        [Fact]
        public void LoadedSiteBecomesCurrentAndSetsEachContextsRange()
        {
            var events = Program.Get<IEventAggregator>();
            var repository = Program.Get<IRepositoryManager>();
            var selections = Program.Get<ICurrentSelectionsManager>();
            var published = new List<CurrentSelectionChangedPayload>();
            Action<CurrentSelectionChangedPayload> listen = published.Add;
            events.GetEvent<CurrentSelectionChangedEvent>().Subscribe(listen);

            // The shared repository may already be connected by another test, so it connects only
            // when needed.
            if (!repository.IsConnected)
                repository.Connect("MemoryRepository");
            var site = repository.Sites.AddEntity(SiteWithData());
            events.GetEvent<RepositoryChangedEvent>().Publish(new RepositoryChangedPayload("Sites", site));
            // Unsubscribing right after the publish keeps later events out of the list, so the
            // site change must be the first payload recorded.
            events.GetEvent<CurrentSelectionChangedEvent>().Unsubscribe(listen);

            Assert.Same(site, selections.Site);
            var siteChange = Assert.IsType<CurrentSelectionChangedPayload<Site>>(published[0]);
            Assert.Equal(CurrentSelectionsEnum.Site, siteChange.Selection);
            Assert.Same(site, siteChange.NewValue);
            var measurement = selections.TimeRanges[CurrentSelectionsContextsEnum.Measurement];
            Assert.Equal(TimeRangeEnum.Custom, measurement.RangeEnum);
            Assert.Equal(First, measurement.RangeStart);
            Assert.Equal(Last, measurement.RangeEnd);
            // The log context's end comes from the event log record, not from the measurement
            // data.
            Assert.Equal(First.AddDays(1), selections.TimeRanges[CurrentSelectionsContextsEnum.Log].RangeEnd);

            var selector = new TimeRangeSelectorViewModel();
            selector.Initialize(selections, CurrentSelectionsContextsEnum.Measurement);
            Assert.Equal(First, selector.RangeStart);
            Assert.Equal(Last, selector.RangeEnd);
        }

        [Fact]
        public void OnlyRealChangesArePublishedAndASiteWithoutDataFallsBackToToday()
        {
            var events = new EventAggregator();
            var repository = new Garlavia.Melmedor.MemoryDal.MemoryRepositoryManager();
            var selections = new CurrentSelectionsManager(events, repository);
            var published = new List<CurrentSelectionChangedPayload>();
            events.GetEvent<CurrentSelectionChangedEvent>().Subscribe(published.Add);

            selections.InstrumentTypeName = "Garlavia FL900";
            selections.InstrumentTypeName = "Garlavia FL900";
            Assert.Single(published);

            selections.Site = SiteWithData();
            // A site with no measurement data resets the measurement range to the current day
            // instead of keeping the previous site's custom range.
            selections.Site = new Site();
            Assert.Equal(TimeRangeEnum.CurrentDay, selections.TimeRanges[CurrentSelectionsContextsEnum.Measurement].RangeEnum);

            // A change announced for a collection other than Sites must not clear the current
            // selection.
            events.GetEvent<RepositoryChangedEvent>().Publish(new RepositoryChangedPayload("Other", new Site()));
            Assert.NotNull(selections.Site);
        }

        [Fact]
        public void AManagerMadeOverALoadedSiteTakesItsRangesFromThatSite()
        {
            var repository = new Garlavia.Melmedor.MemoryDal.MemoryRepositoryManager();
            var site = repository.Sites.AddEntity(SiteWithData());
            // The manager is built after the site already exists, so it must select the site and
            // set its ranges during construction, with no event published.
            var selections = new CurrentSelectionsManager(new EventAggregator(), repository);

            Assert.Same(site, selections.Site);
            var measurement = selections.TimeRanges[CurrentSelectionsContextsEnum.Measurement];
            Assert.Equal(TimeRangeEnum.Custom, measurement.RangeEnum);
            Assert.Equal(First, measurement.RangeStart);
            Assert.Equal(Last, measurement.RangeEnd);
        }

        [Fact]
        public void ChoosingARangeKindMovesStartAndEndButCustomKeepsThem()
        {
            var selector = new TimeRangeSelectorViewModel { RangeEnum = TimeRangeEnum.Custom, RangeStart = First, RangeEnd = Last };
            selector.RangeEnum = TimeRangeEnum.PreviousWeek;
            Assert.Equal(DayOfWeek.Sunday, selector.RangeStart.DayOfWeek);
            // PreviousWeek runs from a Sunday to the last tick before the next Sunday, so adding
            // one tick to the end gives exactly seven days.
            Assert.Equal(TimeSpan.FromDays(7), selector.RangeEnd.AddTicks(1) - selector.RangeStart);
            Assert.InRange(DateTime.Now.Date - selector.RangeEnd, TimeSpan.Zero, TimeSpan.FromDays(7));

            selector.RangeStart = First;
            // Switching to Custom keeps the start that was set rather than recomputing it.
            selector.RangeEnum = TimeRangeEnum.Custom;
            Assert.Equal(First, selector.RangeStart);
        }
    }
}
