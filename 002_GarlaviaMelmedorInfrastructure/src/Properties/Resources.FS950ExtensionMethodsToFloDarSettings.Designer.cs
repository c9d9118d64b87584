namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {

        public static string FS950_ExtensionMethods_eFloDarUSonicTypeExtensions_LongRange {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eFloDarUSonicTypeExtensions_LongRange", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eFloDarUSonicTypeExtensions_Standard {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eFloDarUSonicTypeExtensions_Standard", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eFloDarVelocityMethodExtensions_DirectMean {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eFloDarVelocityMethodExtensions_DirectMean", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eFloDarVelocityMethodExtensions_VelocityMultiplier {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eFloDarVelocityMethodExtensions_VelocityMultiplier", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_10Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_10Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_12Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_12Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_15Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_15Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_1Minute {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_1Minute", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_20Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_20Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_2Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_2Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_30Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_30Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_3Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_3Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_4Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_4Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_5Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_5Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_60Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_60Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_6Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_6Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eLoggingIntervalExtensions_Unknown {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eLoggingIntervalExtensions_Unknown", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eModemTypeExtensions_Detecting {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eModemTypeExtensions_Detecting", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eModemTypeExtensions_Dialup {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eModemTypeExtensions_Dialup", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eModemTypeExtensions_EV3Verizon {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eModemTypeExtensions_EV3Verizon", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eModemTypeExtensions_GPRS {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eModemTypeExtensions_GPRS", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eModemTypeExtensions_H5GPRS {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eModemTypeExtensions_H5GPRS", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eModemTypeExtensions_Landline {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eModemTypeExtensions_Landline", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eModemTypeExtensions_MultiTech_Sprint {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eModemTypeExtensions_MultiTech_Sprint", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eModemTypeExtensions_NotDetected {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eModemTypeExtensions_NotDetected", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eModemTypeExtensions_Sprint {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eModemTypeExtensions_Sprint", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eModemTypeExtensions_Unknown {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eModemTypeExtensions_Unknown", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eModemTypeExtensions_Verizon {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eModemTypeExtensions_Verizon", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_Av9000_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_Av9000_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_BL9000_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_BL9000_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_DetectInProgress_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_DetectInProgress_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_FloDar_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_FloDar_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_FloTote_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_FloTote_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_IO9000_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_IO9000_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_Logger_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_Logger_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_NotDetected_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_NotDetected_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_pH_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_pH_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_Svs_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_Svs_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_UnknownSensor_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_UnknownSensor_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SensorTypeExtensions_Us9000_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SensorTypeExtensions_Us9000_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_BottleChange_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_BottleChange_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_DistributorError_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_DistributorError_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_EntireSample_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_EntireSample_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_FullBottle_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_FullBottle_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_InternalDigitalInputAlarm1 {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_InternalDigitalInputAlarm1", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_InternalDigitalInputAlarm2 {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_InternalDigitalInputAlarm2", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm1 {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm1", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm2 {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm2", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm3 {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm3", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm4 {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm4", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_LowMainPowerAlarm {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_LowMainPowerAlarm", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_MissedSample_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_MissedSample_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_NotAssigned_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_NotAssigned_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpFault_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpFault_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpForward_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpForward_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpReverse_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpReverse_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_PurgeError_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_PurgeError_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleComplete_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleComplete_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleProgramEnd_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleProgramEnd_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleProgramStart_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleProgramStart_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_SensorIDError {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_SensorIDError", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_SensorTimeoutAlarm {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_SensorTimeoutAlarm", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_SystemAlarmTypeExtensions_UnknownAlarm_Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_SystemAlarmTypeExtensions_UnknownAlarm_Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirHigh {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirHigh", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirLow {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirLow", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirMid {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirMid", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeHigh {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeHigh", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeLow {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeLow", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeMid {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeMid", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_US9000SensorTypeExtensions_Downlooking {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_US9000SensorTypeExtensions_Downlooking", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_US9000SensorTypeExtensions_InPipe {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_US9000SensorTypeExtensions_InPipe", resourceCulture);
            }
        }
        
        public static string FS950_FirmwareUpdate_FirmwareUpdateHandler_FirmwareUpdateAlreadyRunning_Exception {
            get {
                return ResourceManager.GetString("FS950_FirmwareUpdate_FirmwareUpdateHandler_FirmwareUpdateAlreadyRunning_Exception", resourceCulture);
            }
        }
        
        public static string FS950_FirmwareUpdate_FirmwareUpdateHandler_FirmwareUpdateFailed_Exception {
            get {
                return ResourceManager.GetString("FS950_FirmwareUpdate_FirmwareUpdateHandler_FirmwareUpdateFailed_Exception", resourceCulture);
            }
        }
        
        public static string FS950_FirmwareUpdate_FirmwareUpdateHandler_ReconnectException {
            get {
                return ResourceManager.GetString("FS950_FirmwareUpdate_FirmwareUpdateHandler_ReconnectException", resourceCulture);
            }
        }
        
        public static string FS950_ModelType_FS950 {
            get {
                return ResourceManager.GetString("FS950_ModelType_FS950", resourceCulture);
            }
        }
        
        public static string FS950_ModelType_Unknown {
            get {
                return ResourceManager.GetString("FS950_ModelType_Unknown", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AnalogInputSettings_LowProcessValueErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_AnalogInputSettings_LowProcessValueErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AnalogInputSettings_LowProcessValueI0900ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_AnalogInputSettings_LowProcessValueI0900ErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AnalogInputSettings_PulseMode {
            get {
                return ResourceManager.GetString("FS950_Programming_AnalogInputSettings_PulseMode", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AnalogInputSettings_PulseVolume {
            get {
                return ResourceManager.GetString("FS950_Programming_AnalogInputSettings_PulseVolume", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AnalogInputSettings_PulseWidth {
            get {
                return ResourceManager.GetString("FS950_Programming_AnalogInputSettings_PulseWidth", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AnalogInputSettings_PulseWidth_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_AnalogInputSettings_PulseWidth_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AnalogInputSettings_PulseWidthErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_AnalogInputSettings_PulseWidthErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AnalogOutputSettings_LoopValueErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_AnalogOutputSettings_LoopValueErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AnalogOutputSettings_LoopValueI0900ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_AnalogOutputSettings_LoopValueI0900ErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AnalogOutputSettings_LowProcessValueErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_AnalogOutputSettings_LowProcessValueErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AnalogOutputSettings_LowProcessValueI0900ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_AnalogOutputSettings_LowProcessValueI0900ErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_DelayTime_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_DelayTime_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_DopplerMaxVel_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_DopplerMaxVel_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_DopplerMaxVel_MinVel_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_DopplerMaxVel_MinVel_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_DopplerMinVel_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_DopplerMinVel_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_DopplerMinVel_MaxVel_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_DopplerMinVel_MaxVel_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_FFTAverageCountScale3_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_FFTAverageCountScale3_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_FFTAverageCountScale4_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_FFTAverageCountScale4_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_FFTAverageCountScale5_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_FFTAverageCountScale5_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_LevelAverages_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_LevelAverages_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_RepeatCount_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_RepeatCount_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_Salinity_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_Salinity_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_SiteMultiplier_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_SiteMultiplier_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_ThresholdingMarginScale3_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_ThresholdingMarginScale3_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_ThresholdingMarginScale4_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_ThresholdingMarginScale4_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_AV9000Settings_ThresholdingMarginScale5_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_AV9000Settings_ThresholdingMarginScale5_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_AutoCalRangeMax_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_AutoCalRangeMax_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_AutoCalRangeMin_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_AutoCalRangeMin_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_AutoCalTriggerCount_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_AutoCalTriggerCount_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_ConductivityTrigger_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_ConductivityTrigger_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_MaxFFTLimit_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_MaxFFTLimit_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_MaxVelocityCutout_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_MaxVelocityCutout_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_MinFFTLimit_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_MinFFTLimit_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_MinVelocityCutout_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_MinVelocityCutout_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_NOH_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_NOH_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_NOL_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_NOL_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_NOS1Maximum_Msg1 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_NOS1Maximum_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_NOS1Maximum_Msg2 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_NOS1Maximum_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_NOS1Minimum_Msg1 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_NOS1Minimum_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_NOS1Minimum_Msg2 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_NOS1Minimum_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_NOS2Maximum_Msg1 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_NOS2Maximum_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_NOS2Maximum_Msg2 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_NOS2Maximum_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_NOS2Minimum_Msg1 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_NOS2Minimum_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_NOS2Minimum_Msg2 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_NOS2Minimum_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_PMR1Maximum_Msg1 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_PMR1Maximum_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_PMR1Maximum_Msg2 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_PMR1Maximum_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_PMR1Minimum_Msg1 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_PMR1Minimum_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_PMR1Minimum_Msg2 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_PMR1Minimum_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_PMR2Maximum_Msg1 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_PMR2Maximum_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_PMR2Maximum_Msg2 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_PMR2Maximum_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_PMR2Minimum_Msg1 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_PMR2Minimum_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_PMR2Minimum_Msg2 {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_PMR2Minimum_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloDarSettings_SurchargeVelocityMultiplier_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloDarSettings_SurchargeVelocityMultiplier_Msg", resourceCulture);
            }
        }
    }
}
