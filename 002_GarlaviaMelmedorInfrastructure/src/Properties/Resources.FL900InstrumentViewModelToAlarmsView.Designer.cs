namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg1 {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg1", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg2 {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg2", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg3 {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg3", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg4 {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_FlowSettingsPort4_Msg4", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_LoadProgramPrompt {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_LoadProgramPrompt", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_LoadProgramPromptTitle {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_LoadProgramPromptTitle", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_LogDiagnostics_Title {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_LogDiagnostics_Title", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsFailed_Message {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsFailed_Message", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsMessage {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsMessage", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsSuccess_Message {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsSuccess_Message", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsTitle {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_LogDiagnosticsTitle", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Modemtype_Caption {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Modemtype_Caption", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Modemtype_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Modemtype_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_ModemtypeMismatch_Caption {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_ModemtypeMismatch_Caption", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_ModemtypeMismatch_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_ModemtypeMismatch_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_NoSVSAvailable_Caption {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_NoSVSAvailable_Caption", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_NoSVSAvailable_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_NoSVSAvailable_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Port {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Port", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Port1SVSMistatch_Caption {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Port1SVSMistatch_Caption", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Port1SVSMistatch_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Port1SVSMistatch_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Port2SVSMistatch_Caption {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Port2SVSMistatch_Caption", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Port2SVSMistatch_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Port2SVSMistatch_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Port3SVSMistatch_Caption {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Port3SVSMistatch_Caption", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Port3SVSMistatch_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Port3SVSMistatch_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Port4SVSMistatch_Caption {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Port4SVSMistatch_Caption", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Port4SVSMistatch_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Port4SVSMistatch_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_PortNotAvailable_Caption {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_PortNotAvailable_Caption", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_PortNotAvailable_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_PortNotAvailable_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_ProgramConsistency_Caption {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_ProgramConsistency_Caption", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_ProgramConsistency_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_ProgramConsistency_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_RainGuage_Caption {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_RainGuage_Caption", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_RainGuage_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_RainGuage_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_ReadDiagnostic_Title {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_ReadDiagnostic_Title", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_ReadDiagnosticFailed_Message {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_ReadDiagnosticFailed_Message", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_RestoreDefaultsPrompt {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_RestoreDefaultsPrompt", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_RestoreDefaultsTitle {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_RestoreDefaultsTitle", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Settings_1Day {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Settings_1Day", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Settings_1Hour {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Settings_1Hour", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_Settings_1Week {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_Settings_1Week", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsInvalid {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsInvalid", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsInvalidHeading {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsInvalidHeading", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsInvalidMessage {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsInvalidMessage", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsLoadFromFile {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsLoadFromFile", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsMismatch {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsMismatch", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsMismatchHeading {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsMismatchHeading", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsModifiedMessage {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsModifiedMessage", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsReadCurrentStatusStatus {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsReadCurrentStatusStatus", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsReadError {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsReadError", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsReadFromLogger {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsReadFromLogger", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsReadFromLoggerStatus {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsReadFromLoggerStatus", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsRestoreDefaults {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsRestoreDefaults", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsSaveToFile {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsSaveToFile", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900InstrumentViewModel_SettingsWaitingForStatusStatus {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900InstrumentViewModel_SettingsWaitingForStatusStatus", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900ProgramEditorViewModel_LoadProgram {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900ProgramEditorViewModel_LoadProgram", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900ProgramEditorViewModel_LoadProgramPrompt {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900ProgramEditorViewModel_LoadProgramPrompt", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900ProgramEditorViewModel_LoadProgramPromptTitle {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900ProgramEditorViewModel_LoadProgramPromptTitle", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900ProgramEditorViewModel_NewProgramPrompt {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900ProgramEditorViewModel_NewProgramPrompt", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900ProgramEditorViewModel_NewProgramPromptTitle {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900ProgramEditorViewModel_NewProgramPromptTitle", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900ProgramEditorViewModel_RestoreDefaultsPrompt {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900ProgramEditorViewModel_RestoreDefaultsPrompt", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900ProgramEditorViewModel_RestoreDefaultsTitle {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900ProgramEditorViewModel_RestoreDefaultsTitle", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900ProgramEditorViewModel_SaveProgram {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900ProgramEditorViewModel_SaveProgram", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900ProgramEditorViewModel_SaveProgramFile {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900ProgramEditorViewModel_SaveProgramFile", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_FL900ProgramEditorViewModel_SettingsModifiedMessage {
            get {
                return ResourceManager.GetString("FL900_ViewModels_FL900ProgramEditorViewModel_SettingsModifiedMessage", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_PrimaryDevices_AvLevelArea_FileOpenFail {
            get {
                return ResourceManager.GetString("FL900_ViewModels_PrimaryDevices_AvLevelArea_FileOpenFail", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_PrimaryDevices_AvLevelArea_FloLoggerTables {
            get {
                return ResourceManager.GetString("FL900_ViewModels_PrimaryDevices_AvLevelArea_FloLoggerTables", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_PrimaryDevices_AvLevelArea_Load {
            get {
                return ResourceManager.GetString("FL900_ViewModels_PrimaryDevices_AvLevelArea_Load", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_PrimaryDevices_AvLevelArea_LoadTable {
            get {
                return ResourceManager.GetString("FL900_ViewModels_PrimaryDevices_AvLevelArea_LoadTable", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_PrimaryDevices_Error_BadRoughness {
            get {
                return ResourceManager.GetString("FL900_ViewModels_PrimaryDevices_Error_BadRoughness", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_PrimaryDevices_Error_BadSlope {
            get {
                return ResourceManager.GetString("FL900_ViewModels_PrimaryDevices_Error_BadSlope", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_PrimaryDevices_FlowAscend {
            get {
                return ResourceManager.GetString("FL900_ViewModels_PrimaryDevices_FlowAscend", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_PrimaryDevices_HeadFlow_Exception_NoTableData {
            get {
                return ResourceManager.GetString("FL900_ViewModels_PrimaryDevices_HeadFlow_Exception_NoTableData", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_PrimaryDevices_LevelArea_Exception_InvalidLevelUnit {
            get {
                return ResourceManager.GetString("FL900_ViewModels_PrimaryDevices_LevelArea_Exception_InvalidLevelUnit", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_PrimaryDevices_LevelArea_Exception_NoTableData {
            get {
                return ResourceManager.GetString("FL900_ViewModels_PrimaryDevices_LevelArea_Exception_NoTableData", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_PrimaryDevices_UserMessage_AreaAscend {
            get {
                return ResourceManager.GetString("FL900_ViewModels_PrimaryDevices_UserMessage_AreaAscend", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_ProgramAlarmsViewModel_NoLogChannelsTitle {
            get {
                return ResourceManager.GetString("FL900_ViewModels_ProgramAlarmsViewModel_NoLogChannelsTitle", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_ProgramCommunicationsViewModel_AccessPoint {
            get {
                return ResourceManager.GetString("FL900_ViewModels_ProgramCommunicationsViewModel_AccessPoint", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_ProgramCommunicationsViewModel_Password {
            get {
                return ResourceManager.GetString("FL900_ViewModels_ProgramCommunicationsViewModel_Password", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_ProgramCommunicationsViewModel_UserName {
            get {
                return ResourceManager.GetString("FL900_ViewModels_ProgramCommunicationsViewModel_UserName", resourceCulture);
            }
        }
        
        public static string FL900_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error {
            get {
                return ResourceManager.GetString("FL900_ViewModels_ProgramGeneralSettingsViewModel_SelectedSensorTypePort_Validation_Error" +
                        "", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentToolsView_ClearButton_Content {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentToolsView_ClearButton_Content", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentToolsView_ClearButton_Description {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentToolsView_ClearButton_Description", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentToolsView_FirmwareUpdateButton_Content {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentToolsView_FirmwareUpdateButton_Content", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentToolsView_FirmwareUpdateButton_Description {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentToolsView_FirmwareUpdateButton_Description", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentToolsView_RestoreButton_Content {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentToolsView_RestoreButton_Content", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentToolsView_RestoreButton_Description {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentToolsView_RestoreButton_Description", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentToolsView_Titlebar_Text {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentToolsView_Titlebar_Text", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_AlarmsLabel {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_AlarmsLabel", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_BootVersion_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_BootVersion_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_CommunicationsLabel {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_CommunicationsLabel", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_CurrentStatusLabel {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_CurrentStatusLabel", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Data {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Data", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_DataLoggedPercent_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_DataLoggedPercent_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Diagnostics {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Diagnostics", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_FirmwareVersion_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_FirmwareVersion_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_FL900Programming_Title {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_FL900Programming_Title", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_FL900Status_Title {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_FL900Status_Title", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_FullDiagnostic_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_FullDiagnostic_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_GeneralSettingsLabel {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_GeneralSettingsLabel", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_LoadFromFile {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_LoadFromFile", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_LoadFromFile_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_LoadFromFile_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_LogDiagnostic {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_LogDiagnostic", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_LogDiagnostic_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_LogDiagnostic_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_LoggerTime_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_LoggerTime_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Modem_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Modem_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_NoSensorsMessage {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_NoSensorsMessage", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Port1_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Port1_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Port2_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Port2_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Port3_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Port3_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Port4_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Port4_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_PowerSupply_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_PowerSupply_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_ReadFromLogger {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_ReadFromLogger", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_ReadFromLogger_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_ReadFromLogger_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_RestoreLoggerButton_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_RestoreLoggerButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_RestoreLoggerButton_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_RestoreLoggerButton_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_SamplerLabel {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_SamplerLabel", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Save {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Save", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Save_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Save_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Sensor {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Sensor", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_SensorDiagnostic_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_SensorDiagnostic_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_SensorsLabel {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_SensorsLabel", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_SerialNumber_Label {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_SerialNumber_Label", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Source {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Source", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_TakeMeasurement", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_Time {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_Time", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_WriteToLogger {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_WriteToLogger", resourceCulture);
            }
        }
        
        public static string FL900_Views_FL900InstrumentView_WriteToLogger_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Views_FL900InstrumentView_WriteToLogger_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Views_ProgramAlarmsView_AddLabel {
            get {
                return ResourceManager.GetString("FL900_Views_ProgramAlarmsView_AddLabel", resourceCulture);
            }
        }
        
        public static string FL900_Views_ProgramAlarmsView_AddLabel_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Views_ProgramAlarmsView_AddLabel_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Views_ProgramAlarmsView_AlarmActionsLabel {
            get {
                return ResourceManager.GetString("FL900_Views_ProgramAlarmsView_AlarmActionsLabel", resourceCulture);
            }
        }
    }
}
