namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FS950_Communications_FS950Connection_ReadInstrumentDescriptor_Error_NoConnectionDuringReadInstrumentDescriptor {
            get {
                return ResourceManager.GetString("FS950_Communications_FS950Connection_ReadInstrumentDescriptor_Error_NoConnection" +
                        "DuringReadInstrumentDescriptor", resourceCulture);
            }
        }
        
        public static string FS950_Communications_FS950Connection_ReadManufacturingSettings_Error_GeneralReadManufacturingSettingsFailure {
            get {
                return ResourceManager.GetString("FS950_Communications_FS950Connection_ReadManufacturingSettings_Error_GeneralRea" +
                        "dManufacturingSettingsFailure", resourceCulture);
            }
        }
        
        public static string FS950_Communications_FS950Connection_ReadMfgSettings_Error_NoConnectionDuringReadManufacturingSettings {
            get {
                return ResourceManager.GetString("FS950_Communications_FS950Connection_ReadMfgSettings_Error_NoConnectionDuringR" +
                        "eadManufacturingSettings", resourceCulture);
            }
        }
        
        public static string FS950_Communications_FS950Connection_ReadProgramSettings_Error_GeneralReadProgramSettingsFailure {
            get {
                return ResourceManager.GetString("FS950_Communications_FS950Connection_ReadProgramSettings_Error_GeneralReadProg" +
                        "ramSettingsFailure", resourceCulture);
            }
        }
        
        public static string FS950_Communications_FS950Connection_ReadProgramSettings_Error_NoConnectionDuringReadProgramSettings {
            get {
                return ResourceManager.GetString("FS950_Communications_FS950Connection_ReadProgramSettings_Error_NoConnectionDuri" +
                        "ngReadProgramSettings", resourceCulture);
            }
        }
        
        public static string FS950_Communications_FS950Connection_RestoreFactoryDefaults_Error_GeneralFailure {
            get {
                return ResourceManager.GetString("FS950_Communications_FS950Connection_RestoreFactoryDefaults_Error_GeneralFailu" +
                        "re", resourceCulture);
            }
        }
        
        public static string FS950_Communications_FS950Connection_RestoreFactoryDefaults_Error_NoConnection {
            get {
                return ResourceManager.GetString("FS950_Communications_FS950Connection_RestoreFactoryDefaults_Error_NoConnecti" +
                        "on", resourceCulture);
            }
        }
       
        public static string FS950_Communications_FS950Connection_ShowDownloadDataDialog_Error_NotConnected {
            get {
                return ResourceManager.GetString("FS950_Communications_FS950Connection_ShowDownloadDataDialog_Error_NotConnecte" +
                        "d", resourceCulture);
            }
        }
       
        public static string FS950_Communications_FS950Connection_UpdateFirmware_Error_GeneralUpdateFirmwareFailure {
            get {
                return ResourceManager.GetString("FS950_Communications_FS950Connection_UpdateFirmware_Error_GeneralUpdateFirmwa" +
                        "reFailure", resourceCulture);
            }
        }
        
        public static string FS950_Communications_FS950Connection_UpdateFirmware_Error_NoConnection {
            get {
                return ResourceManager.GetString("FS950_Communications_FS950Connection_UpdateFirmware_Error_NoConnection", resourceCulture);
            }
        }
        
        public static string FS950_Communications_FS950Connection_WriteTime_Error {
            get {
                return ResourceManager.GetString("FS950_Communications_FS950Connection_WriteTime_Error", resourceCulture);
            }
        }
       
        public static string FS950_Comparables_AV9000DiagnosticModeComparable_Asymmetric_Spectra {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000DiagnosticModeComparable_Asymmetric_Spectra", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000DiagnosticModeComparable_Combination {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000DiagnosticModeComparable_Combination", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000DiagnosticModeComparable_Extend_All {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000DiagnosticModeComparable_Extend_All", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000DiagnosticModeComparable_Extended_Spectra {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000DiagnosticModeComparable_Extended_Spectra", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000DiagnosticModeComparable_Normal {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000DiagnosticModeComparable_Normal", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000DiagnosticModeComparable_Time_Series {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000DiagnosticModeComparable_Time_Series", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000QualityParamComparable_Bins {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000QualityParamComparable_Bins", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000QualityParamComparable_Score {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000QualityParamComparable_Score", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000QualityParamComparable_SCR_db {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000QualityParamComparable_SCR_db", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000QualityParamComparable_SNR_db {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000QualityParamComparable_SNR_db", resourceCulture);
            }
        }

        public static string FS950_Comparables_AV9000ScaleSelectComparable_Best_Scale {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000ScaleSelectComparable_Best_Scale", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000ScaleSelectComparable_Scale_3 {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000ScaleSelectComparable_Scale_3", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000ScaleSelectComparable_Scale_4 {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000ScaleSelectComparable_Scale_4", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000ScaleSelectComparable_Scale_5 {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000ScaleSelectComparable_Scale_5", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000TargetSetComparable_Avgerage_All {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000TargetSetComparable_Avgerage_All", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000TargetSetComparable_Reject_Drops {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000TargetSetComparable_Reject_Drops", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000TargetSetComparable_Reject_Spikes {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000TargetSetComparable_Reject_Spikes", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_AV9000TargetSetComparable_Robust_Filter {
            get {
                return ResourceManager.GetString("FS950_Comparables_AV9000TargetSetComparable_Robust_Filter", resourceCulture);
            }
        }

        public static string FS950_Comparables_LoopScaleTypeComparable_mA0to20 {
            get {
                return ResourceManager.GetString("FS950_Comparables_LoopScaleTypeComparable_mA0to20", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_LoopScaleTypeComparable_mA4to20 {
            get {
                return ResourceManager.GetString("FS950_Comparables_LoopScaleTypeComparable_mA4to20", resourceCulture);
            }
        }

        public static string FS950_Comparables_MedianFilterComparable_None {
            get {
                return ResourceManager.GetString("FS950_Comparables_MedianFilterComparable_None", resourceCulture);
            }
        }

        public static string FS950_Comparables_MemoryModeComparable_MemoryModeType_Slate {
            get {
                return ResourceManager.GetString("FS950_Comparables_MemoryModeComparable_MemoryModeType_Slate", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_MemoryModeComparable_MemoryModeType_Wrap {
            get {
                return ResourceManager.GetString("FS950_Comparables_MemoryModeComparable_MemoryModeType_Wrap", resourceCulture);
            }
        }

        public static string FS950_Comparables_ModemFrequencyComparable_DualBand850_1900MHz {
            get {
                return ResourceManager.GetString("FS950_Comparables_ModemFrequencyComparable_DualBand850_1900MHz", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ModemFrequencyComparable_DualBand900_1800MHz {
            get {
                return ResourceManager.GetString("FS950_Comparables_ModemFrequencyComparable_DualBand900_1800MHz", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ModemFrequencyComparable_DualBand900_1900MHz {
            get {
                return ResourceManager.GetString("FS950_Comparables_ModemFrequencyComparable_DualBand900_1900MHz", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ModemFrequencyComparable_MonoBand1800MHz {
            get {
                return ResourceManager.GetString("FS950_Comparables_ModemFrequencyComparable_MonoBand1800MHz", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ModemFrequencyComparable_MonoBand1900MHz {
            get {
                return ResourceManager.GetString("FS950_Comparables_ModemFrequencyComparable_MonoBand1900MHz", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ModemFrequencyComparable_MonoBand850MHz {
            get {
                return ResourceManager.GetString("FS950_Comparables_ModemFrequencyComparable_MonoBand850MHz", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ModemFrequencyComparable_MonoBand900MHz {
            get {
                return ResourceManager.GetString("FS950_Comparables_ModemFrequencyComparable_MonoBand900MHz", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ModemTypeComparable_ModemType_None {
            get {
                return ResourceManager.GetString("FS950_Comparables_ModemTypeComparable_ModemType_None", resourceCulture);
            }
        }

        public static string FS950_Comparables_NetworkProviderComparable_CanadaRogers {
            get {
                return ResourceManager.GetString("FS950_Comparables_NetworkProviderComparable_CanadaRogers", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_NetworkProviderComparable_CanadaRogers1 {
            get {
                return ResourceManager.GetString("FS950_Comparables_NetworkProviderComparable_CanadaRogers1", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_NetworkProviderComparable_CanadaRogers2 {
            get {
                return ResourceManager.GetString("FS950_Comparables_NetworkProviderComparable_CanadaRogers2", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_NetworkProviderComparable_EUMobistar1 {
            get {
                return ResourceManager.GetString("FS950_Comparables_NetworkProviderComparable_EUMobistar1", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_NetworkProviderComparable_EUMobistar2 {
            get {
                return ResourceManager.GetString("FS950_Comparables_NetworkProviderComparable_EUMobistar2", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_NetworkProviderComparable_Unknown {
            get {
                return ResourceManager.GetString("FS950_Comparables_NetworkProviderComparable_Unknown", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_NetworkProviderComparable_USATTCingular {
            get {
                return ResourceManager.GetString("FS950_Comparables_NetworkProviderComparable_USATTCingular", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_NetworkProviderComparable_USTMobile {
            get {
                return ResourceManager.GetString("FS950_Comparables_NetworkProviderComparable_USTMobile", resourceCulture);
            }
        }

        public static string FS950_Comparables_ParityComparable_EvenParity {
            get {
                return ResourceManager.GetString("FS950_Comparables_ParityComparable_EvenParity", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ParityComparable_NoneParity {
            get {
                return ResourceManager.GetString("FS950_Comparables_ParityComparable_NoneParity", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ParityComparable_OddParity {
            get {
                return ResourceManager.GetString("FS950_Comparables_ParityComparable_OddParity", resourceCulture);
            }
        }
       
        public static string FS950_Comparables_pHAcFrequencyTypeComparable_pHAcFrequencyType_Hz50 {
            get {
                return ResourceManager.GetString("FS950_Comparables_pHAcFrequencyTypeComparable_pHAcFrequencyType_Hz50", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_pHAcFrequencyTypeComparable_pHAcFrequencyType_Hz60 {
            get {
                return ResourceManager.GetString("FS950_Comparables_pHAcFrequencyTypeComparable_pHAcFrequencyType_Hz60", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_pHPowerModeTypeComparable_pHPowerModeType_AlwaysOn {
            get {
                return ResourceManager.GetString("FS950_Comparables_pHPowerModeTypeComparable_pHPowerModeType_AlwaysOn", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_pHPowerModeTypeComparable_pHPowerModeType_PowerCycled {
            get {
                return ResourceManager.GetString("FS950_Comparables_pHPowerModeTypeComparable_pHPowerModeType_PowerCycled", resourceCulture);
            }
        }

        public static string FS950_Comparables_ProfileMethodComparable_2_4_8 {
            get {
                return ResourceManager.GetString("FS950_Comparables_ProfileMethodComparable_2_4_8", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ProfileMethodComparable_4 {
            get {
                return ResourceManager.GetString("FS950_Comparables_ProfileMethodComparable_4", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ProfileMethodComparable_8 {
            get {
                return ResourceManager.GetString("FS950_Comparables_ProfileMethodComparable_8", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ProfileMethodComparable_9xVMax {
            get {
                return ResourceManager.GetString("FS950_Comparables_ProfileMethodComparable_9xVMax", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ProfileMethodComparable_KnownVelocity {
            get {
                return ResourceManager.GetString("FS950_Comparables_ProfileMethodComparable_KnownVelocity", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ProfileMethodComparable_None {
            get {
                return ResourceManager.GetString("FS950_Comparables_ProfileMethodComparable_None", resourceCulture);
            }
        }

        public static string FS950_Comparables_ProtocolComparable_ASCIIProtocol {
            get {
                return ResourceManager.GetString("FS950_Comparables_ProtocolComparable_ASCIIProtocol", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_ProtocolComparable_RTUProtocol {
            get {
                return ResourceManager.GetString("FS950_Comparables_ProtocolComparable_RTUProtocol", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_SamplerPacingFlowSource_Disabled {
            get {
                return ResourceManager.GetString("FS950_Comparables_SamplerPacingFlowSource_Disabled", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_SamplerPacingFlowSource_SensorPort1 {
            get {
                return ResourceManager.GetString("FS950_Comparables_SamplerPacingFlowSource_SensorPort1", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_SamplerPacingFlowSource_SensorPort2 {
            get {
                return ResourceManager.GetString("FS950_Comparables_SamplerPacingFlowSource_SensorPort2", resourceCulture);
            }
        }

        public static string FS950_Comparables_SamplerPacingFlowSource_SensorPort3 {
            get {
                return ResourceManager.GetString("FS950_Comparables_SamplerPacingFlowSource_SensorPort3", resourceCulture);
            }
        }
        
        public static string FS950_Comparables_SamplerPacingFlowSource_SensorPort4 {
            get {
                return ResourceManager.GetString("FS950_Comparables_SamplerPacingFlowSource_SensorPort4", resourceCulture);
            }
        }

        public static string FS950_DataFiles_FS950DataFileLoader_Message_LoadFileFailed {
            get {
                return ResourceManager.GetString("FS950_DataFiles_FS950DataFileLoader_Message_LoadFileFailed", resourceCulture);
            }
        }

        public static string FS950_Dialogs_AddChannelAlarmDialog_AlarmType {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AddChannelAlarmDialog_AlarmType", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AddChannelAlarmDialog_Channel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AddChannelAlarmDialog_Channel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AddChannelAlarmDialog_High {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AddChannelAlarmDialog_High", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AddChannelAlarmDialog_HighHigh {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AddChannelAlarmDialog_HighHigh", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AddChannelAlarmDialog_Low {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AddChannelAlarmDialog_Low", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AddChannelAlarmDialog_LowLow {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AddChannelAlarmDialog_LowLow", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AddChannelAlarmDialog_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AddChannelAlarmDialog_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AddChannelAlarmDialogView_Message {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AddChannelAlarmDialogView_Message", resourceCulture);
            }
        }

        public static string FS950_Dialogs_AddSystemAlarmDialog_AddSystemAlarmDialogView_AlarmActionTypes {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AddSystemAlarmDialog_AddSystemAlarmDialogView_AlarmActionTypes" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AddSystemAlarmDialog_AddSystemAlarmDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AddSystemAlarmDialog_AddSystemAlarmDialogView_Title", resourceCulture);
            }
        }

        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_ActualLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_ActualLevel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_LevelCalibration {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_LevelCalibration", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_LevelOffset {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_LevelOffset", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_SensorLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_SensorLevel", resourceCulture);
            }
        }

        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_ShowDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_ShowDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_LevelCalCalcDialogViewModel_StatusText", resourceCulture);
            }
        }

        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogView_ActualVelocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogView_ActualVelocity", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogView_SensorDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogView_SensorDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogView_SensorVelocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogView_SensorVelocity", resourceCulture);
            }
        }

        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogView_SiteMultiplier {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogView_SiteMultiplier", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_AV9000_SiteMultCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FS950_Dialogs_AV9000_SiteMultCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
  
        public static string FS950_Dialogs_BL9000_BubblerLevelAdjustDialogView_Legend_1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_BL9000_BubblerLevelAdjustDialogView_Legend_1", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_BL9000_BubblerLevelAdjustDialogView_Legend_2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_BL9000_BubblerLevelAdjustDialogView_Legend_2", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_BL9000_BubblerLevelAdjustDialogView_Legend_3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_BL9000_BubblerLevelAdjustDialogView_Legend_3", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_BL9000_BubblerLevelAdjustDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_BL9000_BubblerLevelAdjustDialogView_Title", resourceCulture);
            }
        }

        public static string FS950_Dialogs_BL9000_BubblerSensorOffsetDialogView_Legend_1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_BL9000_BubblerSensorOffsetDialogView_Legend_1", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_BL9000_BubblerSensorOffsetDialogView_Legend_2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_BL9000_BubblerSensorOffsetDialogView_Legend_2", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_BL9000_BubblerSensorOffsetDialogView_Legend_3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_BL9000_BubblerSensorOffsetDialogView_Legend_3", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_BL9000_BubblerSensorOffsetDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_BL9000_BubblerSensorOffsetDialogView_Title", resourceCulture);
            }
        }

        public static string FS950_Dialogs_BL9000_LevelCalCalcDialogView_MeasuredLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_BL9000_LevelCalCalcDialogView_MeasuredLevel", resourceCulture);
            }
        }

        public static string FS950_Dialogs_BL9000_PurgeRateCalcDialogView_StartPurge {
            get {
                return ResourceManager.GetString("FS950_Dialogs_BL9000_PurgeRateCalcDialogView_StartPurge", resourceCulture);
            }
        }

        public static string FS950_Dialogs_ClearData_ClearDataDialogView_AlarmDataOptionLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_AlarmDataOptionLabel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_CancelButton_Content {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_CancelButton_Content", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_CancelButtonLabel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_CancelButtonLabel", resourceCulture);
            }
        }

        public static string FS950_Dialogs_ClearData_ClearDataDialogView_CheckAllButton_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_CheckAllButton_Caption", resourceCulture);
            }
        }

        public static string FS950_Dialogs_ClearData_ClearDataDialogView_CheckAllButton_Content {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_CheckAllButton_Content", resourceCulture);
            }
        }
       
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_CheckAllButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_CheckAllButton_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_ClearButton_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_ClearButton_Caption", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_ClearData_ClearDataDialogView_ClearButton_Content {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_ClearButton_Content", resourceCulture);
            }
        }

        public static string FS950_Dialogs_ClearData_ClearDataDialogView_ClearButton_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_ClearButton_Tooltip", resourceCulture);
            }
        }

        public static string FS950_Dialogs_ClearData_ClearDataDialogView_ClearInstructionsMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ClearData_ClearDataDialogView_ClearInstructionsMessage", resourceCulture);
            }
        }
    }
}
