using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.Repository;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using Xunit;

namespace FSDataDesktop.Tests.Data
{
    /// <summary>
    /// Job: choose a site and its channels in the data view, from a fresh start. The data view, the log viewer and
    /// the report views build a SiteChannelSelectorViewModel as they are created. The selector asks the locator for
    /// the MeasurementsManager, whose constructor builds a PresentationFramework CollectionView that Mono lacks; it
    /// is given an idle one (nothing loading), the only state the selector reads of it; the Load Site command's
    /// FileOpenCommand asks for the dialog service, which no class implements under Mono (as in FL1500Fixture).
    /// </summary>
    public class SiteSelectorTests
    {
        [Fact]
        public void AFreshStartListsNoSiteAndALoadedSiteOffersItsChannelsInTheDataViewsMode()
        {
            var repository = Program.Get<IRepositoryManager>();
            // The store as the program starts it: no file opened yet.
            repository.Disconnect();
            var locator = ServiceLocator.Current;
            ServiceLocator.SetLocatorProvider(() => new Locator(locator));
            try
            {
                using (var selector = new SiteChannelSelectorViewModel { Mode = SiteSelectorMode.NoSensorType })
                {
                    Assert.Empty(selector.SiteList);

                    // As a loader fills the store that FileOpenCommand connected, and announces it.
                    repository.Connect("MemoryRepository");
                    var site = repository.Sites.AddEntity(new Site { SiteId = "North" });
                    foreach (var channel in new[] { ChannelType.Level1, ChannelType.Velocity1 })
                        site.MeasurementData.Add(new MeasurementDataRecord { ChannelTypeId = (short)channel, InstrumentTime = new DateTime(2031, 5, 1), DataValue = 1 });
                    Program.Get<IEventAggregator>().GetEvent<RepositoryChangedEvent>().Publish(new RepositoryChangedPayload("Sites", site));

                    var node = Assert.Single(selector.SiteList);
                    Assert.Same(site, node.Source);
                    node.IsExpanded = true;
                    Assert.Equal(new List<ChannelType> { ChannelType.Level1, ChannelType.Velocity1 }, node.Children.Cast<ChannelNodeViewModel>().Select(c => c.ChannelType));
                }
            }
            finally
            {
                ServiceLocator.SetLocatorProvider(() => locator);
            }
        }

        private class Locator : IServiceLocator
        {
            private readonly IServiceLocator _program;

            public Locator(IServiceLocator program) { _program = program; }

            public object GetInstance(Type serviceType) { return GetInstance(serviceType, null); }

            public object GetInstance(Type serviceType, string key)
            {
                if (serviceType == typeof(ICommonDialogService))
                    return null;
                return serviceType == typeof(IMeasurementsManager) ? new IdleMeasurements() : _program.GetInstance(serviceType, key);
            }

            public TService GetInstance<TService>() { return (TService)GetInstance(typeof(TService), null); }

            public TService GetInstance<TService>(string key) { return (TService)GetInstance(typeof(TService), key); }
        }

        private class IdleMeasurements : IMeasurementsManager
        {
            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
            public event EventHandler MeasurementsCollectionChanged { add { } remove { } }
            public IList<Site> Sites { get { return new List<Site>(); } }
            public IDictionary<Site, SortedSet<IDataChannel>> Channels { get { return new Dictionary<Site, SortedSet<IDataChannel>>(); } }
            public bool IsLoading { get { return false; } }
            public ICollection<MeasurementsRecord> Measurements { get { return new List<MeasurementsRecord>(); } }
            public DateTime? Earliest { get { return null; } }
            public DateTime? Latest { get { return null; } }
            public void Clear() { }
            public IDataChannel GetChannelFromKey(string key) { throw new NotSupportedException(); }
            public string GetMeasurementsRecordKey(IDataChannel dataChannel) { throw new NotSupportedException(); }
            public string GetMeasurementsRecordKey(Site site, ChannelType channelType) { throw new NotSupportedException(); }
            public void ReplaceSites(IList<Site> sites) { throw new NotSupportedException(); }
            public void Dispose() { }
        }
    }
}
