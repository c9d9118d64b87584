namespace Garlavia.Melmedor.Infrastructure.Properties
{
    public partial class Resources
    {
        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOH
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOH", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOL
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOL", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS1Maximum
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS1Maximum", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS1Minimum
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS1Minimum", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS2Maximum
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS2Maximum", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS2Minimum
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_NOS2Minimum", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR1Maximum
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR1Maximum", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR1Minimum
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR1Minimum", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR2Maximum
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR2Maximum", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR2Minimum
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_PMR2Minimum", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_QualityParameters
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_QualityParameters", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_ReversedSVSSensor
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_ReversedSVSSensor", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_Sediment
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_Sediment", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight_CalculateButton_Caption
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight_CalculateButton_Caption", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight_CalculateButton_Tooltip
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SensorHeight_CalculateButton_Tooltip", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier_CalculateButton_Caption
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier_CalculateButton_Caption", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier_CalculateButton_Tooltip
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SiteMultiplier_CalculateButton_Tooltip", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_StabilityVariance
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_StabilityVariance", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SubstituteVelocity
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SubstituteVelocity", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SurchargeLevelTrigger
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SurchargeLevelTrigger", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SVSPort
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SVSPort", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SVSVelocityMultiplier
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_SVSVelocityMultiplier", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportSettings_TabHeader
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportSettings_TabHeader", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportTab_LevelCalibration_CalculateButton_Caption
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportTab_LevelCalibration_CalculateButton_Caption", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportTab_LevelCalibration_CalculateButton_Tooltip
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TechSupportTab_LevelCalibration_CalculateButton_Tooltip", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_Title
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_Title", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TransducerType
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TransducerType", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TriggerCount
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_TriggerCount", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_VelocityMethod
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloDarProgramSettingsDialogView_VelocityMethod", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_AdvancedSettings
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_AdvancedSettings", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_AdvancedSettings_FloTote3VelocitySettings
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_AdvancedSettings_FloTote3VelocitySettings", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BadVelocityMax
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BadVelocityMax", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BadVelocityMin
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BadVelocityMin", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BasicSetup
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_BasicSetup", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FLOTOTE3LevelSettings
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FLOTOTE3LevelSettings", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FLOTOTE3VelocitySettings
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FLOTOTE3VelocitySettings", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FlowSetup
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FlowSetup", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FlowSetupTab_PrimaryDevice_Label
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_FlowSetupTab_PrimaryDevice_Label", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration_Calculate
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration_Calculate", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration_Calculate_Tooltip
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LevelCalibration_Calculate_Tooltip", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LowLevelCutout
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_LowLevelCutout", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MeasurementAveraging
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MeasurementAveraging", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MeasurementCount
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MeasurementCount", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MedianFilterLevel
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MedianFilterLevel", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MedianFilterVelocity
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_MedianFilterVelocity", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_Sediment
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_Sediment", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SensorOffset
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SensorOffset", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient_Calculate
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient_Calculate", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient_Calculate_Tooltip
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SiteCoefficient_Calculate_Tooltip", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SubstituteVelocity
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_SubstituteVelocity", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_Title
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_FloToteProgramSettingsDialogView_Title", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_9xxCommunicationSettings
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_9xxCommunicationSettings", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_BaudRate
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_BaudRate", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_General
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_General", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_ModbusAddress
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_ModbusAddress", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_Title
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_IM9001ProgramSettingsDialog_Title", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_AdvancedSettings
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_AdvancedSettings", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_ApplicationSettings_TabHeading
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_ApplicationSettings_TabHeading", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_BasicSetup_TabHeading
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_BasicSetup_TabHeading", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_CalculateButton_Label
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_CalculateButton_Label", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_CalculateButton_Tooltip
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_CalculateButton_Tooltip", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FilterSize
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FilterSize", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FlowSetup
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FlowSetup", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FlowSetupTab_PrimaryDevice_Label
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_FlowSetupTab_PrimaryDevice_Label", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_GainProfile
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_GainProfile", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_LevelOffset
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_LevelOffset", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_LevelSettings_Title
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_LevelSettings_Title", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MaximumDistance
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MaximumDistance", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MeasurementFiltering_Title
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MeasurementFiltering_Title", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MedianFilter
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MedianFilter", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MinimumDistance
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_MinimumDistance", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_NumberofHolds
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_NumberofHolds", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_RejectHigh
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_RejectHigh", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_RejectLow
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_RejectLow", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SampleRate
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SampleRate", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SampleRate_Units
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SampleRate_Units", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_Sediment
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_Sediment", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SensorType
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_SensorType", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_Title
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_Title", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_TransmitPower
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_TransmitPower", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_TransmitPower_Units
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_TransmitPower_Units", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_ValidDistanceRange
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_ValidDistanceRange", resourceCulture); }
        }

        public static string FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_VelocityInput
        {
            get { return ResourceManager.GetString("FL900_Dialogs_ProgramSettingsDialogs_US9000ProgramSettingsDialogView_VelocityInput", resourceCulture); }
        }

        public static string FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_CancelButton_Content
        {
            get { return ResourceManager.GetString("FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_CancelButton_Content", resourceCulture); }
        }

        public static string FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_InformationMessage_Text
        {
            get { return ResourceManager.GetString("FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_InformationMessage_Text", resourceCulture); }
        }

        public static string FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButton_Content
        {
            get { return ResourceManager.GetString("FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButton_Content", resourceCulture); }
        }

        public static string FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButton_ToolTip
        {
            get { return ResourceManager.GetString("FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreButton_ToolTip", resourceCulture); }
        }

        public static string FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreSuccessMsg
        {
            get { return ResourceManager.GetString("FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreSuccessMsg", resourceCulture); }
        }

        public static string FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreSuccessMsg_Caption
        {
            get { return ResourceManager.GetString("FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_RestoreSuccessMsg_Caption", resourceCulture); }
        }

        public static string FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_Titlebar_Text
        {
            get { return ResourceManager.GetString("FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogView_Titlebar_Text", resourceCulture); }
        }

        public static string FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RebootStatusMsg
        {
            get { return ResourceManager.GetString("FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RebootStatusMsg", resourceCulture); }
        }

        public static string FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg
        {
            get { return ResourceManager.GetString("FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg", resourceCulture); }
        }

        public static string FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg_Caption
        {
            get { return ResourceManager.GetString("FL900_Dialogs_RestoreFactoryDefaults_RestoreFactoryDefaultsDialogViewModel_RestoreErrorMsg_Caption", resourceCulture); }
        }
    }
}
