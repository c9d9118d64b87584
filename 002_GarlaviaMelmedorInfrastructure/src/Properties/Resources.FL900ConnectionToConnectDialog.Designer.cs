namespace Garlavia.Melmedor.Infrastructure.Properties
{
    public partial class Resources {
        
        public static string FL900_Communications_FL900Connection_Error_CouldNotConnect {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_CouldNotConnect", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_CouldNotCreateFileFmt {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_CouldNotCreateFileFmt", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_CouldNotDeleteLoggedData {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_CouldNotDeleteLoggedData", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_CouldNotDisconnect {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_CouldNotDisconnect", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_CouldNotGetSensorData {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_CouldNotGetSensorData", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_CouldNotReadCurrentStatus {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_CouldNotReadCurrentStatus", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_CouldNotReadFromInstrument", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_CouldNotWriteToInstrument {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_CouldNotWriteToInstrument", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_ErrorCodeFmt {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_ErrorCodeFmt", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_OnlyOneConnectionAllowed {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_OnlyOneConnectionAllowed", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_ReadError {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_ReadError", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_SerialCloseError {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_SerialCloseError", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_SerialOpenErrorFmt {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_SerialOpenErrorFmt", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_WriteError {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_WriteError", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Error_WrongInstrumentType {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Error_WrongInstrumentType", resourceCulture);
            }
        }
        
        public static string FL900_Communications_FL900Connection_Message_ConnectionStatusFmt {
            get {
                return ResourceManager.GetString("FL900_Communications_FL900Connection_Message_ConnectionStatusFmt", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000DiagnosticModeComparable_Asymmetric_Spectra {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000DiagnosticModeComparable_Asymmetric_Spectra", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000DiagnosticModeComparable_Combination {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000DiagnosticModeComparable_Combination", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000DiagnosticModeComparable_Extend_All {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000DiagnosticModeComparable_Extend_All", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000DiagnosticModeComparable_Extended_Spectra {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000DiagnosticModeComparable_Extended_Spectra", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000DiagnosticModeComparable_Normal {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000DiagnosticModeComparable_Normal", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000DiagnosticModeComparable_Time_Series {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000DiagnosticModeComparable_Time_Series", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000QualityParamComparable_Bins {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000QualityParamComparable_Bins", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000QualityParamComparable_Score {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000QualityParamComparable_Score", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000QualityParamComparable_SCR_db {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000QualityParamComparable_SCR_db", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000QualityParamComparable_SNR_db {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000QualityParamComparable_SNR_db", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000ScaleSelectComparable_Best_Scale {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000ScaleSelectComparable_Best_Scale", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000ScaleSelectComparable_Scale_3 {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000ScaleSelectComparable_Scale_3", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000ScaleSelectComparable_Scale_4 {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000ScaleSelectComparable_Scale_4", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000ScaleSelectComparable_Scale_5 {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000ScaleSelectComparable_Scale_5", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000TargetSetComparable_Avgerage_All {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000TargetSetComparable_Avgerage_All", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000TargetSetComparable_Reject_Drops {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000TargetSetComparable_Reject_Drops", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000TargetSetComparable_Reject_Spikes {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000TargetSetComparable_Reject_Spikes", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_AV9000TargetSetComparable_Robust_Filter {
            get {
                return ResourceManager.GetString("FL900_Comparables_AV9000TargetSetComparable_Robust_Filter", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_MedianFilterComparable_None {
            get {
                return ResourceManager.GetString("FL900_Comparables_MedianFilterComparable_None", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_MemoryModeComparable_MemoryModeType_Slate {
            get {
                return ResourceManager.GetString("FL900_Comparables_MemoryModeComparable_MemoryModeType_Slate", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_MemoryModeComparable_MemoryModeType_Wrap {
            get {
                return ResourceManager.GetString("FL900_Comparables_MemoryModeComparable_MemoryModeType_Wrap", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ModemFrequencyComparable_DualBand850_1900MHz {
            get {
                return ResourceManager.GetString("FL900_Comparables_ModemFrequencyComparable_DualBand850_1900MHz", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ModemFrequencyComparable_DualBand900_1800MHz {
            get {
                return ResourceManager.GetString("FL900_Comparables_ModemFrequencyComparable_DualBand900_1800MHz", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ModemFrequencyComparable_DualBand900_1900MHz {
            get {
                return ResourceManager.GetString("FL900_Comparables_ModemFrequencyComparable_DualBand900_1900MHz", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ModemFrequencyComparable_MonoBand1800MHz {
            get {
                return ResourceManager.GetString("FL900_Comparables_ModemFrequencyComparable_MonoBand1800MHz", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ModemFrequencyComparable_MonoBand1900MHz {
            get {
                return ResourceManager.GetString("FL900_Comparables_ModemFrequencyComparable_MonoBand1900MHz", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ModemFrequencyComparable_MonoBand850MHz {
            get {
                return ResourceManager.GetString("FL900_Comparables_ModemFrequencyComparable_MonoBand850MHz", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ModemFrequencyComparable_MonoBand900MHz {
            get {
                return ResourceManager.GetString("FL900_Comparables_ModemFrequencyComparable_MonoBand900MHz", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ModemTypeComparable_ModemType_None {
            get {
                return ResourceManager.GetString("FL900_Comparables_ModemTypeComparable_ModemType_None", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_NetworkProviderComparable_CanadaBell {
            get {
                return ResourceManager.GetString("FL900_Comparables_NetworkProviderComparable_CanadaBell", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_NetworkProviderComparable_CanadaRogers {
            get {
                return ResourceManager.GetString("FL900_Comparables_NetworkProviderComparable_CanadaRogers", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_NetworkProviderComparable_CanadaRogers1 {
            get {
                return ResourceManager.GetString("FL900_Comparables_NetworkProviderComparable_CanadaRogers1", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_NetworkProviderComparable_CanadaRogers2 {
            get {
                return ResourceManager.GetString("FL900_Comparables_NetworkProviderComparable_CanadaRogers2", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_NetworkProviderComparable_CanadaTelus {
            get {
                return ResourceManager.GetString("FL900_Comparables_NetworkProviderComparable_CanadaTelus", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_NetworkProviderComparable_EUMobistar1 {
            get {
                return ResourceManager.GetString("FL900_Comparables_NetworkProviderComparable_EUMobistar1", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_NetworkProviderComparable_EUMobistar2 {
            get {
                return ResourceManager.GetString("FL900_Comparables_NetworkProviderComparable_EUMobistar2", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_NetworkProviderComparable_Unknown {
            get {
                return ResourceManager.GetString("FL900_Comparables_NetworkProviderComparable_Unknown", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_NetworkProviderComparable_USATTBroadband {
            get {
                return ResourceManager.GetString("FL900_Comparables_NetworkProviderComparable_USATTBroadband", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_NetworkProviderComparable_USATTCingular {
            get {
                return ResourceManager.GetString("FL900_Comparables_NetworkProviderComparable_USATTCingular", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_NetworkProviderComparable_USTMobile {
            get {
                return ResourceManager.GetString("FL900_Comparables_NetworkProviderComparable_USTMobile", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ParityComparable_EvenParity {
            get {
                return ResourceManager.GetString("FL900_Comparables_ParityComparable_EvenParity", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ParityComparable_NoneParity {
            get {
                return ResourceManager.GetString("FL900_Comparables_ParityComparable_NoneParity", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ParityComparable_OddParity {
            get {
                return ResourceManager.GetString("FL900_Comparables_ParityComparable_OddParity", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ProfileMethodComparable_2_4_8 {
            get {
                return ResourceManager.GetString("FL900_Comparables_ProfileMethodComparable_2_4_8", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ProfileMethodComparable_4 {
            get {
                return ResourceManager.GetString("FL900_Comparables_ProfileMethodComparable_4", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ProfileMethodComparable_8 {
            get {
                return ResourceManager.GetString("FL900_Comparables_ProfileMethodComparable_8", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ProfileMethodComparable_9xVMax {
            get {
                return ResourceManager.GetString("FL900_Comparables_ProfileMethodComparable_9xVMax", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ProfileMethodComparable_KnownVelocity {
            get {
                return ResourceManager.GetString("FL900_Comparables_ProfileMethodComparable_KnownVelocity", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ProfileMethodComparable_None {
            get {
                return ResourceManager.GetString("FL900_Comparables_ProfileMethodComparable_None", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ProtocolComparable_ASCIIProtocol {
            get {
                return ResourceManager.GetString("FL900_Comparables_ProtocolComparable_ASCIIProtocol", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_ProtocolComparable_RTUProtocol {
            get {
                return ResourceManager.GetString("FL900_Comparables_ProtocolComparable_RTUProtocol", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_SamplerPacingFlowSource_Disabled {
            get {
                return ResourceManager.GetString("FL900_Comparables_SamplerPacingFlowSource_Disabled", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_SamplerPacingFlowSource_SensorPort1 {
            get {
                return ResourceManager.GetString("FL900_Comparables_SamplerPacingFlowSource_SensorPort1", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_SamplerPacingFlowSource_SensorPort2 {
            get {
                return ResourceManager.GetString("FL900_Comparables_SamplerPacingFlowSource_SensorPort2", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_SamplerPacingFlowSource_SensorPort3 {
            get {
                return ResourceManager.GetString("FL900_Comparables_SamplerPacingFlowSource_SensorPort3", resourceCulture);
            }
        }
        
        public static string FL900_Comparables_SamplerPacingFlowSource_SensorPort4 {
            get {
                return ResourceManager.GetString("FL900_Comparables_SamplerPacingFlowSource_SensorPort4", resourceCulture);
            }
        }
        
        public static string FL900_DataFiles_FL900DataFileLoader_Message_LoadFileFailed {
            get {
                return ResourceManager.GetString("FL900_DataFiles_FL900DataFileLoader_Message_LoadFileFailed", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AddChannelAlarmDialog_AlarmType {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AddChannelAlarmDialog_AlarmType", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AddChannelAlarmDialog_Channel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AddChannelAlarmDialog_Channel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AddChannelAlarmDialog_High {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AddChannelAlarmDialog_High", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AddChannelAlarmDialog_HighHigh {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AddChannelAlarmDialog_HighHigh", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AddChannelAlarmDialog_Low {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AddChannelAlarmDialog_Low", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AddChannelAlarmDialog_LowLow {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AddChannelAlarmDialog_LowLow", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AddChannelAlarmDialog_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AddChannelAlarmDialog_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AddChannelAlarmDialogView_Message {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AddChannelAlarmDialogView_Message", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_ActualLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_ActualLevel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_LevelCalibration {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_LevelCalibration", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_SensorLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_SensorLevel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_ShowDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_ShowDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogView_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogView_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_LevelCalCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_LevelCalCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogView_ActualVelocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogView_ActualVelocity", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogView_SensorDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogView_SensorDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogView_SensorVelocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogView_SensorVelocity", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogView_SiteMultiplier {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogView_SiteMultiplier", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogView_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogView_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_AV9000_SiteMultCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FL900_Dialogs_AV9000_SiteMultCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_AlarmDataOptionLabel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_AlarmDataOptionLabel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_CancelButtonLabel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_CancelButtonLabel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_CheckAllButton_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_CheckAllButton_Caption", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_CheckAllButton_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_CheckAllButton_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_ClearButton_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_ClearButton_Caption", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_ClearButton_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_ClearButton_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_ClearInstructionsMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_ClearInstructionsMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_EraseData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_EraseData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_EventDataOptionLabel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_EventDataOptionLabel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_MeasurementDataOptionLabel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_MeasurementDataOptionLabel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_SampleDataOptionLabel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_SampleDataOptionLabel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_Titlebar {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_Titlebar", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_UnCheckAllButton_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_UnCheckAllButton_Caption", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogView_UnCheckAllButton_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogView_UnCheckAllButton_Tooltip", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataFailureMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataFailureMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataSuccessMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataSuccessMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataSuccessMessage_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogViewModel_ClearDataSuccessMessage_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseAlarmData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseAlarmData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseEventData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseEventData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseMeasurementData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseMeasurementData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseSampleData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogViewModel_EraseSampleData", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogViewModel_Initialize {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogViewModel_Initialize", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogViewModel_OnclearMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogViewModel_OnclearMessage", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ClearData_ClearDataDialogViewModel_OnclearMessage_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ClearData_ClearDataDialogViewModel_OnclearMessage_Title", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_Advanced {
            get {
                return ResourceManager.GetString("FL900_Dialogs_ConnectDialog_ConnectFL900DialogView_Advanced", resourceCulture);
            }
        }
    }
}
