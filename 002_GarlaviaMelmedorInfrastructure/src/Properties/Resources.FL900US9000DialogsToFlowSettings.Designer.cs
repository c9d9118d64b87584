namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_Instruction1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_Instruction1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_Instruction2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_Instruction2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_Instruction3 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_Instruction3", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_SensorDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_SensorDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_SensorDistance {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_SensorDistance", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_SensorType {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_SensorType", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_ZeroLevelDistance {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_ZeroLevelDistance", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        public static string FL900_DownLoadData_DownloadDataHandler_Error_CancelError {
            get {
                return ResourceManager.GetString("FL900_DownLoadData_DownloadDataHandler_Error_CancelError", resourceCulture);
            }
        }
        
        public static string FL900_DownloadData_DownloadDataHandler_Error_DownloadAlreadyRunning {
            get {
                return ResourceManager.GetString("FL900_DownloadData_DownloadDataHandler_Error_DownloadAlreadyRunning", resourceCulture);
            }
        }
        
        public static string FL900_Exceptions_FL900Exception_Error_DefaultMessage {
            get {
                return ResourceManager.GetString("FL900_Exceptions_FL900Exception_Error_DefaultMessage", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_10Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_10Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_120Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_120Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_12Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_12Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_1440Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_1440Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_15Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_15Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_180Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_180Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_240Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_240Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_30Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_30Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_360Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_360Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_5Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_5Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_60Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_60Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_6Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_6Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_720Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_720Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eCallIntervalExtensions_Unknown {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eCallIntervalExtensions_Unknown", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eDataSourceIDExtensions_InvalidName {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eDataSourceIDExtensions_InvalidName", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eDataSourceIDExtensions_LoggerName {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eDataSourceIDExtensions_LoggerName", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eDataSourceIDExtensions_Port1Name {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eDataSourceIDExtensions_Port1Name", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eDataSourceIDExtensions_Port2Name {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eDataSourceIDExtensions_Port2Name", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eDataSourceIDExtensions_Port3Name {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eDataSourceIDExtensions_Port3Name", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eDataSourceIDExtensions_Port4Name {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eDataSourceIDExtensions_Port4Name", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eFloDarUSonicTypeExtensions_LongRange {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eFloDarUSonicTypeExtensions_LongRange", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eFloDarUSonicTypeExtensions_Standard {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eFloDarUSonicTypeExtensions_Standard", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eFloDarVelocityMethodExtensions_DirectMean {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eFloDarVelocityMethodExtensions_DirectMean", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eFloDarVelocityMethodExtensions_VelocityMultiplier {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eFloDarVelocityMethodExtensions_VelocityMultiplier", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_10Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_10Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_12Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_12Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_15Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_15Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_1Minute {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_1Minute", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_20Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_20Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_2Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_2Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_30Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_30Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_3Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_3Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_4Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_4Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_5Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_5Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_60Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_60Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_6Minutes {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_6Minutes", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eLoggingIntervalExtensions_Unknown {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eLoggingIntervalExtensions_Unknown", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_Detecting {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_Detecting", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_Dialup {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_Dialup", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_EV3Verizon {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_EV3Verizon", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_GPRS {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_GPRS", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_H5GPRS {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_H5GPRS", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_Landline {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_Landline", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_Lat3ATT {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_Lat3ATT", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_Lvw3Verizon {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_Lvw3Verizon", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_MultiTech_Sprint {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_MultiTech_Sprint", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_NotDetected {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_NotDetected", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_Sprint {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_Sprint", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_Unknown {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_Unknown", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_eModemTypeExtensions_Verizon {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_eModemTypeExtensions_Verizon", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirHigh {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirHigh", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirLow {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirLow", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirMid {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirMid", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeHigh {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeHigh", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeLow {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeLow", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeMid {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeMid", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_US9000SensorTypeExtensions_Downlooking {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_US9000SensorTypeExtensions_Downlooking", resourceCulture);
            }
        }
        
        public static string FL900_ExtensionMethods_US9000SensorTypeExtensions_InPipe {
            get {
                return ResourceManager.GetString("FL900_ExtensionMethods_US9000SensorTypeExtensions_InPipe", resourceCulture);
            }
        }
        
        public static string FL900_FirmwareUpdate_FirmwareUpdateHandler_FirmwareUpdateAlreadyRunning_Exception {
            get {
                return ResourceManager.GetString("FL900_FirmwareUpdate_FirmwareUpdateHandler_FirmwareUpdateAlreadyRunning_Exception", resourceCulture);
            }
        }
        
        public static string FL900_FirmwareUpdate_FirmwareUpdateHandler_FirmwareUpdateFailed_Exception {
            get {
                return ResourceManager.GetString("FL900_FirmwareUpdate_FirmwareUpdateHandler_FirmwareUpdateFailed_Exception", resourceCulture);
            }
        }
        
        public static string FL900_FirmwareUpdate_FirmwareUpdateHandler_ReconnectException {
            get {
                return ResourceManager.GetString("FL900_FirmwareUpdate_FirmwareUpdateHandler_ReconnectException", resourceCulture);
            }
        }
        
        public static string FL900_ModelType_FL900 {
            get {
                return ResourceManager.GetString("FL900_ModelType_FL900", resourceCulture);
            }
        }
        
        public static string FL900_ModelType_FL901 {
            get {
                return ResourceManager.GetString("FL900_ModelType_FL901", resourceCulture);
            }
        }
        
        public static string FL900_ModelType_FL902 {
            get {
                return ResourceManager.GetString("FL900_ModelType_FL902", resourceCulture);
            }
        }
        
        public static string FL900_ModelType_FL904 {
            get {
                return ResourceManager.GetString("FL900_ModelType_FL904", resourceCulture);
            }
        }
        
        public static string FL900_ModelType_Unknown {
            get {
                return ResourceManager.GetString("FL900_ModelType_Unknown", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_DelayTime_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_DelayTime_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_DopplerMaxVel_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_DopplerMaxVel_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_DopplerMaxVel_MinVel_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_DopplerMaxVel_MinVel_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_DopplerMinVel_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_DopplerMinVel_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_DopplerMinVel_MaxVel_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_DopplerMinVel_MaxVel_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_FFTAverageCountScale3_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_FFTAverageCountScale3_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_FFTAverageCountScale4_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_FFTAverageCountScale4_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_FFTAverageCountScale5_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_FFTAverageCountScale5_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_LevelAverages_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_LevelAverages_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_RepeatCount_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_RepeatCount_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_Salinity_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_Salinity_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_SiteMultiplier_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_SiteMultiplier_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_ThresholdingMarginScale3_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_ThresholdingMarginScale3_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_ThresholdingMarginScale4_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_ThresholdingMarginScale4_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_AV9000Settings_ThresholdingMarginScale5_Error {
            get {
                return ResourceManager.GetString("FL900_Programming_AV9000Settings_ThresholdingMarginScale5_Error", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_AutoCalRangeMax_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_AutoCalRangeMax_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_AutoCalRangeMin_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_AutoCalRangeMin_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_AutoCalTriggerCount_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_AutoCalTriggerCount_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_ConductivityTrigger_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_ConductivityTrigger_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_MaxFFTLimit_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_MaxFFTLimit_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_MaxVelocityCutout_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_MaxVelocityCutout_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_MinFFTLimit_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_MinFFTLimit_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_MinVelocityCutout_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_MinVelocityCutout_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_NOH_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_NOH_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_NOL_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_NOL_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_NOS1Maximum_Msg1 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_NOS1Maximum_Msg1", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_NOS1Maximum_Msg2 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_NOS1Maximum_Msg2", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_NOS1Minimum_Msg1 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_NOS1Minimum_Msg1", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_NOS1Minimum_Msg2 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_NOS1Minimum_Msg2", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_NOS2Maximum_Msg1 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_NOS2Maximum_Msg1", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_NOS2Maximum_Msg2 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_NOS2Maximum_Msg2", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_NOS2Minimum_Msg1 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_NOS2Minimum_Msg1", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_NOS2Minimum_Msg2 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_NOS2Minimum_Msg2", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_PMR1Maximum_Msg1 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_PMR1Maximum_Msg1", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_PMR1Maximum_Msg2 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_PMR1Maximum_Msg2", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_PMR1Minimum_Msg1 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_PMR1Minimum_Msg1", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_PMR1Minimum_Msg2 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_PMR1Minimum_Msg2", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_PMR2Maximum_Msg1 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_PMR2Maximum_Msg1", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_PMR2Maximum_Msg2 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_PMR2Maximum_Msg2", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_PMR2Minimum_Msg1 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_PMR2Minimum_Msg1", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_PMR2Minimum_Msg2 {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_PMR2Minimum_Msg2", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloDarSettings_SurchargeVelocityMultiplier_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloDarSettings_SurchargeVelocityMultiplier_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloTote3Settings_BadVelocityRangeMax_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloTote3Settings_BadVelocityRangeMax_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FloTote3Settings_BadVelocityRangeMin_Msg {
            get {
                return ResourceManager.GetString("FL900_Programming_FloTote3Settings_BadVelocityRangeMin_Msg", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FlowSettings_FieldError_BottomWidth {
            get {
                return ResourceManager.GetString("FL900_Programming_FlowSettings_FieldError_BottomWidth", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FlowSettings_FieldError_ChannelWidth {
            get {
                return ResourceManager.GetString("FL900_Programming_FlowSettings_FieldError_ChannelWidth", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FlowSettings_FieldError_CrestLength {
            get {
                return ResourceManager.GetString("FL900_Programming_FlowSettings_FieldError_CrestLength", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FlowSettings_FieldError_Diameter {
            get {
                return ResourceManager.GetString("FL900_Programming_FlowSettings_FieldError_Diameter", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FlowSettings_FieldError_DiameterRange {
            get {
                return ResourceManager.GetString("FL900_Programming_FlowSettings_FieldError_DiameterRange", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FlowSettings_FieldError_Height {
            get {
                return ResourceManager.GetString("FL900_Programming_FlowSettings_FieldError_Height", resourceCulture);
            }
        }
        
        public static string FL900_Programming_FlowSettings_FieldError_HeightAndWidth {
            get {
                return ResourceManager.GetString("FL900_Programming_FlowSettings_FieldError_HeightAndWidth", resourceCulture);
            }
        }
    }
}
