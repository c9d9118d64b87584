namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_CallServer {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_CallServer", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_CallServer_Close {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_CallServer_Close", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_CallServer_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_CallServer_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_CallStatus {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_CallStatus", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_FirmwareVersion {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_FirmwareVersion", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_HeadingInfo {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_HeadingInfo", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_ModemType {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_ModemType", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_NetworkProvider {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_NetworkProvider", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_OperFreq {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_OperFreq", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_RegistrationStatus {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_RegistrationStatus", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_SaveFile {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_SaveFile", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_SaveFileTip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_SaveFileTip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_SerialNumber {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_SerialNumber", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_SignalQuality {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_SignalQuality", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_SignalStrengthDBM {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_SignalStrengthDBM", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_SignalStrengthRSSI {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_SignalStrengthRSSI", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_UIP_StackVersion {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_UIP_StackVersion", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoView_WirelessParms {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoView_WirelessParms", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ActivationDone {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ActivationDone", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallAlreadyInProgress {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallAlreadyInProgress", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallCancelFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallCancelFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallCancelled {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallCancelled", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallCannotCommunicate {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallCannotCommunicate", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallComplete {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallComplete", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallNotConfirmed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallNotConfirmed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateActivateModem {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateActivateModem", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateCalcNetworkDelay {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateCalcNetworkDelay", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateConnectInternet {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateConnectInternet", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateConnectToServer {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateConnectToServer", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateInit {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateInit", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateModemShutdown {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateModemShutdown", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateProcessServer {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateProcessServer", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateServerCommError {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateServerCommError", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateServerDisconnect {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateServerDisconnect", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateWaitForServer {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallStateWaitForServer", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallSuccess {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CallSuccess", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_CheckActivation {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_CheckActivation", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ESN_MEID {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ESN_MEID", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_Identifying {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_Identifying", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_IMSI {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_IMSI", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemDiagFile {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemDiagFile", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_800_1900 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_800_1900", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_850_1900 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_850_1900", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1800 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1800", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1900 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Mhz_900_1900", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_NotDetected {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_NotDetected", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Unknown {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyType_Unknown", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand850_1900MHz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand850" +
                        "_1900MHz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand900_1800MHz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand900" +
                        "_1800MHz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand900_1900MHz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_DualBand900" +
                        "_1900MHz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand1800MHz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand1800" +
                        "MHz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand1900MHz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand1900" +
                        "MHz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand850MHz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand850MHz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand900MHz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeGprs_MonoBand900M" +
                        "Hz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MHz_DCS_1800_MHz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MHz" +
                        "_DCS_1800_MHz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MHz_DCS_1900_MHz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_850_MHz" +
                        "_DCS_1900_MHz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz_DCS_1800MHz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz" +
                        "_DCS_1800MHz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz_PCS_1900MHz {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_GSM_900MHz" +
                        "_PCS_1900MHz", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_NotDetected {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_NotDetected", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_Unknown {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemOperatingFrequencyTypeH5Gprs_Unknown", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_2G {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_2G", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_3G {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_3G", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_NoService {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_NoService", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Undetermined {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Undetermined", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Unknown {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemServiceStatusType_Unknown", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Average {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Average", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Excellent {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Excellent", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Good {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Good", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Poor {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Poor", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Unknown {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSignalQuality_Unknown", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Disabled {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Disabled", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Enabled {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Enabled", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Failure {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Failure", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_NotSupported {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_NotSupported", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_SimNotPresent {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_SimNotPresent", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Unknown {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ModemSimStatus_Unknown", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_MonitoringCall {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_MonitoringCall", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_PreparingToExit {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_PreparingToExit", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ProcessInfoFail {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ProcessInfoFail", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ProgramError {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ProgramError", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfo {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfo", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfoFail {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveInfoFail", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFile {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFile", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFileFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_RetrieveModemDiagFileFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndNotSearching {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndNotSearchin" +
                        "g", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndSearching {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_NotRegisteredAndSearching", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredAndRoaming {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredAndRoaming", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredToHome {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegisteredToHome", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegistrationDenied {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_RegistrationDenied", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_StatusUnknown {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_StatusUnknown", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_Unknown {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_RoamingStatusType_Unknown", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFile {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFile", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileComplete {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileComplete", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileSuccess {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_SaveModemDiagFileSuccess", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_AuthenticationFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_AuthenticationFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ConnToDatabaseFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ConnToDatabaseFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwFileNotfound {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwFileNotfound", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwUpdateFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_FwUpdateFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveCustAcct {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveCustAcct", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveSerNum {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InactiveSerNum", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InstrDescrReadFromDeviceFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InstrDescrReadFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InvalidSvc {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_InvalidSvc", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadAlarmlogFromDeviceFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadAlarmlogFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadCurrmeasFromDeviceFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadCurrmeasFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadDatalogFromDeviceFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadDatalogFromDeviceFailed", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadElogFromDeviceFailed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModemInfo_ModemInfoViewModel_ServerResult_ReadElogFromDeviceFailed", resourceCulture);
            }
        }
    }
}
