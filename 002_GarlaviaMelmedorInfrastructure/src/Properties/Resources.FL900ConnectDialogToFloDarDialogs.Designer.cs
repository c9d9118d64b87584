namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_BaudRateLabel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_BaudRateLabel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_ParityLabel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_ParityLabel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_PortLabel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_PortLabel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_PortTooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_PortTooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_ProtocolLabel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_ProtocolLabel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_Browse {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_Browse", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_Close {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_Close", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_CSV {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_CSV", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_Download {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_Download", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_Download_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_Download_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_DownloadAllData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_DownloadAllData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_DownloadNewData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_DownloadNewData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_Export {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_Export", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_OpenFile {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_OpenFile", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_SaveData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_SaveData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_SaveExportData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_SaveExportData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogView_TSV {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogView_TSV", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDataDialogViewModel_Time {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogViewModel_Time", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_BrowseAutoExport {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_BrowseAutoExport", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_BrowseDataMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_BrowseDataMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownlaodAlarms {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownlaodAlarms", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownlaodSampleHistory {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownlaodSampleHistory", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadEvent {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadEvent", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadFailure {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadFailure", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadInformation {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadInformation", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadMeasurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadMeasurement", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadSensorDiagnostics {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadSensorDiagnostics", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadSuccess {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadSuccess", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_ExportData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_ExportData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_ExportData_ErrorMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_ExportData_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_ErrorMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_Message {
            get {
                return ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_Message", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Browse {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Browse", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_CancelButtonLabel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_CancelButtonLabel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_CurrentVersion {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_CurrentVersion", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Device {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Device", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Filename {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Filename", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_FirmwareImage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_FirmwareImage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_FirmwareType {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_FirmwareType", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Folder {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Folder", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Update {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Update", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Update_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Update_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Version {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogView_Version", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_FirmwareUpdateWarningText {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_FirmwareUpdateWarningText", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_FirmwareUpdateWarningText1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_FirmwareUpdateWarningText1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_ReadLoggerStatus {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_ReadLoggerStatus", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_RebootFL900 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_RebootFL900", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_SelectFolder {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_SelectFolder", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UnknowFirmwareVersion {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UnknowFirmwareVersion", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Message {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Message", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFailure_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFirmware_Message {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFirmware_Message", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFirmware_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFirmware_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Message {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Message", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_ValidateFirmwareUpdate {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_ValidateFirmwareUpdate", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_WriteFirmwareImage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_WriteFirmwareImage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_WriteProgramSettings {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_WriteProgramSettings", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogView_ActualLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogView_ActualLevel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogView_LevelCalibration {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogView_LevelCalibration", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogView_SensorLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogView_SensorLevel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogView_ShowDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogView_ShowDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogView_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogView_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_LevelCalHeightCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_LevelCalHeightCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialog_Instructions2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialog_Instructions2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogView_ActualLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogView_ActualLevel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogView_SensorDiagnostics {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogView_SensorDiagnostics", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogView_SensorDistance {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogView_SensorDistance", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogView_SensorHeight {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogView_SensorHeight", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogView_TitlebarCaption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogView_TitlebarCaption", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SensorHeightCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SensorHeightCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogView_ActualVelocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogView_ActualVelocity", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogView_SensorDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogView_SensorDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogView_SensorVelocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogView_SensorVelocity", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogView_SiteMultiplier {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogView_SiteMultiplier", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogView_TitlebarCaption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogView_TitlebarCaption", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadLevelData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadLevelData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadVelocityData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadVelocityData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_SiteSurcharged {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_SiteSurcharged", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SiteMultHeightCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SiteMultHeightCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_ActualLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_ActualLevel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SensorDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SensorDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SensorSurchargeLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SensorSurchargeLevel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SurLevCalibration {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SurLevCalibration", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
    }
}
