/*
 * Drives the reports screen. Each of six commands sets a localized ReportDescription and then
 * loads a report view into the "ReportsMainContentRegion", naming the view by its type's full
 * name. The description is assigned before the load, so it is already updated if the load step
 * throws. Activation changes are only logged, followed by a full property refresh.
 */
namespace FSDataDesktop.ViewModels
{
    using System;
    using System.ComponentModel.Composition;
    using System.Windows.Input;
    using Garlavia.Melmedor.Infrastructure.Properties;
    using Garlavia.Melmedor.Infrastructure.Regions;
    using Garlavia.Melmedor.Infrastructure.ViewModels;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;

    /// <summary>
    /// A plain Export registers the concrete type only, and Shared creation makes MEF return one
    /// instance for every import.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ReportsViewModel : ActiveViewModelBase
    {
        #region Fields
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Holds the description of the most recently chosen report; null until a report command
        /// runs.
        /// </summary>
        private string _reportDescription;

        /// <summary>
        /// Each command field is created on the first read of its property and then reused.
        /// </summary>
        private ICommand _showDataSummaryReportViewCommand;
        private ICommand _showSummaryStatisticsReportViewCommand;
        private ICommand _showTabularDataReportViewCommand;
        private ICommand _showEventLogReportViewCommand;
        private ICommand _showSampleHistoryReportViewCommand;
        private ICommand _showSiteAlarmReportViewCommand;
        #endregion

        #region Constructors
        [ImportingConstructor]
        public ReportsViewModel(ILoggerFacade logger)
        {
            _logger = logger;
        }
        #endregion

        #region Active ViewModel overrides
        public override string ViewId { get { return "MainView_Reports"; } }

        public override string ViewName { get { return Resources.FSDataDesktop_Views_ShellView_ReportsMainViewTitle; } }
        #endregion

        #region Properties
        /// <summary>
        /// The setter raises a change notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public string ReportDescription
        {
            get { return _reportDescription; }
            set
            {
                _reportDescription = value;
                OnPropertyChanged("ReportDescription");
            }
        }
        #endregion

        #region Commands
        #region ShowDataSummaryReportView command
        public ICommand ShowDataSummaryReportViewCommand
        {
            // Built with only an execute delegate, so Prism's DelegateCommand treats it as always
            // executable; the same holds for the other five report commands.
            get { return _showDataSummaryReportViewCommand ?? (_showDataSummaryReportViewCommand = new DelegateCommand(ShowDataSummaryReport)); }
        }

        private void ShowDataSummaryReport()
        {
            ReportDescription = Resources.FSDataDesktop_ViewModels_ReportsViewModel_DataSummaryDesc;

            // The view key is the namespace-qualified type name, so it ends in
            // DataReports.DataSummaryReportView.
            RegionHelper.LoadView("ReportsMainContentRegion", typeof(Reports.DataReports.DataSummaryReportView).FullName);
        }
        #endregion

        #region ShowSummaryStatisticsReportView command
        public ICommand ShowSummaryStatisticsReportViewCommand
        {
            get { return _showSummaryStatisticsReportViewCommand ?? (_showSummaryStatisticsReportViewCommand = new DelegateCommand(ShowSummaryStatisticsReport)); }
        }

        private void ShowSummaryStatisticsReport()
        {
            ReportDescription = Resources.FSDataDesktop_ViewModels_ReportsViewModel_SummaryStatisticsDesc;

            RegionHelper.LoadView("ReportsMainContentRegion", typeof(Reports.DataReports.SummaryStatisticsReportView).FullName);
        }
        #endregion

        #region ShowTabularDataReportView command
        public ICommand ShowTabularDataReportViewCommand
        {
            get { return _showTabularDataReportViewCommand ?? (_showTabularDataReportViewCommand = new DelegateCommand(ShowTabularDataReport)); }
        }

        private void ShowTabularDataReport()
        {
            ReportDescription = Resources.FSDataDesktop_ViewModels_ReportsViewModel_TabularDataDesc;

            RegionHelper.LoadView("ReportsMainContentRegion", typeof(Reports.DataReports.TabularDataReportView).FullName);
        }
        #endregion

        #region ShowEventLogReportView command
        public ICommand ShowEventLogReportViewCommand
        {
            get { return _showEventLogReportViewCommand ?? (_showEventLogReportViewCommand = new DelegateCommand(ShowEventLogReport)); }
        }

        private void ShowEventLogReport()
        {
            ReportDescription = Resources.FSDataDesktop_ViewModels_ReportsViewModel_EventLogDesc;

            // The event log, sample history and site alarm views come from the SiteReports
            // namespace, while the first three come from DataReports.
            RegionHelper.LoadView("ReportsMainContentRegion", typeof(Reports.SiteReports.EventLogReportView).FullName);
        }
        #endregion

        #region ShowSampleHistoryReportView command
        public ICommand ShowSampleHistoryReportViewCommand
        {
            get { return _showSampleHistoryReportViewCommand ?? (_showSampleHistoryReportViewCommand = new DelegateCommand(ShowSampleHistoryReport)); }
        }

        private void ShowSampleHistoryReport()
        {
            ReportDescription = Resources.FSDataDesktop_ViewModels_ReportsViewModel_SampleHistoryDesc;

            RegionHelper.LoadView("ReportsMainContentRegion", typeof(Reports.SiteReports.SampleHistoryReportView).FullName);
        }
        #endregion

        #region ShowSiteAlarmReportView command
        public ICommand ShowSiteAlarmReportViewCommand
        {
            get { return _showSiteAlarmReportViewCommand ?? (_showSiteAlarmReportViewCommand = new DelegateCommand(ShowSiteAlarmReport)); }
        }

        private void ShowSiteAlarmReport()
        {
            ReportDescription = Resources.FSDataDesktop_ViewModels_ReportsViewModel_SiteAlarmDesc;

            RegionHelper.LoadView("ReportsMainContentRegion", typeof(Reports.SiteReports.SiteAlarmReportView).FullName);
        }
        #endregion
        #endregion

        #region Overrides
        /// <summary>
        /// Activation loads no view here; it only logs the new state and refreshes bindings.
        /// </summary>
        protected override void OnIsActiveChanged(EventArgs e)
        {
            try
            {
                _logger.Log(IsActive ? "ReportsViewModel activated" : "ReportsViewModel deactivated", Category.Debug, Priority.None);
            }
            catch (ArgumentNullException ex)
            {
                // Only ArgumentNullException is caught; other exceptions propagate after the
                // finally block.
                _logger.Log(ex.ToString(), Category.Exception, Priority.High);
            }
            finally
            {
                // A null property name signals that all properties changed, so every binding on
                // this view model re-reads its value after each activation change.
                OnPropertyChanged(null);
            }
        }
        #endregion
    }
}
