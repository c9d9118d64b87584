/*
 * A WPF user control that shows logs in four tabbed grids (events, sensor diagnostics, alarms and
 * samples) and keeps their time column headers labelled with a time zone. MEF exports it as a
 * shared part and injects the view model through ViewModel, which is stored as the DataContext
 * that the XAML bindings read. Changing tabs sets the view model's CurrentLogType. Whenever the
 * events grid gets a new items source, all four time headers are rebuilt with a suffix. The suffix
 * is either the first measurement's TimeZoneID, or the site's numeric TimeZoneId mapped to a
 * standard-time name and shortened to its initials.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;

using Garlavia.Melmedor.DataModel;
using System.ComponentModel.Composition;
using System.Linq;

using Garlavia.Melmedor.Infrastructure;

namespace FSDataDesktop.Views
{
    /// <summary>
    /// Interaction logic for LogViewerView.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class LogViewerView : UserControl
    {
        public LogViewerView()
        {
            InitializeComponent();

            // Row 0 of the events grid's column headers sets the height of the filter label, so
            // the label lines up with the header row beside it.
            double height = this.EventsGrid.ColumnHeaders.Rows[0].ActualHeight;

            this.EventsFilterLabel.Height = height;

            // The label also takes the grid's header background so the two look like one strip.
            this.EventsFilterLabel.Background = this.EventsGrid.ColumnHeaderBackground;
        }

        // dependency injection
        [Import]
        public FSDataDesktop.ViewModels.LogViewerViewModel ViewModel 
        {
            // Returns null whenever DataContext holds anything other than a LogViewerViewModel,
            // which is why the handlers below check for null before using it.
            get { return DataContext as FSDataDesktop.ViewModels.LogViewerViewModel; }
            // MEF calls this setter on import, and assigning DataContext is what connects the XAML
            // bindings to the injected view model.
            set { DataContext = value; }
        }

        /// <summary>
        /// the data grids have hard coded headers, but the date time field header should
        /// include the correct time zone.
        /// </summary>
        private void UpdateGridHeaders()
        {
            // Starts empty, so any site that fails the checks below gets the plain resource text
            // with no time zone suffix.
            string tzString = string.Empty;

            // The && chain short-circuits from left to right, so each step of the ViewModel to
            // SiteSelViewModel to Site path is null-checked before it is dereferenced. Only sites
            // whose InstrumentTypeId is 134 get a suffix.
            if (ViewModel != null &&
                ViewModel.SiteSelViewModel != null &&
                ViewModel.SiteSelViewModel.CurrentSelectionsManager.Site != null &&
                ViewModel.SiteSelViewModel.CurrentSelectionsManager.Site.InstrumentTypeId == 134)
            {
                // Measurement data, when present, takes precedence over the site's numeric id.
                if (ViewModel.SiteSelViewModel.CurrentSelectionsManager.Site.MeasurementData.Count > 0)
                {
                    // The Count check above guarantees FirstOrDefault returns an element here.
                    // Only the first measurement's zone is used, even if later ones differ.
                    var firstMeasurement = ViewModel.SiteSelViewModel.CurrentSelectionsManager.Site.MeasurementData.FirstOrDefault();
                    tzString = firstMeasurement.TimeZoneID;
                    // Wraps the id in a leading space and parentheses so it reads as an appendix
                    // to the header text, for example "Time" plus " (X)".
                    tzString = " (" + tzString + ")";
                }
                else
                {
                    // Traced example: a TimeZoneId of 14 maps to "Eastern Standard Time", which
                    // shortens to "EST" and becomes " (EST)". An id with no case maps to an empty
                    // name, and that stays empty after shortening.
                    tzString = GetTimeZoneStandardTime(ViewModel.SiteSelViewModel.CurrentSelectionsManager.Site.TimeZoneId);
                    tzString = GetTimeZoneStandardTimeShort(tzString);
                    tzString = " (" + tzString + ")";
                }
            }

            // event tab
            this.EventsGrid.Columns[0].Header = Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_LogViewerView_EventsGrid_Time + tzString;

            // diagnostics
            this.SensorDiagnosticsGrid.Columns[1].Header = Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_LogViewerView_SensorDiagnosticsGrid_Time + tzString;

            // alarms
            this.AlarmsGrid.Columns[0].Header = Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_LogViewerView_AlarmsGrid_Time + tzString;

            // samples
            this.SamplesGrid.Columns[0].Header = Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_Time + tzString;
        }

        /// <summary>
        /// update the current log type
        /// </summary>
        private void TabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes that arrive while no view model is attached are ignored, because
            // there is nothing to update yet.
            if (this.ViewModel == null)
            {
                return;
            }

            // The tab order in the XAML must match these indices. Adding a fifth tab without
            // adding a case here reaches the default branch and throws.
            switch (this.TabControl.SelectedIndex)
            {
                case 0:
                    this.ViewModel.CurrentLogType = FSDataDesktop.ViewModels.LogViewerViewModel.LogTypeEnum.Events;
                    break;
                case 1:
                    this.ViewModel.CurrentLogType = FSDataDesktop.ViewModels.LogViewerViewModel.LogTypeEnum.SensorDiagnostics;
                    break;
                case 2:
                    this.ViewModel.CurrentLogType = FSDataDesktop.ViewModels.LogViewerViewModel.LogTypeEnum.Alarms;
                    break;
                case 3:
                    this.ViewModel.CurrentLogType = FSDataDesktop.ViewModels.LogViewerViewModel.LogTypeEnum.Samples;
                    break;
                default:
                    throw new NotImplementedException("LogViewer Tab selection index");
            }
        }

        /// <summary>
        /// A new items source on the events grid is the one trigger for refreshing all four time
        /// headers, since the site and its measurement data may have changed with it.
        /// </summary>
        private void EventsGrid_ItemsSourceChanged(object sender, EventArgs e)
        {
            UpdateGridHeaders();
        }

        /// <summary>
        /// Maps a numeric site zone id to a standard-time name for GetTimeZoneStandardTimeShort to
        /// abbreviate. Ids 5, 8, 11, 19 and 54 repeat the name of the id before them, as the inline
        /// notes mark. Id 29 has no case. Any id outside 0 to 83 returns an empty string, like 29
        /// does.
        /// </summary>
        private string GetTimeZoneStandardTime(int timezoneId)
        {
            switch (timezoneId)
            {
                case 0:
                    return "Dateline Standard Time";
                case 1:
                    return "Samoa Standard Time";
                case 2:
                    return "Hawaiian Standard Time";
                case 3:
                    return "Alaskan Standard Time";
                case 4:
                    return "Pacific Standard Time";
                case 5:
                    return "Pacific Standard Time";			// two options
                case 6:
                    return "US Mountain Standard Time";
                case 7:
                    return "Mountain Standard Time";
                case 8:
                    return "Mountain Standard Time";		// two options
                case 9:
                    return "Central America Standard Time";
                case 10:
                    return "Central Standard Time";
                case 11:
                    return "Central Standard Time";			// two options
                case 12:
                    return "Canada Central Standard Time";
                case 13:
                    return "SA Pacific Standard Time";
                case 14:
                    return "Eastern Standard Time";
                case 15:
                    return "US Eastern Standard Time";
                case 16:
                    return "Venezuela Standard Time";
                case 17:
                    return "Atlantic Standard Time";
                case 18:
                    return "SA Western Standard Time";
                case 19:
                    return "SA Western Standard Time";		// two options
                case 20:
                    return "Pacific SA Standard Time";
                case 21:
                    return "Newfoundland Standard Time";
                case 22:
                    return "E. South America Standard Time";
                case 23:
                    return "SA Eastern Standard Time";
                case 24:
                    return "Greenland Standard Time";
                case 25:
                    return "Montevideo Standard Time";
                case 26:
                    return "Mid-Atlantic Standard Time";
                case 27:
                    return "Azores Standard Time";
                case 28:
                    return "Cape Verde Standard Time";
                case 30:
                    return "GMT Standard Time";
                case 31:
                    return "W. Europe Standard Time";
                case 32:
                    return "Central Europe Standard Time";
                case 33:
                    return "Romance Standard Time";
                case 34:
                    return "Central European Standard Time";
                case 35:
                    return "W. Central Africa Standard Time";
                case 36:
                    return "Jordan Standard Time";
                case 37:
                    return "GTB Standard Time";
                case 38:
                    return "Middle East Standard Time";
                case 39:
                    return "Egypt Standard Time";
                case 40:
                    return "South Africa Standard Time";
                case 41:
                    return "FLE Standard Time";
                case 42:
                    return "Israel Standard Time";
                case 43:
                    return "Kaliningrad Standard Time";
                case 44:
                    return "Namibia Standard Time";
                case 45:
                    return "Arabic Standard Time";
                case 46:
                    return "Arab Standard Time";
                case 47:
                    return "Russian Standard Time";
                case 48:
                    return "E. Africa Standard Time";
                case 49:
                    return "Georgian Standard Time";
                case 50:
                    return "Iran Standard Time";
                case 51:
                    return "Arabian Standard Time";
                case 52:
                    return "Azerbaijan Standard Time";
                case 53:
                    return "Caucasus Standard Time";
                case 54:
                    return "Caucasus Standard Time";		// two options
                case 55:
                    return "Afghanistan Standard Time";
                case 56:
                    return "Ekaterinburg Standard Time";
                case 57:
                    return "Pakistan Standard Time";
                case 58:
                    return "India Standard Time";
                case 59:
                    return "Sri Lanka Standard Time";
                case 60:
                    return "Nepal Standard Time";
                case 61:
                    return "N. Central Asia Standard Time";
                case 62:
                    return "Central Asia Standard Time";
                case 63:
                    return "Myanmar Standard Time";
                case 64:
                    return "SE Asia Standard Time";
                case 65:
                    return "North Asia Standard Time";
                case 66:
                    return "China Standard Time";
                case 67:
                    return "North Asia East Standard Time";
                case 68:
                    return "Singapore Standard Time";
                case 69:
                    return "W. Australia Standard Time";
                case 70:
                    return "Taipei Standard Time";
                case 71:
                    return "Tokyo Standard Time";
                case 72:
                    return "Korea Standard Time";
                case 73:
                    return "Yakutsk Standard Time";
                case 74:
                    return "Cen. Australia Standard Time";
                case 75:
                    return "AUS Central Standard Time";
                case 76:
                    return "E. Australia Standard Time";
                case 77:
                    return "AUS Eastern Standard Time";
                case 78:
                    return "West Pacific Standard Time";
                case 79:
                    return "Tasmania Standard Time";
                case 80:
                    return "Vladivostok Standard Time";
                case 81:
                    return "Central Pacific Standard Time";
                case 82:
                    return "New Zealand Standard Time";
                case 83:
                    return "Fiji Standard Time";
                default:
                    return string.Empty;
            }
        }

        private string GetTimeZoneStandardTimeShort(string standardTime)
        {
            // Empty or null input returns empty without splitting, which covers the default branch
            // of GetTimeZoneStandardTime.
            if (string.IsNullOrEmpty(standardTime))
            {
                return string.Empty;
            }

            string tzShort = string.Empty;

            // Splitting is on single spaces only, so "Mid-Atlantic Standard Time" gives three
            // words and "MST", and "E. South America Standard Time" gives "ESAST".
            string[] words = standardTime.Split(' ');
            foreach (string word in words)
            {
                // Only the first character of an ordinary word is kept, so punctuation such as the
                // period in "E." or "Cen." is dropped.
                if (word[0] != '(')
                {
                    tzShort += word[0];
                }
                else
                {
                    // A word that starts with '(' is kept whole rather than reduced to its
                    // bracket. None of the names returned above contain one, so this branch only
                    // applies to other callers' input.
                    tzShort += word;
                }
            }

            // Example: "Dateline Standard Time" returns "DST". This is also the abbreviation that
            // "Pacific Standard Time" would give if its first letter were D, so different zones
            // can share a short form, such as "Central Standard Time" and "Caucasus Standard Time"
            // both giving "CST".
            return tzShort;
        }
    }
}
