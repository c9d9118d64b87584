namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {

        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand850MHz {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand85" +
                        "0MHz", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand900MHz {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand900" +
                        "MHz", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MHz_DCS_1800_MHz {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MH" +
                        "z_DCS_1800_MHz", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MHz_DCS_1900_MHz {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MH" +
                        "z_DCS_1900_MHz", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz_DCS_1800MHz {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz" +
                        "_DCS_1800MHz", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz_PCS_1900MHz {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz" +
                        "_PCS_1900MHz", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_NotDetected {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_NotDetecte" +
                        "d", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_Unknown {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_Unknown", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_2G {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_2G", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_3G {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_3G", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_4G {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_4G", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_NoService {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_NoService", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Undetermined {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Undetermined", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Unknown {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Unknown", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Average {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Average", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Excellent {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Excellent", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Good {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Good", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Poor {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Poor", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Unknown {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Unknown", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Disabled {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Disabled", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Enabled {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Enabled", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Failure {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Failure", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_NotSupported {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_NotSupported", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_SimNotPresent {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_SimNotPresent", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Unknown {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Unknown", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_MonitoringCall {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_MonitoringCall", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_PreparingToExit {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_PreparingToExit", resourceCulture);
            }
        }

        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ProcessInfoFail {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ProcessInfoFail", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ProgramError {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ProgramError", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfo {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfo", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfoFail {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfoFail", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFile {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFile", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFileFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFileFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndNotSearching {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndNotSearchi" +
                        "ng", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndSearching {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndSearching", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredAndRoaming {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredAndRoaming", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredToHome {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredToHome", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegistrationDenied {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegistrationDenied", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_StatusUnknown {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_StatusUnknown", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_Unknown {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_Unknown", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFile {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFile", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileComplete {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileComplete", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileSuccess {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileSuccess", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_AuthenticationFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_AuthenticationFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ConnToDatabaseFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ConnToDatabaseFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwFileNotfound {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwFileNotfound", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwUpdateFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwUpdateFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveCustAcct {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveCustAcct", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveSerNum {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveSerNum", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InstrDescrReadFromDeviceFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InstrDescrReadFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InvalidSvc {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InvalidSvc", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadAlarmlogFromDeviceFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadAlarmlogFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadCurrmeasFromDeviceFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadCurrmeasFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadDatalogFromDeviceFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadDatalogFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadElogFromDeviceFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadElogFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadFilelogFromDeviceFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadFilelogFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDatabaseFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDatabaseFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDeviceFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadRptempFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSamplelogFromDeviceFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSamplelogFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSiterepoFromDatabaseFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSiterepoFromDatabaseFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSitetasksFromDbaseFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadSitetasksFromDbaseFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveElogDbFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveElogDbFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveSitefileFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SaveSitefileFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SensorDetectionIncomplete {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SensorDetectionIncomplete", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskDownloadDatalogFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskDownloadDatalogFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseDatalogFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseDatalogFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseEventlogFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseEventlogFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseSampleLogFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskEraseSampleLogFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskRebootFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskRebootFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampControlFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampControlFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampGenFlowPulseFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskSampGenFlowPulseFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskStartSensDiagFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SitetaskStartSensDiagFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_Success {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_Success", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SynchDeviceClockFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_SynchDeviceClockFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteCurrmeasToDbaseFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteCurrmeasToDbaseFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDatabaseFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDatabaseFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDeviceFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_WriteRptempToDeviceFailed", resourceCulture);
            }
        }

        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimNumber", resourceCulture);
            }
        }

        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_SimStatus", resourceCulture);
            }
        }

        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_StartCallToServer {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_StartCallToServer", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_StartCallToServerFail {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_StartCallToServerFail", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfo_ModemInfoViewModel_UnableToWriteModemFile {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfo_ModemInfoViewModel_UnableToWriteModemFile", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ModemInfoView_ServiceStatus {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ModemInfoView_ServiceStatus", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900Dialog_AdjustDaylightSavings {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900Dialog_AdjustDaylightSavings", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_CancelButton_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_CancelButton_Caption", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_EraseLoggedData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_EraseLoggedData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_EraseLoggedDataRequired {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_EraseLoggedDataRequired", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_SetManually {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_SetManually", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_SetTime {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_SetTime", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_SyncToPC {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_SyncToPC", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_TimeToWriteLabel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_TimeToWriteLabel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_WriteProgram {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_WriteProgram", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_WriteProgram_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogView_WriteProgram_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_CouldNotEraseLoggedData_ExceptionMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_CouldNotEraseLoggedData_Ex" +
                        "ceptionMsg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_ErasingLoggedData_StatusMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_ErasingLoggedData_StatusMsg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_Rebooting_StatusMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_Rebooting_StatusMsg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_RebootLoggerFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_RebootLoggerFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_StatusWritingSettings {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_StatusWritingSettings", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_WriteProgram_EraseDataTitle {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_WriteProgram_EraseDataTitl" +
                        "e", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_WriteProgram_EraseDataWarning {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_WriteProgram_EraseDataWarni" +
                        "ng", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_WriteProgramFailed {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ProgramFL900Dialog_ProgramFL900DialogViewModel_WriteProgramFailed", resourceCulture);
            }
        }
    }
}
