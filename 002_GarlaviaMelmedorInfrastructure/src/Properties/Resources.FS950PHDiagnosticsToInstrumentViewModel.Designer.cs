namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_ImpedanceStatus {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_ImpedanceStatus", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_MeasuredpHValue {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_MeasuredpHValue", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_MeasuredpHVoltage {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_MeasuredpHVoltage", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_Measurement1 {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_Measurement1", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_MeasurementType {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_MeasurementType", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_MegaOhms {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_MegaOhms", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_pHOffset {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_pHOffset", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_pHSlope {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_pHSlope", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_Port {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_Port", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_RawSensorADCCounts {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_RawSensorADCCounts", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_RawTemperatureADCCounts {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_RawTemperatureADCCounts", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_SensorData {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_SensorData", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_SensorInformation {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_SensorInformation", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_SerialNumber {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_SerialNumber", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_StandardElectrodeResistance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_StandardElectrodeResistance", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_Temperature {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_Temperature", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_Time {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_Time", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_Value {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_Value", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Distance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Distance", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_FirmwareVersion {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_FirmwareVersion", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Flow {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Flow", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Level {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Level", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Measurement1 {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Measurement1", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_ModelNumber {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_ModelNumber", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_NumberOfEchoLoss {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_NumberOfEchoLoss", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Port {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Port", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_SensorData {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_SensorData", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_SensorInformation {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_SensorInformation", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Temperature {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Temperature", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Time {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Time", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Value {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Value", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Velocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_Velocity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticUS9000View_ZeroLevelDistance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticUS9000View_ZeroLevelDistance", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Distance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Distance", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Flow {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Flow", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Level {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Level", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Measurement1 {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Measurement1", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Port {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Port", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Temperature {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Temperature", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Time {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Time", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Value {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Value", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Velocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_Velocity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_ZeroLevelDistance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnstics_SensorDiagnosticUS9000SmallView_ZeroLevelDistance", resourceCulture);
            }
        }
        
        public static string FS950_SetupWizardDialogs_SetupCompleteMessage {
            get {
                return ResourceManager.GetString("FS950_SetupWizardDialogs_SetupCompleteMessage", resourceCulture);
            }
        }
        
        public static string FS950_Totalizers_TotalizerUnits_DisplayUnit {
            get {
                return ResourceManager.GetString("FS950_Totalizers_TotalizerUnits_DisplayUnit", resourceCulture);
            }
        }
        
        public static string FS950_Totalizers_TotalizerUnits_ScalingFactor {
            get {
                return ResourceManager.GetString("FS950_Totalizers_TotalizerUnits_ScalingFactor", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_Abort {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_Abort", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_Browse {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_Browse", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_CreateSiteFiles {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_CreateSiteFiles", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_Data_Exported {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_Data_Exported", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_DeleteConfirm {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_DeleteConfirm", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_DeleteMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_DeleteMsg", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_InvalidDestinationMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_InvalidDestinationMsg", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_NoDataFolderInThisIndex {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_NoDataFolderInThisIndex", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_NoSettingsFound {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_NoSettingsFound", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_ProcessComplete {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_ProcessComplete", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_SelectDeleteFolder {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_SelectDeleteFolder", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_SelectProcessFolder {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_SelectProcessFolder", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_SelectSiteFileToExportTheSettings {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_SelectSiteFileToExportTheSettings", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_SelectSlotToClear {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_SelectSlotToClear", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_SelectSlotToExportTheSettings {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_SelectSlotToExportTheSettings", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_SiteFileCreated_ExportError {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_SiteFileCreated_ExportError", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_StatusAlreadyExists {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_StatusAlreadyExists", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_StatusComplete {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_StatusComplete", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_StatusCorruptSource {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_StatusCorruptSource", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_StatusDirNotFound {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_StatusDirNotFound", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_StatusFailed {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_StatusFailed", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_StatusMissingFile {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_StatusMissingFile", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_StatusPermissions {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_StatusPermissions", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950ImportFromUsbViewModel_ThisIndexAlreadyContainsSettingsReplace {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950ImportFromUsbViewModel_ThisIndexAlreadyContainsSettingsReplace", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstallationViewModel_LoadProgram {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstallationViewModel_LoadProgram", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstallationViewModel_SaveProgram {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstallationViewModel_SaveProgram", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_BL900Purge {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_BL900Purge", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_BL900PurgeSuccessful {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_BL900PurgeSuccessful", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Error_BL900PurgeCaption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Error_BL900PurgeCaption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FileSaveFailedMessage {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FileSaveFailedMessage", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FileSaveSuccessful {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FileSaveSuccessful", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FL500BasicModelWarningCaption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FL500BasicModelWarningCaption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FL500BasicModelWarningMessage {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FL500BasicModelWarningMessage", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowChannelError_Caption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg1 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg2 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg3 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg3", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg4 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg4", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg5 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg5", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg6 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg6", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg7 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort1_Msg7", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg1 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg2 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg3 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg3", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg4 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg4", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg5 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg5", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg6 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort2_Msg6", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort3_Msg1 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort3_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort3_Msg2 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort3_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort3_Msg3 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort3_Msg3", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort3_Msg4 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort3_Msg4", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort4_Msg1 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort4_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort4_Msg2 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort4_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort4_Msg3 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort4_Msg3", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort4_Msg4 {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_FlowSettingsPort4_Msg4", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_LoadProgramPrompt {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_LoadProgramPrompt", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_LoadProgramPromptTitle {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_LoadProgramPromptTitle", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_LogDiagnostics_Title {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_LogDiagnostics_Title", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_LogDiagnosticsFailed_Message {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_LogDiagnosticsFailed_Message", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_LogDiagnosticsMessage {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_LogDiagnosticsMessage", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_LogDiagnosticsSuccess_Message {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_LogDiagnosticsSuccess_Message", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_LogDiagnosticsTitle {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_LogDiagnosticsTitle", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Modemtype_Caption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Modemtype_Caption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Modemtype_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Modemtype_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_ModemtypeMismatch_Caption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_ModemtypeMismatch_Caption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_ModemtypeMismatch_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_ModemtypeMismatch_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_NoSVSAvailable_Caption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_NoSVSAvailable_Caption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_NoSVSAvailable_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_NoSVSAvailable_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Port {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Port", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Port1SVSMistatch_Caption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Port1SVSMistatch_Caption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Port1SVSMistatch_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Port1SVSMistatch_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Port2SVSMistatch_Caption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Port2SVSMistatch_Caption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Port2SVSMistatch_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Port2SVSMistatch_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Port3SVSMistatch_Caption {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Port3SVSMistatch_Caption", resourceCulture);
            }
        }
        
        public static string FS950_ViewModels_FS950InstrumentViewModel_Port3SVSMistatch_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_ViewModels_FS950InstrumentViewModel_Port3SVSMistatch_ErrorMsg", resourceCulture);
            }
        }
    }
}
