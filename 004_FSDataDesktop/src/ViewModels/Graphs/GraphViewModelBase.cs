/*
 * Holds the state shared by graph view models and turns toolbar commands into property changes.
 * The export and copy commands only set their in-progress flags, and the mode commands only set
 * GraphMode; whatever observes those properties acts on them. Derived classes supply every
 * can-execute check plus Fit, ZoomIn and ZoomOut. The setters of GraphSettings and SelectedSite do
 * not refresh the titles, so UpdateTitles has to be called again after either one changes.
 */
namespace FSDataDesktop.ViewModels.Graphs
{
    #region Using Directives

    using System;
    using System.Windows;
    using FSDataDesktop.Graphs;
    using Garlavia.Melmedor.DataModel;
    using Garlavia.Melmedor.Infrastructure.Chart;
    using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
    using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
    using Garlavia.Melmedor.Infrastructure.ViewModels;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;

    #endregion

    /// <summary>
    /// Base of the graph view models: the graph mode and its commands, the graph settings and their dialog, the
    /// selected site and the titles. The chart view does the copy and export work when the
    /// matching "in progress" flag turns true.
    /// </summary>
    public abstract class GraphViewModelBase : ActiveViewModelBase
    {
        private GraphMode _graphMode;
        private GraphSettings _graphSettings;
        private Site _selectedSite;
        private bool _isNewSite;
        private bool _isCopyToClipboardInProgress;
        private bool _isExportInProgress;
        private bool _isTimeRangeVisible;
        private string _timeRange;
        private string _title;
        private string _subtitle;

        /// <summary>
        /// Each of the four services is required; a null one throws ArgumentNullException naming
        /// that parameter before any command is built.
        /// </summary>
        protected GraphViewModelBase(ILoggerFacade logger, IEventAggregator eventAggregator, ICurrentSelectionsManager currentSelectionsManager, IMeasurementsManager measurementsManager)
        {
            if (logger == null) throw new ArgumentNullException("logger");
            if (eventAggregator == null) throw new ArgumentNullException("eventAggregator");
            if (currentSelectionsManager == null) throw new ArgumentNullException("currentSelectionsManager");
            if (measurementsManager == null) throw new ArgumentNullException("measurementsManager");

            Logger = logger;
            EventAggregator = eventAggregator;
            CurrentSelectionsManager = currentSelectionsManager;
            MeasurementsManager = measurementsManager;

            // The can-execute checks are bound as method groups to the abstract members, so each
            // derived class decides when its commands are enabled.
            ExportCommand = new DelegateCommand(() => IsExportInProgress = true, ExportCanExecute);
            CopyToClipboardCommand = new DelegateCommand(() => IsCopyToClipboardInProgress = true, CopyToClipboardCanExecute);
            FitCommand = new DelegateCommand(Fit, FitCanExecute);
            SetPanModeCommand = new DelegateCommand(() => GraphMode = GraphMode.Pan, SetPanModeCanExecute);
            SetZoomRubberBandModeCommand = new DelegateCommand(() => GraphMode = GraphMode.ZoomRubberBand, SetZoomRubberBandModeCanExecute);
            SetZoomInModeCommand = new DelegateCommand(() => GraphMode = GraphMode.ZoomIn, SetZoomInModeCanExecute);
            SetZoomOutModeCommand = new DelegateCommand(() => GraphMode = GraphMode.ZoomOut, SetZoomOutModeCanExecute);
            // No can-execute delegate is given, so this command is always enabled; IGraphService
            // is resolved on each execution, not once at construction.
            ShowGraphSettingsCommand = new DelegateCommand(() => ServiceLocator.Current.GetInstance<IGraphService>().ShowGraphSettings());
        }

        protected ILoggerFacade Logger { get; private set; }

        protected IEventAggregator EventAggregator { get; private set; }

        protected ICurrentSelectionsManager CurrentSelectionsManager { get; private set; }

        protected IMeasurementsManager MeasurementsManager { get; private set; }

        public DelegateCommand ExportCommand { get; private set; }

        public DelegateCommand CopyToClipboardCommand { get; private set; }

        public DelegateCommand FitCommand { get; private set; }

        public DelegateCommand SetPanModeCommand { get; private set; }

        public DelegateCommand SetZoomRubberBandModeCommand { get; private set; }

        public DelegateCommand SetZoomInModeCommand { get; private set; }

        public DelegateCommand SetZoomOutModeCommand { get; private set; }

        /// <summary>Opens the graph settings dialog (IGraphService), the toolbar's Settings button.</summary>
        public DelegateCommand ShowGraphSettingsCommand { get; private set; }

        public GraphMode GraphMode
        {
            get { return _graphMode; }
            // Raises PropertyChanged only on a real change, so choosing the current mode again
            // notifies no one.
            set { if (_graphMode != value) { _graphMode = value; OnPropertyChanged("GraphMode"); } }
        }

        public GraphSettings GraphSettings
        {
            get { return _graphSettings; }
            // Notifies even when the same instance is assigned again, and leaves Title and
            // Subtitle as they were until UpdateTitles runs.
            set { _graphSettings = value; OnPropertyChanged("GraphSettings"); }
        }

        public Site SelectedSite
        {
            get { return _selectedSite; }
            // Like GraphSettings, this always notifies and does not rebuild the titles.
            set { _selectedSite = value; OnPropertyChanged("SelectedSite"); }
        }

        public bool IsNewSite
        {
            get { return _isNewSite; }
            set { if (_isNewSite != value) { _isNewSite = value; OnPropertyChanged("IsNewSite"); } }
        }

        public bool IsCopyToClipboardInProgress
        {
            get { return _isCopyToClipboardInProgress; }
            // Notifies only on a false-to-true or true-to-false change; while the flag stays true,
            // another copy command sets nothing new, so it must go back to false before the next
            // copy shows up.
            set { if (_isCopyToClipboardInProgress != value) { _isCopyToClipboardInProgress = value; OnPropertyChanged("IsCopyToClipboardInProgress"); } }
        }

        public bool IsExportInProgress
        {
            get { return _isExportInProgress; }
            // Same rule as the copy flag: the next export only has effect after this is reset to
            // false.
            set { if (_isExportInProgress != value) { _isExportInProgress = value; OnPropertyChanged("IsExportInProgress"); } }
        }

        public bool IsTimeRangeVisible
        {
            get { return _isTimeRangeVisible; }
            set { _isTimeRangeVisible = value; OnPropertyChanged("IsTimeRangeVisible"); }
        }

        public string TimeRange
        {
            get { return _timeRange; }
            set { _timeRange = value; OnPropertyChanged("TimeRange"); }
        }

        public string Title
        {
            get { return _title; }
            // The setter is private, so the only way to change Title is UpdateTitles.
            private set { _title = value; OnPropertyChanged("Title"); }
        }

        public string Subtitle
        {
            get { return _subtitle; }
            private set { _subtitle = value; OnPropertyChanged("Subtitle"); }
        }

        protected abstract bool CopyToClipboardCanExecute();

        protected abstract bool ExportCanExecute();

        protected abstract bool FitCanExecute();

        protected abstract void Fit();

        protected abstract bool SetPanModeCanExecute();

        protected abstract bool SetZoomInModeCanExecute();

        protected abstract bool SetZoomOutModeCanExecute();

        protected abstract bool SetZoomRubberBandModeCanExecute();

        /// <summary>
        /// Public, unlike the other abstract members, so code outside the class hierarchy can zoom
        /// about a given point.
        /// </summary>
        public abstract void ZoomIn(Point point);

        public abstract void ZoomOut(Point point);

        /// <summary>
        /// Sets the title and subtitle from the graph settings' options for the selected site.
        /// </summary>
        public void UpdateTitles()
        {
            // With no settings the method returns early and the previous Title and Subtitle
            // remain.
            if (GraphSettings == null) { return; }

            Title = GetTitle(GraphSettings.TitleOption, GraphSettings.CustomTitle);
            Subtitle = GetTitle(GraphSettings.SubtitleOption, GraphSettings.CustomSubtitle);
        }

        private string GetTitle(GraphTitleOption option, string customTitle)
        {
            // A missing option gives an empty title rather than an exception.
            if (option == null) { return String.Empty; }

            // Site-based keys give an empty string when no site is selected; for example SiteId
            // with SelectedSite null yields "", while DeviceName reads InstrumentModel. Custom
            // returns the custom text as it is, which may itself be null.
            switch (option.Key)
            {
                case GraphTitleOption.SiteId:
                    return SelectedSite == null ? String.Empty : SelectedSite.SiteId;
                case GraphTitleOption.Location:
                    return SelectedSite == null ? String.Empty : SelectedSite.Location;
                case GraphTitleOption.DeviceName:
                    return SelectedSite == null ? String.Empty : SelectedSite.InstrumentModel;
                case GraphTitleOption.Custom:
                    return customTitle;
                // Any key not listed above gives an empty title.
                default:
                    return String.Empty;
            }
        }
    }
}
