/*
 * Shows imported measurement records in a FlexGrid with two header rows, and shows per-channel
 * statistics in a second grid on another tab. Assigning the DataContext hooks the view model's
 * column events and rebuilds the columns. The rebuilt grid has a frozen time column plus one bound
 * column per visible channel, and each channel column converts base units to the channel's display
 * units. Statistics are rebuilt lazily: any change only sets _updateStatistics, and the stats grid
 * is refilled when a tab other than "Data" is shown. The grid's row selection is kept in step with
 * a time range shared through the Prism event aggregator, and a modal export window copies the
 * active tab's grid to the clipboard or a file as tab- or list-separator-delimited text.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using C1.WPF.FlexGrid;
using System.Windows.Controls;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Localization;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.ValueConverters;
using FSDataDesktop.ViewModels;
using FSDataDesktop.Reports.DataReports;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using C1.WPF;
using System.Linq.Expressions;
using System.Reflection;
using Garlavia.Melmedor.Infrastructure.Dialogs;

namespace FSDataDesktop.Views
{
    /// <summary>
    ///     A control for displaying imported (measurement) data, in tabular form.
    /// </summary>
    /// <remarks>
    ///     This control uses a DataGrid to display the data provided in the ViewModel.
    /// </remarks>
    public partial class DataTabularView : IDisposable
    {
        #region Member variables, properties, and constructor

        /// <summary>
        /// Header row indices: row 0 holds the customer name and may merge across columns, and row
        /// 1 holds the channel name and units. Row 1 is the row the constructor adds to the column
        /// headers.
        /// </summary>
        private const int ColumnHeaderCustomerRow = 0;
        private const int ColumnHeaderInfoRow = 1;

        /// <summary>
        /// Column indices in dgStatsGrid, which holds one row per visible channel in this order.
        /// </summary>
        private const int ColumnDataChannel = 0;

        private const int ColumnMax = 1;
        private const int ColumnMaxDateTime = 2;
        private const int ColumnMin = 3;
        private const int ColumnMinDateTime = 4;
        private const int ColumnAverage = 5;
        private const int ColumnTotal = 6;
        private readonly int _colIndex;
        /// <summary>
        /// True while the grid holds a time-range selection that came from the grid itself or from
        /// the event aggregator.
        /// </summary>
        private bool _rangeSelected = false;
        /// <summary>
        /// Instrument-time bounds of the current range, kept so repeated events for the same range
        /// can be ignored on both the publishing and the receiving side.
        /// </summary>
        private DateTime? _selectionStart;
        private DateTime? _selectionEnd;
        /// <summary>
        /// Cleared while the view changes the grid selection itself, so
        /// DgDataGrid_OnSelectionChanged does not republish those programmatic changes and loop
        /// back through the aggregator.
        /// </summary>
        private bool _publishSelectionChanged = false;
        /// <summary>
        /// Dirty flag for the statistics grid; C1TabControl_OnSelectionChanged rebuilds only while
        /// it is true and clears it after the view model returns statistics.
        /// </summary>
        private bool _updateStatistics = true;
        /// <summary>
        /// Set by Export_OnClick and closed by each export button handler once its work is done.
        /// </summary>
        private C1Window _exportWindow;

        // Used to monitor changes in the ViewModel.Measurements to update stats.
        private ICollectionView _prevStatsMeasurementsObj = null;


        public DataTabularView()
        {
            InitializeComponent();
            _colIndex = -1;
            _rangeSelected = false;
            _selectionStart = null;
            _selectionEnd = null;
            _updateStatistics = true;
            _prevStatsMeasurementsObj = null;
            _publishSelectionChanged = false;
            // The initial clear runs with publishing suppressed, so constructing the view never
            // sends a selection event.
            if (dgDataGrid.SelectedItems != null)
                dgDataGrid.SelectedItems.Clear();
            _publishSelectionChanged = true;

            // Customer name and other willy-nilly header information goes here.
            dgDataGrid.ColumnHeaders.Rows.Add(new Row());
            // Only the info row turns wrapping off; the customer row allows merging so equal
            // customer names in adjacent columns can share one header cell.
            dgDataGrid.ColumnHeaders.Rows[ColumnHeaderInfoRow].TextWrapping = false;
            dgDataGrid.ColumnHeaders.Rows[ColumnHeaderCustomerRow].AllowMerging = true;

            dgDataGrid.ColumnHeaders.MouseRightButtonDown += ColumnHeaders_MouseRightButtonDown;

            // Freeze the first column (dateTime)
            dgDataGrid.Columns.Frozen = 1;
            // With all headers included, both header rows travel with clipboard and export text.
            dgDataGrid.ClipboardCopyMode = ClipboardCopyMode.IncludeAllHeaders;

            // The subscription is made only at run time, not in the XAML designer.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Receives time-range selections published by other views; ActionSelectionChanged
                // filters out the ones this view published.
                ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<DataMeasurementsSelectionChangedEvent>()
                    .Subscribe(ActionSelectionChanged);
            }
            
            // Column building waits for the DataContext, because the columns come from the view
            // model's ColumnInfo.
            this.DataContextChanged += OnDataContextChanged;
        }



        /// <summary>
        /// Returns null when the DataContext is not a DataTabularViewModel; setting it goes through
        /// DataContext and so triggers OnDataContextChanged.
        /// </summary>
        public DataTabularViewModel ViewModel
        {
            get { return this.DataContext as DataTabularViewModel; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// Applies a time range chosen in another view by selecting the matching rows here, with
        /// publishing suppressed throughout.
        /// </summary>
        private void ActionSelectionChanged(DataMeasurementsSelectionInfo dataMeasurementsSelectionInfo)
        {
            // Events raised by this grid are ignored, since its selection already reflects them.
            if (dataMeasurementsSelectionInfo.ChangeSource == DataMeasurementsSelectionInfo.SourceType.DataSpreadSheet)
                return;

            // A null start time means the selection was cleared elsewhere; only a range held here
            // needs clearing.
            if (dataMeasurementsSelectionInfo.StartTime == null)
            {
                if (_rangeSelected)
                {
                    _rangeSelected = false;
                    _publishSelectionChanged = false;
                    dgDataGrid.SelectedItems.Clear();
                    _selectionStart = null;
                    _selectionEnd = null;
                    _publishSelectionChanged = true;
                }
                return;
            }
            // The same start and end as the range already shown needs no work.
            if (_rangeSelected)
            {
                if (dataMeasurementsSelectionInfo.StartTime == _selectionStart &&
                    dataMeasurementsSelectionInfo.EndTime == _selectionEnd)
                    return;

                _publishSelectionChanged = false;
                dgDataGrid.SelectedItems.Clear();
            }
            _publishSelectionChanged = false;

            var anySelected = false;
            // Selects each row whose InstrumentTime lies within the range, both ends inclusive.
            // For a 10:00–10:30 range, records at 09:55, 10:00, 10:15, 10:30 and 10:35 match only
            // the middle three. A null EndTime makes the lifted comparison false, so no row
            // matches.
            for (var i = 0; i < dgDataGrid.Rows.Count; i++)
            {
                var rec = dgDataGrid.Rows[i].DataItem as MeasurementDataRecord;
                if (rec != null)
                {
                    if (rec.InstrumentTime >= dataMeasurementsSelectionInfo.StartTime)
                    {
                        if (rec.InstrumentTime <= dataMeasurementsSelectionInfo.EndTime)
                        {
                            dgDataGrid.Select(i, 0);
                            anySelected = true;
                        }
                    }
                }
            }

            // The range is stored only if at least one row matched; otherwise the view holds no
            // range.
            if (anySelected)
            {
                _rangeSelected = true;
                _selectionStart = dataMeasurementsSelectionInfo.StartTime;
                _selectionEnd = dataMeasurementsSelectionInfo.EndTime;
            }
            else
            {
                _rangeSelected = false;
                _selectionStart = null;
                _selectionEnd = null;
            }

            _publishSelectionChanged = true;

        }

        /// <summary>
        /// Rebuilds dgStatsGrid from the view model's statistics for the visible data columns.
        /// </summary>
        private void C1TabControl_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedTab = tabControl1.SelectedItem as C1TabItem;
            // Runs when the shown tab is not "Data". It also runs when called with a non-null
            // sender and null args, which DgStatsGrid_OnItemsSourceChanged uses to force a rebuild
            // on any tab. Callers that pass (null, null) check the tab themselves first.
            if ((sender != null && e == null) || (selectedTab != null && selectedTab.Name != "Data"))
            {
                //statistics check
                if (_updateStatistics)
                {
                    // Rows are cleared before any check, so a rebuild with no visible channels
                    // leaves the grid empty.
                    dgStatsGrid.Rows.Clear();
                    var statsChannelInfo = new List<DataSummaryRptHelper.ChannelInfo>();

                    // get the visible data channels and their measurement data source name from the grid columns
                    foreach (var dc in dgDataGrid.Columns.OrderBy(col => col.Index))
                    {
                        if (dc.BoundPropertyName == "InstrumentTime")
                            continue; // skip over the time channel

                        if (!dc.Visible) //skip columns that are not visible in dgDataGrid
                            continue;

                        var statsItem = new DataSummaryRptHelper.ChannelInfo();

                        if (!string.IsNullOrEmpty(dc.BoundPropertyName))
                        {
                            // Pulls the channel key out of the binding path "Measurements[key]".
                            // For "Measurements[Flow1]", '[' is at 12 and ']' at 18, so
                            // Substring(13, 5) yields "Flow1".
                            var indexOpen = dc.BoundPropertyName.IndexOf('[');
                            var indexClose = dc.BoundPropertyName.IndexOf(']');
                            statsItem.FieldName = dc.BoundPropertyName.Substring(indexOpen + 1, indexClose - indexOpen - 1);
                            statsChannelInfo.Add(statsItem);
                        }
                    }

                    if (statsChannelInfo.Count > 0)
                    {
                        var dataTabularViewModel = DataContext as DataTabularViewModel;
                        if (dataTabularViewModel != null)
                        {
                            // A null result returns with _updateStatistics still true, so the next
                            // tab change tries again.
                            var statsData = dataTabularViewModel.GetStatistics(statsChannelInfo);
                            if (statsData == null)
                                return;
                            _updateStatistics = false;
                            // The grid was just cleared and rows are appended one per channel, so
                            // rowcount is always the index of the row just added.
                            int rowcount = 0;
                            foreach (var ds in statsData.Channels)
                            {
                                dgStatsGrid.Rows.Add(new Row());
                                var ndct = new NativeDataChannelType(ds.ChannelTypeId);
                                var unit = ds.UnitId;
                                var m2d = new MeasurementAndUnitToStringConverter();

                                // Channels without a maximum get only their name; every other cell
                                // gets a space character.
                                if (ds.OverallMaximum == null) //Calibration data does not have measurement data
                                {
                                    dgStatsGrid.Cells[rowcount, ColumnDataChannel] = ndct.ShortName;
                                    dgStatsGrid.Cells[rowcount, ColumnMax] = ' '; //Calibration only needs to populate 2 cells
                                    dgStatsGrid.Cells[rowcount, ColumnMaxDateTime] = ' ';
                                    dgStatsGrid.Cells[rowcount, ColumnMin] = ' ';
                                    dgStatsGrid.Cells[rowcount, ColumnMinDateTime] = ' ';
                                    dgStatsGrid.Cells[rowcount, ColumnAverage] = ' ';
                                    dgStatsGrid.Cells[rowcount, ColumnTotal] = ' ';
                                    rowcount++;
                                    continue;
                                }
                               
                                // The value is cast to float and boxed, then passed to the
                                // multi-value converter together with the unit id twice.
                                var d = (object)((float)ds.OverallMaximum.Data);
                                var somevalue = m2d.Convert(new []{d, unit, unit}, typeof(string), null,CultureInfo.CurrentUICulture);


                                dgStatsGrid.Cells[rowcount, ColumnDataChannel] = ndct.ShortName;
                                dgStatsGrid.Cells[rowcount, ColumnMax] = somevalue;
                                dgStatsGrid.Cells[rowcount, ColumnMaxDateTime] = ds.OverallMaximum.TimeStamp.ToString(CultureInfo.CurrentUICulture);
                                // Reads OverallMinimum without a null check, so it must be present
                                // whenever OverallMaximum is.
                                d = (object)((float)ds.OverallMinimum.Data);
                                dgStatsGrid.Cells[rowcount, ColumnMin] = m2d.Convert(new [] {d, unit, unit}, typeof(string), null, CultureInfo.CurrentUICulture);
                                dgStatsGrid.Cells[rowcount, ColumnMinDateTime] = ds.OverallMinimum.TimeStamp.ToString(CultureInfo.CurrentUICulture);
                                // A missing average leaves a blank cell instead of skipping the
                                // column.
                                if (ds.OverallAverage != null)
                                {
                                    d = (object)((float)ds.OverallAverage.Data);//Calibration data does not have an average,count or total
                                    dgStatsGrid.Cells[rowcount, ColumnAverage] = m2d.Convert(new[] { d, unit, unit }, typeof(string), null, CultureInfo.CurrentUICulture);
                                }
                                else
                                    dgStatsGrid.Cells[rowcount, ColumnAverage] = ' ';
                                // A total is written only when the channel has totals and a value
                                // exists, and it is formatted in TotalUnitId rather than UnitId.
                                if (ds.HasTotal)  //logically totals do not make  sense for water quality data
                                    if (ds.OverallTotal != null)
                                    {
                                        d = (object)((float)ds.OverallTotal.Data);
                                        var displayUnit = ds.TotalUnitId;
                                        dgStatsGrid.Cells[rowcount, ColumnTotal] = m2d.Convert(new[] { d, displayUnit, displayUnit }, typeof(string), null, CultureInfo.CurrentUICulture);
                                    }
                                    else
                                        dgStatsGrid.Cells[rowcount, ColumnTotal] = ' ';
                                else
                                    dgStatsGrid.Cells[rowcount, ColumnTotal] = ' ';
                                rowcount++;
                            }
                        }
                    }
                }
            }
        }


        private void DgDataGrid_OnItemsSourceChanged(object sender, EventArgs e)
        {
        }

        private void DgDataGridOnScrollPosChanged(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Publishes the user's row selection as an instrument-time range so other views can follow
        /// it.
        /// </summary>
        private void DgDataGrid_OnSelectionChanged(object sender, CellRangeEventArgs e)
        {
            // Suppressed while this view is changing the selection itself.
            if (!_publishSelectionChanged)
                return;


            // A single-cell selection counts as "no range". A clear event goes out only if a range
            // was previously held, so repeated clicks do not flood the aggregator.
            if (dgDataGrid.Selection.IsSingleCell)
            {
                if (_rangeSelected)
                {
                    ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<DataMeasurementsSelectionChangedEvent>()
                        .Publish(new DataMeasurementsSelectionInfo(null, null, DataMeasurementsSelectionInfo.SourceType.DataSpreadSheet));
                    _rangeSelected = false;
                    _selectionStart = null;
                    _selectionEnd = null;
                }   
                return;
            }

            // The event's cell range is checked against the stored bounds to skip re-publishing an
            // unchanged range.
            var firstRec = dgDataGrid.Rows[e.CellRange.TopRow].DataItem as MeasurementsRecord;
            var lastRec = dgDataGrid.Rows[e.CellRange.BottomRow].DataItem as MeasurementsRecord;

            if (lastRec != null && firstRec != null)
                if (_rangeSelected)
                {
                    if (firstRec.InstrumentTime == _selectionStart && lastRec.InstrumentTime == _selectionEnd)
                        return;
                }

            // From here the range is taken from the grid's current Selection. This assumes its top
            // and bottom rows hold MeasurementsRecord items, because a non-record row would fail
            // the dereference.
            _rangeSelected = true;
            _selectionStart = null;
            _selectionEnd = null;

            _selectionStart = new DateTime();
            _selectionStart = (dgDataGrid.Rows[dgDataGrid.Selection.TopRow].DataItem as MeasurementsRecord).
                InstrumentTime;
            _selectionEnd = new DateTime();

            _selectionEnd = (dgDataGrid.Rows[dgDataGrid.Selection.BottomRow].DataItem as MeasurementsRecord).
                InstrumentTime;; 

            // The published event is marked as coming from the spreadsheet, which makes
            // ActionSelectionChanged in this and other views of this type ignore it.
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<DataMeasurementsSelectionChangedEvent>().
                Publish(new DataMeasurementsSelectionInfo(_selectionStart, _selectionEnd, DataMeasurementsSelectionInfo.SourceType.DataSpreadSheet));
        }

        private void DgDataGrid_OnSortedColumn(object sender, CellRangeEventArgs e)
        {
        }

        private void DgDataGrid_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
        }

        /// <summary>
        /// Moves the CollectionChanged hook to the view model's current Measurements view, so data
        /// changes mark the statistics dirty. It then forces a rebuild.
        /// </summary>
        private void DgStatsGrid_OnItemsSourceChanged(object sender, EventArgs e)
        {
            // With a real sender, nothing is done until the stats grid has a collection view.
            if (sender != null && dgStatsGrid.CollectionView == null)
                return;
            
            // Remove change notification for the measurements manager's current data array.
            if (_prevStatsMeasurementsObj != null)
            {
                _prevStatsMeasurementsObj.CollectionChanged -= StatsCollectionChanged;
                _prevStatsMeasurementsObj = null;
            }

            // Reads ViewModel without a null check, so a DataTabularViewModel must already be the
            // DataContext.
            if (ViewModel.Measurements != null)
            {
                _prevStatsMeasurementsObj = ViewModel.Measurements;
                _prevStatsMeasurementsObj.CollectionChanged += StatsCollectionChanged;
            }

            _updateStatistics = true;
            // Passing the sender with null args takes the first branch of the tab check, so
            // statistics are rebuilt even while the Data tab is shown.
            C1TabControl_OnSelectionChanged(sender, null);
        }

        /// <summary>
        /// Adds or removes the one column for a channel whose visibility changed, without
        /// rebuilding the rest.
        /// </summary>
        private void OnChannelDisplayStatusChange(DataTabularViewModel.ColumnInfoRec obj)
        {
            _updateStatistics = true;

            if (obj.Visible)
            {
                if (dgDataGrid.Visibility == Visibility.Hidden)
                {
                    dgDataGrid.Visibility = Visibility.Visible;
                }
                // BuildColumn appends, so a re-shown channel lands at the right edge rather than
                // at its original position.
                BuildColumn(obj);
            }
            else
            {
                // Find column in DataGrid with the given data channel
                var dataSourceName = "Measurements[" + obj.DataSourceName + "]";
                // Columns are matched by binding path, which must be built exactly as BuildColumn
                // builds it.
                var column = dgDataGrid.Columns.FirstOrDefault(dgCol => dgCol.Binding.Path.Path == dataSourceName);
                if (column == null)
                    return;
                dgDataGrid.Columns.Remove(column);
                // A count of one means only the time column is left, so the grid is hidden.
                if (dgDataGrid.Columns.Count <= 1)
                {
                    dgDataGrid.Visibility = Visibility.Hidden;
                }

            }

            // The statistics are refreshed at once only if they are on screen; otherwise the dirty
            // flag defers the work.
            var tab = tabControl1.SelectedItem as C1TabItem;
            if (tab != null && tab.Name != "Data")
                C1TabControl_OnSelectionChanged(null, null);
        }

        /// <summary>
        /// Keeps a column's units in step with its channel when the channel's DisplayUnits property
        /// changes.
        /// </summary>
        private void OnDataChannelPropertyChanged(object sender,
            PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var channel = sender as IDataChannel;
            if (channel == null)
                return;

            // The column is found by reference equality on the ColumnInfoRec stored in its Tag by
            // BuildColumn.
            var column = dgDataGrid.Columns.FirstOrDefault(col =>
            {
                var colInfoRec = col.Tag as DataTabularViewModel.ColumnInfoRec;
                if (colInfoRec == null)
                    return false;
                return ReferenceEquals(colInfoRec.DataChannel, channel);
            });

            if (column == null)
                return;

            if (propertyChangedEventArgs.PropertyName == "DisplayUnits")
                UpdateColumnDisplayUnits(column, channel);
        }

        /// <summary>
        /// Moves the view-model handlers from the old context to the new one, then rebuilds every
        /// column.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldViewModel = e.OldValue as DataTabularViewModel;
            if (oldViewModel != null)
            {
                oldViewModel.ColumnListChanged -= ViewModel_ColumnListChanged;
                oldViewModel.ChannelDisplayStatusChanged -= OnChannelDisplayStatusChange;
            }

            // Assumes the new DataContext is a DataTabularViewModel, since ViewModel is
            // dereferenced without a check.
            ViewModel.ColumnListChanged += ViewModel_ColumnListChanged;
            ViewModel.ChannelDisplayStatusChanged += OnChannelDisplayStatusChange;
            ViewModel_ColumnListChanged(null, null);
        }

        private void ColumnHeaders_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Shows every hidden column and marks the statistics dirty, because hidden columns are
        /// left out of the stats.
        /// </summary>
        private void unhideAllColumns_Click(object sender, RoutedEventArgs e)
        {
            foreach (var col in dgDataGrid.Columns.Where(column => !column.Visible))
            {
                col.Visible = true;
            }
            _updateStatistics = true;
        }

        private void hideColumn_Click(object sender, RoutedEventArgs e)
        {
            // The time column at index 0 is never hidden; only channel columns qualify.
            if (_colIndex > 0)
            {
                dgDataGrid.Columns[_colIndex].Visible = false;
                _updateStatistics = true;
            }
        }

        /// <summary>
        /// Also called directly with null arguments by UpdateColumnDisplayUnits. It marks the stats
        /// dirty and refreshes them only when the stats tab is showing.
        /// </summary>
        private void StatsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _updateStatistics = true;
            var tab = tabControl1.SelectedItem as C1TabItem;
            if (tab != null && tab.Name != "Data")
                C1TabControl_OnSelectionChanged(null, null);
        }

        /// <summary>
        /// Rebuilds all grid columns from ViewModel.ColumnInfo: the time column first, then one
        /// column for each visible channel, in list order.
        /// </summary>
        private void ViewModel_ColumnListChanged(object sender, EventArgs e)
        {
            dgDataGrid.Columns.Clear();
            // The time column is added first so channel columns start at index 1, which matches
            // Frozen = 1 and the skip in hideColumn_Click.
            CreateDateTimeColumn();

            // With no visible channel the grid is hidden, but the time column has still been
            // created.
            if (ViewModel.ColumnInfo == null || ViewModel.ColumnInfo.Count == 0 || ViewModel.ColumnInfo.FirstOrDefault(col => col.Visible) == null)
            {
                dgDataGrid.Visibility = Visibility.Hidden;
                return;
            }
            else
                dgDataGrid.Visibility = Visibility.Visible;

            foreach (var columnInfoRec in ViewModel.ColumnInfo)
            {
                if (!columnInfoRec.Visible)
                    continue;

                // This builds the column header for each channel.
                BuildColumn(columnInfoRec);
            }

            // Every column rebuild invalidates the statistics.
            _updateStatistics = true;
        }

        /// <summary>
        /// Builds the export dialog in a C1Window and wires its buttons by their XAML names; any
        /// button that is not found is left unwired.
        /// </summary>
        private void Export_OnClick(object sender, RoutedEventArgs e)
        {
            var bla = new TabularDataExportDialogView();
            _exportWindow = new C1Window { Header = Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_DataTabularView_ExportTabularData };
            _exportWindow.CenterOnScreen();
            _exportWindow.ShowMaximizeButton = false;
            _exportWindow.ShowMinimizeButton = false;
            _exportWindow.Content = bla;

            var tsvtoClip = bla.FindName("TSVtoClipboard") as Button;
            if (tsvtoClip != null)
            {
                tsvtoClip.Click += TSVtoClipboard;
            }

            var csvtoClip = bla.FindName("CSVtoClipboard") as Button;
            if (csvtoClip != null)
            {
                csvtoClip.Click += CSVtoClipboard;
            }

            //if no selection  clipboard buttons are disabled
            var stats = tabControl1.SelectedItem as C1TabItem;
            // The clipboard buttons copy only the current selection, so they are disabled when the
            // active tab's grid has no valid selection. The file buttons always export every cell.
            if ((stats != null && stats.Name != "Data") ? !dgStatsGrid.Selection.IsValid : !dgDataGrid.Selection.IsValid)
            {
                var toClip = bla.FindName("TSVtoClipboard") as Button;
                if (toClip != null)
                {
                    toClip.IsEnabled = false;
                }
                var csvtoclip = bla.FindName("CSVtoClipboard") as Button;
                if (csvtoclip != null)
                {
                    csvtoclip.IsEnabled = false;
                }
            }

            var tsvtoFile = bla.FindName("TSVtoFile") as Button;
            if (tsvtoFile != null)
            {
                tsvtoFile.Click += TSVtoFile;
            }


            var csvtoFile = bla.FindName("CSVtoFile") as Button;
            if (csvtoFile != null)
            {
                csvtoFile.Click += CSVtoFile;
            }

            var Cancel = bla.FindName("CancelBtn") as Button;
            if (Cancel != null) Cancel.Click += ExportCancel;

            // Modal, so the grid cannot change while an export handler runs; each handler closes
            // the window on success.
            _exportWindow.ShowModal(); 
        }

        private void ExportCancel(object sender, RoutedEventArgs e)
        {
            _exportWindow.Close();
        }

        /// <summary>
        /// Writes the whole active grid to a user-chosen file, replacing tabs with the UI culture's
        /// list separator.
        /// </summary>
        private void CSVtoFile(object sender, RoutedEventArgs e)
        {
            var path = CreateFileName();
            const string extension = ".csv";
            var filterLabel = String.Format(CultureInfo.CurrentUICulture, "{0}|*" + extension,
                Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_ViewModels_Csv_Label);
            var dialogService = ServiceLocator.Current.GetInstance<ICommonDialogService>();

            var ret = dialogService.ShowSaveFileDialog(Application.Current.MainWindow,
                                                Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_DataTabularView_ExportToFile,
                                                filterLabel,
                                                1, extension, ref path);
            // A cancelled save dialog returns while leaving the export window open.
            if (!ret)
                return;

            // The second argument false overwrites any existing file, and the text is written as
            // UTF-8.
            var sw = new StreamWriter(path,false,Encoding.UTF8);
            var tab = tabControl1.SelectedItem as C1TabItem;
            if (tab != null && tab.Name != "Data")
            {
                // The range runs from cell (0,0) to the last row and column, so every row and
                // column is written, along with both header rows.
                var clipstring = dgStatsGrid.GetClipString(new CellRange(0, 0, dgStatsGrid.Rows.Count - 1, dgStatsGrid.Columns.Count - 1), ClipboardCopyMode.IncludeAllHeaders);
                // Only the first character of the list separator is used, for example ',' for
                // en-US or ';' for many European cultures. Cell text is not quoted.
                sw.Write(clipstring.Replace('\t', (Infralution.Localization.Wpf.CultureManager.UICulture.TextInfo.ListSeparator)[0]));
            }
            else
            {
                var clipstring = dgDataGrid.GetClipString(new CellRange(0, 0, dgDataGrid.Rows.Count - 1, dgDataGrid.Columns.Count - 1), ClipboardCopyMode.IncludeAllHeaders);

                sw.Write(clipstring.Replace('\t', (Infralution.Localization.Wpf.CultureManager.UICulture.TextInfo.ListSeparator)[0]));
            }
            sw.Flush();
            sw.Close();
            _exportWindow.Close();
        }

        /// <summary>
        /// Same flow as CSVtoFile, but keeps the tab delimiters produced by GetClipString.
        /// </summary>
        private void TSVtoFile(object sender, RoutedEventArgs e)
        {
            var path = CreateFileName();
            const string extension = ".tsv";
            var filterLabel = String.Format(CultureInfo.CurrentUICulture, "{0}|*" + extension,
                Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_ViewModels_Tsv_Label);
            var dialogService = ServiceLocator.Current.GetInstance<ICommonDialogService>();

            var ret = dialogService.ShowSaveFileDialog(Application.Current.MainWindow,
                                                Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_DataTabularView_ExportToFile,
                                                filterLabel,
                                                1, extension, ref path);
            if (!ret)
                return;

            var sw = new StreamWriter(path, false, Encoding.UTF8);
            var tab = tabControl1.SelectedItem as C1TabItem;
            if (tab != null && tab.Name != "Data")
            {
                var clipstring = dgStatsGrid.GetClipString(new CellRange(0, 0, dgStatsGrid.Rows.Count - 1, dgStatsGrid.Columns.Count - 1), ClipboardCopyMode.IncludeAllHeaders);
                sw.Write(clipstring);
            }
            else
            {
                var clipstring = dgDataGrid.GetClipString(new CellRange(0, 0, dgDataGrid.Rows.Count - 1, dgDataGrid.Columns.Count - 1), ClipboardCopyMode.IncludeAllHeaders);

                sw.Write(clipstring);
            }
            sw.Flush();
            sw.Close();
            _exportWindow.Close();
        }

        /// <summary>
        /// Copies only the current selection of the active tab's grid, with headers, using the
        /// culture list separator in place of tabs.
        /// </summary>
        private void CSVtoClipboard(object sender, RoutedEventArgs e)
        {
            var tab = tabControl1.SelectedItem as C1TabItem;
            if (tab != null && tab.Name != "Data")
            {
                if (!dgStatsGrid.Selection.IsValid)
                    return;
            }
            else
                if (!dgDataGrid.Selection.IsValid)
                    return;

            string clipboardstring;
            if (tab != null && tab.Name != "Data")
                clipboardstring = dgStatsGrid.GetClipString(ClipboardCopyMode.IncludeAllHeaders);
            else
                clipboardstring = dgDataGrid.GetClipString(ClipboardCopyMode.IncludeAllHeaders);
            
            //replaces the delimiter 
            Clipboard.SetData(DataFormats.Text, clipboardstring.Replace('\t', (Infralution.Localization.Wpf.CultureManager.UICulture.TextInfo.ListSeparator)[0]));

            _exportWindow.Close();
        }

        /// <summary>
        /// Same as CSVtoClipboard but keeps the tab delimiters.
        /// </summary>
        private void TSVtoClipboard(object sender, RoutedEventArgs routedEventArgs)
        {
            var tab = tabControl1.SelectedItem as C1TabItem;
            if (tab != null && tab.Name != "Data")
            {
                if (!dgStatsGrid.Selection.IsValid)
                    return;
            }
            else
                if (!dgDataGrid.Selection.IsValid)
                    return;

            string clipboardstring;
            if (tab != null && tab.Name != "Data")
                clipboardstring = dgStatsGrid.GetClipString(ClipboardCopyMode.IncludeAllHeaders);
            else
                clipboardstring = dgDataGrid.GetClipString(ClipboardCopyMode.IncludeAllHeaders);

            Clipboard.SetData(DataFormats.Text, clipboardstring);

            _exportWindow.Close();
        }

        /// <summary>
        /// Builds the suggested export file name as name, underscore, UTC timestamp in
        /// yyyyMMdd_HHmmss form, then a suffix for the Statistics or Data tab.
        /// </summary>
        private string CreateFileName()
        {

            var filename = string.Empty;
            var tab = tabControl1.SelectedItem as C1TabItem;
            var tabstringResource = tab != null && tab.Name != "Data"
                ? Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_DataTabularView_Statistics
                : Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_DataTabularView_Data;

            // The name comes from the first ColumnInfo entry's customer, whether or not that
            // channel is visible.
            if (ViewModel != null && (ViewModel.ColumnInfo != null && ViewModel.ColumnInfo.Count > 0 && ViewModel.ColumnInfo[0] != null))
            {
                filename += ViewModel.ColumnInfo[0].CustomerName;
            }

            // An empty or missing customer name falls back to a resource prefix, so the name never
            // starts with the underscore.
            if (filename == string.Empty)
                filename += Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDeskTop_Views_DataTabularView_Export_AltFilenamePrefix;
            
            //Some products measurements can have illegal symbols
            filename = Garlavia.Melmedor.Infrastructure.FileAndPathNameHelper.StringToFileName(filename, '%');
            // The timestamp uses DateTime.UtcNow, so it follows UTC rather than local time.
            return string.Format("{0}_{1:yyyyMMdd_HHmmss}{2}", filename, DateTime.UtcNow, tabstringResource);
        }

        /// <summary>
        /// Adds the time column at index 0 and labels the time headers. For Wq700 data it also
        /// labels the stats grid's time columns with a time-zone suffix.
        /// </summary>
        private void CreateDateTimeColumn()
        {
            dgDataGrid.Columns.Add(new Column());
            // The time column cannot be dragged, which keeps it at index 0 where the other code
            // expects it.
            dgDataGrid.Columns[0].AllowDragging = false;
            dgDataGrid.Columns[0].AutoGenerated = false;
            dgDataGrid.Columns[0].Header = " ";
            dgDataGrid.ColumnHeaders[ColumnHeaderCustomerRow, 0]
                = string.Empty;

            var tzId = string.Empty;
            if (ViewModel != null && ViewModel.MeasurementsManager != null && ViewModel.MeasurementsManager.Sites != null)
            {
                // With an empty site list the method stops here, so the time column keeps its
                // blank header and gets no binding.
                if ((ViewModel.MeasurementsManager.Sites.Count == 0))
                    return;

                // Only the first site is checked. For a Wq700 it takes the TimeZoneID of the first
                // site's first measurement data, so an id X becomes the suffix " (X)".
                if (ViewModel.MeasurementsManager.Sites.FirstOrDefault().InstrumentTypeId == (int)InstrumentType.Wq700)
                {
                    if (ViewModel.MeasurementsManager.Sites.FirstOrDefault().MeasurementData.Count > 0)
                    {
                        tzId = ViewModel.MeasurementsManager.Sites.FirstOrDefault().MeasurementData.FirstOrDefault().TimeZoneID;
                        tzId = " (" + tzId + ")";
                    }

                    // The stats time headers are set only in this branch; otherwise they keep
                    // whatever headers the stats grid already has.
                    dgStatsGrid.Columns[ColumnMaxDateTime].Header = Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_DataTabularView_Stats_MaximumTime + tzId;
                    dgStatsGrid.Columns[ColumnMinDateTime].Header = Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_DataTabularView_Stats_MinimumTime + tzId;
                }
            }


            dgDataGrid.ColumnHeaders[ColumnHeaderInfoRow, 0]
                = Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_DataTabularView_DateTime
                    + tzId;

            dgDataGrid.Columns[0].Binding = new LocBinding("InstrumentTime");
            // Times are shown with the UI culture's full date-time pattern.
            dgDataGrid.Columns[0].Binding.StringFormat = Infralution.Localization.Wpf.CultureManager.UICulture.DateTimeFormat.FullDateTimePattern;
            dgDataGrid.Columns[0].Width =  new GridLength(155);
        }

        /// <summary>
        /// Appends one bound channel column. Its Tag holds the ColumnInfoRec, which
        /// OnDataChannelPropertyChanged uses to find the column again.
        /// </summary>
        private void BuildColumn(DataTabularViewModel.ColumnInfoRec columnInfoRec)
        {
            // The Tag is set before the column is added, so lookups by Tag see it as soon as it
            // exists.
            var col1 = new Column { Tag = columnInfoRec };
            var col = col1;

            dgDataGrid.Columns.Add(col);
            // The new column is the last one, so its index is Count - 1.
            var colnum = dgDataGrid.Columns.Count - 1;

            // Set the column header.
            dgDataGrid.ColumnHeaders[ColumnHeaderCustomerRow, colnum]
                = columnInfoRec.CustomerName;
            dgDataGrid.ColumnHeaders[ColumnHeaderInfoRow, colnum]
                = BuildInfoColumnHeading(columnInfoRec.DataChannel);

            // Cells hold base-unit values and the converter shows them in the channel's display
            // units. UpdateColumnDisplayUnits later changes this same converter instance in place.
            var converter = new
                BaseUnitsToDisplayUnitsConverter
            {
                // We're converting to base units behind the scenes instead of result units
                BaseUnits = columnInfoRec.DataChannel.BaseUnits,
                DisplayUnits = columnInfoRec.DataChannel.DisplayUnits
            };

            // The display unit the user has requested for this data channel may not be the
            // result (server) unit.
            dgDataGrid.Columns[colnum].ValueConverter = converter;


            // Bind this column.  Because the DataGrid uses a slightly different syntax than
            // data-binding, we need to construct the indexer path.
            var path = "Measurements"
                        + "[" + columnInfoRec.DataSourceName + "]";

            // Set localization culture if different
            dgDataGrid.Columns[colnum].Binding = new LocBinding(path);


            dgDataGrid.Columns[colnum].HeaderTextWrapping = false;
            dgDataGrid.Columns[colnum].HeaderTextTrimming = TextTrimming.CharacterEllipsis;

            dgDataGrid.Columns[colnum].TextWrapping = false;
            dgDataGrid.Columns[colnum].TextTrimming = TextTrimming.CharacterEllipsis;

            // Channel columns get a fixed width; long headers and values are cut off with an
            // ellipsis instead of wrapping.
            dgDataGrid.Columns[colnum].Width = new GridLength(100);

            // We need to know when the display unit changes in order to auto-update column unit.
            columnInfoRec.DataChannel.PropertyChanged += OnDataChannelPropertyChanged;
        }

        /// <summary>
        /// Returns the channel short name with its display-unit short name in parentheses, for
        /// example "Level (m)". The parentheses are omitted when the unit short name is empty.
        /// </summary>
        private string BuildInfoColumnHeading(IDataChannel dataChannel)
        {
            var unitsShortName = dataChannel.DisplayUnits.GetShortName();
            return dataChannel.ShortName + (unitsShortName == string.Empty ? string.Empty : " (" + unitsShortName + ")");
        }

        #endregion

        #region IDisposable members

        /// <summary>
        /// Clean up control resources.
        /// </summary>
        /// <filterpriority>2</filterpriority>
        public void Dispose()
        {
            // Detaches the header, view-model, collection and event-aggregator handlers. Assumes
            // ViewModel is still set when Dispose runs.
            dgDataGrid.ColumnHeaders.MouseRightButtonDown -= ColumnHeaders_MouseRightButtonDown;
            ViewModel.ColumnListChanged -= ViewModel_ColumnListChanged;
            ViewModel.ChannelDisplayStatusChanged -= OnChannelDisplayStatusChange;

            if (_prevStatsMeasurementsObj != null)
            {
                _prevStatsMeasurementsObj.CollectionChanged -= StatsCollectionChanged;
            }

           ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<DataMeasurementsSelectionChangedEvent>().Unsubscribe(ActionSelectionChanged);
        }

        #endregion

        #region INotifyPropertyChanged members

        /// <summary>
        /// Applies a channel's new display units to its column by changing the existing converter,
        /// rewriting the info header, and redrawing the grid.
        /// </summary>
        private void UpdateColumnDisplayUnits(Column column, IDataChannel channel)
        {
            var converter = column.ValueConverter as BaseUnitsToDisplayUnitsConverter;
            // Columns without a BaseUnitsToDisplayUnitsConverter, such as the time column, are
            // left unchanged.
            if (converter == null)
                return;

            converter.DisplayUnits = channel.DisplayUnits;
            dgDataGrid.ColumnHeaders[ColumnHeaderInfoRow, column] = BuildInfoColumnHeading(channel);
            // Invalidate forces the cells to redraw, so they are converted again with the new
            // display units.
            dgDataGrid.Invalidate();

            // The statistics show converted values, so they are marked dirty and refreshed if the
            // stats tab is showing.
            StatsCollectionChanged(null, null);
        }

        #endregion

        /// <summary>
        /// Dragging a column changes its Index, and stats rows are ordered by Index, so the
        /// statistics are marked dirty.
        /// </summary>
        private void DgDataGrid_OnDraggedColumn(object sender, CellRangeEventArgs e)
        {
            _updateStatistics = true;
        }
    }
}
