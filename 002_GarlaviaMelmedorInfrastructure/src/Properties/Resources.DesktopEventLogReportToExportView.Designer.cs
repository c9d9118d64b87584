namespace Garlavia.Melmedor.Infrastructure.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_NoData {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_NoData", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Summary {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_Summary", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_TotalEvents {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_EventLogReportViewModel_TotalEvents", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportView_CreateReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportView_CreateReport", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportView_CreateReport_Tooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportView_CreateReport_Tooltip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportView_ReportTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportView_ReportTitle", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_BottleNumber {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_BottleNumber", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_CreateReportError {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_CreateReportError", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_Date {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_Date", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_Event {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_Event", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_NoData {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_NoData", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_ProgramName {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_ProgramName", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_SampleFailed {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_SampleFailed", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_SampleNumber {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_SampleNumber", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_SampleSuccess {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_SampleSuccess", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_Summary {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_Summary", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_TotalEvents {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_TotalEvents", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_VolumeMilliLiters {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SampleHistoryReportViewModel_VolumeMilliLiters", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SiteAlarmReportView_CreateReport {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SiteAlarmReportView_CreateReport", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SiteAlarmReportView_CreateReport_Tooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SiteAlarmReportView_CreateReport_Tooltip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SiteAlarmReportView_ReportTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SiteAlarmReportView_ReportTitle", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_AlarmState {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_AlarmState", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_AlarmType {
          get {
            return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_AlarmType", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_CreateReportError {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_CreateReportError", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_Data {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_Data", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_Time {
            get {
                return ResourceManager.GetString("FSDataDesktop_Reports_SiteReports_SiteAlarmReportViewModel_Time", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_RestoreLogger {
            get {
                return ResourceManager.GetString("FSDataDesktop_RestoreLogger", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_RestoreLoggerHint {
            get {
                return ResourceManager.GetString("FSDataDesktop_RestoreLoggerHint", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_SecurityFlag {
            get {
                return ResourceManager.GetString("FSDataDesktop_SecurityFlag", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_AboutViewModel_ExportError {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_AboutViewModel_ExportError", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_AboutViewModel_OpenLogFolderError_Message {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_AboutViewModel_OpenLogFolderError_Message", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_AboutViewModel_OpenLogFolderError_Title {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_AboutViewModel_OpenLogFolderError_Title", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_AboutViewModel_SaveDlgTitle {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_AboutViewModel_SaveDlgTitle", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_AboutViewModel_TsvFileDescription {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_AboutViewModel_TsvFileDescription", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_Csv_Label {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_Csv_Label", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_DataTabularView_Title {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_DataTabularView_Title", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataView_SelectFilesDlg_Title {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataView_SelectFilesDlg_Title", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_AuthenticationAuthirizationFailed {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_AuthenticationAuthirizationFailed", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_BytesAbbr_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_BytesAbbr_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_ExportCompleted {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_ExportCompleted", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_ExportStatusError {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_ExportStatusError", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_ExportStatusPending {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_ExportStatusPending", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_ExportStatusSuccessful {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_ExportStatusSuccessful", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_GBytesAbbr_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_GBytesAbbr_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_KBytesAbbr_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_KBytesAbbr_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_MBytesAbbr_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_MBytesAbbr_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_MessageboxHeader {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_MessageboxHeader", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_NoFilesToSend {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_NoFilesToSend", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_DeleteError {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_DeleteError", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_GeneralError {
            get {
                return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_UserMessage_GeneralError", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_ViewModels_ExportToFsdataViewModel_UsernamePasswordBlank {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ExportToFsdataViewModel_UsernamePasswordBlank", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_LogViewerViewModel_SaveFile_Title {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_LogViewerViewModel_SaveFile_Title", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ReportsViewModel_DataSummaryDesc {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ReportsViewModel_DataSummaryDesc", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ReportsViewModel_EventLogDesc {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ReportsViewModel_EventLogDesc", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ReportsViewModel_SampleHistoryDesc {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ReportsViewModel_SampleHistoryDesc", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ReportsViewModel_SiteAlarmDesc {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ReportsViewModel_SiteAlarmDesc", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ReportsViewModel_SummaryStatisticsDesc {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ReportsViewModel_SummaryStatisticsDesc", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ReportsViewModel_TabularDataDesc {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ReportsViewModel_TabularDataDesc", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ShellViewModel_Connect {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ShellViewModel_Connect", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ShellViewModel_Connected {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ShellViewModel_Connected", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ShellViewModel_Connecting {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ShellViewModel_Connecting", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ShellViewModel_Disconnect {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ShellViewModel_Disconnect", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ShellViewModel_Disconnecting {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ShellViewModel_Disconnecting", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_ShellViewModel_NotConnected {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_ShellViewModel_NotConnected", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_SoftwareUpdatesViewModel_Never {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_SoftwareUpdatesViewModel_Never", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_SoftwareUpdatesViewModel_NoAvailableUpdatesMsg {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_SoftwareUpdatesViewModel_NoAvailableUpdatesMsg", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_SoftwareUpdatesViewModel_UserMessage_GeneralError {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_SoftwareUpdatesViewModel_UserMessage_GeneralError", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_ViewModels_Tsv_Label {
          get {
            return ResourceManager.GetString("FSDataDesktop_ViewModels_Tsv_Label", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_About_VersionLabel {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_About_VersionLabel", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_ApplicationSettings_Label {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_ApplicationSettings_Label", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_ApplicationSettings_PanelLabel {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_ApplicationSettings_PanelLabel", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_Components_ExportButton_Label {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_Components_ExportButton_Label", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_Components_ExportButton_Tooltip {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_Components_ExportButton_Tooltip", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_Components_OpenLogFileFolderButton_Label {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_Components_OpenLogFileFolderButton_Label", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_Components_OpenLogFileFolderButton_Tooltip {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_Components_OpenLogFileFolderButton_Tooltip", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_ComponentSettings_Note {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_ComponentSettings_Note", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_ComponentsSettings_Label {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_ComponentsSettings_Label", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_ComponentsSettings_PanelLabel {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_ComponentsSettings_PanelLabel", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_AboutView_LocationColumnHeader {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_AboutView_LocationColumnHeader", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_LoggingSettings_Label {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_LoggingSettings_Label", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_LoggingSettings_PanelLabel {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_LoggingSettings_PanelLabel", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_LogSettings_Note {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_LogSettings_Note", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_LogSettings_Option_LogErrorInformationAndApplicationDiagnostics {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_LogSettings_Option_LogErrorInformationAndApplicationDiagn" +
                    "ostics", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_LogSettings_Option_LogErrorInformationOnly {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_LogSettings_Option_LogErrorInformationOnly", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_LogSettings_OptionsGroupBox_Label {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_LogSettings_OptionsGroupBox_Label", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_AboutView_NameColumnHeader {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_AboutView_NameColumnHeader", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_AboutView_Titlebar_Text {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_AboutView_Titlebar_Text", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_AboutView_VersionColumnHeader {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_AboutView_VersionColumnHeader", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ContactUsView_EmailHeading {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ContactUsView_EmailHeading", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ContactUsView_Fax {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ContactUsView_Fax", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ContactUsView_InUSAPhone {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ContactUsView_InUSAPhone", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ContactUsView_MailHeading {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ContactUsView_MailHeading", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ContactUsView_NavigationError_Message {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ContactUsView_NavigationError_Message", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ContactUsView_NavigationError_Title {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ContactUsView_NavigationError_Title", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ContactUsView_OrderHeading {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ContactUsView_OrderHeading", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ContactUsView_OutsideUSAPhone {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ContactUsView_OutsideUSAPhone", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ContactUsView_PhoneHeading {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ContactUsView_PhoneHeading", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ContactUsView_TechSupportHeading {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ContactUsView_TechSupportHeading", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_ContactUsView_Title {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_ContactUsView_Title", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ContactUsView_WebHeading {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ContactUsView_WebHeading", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_Data {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_Data", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_DateTime {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_DateTime", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataTabularView_Export_AltFilenamePrefix {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataTabularView_Export_AltFilenamePrefix", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataTabularView_Export_Tooltip {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataTabularView_Export_Tooltip", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataTabularView_ExportButtonLabel {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataTabularView_ExportButtonLabel", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_ExportTabularData {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_ExportTabularData", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_ExportToFile {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_ExportToFile", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_Statistics {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_Statistics", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_Stats_Average {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_Stats_Average", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_Stats_DataChannel {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_Stats_DataChannel", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_Stats_Maximum {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_Stats_Maximum", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_Stats_MaximumTime {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_Stats_MaximumTime", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_Stats_Minimum {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_Stats_Minimum", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_Stats_MinimumTime {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_Stats_MinimumTime", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_DataTabularView_Stats_Total {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_DataTabularView_Stats_Total", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataView_GraphButton_Tooltip {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataView_GraphButton_Tooltip", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataView_GraphButtonLabel {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataView_GraphButtonLabel", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataView_MixedButton_Tooltip {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataView_MixedButton_Tooltip", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataView_MixedButtonLabel {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataView_MixedButtonLabel", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataView_ScatterPlotButton_Tooltip {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataView_ScatterPlotButton_Tooltip", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataView_ScatterPlotButtonLabel {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataView_ScatterPlotButtonLabel", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataView_TabularButton_Tooltip {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataView_TabularButton_Tooltip", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataView_TabularButtonLabel {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataView_TabularButtonLabel", resourceCulture);
          }
        }
        
        public static string FSDataDeskTop_Views_DataView_TitleBarText {
          get {
            return ResourceManager.GetString("FSDataDeskTop_Views_DataView_TitleBarText", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_DateColumnHeader {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_DateColumnHeader", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_Export_Text {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_Export_Text", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_Export_ToolTip {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_Export_ToolTip", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_FileColumnHeader {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_FileColumnHeader", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_Files {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_Files", resourceCulture);
          }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_FileSizeColumnHeader {
          get {
            return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_FileSizeColumnHeader", resourceCulture);
          }
        }
    }
}
