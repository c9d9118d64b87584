/*
 * Builds a PDF history of the selected site's sample log for the chosen time range. The site's log
 * is copied into a list when the view model is created and whenever the site changes. Each
 * time-range change narrows that list to the records inside the range and re-evaluates
 * CreateReportCommand. Running the command creates a new C1PdfDocument in _pdf and draws into it
 * in order: the title block, a summary of total, success and failure counts, the column captions,
 * and one row per record, adding pages as rows fill. It then passes the document to DisplayReport.
 * The drawing methods are called only from OnCreateReport, the one place where _pdf exists.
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
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Service = Microsoft.Practices.ServiceLocation.ServiceLocator;
using Infralution.Localization.Wpf;

namespace FSDataDesktop.Reports.SiteReports
{
    /// <summary>
    /// MEF exports the view model with a shared creation policy, so every importer from the
    /// container gets the same instance along with its log, filter and command state.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SampleHistoryReportViewModel : ReportViewModelBase
    {
        #region Fields


        /// <summary>
        /// Created at the start of OnCreateReport and set back to null in its finally block, so the
        /// Build methods may only run inside that call.
        /// </summary>
        private C1PdfDocument _pdf;
        /// <summary>
        /// Read once when the instance is created; all dates in the report and _dateTimeFormat come
        /// from this culture.
        /// </summary>
        private readonly CultureInfo _cultureInfo = CultureManager.UICulture;

        private readonly Color _fontColor = Colors.Black;
        
        /// <summary>
        /// Sizes are in points: 14 bold for the title, 10 bold for the summary heading and column
        /// captions, 10 regular for the site lines under the title, and 8 for summary figures and
        /// table rows.
        /// </summary>
        private readonly Font _rptHeaderFont = new Font("Helvetica", 14, PdfFontStyle.Bold);
        private readonly Font _rptSubHeaderFont = new Font("Helvetica", 10, PdfFontStyle.Bold);
        private readonly Font _rptHeaderInfoFont = new Font("Helvetica", 10, PdfFontStyle.Regular);
        private readonly Font _rptDataFont = new Font("Helvetica", 8, PdfFontStyle.Regular);

        
        /// <summary>
        /// Every sample log record of the current site, copied into a list; null while no site is
        /// selected.
        /// </summary>
        private ICollection<SampleLogRecord> _sampleLogRecords;
        /// <summary>
        /// Records of _sampleLogRecords whose RecordTime falls between RangeStart and RangeEnd,
        /// both ends included; null when the site has no records at all.
        /// </summary>
        private ICollection<SampleLogRecord> _filteredSampleLogRecords;

        private readonly string _dateTimeFormat;
        private ICommand _createReportCommand;
        /// <summary>
        /// Cleared when each report starts, then filled by the first column header. After that it
        /// holds " (zone)" and is reused for every later header of that report.
        /// </summary>
        private string timeZone = string.Empty;

        #endregion


        public string ViewName
        {
            get { return Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportView_ReportTitle; }
        }

        /// <summary>
        /// Context is set to site level before TimeRangeSelViewModel.Initialize, because that call
        /// receives it; the log is already loaded at that point.
        /// </summary>
        public SampleHistoryReportViewModel()
        {
            InitializeSampleLog();
            Context = CurrentSelectionsContextsEnum.SiteLevel;
            TimeRangeSelViewModel.Initialize(CurrentSelectionsManager, Context);
            _dateTimeFormat = _cultureInfo.DateTimeFormat.FullDateTimePattern;
        }

        #region Commands

        public ICommand CreateReportCommand
        {
            get
            {
                // Created on first read and then cached; OnTimeRangeChanged casts this property to
                // DelegateCommand, so it must keep returning that type.
                return _createReportCommand ?? 
                       (_createReportCommand = new DelegateCommand(OnCreateReport, CreateReportEnabled));
            }
        }

        private bool CreateReportEnabled()
        {
            // A report can only be started when filtering left at least one record, so the drawing
            // code always gets a non-null, non-empty list.
            return _filteredSampleLogRecords != null && _filteredSampleLogRecords.Count > 0;
        }

        /// <summary>
        /// The wait cursor is cleared before DisplayReport, so the shown report is not under it.
        /// Any exception is logged and reported in a message box, and the finally block drops the
        /// document and restores the cursor in both cases.
        /// </summary>
        private void OnCreateReport()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // Cleared so that the first column caption of this report looks the zone up again,
                // for example after the site has changed.
                timeZone = string.Empty;
                _pdf = new C1PdfDocument();
                BuildReportHeader();
                BuildReportSubHeader();
                Mouse.OverrideCursor = null;
                DisplayReport(_pdf);
            }
            catch (Exception ex)
            {
                AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);
                CommonDialog.ShowMessageBox(Application.Current.MainWindow, Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_CreateReportError, Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                _pdf = null;
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Draws the centred title block: the title at Y 30, the site id at 47, then either the
        /// range at 60, or the location at 60 and the range at 73. Nothing is drawn when no site is
        /// selected.
        /// </summary>
        private void BuildReportHeader()
        {
            if (SelectedSite == null)
                return;

            Rect rect = _pdf.PageRectangle;

            StringFormat fmt = new StringFormat();
            fmt.Alignment = HorizontalAlignment.Center;
            fmt.LineAlignment = VerticalAlignment.Top;

            rect.Y = 30;
            _pdf.DrawString(string.Format("{0} {1}", SelectedSite.InstrumentModel, ViewName), _rptHeaderFont, _fontColor, rect, fmt);
            rect.Y = 47;
            _pdf.DrawString(SelectedSite.SiteId, _rptHeaderInfoFont, _fontColor, rect, fmt);

            // Only an exactly empty location drops its line; any other value, null included, takes
            // the else branch.
            if (SelectedSite.Location == string.Empty)
            {
                rect.Y = 60;
                _pdf.DrawString(string.Format("{0} - {1}", RangeStart.ToString(_dateTimeFormat, _cultureInfo), RangeEnd.ToString(_dateTimeFormat, _cultureInfo)), _rptHeaderInfoFont, _fontColor, rect, fmt);
            }
            else
            {
                rect.Y = 60;
                _pdf.DrawString(SelectedSite.Location, _rptHeaderInfoFont, _fontColor, rect, fmt);
                rect.Y = 73;
                _pdf.DrawString(string.Format("{0} - {1}", RangeStart.ToString(_dateTimeFormat, _cultureInfo), RangeEnd.ToString(_dateTimeFormat, _cultureInfo)), _rptHeaderInfoFont, _fontColor, rect, fmt);
            }
        }

        private void BuildReportSubHeader()
        {
            Rect rect = _pdf.PageRectangle;

            StringFormat fmt = new StringFormat();
            fmt.Alignment = HorizontalAlignment.Right;
            fmt.LineAlignment = VerticalAlignment.Center;

            // Labels are right-aligned in 100-wide boxes from X 29, and values are right-aligned
            // in 50-wide boxes from X 105. Both therefore end at a fixed edge, X 129 for labels
            // and X 155 for values.
            rect.X = 29;
            rect.Y = 90;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_Summary, _rptSubHeaderFont, _fontColor, rect);

            if (_filteredSampleLogRecords.Count == 0)
            {
                rect = new Rect(29, 100, 100, 22);
                _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_NoData, _rptDataFont, _fontColor, rect);
                return;
            }

            //get sample log record summary info

            int eventsTotal = _filteredSampleLogRecords.Count;
            // SampleTypeId 0 counts as success and 1 as failure; records with any other id add
            // only to the total.
            int eventsSuccess = _filteredSampleLogRecords.Count(x => x.SampleTypeId == 0);
            int eventsFailure = _filteredSampleLogRecords.Count(x => x.SampleTypeId == 1);


            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_Summary, _rptSubHeaderFont, _fontColor, rect);

            rect = new Rect(29, 100, 100, 22);
            _pdf.DrawString(string.Format("{0}:", Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_TotalEvents), _rptDataFont, _fontColor, rect, fmt);
            rect = new Rect(105, 100, 50, 22);
            _pdf.DrawString(eventsTotal.ToString(CultureManager.UICulture), _rptDataFont, Colors.Red, rect, fmt);


            rect = new Rect(29, 110, 100, 22);
            _pdf.DrawString(string.Format("{0}:", Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_SampleSuccess), _rptDataFont, _fontColor, rect, fmt);
            rect = new Rect(105, 110, 50, 22);
            _pdf.DrawString(eventsSuccess.ToString(CultureManager.UICulture), _rptDataFont, _fontColor, rect, fmt);

            // The failure line is drawn only when there is at least one failure, and the table
            // moves down 10 points to make room: captions at 140 and rows at 155, instead of 130
            // and 145.
            if (eventsFailure > 0)
            {                
                rect = new Rect(29, 120, 100, 22);
                _pdf.DrawString(string.Format("{0}:", Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_SampleFailed), _rptDataFont, _fontColor, rect, fmt);
                rect = new Rect(105, 120, 50, 22);
                _pdf.DrawString(eventsFailure.ToString(CultureManager.UICulture), _rptDataFont, _fontColor, rect, fmt);

                BuildReportColumnHeader(29, 140);
                BuildReportData(29, 155);
            }
            else
            {
                BuildReportColumnHeader(29, 130);
                BuildReportData(29, 145);
            }
        }

        /// <summary>
        /// Draws the six column captions at the given origin. The offsets 0, 95, 190, 290, 390 and
        /// 490 must match the cell offsets in BuildReportData. It is called once for the first page
        /// and again for each added page.
        /// </summary>
        private void BuildReportColumnHeader(double x, double y)
        {
            double fieldX = x;
            double fieldY = y;

            Rect rect = _pdf.PageRectangle;

            // The zone is looked up only while timeZone is empty, and only for a site whose
            // InstrumentTypeId is 134. The first measurement's TimeZoneID, in parentheses, is then
            // appended to the date caption; if the site has no measurements the caption stays
            // plain.
            if (string.IsNullOrEmpty(timeZone) && SiteSelViewModel != null
               && SiteSelViewModel.CurrentSelectionsManager != null
               && SiteSelViewModel.CurrentSelectionsManager.Site.InstrumentTypeId == 134)
            {
                var firstMeasurement = SiteSelViewModel.CurrentSelectionsManager.Site.MeasurementData.FirstOrDefault();
                if (firstMeasurement != null)
                    timeZone = " (" + firstMeasurement.TimeZoneID + ")";
            }

            rect.X = fieldX;
            rect.Y = fieldY;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_Date + timeZone, _rptSubHeaderFont, _fontColor, rect);

            rect.X = fieldX + 95;
            rect.Y = fieldY;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_Event, _rptSubHeaderFont, _fontColor, rect);

            rect.X = fieldX + 190;
            rect.Y = fieldY;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_SampleNumber, _rptSubHeaderFont, _fontColor, rect);

            rect.X = fieldX + 290;
            rect.Y = fieldY;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_BottleNumber, _rptSubHeaderFont, _fontColor, rect);

            rect.X = fieldX + 390;
            rect.Y = fieldY;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_VolumeMilliLiters, _rptSubHeaderFont, _fontColor, rect);

            rect.X = fieldX + 490;
            rect.Y = fieldY;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_ProgramName, _rptSubHeaderFont, _fontColor, rect);
        }

        /// <summary>
        /// Each column has its own Rect, which RenderParagraph moves down by the same height after
        /// every cell. All six columns therefore stay level, and the date column's Bottom stands
        /// for the whole row.
        /// </summary>
        private void BuildReportData(double x, double y)
        {
            if (_filteredSampleLogRecords.Count == 0)
                return;

            Rect rectPage = _pdf.PageRectangle;
            // Negative Inflate shrinks the page rectangle by x on the left and right and by 390 at
            // the top and bottom. Y is then set to the first row, and RenderParagraph sets the
            // height of each row.
            rectPage.Inflate(-x, -390);
            rectPage.Y = y;

            Rect recDate = rectPage;

            Rect recEvent = rectPage;
            recEvent.X = recDate.X + 95;

            Rect recSampleNumber = rectPage;
            recSampleNumber.X = recDate.X + 190;

            Rect recBottleNumber = rectPage;
            recBottleNumber.X = recDate.X + 290;

            Rect recVolume = rectPage;
            recVolume.X = recDate.X + 390;

            Rect recProgram = rectPage;
            recProgram.X = recDate.X + 490;

            foreach (var data in _filteredSampleLogRecords)
            {
                recDate = RenderParagraph(data.RecordTime.ToString(_dateTimeFormat, _cultureInfo), _rptDataFont, recDate, rectPage);
                recEvent = RenderParagraph(data.SampleTypeText, _rptDataFont, recEvent, rectPage);
                recSampleNumber = RenderParagraph(data.SampleNumber.ToString(CultureManager.UICulture), _rptDataFont, recSampleNumber, rectPage);
                recBottleNumber = RenderParagraph(data.BottleNumber.ToString(CultureManager.UICulture), _rptDataFont, recBottleNumber, rectPage);
                string volume = string.Empty;
                // A record without a volume leaves that cell blank.
                if (data.VolumeMl != null)
                {
                    volume = data.VolumeMl.Value.ToString(CultureManager.UICulture);
                }
                recVolume = RenderParagraph(volume, _rptDataFont, recVolume, rectPage);
                recProgram = RenderParagraph(data.CustomProgramName, _rptDataFont, recProgram, rectPage);

                // When the next slot's Bottom passes 740, a page is added, captions are redrawn at
                // Y 45 and rows restart at 60. For example, with rows 11 high starting at Y 145,
                // one row leaves recDate at Y 156 with Bottom 167.
                if (recDate.Bottom > 740)
                {
                    _pdf.NewPage();
                    BuildReportColumnHeader(29, 45);
                    recDate.Y = 60;
                    recEvent.Y = 60;
                    recSampleNumber.Y = 60;
                    recBottleNumber.Y = 60;
                    recVolume.Y = 60;
                    recProgram.Y = 60;
                }
            }
        }

        #endregion

        #region Initialize

        private void InitializeSampleLog()
        {
            // ToList takes a snapshot of the site's log at this point; filtering later works on
            // this copy.
            _sampleLogRecords = SelectedSite == null ? null : SelectedSite.SampleLogData.ToList();
        }

        /// <summary>
        /// The log is reloaded after the base handler runs. The filtered list is then rebuilt
        /// from the new log for the current time range.
        /// </summary>
        protected override void OnCurrentSiteChanged()
        {
            // The log is reloaded only after the base handler has run, and the filter is rebuilt
            // from it for the current range.
            base.OnCurrentSiteChanged();
            InitializeSampleLog();
            OnTimeRangeChanged();
        }

        #endregion

        #region Misc

        /// <summary>
        /// Draws the text in an 11-point-high strip at the rect's position and returns the rect
        /// moved down by that height, ready for that column's next row.
        /// </summary>
        private Rect RenderParagraph(string text, Font font, Rect rect, Rect rectPage)
        {
            rect.Height = 11;
            _pdf.DrawString(text, font, _fontColor, rect);
            rect.Offset(0, rect.Height);
            return rect;
        }

        #endregion

        #region Events



        /// <summary>
        /// The finally block raises the property change and re-evaluates the command even on the
        /// early return, so the command turns off when the site has no records.
        /// </summary>
        protected sealed override void OnTimeRangeChanged()
        {
            try
            {
                if (_sampleLogRecords == null || _sampleLogRecords.Count == 0)
                {
                    _filteredSampleLogRecords = null;
                    return;
                }

                _filteredSampleLogRecords = _sampleLogRecords
                    .Where(x => x.RecordTime >= RangeStart && x.RecordTime <= RangeEnd)
                    .ToList();
            }
            finally
            {
                OnPropertyChanged();
                ((DelegateCommand)CreateReportCommand).RaiseCanExecuteChanged();
            }
        }


        #endregion
    }
}
