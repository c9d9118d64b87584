namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FLOTOTE3VelocitySettings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FLOTOTE3VelocitySettin" +
                        "gs", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FlowSetup {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FlowSetup", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FlowSetupTab_PrimaryDevice_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FlowSetupTab_PrimaryD" +
                        "evice_Label", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration_Calculate {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration_Calc" +
                        "ulate", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration_Calculate_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration_Calc" +
                        "ulate_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelOffset {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelOffset", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LowLevelCutout {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LowLevelCutout", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MeasurementAveraging {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MeasurementAveraging", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MeasurementCount {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MeasurementCount", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MedianFilterLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MedianFilterLevel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MedianFilterVelocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MedianFilterVelocity", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_Sediment {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_Sediment", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SensorOffset {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SensorOffset", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient_Calculate {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient_Calc" +
                        "ulate", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient_Calculate_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient_Calc" +
                        "ulate_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SubstituteVelocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SubstituteVelocity", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_9xxCommunicationSettings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_9xxCommunicationSettings", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_BaudRate {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_BaudRate", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_General {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_General", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_ModbusAddress {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_ModbusAddress", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_pHProgramSettingsDialogView_AcFrequency {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_pHProgramSettingsDialogView_AcFrequency", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_pHProgramSettingsDialogView_PowerMode {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_pHProgramSettingsDialogView_PowerMode", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_pHProgramSettingsDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_pHProgramSettingsDialogView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_AdvancedSettings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_AdvancedSettings", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_ApplicationSettings_TabHeading {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_ApplicationSettings_Ta" +
                        "bHeading", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_BasicSetup_TabHeading {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_BasicSetup_TabHeading", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_CalculateButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_CalculateButton_L" +
                        "abel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_CalculateButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_CalculateButton_T" +
                        "ooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FilterSize {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FilterSize", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FlowSetup {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FlowSetup", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FlowSetupTab_PrimaryDevice_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FlowSetupTab_PrimaryD" +
                        "evice_Label", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_GainProfile {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_GainProfile", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_LevelOffset {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_LevelOffset", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_LevelSettings_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_LevelSettings_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MaximumDistance {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MaximumDistance", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MeasurementFiltering_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MeasurementFiltering_T" +
                        "itle", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MedianFilter {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MedianFilter", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MinimumDistance {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MinimumDistance", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_NumberofHolds {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_NumberofHolds", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_RejectHigh {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_RejectHigh", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_RejectLow {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_RejectLow", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SampleRate {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SampleRate", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SampleRate_Units {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SampleRate_Units", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_Sediment {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_Sediment", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SensorType {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SensorType", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_TransmitPower {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_TransmitPower", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_TransmitPower_Units {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_TransmitPower_Units", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_ValidDistanceRange {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_ValidDistanceRange", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_VelocityInput {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_VelocityInput", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_CancelButton_Content {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_CancelButton_Content", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_InformationMessage_Text {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_InformationMessage_Te" +
                        "xt", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButton_Content {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButton_Content", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButton_ToolTip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreSuccessMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreSuccessMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreSuccessMsg_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreSuccessMsg_Cap" +
                        "tion", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_Titlebar_Text {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_Titlebar_Text", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RebootStatusMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RebootStatusMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg_" +
                        "Caption", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestorefactoryDefaults_RestoreFactoryDefaultsDialogViewModel_StatusMessage_Rebooting {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestorefactoryDefaults_RestoreFactoryDefaultsDialogViewModel_StatusMessage_Re" +
                        "booting", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_RestorefactoryDefaults_RestoreFactoryDefaultsDialogViewModel_StatusMessage_RestoringDefaults {
            get {
                return ResourceManager.GetString("FS950_Dialogs_RestorefactoryDefaults_RestoreFactoryDefaultsDialogViewModel_StatusMessage_Re" +
                        "storingDefaults", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Cancel_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Cancel_Caption", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Flow {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Flow", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Level {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Level", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Ok_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Ok_Caption", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Ok_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Ok_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Velocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Velocity", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SensorDiagnosticDialog_SensorDiagnosticDialog_Close {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SensorDiagnosticDialog_SensorDiagnosticDialog_Close", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SensorDiagnosticDialog_SensorDiagnosticDialog_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SensorDiagnosticDialog_SensorDiagnosticDialog_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_EstimatedTimeToCollect {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_EstimatedTimeToCol" +
                        "lect", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_MeasurementToAvg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_MeasurementToAvg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_StartCalibration {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_StartCalibration", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_CalibrationType {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_CalibrationType" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_LevelAdjustFlow {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_LevelAdjustFlow" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_ZeroCalibration {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_ZeroCalibration" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelZeroView_EstimatedTime {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelZeroView_EstimatedTime", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelZeroView_RemoveSensor {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelZeroView_RemoveSensor", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelView_ActualMeasuredLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelView_ActualMeasuredLe" +
                        "vel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelView_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelView_Caption", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelViewModel_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_ChannelParameter {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_ChannelParameter", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_Note {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_Note", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_PrimaryDevice {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_PrimaryDevice", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceViewModel_Error_Settings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceViewModel_Error_Settin" +
                        "gs", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_FWVer {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_FWVer", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Measurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Measurement", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_RawLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_RawLevel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Retry {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Retry", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Retry_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Retry_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_SensorInformation {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_SensorInformation", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_SensorPort {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_SensorPort", resourceCulture);
            }
        }
    }
}
