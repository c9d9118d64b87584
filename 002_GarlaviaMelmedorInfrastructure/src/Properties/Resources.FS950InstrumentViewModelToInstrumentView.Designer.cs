namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Port4SVSMistatch_Caption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Port4SVSMistatch_Caption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Port4SVSMistatch_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Port4SVSMistatch_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_PortNotAvailable_Caption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_PortNotAvailable_Caption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_PortNotAvailable_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_PortNotAvailable_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_ProgramConsistency_Caption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_ProgramConsistency_Caption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_ProgramConsistency_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_ProgramConsistency_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_RainGuage_Caption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_RainGuage_Caption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_RainGuage_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_RainGuage_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_ReadDiagnostic_Title {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_ReadDiagnostic_Title", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_ReadDiagnosticFailed_Message {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_ReadDiagnosticFailed_Message", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_RestoreDefaultsPrompt {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_RestoreDefaultsPrompt", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_RestoreDefaultsTitle {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_RestoreDefaultsTitle", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Settings_1Day {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Settings_1Day", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Settings_1Hour {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Settings_1Hour", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Settings_1Week {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Settings_1Week", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsInvalid {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsInvalid", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsInvalidHeading {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsInvalidHeading", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsInvalidMessage {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsInvalidMessage", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsLoadFromFile {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsLoadFromFile", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsMismatch {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsMismatch", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsMismatchHeading {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsMismatchHeading", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsModifiedMessage {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsModifiedMessage", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsReadCurrentStatusStatus {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsReadCurrentStatusStatus", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsReadError {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsReadError", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsReadFromLogger {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsReadFromLogger", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsReadFromLoggerStatus {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsReadFromLoggerStatus", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsRestoreDefaults {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsRestoreDefaults", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsSaveToFile {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsSaveToFile", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_SettingsWaitingForStatusStatus {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_SettingsWaitingForStatusStatus", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_StartDiagnostics {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_StartDiagnostics", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_UnabletoStartSensorDiagnostics {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_UnabletoStartSensorDiagnostics", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ProgramEditorViewModel_LoadProgram {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ProgramEditorViewModel_LoadProgram", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ProgramEditorViewModel_LoadProgramPrompt {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ProgramEditorViewModel_LoadProgramPrompt", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ProgramEditorViewModel_LoadProgramPromptTitle {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ProgramEditorViewModel_LoadProgramPromptTitle", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ProgramEditorViewModel_NewProgramPrompt {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ProgramEditorViewModel_NewProgramPrompt", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ProgramEditorViewModel_NewProgramPromptTitle {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ProgramEditorViewModel_NewProgramPromptTitle", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ProgramEditorViewModel_RestoreDefaultsPrompt {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ProgramEditorViewModel_RestoreDefaultsPrompt", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ProgramEditorViewModel_RestoreDefaultsTitle {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ProgramEditorViewModel_RestoreDefaultsTitle", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ProgramEditorViewModel_SaveProgram {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ProgramEditorViewModel_SaveProgram", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ProgramEditorViewModel_SaveProgramFile {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ProgramEditorViewModel_SaveProgramFile", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ProgramEditorViewModel_SettingsModifiedMessage {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ProgramEditorViewModel_SettingsModifiedMessage", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_PrimaryDevices_AvLevelArea_FileOpenFail {
            get {
                return ResourceManager.GetString("FS950_ViewModels_PrimaryDevices_AvLevelArea_FileOpenFail", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_PrimaryDevices_AvLevelArea_FloLoggerTables {
            get {
                return ResourceManager.GetString("FS950_ViewModels_PrimaryDevices_AvLevelArea_FloLoggerTables", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_PrimaryDevices_AvLevelArea_Load {
            get {
                return ResourceManager.GetString("FS950_ViewModels_PrimaryDevices_AvLevelArea_Load", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_PrimaryDevices_AvLevelArea_LoadTable {
            get {
                return ResourceManager.GetString("FS950_ViewModels_PrimaryDevices_AvLevelArea_LoadTable", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_PrimaryDevices_Error_BadRoughness {
            get {
                return ResourceManager.GetString("FS950_ViewModels_PrimaryDevices_Error_BadRoughness", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_PrimaryDevices_Error_BadSlope {
            get {
                return ResourceManager.GetString("FS950_ViewModels_PrimaryDevices_Error_BadSlope", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_PrimaryDevices_FlowAscend {
            get {
                return ResourceManager.GetString("FS950_ViewModels_PrimaryDevices_FlowAscend", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_PrimaryDevices_HeadFlow_Exception_NoTableData {
            get {
                return ResourceManager.GetString("FS950_ViewModels_PrimaryDevices_HeadFlow_Exception_NoTableData", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_PrimaryDevices_LevelArea_Exception_InvalidLevelUnit {
            get {
                return ResourceManager.GetString("FS950_ViewModels_PrimaryDevices_LevelArea_Exception_InvalidLevelUnit", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_PrimaryDevices_LevelArea_Exception_NoTableData {
            get {
                return ResourceManager.GetString("FS950_ViewModels_PrimaryDevices_LevelArea_Exception_NoTableData", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_PrimaryDevices_UserMessage_AreaAscend {
            get {
                return ResourceManager.GetString("FS950_ViewModels_PrimaryDevices_UserMessage_AreaAscend", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_ProgramAlarmsViewModel_NoLogChannelsTitle {
            get {
                return ResourceManager.GetString("FS950_ViewModels_ProgramAlarmsViewModel_NoLogChannelsTitle", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_ProgramCommunicationsViewModel_AccessPoint {
            get {
                return ResourceManager.GetString("FS950_ViewModels_ProgramCommunicationsViewModel_AccessPoint", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_ProgramCommunicationsViewModel_Password {
            get {
                return ResourceManager.GetString("FS950_ViewModels_ProgramCommunicationsViewModel_Password", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_ProgramCommunicationsViewModel_UserName {
            get {
                return ResourceManager.GetString("FS950_ViewModels_ProgramCommunicationsViewModel_UserName", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error {
            get {
                return ResourceManager.GetString("FS950_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_E" +
                        "rror", resourceCulture);
            }
        }
        
        public static string FS950_Views_ExportToUSBFL1500View_Clear_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_ExportToUSBFL1500View_Clear_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_ExportToUSBFL1500View_Export_ToolTip {
            get {
                return ResourceManager.GetString("FS950_Views_ExportToUSBFL1500View_Export_ToolTip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ExportToUsbFL1500_SelectDestination {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ExportToUsbFL1500_SelectDestination", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ExportToUsbFL1500_SelectSourceFile {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ExportToUsbFL1500_SelectSourceFile", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbFL1500_SavedIndex {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbFL1500_SavedIndex", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbFL1500_SiteName {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbFL1500_SiteName", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_Browse_Text {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_Browse_Text", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_CheckAllFiles_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_CheckAllFiles_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_CheckAllFiles_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_CheckAllFiles_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_CreateSite {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_CreateSite", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_Delete_Folder_Text {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_Delete_Folder_Text", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_DeleteFiles {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_DeleteFiles", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_Destination_Directory_Text {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_Destination_Directory_Text", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_DownloadDateColumnHeader {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_DownloadDateColumnHeader", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_Files_Text {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_Files_Text", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_For_Selected_Downloads_Text {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_For_Selected_Downloads_Text", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_InstrumentSerialNoColumnHeader {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_InstrumentSerialNoColumnHeader", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_Process_Folder_Text {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_Process_Folder_Text", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_SelectedColumnHeader {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_SelectedColumnHeader", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_StatusColumnHeader {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_StatusColumnHeader", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_UncheckAllFiles_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_UncheckAllFiles_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950ImportFromUsbView_UncheckAllFiles_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950ImportFromUsbView_UncheckAllFiles_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentToolsView_ClearButton_Content {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentToolsView_ClearButton_Content", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentToolsView_ClearButton_Description {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentToolsView_ClearButton_Description", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentToolsView_FirmwareUpdateButton_Content {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentToolsView_FirmwareUpdateButton_Content", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentToolsView_FirmwareUpdateButton_Description {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentToolsView_FirmwareUpdateButton_Description", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentToolsView_ModbusMapButton_Description {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentToolsView_ModbusMapButton_Description", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentToolsView_ModbusMapButton_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentToolsView_ModbusMapButton_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentToolsView_RestoreButton_Content {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentToolsView_RestoreButton_Content", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentToolsView_RestoreButton_Description {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentToolsView_RestoreButton_Description", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentToolsView_Titlebar_Text {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentToolsView_Titlebar_Text", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_AlarmsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_AlarmsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_BootVersion_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_BootVersion_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_CommunicationsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_CommunicationsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_CurrentStatusLabel {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_CurrentStatusLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_Data {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Data", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_DataLoggedPercent_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_DataLoggedPercent_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_Diagnostics {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Diagnostics", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_FirmwareVersion_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_FirmwareVersion_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_FL900Programming_Title {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_FL900Programming_Title", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_FL900Status_Title {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_FL900Status_Title", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_FS950Programming_Title {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_FS950Programming_Title", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_FS950Status_Title {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_FS950Status_Title", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_FullDiagnostic_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_FullDiagnostic_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_GeneralSettingsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_GeneralSettingsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_InputsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_InputsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_LoadFromFile {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_LoadFromFile", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_LoadFromFile_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_LoadFromFile_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_LogDiagnostic {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_LogDiagnostic", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_LogDiagnostic_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_LogDiagnostic_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_LogDiagnostic_Tooltip1 {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_LogDiagnostic_Tooltip1", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_LoggerTime_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_LoggerTime_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_Modem_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Modem_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_NoSensorsMessage {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_NoSensorsMessage", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_OutputsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_OutputsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_Port1_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Port1_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_Port2_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Port2_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_Port3_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Port3_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_Port4_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Port4_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_PowerSupply_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_PowerSupply_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_ReadFromLogger {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_ReadFromLogger", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_ReadFromLogger_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_ReadFromLogger_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_ResetTemplate {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_ResetTemplate", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_ResetTemplate_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_ResetTemplate_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_RestoreLoggerButton_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_RestoreLoggerButton_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_RestoreLoggerButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_RestoreLoggerButton_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_SamplerLabel {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_SamplerLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_Save {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Save", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_Save_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Save_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_Sensor {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Sensor", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_SensorDiagnostic_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_SensorDiagnostic_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_SensorsLabel {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_SensorsLabel", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_SerialNumber_Label {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_SerialNumber_Label", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_Source {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_Source", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_TakeMeasurement", resourceCulture);
            }
        }
        
        public static string FS950_Views_FS950InstrumentView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Views_FS950InstrumentView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
    }
}
