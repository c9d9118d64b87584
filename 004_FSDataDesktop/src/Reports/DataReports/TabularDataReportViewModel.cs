/*
 * Builds a tabular PDF report of measurement values for the channels chosen in a site/channel
 * selector over a selected time range. Checking channels maintains SelectedChannels, and together
 * with the _recordsInRange flag set on time-range changes this decides whether CreateReportCommand
 * is enabled. A report draws into a fresh C1PdfDocument held in _pdf through a fixed chain:
 * header, channel legend, column header, then data rows, with page breaks that redraw the column
 * header. Drawing goes through RenderParagraph, which draws one 12-high line and returns the box
 * moved down by that height.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF.Pdf;
using C1.WPF.PdfViewer;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector;
using Garlavia.Melmedor.Infrastructure.Dialogs;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.Infrastructure.Units;
using Microsoft.Practices.Prism.Commands;
using Infralution.Localization.Wpf;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Microsoft.Practices.Prism.Logging;
using System.ComponentModel.Composition;

namespace FSDataDesktop.Reports.DataReports
{
    /// <summary>
    /// MEF exports one shared instance, so the selection, the flags and the cached command persist
    /// for every importer of this view model.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TabularDataReportViewModel : ReportViewModelBase
    {
        private C1PdfDocument _pdf = null;
        /// <summary>
        /// This is the upper bound on selected channels. Above it the command is disabled and the
        /// warning panel replaces the measurement list. It also bounds the number of 60-wide data
        /// columns drawn from x 129.
        /// </summary>
        private const int MaxNoDataChannel = 7;
        private readonly string _dateTimeFormat;
        private bool _showWarningMessagePanel;
        private bool _showMeasurementListView;

        private readonly CultureInfo _culture = CultureManager.UICulture;
        private readonly Color _fontColor = Colors.Black;
        private readonly C1.WPF.Pdf.Font _rptHeaderFont = new C1.WPF.Pdf.Font("Helvetica", 14, PdfFontStyle.Bold);
        private readonly C1.WPF.Pdf.Font _rptSubHeaderFont = new C1.WPF.Pdf.Font("Helvetica", 10, PdfFontStyle.Bold);
        private readonly C1.WPF.Pdf.Font _rptHeaderInfoFont = new C1.WPF.Pdf.Font("Helvetica", 10, PdfFontStyle.Regular);
        private readonly C1.WPF.Pdf.Font _rptDataFont = new C1.WPF.Pdf.Font("Helvetica", 8, PdfFontStyle.Regular);
        /// <summary>
        /// This is the suffix for the Time column heading. It is cleared at the start of each
        /// report in OnCreateReport and filled lazily in BuildReportColumnHeader.
        /// </summary>
        private string timeZone = string.Empty;

        [ImportingConstructor]
        public TabularDataReportViewModel(IMeasurementsManager measurementsManager)
        {
            Context = CurrentSelectionsContextsEnum.RangeStats;
            TimeRangeSelViewModel.Initialize(CurrentSelectionsManager, Context);
            _dateTimeFormat = _culture.DateTimeFormat.FullDateTimePattern;
            MeasurementsManager = measurementsManager;
            SelectedChannels = new ObservableCollection<ChannelNodeViewModel>();
            SiteSelViewModel.Mode = SiteSelectorMode.MultiSiteGraph;
            SiteSelViewModel.OnChannelCheckedChanged += new Action<object, ChannelNodeViewModel, bool>(OnChannelCheckedChanged);
            // This calls the base implementation directly, so the override's clearing of
            // SelectedChannels does not run here.
            base.OnCurrentSiteChanged();
            ShowMeasurementListView = true;
        }

        public string ViewName => Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_DataReports_TabularDataReportView_ReportTitle;
        private IMeasurementsManager MeasurementsManager { get; set; }
        public ObservableCollection<ChannelNodeViewModel> SelectedChannels { get; private set; }

        public bool ShowWarningMessagePanel
        {
            get => _showWarningMessagePanel;
            set
            {
                _showWarningMessagePanel = value;
                OnPropertyChanged("ShowWarningMessagePanel");
            }
        }


        public bool ShowMeasurementListView
        {
            get => _showMeasurementListView;
            set
            {
                _showMeasurementListView = value;
                OnPropertyChanged("ShowMeasurementListView");
            }
        }


        private bool _recordsInRange = false;
        private ICommand _createReportCommand = null;

        /// <summary>
        /// The command is created on first access and cached, so the same DelegateCommand receives
        /// RaiseCanExecuteChanged from the channel and time-range handlers.
        /// </summary>
        public ICommand CreateReportCommand => _createReportCommand ??
                                               (_createReportCommand = new DelegateCommand(OnCreateReport, CreateReportEnabled));

        /// <summary>
        /// The command is enabled only with one to seven channels selected and at least one site
        /// record inside the range. For example, eight channels disable it even when data exists.
        /// </summary>
        private bool CreateReportEnabled()
        {
            return (SelectedChannels.Count != 0) && (SelectedChannels.Count <= MaxNoDataChannel)
                && (_recordsInRange);
        }

        private void OnCreateReport()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                timeZone = string.Empty;
                _pdf = new C1PdfDocument();
                // The sub-header chains into the column header and the data rows, so these two
                // calls produce the whole document body.
                BuildReportHeader();
                BuildReportSubHeader();
                // The cursor is restored before the viewer opens; the finally block resets it
                // again if an exception skipped this line.
                Mouse.OverrideCursor = null;
                DisplayReport(_pdf);
            }
            catch (Exception e)
            {
                // Any failure while drawing or displaying is logged and shown in a message box
                // instead of propagating to the command caller.
                AppLogger.Log(e.ToString(), Category.Exception, Priority.High);
                CommonDialog.ShowMessageBox(System.Windows.Application.Current.MainWindow,
                                            Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_CreateReportError,
                                            Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_App_AppName, MessageBoxImage.Error);
            }
            finally
            {
                // The document lives for one report only; the next report builds a new one.
                _pdf = null;
                Mouse.OverrideCursor = null;
            }
        }
        /// <summary>
        /// Unchecking removes the node, which has no effect if it is absent. Checking adds it only
        /// if absent, so duplicates never enter the list.
        /// </summary>
        private void OnChannelCheckedChanged(object sender, ChannelNodeViewModel channelNode, bool checkState)
        {
            if (!checkState)
            {
                SelectedChannels.Remove(channelNode);
            }
            else
            {
                if (!SelectedChannels.Contains(channelNode))
                {
                    SelectedChannels.Add(channelNode);
                }
            }
            // With eight or more channels the list view is hidden and the warning shown; dropping
            // back to seven or fewer reverses this.
            if (SelectedChannels.Count > MaxNoDataChannel)
            {
                ShowMeasurementListView = false;
                ShowWarningMessagePanel = true;
            }
            else
            {
                ShowMeasurementListView = true;
                ShowWarningMessagePanel = false;
            }
            ((DelegateCommand)CreateReportCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Draws centered lines at fixed Y positions: the title at 30 and the site id at 47.
        /// Without a location, the range goes at 60; otherwise the location goes at 60 and the
        /// range at 73.
        /// </summary>
        private void BuildReportHeader()
        {
            var rect = _pdf.PageRectangle;
            var sf = new StringFormat()
            {
                Alignment = HorizontalAlignment.Center,
                LineAlignment = VerticalAlignment.Top
            };
            rect.Y = 30;
            _pdf.DrawString(ViewName, _rptHeaderFont, _fontColor, rect, sf);
            rect.Y = 47;
            _pdf.DrawString(SelectedSite.SiteId, _rptHeaderInfoFont, _fontColor, rect, sf);
            if (string.IsNullOrEmpty((SelectedSite).Location))
            {
                rect.Y = 60;
                _pdf.DrawString(RangeStart.ToString(_dateTimeFormat, _culture) + " - " + RangeEnd.ToString(_dateTimeFormat, _culture), _rptHeaderInfoFont, _fontColor, rect, sf);
                return;
            }
            rect.Y = 60;
            _pdf.DrawString(SelectedSite.Location, _rptHeaderInfoFont, _fontColor, rect, sf);
            rect.Y = 73;
            _pdf.DrawString(RangeStart.ToString(_dateTimeFormat, _culture) + " - " + RangeEnd.ToString(_dateTimeFormat, _culture), _rptHeaderInfoFont, _fontColor, rect, sf);
        }

        /// <summary>
        /// Draws the legend: a channels heading at y 90, a "Time =" line at y 109, then one line
        /// per channel from y 120. Each line pairs the short name, right-aligned in a 60-wide box
        /// at x 29, with the full name and unit, left-aligned from x 99.
        /// </summary>
        private void BuildReportSubHeader()
        {
            var rect = _pdf.PageRectangle;
            var sf1 = new StringFormat()
            {
                Alignment = HorizontalAlignment.Right,
                LineAlignment = VerticalAlignment.Center
            };
            var sf2 = new StringFormat()
            {
                Alignment = HorizontalAlignment.Left,
                LineAlignment = VerticalAlignment.Center
            };
            rect.X = 29;
            rect.Y = 90;
            _pdf.DrawString(Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_Channels, _rptSubHeaderFont, _fontColor, rect);
            var rectSubHeader = new Rect(29, 109, 60, 22);
            var rectSubHeader2 = new Rect(99, 109, 200, 22);
            RenderParagraph(string.Format("{0} =", Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_Time), _rptHeaderInfoFont, rectSubHeader, rect, sf1);
            RenderParagraph(Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_InstTime, _rptHeaderInfoFont, rectSubHeader2, rect, sf2);
            var rectColumnName = new Rect(29, 120, 60, 22);
            var rectColumnName2 = new Rect(99, 120, 200, 22);
            if (SelectedChannels != null)
            {
                foreach (var channelNode in SelectedChannels)
                {
                    // RenderParagraph returns the box moved down 12, so each channel line lands
                    // below the previous one. With three channels, the right column ends at y 156.
                    rectColumnName = RenderParagraph(channelNode.ChannelShortName + " =", _rptHeaderInfoFont, rectColumnName, rect, sf1);
                    var unitShortName = channelNode.GetDataChannel().DisplayUnits.GetShortName();
                    // A unit short name "mm" yields " (mm)", while an empty short name adds
                    // nothing.
                    var unitshortNameString = unitShortName == string.Empty ? string.Empty : " (" + unitShortName + ")";
                    rectColumnName2 = RenderParagraph(channelNode.ChannelFullName + unitshortNameString, _rptHeaderInfoFont, rectColumnName2, rect, sf2);
                }
            }
            // The column header starts 10 below the last legend line; in the three-channel example
            // it is drawn at y 166.
            BuildReportColumnHeader(29, rectColumnName2.Y + 10, true);
        }

        /// <summary>
        /// Draws the Time heading at (x, y), then one right-aligned short-name heading per channel
        /// in 60-wide columns from x 129. A true flag continues into the data rows; false only
        /// redraws the header on a new page.
        /// </summary>
        private void BuildReportColumnHeader(double x, double y, bool flag)
        {
            var rect = _pdf.PageRectangle;
            var sf1 = new StringFormat()
            {
                Alignment = HorizontalAlignment.Right,
                LineAlignment = VerticalAlignment.Center
            };
            var sf2 = new StringFormat()
            {
                Alignment = HorizontalAlignment.Left,
                LineAlignment = VerticalAlignment.Center
            };
            rect.X = x;
            rect.Y = y;
            // timeZone is cleared for each report and filled once. After that it stays the same for
            // the later pages of that report.
            if (string.IsNullOrEmpty(timeZone))
            {
                // The suffix comes from the first measurement record of the current site, and only
                // when its instrument type id is 134. For other instruments the heading stays
                // plain.
                if ((SiteSelViewModel != null) && (SiteSelViewModel.CurrentSelectionsManager != null)
                    && SiteSelViewModel.CurrentSelectionsManager.Site.InstrumentTypeId == 134)
                {
                    timeZone = SiteSelViewModel.CurrentSelectionsManager.Site.MeasurementData.FirstOrDefault().TimeZoneID;
                    timeZone = " (" + timeZone + ")";
                }
            }
            var rectColumnName = new Rect(rect.X, rect.Y, 150, 22);
            RenderParagraph(Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Reports_DataReports_TabularDataReportViewModel_Time + timeZone, _rptSubHeaderFont, rectColumnName, rect, sf2);
            // Channel columns start at x 129, right of the time column, and each one advances
            // rect.X by 60, matching the X steps in BuildReportData.
            rect.X = 129;
            if (SelectedChannels != null)
            {
                foreach (var channelNode in SelectedChannels)
                {
                    var rectColumn = new Rect(rect.X, rect.Y, 60, 22);
                    rect.X = rect.X + 60;
                    rectColumnName = RenderParagraph(channelNode.ChannelShortName, _rptSubHeaderFont, rectColumn, rect, sf1);
                }
            }
            if (flag)
            {
                // Data starts 5 below the heading's Y and the first row adds 11, so with the
                // heading at 166 the first row is at 182.
                BuildReportData(29, rect.Y + 5);
            }
        }

        /// <summary>
        /// Walks the records inside the inclusive range and draws one row for each record that has
        /// at least one value for a selected channel. Records with no such value take no row.
        /// </summary>
        private void BuildReportData(double xaxis, double yaxis)
        {
            StringFormat sf2 = new StringFormat()
            {
                Alignment = HorizontalAlignment.Left,
                LineAlignment = VerticalAlignment.Center
            };
            StringFormat sf = new StringFormat()
            {
                Alignment = HorizontalAlignment.Right,
                LineAlignment = VerticalAlignment.Center
            };
            var rect = _pdf.PageRectangle;
            rect.X = xaxis;
            rect.Y = yaxis;
            if (MeasurementsManager == null)
            {
                return;
            }
            if (MeasurementsManager.Measurements == null)
            {
                return;
            }
            // flag means the next record must advance Y by 11; isFirstRecord means the current
            // row's time cell is not drawn yet. A row's first non-empty value draws the time and
            // sets flag, so empty records reuse the same Y.
            var isFirstRecord = false;
            var flag = true;
            var dataRecords = MeasurementsManager.Measurements.Where(rec => rec.InstrumentTime >= RangeStart && rec.InstrumentTime <= RangeEnd);
            foreach (var data in dataRecords)
            {
                rect.X = 29;
                if (flag)
                {
                    rect.Y = rect.Y + 11;
                    flag = false;
                    isFirstRecord = true;
                }
                Rect rectTime = new Rect(29, rect.Y, 150, 22);
                rect.X = 129;
                if (SelectedChannels != null)
                {
                    foreach (var channelNode in SelectedChannels)
                    {
                        if (data.Measurements != null)
                        {
                            foreach (var dataRecord in data.Measurements)
                            {
                                var channelShortName = GetChannelShortName(dataRecord);
                                // Each record's measurements are scanned once per channel. A key
                                // is used only when its channel's short name matches this column
                                // and its channel belongs to SelectedSite, so same-named channels
                                // of other sites are skipped.
                                if (channelNode.ChannelShortName == channelShortName && MeasurementsManager.GetChannelFromKey(dataRecord.Key).Site == SelectedSite)
                                {
                                    var measuredValue = GetDataForDisplay(dataRecord, channelNode.GetDataChannel().DisplayUnits);
                                    Rect rectData = new Rect(rect.X, rect.Y, 60, 22);
                                    // A null value gives an empty string and nothing is drawn,
                                    // leaving the cell blank.
                                    if (!string.IsNullOrEmpty(measuredValue))
                                    {
                                        if (isFirstRecord)
                                        {
                                            RenderParagraph(data.InstrumentTime.ToString(_dateTimeFormat, _culture), _rptDataFont, rectTime, rect, sf2);
                                            isFirstRecord = false;
                                            flag = true;
                                        }
                                        RenderParagraph(measuredValue, _rptDataFont, rectData, rect, sf);
                                    }
                                }
                            }
                        }
                        // X moves forward once per channel, so a record with no value for a
                        // channel leaves that column empty and later values stay under their headers.
                        rect.X = rect.X + 60;
                    }
                }
                // The time box is 22 high, so a row drawn at a Y above 718 triggers the break.
                // That row stays on the old page. The new page gets only the column header at y
                // 45, and the next record is drawn at 50 + 11 = 61.
                if (rectTime.Bottom > 740)
                {
                    _pdf.NewPage();
                    flag = true;
                    BuildReportColumnHeader(29, 45, false);
                    rect.Y = 50;
                    continue;
                }
            }
        }
        /// <summary>
        /// Returns the short name of the channel that the manager maps this measurement key to.
        /// </summary>
        private string GetChannelShortName(KeyValuePair<string, double?> dataRecord)
        {
            return MeasurementsManager.GetChannelFromKey(dataRecord.Key).ShortName;
        }
        /// <summary>
        /// Converts the stored value from the channel's base units to the column's display units
        /// and formats it with "F". The digit count comes from a per-unit copy of the culture's
        /// number format; with 2 digits, 3.14159 becomes "3.14" with the culture's decimal
        /// separator.
        /// </summary>
        private string GetDataForDisplay(KeyValuePair<string, double?> dataRecord, MeasurementUnitType displayUnit)
        {
            if (!dataRecord.Value.HasValue) return string.Empty;
            var channel = MeasurementsManager.GetChannelFromKey(dataRecord.Key);
            var value = (DataConverter.Convert((double)dataRecord.Value.Value, channel.BaseUnits, displayUnit));
            // Cloned so that the digit count set for this unit changes only this copy, not the
            // culture's own format.
            var numberDecimalDigits = (NumberFormatInfo)_culture.NumberFormat.Clone();
            numberDecimalDigits.NumberDecimalDigits = MeasurementUnitManager.GetNumberDecimalDigits(displayUnit);
            return value.ToString("F", numberDecimalDigits);
        }
        /// <summary>
        /// Forces a 12-high line, draws the text into it and returns the box shifted down by 12, so
        /// callers can chain lines.
        /// </summary>
        private Rect RenderParagraph(string text, C1.WPF.Pdf.Font font, Rect rect, Rect rectPage, StringFormat sf)
        {
            rect.Height = 12;
            _pdf.DrawString(text, font, _fontColor, rect, sf);
            rect.Offset(0, rect.Height);
            return rect;
        }
        /// <summary>
        /// A new site empties the channel selection after the base handling.
        /// </summary>
        protected override void OnCurrentSiteChanged()
        {
            base.OnCurrentSiteChanged();
            SelectedChannels.Clear();
        }
        /// <summary>
        /// Records whether the selected site has any record inside the inclusive range. No site, no
        /// data or an empty list gives false.
        /// </summary>
        protected sealed override void OnTimeRangeChanged()
        {
            try
            {
                if (SelectedSite == null || SelectedSite.MeasurementData == null
                    || SelectedSite.MeasurementData.Count == 0)
                {
                    _recordsInRange = false;
                    return;
                }
                _recordsInRange = (SelectedSite.MeasurementData.Any(x => x.InstrumentTime >= RangeStart && x.InstrumentTime <= RangeEnd));
            }
            finally
            {
                // A null name raises change notification for every property. The command then
                // re-evaluates its enabled state, even when the early return ran.
                OnPropertyChanged(null);
                ((DelegateCommand)CreateReportCommand).RaiseCanExecuteChanged();
            }
        }
    }
}
