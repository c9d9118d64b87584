namespace Garlavia.Melmedor.Infrastructure.Properties {
    
    
    public partial class Resources {
        
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_QualityParam {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_QualityParam" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_RepeatAutoRng {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_RepeatAutoRng" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_RepeatCount {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_RepeatCount", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_ReversedSensor {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_ReversedSensor" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Salinity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Salinity", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_SaltWater {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_SaltWater", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_ScaleSelect {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_ScaleSelect", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Sediment {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Sediment", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_SensorOffset {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_SensorOffset", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_SingleScale {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_SingleScale", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_SiteMultiplier {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_SiteMultiplier", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_SubstituteVelocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_SubstituteVelocity" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_TargetSets {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_TargetSets", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_TechSupportSettings_TabHeading {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_TechSupportSettin" +
                        "gs_TabHeading", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_Title", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_TresholdingMgnScl3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_TresholdingMgnScl3" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_TresholdingMgnScl4 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_TresholdingMgnScl4" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_TresholdingMgnScl5 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_TresholdingMgnScl5" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_UserDefined {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_UserDefined", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_VelocityCheck {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_VelocityCheck", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_VelocityFilterSize {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_VelocityFilterSize" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_WasteWater {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_WasteWater", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_WideNotch {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogView_WideNotch", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogViewModel_Gain {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogViewModel_Gain", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogViewModel_VelocityHeadroom {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_AV9000ProgramSettingsDialogViewModel_VelocityHead" +
                        "room", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_BL9000ProgramSettingsDialogView_BubblerRate {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_BL9000ProgramSettingsDialogView_BubblerRate", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_BL9000ProgramSettingsDialogView_CalculateButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_BL9000ProgramSettingsDialogView_CalculateButton_Too" +
                        "ltip", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_BL9000ProgramSettingsDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_BL9000ProgramSettingsDialogView_Title", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_info_LevelAdjust_ToolTip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_info_LevelAdjust_" +
                        "ToolTip", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_info_SensorOffset_ToolTip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_info_SensorOffset_" +
                        "ToolTip", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_LevelAdjust {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_LevelAdjust", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_Note1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_Note1", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_Note2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_Note2", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_Note3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_BubblerProgramSettingsDialogView_Note3", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_AdvancedSettings_TabHeading {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_AdvancedSettings_" +
                        "TabHeading", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_AutoRangeMax {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_AutoRangeMax", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_AutoRangeMin {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_AutoRangeMin", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_BasicSetup_TabHeading {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_BasicSetup_TabHeadi" +
                        "ng", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_ConductivityTrigger {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_ConductivityTrigger" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_DistanceSwitchover {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_DistanceSwitchover" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_DistanceTurnOn {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_DistanceTurnOn", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_EnableAutoCalibration {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_EnableAutoCalibrati" +
                        "on", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FloDarAdvancedSettings_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FloDarAdvancedSett" +
                        "ings_Title", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FloDarSurchargeSettings_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FloDarSurchargeSet" +
                        "tings_Title", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FloDarUSonicLevelSettings_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FloDarUSonicLevelSe" +
                        "ttings_Title", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FloDarVelocitySettings_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FloDarVelocitySetti" +
                        "ngs_Title", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FlowSetup {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FlowSetup", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FlowSetupTab_PrimaryDevice_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_FlowSetupTab_Prima" +
                        "ryDevice_Label", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LevelCalibration {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LevelCalibration", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LevelCalibration_CalculateButton_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LevelCalibration_Ca" +
                        "lculateButton_Caption", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LevelCalibration_CalculateButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LevelCalibration_Ca" +
                        "lculateButton_Tooltip", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LevelOffset {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LevelOffset", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LowLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LowLevel", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LvlCalibration {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_LvlCalibration", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MaxFFTLimit {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MaxFFTLimit", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MaxVelocityCutout {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MaxVelocityCutout", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MedianFilterLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MedianFilterLevel", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MedianFilterVelocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MedianFilterVelocity" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MinFFTLimit {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MinFFTLimit", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MinVelocityCutout {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_MinVelocityCutout", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOH {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOH", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOL {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOL", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS1Maximum {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS1Maximum", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS1Minimum {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS1Minimum", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS2Maximum {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS2Maximum", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS2Minimum {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS2Minimum", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR1Maximum {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR1Maximum", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR1Minimum {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR1Minimum", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR2Maximum {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR2Maximum", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR2Minimum {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR2Minimum", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_QualityParameters {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_QualityParameters" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_ReversedSVSSensor {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_ReversedSVSSensor" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_Sediment {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_Sediment", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight_CalculateButton_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight_Calcul" +
                        "ateButton_Caption", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight_CalculateButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight_Calcul" +
                        "ateButton_Tooltip", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier_CalculateButton_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier_Calc" +
                        "ulateButton_Caption", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier_CalculateButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier_Calc" +
                        "ulateButton_Tooltip", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_StabilityVariance {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_StabilityVariance", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SubstituteVelocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SubstituteVelocity" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SurchargeLevelTrigger {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SurchargeLevelTrigg" +
                        "er", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SVSPort {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SVSPort", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SVSVelocityMultiplier {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SVSVelocityMultipli" +
                        "er", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportSettings_TabHeader {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportSettings" +
                        "_TabHeader", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportTab_LevelCalibration_CalculateButton_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportTab_Level" +
                        "Calibration_CalculateButton_Caption", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportTab_LevelCalibration_CalculateButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportTab_Level" +
                        "Calibration_CalculateButton_Tooltip", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_Title", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TransducerType {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TransducerType", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TriggerCount {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TriggerCount", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_VelocityMethod {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_VelocityMethod", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_AdvancedSettings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_AdvancedSettings" +
                        "", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_AdvancedSettings_FloTote3VelocitySettings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_AdvancedSettings_Fl" +
                        "oTote3VelocitySettings", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BadVelocityMax {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BadVelocityMax", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BadVelocityMin {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BadVelocityMin", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BasicSetup {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BasicSetup", resourceCulture);
            }
        }
        public static string FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FLOTOTE3LevelSettings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FLOTOTE3LevelSetti" +
                        "ngs", resourceCulture);
            }
        }
    }
}
