// ReSharper disable LoopCanBeConvertedToQuery - inspection is fooled by foreach with LINQ filter

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Commands;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.Dialogs.LogChannelUnits;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.Infrastructure.Services.Repository;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;

namespace Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector
{
    /// <summary>
    /// Supplies a view with the repository's sites, one sorted list holding every site's channels,
    /// and a chosen X and Y channel pair for a two-channel display. The constructor resolves its
    /// services, builds a channel sort table and a list of default X/Y pairs, and wires the
    /// commands. It then calls UpdateSites, which rebuilds Sites, ChannelList and both selections
    /// from scratch. UpdateSites runs again whenever a RepositoryChangedEvent names the Sites
    /// repository, and changes to the measurements manager's IsLoading refresh which commands are
    /// enabled. Dispose detaches both subscriptions, and an axis swap is announced through
    /// ChannelsSwapped rather than through property notifications.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Any)]
    [Export]
    public class SiteTwoChannelSelectorViewModel : RootViewModelBase, IDisposable
    {
        /// <summary>
        /// Starts true, so the toolbar is shown unless the view turns it off.
        /// </summary>
        private bool _showToolbar = true;

        #region Member Variables

        /// <summary>
        /// Backing field for SelectedSite, whose setter also notifies the two properties computed
        /// from it.
        /// </summary>
        private Site _selectedSite;
        /// <summary>
        /// Normally written through XChannel so that notifications fire;
        /// SwitchChannelCommandExecute is the one place that writes it directly.
        /// </summary>
        IDataChannel _xChannel;
        /// <summary>
        /// Normally written through YChannel so that notifications fire;
        /// SwitchChannelCommandExecute is the one place that writes it directly.
        /// </summary>
        IDataChannel _yChannel;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// The order of steps matters. The collections and both lookup tables must exist before
        /// UpdateSites reads or clears them. SwitchChannelCommand must exist before any non-null
        /// XChannel or YChannel assignment, because those setters call its RaiseCanExecuteChanged.
        /// </summary>
        public SiteTwoChannelSelectorViewModel()
        {
            // In design mode this returns before any service lookup, so the services, collections
            // and SwitchChannelCommand stay null and nothing is subscribed.
            if (IsInDesignMode)
            {
                return;
            }

            // Each service comes from the global ServiceLocator rather than from constructor
            // parameters.
            AppLogger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            RepositoryManager = ServiceLocator.Current.GetInstance<IRepositoryManager>();
            CurrentSelectionsManager = ServiceLocator.Current.GetInstance<ICurrentSelectionsManager>();
            MeasurementManager = ServiceLocator.Current.GetInstance<IMeasurementsManager>();

            // Both collections are created once here and then only cleared and refilled by
            // UpdateSites, so bindings keep the same instances.
            Sites = new List<Site>();
            ChannelList = new ObservableCollection<IDataChannel>();

            // Builds ChannelTypeOrder, which UpdateSites uses as the sort key for every channel.
            BuildChannelTypeOrderList();
            // Builds DefaultChannels, which UpdateSites searches to pick the initial X and Y
            // channels.
            BuildChannelDefaults();

            // Subscribing to the RepositoryChangedEvent to update site information any time a changed is detected in a site.
            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            // Every repository change reaches the handler, but only a change to the Sites
            // repository triggers a rebuild.
            eventAggregator.GetEvent<RepositoryChangedEvent>().Subscribe(OnRepositoryChangedEvent);
            // This subscription is removed again in Dispose(true).
            MeasurementManager.PropertyChanged += OnMeasurementManagerPropertyChanged;

            // Initialize the Command
            SwitchChannelCommand = new DelegateCommand(SwitchChannelCommandExecute, SwitchChannelCommandCanExecute);

            // This first access creates the two lazily built commands and tells their listeners to
            // re-query CanExecute.
            UpdateEnableStatusOfCommands();

            // Fills the lists and picks the first site and the first default pair that is fully
            // present.
            UpdateSites();
        }

        #endregion Constructor

        #region Destructor

        // Implementing a dispose methodology according to the link below.
        // http://msdn.microsoft.com/en-us/library/ms244737.aspx

        protected bool Disposed { get; set; }

        /// <summary>
        /// The finalizer passes false, so only the Disposed flag is set and no event handlers are
        /// touched from the finalizer thread.
        /// </summary>
        ~SiteTwoChannelSelectorViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            // Releases the subscriptions here, then suppresses finalization because nothing is
            // left for the finalizer to do.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // After the first call Disposed is true, so a repeated Dispose does nothing.
            if (!Disposed)
            {
                if (disposing)
                {
                    // The check covers an instance built in design mode, where MeasurementManager
                    // was never assigned.
                    if (MeasurementManager != null)
                    {
                        MeasurementManager.PropertyChanged -= OnMeasurementManagerPropertyChanged;
                    }

                    try
                    {
                        // The aggregator is resolved again rather than stored. The catch below
                        // absorbs the ActivationException thrown when the locator can no longer
                        // supply it.
                        var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
                        eventAggregator.GetEvent<RepositoryChangedEvent>().Unsubscribe(OnRepositoryChangedEvent);

                    }
                    catch (ActivationException)
                    {
                        //Ignore.  This exception may occur during Unit Test "shutdown"   
                    }

                }
            }
            // The flag is set on both the explicit and the finalizer path.
            Disposed = true;
        }

        #endregion Destructor

        #region Properties

        private ILoggerFacade AppLogger { get; set; }

        #region Channel Methods and Properties

        /// <summary>
        /// Computed from ChannelList, so it raises no notification of its own; UpdateSites raises
        /// it by hand after refilling the list.
        /// </summary>
        public bool AreChannelsAvailable
        {
            get { return ChannelList.Count > 0; }
        }

        /// <summary>
        /// Holds the channels of every site, grouped by site in repository order, not only those of
        /// SelectedSite.
        /// </summary>
        public ObservableCollection<IDataChannel> ChannelList { get; private set; }

        /// <summary>
        /// Maps each ChannelType to its position in the channel list; lower values sort first.
        /// </summary>
        private Dictionary<ChannelType, int> ChannelTypeOrder { get; set; }

        public ICurrentSelectionsManager CurrentSelectionsManager { get; set; }

        #region X-axis and Y-axis channel selection properties

        /// <summary>
        /// Candidate default pairs with Item1 as the X channel and Item2 as the Y channel, tried in
        /// list order.
        /// </summary>
        private List<Tuple<ChannelType, ChannelType>> DefaultChannels { get; set; }

        private IMeasurementsManager MeasurementManager { get; set; }

        private IRepositoryManager RepositoryManager { get; set; }

        /// <summary>
        /// The setter has no equality guard, so every assignment, including null, raises all three
        /// notifications.
        /// </summary>
        public Site SelectedSite
        {
            get
            {
                return _selectedSite;
            }
            set
            {
                _selectedSite = value;
                OnPropertyChanged("SelectedSite");
                OnPropertyChanged("InstrumentTypeShortName");
                OnPropertyChanged("PortsSensorsString");
            }
        }

        public string InstrumentTypeShortName
        {
            get
            {
                // A null site casts 0 to InstrumentType, so the short name of that enum value is
                // returned instead of an empty string.
                return ((InstrumentType) (SelectedSite == null ? 0 : SelectedSite.InstrumentTypeId)).GetShortName();
            }
        }

        public string PortsSensorsString
        {
            get
            {
                if (SelectedSite == null)
                {
                    return string.Empty;
                }

                StringBuilder builder = new StringBuilder();

                // Ports are listed in ascending PortNumber order, whatever their stored order.
                foreach (PortInformationRecord record in SelectedSite.Ports.OrderBy(p => p.PortNumber))
                {
                    // Only ports with a sensor value above 1 appear; a null value or a value of 0
                    // or 1 is skipped.
                    if (record.ConnectedSensor != null && record.ConnectedSensor.GetValueOrDefault() > 1)
                    {
                        // A line break goes before each entry except the first, so there is no
                        // trailing newline. For example, ports 2 and 1 with qualifying sensors
                        // give "1:<name>" then "2:<name>" on two lines.
                        if (builder.Length > 0)
                        {
                            builder.AppendLine();
                        }
                        builder.Append(string.Format("{0}:{1}", record.PortNumber, ((SensorType) record.ConnectedSensor.Value).GetName()));
                    }
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// A plain list refilled in place, so adding or removing sites raises no collection
        /// notifications.
        /// </summary>
        public IList<Site> Sites { get; set; }

        public bool ShowToolbar
        {
            get { return _showToolbar; }
            set
            {
                // Assigning the current value raises no notification.
                if (_showToolbar == value)
                {
                    return;
                }

                _showToolbar = value;
                OnPropertyChanged("ShowToolbar");
            }
        }

        /// <summary>
        /// The X-Axis Data Channel
        /// </summary>
        public IDataChannel XChannel
        {
            get { return _xChannel; }
            set
            {
                // Reference comparison, so assigning the same channel object again raises nothing
                // and leaves the command state untouched.
                if (_xChannel == value)
                    return;

                _xChannel = value;
                OnPropertyChanged("XChannel");
                // SwitchChannelCommand is enabled only while both channels are set, so it must
                // re-query on every change.
                SwitchChannelCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The Y-Axis Data Channel
        /// </summary>
        public IDataChannel YChannel
        {
            get { return _yChannel; }
            set
            {
                if (_yChannel == value)
                    return;

                _yChannel = value;
                OnPropertyChanged("YChannel");
                SwitchChannelCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion X-axis and Y-axis channel selection properties

        #endregion Channel Methods and Properties

        #endregion

        #region Methods and Events

        #region Private Methods

        /// <summary>
        /// Each pair is tried in order by UpdateSites. For example, a list that holds both
        /// NetVerticalVelocity and Level takes the first pair, giving X = NetVerticalVelocity and Y
        /// = Level, even when later pairs also match.
        /// </summary>
        void BuildChannelDefaults()
        {
            DefaultChannels = new List<Tuple<ChannelType, ChannelType>>();

            DefaultChannels.Add(new Tuple<ChannelType, ChannelType>(ChannelType.NetVerticalVelocity, ChannelType.Level));
            DefaultChannels.Add(new Tuple<ChannelType, ChannelType>(ChannelType.NetVerticalVelocity2, ChannelType.Level2));
            DefaultChannels.Add(new Tuple<ChannelType, ChannelType>(ChannelType.NetVerticalVelocity3, ChannelType.Level3));
            DefaultChannels.Add(new Tuple<ChannelType, ChannelType>(ChannelType.NetVerticalVelocity4, ChannelType.Level4));
            DefaultChannels.Add(new Tuple<ChannelType, ChannelType>(ChannelType.PrimaryFlow1Ch1, ChannelType.Depth1Ch1));
            DefaultChannels.Add(new Tuple<ChannelType, ChannelType>(ChannelType.PrimaryFlow1Ch2, ChannelType.Depth1Ch2));
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each ChannelType may appear only once in
        /// the explicit list below. The first entry gets 0 and each later one gets the next
        /// integer, so Level is 0 and NetVerticalVelocity is 1.
        /// </summary>
        void BuildChannelTypeOrderList()
        {
            // The following list defines the order data channels will appear.
            int index = 0;
            ChannelTypeOrder = new Dictionary<ChannelType, int>();

            ChannelTypeOrder.Add(ChannelType.Level, index++);
            ChannelTypeOrder.Add(ChannelType.NetVerticalVelocity, index++);
            ChannelTypeOrder.Add(ChannelType.MedianVertVelocity, index++);
            ChannelTypeOrder.Add(ChannelType.MainfieldNoise, index++);
            ChannelTypeOrder.Add(ChannelType.ThirdMedianVertVel, index++);
            ChannelTypeOrder.Add(ChannelType.FourthMedianVertVel, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellNoise, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellBeam, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellBeamNoise, index++);
            ChannelTypeOrder.Add(ChannelType.Level2, index++);
            ChannelTypeOrder.Add(ChannelType.NetVerticalVelocity2, index++);
            ChannelTypeOrder.Add(ChannelType.MedianVertVelocity2, index++);
            ChannelTypeOrder.Add(ChannelType.MainfieldNoise2, index++);
            ChannelTypeOrder.Add(ChannelType.ThirdMedianVertVel2, index++);
            ChannelTypeOrder.Add(ChannelType.FourthMedianVertVel2, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellNoise2, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellBeam2, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellBeamNoise2, index++);
            ChannelTypeOrder.Add(ChannelType.Level3, index++);
            ChannelTypeOrder.Add(ChannelType.NetVerticalVelocity3, index++);
            ChannelTypeOrder.Add(ChannelType.MedianVertVelocity3, index++);
            ChannelTypeOrder.Add(ChannelType.MainfieldNoise3, index++);
            ChannelTypeOrder.Add(ChannelType.ThirdMedianVertVel3, index++);
            ChannelTypeOrder.Add(ChannelType.FourthMedianVertVel3, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellNoise3, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellBeam3, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellBeamNoise3, index++);
            ChannelTypeOrder.Add(ChannelType.Level4, index++);
            ChannelTypeOrder.Add(ChannelType.NetVerticalVelocity4, index++);
            ChannelTypeOrder.Add(ChannelType.MedianVertVelocity4, index++);
            ChannelTypeOrder.Add(ChannelType.MainfieldNoise4, index++);
            ChannelTypeOrder.Add(ChannelType.ThirdMedianVertVel4, index++);
            ChannelTypeOrder.Add(ChannelType.FourthMedianVertVel4, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellNoise4, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellBeam4, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellBeamNoise4, index++);
            ChannelTypeOrder.Add(ChannelType.Depth1Ch1, index++);
            ChannelTypeOrder.Add(ChannelType.PrimaryFlow1Ch1, index++);
            ChannelTypeOrder.Add(ChannelType.Velocity1Ch1, index++);
            ChannelTypeOrder.Add(ChannelType.Depth1Ch2, index++);
            ChannelTypeOrder.Add(ChannelType.PrimaryFlow1Ch2, index++);
            ChannelTypeOrder.Add(ChannelType.Velocity1Ch2, index++);
            ChannelTypeOrder.Add(ChannelType.NetVelocity, index++);
            ChannelTypeOrder.Add(ChannelType.Transducer, index++);
            ChannelTypeOrder.Add(ChannelType.BackScatter, index++);
            ChannelTypeOrder.Add(ChannelType.MinBoundaryCellSignal, index++);
            ChannelTypeOrder.Add(ChannelType.MinBoundaryCellSNR, index++);
            ChannelTypeOrder.Add(ChannelType.Clipped, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellSignal, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedVelocity, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedVelocityVert, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedDepth, index++);
            ChannelTypeOrder.Add(ChannelType.SurfaceVelocity, index++);
            ChannelTypeOrder.Add(ChannelType.WaterTemperature, index++);
            ChannelTypeOrder.Add(ChannelType.SignalStrength, index++);
            ChannelTypeOrder.Add(ChannelType.SoundSpeed, index++);
            ChannelTypeOrder.Add(ChannelType.Pitch, index++);
            ChannelTypeOrder.Add(ChannelType.Roll, index++);
            ChannelTypeOrder.Add(ChannelType.CellSize, index++);
            ChannelTypeOrder.Add(ChannelType.BlankingDistance, index++);
            ChannelTypeOrder.Add(ChannelType.BeamAVelocity, index++);
            ChannelTypeOrder.Add(ChannelType.BeamBVelocity, index++);
            ChannelTypeOrder.Add(ChannelType.BeamCVelocity, index++);
            ChannelTypeOrder.Add(ChannelType.BeamASignal, index++);
            ChannelTypeOrder.Add(ChannelType.BeamBSignal, index++);
            ChannelTypeOrder.Add(ChannelType.BeamCSignal, index++);
            ChannelTypeOrder.Add(ChannelType.BeamQuality, index++);
            ChannelTypeOrder.Add(ChannelType.NetVelocity2, index++);
            ChannelTypeOrder.Add(ChannelType.Transducer2, index++);
            ChannelTypeOrder.Add(ChannelType.BackScatter2, index++);
            ChannelTypeOrder.Add(ChannelType.MinBoundaryCellSignal2, index++);
            ChannelTypeOrder.Add(ChannelType.MinBoundaryCellSNR2, index++);
            ChannelTypeOrder.Add(ChannelType.Clipped2, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellSignal2, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedVelocity2, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedVelocityVert2, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedDepth2, index++);
            ChannelTypeOrder.Add(ChannelType.SurfaceVelocity2, index++);
            ChannelTypeOrder.Add(ChannelType.WaterTemperature2, index++);
            ChannelTypeOrder.Add(ChannelType.SignalStrength2, index++);
            ChannelTypeOrder.Add(ChannelType.SoundSpeed2, index++);
            ChannelTypeOrder.Add(ChannelType.Pitch2, index++);
            ChannelTypeOrder.Add(ChannelType.Roll2, index++);
            ChannelTypeOrder.Add(ChannelType.CellSize2, index++);
            ChannelTypeOrder.Add(ChannelType.BlankingDistance2, index++);
            ChannelTypeOrder.Add(ChannelType.BeamAVelocity2, index++);
            ChannelTypeOrder.Add(ChannelType.BeamBVelocity2, index++);
            ChannelTypeOrder.Add(ChannelType.BeamCVelocity2, index++);
            ChannelTypeOrder.Add(ChannelType.BeamASignal2, index++);
            ChannelTypeOrder.Add(ChannelType.BeamBSignal2, index++);
            ChannelTypeOrder.Add(ChannelType.BeamCSignal2, index++);
            ChannelTypeOrder.Add(ChannelType.BeamQuality2, index++);
            ChannelTypeOrder.Add(ChannelType.NetVelocity3, index++);
            ChannelTypeOrder.Add(ChannelType.Transducer3, index++);
            ChannelTypeOrder.Add(ChannelType.BackScatter3, index++);
            ChannelTypeOrder.Add(ChannelType.MinBoundaryCellSignal3, index++);
            ChannelTypeOrder.Add(ChannelType.MinBoundaryCellSNR3, index++);
            ChannelTypeOrder.Add(ChannelType.Clipped3, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellSignal3, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedVelocity3, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedVelocityVert3, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedDepth3, index++);
            ChannelTypeOrder.Add(ChannelType.SurfaceVelocity3, index++);
            ChannelTypeOrder.Add(ChannelType.WaterTemperature3, index++);
            ChannelTypeOrder.Add(ChannelType.SignalStrength3, index++);
            ChannelTypeOrder.Add(ChannelType.SoundSpeed3, index++);
            ChannelTypeOrder.Add(ChannelType.Pitch3, index++);
            ChannelTypeOrder.Add(ChannelType.Roll3, index++);
            ChannelTypeOrder.Add(ChannelType.CellSize3, index++);
            ChannelTypeOrder.Add(ChannelType.BlankingDistance3, index++);
            ChannelTypeOrder.Add(ChannelType.BeamAVelocity3, index++);
            ChannelTypeOrder.Add(ChannelType.BeamBVelocity3, index++);
            ChannelTypeOrder.Add(ChannelType.BeamCVelocity3, index++);
            ChannelTypeOrder.Add(ChannelType.BeamASignal3, index++);
            ChannelTypeOrder.Add(ChannelType.BeamBSignal3, index++);
            ChannelTypeOrder.Add(ChannelType.BeamCSignal3, index++);
            ChannelTypeOrder.Add(ChannelType.BeamQuality3, index++);
            ChannelTypeOrder.Add(ChannelType.NetVelocity4, index++);
            ChannelTypeOrder.Add(ChannelType.Transducer4, index++);
            ChannelTypeOrder.Add(ChannelType.BackScatter4, index++);
            ChannelTypeOrder.Add(ChannelType.MinBoundaryCellSignal4, index++);
            ChannelTypeOrder.Add(ChannelType.MinBoundaryCellSNR4, index++);
            ChannelTypeOrder.Add(ChannelType.Clipped4, index++);
            ChannelTypeOrder.Add(ChannelType.MaxBoundaryCellSignal4, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedVelocity4, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedVelocityVert4, index++);
            ChannelTypeOrder.Add(ChannelType.DiscardedDepth4, index++);
            ChannelTypeOrder.Add(ChannelType.SurfaceVelocity4, index++);
            ChannelTypeOrder.Add(ChannelType.WaterTemperature4, index++);
            ChannelTypeOrder.Add(ChannelType.SignalStrength4, index++);
            ChannelTypeOrder.Add(ChannelType.SoundSpeed4, index++);
            ChannelTypeOrder.Add(ChannelType.Pitch4, index++);
            ChannelTypeOrder.Add(ChannelType.Roll4, index++);
            ChannelTypeOrder.Add(ChannelType.CellSize4, index++);
            ChannelTypeOrder.Add(ChannelType.BlankingDistance4, index++);
            ChannelTypeOrder.Add(ChannelType.BeamAVelocity4, index++);
            ChannelTypeOrder.Add(ChannelType.BeamBVelocity4, index++);
            ChannelTypeOrder.Add(ChannelType.BeamCVelocity4, index++);
            ChannelTypeOrder.Add(ChannelType.BeamASignal4, index++);
            ChannelTypeOrder.Add(ChannelType.BeamBSignal4, index++);
            ChannelTypeOrder.Add(ChannelType.BeamCSignal4, index++);
            ChannelTypeOrder.Add(ChannelType.BeamQuality4, index++);
            ChannelTypeOrder.Add(ChannelType.Depth2Ch1, index++);
            ChannelTypeOrder.Add(ChannelType.PrimaryFlow2Ch1, index++);
            ChannelTypeOrder.Add(ChannelType.Depth2Ch2, index++);
            ChannelTypeOrder.Add(ChannelType.PrimaryFlow2Ch2, index++);
            ChannelTypeOrder.Add(ChannelType.Flow, index++);
            ChannelTypeOrder.Add(ChannelType.Flow2, index++);
            ChannelTypeOrder.Add(ChannelType.Flow3, index++);
            ChannelTypeOrder.Add(ChannelType.Flow4, index++);
            ChannelTypeOrder.Add(ChannelType.Stage, index++);
            ChannelTypeOrder.Add(ChannelType.LinearSensor, index++);
            ChannelTypeOrder.Add(ChannelType.Rainfall, index++);
            ChannelTypeOrder.Add(ChannelType.Temperature, index++);
            ChannelTypeOrder.Add(ChannelType.Ph, index++);
            ChannelTypeOrder.Add(ChannelType.Conductivity, index++);
            ChannelTypeOrder.Add(ChannelType.DissolvedOxygen, index++);
            ChannelTypeOrder.Add(ChannelType.Orp, index++);
            ChannelTypeOrder.Add(ChannelType.SupplyVoltage, index++);
            ChannelTypeOrder.Add(ChannelType.BatteryVoltage, index++);
            ChannelTypeOrder.Add(ChannelType.SamplerEvent, index++);
            ChannelTypeOrder.Add(ChannelType.Analog1, index++);
            ChannelTypeOrder.Add(ChannelType.Analog2, index++);
            ChannelTypeOrder.Add(ChannelType.TimeSinceLastSingleMeasurement, index++);
            
            // Every enum value not listed above is appended after the explicit ones in the enum's
            // declared order. This gives every defined ChannelType a key, so the sort lookup in
            // UpdateSites finds an entry for any defined value.
            foreach (ChannelType channelType in Enum.GetValues(typeof(ChannelType)).Cast<ChannelType>().ToList())
            {
                // The check skips listed types, and also any enum names that share a value with
                // one already added.
                if (!ChannelTypeOrder.ContainsKey(channelType))
                {
                    ChannelTypeOrder.Add(channelType, index++);
                }
            }
        }

        /// <summary>
        /// Rebuilds all state from the repository, discarding the current site and channel
        /// selections.
        /// </summary>
        void UpdateSites()
        {
            // Clears the site first so the dependent strings report an empty site during the
            // rebuild.
            SelectedSite = null;

            Sites.Clear();
            ChannelList.Clear();
            // Goes through the setters so the view and SwitchChannelCommand see that both
            // selections are cleared.
            XChannel = null;
            YChannel = null;

            // When the repository has no Sites collection, the lists stay empty and both channels
            // stay null, but OnSiteDataUpdated is still raised below.
            if (RepositoryManager.Sites != null)
            {
                var sites = RepositoryManager.Sites.GetAll();
                // Picks the first site, or null when the repository holds none.
                SelectedSite = sites.FirstOrDefault();

                foreach (Site site in RepositoryManager.Sites.GetAll())
                {
                    Sites.Add(site);

                    // Sorting happens within each site, so channels are grouped by site and then
                    // ordered by ChannelTypeOrder. For example, a site with Flow and Level adds
                    // Level (0) before Flow. An id that is not a defined ChannelType has no key,
                    // and the indexer would throw KeyNotFoundException.
                    site.ChannelProperties.OrderBy(c => ChannelTypeOrder[(ChannelType) c.ChannelTypeId]).ToList().ForEach(c => ChannelList.Add(new NativeDataChannel(site, new NativeDataChannelType((ChannelType) c.ChannelTypeId))));
                }
                // ChannelList does not notify this computed property, so it is raised by hand once
                // filling is done.
                OnPropertyChanged("AreChannelsAvailable");

                if (AreChannelsAvailable)
                {
                    // The first pair whose two types are both present wins. If no pair is
                    // complete, X and Y stay null and SwitchChannelCommand stays disabled.
                    foreach (var defaultChannels in DefaultChannels)
                    {
                        // The search covers ChannelList, which spans all sites, and takes the
                        // first channel of each type in list order.
                        var xChannel = ChannelList.FirstOrDefault(c => c.ChannelType == defaultChannels.Item1);
                        var yChannel = ChannelList.FirstOrDefault(c => c.ChannelType == defaultChannels.Item2);

                        if (xChannel != null && yChannel != null)
                        {
                            XChannel = xChannel;
                            YChannel = yChannel;
                            break;
                        }
                    }
                }
            }
            // Raised on every rebuild, including when nothing was loaded.
            OnSiteDataUpdatedHandler(this);
        }

        /// <summary>
        /// Asks both commands that depend on IsLoading to re-query whether they can run.
        /// </summary>
        private void UpdateEnableStatusOfCommands()
        {
            LoadSiteCommand.RaiseCanExecuteChanged();
            ShowLogChannelUnitsDialogCommand.RaiseCanExecuteChanged();
        }

        #endregion Private Methods

        #region Public Events

        /// <summary>
        /// Raised after SwitchChannelCommand swaps the axes. It is the only signal of a swap,
        /// because the swap raises no XChannel or YChannel property change.
        /// </summary>
        public event Action ChannelsSwapped;

        /// <summary>
        /// OnSiteDataUpdated
        /// </summary>
        public event Action<object> OnSiteDataUpdated;

        /// <summary>
        /// Raises OnSiteDataUpdated with the given sender, then refreshes the log-units command,
        /// whose availability depends on the rebuilt Sites.
        /// </summary>
        protected virtual void OnSiteDataUpdatedHandler(object sender)
        {
            // The delegate is copied to a local before the null check so a handler removed in
            // between cannot cause a null invocation.
            var handler = OnSiteDataUpdated;
            if (handler != null)
            {
                handler(sender);
            }
            ShowLogChannelUnitsDialogCommand.RaiseCanExecuteChanged();
        }

        #endregion Public Events

        #region Private Events

        void OnRepositoryChangedEvent(RepositoryChangedPayload payload)
        {
            // Payloads for other repositories are ignored. A Sites change triggers a full rebuild,
            // which resets any channels the user picked.
            if (payload.RepositoryName == "Sites")
            {
                UpdateSites();
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void OnMeasurementManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsLoading changes matter, because both the load command and the log-units
            // command are disabled while loading.
            if (e.PropertyName == "IsLoading")
            {
                UpdateEnableStatusOfCommands();
            }
        }

        #endregion Private Events

        #endregion

        #region Commands

        #region LoadSiteCommand

        /// <summary>
        /// Created on first access to LoadSiteCommand and reused afterwards.
        /// </summary>
        DelegateCommand<object> _loadSiteCommand;
        public DelegateCommand<object> LoadSiteCommand
        {
            get
            {
                if (_loadSiteCommand == null)
                {
                    // Execution is delegated to a FileOpenCommand created once with this command;
                    // only its enablement comes from this class.
                    var command = new FileOpenCommand();
                    _loadSiteCommand = new DelegateCommand<object>(command.Execute, LoadSiteCommandCanExecuteMethod);
                }

                return _loadSiteCommand;
            }
        }

        bool LoadSiteCommandCanExecuteMethod(object o)
        {
            // Loading a site is allowed only while no measurement load is in progress.
            return !MeasurementManager.IsLoading;
        }

        #endregion LoadSiteCommand

        #region ShowLogChannelUnitsDialogCommand

        private DelegateCommand _showLogChannelUnitsDialogCommand;

        public DelegateCommand ShowLogChannelUnitsDialogCommand
        {
            // Created lazily on first access; the constructor's UpdateEnableStatusOfCommands call
            // forces that creation.
            get { return _showLogChannelUnitsDialogCommand ?? (_showLogChannelUnitsDialogCommand = new DelegateCommand(ShowLogChannelUnitsDialog, ShowLogChannelUnitsDialogCommandCanExecute)); }
        }

        private bool ShowLogChannelUnitsDialogCommandCanExecute()
        {
            if (!MeasurementManager.IsLoading)
            {
                // Enabled only when at least one site has channel properties. With an empty Sites
                // list, Any returns false.
                return Sites.Any(site => site.ChannelProperties.Any());
            }
            return false;
        }

        private void ShowLogChannelUnitsDialog()
        {
            // Each invocation creates a new view and view model and hands them to the common
            // dialog service.
            var dialogView = new LogChannelUnitsView();
            var dialogViewModel = new LogChannelUnitsViewModel();
            ServiceLocator.Current.GetInstance<ICommonDialogService>().ShowDialog(dialogView, dialogViewModel);
        }

        #endregion ShowLogChannelUnitsDialogCommand

        #region SwitchChannelCommand

        public DelegateCommand SwitchChannelCommand { get; set; }

        /// <summary>
        /// Swaps the backing fields directly, so no XChannel or YChannel notification and no
        /// CanExecute refresh is raised. Both values stay non-null, so the command remains enabled.
        /// </summary>
        private void SwitchChannelCommandExecute()
        {
            var tmpChannel = XChannel;
            _xChannel = YChannel;
            _yChannel = tmpChannel;
            // Subscribers must re-read XChannel and YChannel here to pick up the swapped pair.
            if (ChannelsSwapped != null)
            {
                ChannelsSwapped();
            }
        }

        private bool SwitchChannelCommandCanExecute()
        {
            // Checked whenever either setter raises CanExecuteChanged; one null channel is enough
            // to disable the swap.
            return XChannel != null && YChannel != null;
        }

        #endregion SwitchChannelCommand

        #endregion Commands
    }
}
