using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Units;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.Infrastructure.Services.Repository;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.Infrastructure.MeasurementsManager
{

    /// <summary>
    /// Shared creation gives one instance per container, so all importers see the same collections.
    /// </summary>
    [Export(typeof(IMeasurementsManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MeasurementsManager : IDisposable, IMeasurementsManager, INotifyPropertyChanged
    {
        #region Fields

        private bool _isLoading;
        private DateTime? _earliest;
        private DateTime? _latest;

        #endregion


        /// <summary>
        /// Occurs when [measurements collection changed].
        /// </summary>
        public event EventHandler MeasurementsCollectionChanged;


        #region Properties

        /// <summary>Gets the channels.</summary>
        /// <value>The channels.</value>
        public IDictionary<Site, SortedSet<IDataChannel>> Channels { get; private set; }

        /// <summary>Gets or sets the current selections manager.</summary>
        /// <value>The current selections manager.</value>
        public ICurrentSelectionsManager CurrentSelectionsManager { get; set; }

        /// <summary>Gets a value indicating whether this instance is loading.</summary>
        /// <value>
        ///     <c>true</c> if this instance is loading; otherwise, <c>false</c>.
        /// </value>
        public bool IsLoading
        {
            get { return this._isLoading; }
            private set
            {
                this._isLoading = value;
                this.OnPropertyChanged("IsLoading");
            }
        }

        /// <summary>Gets the measurements by site.</summary>
        /// <value>The measurements by site.</value>
        public ICollection<MeasurementsRecord> Measurements { get; private set; }

        /// <summary>Gets the measurement collection view.</summary>
        /// <value>The measurements collection view.</value>
        public ICollectionView MeasurementsCollectionView { get; private set; }

        /// <summary>Gets the measurement collection view source.</summary>
        /// <value>The measurements collection view source.</value>
        private System.Windows.Data.CollectionViewSource MeasurementsCollectionViewSource
        {
            get;
            set;
        }

        /// <summary>Gets the earliest single measurement datetime from all sites.</summary>
        /// <value>The earliest.</value>
        public DateTime? Earliest
        {
            get { return this._earliest; }
            private set
            {
                this._earliest = value;
                this.OnPropertyChanged("Earliest");
            }
        }

        /// <summary>Gets the latest single measurement datetime from all sites.</summary>
        /// <value>The latest.</value>
        public DateTime? Latest
        {
            get { return this._latest; }
            private set
            {
                this._latest = value;
                this.OnPropertyChanged("Latest");
            }
        }

        /// <summary>Gets or sets the event aggregator.</summary>
        /// <value>The event aggregator.</value>
        private IEventAggregator EventAggregator { get; set; }

        /// <summary>Gets or sets repository manager.</summary>
        /// <value>The repository manager.</value>
        private IRepositoryManager RepositoryManager { get; set; }

        /// <summary>Gets the sites.</summary>
        /// <value>The sites.</value>
        public IList<Site> Sites { get; private set; }

        #endregion

        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="MeasurementsManager" /> class.</summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="currentSelectionsManager">The current selections manager.</param>
        /// <param name="repositoryManager">The repository manager.</param>
        [ImportingConstructor]
        // ReSharper disable once SuggestBaseTypeForParameter
        public MeasurementsManager(IEventAggregator eventAggregator, ICurrentSelectionsManager currentSelectionsManager, IRepositoryManager repositoryManager)
        {
            this.EventAggregator = eventAggregator;
            this.CurrentSelectionsManager = currentSelectionsManager;
            this.RepositoryManager = repositoryManager;
            
            this.Channels = new Dictionary<Site, SortedSet<IDataChannel>>();
            this.Measurements = new List<MeasurementsRecord>();
            // This initial view wraps the empty list and is replaced after each completed load.
            this.MeasurementsCollectionView = new System.Windows.Data.CollectionView(this.Measurements);

            this.EventAggregator.GetEvent<CurrentSelectionChangedEvent>().Subscribe(this.OnCurrentSelectionChanged);
        }

        #endregion


        /// <summary>
        /// Does not reset Earliest or Latest and raises no event.
        /// </summary>
        public void Clear()
        {
            this.Channels.Clear();
            this.Measurements.Clear();
        }

        /// <summary>Get data channel by it is string key value</summary>
        /// <param name="key">The key of the channel to retrieve</param>
        /// <returns>DataChannel</returns>
        public IDataChannel GetChannelFromKey(string key)
        {
            // Needs Sites to be set and every site in it to be present in Channels; returns null
            // when no channel has the key.
            return (from item in this.Sites from ch in this.Channels[item] where key == this.GetMeasurementsRecordKey(ch) select ch).FirstOrDefault();
        }

        /// <summary>Gets the measurements record key.</summary>
        /// <param name="dataChannel">The data channel.</param>
        /// <returns>System.String.</returns>
        public string GetMeasurementsRecordKey(IDataChannel dataChannel)
        {
            string output = null;
            if (dataChannel != null)
            {
                // Invariant culture keeps keys the same whatever the thread culture is. A null
                // channel gives a null key.
                output = dataChannel.Id.ToString(CultureInfo.InvariantCulture);
            }
            return output;
        }

        /// <summary>Gets the measurements record key.</summary>
        /// <param name="site">The site.</param>
        /// <param name="channelType">Channel of the type.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentNullException">site;Site must not be null.</exception>
        public string GetMeasurementsRecordKey(Site site, ChannelType channelType)
        {
            if (site == null)
            {
                throw new ArgumentNullException("site");
            }
            // Channels[site] throws for a site that is not loaded. The key is null when the site
            // has no native channel of this type.
            return this.GetMeasurementsRecordKey(this.Channels[site].FirstOrDefault(item => item is NativeDataChannel && (item as NativeDataChannel).ChannelType == channelType));
        }

        /// <summary>Gets the measurements record key.</summary>
        /// <param name="site">The site.</param>
        /// <param name="channelTypeId">The channel type id.</param>
        /// <returns>System.String.</returns>
        public string GetMeasurementsRecordKey(Site site, short channelTypeId)
        {
            // Unlike the ChannelType overload, a null site gives a null key instead of an
            // exception.
            if (site == null)
            {
                return null;
            }
            return this.GetMeasurementsRecordKey(this.Channels[site].FirstOrDefault(item => item is NativeDataChannel && (short)(item as NativeDataChannel).ChannelType == channelTypeId));
        }


        /// <summary>Replaces the sites by asynchronous multi-threaded build of measurements.</summary>
        /// <param name="sites">The sites.</param>
        /// <exception cref="System.ArgumentNullException">sites</exception>
        public void ReplaceSites(IList<Site> sites)
        {
            if (sites == null)
            {
                throw new ArgumentNullException("sites");
            }
            // A call made while a build is running is dropped, not queued, so a selection change
            // during loading is ignored.
            if (this.IsLoading)
            {
                return;
            }
            this.IsLoading = true;
            this.Sites = sites;
            // Empties the current Channels and Measurements in place. Holders of those objects see
            // them empty until UpdateBinding replaces both references.
            this.Clear();

            // ToDictionary throws if the same site appears twice in the list.
            Dictionary<Site, List<MeasurementDataRecord>> measurementDataRecords = sites.AsParallel().Select(site => new {site, measurementData = site.MeasurementData.ToList()}).ToDictionary(item => item.site, item => item.measurementData);
            // With no sites, the collections stay cleared, Earliest and Latest keep their old
            // values and MeasurementsCollectionChanged is not raised.
            if (measurementDataRecords.Count == 0)
            {
                this.IsLoading = false;
                return;
            }

            var backgroundWorker = new BackgroundWorker();
            // DoWork runs on a pool thread. RunWorkerCompleted is raised through the caller's
            // synchronization context, so when ReplaceSites runs on the WPF dispatcher,
            // UpdateBinding runs there too and may build the CollectionViewSource.
            backgroundWorker.DoWork += (sender, args) => { args.Result = this.BuildSiteMeasurements(measurementDataRecords); };
            backgroundWorker.RunWorkerCompleted += (sender, args) => { this.UpdateBinding(args); };
            backgroundWorker.RunWorkerAsync();
        }

        private object BuildSiteMeasurements(Dictionary<Site, List<MeasurementDataRecord>> measurementDataRecords)
        {
            if (measurementDataRecords == null)
            {
                throw new ArgumentNullException("measurementDataRecords");
            }
            // Carries both results through the single Result value of the worker.
            dynamic output = new ExpandoObject();
            output.Measurements = null;
            output.Channels = null;
            
            var allSites = measurementDataRecords.Keys.ToList();
            // Union compares the anonymous items by all four members, so only rows identical in
            // site, time, channel type and value are merged. Aggregate without a seed throws on an
            // empty sequence; ReplaceSites returns before this point when there are no sites.
            var siteMeasurementUnique = allSites.AsParallel().Select(site => site.MeasurementData.Select(measurementDataRecord => new {Site = site, measurementDataRecord.InstrumentTime, measurementDataRecord.ChannelTypeId, measurementDataRecord.DataValue})).Aggregate((current, siteMeasurements) => current.Union(siteMeasurements)).ToList();
            // Groups rows from all sites by timestamp, giving one record per InstrumentTime.
            var measurementsByTime = from data in siteMeasurementUnique group new {data.Site, data.ChannelTypeId, data.DataValue} by data.InstrumentTime;

            //preload data channels that need to be present for all measurement records linq queries
            var siteAndChannelTypeIds = siteMeasurementUnique.Select(item => new Tuple<Site, short>(item.Site, item.ChannelTypeId)).Distinct().ToList();
            // Each site gets one NativeDataChannel for each distinct channel type found in its
            // data. The set orders channels with the default comparer of IDataChannel.
            var channels = allSites.AsParallel().Select(site => new KeyValuePair<Site, SortedSet<IDataChannel>>(site, new SortedSet<IDataChannel>(siteAndChannelTypeIds.Where(item => item.Item1 == site).Select(item => new NativeDataChannel(site, NativeDataChannelType.AllNativeDataChannelTypeIds[item.Item2]))))).ToDictionary(item => item.Key, item => item.Value);
            output.Channels = channels;

            // Every channel key of every site is passed to each record, so each record carries the
            // full key set, including channels with no value at that time.
            var keys = new List<string>();
            foreach (var site in channels.Keys)
            {
                foreach (var channel in channels[site])
                {
                    keys.Add(this.GetMeasurementsRecordKey(channel));
                }
            }

            try
            {
                // ToDictionary throws when two entries at one timestamp map to the same key, for
                // example one site and channel type with two different values, which Union keeps
                // apart. PLINQ wraps that in an AggregateException, and the whole set is then
                // rebuilt with SafeToDictionary. OrderBy leaves the list ascending by
                // InstrumentTime.
                output.Measurements = measurementsByTime.AsParallel().Select(measurementsByTime1 => new MeasurementsRecord(measurementsByTime1.Key, keys, measurementsByTime1.ToDictionary(item => this.GetMeasurementsRecordKey(channels[item.Site].First(ch => ch is NativeDataChannel && (short)(ch as NativeDataChannel).ChannelType == item.ChannelTypeId)), item => item.DataValue))).OrderBy(item => item.InstrumentTime).ToList();
            }
            catch (AggregateException)
            {
                output.Measurements = measurementsByTime.AsParallel().Select(measurementsByTime1 => new MeasurementsRecord(measurementsByTime1.Key, keys, measurementsByTime1.SafeToDictionary(item => this.GetMeasurementsRecordKey(channels[item.Site].First(ch => ch is NativeDataChannel && (short)(ch as NativeDataChannel).ChannelType == item.ChannelTypeId)), item => item.DataValue))).OrderBy(item => item.InstrumentTime).ToList();
            }
            
            return output;
        }

        /// <summary>Updates the binding.</summary>
        /// <param name="completedEventArgs">The <see cref="RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
        /// <exception cref="System.Exception">MeasurementManager:GetSiteMeasurements failure</exception>
        private void UpdateBinding(RunWorkerCompletedEventArgs completedEventArgs)
        {
            // IsLoading is reset before rethrowing; otherwise every later ReplaceSites call would
            // return at the loading check.
            if (completedEventArgs.Error != null)
            {
                this.IsLoading = false;
                throw new Exception("MeasurementManager:GetSiteMeasurements failure", completedEventArgs.Error);
            }

            dynamic result = completedEventArgs.Result;
            // The build returns a Dictionary and a List, so both casts keep the values.
            this.Channels = result.Channels as IDictionary<Site, SortedSet<IDataChannel>>;
            this.Measurements = result.Measurements as IList<MeasurementsRecord>;

            if (this.Channels != null)
            {
                foreach (Site site in this.Channels.Keys)
                {
                    // Channels of a site without ChannelProperties keep their current
                    // DisplayUnits.
                    if (site.ChannelProperties == null)
                    {
                        continue;
                    }
                    foreach (IDataChannel dataChannel in this.Channels[site])
                    {
                        ChannelPropertiesRecord channelPropertiesRecord = site.ChannelProperties.FirstOrDefault(item => item.ChannelTypeId == (short)dataChannel.ChannelType);
                        if (channelPropertiesRecord != null)
                        {
                            dataChannel.DisplayUnits = MeasurementUnitManager.GetDefaultDisplayUnitsForChannel(dataChannel, (MeasurementUnitType)channelPropertiesRecord.DisplayUnitId);
                        }
                        // When no display unit could be resolved, the channel shows its base
                        // units.
                        if(dataChannel.DisplayUnits == MeasurementUnitType.DisplayUnitTypeNotPresent)
                        {
                            dataChannel.DisplayUnits = dataChannel.BaseUnits;
                        }
                    }
                }
            }
            // First and last give the time range only because the build sorted the list ascending
            // by InstrumentTime.
            if (this.Measurements != null && this.Measurements.Count > 0)
            {
                MeasurementsRecord first = this.Measurements.FirstOrDefault();
                MeasurementsRecord last = this.Measurements.LastOrDefault();
                if (first != null && last != null)
                {
                    this.Earliest = first.InstrumentTime;
                    this.Latest = last.InstrumentTime;
                }
            }
            else
            {
                this.Earliest = null;
                this.Latest = null;
            }

            if (this.Measurements != null)
            {
                // Each load replaces the view object. Consumers must read
                // MeasurementsCollectionView again after MeasurementsCollectionChanged. The sort
                // description keeps the view in time order.
                this.MeasurementsCollectionViewSource = new System.Windows.Data.CollectionViewSource { Source = this.Measurements };
                this.MeasurementsCollectionView = this.MeasurementsCollectionViewSource.View;
                this.MeasurementsCollectionView.SortDescriptions.Add(new SortDescription("InstrumentTime", ListSortDirection.Ascending));
            }
            // Raised while IsLoading is still true; handlers see the loading state.
            this.OnMeasurementsCollectionViewChanged(new EventArgs());
            this.IsLoading = false;
        }

        /// <summary>Raises the <see cref="MeasurementsCollectionChanged" /> event.</summary>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected virtual void OnMeasurementsCollectionViewChanged(EventArgs e)
        {
            // The local copy keeps the handler from turning null between the check and the call.
            EventHandler handler = this.MeasurementsCollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        private void OnCurrentSelectionChanged(CurrentSelectionChangedPayload payload)
        {
            // Only site selection changes reload. The reload uses every site the repository
            // returns.
            if (payload.Selection != CurrentSelectionsEnum.Site)
            {
                return;
            }

            var sites = this.RepositoryManager.Sites.GetAll().ToList();
            this.ReplaceSites(sites);
        }


        #region Implementation of IDisposable

        /// <summary>Gets a value indicating whether this instance is disposed.</summary>
        /// <value>
        ///     <c>true</c> if this instance is disposed; otherwise, <c>false</c>.
        /// </value>
        protected bool Disposed { get; set; }

        /// <summary>Finalizes an instance of the <see cref="MeasurementsManager" /> class.</summary>
        ~MeasurementsManager()
        {
            this.Dispose(false);
        }

        /// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Releases unmanaged and - optionally - managed resources</summary>
        /// <param name="disposing">
        ///     <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged
        ///     resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                if (disposing)
                {
                    //dispose of managed resources here
                    try
                    {
                        // Unsubscribes through the locator's aggregator. An ActivationException is
                        // ignored so Dispose still completes when the locator cannot resolve it.
                        ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<CurrentSelectionChangedEvent>().Unsubscribe(this.OnCurrentSelectionChanged);
                    }
                    catch (ActivationException)
                    {
                    }
                }
            }
            // Set on every path, so repeated calls do nothing.
            this.Disposed = true;
        }

        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>Occurs when a property value changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Called when [property changed].</summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
