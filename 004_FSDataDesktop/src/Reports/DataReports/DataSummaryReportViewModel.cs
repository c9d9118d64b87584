/*
 * Builds a PDF data summary report for the checked channels of the selected site and passes it to
 * DisplayReport. Time range changes set _recordsInRange and channel check events fill
 * SelectedChannels, and together they enable CreateReportCommand. Running the command creates a
 * fresh C1PdfDocument and draws the title block. BuildReportSubHeader then gathers statistics
 * through GetStatistics and draws a summary block and an interval table per channel, adding pages
 * as rows overflow. Footers are drawn last, over every page. The display unit, totalizer scaling
 * factor and digit count are bindable choices that feed the statistics call and the totalizer
 * columns.
 */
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
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.Infrastructure.Units;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace FSDataDesktop.Reports.DataReports
{
	/// <summary>
	/// Exported through MEF with a shared creation policy, so every import receives the same
	/// instance, and its selections and command state persist between uses.
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class DataSummaryReportViewModel : ReportViewModelBase
	{
		#region Constants

		/// <summary>
		/// Column offsets are added to the left x handed to the table drawing methods. With x = 72
		/// the maximum value column starts at 147, the maximum time at 217, the minimum value at
		/// 282, the minimum time at 352, the average at 417 and the total at 482.
		/// </summary>
		private const int MaxvalX = 75;

		private const int MaxvalWidth = 60;

		private const int MaxtimeX = 145;

		private const int MaxtimeWidth = 60;

		private const int MinvalX = 210;

		private const int MinvalWidth = 60;

		private const int MintimeX = 280;

		private const int MintimeWidth = 60;

		private const int AvgvalX = 345;

		private const int AvgvalWidth = 60;

		private const int TotvalX = 410;

		private const int TotvalWidth = 60;

		#endregion

		#region Fields

		/// <summary>
		/// The document being built. It exists only while OnCreateReport runs; its finally block
		/// sets it back to null, so the drawing helpers may only be called from inside that method.
		/// </summary>
		private C1PdfDocument _pdf;
		/// <summary>
		/// Stamped once per report run and printed in the footer of every page, so all pages show
		/// the same creation time.
		/// </summary>
		private DateTime _reportCreateTime;

		/// <summary>
		/// The UI culture read when the view model is built. The three date and time patterns below
		/// and all number formats come from it.
		/// </summary>
		private readonly CultureInfo _culture = CultureManager.UICulture;
		private readonly String _dateTimeFormat;
		private readonly String _dateOnlyFormat;
		private readonly String _timeOnlyFormat;
		private readonly Color _fontColor = Colors.Black;
        private readonly Font _rptHeaderFont = new Font("Helvetica", 14, PdfFontStyle.Bold);
		private readonly Font _rptSubHeaderFont = new Font("Helvetica", 9, PdfFontStyle.Bold);
		private readonly Font _rptColumnHeaderFont = new Font("Helvetica", 8, PdfFontStyle.Bold);
		private readonly Font _rptHeaderInfoFont = new Font("Helvetica", 8.5, PdfFontStyle.Regular);
		private readonly Font _rptDataFont = new Font("Helvetica", 8, PdfFontStyle.Regular);
        private readonly Font _rptReportFooterFont = new Font("Helvetica", 8, PdfFontStyle.Regular);
        
		private MeasurementUnitType _selectedDisplayUnit;
		private ICommand _createReportCommand;
		/// <summary>
		/// Cleared at the start of each report and filled lazily by BuildReportColumnHeader, so the
		/// time zone lookup runs at most once per report and is reused for every later column
		/// header.
		/// </summary>
		private String timeZone = String.Empty;

		// Data enable flags
		private Boolean _recordsInRange;

        private ScalingFactorType _selectedScalingFactor;
        /// <summary>
        /// Number of decimal places used for scaled totalizer totals in the interval rows; it
        /// replaces the unit-based digit count for those rows only.
        /// </summary>
        private int _selectedDigit = 1;
        #endregion

		#region Private Properties
		public string ViewName
		{
			// The report title from resources. BuildReportHeader draws it at the top of the first
			// page and of each page that starts a new channel.
			get { return Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportView_ReportTitle; }
		}

		/// <summary>
		/// Kept in step with the channel tree by OnChannelCheckedChanged and emptied when the site
		/// changes. Its count gates the command and decides whether a channel's table is followed
		/// by a new page.
		/// </summary>
		public ObservableCollection<ChannelNodeViewModel> SelectedChannels { get; private set; }

		private IMeasurementsManager MeasurementsManager { get; set; }

		private UnitSettings _unitSettings { get; set; }

        #endregion

		#region Constructors

		[ImportingConstructor]
		public DataSummaryReportViewModel(IMeasurementsManager measurementsManager)
		{
			// Context has to be set before TimeRangeSelViewModel.Initialize, which receives it.
			Context = CurrentSelectionsContextsEnum.Default;

		    // Fills DisplayUnitList and TotalizerScalingFactorTypeList first, because the
		    // SelectedDisplayUnit and SelectedScalingFactor getters search those lists and can be
		    // read by bindings as soon as the view model exists.
		    LoadTotalizerInfo();

			TimeRangeSelViewModel.Initialize(CurrentSelectionsManager, Context);

			// Captured once from the UI culture: the full pattern is used for range ends, overall
			// max/min times and the footer; the short date is used for daily rows; the long time
			// is used for max/min times inside rows.
			_dateTimeFormat = _culture.DateTimeFormat.FullDateTimePattern;
			_dateOnlyFormat = _culture.DateTimeFormat.ShortDatePattern;
			_timeOnlyFormat = _culture.DateTimeFormat.LongTimePattern;

			MeasurementsManager = measurementsManager;
			_unitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();
			// The report starts with the user's preferred volume unit; SelectedDisplayUnit can
			// change it later, and GetStatistics passes it on.
			_selectedDisplayUnit = _unitSettings.PreferredDisplayUnitsForVolume.MeasurementUnitType;

			SelectedChannels = new ObservableCollection<ChannelNodeViewModel>();

			// Start in no selection mode. This means we will keep the channels that are persisted in the site database.
			SiteSelViewModel.Mode = SiteSelectorMode.NoSelectionAllowed;

			// Every check or uncheck in the site selector now updates SelectedChannels and
			// re-evaluates whether the report can be created.
			SiteSelViewModel.OnChannelCheckedChanged += OnChannelCheckedChanged;

			// Calls the base implementation directly, so the override in this class that clears
			// SelectedChannels does not run during construction.
			base.OnCurrentSiteChanged();
		}
		#endregion

		#region Commands

		public ICommand CreateReportCommand
		{
			// Created on first access and then reused. OnChannelCheckedChanged and
			// OnTimeRangeChanged cast it back to DelegateCommand to raise CanExecuteChanged on
			// this same instance.
			get { return _createReportCommand ?? (_createReportCommand = new DelegateCommand(OnCreateReport, CreateReportEnabled)); }
		}

        #endregion

		#region Public Methods 

		/// <summary>
		/// Check to see if the CreateReport can be enabled or not.
		/// </summary>
		private Boolean CreateReportEnabled()
		{
            // Both conditions must hold: at least one checked channel and at least one record
            // inside the current time range.
            if (SelectedChannels.Count == 0 || !_recordsInRange)
                return false;
            
            return true;
        }

		private void OnCreateReport()
		{
			try
			{
				// The wait cursor covers the whole build; it is cleared before the viewer opens
				// and again in finally in case of an exception.
				Mouse.OverrideCursor = Cursors.Wait;
				_reportCreateTime = DateTime.Now;
				// Emptied so that BuildReportColumnHeader looks the time zone up again for the
				// site current at this run.
				timeZone = String.Empty;

				_pdf = new C1PdfDocument();

                // Draws the title block on the first page; BuildReportSubHeader starts its first
                // summary block just below it, at y = 86.
                BuildReportHeader();

				BuildReportSubHeader(72, 86);

				// Must run after all content is drawn, because the data tables add pages and the
				// footer loop only numbers the pages that exist at that moment.
				AddPageFooters();

				Mouse.OverrideCursor = null;

				// The cursor is reset first so the report viewer is not shown under the wait
				// cursor.
				DisplayReport(_pdf);
			}
			catch (Exception ex)
			{
				// Any failure while building is logged with its full exception text and reported
				// to the user through a generic error message; no partial report is displayed.
				AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);

				CommonDialog.ShowMessageBox(Application.Current.MainWindow, Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_CreateReportError,
								Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
			}
			finally
			{
				_pdf = null;
				Mouse.OverrideCursor = null;
			}
		}

		private void OnChannelCheckedChanged(object sender, ChannelNodeViewModel channelNode, bool checkState)
		{
			// Unchecking removes the node, and checking adds it only when absent, so a repeated
			// check event cannot add the node twice.
			if (checkState == false)
				SelectedChannels.Remove(channelNode);
			else
			{
				if (!SelectedChannels.Contains(channelNode))
					SelectedChannels.Add(channelNode);
			}

			((DelegateCommand)CreateReportCommand).RaiseCanExecuteChanged();
		}

		private void BuildReportHeader()
		{
			// PageRectangle spans the page width, so the centered format places each line in the
			// horizontal middle of the page; only Y is changed between lines.
			var pageRect = _pdf.PageRectangle;

            var sf = new StringFormat { Alignment = HorizontalAlignment.Center, LineAlignment = VerticalAlignment.Top };
            
            // Draw the Report Header (Title)
            pageRect.Y = 30; //Report header offset
            _pdf.DrawString(ViewName, _rptHeaderFont, _fontColor, pageRect, sf);

            pageRect.Y = 47; //Report title offset
			_pdf.DrawString(RangeEnum.Label(), _rptHeaderInfoFont, _fontColor, pageRect, sf);
            
            pageRect.Y = 60; //Site name offset
            _pdf.DrawString(SelectedSite.SiteId, _rptHeaderInfoFont, _fontColor, pageRect, sf);

            // Without a site location the date range moves up to the location's line at 73; with a
            // location it goes one line lower, at 86. Both end at or above y = 86, where the
            // summary block of the caller begins.
            if (string.IsNullOrEmpty(SelectedSite.Location))
            {
                pageRect.Y = 73; //Site location offset
                _pdf.DrawString(RangeStart.ToString(_dateTimeFormat, _culture.DateTimeFormat) + " - " +
                                RangeEnd.ToString(_dateTimeFormat, _culture.DateTimeFormat),   _rptHeaderInfoFont, _fontColor, pageRect, sf);
            }
            else
            {
                pageRect.Y = 73; //Site location offset
                _pdf.DrawString(SelectedSite.Location, _rptHeaderInfoFont, _fontColor, pageRect, sf);

                pageRect.Y = 86; //Report Date offset
                _pdf.DrawString(RangeStart.ToString(_dateTimeFormat, _culture.DateTimeFormat) + " - " +
                                RangeEnd.ToString(_dateTimeFormat, _culture.DateTimeFormat),
                                _rptHeaderInfoFont, _fontColor, pageRect, sf);
            }

		    
		}

		private void BuildReportSubHeader(double x, double y)
		{
			// The page rectangle is passed to RenderParagraph with each draw; the rectangles below
			// carry the actual positions.
			var pageRect = _pdf.PageRectangle;

			var sfr = new StringFormat { Alignment = HorizontalAlignment.Right, LineAlignment = VerticalAlignment.Top };
			var sfl = new StringFormat { Alignment = HorizontalAlignment.Left, LineAlignment = VerticalAlignment.Top };

            List<DataSummaryRptHelper.ChannelInfo> channelInfoList = new List<DataSummaryRptHelper.ChannelInfo>();

		    if (MeasurementsManager.Channels != null)
		    {
		        // Channels come from every site the measurements manager holds; only those of
		        // SelectedSite go on, ordered by ChannelType so the report always lists channel
		        // types in the same order.
		        foreach (KeyValuePair<Site, SortedSet<IDataChannel>> item in MeasurementsManager.Channels)
		        {
		            if (!Equals(item.Key, SelectedSite))
		                continue;

		            foreach (IDataChannel melemnt in item.Value.OrderBy(item1 => item1.ChannelType))
		            {
                        // A channel is kept when any selected node has the same ChannelType. The
                        // match is by type and not by node; channels of other sites are skipped
                        // above.
                        if (SelectedChannels.All(chid => chid.ChannelType != melemnt.ChannelType))
                            continue;

		                var champInfo = new DataSummaryRptHelper.ChannelInfo
		                {
		                    FieldName = MeasurementsManager.GetMeasurementsRecordKey(melemnt),
		                    DataUnits = melemnt.DisplayUnits,
                            ChannelType = melemnt.ChannelType
		                };
                        channelInfoList.Add(champInfo);
                    }
		        }
            }

            // Nothing to report on
            if (channelInfoList.Count <= 0)
                return;

		    // GetStatistics picks hourly or daily intervals from the range length and returns one
		    // entry per channel. A null result or a null channel list ends the report with only
		    // the title block drawn.
		    var summaryInfo = GetStatistics(channelInfoList);

            if (summaryInfo == null)
                return;
            if (summaryInfo.Channels == null)
                return;

            // Daily summaries label their rows with the short date only; hourly rows use the full
            // date and time pattern.
            var dateFormat = summaryInfo.SummaryType == DataSummaryRptHelper.Summary.eSummaryType.Daily ? _dateOnlyFormat : _dateTimeFormat;

            // Absolute column x positions for the interval rows, built from the offset constants
            // so the rows line up with BuildReportColumnHeader, which the caller also gives x =
            // 72.
            var x0 = x; var x1 = x + MaxvalX; var x2 = x + MaxtimeX; var x3 = x + MinvalX; var x4 = x + MintimeX; var x5 = x + AvgvalX; var x6 = x + TotvalX;

            var y0 = y;
            
            // Sub Header - first channel type Maximum / Minimum / Average (ppm)                
            var text0 = new Rect(72, (y0 + 15), 300, 22);//1st Line - Max/Min/Avg Header
            var text11 = new Rect(72, (y0 + 30), 100, 22);//2nd Line - Max Header
            var text1 = new Rect(177, (y0 + 30), 60, 22);//2nd Line - Max Value
            var text21 = new Rect(242, (y0 + 30), 100, 22);//2nd Line - Max Time
            var text12 = new Rect(72, (y0 + 40), 100, 22);//3rd Line - Min Header
            var text2 = new Rect(177, (y0 + 40), 60, 22);//3rd Line - Min Value
            var text22 = new Rect(242, (y0 + 40), 100, 22);//3rd Line - Min Time
            var text13 = new Rect(72, (y0 + 50), 100, 22);//4th Line - Avg Header
            var text3 = new Rect(177, (y0 + 50), 60, 22);//4th Line - Avg Value
            var text14 = new Rect(72, (y0 + 60), 100, 22);//5th Line - Total Header
            var text4 = new Rect(177, (y0 + 60), 60, 22);//5th Line - Total Value
            
            // Column Header - Date	Max	Max Time	Min	Min Time	Avg	Total
            var text01 = new Rect((x0), (y0 + 100), 70, 22);
            var text31 = new Rect((x1), (y0 + 100), 60, 22);
            var text311 = new Rect((x2), (y0 + 100), 60, 22);
            var text32 = new Rect((x3), (y0 + 100), 60, 22);
			var text33 = new Rect((x4), (y0 + 100), 60, 22);
            var text34 = new Rect((x5), (y0 + 100), 60, 22);
            var text35 = new Rect((x6), (y0 + 100), 60, 22);

	        // Counts every channel returned, including those skipped below for having no overall
	        // maximum, and is compared against SelectedChannels.Count to decide whether to start a
	        // new page.
	        int i = 0;
		    foreach (var channel in summaryInfo.Channels)
		    {
                i++;
                if (channel.OverallMaximum == null)
                    continue;

		        var channelInfo = new NativeDataChannelType(channel.ChannelTypeId);
		        
                var disUnit = channel.UnitId;
		        // The unit's short name wrapped in parentheses, or left empty when the unit has
		        // none; it labels the max, min and average lines and columns.
		        var ShUnitStr = disUnit.GetShortName();
		        if (!string.IsNullOrEmpty(ShUnitStr))
                    ShUnitStr = string.Format("({0})", ShUnitStr);

		        var calUnit = channel.TotalUnitId;
		        var calShUnitStr = calUnit.GetShortName();
		        // The summary block's total label always uses this plain parenthesised total unit;
		        // calShUnitStr, built below, is used only in the table's column header.
		        var strTotalUnit = string.Format("({0})", calShUnitStr);
                if (!string.IsNullOrEmpty(calShUnitStr))
		        {
                    // For these totalizer types the column header unit also shows the selected
                    // scaling factor, as the enum's own name as text, except MinusOne, which is
                    // shown as 0.1. This matches the multiplication applied to the row totals
                    // below.
                    if ((channel.ChannelTypeId == ChannelType.SalTotalizer) || (channel.ChannelTypeId == ChannelType.ConTotalizer) || (channel.ChannelTypeId == ChannelType.TdsTotalizer)
                        || (channel.ChannelTypeId == ChannelType.TurTotalizer) || (channel.ChannelTypeId == ChannelType.TotalDisChala) || (channel.ChannelTypeId == ChannelType.TotalCl2ChalaAlt) || (channel.ChannelTypeId == ChannelType.Turbidity4_ReservoirTotal))
                    {
                        if (_selectedScalingFactor != ScalingFactorType.MinusOne)
                        {
                            calShUnitStr = string.Format("({0} {1})", calShUnitStr, _selectedScalingFactor.ToString());
                        }
                        else
                        {
                            calShUnitStr = string.Format("({0} {1})", calShUnitStr, "0.1");    
                        }
                    }
                    else
                    {
                        calShUnitStr = string.Format("({0})", calShUnitStr);
                    }
		        }

                // Each RenderParagraph call returns its rectangle moved down one line, and the
                // result is stored back because Rect is a value type.
                text0 = RenderParagraph(string.Format("{0} {1}", channelInfo.FullName, Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Summary), _rptSubHeaderFont, text0, pageRect, sfl);

                // Clones of the culture's number format, so the "F" format can take the digit
                // count of each unit without changing the shared culture object; d1 serves max,
                // min and average values and d2 serves totals.
                var d1 = (NumberFormatInfo)_culture.NumberFormat.Clone();
                d1.NumberDecimalDigits = MeasurementUnitManager.GetNumberDecimalDigits(disUnit);

                var d2 = (NumberFormatInfo)_culture.NumberFormat.Clone();
                d2.NumberDecimalDigits = MeasurementUnitManager.GetNumberDecimalDigits(calUnit);

                text11 = RenderParagraph(string.Format("{0} {1} :", Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Maximum, ShUnitStr), _rptHeaderInfoFont, text11, pageRect, sfr);
                // Overall values come straight from the statistics: for example 12.3456 with two
                // decimal digits prints as 12.35 under the culture's separator.
                var maxVal = channel.OverallMaximum.Data.ToString("F", d1);
                text1 = RenderParagraph(maxVal, _rptHeaderInfoFont, text1, pageRect, sfr);
                text21 = RenderParagraph(channel.OverallMaximum.TimeStamp.ToString(_dateTimeFormat, _culture.DateTimeFormat),
                                         _rptHeaderInfoFont, text21, pageRect, sfl);

                text12 = RenderParagraph(string.Format("{0} {1} :", Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Minimum, ShUnitStr),_rptHeaderInfoFont, text12, pageRect, sfr);
                var minVal = channel.OverallMinimum.Data.ToString("F", d1);
                text2 = RenderParagraph(minVal, _rptHeaderInfoFont, text2, pageRect, sfr);
                text22 = RenderParagraph(channel.OverallMinimum.TimeStamp.ToString(_dateTimeFormat, _culture.DateTimeFormat), _rptHeaderInfoFont, text22, pageRect, sfl);

                text13 = RenderParagraph(string.Format("{0} {1} :", Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Average, ShUnitStr),_rptHeaderInfoFont, text13, pageRect, sfr);
                var avgVal = channel.OverallAverage.Data.ToString("F", d1);
                text3 = RenderParagraph(avgVal, _rptHeaderInfoFont, text3, pageRect, sfr);
                
                bool displayTotal = false;

                if (channel.HasTotal)
                {
                    displayTotal = true;

                    text14 = RenderParagraph(string.Format("{0} {1} :", Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Total, strTotalUnit), _rptHeaderInfoFont, text14, pageRect, sfr);
                    var totVal = channel.OverallTotal.Data.ToString("F", d2);
                    text4 = RenderParagraph(totVal, _rptHeaderInfoFont, text4, pageRect, sfr);
                }
                else
                {
                    // Empty strings are still drawn so text14 and text4 advance one line, keeping
                    // the column header position below the same whether a total exists or not.
                    text14 = RenderParagraph(string.Empty, _rptHeaderInfoFont, text14, pageRect, sfr);
                    text4 = RenderParagraph(string.Empty, _rptHeaderInfoFont, text4, pageRect, sfl);
                }

                // The column header goes 10 points below the total line. With y = 86, text4 ends
                // at 157 after its draw, so the header titles sit at 167 and their unit line at
                // 176, just above the first row at 186.
                BuildReportColumnHeader(72, (text4.Y + 10), ShUnitStr, calShUnitStr, displayTotal);

                if (channel.IntervalSummaries != null)
                {
                    foreach (var summary in channel.IntervalSummaries)
                    {
                        // Render the channel values
                        # region Column Data

                        text01 = RenderParagraph(summary.TimeStamp.ToString(dateFormat, _culture.DateTimeFormat),
                                                 _rptDataFont, text01, pageRect, sfl);
                        // A maximum stamped DateTime.MinValue, or a minimum stamped
                        // DateTime.MaxValue, is treated as an interval without data and leaves the
                        // cell blank; the row still advances.
                        if (summary.Maximum != null && summary.Maximum.TimeStamp != DateTime.MinValue)
                        {
                            var maxval = summary.Maximum.Data.ToString("F", d1);
                            text31 = RenderParagraph(maxval, _rptDataFont, text31, pageRect, sfr);
                            text311 = RenderParagraph(summary.Maximum.TimeStamp.ToString(_timeOnlyFormat, _culture.DateTimeFormat),
                                                      _rptDataFont, text311, pageRect, sfr);
                        }
                        else
                        {
                            text31 = RenderParagraph(string.Empty, _rptDataFont, text31, pageRect, sfr);
                            text311 = RenderParagraph(string.Empty, _rptDataFont, text311, pageRect, sfr);
                        }

                        if (summary.Minimum != null && summary.Minimum.TimeStamp != DateTime.MaxValue)
                        {
                            var minval = summary.Minimum.Data.ToString("F", d1);
                            text32 = RenderParagraph(minval, _rptDataFont, text32, pageRect, sfr);
                            text33 = RenderParagraph(summary.Minimum.TimeStamp.ToString(_timeOnlyFormat, _culture.DateTimeFormat),
                                                     _rptDataFont, text33, pageRect, sfr);
                        }
                        else
                        {
                            text32 = RenderParagraph(string.Empty, _rptDataFont, text32, pageRect, sfr);
                            text33 = RenderParagraph(string.Empty, _rptDataFont, text33, pageRect, sfr);
                        }

                        // Average and total cells are filled only when both the minimum and
                        // maximum stamps show real data for the interval.
                        if (summary.Average != null && summary.Minimum.TimeStamp != DateTime.MaxValue && summary.Maximum.TimeStamp != DateTime.MinValue)
                        {
                            var avgval = summary.Average.Data.ToString("F", d1);
                            text34 = RenderParagraph(avgval, _rptDataFont, text34, pageRect, sfr);
                        }
                        else
                        {
                            text34 = RenderParagraph(string.Empty, _rptDataFont, text34, pageRect, sfr);
                        }

                        bool dt = false;

                        if (channel.HasTotal)
                        {
                            displayTotal = true;

                            if (summary.Total != null && summary.Minimum.TimeStamp != DateTime.MaxValue && summary.Maximum.TimeStamp != DateTime.MinValue)
                            {
                                if ((channel.ChannelTypeId == ChannelType.SalTotalizer) ||
                                    (channel.ChannelTypeId == ChannelType.ConTotalizer) ||
                                    (channel.ChannelTypeId == ChannelType.TdsTotalizer) ||
                                    (channel.ChannelTypeId == ChannelType.TurTotalizer) ||
                                    (channel.ChannelTypeId == ChannelType.TotalDisChala) ||
                                    (channel.ChannelTypeId == ChannelType.TotalCl2ChalaAlt) ||
                                    (channel.ChannelTypeId == ChannelType.Turbidity4_ReservoirTotal))
                                {
                                    // Multiplies the stored total in place by the selected power
                                    // of ten. For example, 12.345 with factor Two becomes 1234.5,
                                    // and with SelectedDigit 1 it prints as 1234.5.
                                    summary.Total.Data *= GetScalingFactor();

                                    // From this row on, d2 keeps the user's digit count for the
                                    // rest of this channel; the overall total above was formatted
                                    // before this change.
                                    d2.NumberDecimalDigits = _selectedDigit;
                                }
                                
                                var totval = summary.Total.Data.ToString("F", d2);
                                text35 = RenderParagraph(totval, _rptDataFont, text35, pageRect, sfr);
                                dt =  true;
                            }
                        }

                        // A blank total cell is drawn whenever no value was drawn, so the total
                        // column rectangle advances in step with the other columns.
                        if (dt == false)
                        {
                            text35 = RenderParagraph(string.Empty, _rptDataFont, text35, pageRect, sfr);
                        }
                        // Once a row's bottom passes 740 the table continues on a new page. All
                        // row rectangles restart at 85, and the column header is repeated 25
                        // points above, at 60; the title block is not drawn on these pages.
                        if (text01.Bottom > 740)
                        {
                            _pdf.NewPage();

                            text01.Y = 85;
                            text31.Y = 85;
                            text311.Y = 85;
                            text32.Y = 85;
                            text33.Y = 85;
                            text34.Y = 85;
                            text35.Y = 85;

                            BuildReportColumnHeader(72, (text01.Y - 25), ShUnitStr, calShUnitStr, displayTotal);

                        }
                        #endregion
                    }
                }
		        // add new page to render the next channel
                if (i >= SelectedChannels.Count) 
                    continue;

                _pdf.NewPage();

                // reset value
                text0.Y = 101;

                text11.Y = 116;
                text1.Y = 116;
                text21.Y = 116;

                text12.Y = 126;
                text2.Y = 126;
                text22.Y = 126;

                text13.Y = 136;
                text3.Y = 136;
                
                text14.Y = 146;
                text4.Y = 146;

                text01.Y = y0 + 100;
                text31.Y = y0 + 100;
                text311.Y = y0 + 100;
                text32.Y = y0 + 100;
                text33.Y = y0 + 100;
                text34.Y = y0 + 100;
                text35.Y = y0 + 100;
                    
                BuildReportHeader();
            }
		}

        private void BuildReportColumnHeader(double x, double y, string strUnit, string strTotalUnit, bool  displayTotal)
        {
            var sfr = new StringFormat { Alignment = HorizontalAlignment.Right };
            var sfl = new StringFormat { Alignment = HorizontalAlignment.Left };
            
            var xpos = x; var ypos = y;

			// Show the site TimeZone information only if the selected site is Sigma_950 as we're not capturing the TimeZone info for other InstrumentModels.
			if(string.IsNullOrEmpty(timeZone) && SiteSelViewModel != null && SiteSelViewModel.CurrentSelectionsManager != null && SiteSelViewModel.CurrentSelectionsManager.Site.InstrumentTypeId == (int)InstrumentType.Sigma950)
			{
				// The time zone is taken from the first measurement record of the site and shown
				// in parentheses after the Date title and under both time columns. It is looked up
				// only for sites whose instrument type is Sigma950 and only while timeZone is
				// still empty.
				timeZone = SiteSelViewModel.CurrentSelectionsManager.Site.MeasurementData.FirstOrDefault().TimeZoneID;
				timeZone = " (" + timeZone+ ")";
			}

            // Draw the Channel Column Header
            var text00 = new Rect(xpos, ypos, 70, 22);//Date Col Header
			_pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Date + timeZone, _rptColumnHeaderFont, _fontColor, text00, sfl);
			
            var text30 = new Rect((xpos + MaxvalX), ypos, 60, 22);//Max Val Col Header
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Maximum, _rptColumnHeaderFont, _fontColor, text30, sfr);
            var text301 = new Rect((xpos + MaxvalX), (ypos + 9), 60, 22);//Max Val Unit Header
            _pdf.DrawString(strUnit, _rptColumnHeaderFont, _fontColor, text301, sfr);

            var text31 = new Rect((xpos + MaxtimeX), ypos, 70, 22);//Max Time Col Header
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Maximum + " " + Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_MaximumTime, _rptColumnHeaderFont, _fontColor, text31, sfl);
            var text310 = new Rect((xpos + MaxtimeX - 2), (ypos + 9), 60, 22);//Max Time Unit Header
            _pdf.DrawString(timeZone, _rptColumnHeaderFont, _fontColor, text310, sfr);

			var text32 = new Rect((xpos + MinvalX), ypos, 60, 22);//Min Val Col Header
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Minimum, _rptColumnHeaderFont, _fontColor, text32, sfr);
            var text320 = new Rect((xpos + MinvalX), (ypos + 9), 60, 22);//Min Val Unit Header
            _pdf.DrawString(strUnit, _rptColumnHeaderFont, _fontColor, text320, sfr);

            var text33 = new Rect((xpos + MintimeX), ypos, 60, 22);//Min Time Col Header
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Minimum + " " + Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_MinimumTime, _rptColumnHeaderFont, _fontColor, text33, sfl);
			var text330 = new Rect((xpos + MintimeX - 2), (ypos + 9), 60, 22);//MIn Time Unit Header
			_pdf.DrawString(timeZone, _rptColumnHeaderFont, _fontColor, text330, sfr);

			var text34 = new Rect((xpos + 345), ypos, 60, 22);//Avg Col Header
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Average, _rptColumnHeaderFont, _fontColor, text34, sfr);
            var text340 = new Rect((xpos + 345), (ypos + 9), 60, 22);//Avg Val Unit Header
            _pdf.DrawString(strUnit, _rptColumnHeaderFont, _fontColor, text340, sfr);

            // The total column is drawn only for channels that report a total; the other columns
            // are always drawn.
            if (displayTotal == false)
                return;

            var text35 = new Rect((xpos + TotvalX), ypos, 60, 22);//Total Col Header
            _pdf.DrawString(Resources.FSDataDesktop_Reports_DataReports_DataSummaryReportViewModel_Total, _rptColumnHeaderFont, _fontColor, text35, sfr);
            var text350 = new Rect((xpos + 410), (ypos + 9), 60, 22);//Total Val Unit Header
            _pdf.DrawString(strTotalUnit, _rptColumnHeaderFont, _fontColor, text350, sfr);
        }

        /// <summary>
        /// Fixes the line height at 11, draws the text, and returns a copy moved down by that
        /// height. Callers must store the returned rectangle to advance; the rectangle passed in is
        /// left unchanged.
        /// </summary>
        private Rect RenderParagraph(String text, Font font, Rect rect, Rect rectPage, StringFormat sf)
		{
            rect.Height = 11;
            _pdf.DrawString(text, font, _fontColor, rect, sf);
			rect.Offset(0, rect.Height);
            return rect;
		}

		private void AddPageFooters()
		{
            var sfc = new StringFormat { Alignment = HorizontalAlignment.Center };
			
			// Runs over every page that exists when it is called, switching CurrentPage so each
			// draw lands on that page.
			for (int ix = 0; ix < _pdf.Pages.Count; ix++)
			{
				// Render the footer
				_pdf.CurrentPage = ix;
				var footerRect = _pdf.PageRectangle;

				// Page numbers are one-based, so the third page is labelled "- 3 -", centered 48
				// points above the page's bottom edge.
				var text = String.Format("- {0} -", ix + 1);

                // Page number
                footerRect.Y = footerRect.Bottom - 48;
                _pdf.DrawString(text, _rptReportFooterFont, _fontColor, footerRect, sfc);

                // Report create date
                footerRect.X = 460;
                footerRect.Y = 743;
				_pdf.DrawString(_reportCreateTime.ToString(_dateTimeFormat, _culture.DateTimeFormat), _rptReportFooterFont, _fontColor, footerRect);
			}
		}

		protected override void OnCurrentSiteChanged()
		{
			// A new site invalidates the channel nodes checked so far, so the selection is cleared
			// after the base class handles the change.
			base.OnCurrentSiteChanged();

			// remove previously selected sites
			SelectedChannels.Clear();
		}

		protected sealed override void OnTimeRangeChanged()
		{
			try
			{
                // Without a site or without any measurement data there is nothing to report, so
                // the command is disabled.
                if (SelectedSite == null || SelectedSite.MeasurementData == null || SelectedSite.MeasurementData.Count == 0)
                {
                    _recordsInRange = false;
                    return;
                }

                // Bounds are inclusive: a record stamped exactly at RangeStart or at RangeEnd
                // counts as in range.
                _recordsInRange = SelectedSite.MeasurementData.Any(x => x.InstrumentTime >= RangeStart && x.InstrumentTime <= RangeEnd);
			}
			finally
			{
                // Runs on every path, including the early return, so bindings refresh all
                // properties (a null name stands for all) and the command state is re-evaluated.
                OnPropertyChanged((string)null);
                ((DelegateCommand)CreateReportCommand).RaiseCanExecuteChanged();
			}
		}
        #endregion

        private DataSummaryRptHelper.Summary GetStatistics(List<DataSummaryRptHelper.ChannelInfo> chanList)
		{
            if (chanList.Count < 1)
                return null;

			// Ranges longer than 48 hours give daily intervals; a three-day range is daily, and
			// exactly 48 hours is hourly.
			var timeRange = RangeEnd - RangeStart;
		    var stype = (timeRange.TotalHours > 48) ? DataSummaryRptHelper.Summary.eSummaryType.Daily : DataSummaryRptHelper.Summary.eSummaryType.Hourly;
            return DataSummaryRptHelper.GetReportData(RangeStart, RangeEnd, MeasurementsManager.Measurements, stype, chanList, true, _selectedDisplayUnit);
        }

        public List<MeasurementUnitTypeComparable> DisplayUnitList { get; set; }

        public MeasurementUnitTypeComparable SelectedDisplayUnit
        {
            get
            {
                // Looks up the list entry for the current unit, so the binding gets the same
                // instance that sits in DisplayUnitList.
                var retValue = DisplayUnitList.Where(x => x.MeasurementUnit == _selectedDisplayUnit).FirstOrDefault();
                _selectedDisplayUnit = retValue.MeasurementUnit;

                return retValue;
            }
            set
            {
                // Raises change notification only when the unit actually changes; the new unit is
                // used by the next GetStatistics call.
                if (_selectedDisplayUnit == value.MeasurementUnit)
                {
                    return;
                }

                _selectedDisplayUnit = value.MeasurementUnit;
                OnPropertyChanged("SelectedDisplayUnit");
            }
        }

        public List<ScalingFactorTypeComparable> TotalizerScalingFactorTypeList { get; private set; }

        public ScalingFactorTypeComparable SelectedScalingFactor
        {
            get
            {
                // Returns the entry of TotalizerScalingFactorTypeList that matches the current
                // factor, so the selector can show it as selected.
                var retValue = TotalizerScalingFactorTypeList.Where(x => x.ScalingFactorTypeUnit == _selectedScalingFactor).FirstOrDefault();
                _selectedScalingFactor = retValue.ScalingFactorTypeUnit;

                return retValue;
            }
            set
            {
                if (_selectedScalingFactor == value.ScalingFactorTypeUnit)
                {
                    return;
                }

                _selectedScalingFactor = value.ScalingFactorTypeUnit;
                OnPropertyChanged("SelectedScalingFactor");
            }
        }

        public int SelectedDigit
        {
            get { return _selectedDigit; }
            set
            {
                // Notifies on every set, even when the value is the same; the value is read only
                // when totalizer rows are formatted.
                _selectedDigit = value;
                OnPropertyChanged("SelectedDigit");
            }
        }

        private void LoadTotalizerInfo()
        {
            // The five volume units offered for the report's display unit.
            DisplayUnitList = new List<MeasurementUnitTypeComparable>
                                {
                                    new MeasurementUnitTypeComparable(MeasurementUnitType.Gallon),
                                    new MeasurementUnitTypeComparable(MeasurementUnitType.ImperialGallon),
                                    new MeasurementUnitTypeComparable(MeasurementUnitType.CubicMeter),
                                    new MeasurementUnitTypeComparable(MeasurementUnitType.Liter),
                                    new MeasurementUnitTypeComparable(MeasurementUnitType.MegaLiter)                                    
                                };


            // The eight scaling factors offered for totalizer totals; GetScalingFactor maps each
            // to its multiplier.
            TotalizerScalingFactorTypeList = new List<ScalingFactorTypeComparable>
                                                 {
                                                     new ScalingFactorTypeComparable(ScalingFactorType.Zero), 
                                                     new ScalingFactorTypeComparable(ScalingFactorType.One), 
                                                     new ScalingFactorTypeComparable(ScalingFactorType.Two), 
                                                     new ScalingFactorTypeComparable(ScalingFactorType.Three), 
                                                     new ScalingFactorTypeComparable(ScalingFactorType.Four), 
                                                     new ScalingFactorTypeComparable(ScalingFactorType.Five), 
                                                     new ScalingFactorTypeComparable(ScalingFactorType.Six), 
                                                     new ScalingFactorTypeComparable(ScalingFactorType.MinusOne)
                                                 };
        }

        /// <summary>
        /// Maps the selected factor to a power of ten: Zero gives 1, One gives 10, up to Six giving
        /// 1,000,000, and MinusOne gives 0.1. Any other value keeps the initial 1.
        /// </summary>
        private double GetScalingFactor()
        {
            double factor = 1;
            switch (_selectedScalingFactor)
            {
                case ScalingFactorType.Zero:
                    factor = 1;
                    break;
                case ScalingFactorType.One:
                    factor = 10;
                    break;
                case ScalingFactorType.Two:
                    factor = 100;
                    break;
                case ScalingFactorType.Three:
                    factor = 1000;
                    break;
                case ScalingFactorType.Four:
                    factor = 10000;
                    break;
                case ScalingFactorType.Five:
                    factor = 100000;
                    break;
                case ScalingFactorType.Six:
                    factor = 1000000;
                    break;
                case ScalingFactorType.MinusOne:
                    factor = .1;
                    break;
            }

            return factor;
        }
	}
    

}
