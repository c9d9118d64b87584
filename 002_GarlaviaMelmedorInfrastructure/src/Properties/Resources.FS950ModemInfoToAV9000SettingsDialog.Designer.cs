namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {

        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadFilelogFromDeviceFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadFilelogFromDeviceF" +
                        "ailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDatabaseFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDatabaseF" +
                        "ailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDeviceFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDeviceFai" +
                        "led", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSamplelogFromDeviceFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSamplelogFromDevice" +
                        "Failed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSiterepoFromDatabaseFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSiterepoFromDatabas" +
                        "eFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSitetasksFromDbaseFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSitetasksFromDbaseF" +
                        "ailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveElogDbFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveElogDbFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveSitefileFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveSitefileFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SensorDetectionIncomplete {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SensorDetectionIncomple" +
                        "te", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskDownloadDatalogFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskDownloadDatalogF" +
                        "ailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseDatalogFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseDatalogFail" +
                        "ed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseEventlogFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseEventlogFai" +
                        "led", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseSampleLogFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseSampleLogF" +
                        "ailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskRebootFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskRebootFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampControlFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampControlFaile" +
                        "d", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampGenFlowPulseFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampGenFlowPuls" +
                        "eFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskStartSensDiagFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskStartSensDiagFai" +
                        "led", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_Success {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_Success", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SynchDeviceClockFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SynchDeviceClockFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteCurrmeasToDbaseFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteCurrmeasToDbaseFai" +
                        "led", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDatabaseFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDatabaseFa" +
                        "iled", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDeviceFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDeviceFail" +
                        "ed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_StartCallToServer {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_StartCallToServer", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_StartCallToServerFail {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_StartCallToServerFail", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_UnableToWriteModemFile {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_UnableToWriteModemFile", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfoView_ServiceStatus {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfoView_ServiceStatus", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950Dialog_AdjustDaylightSavings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950Dialog_AdjustDaylightSavings", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_CancelButton_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_CancelButton_Caption", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_EraseLoggedData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_EraseLoggedData", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_EraseLoggedDataRequired {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_EraseLoggedDataRequired", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_SetManually {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_SetManually", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_SetTime {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_SetTime", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_SyncToPC {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_SyncToPC", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_TimeToWriteLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_TimeToWriteLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_WriteProgram {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_WriteProgram", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_WriteProgram_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogView_WriteProgram_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_CouldNotEraseLoggedData_ExceptionMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_CouldNotEraseLogged" +
                        "Data_ExceptionMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_ErasingLoggedData_StatusMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_ErasingLoggedData_" +
                        "StatusMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Error_DateTimeNotSent {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Error_DateTimeNotSe" +
                        "nt", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Error_ProgramSettingsNotSent {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Error_ProgramSettin" +
                        "gsNotSent", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_ErrorBL900ProgSequence {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_ErrorBL900ProgSeque" +
                        "nce", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Msg_WriteSettingsToInstrument {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Msg_WriteSettingsTo" +
                        "Instrument", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Rebooting_StatusMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_Rebooting_StatusMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_RebootLoggerFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_RebootLoggerFailed" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_StatusWritingSettings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_StatusWritingSettin" +
                        "gs", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_WriteProgram_EraseDataTitle {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_WriteProgram_EraseDa" +
                        "taTitle", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_WriteProgram_EraseDataWarning {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_WriteProgram_EraseDa" +
                        "taWarning", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_WriteProgramFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_WriteProgramFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_WriteProgramSuccess {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramFS950Dialog_ProgramFS950DialogViewModel_WriteProgramSuccess", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSensorMismatch_ProgramSensorMismatchView_MismatchWarning {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSensorMismatch_ProgramSensorMismatchView_MismatchWarning", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSensorMismatch_ProgramSensorMismatchView_SelectMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSensorMismatch_ProgramSensorMismatchView_SelectMessage", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSensorMismatch_ProgramSensorMismatchView_SelectOption1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSensorMismatch_ProgramSensorMismatchView_SelectOption1", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSensorMismatch_ProgramSensorMismatchView_SelectOption2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSensorMismatch_ProgramSensorMismatchView_SelectOption2", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSensorMismatch_ProgramSensorMismatchView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSensorMismatch_ProgramSensorMismatchView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSettings_TabHeader {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSet" +
                        "tings_TabHeader", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSettingsTab_Advanced_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSet" +
                        "tingsTab_Advanced_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSettingsTab_CalculateButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSet" +
                        "tingsTab_CalculateButton_Label", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSettingsTab_CalculateButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSet" +
                        "tingsTab_CalculateButton_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSettingsTab_Turbulence_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSet" +
                        "tingsTab_Turbulence_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSettingsTab_Velocity_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AdvancedSet" +
                        "tingsTab_Velocity_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AltWindow {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AltWindow", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AnalyzerOptions {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AnalyzerOpt" +
                        "ions", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AnalyzerSettings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AnalyzerSet" +
                        "tings", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AutoSmooth {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_AutoSmooth", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Average {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Average", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_BasicSetup_TabHeading {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_BasicSetup_T" +
                        "abHeading", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_BasicSetupTab_Velocity_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_BasicSetupT" +
                        "ab_Velocity_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_CalculateButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_CalculateButt" +
                        "on_Label", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_CalculateButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_CalculateButt" +
                        "on_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_dB {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_dB", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DelayTime {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DelayTime", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DiagnosticMode {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DiagnosticM" +
                        "ode", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DiffClock {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DiffClock", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DisableDrive {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DisableDrive", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DopplerMax {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DopplerMax", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DopplerMin {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DopplerMin", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DSPClockout {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_DSPClockout", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_FFTAvgCntScale3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_FFTAvgCntScale3", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_FFTAvgCntScale4 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_FFTAvgCntScale4", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_FFTAvgCntScale5 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_FFTAvgCntScal" +
                        "e5", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_FlowSetup_TabHeader {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_FlowSetup_T" +
                        "abHeader", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_FlowSetupTab_PrimaryDevice_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_FlowSetupTa" +
                        "b_PrimaryDevice_Label", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_HighFreqReject {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_HighFreqReje" +
                        "ct", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Hz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Hz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_ISOBinRej {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_ISOBinRej", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Level_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Level_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LevelAverages {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LevelAvera" +
                        "ges", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LevelCalibration {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LevelCalibra" +
                        "tion", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LevelFilterSize {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LevelFilterS" +
                        "ize", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LevelOffset {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LevelOffset", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LowFreqRej {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LowFreqRej", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LowLevelCutout {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_LowLevelCutout", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_ManualGain {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_ManualGain", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Median {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Median", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_NegVelZero {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_NegVelZero", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Psu {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Psu", resourceCulture);
            }
        }
    }
}
