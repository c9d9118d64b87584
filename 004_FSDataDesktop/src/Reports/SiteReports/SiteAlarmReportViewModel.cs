/*
 * Builds a PDF list of the selected site's alarm log for the chosen time range. The log is copied
 * into a list at construction and on each site change, and each time-range change narrows it to
 * records inside the range and re-evaluates CreateReportCommand. Running the command draws a title
 * block, four column captions and one row per alarm into a new C1PdfDocument, repeating the
 * captions on every added page. It then hands the document to DisplayReport. Alarm type, state and
 * measured value are turned into text by value converters.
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
using Garlavia.Melmedor.Infrastructure.ValueConverters;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Service = Microsoft.Practices.ServiceLocation.ServiceLocator;
using Infralution.Localization.Wpf;

namespace FSDataDesktop.Reports.SiteReports
{
    /// <summary>
    /// Shared MEF export: the container gives every importer the same instance and state.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SiteAlarmReportViewModel : ReportViewModelBase
    {
        #region Fields

        /// <summary>
        /// Exists only while OnCreateReport runs; every drawing method writes to it.
        /// </summary>
        private C1PdfDocument _pdf;
        private readonly CultureInfo _cultureInfo = CultureManager.UICulture;

        private readonly Color _fontColor = Colors.Black;
        private readonly Font _rptHeaderFont = new Font("Helvetica", 14, PdfFontStyle.Bold);
        private readonly Font _rptSubHeaderFont = new Font("Helvetica", 11, PdfFontStyle.Bold);
        private readonly Font _rptHeaderInfoFont = new Font("Helvetica", 10, PdfFontStyle.Regular);
        private readonly Font _rptDataFont = new Font("Helvetica", 8, PdfFontStyle.Regular);

        private ICollection<AlarmLogRecord> _alarmLogRecords;
        /// <summary>
        /// Records of _alarmLogRecords whose RecordTime lies between RangeStart and RangeEnd, both
        /// ends included. It is null when the site has no alarms, which keeps the command disabled.
        /// </summary>
        private ICollection<AlarmLogRecord> _filteredAlarmLogRecords;

        private readonly string _dateTimeFormat;
        private ICommand _createReportCommand;
        /// <summary>
        /// Filled by the first column header of each report that qualifies, then reused on every
        /// page of that report.
        /// </summary>
        private string timeZone = string.Empty;

        #endregion

        public string ViewName
        {
            get { return Resources.FSDataDesktop_Reports_SiteReports_SiteAlarmReportView_ReportTitle; }
        }

        /// <summary>
        /// Context is set to site level before it is passed to TimeRangeSelViewModel.Initialize.
        /// </summary>
        public SiteAlarmReportViewModel()
        {
            InitializeAlarmLog();
            Context = CurrentSelectionsContextsEnum.SiteLevel;
            TimeRangeSelViewModel.Initialize(CurrentSelectionsManager, Context);
            _dateTimeFormat = _cultureInfo.DateTimeFormat.FullDateTimePattern;
        }

        #region Commands

        public ICommand CreateReportCommand
        {
            get
            {
                // Cached after first read; OnTimeRangeChanged casts it to DelegateCommand.
                return _createReportCommand ?? (_createReportCommand = new DelegateCommand(OnCreateReport, CreateReportEnabled));
            }
        }

        private bool CreateReportEnabled()
        {
            // Enables the command only for a non-empty filtered list, so BuildReportData never
            // sees null.
            return _filteredAlarmLogRecords != null && _filteredAlarmLogRecords.Count > 0;
        }
        

        /// <summary>
        /// Failures are logged and shown in a message box. The finally block clears _pdf and the
        /// cursor whether or not drawing succeeded.
        /// </summary>
        private void OnCreateReport()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                _pdf = new C1PdfDocument();
                // Cleared so the first caption of this report looks the zone up afresh.
                timeZone = string.Empty;
                BuildReportHeader();
                // There is no summary block: captions go at Y 110 and rows start at 125, below the
                // title block, whose last line is drawn at Y 73 at most.
                BuildReportColumnHeader(32, 110);
                BuildReportData(32, 125);
                Mouse.OverrideCursor = null;
                DisplayReport(_pdf);
            }
            catch (Exception ex)
            {
                AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);
                CommonDialog.ShowMessageBox(Application.Current.MainWindow, Resources.FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_CreateReportError,
                    Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                _pdf = null;
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Centred title block: title at Y 30, site id at 47, then the range at 60, or the location
        /// at 60 and the range at 73. Nothing is drawn without a selected site.
        /// </summary>
        private void BuildReportHeader()
        {
            if (SelectedSite == null)
                return;

            Rect rectPage = _pdf.PageRectangle;

            StringFormat fmt = new StringFormat();
            fmt.Alignment = HorizontalAlignment.Center;
            fmt.LineAlignment = VerticalAlignment.Top;

            rectPage.Y = 30;
            _pdf.DrawString(string.Format("{0} {1}", SelectedSite.InstrumentModel, ViewName), _rptHeaderFont, _fontColor, rectPage, fmt);
            rectPage.Y = 47;
            _pdf.DrawString(SelectedSite.SiteId, _rptHeaderInfoFont, _fontColor, rectPage, fmt);

            // Only an exactly empty location skips its line; null goes to the else branch.
            if (SelectedSite.Location == string.Empty)
            {
                rectPage.Y = 60;
                _pdf.DrawString(string.Format("{0} - {1}", RangeStart.ToString(_dateTimeFormat, _cultureInfo), RangeEnd.ToString(_dateTimeFormat, _cultureInfo)), _rptHeaderInfoFont, _fontColor, rectPage, fmt);
            }
            else
            {
                rectPage.Y = 60;
                _pdf.DrawString(SelectedSite.Location, _rptHeaderInfoFont, _fontColor, rectPage, fmt);
                rectPage.Y = 73;
                _pdf.DrawString(string.Format("{0} - {1}", RangeStart.ToString(_dateTimeFormat, _cultureInfo), RangeEnd.ToString(_dateTimeFormat, _cultureInfo)), _rptHeaderInfoFont, _fontColor, rectPage, fmt);
            }
        }

        /// <summary>
        /// Four captions at offsets 0, 95, 190 and 290 from x, matching the cells in
        /// BuildReportData.
        /// </summary>
        private void BuildReportColumnHeader(double x, double y)
        {
            double fieldX = x;
            double fieldY = y;

            Rect rect = _pdf.PageRectangle;
            
            // Runs only while timeZone is empty and the site's InstrumentTypeId is 134. The first
            // measurement's TimeZoneID is then appended to the time caption; a site without
            // measurements leaves it plain.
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
            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_Time + timeZone, _rptSubHeaderFont, _fontColor, rect);

            rect.X = fieldX + 95;
            rect.Y = fieldY;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_AlarmType, _rptSubHeaderFont, _fontColor, rect);

            rect.X = fieldX + 190;
            rect.Y = fieldY;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_AlarmState, _rptSubHeaderFont, _fontColor, rect);

            rect.X = fieldX + 290;
            rect.Y = fieldY;
            _pdf.DrawString(Resources.FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_Data, _rptSubHeaderFont, _fontColor, rect);
        }

        private void BuildReportData(double x, double y)
        {
            if (_filteredAlarmLogRecords.Count == 0)
                return;

            Rect rectPage = _pdf.PageRectangle;
            // Negative Inflate trims x from the left and right and 390 from the top and bottom; Y
            // is then set to the first row, and RenderParagraph sets each row's height.
            rectPage.Inflate(-x, -390);
            rectPage.Y = y;

            Rect recDate = rectPage;

            Rect recAlarmType = rectPage;
            recAlarmType.X = recDate.X + 95;

            Rect recAlarmState = rectPage;
            recAlarmState.X = recDate.X + 190;

            Rect recAlarmData = rectPage;
            recAlarmData.X = recDate.X + 290;

            foreach (var data in _filteredAlarmLogRecords)
            {
                recDate = RenderParagraph(data.RecordTime.ToString(_dateTimeFormat, _cultureInfo), _rptDataFont, recDate, rectPage);
                recAlarmType = RenderParagraph(AlarmTriggerTypeToStringConverter.Convert(data), _rptDataFont, recAlarmType, rectPage);
                recAlarmState = RenderParagraph(AlarmStateTypeToStringConverter.Convert((int)data.AlarmState), _rptDataFont, recAlarmState, rectPage);
                // The measured value, base unit id and user unit id are passed as one array to the
                // multi-value converter, and its result is turned into the cell text with
                // ToString.
                recAlarmData = RenderParagraph(new MeasurementAndUnitToStringConverter().Convert(new object[] { data.MeasurementValue, data.BaseUnitId, data.UserUnitId },
                    typeof(string), "", CultureManager.UICulture).ToString(), _rptDataFont, recAlarmData, rectPage);

                // Rows are 12 high here: from Y 125, one row leaves recDate at Y 137 with Bottom
                // 149. Once Bottom passes 740, a page is added, captions are redrawn at 45 and
                // rows restart at 60.
                if (recDate.Bottom > 740)
                {
                    _pdf.NewPage();
                    BuildReportColumnHeader(32, 45);
                    recDate.Y = 60;
                    recAlarmType.Y = 60;
                    recAlarmState.Y = 60;
                    recAlarmData.Y = 60;
                }
            }
        }

        #endregion

        #region Initialize

        private void InitializeAlarmLog()
        {
            // Snapshot of the site's alarm log; null while no site is selected.
            _alarmLogRecords = SelectedSite == null ? null : SelectedSite.AlarmLogData.ToList();
        }

        protected override void OnCurrentSiteChanged()
        {
            // The base handler runs first, then the log is reloaded and filtered for the current
            // range.
            base.OnCurrentSiteChanged();
            InitializeAlarmLog();
            OnTimeRangeChanged();
        }
        
        #endregion

        #region Misc

        /// <summary>
        /// Draws the text in a 12-point-high strip and returns the rect moved down by that height
        /// for the column's next row.
        /// </summary>
        private Rect RenderParagraph(string text, Font font, Rect rect, Rect rectPage)
        {
            rect.Height = 12;
            _pdf.DrawString(text, font, _fontColor, rect);
            rect.Offset(0, rect.Height);
            return rect;           
        }

        #endregion


        #region Events


        protected sealed override void OnTimeRangeChanged()
        {
            try
            {
                // With no alarms, the filtered list is set to null and the finally block still
                // notifies and re-evaluates the command, turning it off.
                if (_alarmLogRecords == null || _alarmLogRecords.Count == 0)
                {
                    _filteredAlarmLogRecords = null;
                    return;
                }

                _filteredAlarmLogRecords = _alarmLogRecords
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
