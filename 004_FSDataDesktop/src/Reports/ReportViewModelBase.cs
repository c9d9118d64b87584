/*
 * Shows report screens with a site selector and a time-range selector, and keeps both in step with
 * a shared current-selections manager. The constructor gets its services from the service locator,
 * wires both selectors' events and subscribes to CurrentSelectionChangedEvent, which Dispose later
 * unsubscribes. Incoming site events set SelectedSite; incoming range events are applied only when
 * their argument matches Context. Local range edits are written back to the manager's TimeRanges
 * entry for Context, and start or end edits then call the OnTimeRangeChanged hook. DisplayReport
 * renders a finished PDF into memory and passes it to the report viewer dialog service.
 */
using System.Windows;



using C1.WPF.Pdf;

using FSDataDesktop.Reports;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace FSDataDesktop.Reports
{
    using System;
    using System.ComponentModel;
    using System.IO;

    using Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector;
    using Garlavia.Melmedor.Infrastructure.Controls.TimeRangeSelector;
    using Garlavia.Melmedor.Infrastructure.Events;
    using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
    using Garlavia.Melmedor.Infrastructure.Services;
    using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
    using Garlavia.Melmedor.Infrastructure.ViewModels;

    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.ServiceLocation;

    public class ReportViewModelBase : ViewModelBase, IRegionMemberLifetime
    {
        #region Constructors and Destructors
        /// <summary>
        /// Services are resolved first because the last steps read CurrentSelectionsManager and
        /// subscribe through EventAggregator. Context is not set here, so it keeps its enum default
        /// until a derived class assigns it.
        /// </summary>
        protected ReportViewModelBase()
        {
            this.EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            this.AppLogger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            this.CommonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            this.CurrentSelectionsManager = ServiceLocator.Current.GetInstance<ICurrentSelectionsManager>();
            // With KeepAlive false, a Prism region may drop this view when it is deactivated
            // instead of keeping it in memory.
            this.KeepAlive = false;

            this.SiteSelViewModel = new SiteChannelSelectorViewModel { Mode = SiteSelectorMode.ReportSite };
            this.SiteSelViewModel.OnSelectedSiteChanged += this.OnSelectedSiteChangedHandler;

            this.TimeRangeSelViewModel = new TimeRangeSelectorViewModel { RangeEnum = TimeRangeEnum.Custom };
            this.TimeRangeSelViewModel.PropertyChanged += this.TimeRangeChanged;

            // This assigns the site directly and skips OnCurrentSiteChanged, so the selector and
            // the Earliest/Latest bounds are not filled in at construction.
            this.SelectedSite = this.CurrentSelectionsManager.Site;

            // The aggregator keeps this subscription until Dispose removes it.
            this.EventAggregator.GetEvent<CurrentSelectionChangedEvent>().Subscribe(this.OnCurrentSelectionChanged);
        }
        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets a value indicating whether the view's associated Module is alive (e.g. retained in
        ///     memory).  By default, all of a Module's views are inactivated when the Module is deactivated.  However,
        ///     if this value is true, then the Module won't deactivate its view when it itself is deactivated.
        /// </summary>
        public bool KeepAlive
        {
            get;
            set;
        }

        #endregion
        #region IDisposable Support

        /// <summary>
        /// Called when the object is being disposed.
        /// </summary>
        /// <param name="disposing">true if Dispose() is called, false if finalizer is calling.</param>
        protected override void Dispose(bool disposing)
        {
            // The unsubscribe runs only on an explicit Dispose of an object not yet disposed;
            // base.Dispose runs in every case.
            if (!base.Disposed)
            {
                if (disposing)
                {
                    this.EventAggregator.GetEvent<CurrentSelectionChangedEvent>().Unsubscribe(this.OnCurrentSelectionChanged);
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        protected IEventAggregator EventAggregator
        {
            get;
            set;
        }

        protected ILoggerFacade AppLogger
        {
            get;
            private set;
        }

        protected ICommonDialogService CommonDialog
        {
            get;
            private set;
        }

        /// <summary>
        /// Context picks which TimeRanges entry this screen reads and writes, and which range
        /// events it accepts.
        /// </summary>
        protected CurrentSelectionsContextsEnum Context
        {
            get;
            set;
        }

        public ICurrentSelectionsManager CurrentSelectionsManager
        {
            get;
            set;
        }

        public Site SelectedSite
        {
            get;
            private set;
        }

        private SiteNodeViewModel CurrentSiteNodeViewModel
        {
            get;
            set;
        }

        #region Time Range selection

        /// <summary>
        /// The range properties below hold no state of their own; they read and write the
        /// time-range selector.
        /// </summary>
        public DateTime? EarliestTime
        {
            get
            {
                return this.TimeRangeSelViewModel.Earliest;
            }

            set
            {
                this.TimeRangeSelViewModel.Earliest = value;
            }
        }

        public DateTime? LatestTime
        {
            get
            {
                return this.TimeRangeSelViewModel.Latest;
            }

            set
            {
                this.TimeRangeSelViewModel.Latest = value;
            }
        }

        public TimeRangeEnum RangeEnum
        {
            get
            {
                return this.TimeRangeSelViewModel.RangeEnum;
            }

            set
            {
                this.TimeRangeSelViewModel.RangeEnum = value;
            }
        }

        public DateTime RangeStart
        {
            get
            {
                return this.TimeRangeSelViewModel.RangeStart;
            }

            set
            {
                this.TimeRangeSelViewModel.RangeStart = value;
            }
        }

        public DateTime RangeEnd
        {
            get
            {
                return this.TimeRangeSelViewModel.RangeEnd;
            }

            set
            {
                this.TimeRangeSelViewModel.RangeEnd = value;
            }
        }

        public TimeRangeSelectorViewModel TimeRangeSelViewModel
        {
            get; private set;
        }

        #endregion

        #region Site selection

        public SiteChannelSelectorViewModel SiteSelViewModel
        {
            get; private set;
        }

        #endregion
        #region Protected Methods

        /// <summary>
        /// Save leaves the stream positioned at its end, so it is rewound before the viewer reads
        /// it. The main window is the dialog owner, and the call blocks until the dialog closes,
        /// after which the using block disposes the stream.
        /// </summary>
        protected void DisplayReport(C1PdfDocument pdf)
        {
            // show pdf in dialog
            var reportViewerDialogService = ServiceLocator.Current.GetInstance<IReportViewerDialogService>();
            using (var ms = new MemoryStream())
            {
                pdf.Save(ms);
                ms.Position = 0;
                reportViewerDialogService.ShowReportViewerDialog(Application.Current.MainWindow, ms);
            }
        }
        #endregion

        #region event handling

        /// <summary>
        /// The Site case takes the site from the payload's manager. The range cases need the typed
        /// generic payload and throw ArgumentException otherwise; events for another Context return
        /// without changes.
        /// </summary>
        private void OnCurrentSelectionChanged(CurrentSelectionChangedPayload payload)
        {
            var selection = payload.Selection;    // CurrentSelectionsEnum

            switch (selection)
            {
                case CurrentSelectionsEnum.Site:
                    this.SelectedSite = payload.SelectionsManager.Site;
                    this.OnCurrentSiteChanged();
                    break;
                case CurrentSelectionsEnum.TimeRangeEnum:
                    var trEnum = payload as CurrentSelectionChangedPayload<TimeRangeEnum, CurrentSelectionsContextsEnum>;
                    if (trEnum == null)
                    {
                        throw new ArgumentException("Invalid payload");
                    }

                    if (trEnum.Argument != this.Context)
                    {
                        return;
                    }

                    // Writing to the selector can feed back through TimeRangeChanged, which copies
                    // a "RangeEnum" change into the manager for the same Context.
                    this.TimeRangeSelViewModel.RangeEnum = trEnum.NewValue;

                    break;
                case CurrentSelectionsEnum.RangeStart:
                    var trStart =
                        payload as CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum>;
                    if (trStart == null)
                    {
                        throw new ArgumentException("Invalid payload");
                    }

                    if (trStart.Argument != this.Context)
                    {
                        return;
                    }

                    // if timerange start is null when event is fired - pass the start of today back to gui on parameters initialization
                    this.TimeRangeSelViewModel.RangeStart = trStart.NewValue.HasValue ? trStart.NewValue.Value : DateTime.Now.DayContaining().Item1;
                    break;
                case CurrentSelectionsEnum.RangeEnd:
                    var trEnd = payload as CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum>;
                    if (trEnd == null)
                    {
                        throw new ArgumentException("Invalid payload");
                    }

                    if (trEnd.Argument != this.Context)
                    {
                        return;
                    }

                    // A null end falls back to Item2 of the day containing now, matching the Item1
                    // fallback that the start case uses.
                    this.TimeRangeSelViewModel.RangeEnd = trEnd.NewValue.HasValue ? trEnd.NewValue.Value : DateTime.Now.DayContaining().Item2;
                    break;
            }
        }

        /// <summary>
        /// A repeat notification for the same node, compared by reference, is dropped so that
        /// OnCurrentSiteChanged runs once per change. isSelected is not read. The site comes from
        /// the selector's SelectedSiteNode rather than from siteNode, and a null node gives a null
        /// site.
        /// </summary>
        private void OnSelectedSiteChangedHandler(object sender, SiteNodeViewModel siteNode, bool isSelected)
        {
            // check if site changed
            if (siteNode == this.CurrentSiteNodeViewModel)
            {
                return;
            }
            this.CurrentSiteNodeViewModel = siteNode;

            // update selected site
            this.SelectedSite = this.SiteSelViewModel.SelectedSiteNode != null ? this.SiteSelViewModel.SelectedSiteNode.Source : null;
            this.OnCurrentSiteChanged();
        }

        /// <summary>
        /// The site is pushed into the selector first, and then the time bounds for Context are
        /// loaded from it. A null site leaves the previous Earliest and Latest in place. Overrides
        /// should call the base so this step still happens.
        /// </summary>
        protected virtual void OnCurrentSiteChanged()
        {
            this.SiteSelViewModel.SetSelectedSite(this.SelectedSite);

            // initialize start and end
            if (this.SelectedSite != null)
            {
                this.TimeRangeSelViewModel.Earliest = this.SelectedSite.GetEarliest(this.Context);
                this.TimeRangeSelViewModel.Latest = this.SelectedSite.GetLatest(this.Context);
            }
        }

        /// <summary>
        /// Property names are matched as strings, so a renamed selector property would silently
        /// stop being copied to the manager. The TimeRanges indexer is expected to hold an entry
        /// for Context.
        /// </summary>
        private void TimeRangeChanged(object sender, PropertyChangedEventArgs e)
        {
            var vm = sender as TimeRangeSelectorViewModel;
            if (vm == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case "RangeEnum":
                    this.CurrentSelectionsManager.TimeRanges[this.Context].RangeEnum = this.TimeRangeSelViewModel.RangeEnum;
                    break;
                case "RangeStart":
                    this.CurrentSelectionsManager.TimeRanges[this.Context].RangeStart = this.TimeRangeSelViewModel.RangeStart;
                    break;
                case "RangeEnd":
                    this.CurrentSelectionsManager.TimeRanges[this.Context].RangeEnd = this.TimeRangeSelViewModel.RangeEnd;
                    break;
            }

            // A change to RangeEnum alone does not call the hook; only start or end changes do.
            if (e.PropertyName == "RangeStart" || e.PropertyName == "RangeEnd")
            {
                this.OnTimeRangeChanged();
            }
        }

        /// <summary>
        /// Derived reports override this to react to a new start or end; the base does nothing.
        /// </summary>
        protected virtual void OnTimeRangeChanged()
        {
        }
        #endregion
    }
}
