namespace FSDataDesktop.Reports.DataReports
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using C1.WPF.Pdf;

    using Garlavia.Melmedor.DataModel;
    using Garlavia.Melmedor.Infrastructure;
    using Garlavia.Melmedor.Infrastructure.Comparables;
    using Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector;
    using Garlavia.Melmedor.Infrastructure.Controls.TimeRangeSelector;
    using Garlavia.Melmedor.Infrastructure.Data;
    using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
    using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
    using Garlavia.Melmedor.Infrastructure.Properties;
    using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
    using Garlavia.Melmedor.Infrastructure.Units;
    using Garlavia.Melmedor.Infrastructure.ViewModels;

    using Infralution.Localization.Wpf;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;

    /// <summary>
    ///     Defines the SummaryStatiticsReportViewModel class
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SummaryStatisticsReportViewModel : ReportViewModelBase
    {
        #region Constants

        /// <summary>
        /// Data channel start in X-axis 
        /// </summary>
        private const int DatachanX = 0;

        /// <summary>
        /// Data channel width
        /// </summary>
        private const int DatachanWidth = 80;

        /// <summary>
        /// Max time start in X-axis
        /// </summary>
        private const int MaxtimeX = 90;

        /// <summary>
        /// Max time width
        /// </summary>
        private const int MaxtimeWidth = 75;

        /// <summary>
        /// Max value start in X-axis
        /// </summary>
        private const int MaxvalX = 180;

        /// <summary>
        /// Max value width
        /// </summary>
        private const int MaxvalWidth = 120;

        /// <summary>
        /// Min time start in X-axis
        /// </summary>
        private const int MintimeX = 310;

        /// <summary>
        /// Min time width
        /// </summary>
        private const int MintimeWidth = 75;

        /// <summary>
        /// Min value start in X-axis
        /// </summary>
        private const int MinvalX = 400;

        /// <summary>
        /// Min value width
        /// </summary>
        private const int MinvalWidth = 120;

        /// <summary>
        /// Avg value start in X-axis
        /// </summary>
        private const int AvgvalX = 530;

        /// <summary>
        /// Avg value width
        /// </summary>
        private const int AvgvalWidth = 120;
        
        /// <summary>
        /// Totalizer value start in X-axis
        /// </summary>
        private const int TotvalX = 660;

        /// <summary>
        /// Totalizer value width
        /// </summary>
        private const int TotvalWidth = 120;
        #endregion Constants

        #region Fields

        private C1PdfDocument _pdf;
        private DateTime _reportCreateTime;
        /// <summary>
        /// The UI culture is read once, when the instance is created.
        /// </summary>
        private readonly CultureInfo _culture = CultureManager.UICulture;
        private readonly string _dateTimeFormat;
        private readonly Color _fontColor = Colors.Black;
        private MeasurementUnitType _selectedDisplayUnit;
        private bool _recordsInRange;
        private ICommand _createReportCommand;

        // Fonts
        private readonly Font _rptHeaderFont = new Font("Helvetica", 14, PdfFontStyle.Bold);
        private readonly Font _rptSubHeaderFont = new Font("Helvetica", 8.5, PdfFontStyle.Bold);
        private readonly Font _rptHeaderInfoFont = new Font("Helvetica", 10, PdfFontStyle.Regular);
        private readonly Font _rptDataFont = new Font("Helvetica", 8, PdfFontStyle.Regular);
        private readonly Font _rptReportFooterFont = new Font("Helvetica", 9, PdfFontStyle.Regular);

        /// <summary>
        /// Time zone suffix shown in the time column headers.
        /// </summary>
        private string timeZone = string.Empty;

        /// <summary>
        /// Selected digit.
        /// </summary>
        private int _selectedDigit = 1;

        /// <summary>
        /// Selected totalizer scaling factor.
        /// </summary>
        private ScalingFactorType _selectedScalingFactor;
        #endregion Fields
        #region Properties
        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        /// <value>
        /// The name of the view.
        /// </value>
        public string ViewName
        {
            get
            {
                return Resources.FSDataDesktop_Reports_DataReports_SummaryStatisticsReportView_ReportTitle;
            }
        }

        /// <summary>
        /// Gets the selected channels.
        /// </summary>
        /// <value>
        /// The selected channels.
        /// </value>
        public ObservableCollection<ChannelNodeViewModel> SelectedChannels { get; private set; }

        /// <summary>
        /// Gets or sets the measurements manager.
        /// </summary>
        /// <value>
        /// The measurements manager.
        /// </value>
        private IMeasurementsManager MeasurementsManager { get; set; }

        private UnitSettings _unitSettings { get; set; }
        #endregion Properties
        #region Construction and Finalization

        /// <summary>
        ///     Initializes a new instance of the <see cref="SummaryStatisticsReportViewModel" /> class.
        /// </summary>
        /// <param name="measurementsManager">The measurements manager.</param>
        [ImportingConstructor]
        public SummaryStatisticsReportViewModel(IMeasurementsManager measurementsManager)
        {
            Context = CurrentSelectionsContextsEnum.Data;

            // Must run before anything reads DisplayUnitList or TotalizerScalingFactorTypeList,
            // because the selection getters search those lists.
            LoadTotalizerInfo();

            TimeRangeSelViewModel.Initialize(this.CurrentSelectionsManager, this.Context);

            // The full date/time pattern of the UI culture is used for the header range, the time
            // cells and the footer.
            _dateTimeFormat = _culture.DateTimeFormat.FullDateTimePattern;
            MeasurementsManager = measurementsManager;

            // Get the preferred volume unit types
            _unitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();
            // The preferred volume unit is the starting selection. SelectedDisplayUnit only
            // returns a match if this unit is one of the five units in DisplayUnitList.
            _selectedDisplayUnit = _unitSettings.PreferredDisplayUnitsForVolume.MeasurementUnitType;

            SelectedChannels = new ObservableCollection<ChannelNodeViewModel>();
            SiteSelViewModel.Mode = SiteSelectorMode.Hybrid;
            SiteSelViewModel.OnChannelCheckedChanged += OnChannelCheckedChanged;

            // Calls the base handler directly. The override's clearing of SelectedChannels is
            // skipped, although the collection was just created and is empty.
            base.OnCurrentSiteChanged();

        }

        #endregion Construction and Finalization
        #region Commands

        /// <summary>
        ///     Gets the create report command.
        /// </summary>
        /// <value>
        ///     The create report command.
        /// </value>
        public ICommand CreateReportCommand
        {
            get
            {
                // Created on first use. Other handlers cast this to DelegateCommand to refresh its
                // enabled state.
                return _createReportCommand ?? (_createReportCommand = new DelegateCommand(OnCreateReport, CreateReportEnabled));
            }
        }

        /// <summary>
        ///     Determines whether this instance [can create report].
        /// </summary>
        /// <returns>Value indicating whether the create report command can be executed.</returns>
        private bool CreateReportEnabled()
        {
            // Both conditions are needed: at least one checked channel and at least one record
            // inside the time range.
            return SelectedChannels.Count != 0 && _recordsInRange;
        }

        /// <summary>
        ///     Handles the create report command execution
        /// </summary>
        private void OnCreateReport()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // Captured once so every page footer shows the same creation time.
                _reportCreateTime = DateTime.Now;
                _pdf = new C1PdfDocument { Landscape = true };
                BuildReportHeader();

                // Build column headers
                BuildReportColumnHeader(29, 120);
                BuildReportData();
                AddPageFooters();
                
                // Cleared before the report is shown so the viewer does not open under the wait
                // cursor.
                Mouse.OverrideCursor = null;
                DisplayReport(_pdf);
                
            }
            catch (Exception ex)
            {
                // The full exception is logged, and the user only sees the generic error message.
                AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);

                CommonDialog.ShowMessageBox(
                    Application.Current.MainWindow,
                    Resources.FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_CreateReportError,
                    Resources.FSDataDesktop_App_AppName,
                    MessageBoxImage.Error);
            }
            finally
            {
                // Runs on success and on failure, so the document is released either way and each
                // report starts from a new one.
                _pdf = null;
                Mouse.OverrideCursor = null;
            }
        }
        #endregion Commands

        #region EventHandling

        /// <summary>
        /// Event handled when the check state changes for a channel in the tree view
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="channelNode">The channel node.</param>
        /// <param name="checkState">if set to <c>true</c> the channel is now checked. Otherwise the channel is now unchecked.</param>
        private void OnChannelCheckedChanged(object sender, ChannelNodeViewModel channelNode, bool checkState)
        {
            if (!checkState)
            {
                SelectedChannels.Remove(channelNode);
            }
            else
            {
                // Guards against duplicate entries when the same node reports checked more than
                // once.
                if (!SelectedChannels.Contains(channelNode))
                {
                    SelectedChannels.Add(channelNode);
                }
            }

            ((DelegateCommand)this.CreateReportCommand).RaiseCanExecuteChanged();
        }
		#endregion EventHandling


        #region Internal Routines
        /// <summary>
        /// Builds the report Header
        /// </summary>
        private void BuildReportHeader()
        {

            Rect rectPage = _pdf.PageRectangle;

            StringFormat sf = new StringFormat
            {
                Alignment = HorizontalAlignment.Center,
                LineAlignment = VerticalAlignment.Top
            };

            // Draw the Report Title
            rectPage.Y = 30;
            _pdf.DrawString(ViewName, _rptHeaderFont, _fontColor, rectPage, sf);

            // Draw the time range selected
            rectPage.Y = 47;
            _pdf.DrawString(RangeEnum.Label(), _rptHeaderInfoFont, _fontColor, rectPage, sf);

            // Move it down a bit and draw the selected site name
            rectPage.Y = 60;
            _pdf.DrawString(SelectedSite.SiteId, _rptHeaderInfoFont, _fontColor, rectPage, sf);

            // Move it down a bit and draw the selected Site Location
            if (String.IsNullOrEmpty(SelectedSite.Location))
            {
                rectPage.Y = 73;
            }
            else
            {
                rectPage.Y = 73;
                _pdf.DrawString(SelectedSite.Location, _rptHeaderInfoFont, _fontColor, rectPage, sf);
                rectPage.Y = 86;
            }

            // Draw the date range
            _pdf.DrawString(
                string.Format("{0} - {1}", RangeStart.ToString(_dateTimeFormat, _culture), RangeEnd.ToString(_dateTimeFormat, _culture)),
                _rptHeaderInfoFont,
                _fontColor,
                rectPage,
                sf);
        }

        /// <summary>
        /// Builds the column headers
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        private void BuildReportColumnHeader(double x, double y)
        {
            double xTemp = x;
            double yTemp = y;

            Rect rectPage = _pdf.PageRectangle;

            StringFormat sfCenter = new StringFormat
            {
                Alignment = HorizontalAlignment.Right,
                LineAlignment = VerticalAlignment.Top
            };
            StringFormat sfLeft = new StringFormat
            {
                Alignment = HorizontalAlignment.Left,
                LineAlignment = VerticalAlignment.Top
            };

            // Draw the Data Channel 
            rectPage.X = xTemp + DatachanX;
            rectPage.Y = yTemp;
            rectPage.Width = DatachanWidth;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_DataChannel, _rptSubHeaderFont, _fontColor, rectPage, sfLeft);

            // The time zone suffix is looked up again for every report, so it belongs to the
            // current site. It is only read for instrument type 134.
            timeZone = string.Empty;
            if ((SiteSelViewModel != null) && (SiteSelViewModel.CurrentSelectionsManager != null) && (SiteSelViewModel.CurrentSelectionsManager.Site.InstrumentTypeId == 134))
            {
                timeZone = SiteSelViewModel.CurrentSelectionsManager.Site.MeasurementData.FirstOrDefault().TimeZoneID;
                // Stored with a leading space and parentheses so it can be appended directly to
                // the header text.
                timeZone = " (" + timeZone + ")";
            }

            // Draw the Max value Time 
            rectPage.X = xTemp + MaxtimeX;
            rectPage.Width = MaxtimeWidth;
            // The trailing line break is part of the header string passed to DrawString.
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_MaximumTime + " " + timeZone + "\r\n", _rptSubHeaderFont, _fontColor, rectPage, sfCenter);

            // Draw the Max Value 
            rectPage.X = xTemp + MaxvalX;
            rectPage.Width = MaxvalWidth;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Maximum, _rptSubHeaderFont, _fontColor, rectPage, sfLeft);

            // Draw the Min Value Time
            rectPage.X = xTemp + MintimeX;
            rectPage.Width = MintimeWidth;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_MinimumTime + " " + timeZone, _rptSubHeaderFont, _fontColor, rectPage, sfCenter);

            // Draw the Min Value
            rectPage.X = xTemp + MinvalX;
            rectPage.Width = MinvalWidth;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Minimum, _rptSubHeaderFont, _fontColor, rectPage, sfLeft);

            // Draw Average Value
            rectPage.X = xTemp + AvgvalX;
            rectPage.Width = AvgvalWidth;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Average, _rptSubHeaderFont, _fontColor, rectPage, sfLeft);

            // Draw Total Value
            rectPage.X = xTemp + TotvalX;
            rectPage.Width = TotvalWidth;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_SummaryStatisticsReportViewModel_Total, _rptSubHeaderFont, _fontColor, rectPage, sfLeft);
        }

        /// <summary>
        /// Builds the report data.
        /// </summary>
        private void BuildReportData()
        {
            StringFormat sfCenter = new StringFormat
            {
                Alignment = HorizontalAlignment.Right,
                LineAlignment = VerticalAlignment.Top
            };
            StringFormat sfLeft = new StringFormat
            {
                Alignment = HorizontalAlignment.Left,
                LineAlignment = VerticalAlignment.Top
            };

            Rect rectPage = _pdf.PageRectangle;
            // The horizontal inset of 29 matches the x of 29 passed to the column header call, so
            // header and data columns line up.
            rectPage.Inflate(-29, -250);
            // Data starts below the header block, whose column titles are drawn at y 120.
            rectPage.Y = 140;  // We only want to move 140 down...

            double x = rectPage.X;
            double y = rectPage.Y;

            // Set the table rectangles, starting with the overall data start
            Rect rectChan = new Rect(x + DatachanX, y, DatachanWidth, 22);
            Rect rectMaxVal = new Rect(x + MaxvalX, y, MaxvalWidth, 22);
            Rect rectMaxTime = new Rect(x + MaxtimeX, y, MaxtimeWidth, 22);
            Rect rectMinVal = new Rect(x + MinvalX, y, MinvalWidth, 22);
            Rect rectMinTime = new Rect(x + MintimeX, y, MintimeWidth, 22);
            Rect rectAvgVal = new Rect(x + AvgvalX, y, AvgvalWidth, 22);
            Rect rectTotVal = new Rect(x + TotvalX, y, TotvalWidth, 22);
            List<DataSummaryRptHelper.ChannelInfo> chanInfoList = new List<DataSummaryRptHelper.ChannelInfo>();
            DataSummaryRptHelper.Summary stat;

            // Collects every channel the measurements manager holds for the selected site.
            // Filtering down to the checked channels happens when rows are written.
            foreach (KeyValuePair<Site, SortedSet<IDataChannel>> site in MeasurementsManager.Channels)
            {
                if (!Equals(site.Key, SelectedSite))
                    continue;

                foreach (IDataChannel channel in site.Value)
                {
                    DataSummaryRptHelper.ChannelInfo chanInfo = new DataSummaryRptHelper.ChannelInfo
                    {
                        FieldName = MeasurementsManager.GetMeasurementsRecordKey(channel),
                        DataUnits = channel.DisplayUnits,
                        ChannelType = channel.ChannelType
                    };

                    chanInfoList.Add(chanInfo);
                }
            }

            // get stat's
            if (chanInfoList.Count <= 0)
            {
                return;
            }

            // Statistics for all of the collected channels are requested in a single call.
            stat = GetStatistics(chanInfoList);

            if (stat == null)
            {
                return;
            }

            foreach (DataSummaryRptHelper.Summary.ChannelSummary chan in stat.Channels)
            {
                foreach (var chanSel in SelectedChannels)
                {
                    // A row is written for every selected channel whose type matches this summary
                    // entry. Entries with no maximum are skipped, so channels without data in
                    // range produce no row.
                    if (chanSel.ChannelType == chan.ChannelTypeId && chan.OverallMaximum != null)
                    {
                        NativeDataChannelType chType = new NativeDataChannelType(chan.ChannelTypeId);
                        MeasurementUnitType unitType = chan.UnitId;
                        // An empty short name leaves the unit out, so no empty parentheses are
                        // printed.
                        string unitname = unitType.GetShortName();
                        if (!string.IsNullOrEmpty(unitname))
                        {
                            unitname = string.Format("({0})", unitname);
                        }

                        MeasurementUnitType totalunitType = chan.TotalUnitId;
                        string totalunitname = totalunitType.GetShortName();
                        if (!string.IsNullOrEmpty(totalunitname))
                        {
                            if ((chan.ChannelTypeId == ChannelType.Totalizer1) ||
                                (chan.ChannelTypeId == ChannelType.Totalizer2) ||
                                (chan.ChannelTypeId == ChannelType.Totalizer3) ||
                                (chan.ChannelTypeId == ChannelType.Totalizer4) ||
                                (chan.ChannelTypeId == ChannelType.TimedTotalizer) ||
                                (chan.ChannelTypeId == ChannelType.InterimTotalizer) ||
                                (chan.ChannelTypeId == ChannelType.Volume))
                            {
                                // The label shows the scaling enum name, except Divide10, which is
                                // shown as "0.1".
                                if (_selectedScalingFactor != ScalingFactorType.Divide10)
                                {
                                    totalunitname = string.Format("({0} {1})", totalunitname, _selectedScalingFactor.ToString());
                                }
                                else
                                {
                                    totalunitname = string.Format("({0} {1})", totalunitname, "0.1");
                                }
                            }
                            else
                            {
                                totalunitname = string.Format("({0})", totalunitname);
                            }
                        }

                        // The culture's NumberFormat can be read-only, and Clone returns a
                        // writable copy whose decimal digits can be set.
                        NumberFormatInfo nfi = (NumberFormatInfo)_culture.NumberFormat.Clone();
                        nfi.NumberDecimalDigits = MeasurementUnitManager.GetNumberDecimalDigits(unitType);

                        NumberFormatInfo nfi1 = (NumberFormatInfo)_culture.NumberFormat.Clone();
                        nfi1.NumberDecimalDigits = MeasurementUnitManager.GetNumberDecimalDigits(totalunitType);

                        rectChan = RenderParagraph(chType.ShortName, _rptDataFont, rectChan, rectPage, sfLeft);
                        rectMaxTime = RenderParagraph(chan.OverallMaximum.TimeStamp.ToString(_dateTimeFormat, _culture), _rptDataFont, rectMaxTime, rectPage, sfCenter);
                        // "{0:F}" takes its decimal places from nfi.NumberDecimalDigits, so the
                        // unit's digit count controls rounding here.
                        string value = string.Format(nfi, "{0:F} {1}", chan.OverallMaximum.Data, unitname);
                        rectMaxVal = RenderParagraph(value, _rptDataFont, rectMaxVal, rectPage, sfLeft);

                        rectMinTime = RenderParagraph(chan.OverallMinimum.TimeStamp.ToString(_dateTimeFormat, _culture), _rptDataFont, rectMinTime, rectPage, sfCenter);
                        value = string.Format(nfi, "{0:F} {1}", chan.OverallMinimum.Data, unitname);
                        rectMinVal = RenderParagraph(value, _rptDataFont, rectMinVal, rectPage, sfLeft);

                        value = string.Format(nfi, "{0:F} {1}", chan.OverallAverage.Data, unitname);
                        rectAvgVal = RenderParagraph(value, _rptDataFont, rectAvgVal, rectPage, sfLeft);

                        if (chan.HasTotal)
                        {
                            if ((chan.ChannelTypeId == ChannelType.Totalizer1) ||
                                (chan.ChannelTypeId == ChannelType.Totalizer2) ||
                                (chan.ChannelTypeId == ChannelType.Totalizer3) ||
                                (chan.ChannelTypeId == ChannelType.Totalizer4) ||
                                (chan.ChannelTypeId == ChannelType.TimedTotalizer) ||
                                (chan.ChannelTypeId == ChannelType.InterimTotalizer) ||
                                (chan.ChannelTypeId == ChannelType.Volume))
                            {
                                // Writes the scaled total back into the summary entry before it is
                                // formatted. For example, a total of 1234.5 with Multiply3 becomes
                                // 1234500, and with Divide10 it becomes 123.45. The total then
                                // uses the user's SelectedDigit decimals instead of the unit's
                                // default.
                                chan.OverallTotal.Data = chan.OverallTotal.Data * this.GetScalingFactor();
                                // Overrides the digit count set from the total unit a few lines
                                // above.
                                nfi1.NumberDecimalDigits = this._selectedDigit;
                            }

                            value = string.Format(nfi1, "{0:F} {1}", chan.OverallTotal.Data, totalunitname);
                            rectTotVal = RenderParagraph(value, _rptDataFont, rectTotVal, rectPage, sfLeft);
                        }
                        else
                        {
                            // Advances the total column even when the cell is empty, so the total
                            // column stays on the same line as the other columns of the row.
                            rectTotVal = RenderParagraph(string.Empty, _rptDataFont, rectTotVal, rectPage, sfLeft);
                        }

                        // When the next row would end past 540, where the footer is drawn, a new page
                        // is started with the column header at Y 45, and rows resume at 65.
                        if (rectChan.Bottom > 540)
                        {
                            _pdf.NewPage();
                            BuildReportColumnHeader(29, 45);
                            rectChan.Y = 65;
                            rectMaxTime.Y = 65;
                            rectMaxVal.Y = 65;
                            rectMinTime.Y = 65;
                            rectMinVal.Y = 65;
                            rectAvgVal.Y = 65;
                            rectTotVal.Y = 65;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renders the hard paragraph.
        /// </summary>
        /// <param name="text">he text.</param>
        /// <param name="font">The font.</param>
        /// <param name="rect">The rect.</param>
        /// <param name="rectPage">The rect page.</param>
        /// <param name="sf">The StringFormat.</param>
        /// <returns>Updated Rectangle location.</returns>
        private Rect RenderParagraph(string text, Font font, Rect rect, Rect rectPage, StringFormat sf)
        {
            // Every cell is one 11-point line. Each column rectangle moves down on its own, so all
            // columns must be advanced once per row to stay aligned. For example, the first row is
            // at y 140 and the second at y 151.
            rect.Height = 11;

            _pdf.DrawString(text, font, _fontColor, rect, sf);
            rect.Offset(0, rect.Height);
            return rect;
        }

        /// <summary>
        /// Adds the page footers.
        /// </summary>
        private void AddPageFooters()
        {
            for (int i = 0; i < _pdf.Pages.Count; i++)
            {
                // Draws go to the current page, so each page must be selected before its footer is
                // drawn.
                _pdf.CurrentPage = i;
                Rect footrect = _pdf.PageRectangle;
                // Fixed coordinates put the footer near the lower right of the landscape page.
                footrect.X = 650;
                footrect.Y = 540;
                _pdf.DrawString(_reportCreateTime.ToString(_dateTimeFormat, _culture), _rptReportFooterFont, _fontColor, footrect);
            }
        }

		/// <summary>
		///     Called when the selected site has changed
		/// </summary>
		protected override void OnCurrentSiteChanged()
		{
			base.OnCurrentSiteChanged();
		    // A channel checked for another site does not carry over to the new site.
		    SelectedChannels.Clear();
		}

        /// <summary>
        ///     Called when the time range has changed
        /// </summary>
        protected sealed override void OnTimeRangeChanged()
        {
            try
            {
                // A missing site or missing data counts as no records, which keeps the command
                // disabled.
                if (SelectedSite == null || SelectedSite.MeasurementData == null ||
                    SelectedSite.MeasurementData.Count == 0)
                {
                    _recordsInRange = false;
                    return;
                }

                // Both ends of the range are inclusive. Only instrument time is compared.
                _recordsInRange = SelectedSite.MeasurementData.Any(
                    x => x.InstrumentTime >= RangeStart && x.InstrumentTime <= RangeEnd);
            }
            finally
            {
                // Runs in finally so the enabled state is refreshed even after the early return.
                OnPropertyChanged();
                ((DelegateCommand)CreateReportCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Get the min/max/avg/total statistics to display, what to display depends on the report range start date and range end date.
        /// if the difference b/t the two is > 48 hours, than get statistics by day otherwise by hour.
        /// </summary>
        /// <param name="chanList">ChanList</param>
        /// <returns>summary for the selected channel</returns>
        internal DataSummaryRptHelper.Summary GetStatistics(List<DataSummaryRptHelper.ChannelInfo> chanList)
        {
            // Returns null for an empty list, and the caller then writes no data rows.
            if (chanList.Count < 1)
            {
                return null;
            }

            // If the date range is over 48 hours then report in Daily stats.  Otherwise, report on hourly stats.
            TimeSpan timeSpan = (RangeEnd) - (RangeStart);
            // Spans longer than 48 hours use daily summaries. A span of exactly 48 hours still
            // uses hourly ones.
            DataSummaryRptHelper.Summary.eSummaryType summaryType = (timeSpan.TotalHours > 48) ? DataSummaryRptHelper.Summary.eSummaryType.Daily : DataSummaryRptHelper.Summary.eSummaryType.Hourly;

            return DataSummaryRptHelper.GetReportData(RangeStart, RangeEnd, MeasurementsManager.Measurements, summaryType, chanList, true, _selectedDisplayUnit);
        }

        /// <summary>
        /// Gets or sets the display unit list.
        /// </summary>
        /// <value>
        /// The display unit list.
        /// </value>
        public List<MeasurementUnitTypeComparable> DisplayUnitList { get; set; }

        /// <summary>
        /// Gets or sets the selected display unit.
        /// </summary>
        /// <value>
        /// The selected display unit.
        /// </value>
        public MeasurementUnitTypeComparable SelectedDisplayUnit
        {
            get
            {
                // Brings the field in line with the list entry that is returned.
                var select = DisplayUnitList.Where(x => x.MeasurementUnit == _selectedDisplayUnit).FirstOrDefault();
                _selectedDisplayUnit = select.MeasurementUnit;
                return select;
            }

            set
            {
                // A notification is raised only when the unit actually changes.
                if (_selectedDisplayUnit != value.MeasurementUnit)
                {
                    _selectedDisplayUnit = value.MeasurementUnit;
                    OnPropertyChanged("SelectedDisplayUnit");
                }
            }
        }

        /// <summary>
        /// Gets the totalizer scaling factor type list.
        /// </summary>
        /// <value>
        /// The totalizer scaling factor type list.
        /// </value>
        public List<ScalingFactorTypeComparable> TotalizerScalingFactorTypeList { get; private set; }

        /// <summary>
        /// Gets or sets the selected scaling factor.
        /// </summary>
        /// <value>
        /// The selected scaling factor.
        /// </value>
        public ScalingFactorTypeComparable SelectedScalingFactor
        {   
            get
            {
                // Same pattern as SelectedDisplayUnit, using the scaling factor list.
                var select = TotalizerScalingFactorTypeList.Where(x => x.ScalingFactorTypeUnit == _selectedScalingFactor).FirstOrDefault();
                _selectedScalingFactor = select.ScalingFactorTypeUnit;
                return select;
            }

            set
            {
                if (_selectedScalingFactor != value.ScalingFactorTypeUnit)
                {
                    _selectedScalingFactor = value.ScalingFactorTypeUnit;
                    OnPropertyChanged("SelectedScalingFactor");
                }
            }
        }

        /// <summary>
        /// Gets or sets selected digit. This property is of Selected Digit Same as Advanced Dialog
        /// </summary>
        public int SelectedDigit
        {
            get
            {
                return _selectedDigit;
            }

            set
            {
                // No range check is done. The value becomes the total's decimal digit count for
                // totalizer and volume channels.
                _selectedDigit = value;
                OnPropertyChanged("SelectedDigit");
            }
        }

        /// <summary>   
        /// The Scaling factor from(10^0 - 1, 10^1 - 10, 10^2 - 100, 10^3 - 1,000, 10^4 - 10,000, 10^5 - 100,000, 10^6 - 1,000,000, divide by 10 - 0.1).
        /// </summary>
        /// <returns>The Scaling Factor Value.</returns>
        private double GetScalingFactor()
        {
            // A value not listed in the switch leaves the factor at 1.
            double scaleFactor = 1;
            switch (_selectedScalingFactor)
            {
                case ScalingFactorType.Multiply0:
                    scaleFactor = 1;
                    break;
                case ScalingFactorType.Multiply1:
                    // Powers of ten up to 10^6 are exact as doubles, so the int cast loses
                    // nothing. For example, Multiply4 gives 10000.
                    scaleFactor = (int)Math.Pow(10, 1);
                    break;
                case ScalingFactorType.Multiply2:
                    scaleFactor = (int)Math.Pow(10, 2);
                    break;
                case ScalingFactorType.Multiply3:
                    scaleFactor = (int)Math.Pow(10, 3);
                    break;
                case ScalingFactorType.Multiply4:
                    scaleFactor = (int)Math.Pow(10, 4);
                    break;
                case ScalingFactorType.Multiply5:
                    scaleFactor = (int)Math.Pow(10, 5);
                    break;
                case ScalingFactorType.Multiply6:
                    scaleFactor = (int)Math.Pow(10, 6);
                    break;
                case ScalingFactorType.Divide10:
                    // Written as 1 / 10.0 so the division is done in floating point and gives 0.1.
                    scaleFactor = 1 / 10.0;
                    break;
            }
            return scaleFactor;
        }

        /// <summary>
        /// Loads the totalizer information.
        /// </summary>
        private void LoadTotalizerInfo()
        {
            // Totalizer Units Conversion Handling.
            DisplayUnitList = new List<MeasurementUnitTypeComparable>();

            // Totalizer
            DisplayUnitList.Add(new MeasurementUnitTypeComparable(MeasurementUnitType.GallonsUs));                     // US Gallons
            // The order of additions is the order shown in the unit picker.
            DisplayUnitList.Add(new MeasurementUnitTypeComparable(MeasurementUnitType.NaturalGallons));                 // Natural Gallons 
            DisplayUnitList.Add(new MeasurementUnitTypeComparable(MeasurementUnitType.CubicFeet));                      // Cubic Feet    
            DisplayUnitList.Add(new MeasurementUnitTypeComparable(MeasurementUnitType.ImperialGallons));                // Imperial Gallons
            DisplayUnitList.Add(new MeasurementUnitTypeComparable(MeasurementUnitType.Liters));                         // Liters

            // Totalizer Scaling Factor Handling.
            TotalizerScalingFactorTypeList = new List<ScalingFactorTypeComparable>();

            // TotalizerScalingFactorType
            TotalizerScalingFactorTypeList.Add(new ScalingFactorTypeComparable(ScalingFactorType.Multiply0));           // Multiply 10^0
            TotalizerScalingFactorTypeList.Add(new ScalingFactorTypeComparable(ScalingFactorType.Multiply1));           // Multiply 10^1
            TotalizerScalingFactorTypeList.Add(new ScalingFactorTypeComparable(ScalingFactorType.Multiply2));           // Multiply 10^2
            TotalizerScalingFactorTypeList.Add(new ScalingFactorTypeComparable(ScalingFactorType.Multiply3));           // Multiply 10^3
            TotalizerScalingFactorTypeList.Add(new ScalingFactorTypeComparable(ScalingFactorType.Multiply4));           // Multiply 10^4
            TotalizerScalingFactorTypeList.Add(new ScalingFactorTypeComparable(ScalingFactorType.Multiply5));           // Multiply 10^5
            TotalizerScalingFactorTypeList.Add(new ScalingFactorTypeComparable(ScalingFactorType.Multiply6));           // Multiply 10^6
            // Divide10 is listed last, after the multipliers.
            TotalizerScalingFactorTypeList.Add(new ScalingFactorTypeComparable(ScalingFactorType.Divide10));            // Divide 10
        }
        #endregion  Internal Routines
    }
}
