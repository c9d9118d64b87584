/*
 * Builds a tree of site nodes from the Sites repository, with channel nodes added below each site,
 * and exposes it as SiteList. Each node reports selection and check changes through
 * HandleNodeEvent. That method turns them into public events and keeps track of the selected site
 * and of checked volume channels. The constructor gets services from the ServiceLocator and
 * subscribes to RepositoryChangedEvent and to the measurement manager's property changes; Dispose
 * removes both. A Mode change or a Sites repository change rebuilds the whole tree through
 * UpdateSites, and both commands are disabled while the measurement manager reports IsLoading.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Commands;
using Garlavia.Melmedor.Infrastructure.Dialogs.LogChannelUnits;
using Garlavia.Melmedor.Infrastructure.Events;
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

namespace Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector
{
    // This ViewModel is intended to be used by its View (SiteChannelSelector.xaml).
    // But is also meant to be used outside of the view.
    [Export]
    [PartCreationPolicy(CreationPolicy.Any)]
    public class SiteChannelSelectorViewModel : RootViewModelBase, IDisposable
    {
        #region Constructor and Destructor

        /// <summary>
        /// In design mode nothing is resolved, built or subscribed, so the services and both
        /// collections stay null.
        /// </summary>
        public SiteChannelSelectorViewModel()
        {
            if (IsInDesignMode)
                return;

            AppLogger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            RepositoryManager = ServiceLocator.Current.GetInstance<IRepositoryManager>();
            CurrentSelectionsManager = ServiceLocator.Current.GetInstance<ICurrentSelectionsManager>();
            MeasurementManager = ServiceLocator.Current.GetInstance<IMeasurementsManager>();

            // The read-only wrapper watches _siteNodes, so bound views see every change
            // UpdateSites makes while only this class can change the list.
            _siteNodes = new ObservableCollection<SiteNodeViewModel>();
            _siteNodesReadOnly = new ReadOnlyObservableCollection<SiteNodeViewModel>(_siteNodes);

            // This must run after the services and collections above exist. Mode is still null
            // here, and a later Mode change rebuilds these nodes anyway.
            UpdateSites();

            // Dispose unsubscribes this same method, so Sites changes stop rebuilding the tree
            // after an explicit Dispose.
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<RepositoryChangedEvent>().Subscribe(OnRepositoryChangedEvent);
            MeasurementManager.PropertyChanged += OnMeasurementManagerPropertyChanged;
            // Raises CanExecuteChanged once so both commands reflect the current IsLoading state
            // from the start.
            UpdateEnableStatusOfCommands();
        }

        #region Disposing

        protected bool Disposed { get; set; }

        /// <summary>
        /// Passes false, so the finalizer only marks the object disposed; the manager handler and
        /// the event subscription are released only by an explicit Dispose.
        /// </summary>
        ~SiteChannelSelectorViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The Disposed flag turns repeat calls into no-ops. The measurement manager handler and the
        /// RepositoryChangedEvent subscription are released here, and an ActivationException from
        /// the locator is swallowed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Release any managed resources here...
                    if (MeasurementManager != null)
                        MeasurementManager.PropertyChanged -= OnMeasurementManagerPropertyChanged;

                    try
                    {
                        // I don't know why this goes boom sometimes but it does
                        ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<RepositoryChangedEvent>().Unsubscribe(OnRepositoryChangedEvent);
                    }
                    catch (ActivationException)
                    {
                        // Maybe we are about to shut down?? lets not worry about the ServiceLocator not being able to find the class...
                    }
                }
            }

            // Set outside the check so both the finalizer path and the explicit path end in the
            // disposed state.
            Disposed = true;
        }

        #endregion Disposing

        #endregion Constructor and Destructor

        #region Private Properties

        private ILoggerFacade AppLogger { get; set; }

        public ICurrentSelectionsManager CurrentSelectionsManager { get; set; }
        // Used by a channel UnitSelector to decide if it should allow changes when checked
        public bool AllowChannelUnitUpdates { get { return Mode == SiteSelectorMode.FullComponent; } }

        // Used to know whether a site is currently being loaded
        private IMeasurementsManager MeasurementManager { get; set; }

        // Used to read from the Sites repository
        private IRepositoryManager RepositoryManager { get; set; }

        #endregion Private Properties

        #region Public Properties

        private readonly ObservableCollection<SiteNodeViewModel> _siteNodes;
        private readonly ReadOnlyObservableCollection<SiteNodeViewModel> _siteNodesReadOnly;

        public ReadOnlyObservableCollection<SiteNodeViewModel> SiteList
        {
            get { return _siteNodesReadOnly; }
        }
   
        private SiteNodeViewModel _selectedSiteNode;

        public SiteNodeViewModel SelectedSiteNode
        {
            get { return _selectedSiteNode; }
            // The old node is deselected first. value is then accepted only if it is a node in
            // SiteList; any other node, such as one from a tree UpdateSites has replaced, leaves
            // the selection null.
            set
            {
                if (_selectedSiteNode == value)
                    return;

                // Deselecting raises Unselected through HandleNodeEvent, so listeners hear about
                // the old site before the new one is chosen.
                if (_selectedSiteNode != null)
                    _selectedSiteNode.IsSelected = false;
                // Cleared before the search, so a value not found in SiteList gives null instead
                // of keeping the old node.
                _selectedSiteNode = null;
                if (value != null)
                    foreach (var selectedSite in SiteList.Where(s => s == value))
                    {
                        _selectedSiteNode = selectedSite;
                        break;
                    }

                // Setting IsSelected raises Selected, and HandleNodeEvent assigns SelectedSiteNode
                // again. Because _selectedSiteNode already equals the node, that nested call stops
                // at the equality check and does not loop.
                if (_selectedSiteNode != null)
                    _selectedSiteNode.IsSelected = true;

                OnPropertyChanged("SelectedSiteNode");
            }
        }

        private SiteSelectorMode? _mode;

        public SiteSelectorMode? Mode
        {
            get { return _mode; }
            // Only a real change rebuilds the tree. The rebuild clears the selection and the
            // checked volume channels; assigning the same value does nothing.
            set
            {
                if (_mode == value)
                    return;

                _mode = value;

                OnPropertyChanged("Mode");

                UpdateSites();
            }
        }
        private bool _showToolbar = true;
        public bool ShowToolbar
        {
            get { return _showToolbar; }
            set
            {
                if (_showToolbar == value)
                    return;

                _showToolbar = value;
                OnPropertyChanged("ShowToolbar");
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Receives node events from the tree: UpdateSites passes this method to each
        /// SiteNodeViewModel, and LoadChildren passes it on to channel nodes. Site and channel
        /// nodes map to separate public events, and nodes of any other type are ignored.
        /// </summary>
        private void HandleNodeEvent(NodeViewModelBase.NodeEventType eventType, NodeViewModelBase nodeViewModel)
        {
            var siteNode = nodeViewModel as SiteNodeViewModel;
            if (siteNode != null)
            {
                switch (eventType)
                {
                    case NodeViewModelBase.NodeEventType.Selected:
                        // Only site selection updates SelectedSiteNode; channel selection is just
                        // forwarded.
                        SelectedSiteNode = siteNode;
                        OnSelectedSiteChangedHandler(this, siteNode, true);
                        break;

                    case NodeViewModelBase.NodeEventType.Unselected:
                        OnSelectedSiteChangedHandler(this, siteNode, false);
                        break;

                    case NodeViewModelBase.NodeEventType.Checked:
                        OnSiteCheckedChangedHandler(this, siteNode, true);
                        break;

                    case NodeViewModelBase.NodeEventType.Unchecked:
                        OnSiteCheckedChangedHandler(this, siteNode, false);
                        break;
                }
            }
            else
            {
                // Is it a channel?
                var channelNode = nodeViewModel as ChannelNodeViewModel;
                if (channelNode == null)
                    return;

                switch (eventType)
                {
                    case NodeViewModelBase.NodeEventType.Selected:
                        OnSelectedChannelChangedHandler(this, channelNode, true);
                        break;

                    case NodeViewModelBase.NodeEventType.Unselected:
                        OnSelectedChannelChangedHandler(this, channelNode, false);
                        break;

                    case NodeViewModelBase.NodeEventType.Checked:
                        OnChannelCheckedChangedHandler(this, channelNode, true);
                        // Raised after OnChannelCheckedChangedHandler has updated
                        // _isVolumeVisible, so listeners read the new value.
                        OnPropertyChanged("IsVolumeVisible");
                        break;

                    case NodeViewModelBase.NodeEventType.Unchecked:
                        OnChannelCheckedChangedHandler(this, channelNode, false);
                        OnPropertyChanged("IsVolumeVisible");
                        break;
                }
            }
        }
 
        /// <summary>
        /// Setting SelectedSiteNode to null first deselects the old node, so its Unselected event
        /// goes out before the tree is discarded.
        /// </summary>
        private void UpdateSites()
        {
            // Remove SelectedChannels
            SelectedSiteNode = null;

            _siteNodes.Clear();
            // The channel nodes in this set belong to the old tree, so they are dropped along with
            // it.
            _checkedVolumeChannels.Clear();

            // Every site gets a fresh node and no old node is reused, so earlier expansion and
            // check states are lost.
            foreach (var site in RepositoryManager.Sites.GetAll())
                _siteNodes.Add(new SiteNodeViewModel(this, site, HandleNodeEvent));

            // Raised after the list is complete, so subscribers see the new tree.
            OnSiteDataUpdatedHandler(this);
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// A site with no matching node clears the current selection instead of keeping it, and the
        /// result tells the caller which of the two happened.
        /// </summary>
        public bool SetSelectedSite(Site site)
        {
            SelectedSiteNode = SiteList.FirstOrDefault(s => s.Source == site);

            return (SelectedSiteNode != null);
        }

        #endregion Public Methods
        #region Public Event Methods

        public event Action<object> OnSiteDataUpdated;
        protected virtual void OnSiteDataUpdatedHandler(object sender)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a call on null.
            var handler = OnSiteDataUpdated;
            if (handler != null)
                handler(sender);

            // Raise anything that needs to change?
            ShowLogChannelUnitsDialogCommand.RaiseCanExecuteChanged();
        }

        public event Action<object, SiteNodeViewModel, bool> OnSelectedSiteChanged;
        protected virtual void OnSelectedSiteChangedHandler(object sender, SiteNodeViewModel siteNode, bool isSelected)
        {
            var handler = OnSelectedSiteChanged;
            if (handler != null)
                handler(sender, siteNode, isSelected);
        }

        public event Action<object, SiteNodeViewModel, bool> OnSiteCheckedChanged;
        protected virtual void OnSiteCheckedChangedHandler(object sender, SiteNodeViewModel siteNode, bool checkState)
        {
            var handler = OnSiteCheckedChanged;
            if (handler != null)
                handler(sender, siteNode, checkState);
        }

        // Send out an event as a channel is selected, and then unselected
        public event Action<object, ChannelNodeViewModel, bool> OnSelectedChannelChanged;
        protected virtual void OnSelectedChannelChangedHandler(object sender, ChannelNodeViewModel channelNode, bool isSelected)
        {
            var handler = OnSelectedChannelChanged;
            if (handler != null)
                handler(sender, channelNode, isSelected);
        }

        // Send out an event as a channel is checked, and then unchecked
        public event Action<object, ChannelNodeViewModel, bool> OnChannelCheckedChanged;
        protected virtual void OnChannelCheckedChangedHandler(object sender, ChannelNodeViewModel channelNode, bool checkState)
        {
            var handler = OnChannelCheckedChanged;
            if (handler != null)
                handler(sender, channelNode, checkState);

            // Only these channel types touch _isVolumeVisible, which stays true while any of them
            // is still checked.
            if (channelNode.ChannelType == ChannelType.LogLeveled || channelNode.ChannelType == ChannelType.LogDischargeVelocity ||
                 channelNode.ChannelType == ChannelType.ManningDischargeVelocity || channelNode.ChannelType == ChannelType.PlatformDischargeVelocity ||
                 channelNode.ChannelType == ChannelType.ConveyanceDischargeVelocity || channelNode.ChannelType == ChannelType.WeirCalculatedDischargeVelocity || 
                    channelNode.ChannelType == ChannelType.WeirDischargeVelocity)
            {
                // Based on wether the CheckState is True or False choose to Show/Hide the dropdown in the SiteChannelSelector.xaml
                if (checkState)
                {
                    // 1. set to true is easy
                    _checkedVolumeChannels.Add(channelNode);
                    // The HashSet keeps one entry for a node even if it is checked twice, so a
                    // single uncheck removes it.
                    _isVolumeVisible = true;
                }
                else
                {
                    // 2. otherwise set to false once no such channel remains checked
                    _checkedVolumeChannels.Remove(channelNode);
                    // Example: with two volume channels checked, Count is 2; unchecking one leaves
                    // 1 and the flag stays true, and unchecking the second gives 0 and false. The
                    // field is set directly, so PropertyChanged comes from HandleNodeEvent and not
                    // from here.
                    _isVolumeVisible = _checkedVolumeChannels.Count > 0;
                }
            }

            // Any channel check change can affect whether the dialog may be shown, so the command
            // is re-queried.
            ShowLogChannelUnitsDialogCommand.RaiseCanExecuteChanged();
        }

        // Used when SiteRepository has been repopulated
        private void OnRepositoryChangedEvent(RepositoryChangedPayload payload)
        {
            // Other repositories are ignored, and a Sites change rebuilds the whole tree.
            if (payload.RepositoryName == "Sites")
                UpdateSites();
        }

        #region Commands handle IsLoading

        private void OnMeasurementManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsLoading affects the commands, so other manager properties are ignored.
            if (e.PropertyName == "IsLoading")
                UpdateEnableStatusOfCommands();
        }

        private void UpdateEnableStatusOfCommands()
        {
            // This gets called at startup, and then after Loading a site (when IsLoading stops)
            LoadSiteCommand.RaiseCanExecuteChanged();
            ShowLogChannelUnitsDialogCommand.RaiseCanExecuteChanged();
        }

        #endregion Commands handle IsLoading

        #region LoadSite Button

        private DelegateCommand<object> _loadSiteCommand;

        public DelegateCommand<object> LoadSiteCommand
        {
            get
            {
                // Built on first use. Its execute action is a FileOpenCommand created once and
                // kept for the life of the command.
                if (null == _loadSiteCommand)
                {
                    var fileOpenCommand = new FileOpenCommand();

                    _loadSiteCommand = new DelegateCommand<object>(fileOpenCommand.Execute, LoadSiteCommandCanExecuteMethod);
                }
                return _loadSiteCommand;
            }
        }

        // Don't allow a LoadSite if this manager is busy loading a site.
        private bool LoadSiteCommandCanExecuteMethod(object o)
        {
            // Read on each CanExecute query; the button state changes only after
            // UpdateEnableStatusOfCommands raises CanExecuteChanged.
            return !MeasurementManager.IsLoading;
        }

        #endregion LoadSite Button

        #region ShowChannelUnitsDialog Button

        private DelegateCommand _showLogChannelUnitsDialogCommand;

        public DelegateCommand ShowLogChannelUnitsDialogCommand
        {
            get
            {
                // Created lazily. The first access can come from the constructor through
                // UpdateSites and OnSiteDataUpdatedHandler.
                return _showLogChannelUnitsDialogCommand ?? (_showLogChannelUnitsDialogCommand =
                    new DelegateCommand(ShowLogChannelUnitsDialog, ShowLogChannelUnitsDialogCommandCanExecute));
            }
        }

        /// <summary>
        /// Checked on each query: disabled while loading, and otherwise enabled only when at least
        /// one site node has some entry in Children.
        /// </summary>
        private bool ShowLogChannelUnitsDialogCommandCanExecute()
        {
            // Don't allow the show dialog while we are loading a site
            if (MeasurementManager.IsLoading)
                return false;

            // Only show if there are sites loaded?
            return SiteList.Any(siteNode => siteNode.Children.Count > 0);
        }

        private void ShowLogChannelUnitsDialog()
        {
            // A new view and view model are made on every run, so no dialog state carries over
            // between openings.
            var dlgView = new LogChannelUnitsView();
            var dlgViewModel = new LogChannelUnitsViewModel();
    
            var dlgService = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            dlgService.ShowDialog(dlgView, dlgViewModel);
        }

        private bool _isVolumeVisible;  

        private readonly HashSet<ChannelNodeViewModel> _checkedVolumeChannels = new HashSet<ChannelNodeViewModel>();

        /// <summary>
        /// This Property isn't actually DataBound to SiteChannelSelectorViewModel.xaml 
        /// It is used in Setup to get the Visibility of the dropdown 
        /// </summary>
        public bool IsVolumeVisible
        {
            get
            {
                return _isVolumeVisible;
            }
            set
            {
                // Raises PropertyChanged on every assignment, even when the value is unchanged. It
                // leaves _checkedVolumeChannels alone, so the next uncheck of a volume channel
                // sets the flag again from the set.
                _isVolumeVisible = value;
                OnPropertyChanged("IsVolumeVisible");
            }
        }

        #endregion ShowChannelUnitsDialog Button

        #endregion Public Event Methods

    }
}
