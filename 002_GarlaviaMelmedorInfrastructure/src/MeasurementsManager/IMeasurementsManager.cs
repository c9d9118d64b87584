/*
 * Contract for the store of loaded measurements. It holds the sites, each site's channels in a
 * sorted set, the measurement records and the earliest and latest times. It also provides a change
 * event and property change notices for binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Data;

namespace Garlavia.Melmedor.Infrastructure.MeasurementsManager
{
    public interface IMeasurementsManager : INotifyPropertyChanged
    {
        event EventHandler MeasurementsCollectionChanged;

        IList<Site> Sites { get; }
        /// <summary>
        /// A SortedSet per site, so a channel that compares equal to one already in the set is not
        /// added again.
        /// </summary>
        IDictionary<Site, SortedSet<IDataChannel>> Channels { get; }
        bool IsLoading { get; }
        ICollection<MeasurementsRecord> Measurements { get; }

        DateTime? Earliest { get; }
        DateTime? Latest { get; }

        void Clear();
        IDataChannel GetChannelFromKey(string key);
        /// <summary>
        /// One overload keys a channel by the channel object, the other by site and channel type;
        /// GetChannelFromKey maps a key back to its channel.
        /// </summary>
        string GetMeasurementsRecordKey(IDataChannel dataChannel);
        string GetMeasurementsRecordKey(Site site, ChannelType channelType);
        void ReplaceSites(IList<Site> sites);

        /// <summary>
        /// Declared here although the interface does not extend IDisposable, so a using statement
        /// cannot take it.
        /// </summary>
        void Dispose();

    }
}
