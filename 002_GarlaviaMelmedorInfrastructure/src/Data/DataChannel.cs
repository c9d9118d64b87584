/*
 * Abstract base for data channels. Each instance gets a process-wide unique Id from a shared
 * counter, while subclasses supply the type, naming and unit properties. Channels sort first by
 * site and then by channel type, and subclasses raise PropertyChanged through OnPropertyChanged.
 */
namespace Garlavia.Melmedor.Infrastructure.Data
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using Garlavia.Melmedor.DataModel;
    using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

    public abstract class DataChannel : IDataChannel, IComparable<IDataChannel>, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every subclass and only changed through Interlocked, so constructors running
        /// at the same time still get distinct ids, starting at 1.
        /// </summary>
        private static Int64 _numberOfDataChannels;

        public Int64 Id { get; private set; }

        public Boolean IsRainChannel
        {
            get { return ChannelType.IsRain(); }
        }

        public Site Site { get; protected set; }

        public abstract DataChannelTypes DataChannelType { get; }

        public abstract MeasurementUnitType DisplayUnits { get; set; }

        public abstract String FullName { get; }

        public abstract ChannelType ChannelType { get; }

        public abstract String ShortName { get; }

        public abstract MeasurementUnitType BaseUnits { get; }

        protected DataChannel()
        {
            Id = Interlocked.Increment(ref _numberOfDataChannels);
        }

        public Int32 CompareTo(IDataChannel other)
        {
            // When both channels share a site (as judged by Site's == operator), the channel type
            // decides the order; otherwise only the site ids do, so channel types never order
            // channels of different sites.
            if (Site == other.Site)
            {
                return ChannelType.CompareTo(other.ChannelType);
            }
            //Otherwise, compare Site ids
            return Site.SiteId.CompareTo(other.Site.SiteId);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
