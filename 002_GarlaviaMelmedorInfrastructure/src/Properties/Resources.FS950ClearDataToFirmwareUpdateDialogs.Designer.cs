namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_EraseData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_EraseData", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_EraseOption_AlarmData_CheckboxLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_EraseOption_AlarmData_CheckboxLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_EraseOption_EventData_CheckboxLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_EraseOption_EventData_CheckboxLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_EraseOption_MeasurementData_CheckboxLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_EraseOption_MeasurementData_CheckboxLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_EraseOption_SampleData_CheckboxLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_EraseOption_SampleData_CheckboxLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_EventDataOptionLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_EventDataOptionLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_MeasurementDataOptionLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_MeasurementDataOptionLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_Note_Text {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_Note_Text", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_SampleDataOptionLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_SampleDataOptionLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_Titlebar {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_Titlebar", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_Titlebar_Text {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_Titlebar_Text", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_UnCheckAllButton_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_UnCheckAllButton_Caption", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_UncheckAllButton_Content {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_UncheckAllButton_Content", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_UncheckAllButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_UncheckAllButton_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataFailureMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataFailureMessage", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataSuccessMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataSuccessMessage", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataSuccessMessage_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataSuccessMessage_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_EraseAlarmData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_EraseAlarmData", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_EraseEventData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_EraseEventData", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_EraseMeasurementData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_EraseMeasurementData", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_EraseSampleData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_EraseSampleData", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_Error_StatusFmt {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_Error_StatusFmt", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_Initialize {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_Initialize", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_MessageBox_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_MessageBox_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_NoConnectionError_Message {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_NoConnectionError_Message", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_OnclearMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_OnclearMessage", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_OnclearMessage_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_OnclearMessage_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_StatusMessage_FormatString {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_StatusMessage_FormatString", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogViewModel_Success_Message {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogViewModel_Success_Message", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_Advanced {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_Advanced", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_BaudRateLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_BaudRateLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_ParityLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_ParityLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_PortLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_PortLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_PortTooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_PortTooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_ProtocolLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ConnectDialog_ConnectFS950DialogView_ProtocolLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_Browse {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_Browse", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_Browse_ButtonLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_Browse_ButtonLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_Close {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_Close", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_Close_ButtonLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_Close_ButtonLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_CSV {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_CSV", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_Download {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_Download", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_Download_ButtonLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_Download_ButtonLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_Download_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_Download_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_DownloadAllData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_DownloadAllData", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_DownloadNewData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_DownloadNewData", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_DownloadOption_DownloadAllData_RadioButtonLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_DownloadOption_DownloadAllData_RadioButtonLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_DownloadOption_DownloadNewData_RadioButtonLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_DownloadOption_DownloadNewData_RadioButtonLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_Export {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_Export", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_Export_CheckboxLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_Export_CheckboxLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_ExportOptions_Csv_RadioButtonLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_ExportOptions_Csv_RadioButtonLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_ExportOptions_Tsv_RadioButtonLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_ExportOptions_Tsv_RadioButtonLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_OpenFile {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_OpenFile", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_OpenFile_CheckboxLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_OpenFile_CheckboxLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_SaveData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_SaveData", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_SaveData_TextBoxLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_SaveData_TextBoxLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_SaveExportData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_SaveExportData", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_SaveExportData_TextBoxLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_SaveExportData_TextBoxLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_Titlebar_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_Titlebar_Label", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogView_TSV {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogView_TSV", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDataDialogViewModel_Time {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDataDialogViewModel_Time", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_BrowseAutoExport {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_BrowseAutoExport", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_BrowseDataMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_BrowseDataMessage", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownlaodAlarms {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownlaodAlarms", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownlaodSampleHistory {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownlaodSampleHistory", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadEvent {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadEvent", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadFailure {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadFailure", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadInformation {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadInformation", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadMeasurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadMeasurement", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadSensorDiagnostics {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadSensorDiagnostics", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadSuccess {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_DownloadSuccess", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_ExportData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_ExportData", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_ExportData_Error_UnexpectedExportFailure {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_ExportData_Error_UnexpectedExportF" +
                        "ailure", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_ExportData_ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_ExportData_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_Error_UnexpectedFL1DownloadFailure {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_Error_Unexpe" +
                        "ctedFL1DownloadFailure", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_Message {
            get {
                return ResourceManager.GetString("FS950_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_Message", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialog_Exception_FirmwareUpdateFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialog_Exception_FirmwareUpdateFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Browse {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Browse", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_CancelButton_Content {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_CancelButton_Content", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_CancelButtonLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_CancelButtonLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_CurrentVersion {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_CurrentVersion", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_DefaultPathButton_Content {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_DefaultPathButton_Content", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Device {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Device", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Filename {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Filename", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_FirmwareImage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_FirmwareImage", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_FirmwareType {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_FirmwareType", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Folder {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Folder", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Update {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Update", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Update_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Update_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Version {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Version", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_EraseFiles_Warning_Message {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_EraseFiles_Warning_Mess" +
                        "age", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_EraseFiles_Warning_Titlebar_Text {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_EraseFiles_Warning_Title" +
                        "bar_Text", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_FirmwareUpdateWarningText {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_FirmwareUpdateWarningTex" +
                        "t", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_FirmwareUpdateWarningText1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_FirmwareUpdateWarningTex" +
                        "t1", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_ReadLoggerStatus {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_ReadLoggerStatus", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_RebootFS950 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_RebootFS950", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_SelectFolder {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_SelectFolder", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_SelectFolder_Titlebar_Text {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_SelectFolder_Titlebar_Tex" +
                        "t", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Status_DetectingHardware {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Status_DetectingHardware", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Status_ValidateFirmwareUpdate {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Status_ValidateFirmwareUpd" +
                        "ate", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_ReadLoggerStatus {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_ReadLoggerSt" +
                        "atus", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_Reboot {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_Reboot", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_WriteFirmwareImage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_WriteFirmware" +
                        "Image", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_WriteProgramSettings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_StatusMessage_WriteProgram" +
                        "Settings", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UnknowFirmwareVersion {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UnknowFirmwareVersion", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Error_Message {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Error_Messag" +
                        "e", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Error_Titlebar_Text {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Error_Titlebar" +
                        "_Text", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Message {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Message", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Title", resourceCulture);
            }
        }
    }
}
