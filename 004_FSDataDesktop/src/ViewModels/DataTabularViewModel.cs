/*
 * Shows measurements as a table with one column per site channel and keeps each column's
 * visibility in step with the channel checkboxes of the site-channel selector. The constructor
 * subscribes to the measurements manager and the selector, then builds the column list. The column
 * list is rebuilt whenever the manager reports a change in its measurements collection. A checkbox
 * change updates only the matching column and raises ChannelDisplayStatusChanged, while a full
 * rebuild raises ColumnListChanged. GetStatistics fills in channel type and units for report
 * channels from these columns and computes a summary over the current MainData time range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using FSDataDesktop.Reports.DataReports;

namespace FSDataDesktop.ViewModels
{
    public class DataTabularViewModel : ActiveViewModelBase
    {
        private readonly SiteChannelSelectorViewModel _siteChannelSelectorViewModel;
        /// <summary>
        /// Selects which entry of CurrentSelectionsManager.TimeRanges bounds the statistics in
        /// GetStatistics.
        /// </summary>
        private const CurrentSelectionsContextsEnum Context = CurrentSelectionsContextsEnum.MainData;
        private ICollectionView _measurements;
        private bool _dataDisplayed;

        /// <summary>
        /// One entry per channel of a site; CustomerName holds the site id and DataSourceName holds
        /// the manager's record key for the channel, which GetStatistics matches against report
        /// field names.
        /// </summary>
        public class ColumnInfoRec
        {
            public string CustomerName;
            public string DataSourceName;
            public bool Visible;
            public ChannelType ChannelType;

            public ColumnInfoRec()
            {
                CustomerName = String.Empty;
                DataSourceName = String.Empty;
                Visible = false;
            }
            public IDataChannel DataChannel { get; set; }
        }

        /// <summary>
        /// Any null dependency throws ArgumentNullException before anything is subscribed, so a
        /// failed construction leaves no handlers attached to the manager or the selector.
        /// </summary>
        public DataTabularViewModel(IMeasurementsManager measurementsManager, ICurrentSelectionsManager currentSelectionsManager, SiteChannelSelectorViewModel siteChannelSelectorViewModel) : base()
        {
            if (measurementsManager == null)
            {
                throw new ArgumentNullException("measurementsManager");
            }
            if (currentSelectionsManager == null)
            {
                throw new ArgumentNullException("currentSelectionsManager");
            }
            if (siteChannelSelectorViewModel == null)
            {
                throw new ArgumentNullException("siteChannelSelectorViewModel");
            }

            CurrentSelectionsManager = currentSelectionsManager;
            MeasurementsManager = measurementsManager;
            MeasurementsManager.MeasurementsCollectionChanged += MeasurementsManager_MeasurementsCollectionViewChanged;
            _siteChannelSelectorViewModel = siteChannelSelectorViewModel;
            _siteChannelSelectorViewModel.OnChannelCheckedChanged += OnChannelCheckedChanged;
            DataDisplayed = false;
            ColumnInfo = new List<ColumnInfoRec>();
            // Seeds the columns from whatever channels the manager already holds, with visibility
            // taken from the selector's current check states.
            BuildColumnList();
        }

        public override string ViewName { get { return Resources.FSDataDesktop_ViewModels_DataTabularView_Title; } }

        public ICurrentSelectionsManager CurrentSelectionsManager { get; private set; }

        public IMeasurementsManager MeasurementsManager { get; private set; }
       

        public ICollectionView Measurements
        {
            get { return _measurements; }
            set
            {
                // Detaches from the previous view first, so a replaced view no longer drives
                // DataDisplayed.
                if (_measurements !=null) _measurements.CollectionChanged -= MeasurementsOnCollectionChanged;
                _measurements = value;
                _measurements.CollectionChanged += MeasurementsOnCollectionChanged;
                // Runs the handler once by hand so DataDisplayed reflects the new view's contents
                // without waiting for its first change.
                MeasurementsOnCollectionChanged(null, null);
                OnPropertyChanged("Measurements");
            }
        }

        private void MeasurementsOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // When the manager has no channels the rebuild below empties ColumnInfo and sets
            // DataDisplayed back to false, so a non-empty view still ends up with DataDisplayed
            // false in that case.
            DataDisplayed = !Measurements.IsEmpty;
            if (!MeasurementsManager.Channels.Any()) BuildColumnList();
        }

        public bool DataDisplayed
        {
            get { return _dataDisplayed; }
            set
            {
                _dataDisplayed = value;
                OnPropertyChanged("DataDisplayed");
            }
        }

        public IList<ColumnInfoRec> ColumnInfo { get; private set; }
        public event EventHandler ColumnListChanged;
        /// <summary>
        /// Listeners should re-read ColumnInfo: the list object stays the same but its contents
        /// have been replaced.
        /// </summary>
        protected virtual void OnColumnListChanged()
        {
            var handler = ColumnListChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
        public event Action<ColumnInfoRec> ChannelDisplayStatusChanged;
        /// <summary>
        /// Passes the one column whose Visible flag just changed, so a listener can show or hide
        /// that column alone.
        /// </summary>
        protected virtual void OnChannelDisplayStatusChanged(ColumnInfoRec col)
        {
            var handler = ChannelDisplayStatusChanged;
            if (handler != null) handler(col);

        }

        private void MeasurementsManager_MeasurementsCollectionViewChanged(object sender, EventArgs e)
        {
            BuildColumnList();
        }

        /// <summary>
        /// Only the column with the node's channel type under the node's own site changes; columns
        /// of other sites keep their visibility.
        /// </summary>
        private void OnChannelCheckedChanged(object sender, ChannelNodeViewModel channelNode, bool checkState)
        {
            // The site is found by which site node holds this exact channel node among its
            // children, not by comparing ids.
            var siteNode = _siteChannelSelectorViewModel.SiteList.FirstOrDefault(s => s.Children.Any(n => n == channelNode));
            // With no owning site found, the site filter is dropped and the first column of that
            // channel type from any site is used. If no column matches, the check change is
            // ignored.
            var col = ColumnInfo.FirstOrDefault(c => c.ChannelType == channelNode.ChannelType && (siteNode == null || c.CustomerName == siteNode.SiteId));
            if (col == null) return;
            col.Visible = checkState;
            // The table counts as showing data while at least one column is visible.
            DataDisplayed = ColumnInfo.Any(rec => rec.Visible);
            OnChannelDisplayStatusChanged(col);
        }

        private void BuildColumnList()
        {
            // Clearing in place keeps the same list instance, so callers holding the ColumnInfo
            // reference see the rebuilt contents.
            if (ColumnInfo == null)
                ColumnInfo = new List<ColumnInfoRec>();
            else
            {
                ColumnInfo.Clear();
            }
            foreach (var siteChannelKvp in MeasurementsManager.Channels)
            {
                // Within a site, columns follow the order of the ChannelType values; sites follow
                // the manager's enumeration order.
                foreach (var chan in siteChannelKvp.Value.OrderBy(item => item.ChannelType))
                {
                    var colInfo = new ColumnInfoRec
                    {
                        CustomerName = siteChannelKvp.Key.SiteId,
                        DataSourceName = MeasurementsManager.GetMeasurementsRecordKey(chan),
                        ChannelType = chan.ChannelType,
                        Visible = false,
                        DataChannel = chan
                    };
                    //Find the site node in the site-channel VM
                    var siteNode =
                        _siteChannelSelectorViewModel.SiteList.FirstOrDefault(
                            site => site.SiteId == siteChannelKvp.Key.SiteId);
                    // A site or channel type with no node in the selector keeps its column hidden.
                    if (siteNode != null)
                    {
                        //Find the channel node in that site node VM
                        var chanNode = siteNode.Children.FirstOrDefault(
                            chan2 => chan2 is ChannelNodeViewModel && (chan2 as ChannelNodeViewModel).ChannelType == colInfo.ChannelType);
                        if (chanNode != null)
                        {
                            //Set the column's visibility based on what the channel node says
                            if (chanNode.CheckState != null) colInfo.Visible = chanNode.CheckState == true;
                        }
                    }
                    ColumnInfo.Add(colInfo);
                }
            }
            // After a rebuild, DataDisplayed depends only on column visibility; for example, three
            // channels with none checked give false.
            DataDisplayed = ColumnInfo.Any(rec => rec.Visible);
            OnColumnListChanged();
        }

        /// <summary>
        /// Fills in ChannelType and DataUnits on the matching items of chanList in place, then
        /// returns the summary for those channels over the MainData time range.
        /// </summary>
        internal DataSummaryRptHelper.Summary GetStatistics(List<DataSummaryRptHelper.ChannelInfo> chanList)
        {
            // Returns null, without computing anything, for an empty list or when either end of
            // the MainData time range is unset.
            if (chanList.Count < 1)
                return null;
            if (!CurrentSelectionsManager.TimeRanges[Context].RangeStart.HasValue) return null;
            if (!CurrentSelectionsManager.TimeRanges[Context].RangeEnd.HasValue) return null;

            foreach (var channelInfo in chanList)
            {
                //Find the column associated with this chan
                var column = ColumnInfo.FirstOrDefault(columnInfoRec => columnInfoRec.DataSourceName == channelInfo.FieldName);
                if (column != null)
                {
                    channelInfo.ChannelType = column.ChannelType;
                    channelInfo.DataUnits = column.DataChannel.DisplayUnits;
                }
            }

            // Requests no summary grouping, covering all measurements the manager holds, with both
            // unit types.
            return DataSummaryRptHelper.GetReportData(
                CurrentSelectionsManager.TimeRanges[Context].RangeStart.Value,
                CurrentSelectionsManager.TimeRanges[Context].RangeEnd.Value,
                MeasurementsManager.Measurements,
                DataSummaryRptHelper.Summary.eSummaryType.None,
                chanList, false, MeasurementUnitType.Both);
        }

    }
}
