namespace Garlavia.Melmedor.Infrastructure.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Available.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_EventsFilterTotalAvailableLabel {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_EventsFilterTotalAvailableLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checked.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_EventsFilterTotalCheckedLabel {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_EventsFilterTotalCheckedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data 1.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_EventsGrid_Data1 {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_EventsGrid_Data1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data 2.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_EventsGrid_Data2 {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_EventsGrid_Data2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_EventsGrid_Event {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_EventsGrid_Event", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_EventsGrid_Time {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_EventsGrid_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Events.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_EventsTabHeader {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_EventsTabHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_ExportButtonLabel {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_ExportButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export event view.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_ExportButtonTooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_ExportButtonTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FSData.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_FilterTree_RootNodeLabel {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_FilterTree_RootNodeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total failed samples.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SampleHistory_FailedTotal {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SampleHistory_FailedTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total samples.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SampleHistory_OverallTotal {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SampleHistory_OverallTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total success samples.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SampleHistory_SuccessTotal {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SampleHistory_SuccessTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottle Number.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_BottleNumber {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_BottleNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Program Name.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_CustomProgramName {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_CustomProgramName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_Event {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_Event", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample Number.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_SampleNumber {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_SampleNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_Time {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume (mL).
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_VolumeMilliLiters {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SampleHistoryGrid_VolumeMilliLiters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample History.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SampleHistoryTabHeader {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SampleHistoryTabHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SensorDiagnosticsGrid_Sensor {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SensorDiagnosticsGrid_Sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SensorDiagnosticsGrid_Time {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SensorDiagnosticsGrid_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor Diagnostics.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_SensorDiagnosticsTabHeader {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_SensorDiagnosticsTabHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log Viewer.
        /// </summary>
        public static string FSDataDesktop_Views_LogViewerView_Title {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to open file &apos;{0}&apos;.
        /// </summary>
        public static string FSDataDesktop_Views_ModemCaptureView_FileOpenFailed {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ModemCaptureView_FileOpenFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string FSDataDesktop_Views_ModemCaptureView_OpenButtonLabel {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ModemCaptureView_OpenButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modem Capture.
        /// </summary>
        public static string FSDataDesktop_Views_ModemCaptureView_Title {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ModemCaptureView_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export program.
        /// </summary>
        public static string FSDataDesktop_Views_ProgramEditorView_ExportProgramHint {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ProgramEditorView_ExportProgramHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string FSDataDesktop_Views_ProgramEditorView_ExportProgramTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ProgramEditorView_ExportProgramTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load and edit a program.
        /// </summary>
        public static string FSDataDesktop_Views_ProgramEditorView_LoadProgramHint {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ProgramEditorView_LoadProgramHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load.
        /// </summary>
        public static string FSDataDesktop_Views_ProgramEditorView_LoadProgramTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ProgramEditorView_LoadProgramTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear current program to start a new program.
        /// </summary>
        public static string FSDataDesktop_Views_ProgramEditorView_NewHint {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ProgramEditorView_NewHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        public static string FSDataDesktop_Views_ProgramEditorView_NewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ProgramEditorView_NewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *Programs cannot be saved directly to the instrument. Save to a file and then import the program on the Program tab of Instrument Setup.
        /// </summary>
        public static string FSDataDesktop_Views_ProgramEditorView_Note_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ProgramEditorView_Note_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program Editor.
        /// </summary>
        public static string FSDataDesktop_Views_ProgramEditorView_Title {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ProgramEditorView_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Reports.
        /// </summary>
        public static string FSDataDesktop_Views_ReportsView_DataReports {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ReportsView_DataReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Summary.
        /// </summary>
        public static string FSDataDesktop_Views_ReportsView_DataSummaryReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ReportsView_DataSummaryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Log.
        /// </summary>
        public static string FSDataDesktop_Views_ReportsView_EventLogReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ReportsView_EventLogReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Type :.
        /// </summary>
        public static string FSDataDesktop_Views_ReportsView_ReportType {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ReportsView_ReportType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample History.
        /// </summary>
        public static string FSDataDesktop_Views_ReportsView_SampleHistoryReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ReportsView_SampleHistoryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Alarm.
        /// </summary>
        public static string FSDataDesktop_Views_ReportsView_SiteAlarmReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ReportsView_SiteAlarmReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Reports.
        /// </summary>
        public static string FSDataDesktop_Views_ReportsView_SiteReports {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ReportsView_SiteReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary Statistics.
        /// </summary>
        public static string FSDataDesktop_Views_ReportsView_SummaryStatisticsReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ReportsView_SummaryStatisticsReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tabular Data.
        /// </summary>
        public static string FSDataDesktop_Views_ReportsView_TabularDataReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ReportsView_TabularDataReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_AboutMainViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_AboutMainViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_AboutMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_AboutMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connect/Disconnect.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ConnectDisconnect_Tooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ConnectDisconnect_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact Us.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ContactUsMainViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ContactUsMainViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact Us.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ContactUsMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ContactUsMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_DataMainViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_DataMainViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View historical data, download from datasonde, and create reports.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_DataMenuDescription {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_DataMenuDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_DataMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_DataMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_Download_Title {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_Download_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download selected instrument data to the local computer.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_Download_Tooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_Download_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_HelpMainViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_HelpMainViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_HelpMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_HelpMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import/Export.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ImportExportMainViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ImportExportMainViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import | Export.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ImportExportMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ImportExportMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import/Export.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ImportExportViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ImportExportViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument Setup.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_InstrumentMainViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_InstrumentMainViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage instruments, schedule sampling programs, and manage alarms.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_InstrumentMenuDescription {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_InstrumentMenuDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument Setup.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_InstrumentMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_InstrumentMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_InstrumentToolsMainViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_InstrumentToolsMainViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_InstrumentToolsMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_InstrumentToolsMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log Viewer.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_LogViewerMainViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_LogViewerMainViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log Viewer.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_LogViewerMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_LogViewerMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modem Capture.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ModemCaptureMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ModemCaptureMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program Editor.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ProgramEditorMainViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ProgramEditorMainViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program Editor.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ProgramEditorMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ProgramEditorMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ReportsMainViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ReportsMainViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display and export reports based on downloaded data to an xls file.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ReportsMenuDescription {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ReportsMenuDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_ReportsMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_ReportsMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_SettingsMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_SettingsMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Updates.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_SoftwareUpdatesMainViewTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_SoftwareUpdatesMainViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Updates.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_SoftwareUpdatesMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_SoftwareUpdatesMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Manuals.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_UserManualsMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_UserManualsMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Utilities.
        /// </summary>
        public static string FSDataDesktop_Views_ShellView_UtilitiesMenuTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ShellView_UtilitiesMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available Updates:.
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_AvailableUpdates {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_AvailableUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check now.
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_CheckNow {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_CheckNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check for updates for software.
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_CheckNowButtonTooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_CheckNowButtonTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Posted.
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_DateColumnHeader {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_DateColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Install.
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_Install {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_Install", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Installs the latest version for the selected software.
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_Install_Tooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_Install_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Installed Version:.
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_InstalledVersion {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_InstalledVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Checked.
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_LastChecked {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_LastChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size (MB).
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_SizeColumnHeader {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_SizeColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Updates.
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_Titlebar {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_Titlebar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_UpdateColumnHeader {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_UpdateColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string FSDataDesktop_Views_SoftwareUpdatesView_VersionColumnHeader {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_SoftwareUpdatesView_VersionColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The maximum must be greater than the minimum.
        /// </summary>
        public static string Infrastructure_Chart_AxisDouble_Error_MinMax {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_AxisDouble_Error_MinMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        public static string Infrastructure_Chart_AxisPosition_Left_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_AxisPosition_Left_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string Infrastructure_Chart_AxisPosition_Right_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_AxisPosition_Right_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #F0F8FF.
        /// </summary>
        public static string Infrastructure_Chart_Color_AliceBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_AliceBlue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #FAEBD7.
        /// </summary>
        public static string Infrastructure_Chart_Color_AntiqueWhite {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_AntiqueWhite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #00FFFF.
        /// </summary>
        public static string Infrastructure_Chart_Color_Aqua {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Aqua", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #7FFFD4.
        /// </summary>
        public static string Infrastructure_Chart_Color_Aquamarine {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Aquamarine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #F0FFFF.
        /// </summary>
        public static string Infrastructure_Chart_Color_Azure {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Azure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #F5F5DC.
        /// </summary>
        public static string Infrastructure_Chart_Color_Beige {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Beige", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #FFE4C4.
        /// </summary>
        public static string Infrastructure_Chart_Color_Bisque {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Bisque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #000000.
        /// </summary>
        public static string Infrastructure_Chart_Color_Black {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Black", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #FFEBCD.
        /// </summary>
        public static string Infrastructure_Chart_Color_BlanchedAlmond {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_BlanchedAlmond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #0000FF.
        /// </summary>
        public static string Infrastructure_Chart_Color_Blue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Blue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #8A2BE2.
        /// </summary>
        public static string Infrastructure_Chart_Color_BlueViolet {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_BlueViolet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #A52A2A.
        /// </summary>
        public static string Infrastructure_Chart_Color_Brown {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Brown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #DEB887.
        /// </summary>
        public static string Infrastructure_Chart_Color_BurlyWood {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_BurlyWood", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #5F9EA0.
        /// </summary>
        public static string Infrastructure_Chart_Color_CadetBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_CadetBlue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #7FFF00.
        /// </summary>
        public static string Infrastructure_Chart_Color_Chartreuse {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Chartreuse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #D2691E.
        /// </summary>
        public static string Infrastructure_Chart_Color_Chocolate {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Chocolate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #FF7F50.
        /// </summary>
        public static string Infrastructure_Chart_Color_Coral {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Coral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #6495ED.
        /// </summary>
        public static string Infrastructure_Chart_Color_CornflowerBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_CornflowerBlue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #FFF8DC.
        /// </summary>
        public static string Infrastructure_Chart_Color_Cornsilk {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Cornsilk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #DC143C.
        /// </summary>
        public static string Infrastructure_Chart_Color_Crimson {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Crimson", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #00FFFF.
        /// </summary>
        public static string Infrastructure_Chart_Color_Cyan {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Cyan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #00008B.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkBlue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #008B8B.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkCyan {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkCyan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #B8860B.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkGoldenrod {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkGoldenrod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #A9A9A9.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkGray {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkGray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #006400.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkGreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #BDB76B.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkKhaki {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkKhaki", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #8B008B.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkMagenta {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkMagenta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #556B2F.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkOliveGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkOliveGreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #FF8C00.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkOrange {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkOrange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #9932CC.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkOrchid {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkOrchid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #8B0000.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkRed {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkRed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #E9967A.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkSalmon {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkSalmon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #8FBC8B.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkSeaGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkSeaGreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #483D8B.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkSlateBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkSlateBlue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #2F4F4F.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkSlateGray {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkSlateGray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #00CED1.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkTurquoise {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkTurquoise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #9400D3.
        /// </summary>
        public static string Infrastructure_Chart_Color_DarkViolet {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DarkViolet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #FF1493.
        /// </summary>
        public static string Infrastructure_Chart_Color_DeepPink {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DeepPink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #00BFFF.
        /// </summary>
        public static string Infrastructure_Chart_Color_DeepSkyBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DeepSkyBlue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #696969.
        /// </summary>
        public static string Infrastructure_Chart_Color_DimGray {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DimGray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #1E90FF.
        /// </summary>
        public static string Infrastructure_Chart_Color_DodgerBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_DodgerBlue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #B22222.
        /// </summary>
        public static string Infrastructure_Chart_Color_Firebrick {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Firebrick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #FFFAF0.
        /// </summary>
        public static string Infrastructure_Chart_Color_FloralWhite {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_FloralWhite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #228B22.
        /// </summary>
        public static string Infrastructure_Chart_Color_ForestGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_ForestGreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #FF00FF.
        /// </summary>
        public static string Infrastructure_Chart_Color_Fuchsia {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Fuchsia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #DCDCDC.
        /// </summary>
        public static string Infrastructure_Chart_Color_Gainsboro {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Gainsboro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #F8F8FF.
        /// </summary>
        public static string Infrastructure_Chart_Color_GhostWhite {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_GhostWhite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #FFD700.
        /// </summary>
        public static string Infrastructure_Chart_Color_Gold {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Gold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #DAA520.
        /// </summary>
        public static string Infrastructure_Chart_Color_Goldenrod {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Goldenrod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #808080.
        /// </summary>
        public static string Infrastructure_Chart_Color_Gray {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Gray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #008000.
        /// </summary>
        public static string Infrastructure_Chart_Color_Green {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Green", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #ADFF2F.
        /// </summary>
        public static string Infrastructure_Chart_Color_GreenYellow {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_GreenYellow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #F0FFF0.
        /// </summary>
        public static string Infrastructure_Chart_Color_Honeydew {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Honeydew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #FF69B4.
        /// </summary>
        public static string Infrastructure_Chart_Color_HotPink {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_HotPink", resourceCulture);
            }
        }
    }
}
