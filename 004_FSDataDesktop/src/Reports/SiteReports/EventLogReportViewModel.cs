/*
 * Builds a PDF event log report for the selected site and passes it to DisplayReport. The site's
 * event log records are copied when the site changes, then narrowed to the selected time range in
 * OnTimeRangeChanged, which also refreshes whether CreateReportCommand can run. Running the
 * command groups the in-range records into per-type counts and draws a fresh document in order:
 * header, summary of counts, column headings, then one row per record, adding pages as rows pass a
 * fixed bottom limit. The document and the cached time zone suffix are per-report state that the
 * drawing methods share, so those methods only work while OnCreateReport holds _pdf.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF.Pdf;
using Garlavia.Melmedor.CommonDialogs;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;

namespace FSDataDesktop.Reports.SiteReports
{
    /// <summary>
    /// CreationPolicy.Shared makes MEF hand out one instance per container, so the cached records
    /// and filters are shared by every importer.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class EventLogReportViewModel : ReportViewModelBase
    {
        /// <summary>
        /// Non-null only inside OnCreateReport; every Build and Render method draws into it.
        /// </summary>
        private C1PdfDocument _pdf;
        /// <summary>
        /// Captured once at construction and used to format all dates and counts in the report.
        /// </summary>
        private readonly CultureInfo _cultureInfo = CultureManager.UICulture;
        /// <summary>
        /// Full copy of the selected site's event log; null when no site is selected.
        /// </summary>
        private ICollection<EventLogRecord> _eventLogRecords;
        /// <summary>
        /// Subset of _eventLogRecords inside the selected time range; null when there are no
        /// records at all.
        /// </summary>
        private ICollection<EventLogRecord> _filteredEventLogRecords;
        /// <summary>
        /// Per-type counts built for one report; cleared whenever the time range changes.
        /// </summary>
        private IList<EventType> _filteredEventTypes;
        private readonly string _dateTimeFormat;
        private ICommand _createReportCommand;
        private readonly Color _fontColor = Colors.Black;
        private readonly Font _rptHeaderFont = new Font("Helvetica", 14.0, PdfFontStyle.Bold);
        private readonly Font _rptSubHeaderFont = new Font("Helvetica", 10.0, PdfFontStyle.Bold);
        private readonly Font _rptHeaderInfoFont = new Font("Helvetica", 10.0, PdfFontStyle.Regular);
        private readonly Font _rptDataFont = new Font("Helvetica", 8.0, PdfFontStyle.Regular);

        /// <summary>
        /// Column heading suffix, reset at the start of each report so it is looked up again for
        /// the current site.
        /// </summary>
        private string timeZone = string.Empty;

        public string ViewName
        {
            get
            {
                return Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_SiteReports_EventLogReportView_ReportTitle;
            }
        }

        public EventLogReportViewModel()
        {
            // Loads the records first, then sets the site context and initializes the time range
            // selector.
            InitializeEventLog();
            Context = CurrentSelectionsContextsEnum.Site;
            TimeRangeSelViewModel.Initialize(CurrentSelectionsManager, Context);
            // Rows and header ranges use the culture's full date and time pattern.
            _dateTimeFormat = _cultureInfo.DateTimeFormat.FullDateTimePattern;
        }

        public ICommand CreateReportCommand
        {
            get
            {
                // Created lazily; its enabled state is only re-evaluated when OnTimeRangeChanged
                // raises CanExecuteChanged.
                return _createReportCommand ?? (_createReportCommand = new DelegateCommand(OnCreateReport, CreateReportEnabled));
            }
        }

        private bool CreateReportEnabled()
        {
            // A report needs at least one record in the selected range.
            if (_filteredEventLogRecords != null && _filteredEventLogRecords.Count > 0)
            {
                return true;
            }

            return false;
        }

        private void OnCreateReport()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // Groups the in-range records by event type text, sorted by that text. For
                // example, records typed Alarm, Power and Alarm give Alarm with 2, then Power with
                // 1.
                _filteredEventTypes = (_filteredEventLogRecords.
                    Where(eventRecord => eventRecord.RecordTime >= RangeStart && eventRecord.RecordTime <= RangeEnd)
                    .GroupBy(eventRecord => eventRecord.EventTypeText).OrderBy(eventType => eventType.Key)
                    .Select(eventType => new EventType
                        {
                            EventTypeText = eventType.Key,
                            EventCount = eventType.Count()
                        })).ToList();

                timeZone = string.Empty;
                _pdf = new C1PdfDocument();

                BuildReportHeader();
                BuildReportSubHeader();
                // The wait cursor is cleared before showing the report; the finally block clears
                // it again if drawing fails.
                Mouse.OverrideCursor = null;
                DisplayReport(_pdf);
            }
            catch (Exception ex)
            {
                // Any failure while building is logged and reported with a generic error box, and
                // no report is shown.
                AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);
                CommonDialog.ShowMessageBox(Application.Current.MainWindow,
                    Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_CreateReportError,
                    Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                _pdf = null;
                Mouse.OverrideCursor = null;
            }
        }

        private void BuildReportHeader()
        {
            // Rect is a struct, so moving this copy does not change the document's page rectangle.
            var pageRect = _pdf.PageRectangle;
            var format = new StringFormat
            {
                Alignment = HorizontalAlignment.Center,
                LineAlignment = VerticalAlignment.Top
            };

            // Fixed vertical layout: title at 30, site id at 47, then either the range at 60, or
            // the location at 60 and the range at 73.
            pageRect.Y = 30.0;
            _pdf.DrawString(String.Format("{0} {1}", SelectedSite.InstrumentModel, ViewName), _rptHeaderFont, _fontColor, pageRect, format);

            pageRect.Y = 47.0;
            _pdf.DrawString(SelectedSite.SiteId, _rptHeaderInfoFont, _fontColor, pageRect, format);

            // Only an exact empty string skips the location line; a null Location takes the else
            // branch.
            if (SelectedSite.Location == String.Empty)
            {
                pageRect.Y = 60.0;
                _pdf.DrawString(String.Format("{0} - {1}", RangeStart.ToString(_dateTimeFormat, _cultureInfo), RangeEnd.ToString(_dateTimeFormat, _cultureInfo)),
                    _rptHeaderInfoFont, _fontColor, pageRect, format);
            }
            else
            {
                pageRect.Y = 60.0;
                _pdf.DrawString(SelectedSite.Location, _rptHeaderInfoFont, _fontColor, pageRect, format);

                pageRect.Y = 73.0;
                _pdf.DrawString(String.Format("{0} - {1}", RangeStart.ToString(_dateTimeFormat, _cultureInfo), RangeEnd.ToString(_dateTimeFormat, _cultureInfo)),
                    _rptHeaderInfoFont, _fontColor, pageRect, format);
            }
        }

        private void BuildReportSubHeader()
        {
            var pageRect = _pdf.PageRectangle;
            var sf = new StringFormat
            {
                Alignment = HorizontalAlignment.Right,
                LineAlignment = VerticalAlignment.Center
            };

            pageRect.X = 29.0;
            pageRect.Y = 90.0;

            if (_filteredEventTypes != null && _filteredEventTypes.Count > 0)
            {
                _pdf.DrawString(Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Summary, _rptSubHeaderFont, _fontColor, pageRect);
                // Label and count are both right-aligned: the label ends at x 129 and the count
                // ends at x 160.
                var pageRect2 = new Rect(29.0, 100.0, 100.0, 22.0);
                _pdf.DrawString(String.Format("{0}:", Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_TotalEvents), _rptDataFont, _fontColor, pageRect2, sf);

                pageRect2.X = 110.0;
                pageRect2.Width = 50.0;
                // The total is the sum of the per-type counts. With Alarm 2 and Power 1 it prints
                // 3, in red.
                int eventCounnt = _filteredEventTypes.Sum(o => o.EventCount);
                _pdf.DrawString(eventCounnt.ToString(_cultureInfo), _rptDataFont, Colors.Red, pageRect2, sf);

                var pageRectangle = _pdf.PageRectangle;
                var paraBottom = new Rect(29.0, 120.0, 100.0, 22.0);
                var paraEventBottom = new Rect(110.0, 120.0, 50.0, 22.0);

                // Each type adds one 11-point line to both columns, starting at y 120. With two
                // types the rectangles end with tops at 142.
                foreach (var type in _filteredEventTypes)
                {
                    paraBottom = RenderSubHeaderParagraph(String.Format("{0}:", type.EventTypeText), _rptDataFont, paraBottom, pageRectangle, sf);
                    paraEventBottom = RenderSubHeaderParagraph(type.EventCount.ToString(_cultureInfo), _rptDataFont, paraEventBottom, pageRectangle, sf);
                }

                // Headings go 10 points below the last summary line and rows 25 below it; with
                // tops at 142 that is 152 and 167.
                BuildReportColumnHeader(29.0, paraBottom.Top + 10.0);
                BuildReportData(29.0, paraBottom.Top + 25.0);
            }
            else
            {
                // With no types in range, only the summary title and a no-data message are drawn.
                _pdf.DrawString(Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Summary, _rptSubHeaderFont, _fontColor, pageRect);
                var pageRect2 = new Rect(29.0, 100.0, 100.0, 22.0);
                _pdf.DrawString(Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_NoData, _rptDataFont, _fontColor, pageRect2, sf);
            }
        }

        private void InitializeEventLog()
        {
            if (SelectedSite != null)
            {
                // The site's event log is copied into a list so later filtering works on a fixed
                // snapshot.
                _eventLogRecords = SelectedSite.EventLogData.ToList();
            }
            else
            {
                _eventLogRecords = null;
            }
        }

        protected override void OnCurrentSiteChanged()
        {
            // A new site reloads its records and reapplies the time range, so the command state
            // follows the new site.
            base.OnCurrentSiteChanged();
            InitializeEventLog();
            OnTimeRangeChanged();
        }

        private Rect RenderSubHeaderParagraph(string text, Font font, Rect rect, Rect rectPage, StringFormat sf)
        {
            // Each line is 11 points high; the rectangle is moved down by that height and returned
            // so the caller chains consecutive lines.
            rect.Height = 11;

            _pdf.DrawString(text, font, _fontColor, rect, sf);

            rect.Offset(0, rect.Height);

            return rect;
        }

        private void BuildReportColumnHeader(double x, double y)
        {
            double num = x;
            double top = y;
            var pageRect = _pdf.PageRectangle;

            // The time zone suffix is computed once per report and cached in timeZone, so later
            // pages reuse the first value found; it is added only for instrument type 134.
            if (string.IsNullOrEmpty(timeZone) && SiteSelViewModel != null && SiteSelViewModel.CurrentSelectionsManager != null
                          && SiteSelViewModel.CurrentSelectionsManager.Site.InstrumentTypeId == 134)
            {
                // FirstOrDefault returns null when there is no measurement data; the suffix is
                // then left empty.
                var measurement = SiteSelViewModel.CurrentSelectionsManager.Site.MeasurementData.FirstOrDefault();
                if (measurement != null)
                {
                    timeZone = " (" + measurement.TimeZoneID + ")";
                }
            }

            // Column offsets from x are 0, 95, 190 and 290; BuildReportData uses the same offsets
            // so rows line up under these headings.
            pageRect.X = num;
            pageRect.Y = top;
            _pdf.DrawString(Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Date + timeZone, _rptSubHeaderFont, _fontColor, pageRect);

            pageRect.X = num + 95.0;
            pageRect.Y = top;
            _pdf.DrawString(Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Event, _rptSubHeaderFont, _fontColor, pageRect);

            pageRect.X = num + 190.0;
            pageRect.Y = top;
            _pdf.DrawString(Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Data_1, _rptSubHeaderFont, _fontColor, pageRect);

            pageRect.X = num + 290.0;
            pageRect.Y = top;
            _pdf.DrawString(Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Data_2, _rptSubHeaderFont, _fontColor, pageRect);
        }

        private void BuildReportData(double x, double y)
        {
            var num = _pdf.PageRectangle;
            // Shrinks the page rectangle by x on the left and right, giving rows starting at x;
            // the vertical inset is replaced at once by setting Y and later by the 11-point line
            // height.
            num.Inflate(-x, -390.0);
            num.Y = y;
            var paraBottom = num;
            var paraType = num;
            paraType.X = paraBottom.X + 95.0;
            var paraData1 = num;
            paraData1.X = paraBottom.X + 190.0;
            var paraData2 = num;
            paraData2.X = paraBottom.X + 290.0;
            // Rows come from the filtered list in its stored order, one line per record in each of
            // the four columns.
            foreach (EventLogRecord filteredEventLogRecord in _filteredEventLogRecords)
            {
                paraBottom = RenderParagraph(filteredEventLogRecord.RecordTime.ToString(_dateTimeFormat, _cultureInfo), _rptDataFont, paraBottom, num);
                paraType = RenderParagraph(filteredEventLogRecord.EventTypeText, _rptDataFont, paraType, num);
                paraData1 = RenderParagraph(filteredEventLogRecord.EventData1, _rptDataFont, paraData1, num);
                paraData2 = RenderParagraph(filteredEventLogRecord.EventData2, _rptDataFont, paraData2, num);
                // All four columns advance 11 points per record, so only the date column is
                // checked. The row that passes 740 stays on the old page; then headings are
                // redrawn at y 45 and rows resume at 60.
                if (paraBottom.Bottom > 740.0)
                {
                    _pdf.NewPage();
                    BuildReportColumnHeader(29.0, 45.0);
                    paraBottom.Y = 60.0;
                    paraType.Y = 60.0;
                    paraData1.Y = 60.0;
                    paraData2.Y = 60.0;
                }
            }
        }

        private Rect RenderParagraph(string text, Font font, Rect rect, Rect rectPage)
        {
            // Same line stepping as RenderSubHeaderParagraph, but drawn with default string
            // alignment.
            rect.Height = 11;

            _pdf.DrawString(text, font, _fontColor, rect);
            rect.Offset(0, rect.Height);

            return rect;
        }

        protected sealed override void OnTimeRangeChanged()
        {
            try
            {
                // Any per-type summary belongs to the old range and is dropped.
                _filteredEventTypes = null;
                if (_eventLogRecords == null || _eventLogRecords.Count == 0)
                {
                    _filteredEventLogRecords = null;
                    return;
                }

                // Both range ends are inclusive.
                _filteredEventLogRecords = _eventLogRecords.Where(x => x.RecordTime >= RangeStart && x.RecordTime <= RangeEnd).ToList();
            }
            finally
            {
                // Runs even after the early return, so bindings refresh all properties and the
                // command is re-evaluated in every case.
                OnPropertyChanged(null);
                ((DelegateCommand)CreateReportCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// One summary row: an event type text and how many in-range records have it.
        /// </summary>
        public class EventType
        {
            public string EventTypeText { get; set; }

            public int EventCount { get; set; }
        }
    }
}
