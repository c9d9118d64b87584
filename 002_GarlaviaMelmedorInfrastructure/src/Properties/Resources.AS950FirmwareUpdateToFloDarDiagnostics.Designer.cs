namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string AS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Warning_AllSamplerDataErased {
            get {
                return ResourceManager.GetString("AS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Warning_AllSamplerDat" +
                        "aErased", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Warning_AllSensorsUpdated {
            get {
                return ResourceManager.GetString("AS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Warning_AllSensorsUpda" +
                        "ted", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapView_Titlebar {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapView_Titlebar", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_ColumnHeader {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_ColumnHeader", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_Float4Byte {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_Float4Byte", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_UInt2Byte {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_UInt2Byte", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_Name_ColumnHeader {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_Name_ColumnHeader", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_ReadWrite_ColumnHeader {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_ReadWrite_ColumnHeader", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_ReadWriteType_Read {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_ReadWriteType_Read", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_RegisterNumber_ColumnHeader {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_RegisterNumber_ColumnHeader", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_ColumnHeader {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_ColumnHeader", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_NotUsed {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_NotUsed", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_SystemAlarm {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_SystemAlarm", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_ColumnHeader {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_ColumnHeader", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_NotApplicable {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_NotApplicable", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_NotUsed {
            get {
                return ResourceManager.GetString("AS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_NotUsed", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_CancelButton_Content {
            get {
                return ResourceManager.GetString("AS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_CancelButto" +
                        "n_Content", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_InformationMessage_Text {
            get {
                return ResourceManager.GetString("AS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_Informatio" +
                        "nMessage_Text", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButton_Content {
            get {
                return ResourceManager.GetString("AS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButt" +
                        "on_Content", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButton_ToolTip {
            get {
                return ResourceManager.GetString("AS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButt" +
                        "on_ToolTip", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_Titlebar_Text {
            get {
                return ResourceManager.GetString("AS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_Titlebar_Te" +
                        "xt", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_RestorefactoryDefaults_RestoreFactoryDefaultsDialogViewModel_StatusMessage_Rebooting {
            get {
                return ResourceManager.GetString("AS950_Dialogs_RestorefactoryDefaults_RestoreFactoryDefaultsDialogViewModel_Statu" +
                        "sMessage_Rebooting", resourceCulture);
            }
        }
        
        public static string AS950_Dialogs_RestorefactoryDefaults_RestoreFactoryDefaultsDialogViewModel_StatusMessage_RestoringDefaults {
            get {
                return ResourceManager.GetString("AS950_Dialogs_RestorefactoryDefaults_RestoreFactoryDefaultsDialogViewModel_Statu" +
                        "sMessage_RestoringDefaults", resourceCulture);
            }
        }
        
        public static string AS950_Exceptions_AS950Exception_Error_DefaultMessage {
            get {
                return ResourceManager.GetString("AS950_Exceptions_AS950Exception_Error_DefaultMessage", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SensorTypeExtensions_Av9000_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SensorTypeExtensions_Av9000_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SensorTypeExtensions_DetectInProgress_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SensorTypeExtensions_DetectInProgress_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SensorTypeExtensions_FloDar_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SensorTypeExtensions_FloDar_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SensorTypeExtensions_FloTote_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SensorTypeExtensions_FloTote_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SensorTypeExtensions_IO9000_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SensorTypeExtensions_IO9000_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SensorTypeExtensions_Logger_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SensorTypeExtensions_Logger_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SensorTypeExtensions_NotDetected_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SensorTypeExtensions_NotDetected_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SensorTypeExtensions_pH_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SensorTypeExtensions_pH_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SensorTypeExtensions_Svs_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SensorTypeExtensions_Svs_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SensorTypeExtensions_UnknownSensor_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SensorTypeExtensions_UnknownSensor_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SensorTypeExtensions_Us9000_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SensorTypeExtensions_Us9000_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_BottleChange_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_BottleChange_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_DistributorError_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_DistributorError_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_EntireSample_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_EntireSample_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_FullBottle_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_FullBottle_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_MissedSample_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_MissedSample_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_NotAssigned_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_NotAssigned_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpFault_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpFault_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpForward_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpForward_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpReverse_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_PumpReverse_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_PurgeError_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_PurgeError_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleComplete_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleComplete_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleProgramEnd_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleProgramEnd_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleProgramStart_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_SampleProgramStart_Name", resourceCulture);
            }
        }
        
        public static string AS950_ExtensionMethods_SystemAlarmTypeExtensions_UnknownAlarm_Name {
            get {
                return ResourceManager.GetString("AS950_ExtensionMethods_SystemAlarmTypeExtensions_UnknownAlarm_Name", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_AS950SensorTypes_DetectInProgress {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_AS950SensorTypes_DetectInProgress", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_AS950SensorTypes_Logger {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_AS950SensorTypes_Logger", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_AS950SensorTypes_NotDetected {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_AS950SensorTypes_NotDetected", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_AS950SensorTypes_UnknownSensor {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_AS950SensorTypes_UnknownSensor", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_AV9000ViewModel_Hex {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_AV9000ViewModel_Hex", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_AV9000DopplerPSD {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_AV9000DopplerPSD", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_BestScale {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_BestScale", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_FFTScale {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_FFTScale", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Flow {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Flow", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_FWVersion {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_FWVersion", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Gain {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Gain", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_GraphType {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_GraphType", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Level {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Level", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_MeasurementFlag {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_MeasurementFlag", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Measurements {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Measurements", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Port {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Port", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_QualityParam {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_QualityParam", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_RawLevel {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_RawLevel", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_RawVelocity {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_RawVelocity", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_SensorData {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_SensorData", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_SensorInformation {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_SensorInformation", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_SerialNumber {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_SerialNumber", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_SubMeasurements {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_SubMeasurements", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Temperature {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Temperature", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Time {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Time", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Velocity {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Velocity", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Xaxis {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Xaxis", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Yaxis {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000View_Yaxis", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Amplitude {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Amplitude", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_AmplitudeDB {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_AmplitudeDB", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_DopplerShift {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_DopplerShift", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_fps {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_fps", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeBar {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeBar", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeLine {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeLine", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Hz {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Hz", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Linear {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Linear", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Log {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Log", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale3 {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale3", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale4 {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale4", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale5 {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale5", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Velocity {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Velocity", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Distance {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Distance", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_DistanceReadings {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_DistanceReadings", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Flow {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Flow", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Level {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Level", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_MaxDistance {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_MaxDistance", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_MinDistance {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_MinDistance", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_NOS {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_NOS", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_PMR {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_PMR", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Port {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Port", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_SurchargeLevel {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_SurchargeLevel", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_SurfaceVelocity {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_SurfaceVelocity", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Temperature {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Temperature", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Time {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Time", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Velocity {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Velocity", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_BootVer {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_BootVer", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_CalibrationDate {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_CalibrationDate", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_Distance {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_Distance", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_DistanceReadings {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_DistanceReadings", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_FirmwareVer {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_FirmwareVer", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_Flow {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_Flow", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_Level {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_Level", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_MaxDistance {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_MaxDistance", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_MinDistance {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_MinDistance", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_NOS {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_NOS", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_PMR {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_PMR", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_Port {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_Port", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_SensorData {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_SensorData", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_SensorInformation {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_SensorInformation", resourceCulture);
            }
        }
        
        public static string AS950_SensorDiagnostics_SensorDiagnosticFloDarView_SurchargeLevel {
            get {
                return ResourceManager.GetString("AS950_SensorDiagnostics_SensorDiagnosticFloDarView_SurchargeLevel", resourceCulture);
            }
        }
    }
}
