#pragma warning disable 1591

namespace Garlavia.Melmedor.Infrastructure.Properties {
    
    
    public partial class Resources {
        
        public static string FS950_Programming_FloTote3Settings_BadVelocityRangeMax_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloTote3Settings_BadVelocityRangeMax_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FloTote3Settings_BadVelocityRangeMin_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_FloTote3Settings_BadVelocityRangeMin_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_BottomWidth {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_BottomWidth", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_ChannelWidth {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_ChannelWidth", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_CoefficientA {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_CoefficientA", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_CoefficientB {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_CoefficientB", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_CrestLength {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_CrestLength", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_Diameter {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_Diameter", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_DiameterRange {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_DiameterRange", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_Height {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_Height", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_HeightAndWidth {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_HeightAndWidth", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_HeightRange {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_HeightRange", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_InvalidAngleValue {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_InvalidAngleValue", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_InvalidContractedValue {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_InvalidContractedValue", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_InvalidSize {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_InvalidSize", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_MaxHeight {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_MaxHeight", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_ThroatLength {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_ThroatLength", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_ThroatWidth {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_ThroatWidth", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_TopWidth {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_TopWidth", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_VNotchHeight {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_VNotchHeight", resourceCulture);
            }
        }
        
        public static string FS950_Programming_FlowSettings_FieldError_Width {
            get {
                return ResourceManager.GetString("FS950_Programming_FlowSettings_FieldError_Width", resourceCulture);
            }
        }
        
        public static string FS950_Programming_NetworkSettings_ErrorServerIPAddress {
            get {
                return ResourceManager.GetString("FS950_Programming_NetworkSettings_ErrorServerIPAddress", resourceCulture);
            }
        }
        
        public static string FS950_Programming_NetworkSettings_ErrorServerPortNumber {
            get {
                return ResourceManager.GetString("FS950_Programming_NetworkSettings_ErrorServerPortNumber", resourceCulture);
            }
        }
        
        public static string FS950_Programming_NetworkSettings_FieldError_ServerPortNumber {
            get {
                return ResourceManager.GetString("FS950_Programming_NetworkSettings_FieldError_ServerPortNumber", resourceCulture);
            }
        }
        
        public static string FS950_Programming_NetworkSettings_InvalidIPAddress {
            get {
                return ResourceManager.GetString("FS950_Programming_NetworkSettings_InvalidIPAddress", resourceCulture);
            }
        }
        
        public static string FS950_Programming_NetworkSettings_InvalidServerPortNumber {
            get {
                return ResourceManager.GetString("FS950_Programming_NetworkSettings_InvalidServerPortNumber", resourceCulture);
            }
        }
        
        public static string FS950_Programming_OutPutSettings_ProcessValue_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_OutPutSettings_ProcessValue_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_OutPutSettings_TransferValue_Error {
            get {
                return ResourceManager.GetString("FS950_Programming_OutPutSettings_TransferValue_Error", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityCircular {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityCircular", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityLevelArea {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityLevelArea", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityRectangular {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityRectangular", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityTrapezoidal {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityTrapezoidal", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityUShape {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityUShape", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeBritishRectangular {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeBritishRectangular", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeCutThroat {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeCutThroat", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeHLarge {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeHLarge", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeHMedium {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeHMedium", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeHSmall {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeHSmall", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeLeopoldLagco {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeLeopoldLagco", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeMontana {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeMontana", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumePalmerBowlus {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumePalmerBowlus", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeParshall {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeParshall", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeRBC {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeRBC", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeSanDimas {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeSanDimas", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrap12Inch45Degree {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrap12Inch45Degree", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrap2Inch45Degree {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrap2Inch45Degree", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrap8Inch60Degree {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrap8Inch60Degree", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrapLarge60Degree {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrapLarge60Degree", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrapSmall60Degree {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrapSmall60Degree", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrapXLarge60Degree {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrapXLarge60Degree", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_HeadFlow {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_HeadFlow", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningCircular {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningCircular", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningRectangular {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningRectangular", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningTrapezoidal {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningTrapezoidal", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningUShape {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningUShape", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_None {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_None", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_NozzleCalifornia {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_NozzleCalifornia", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_NozzleKennison {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_NozzleKennison", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_PowerEquation {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_PowerEquation", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_PowerEquation_CoeffiecientA {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_PowerEquation_CoeffiecientA", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_PowerEquation_CoeffiecientB {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_PowerEquation_CoeffiecientB", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirComposite {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirComposite", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirContractedRectangular {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirContractedRectangular", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirNonContractedRectangular {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirNonContractedRectangular", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirThelMar {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirThelMar", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirTrapezoidCipolleti {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirTrapezoidCipolleti", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirVNotch {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirVNotch", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevices_CreateViewInputInvalid {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevices_CreateViewInputInvalid", resourceCulture);
            }
        }
        
        public static string FS950_Programming_PrimaryDevices_GetNameInputInvalid {
            get {
                return ResourceManager.GetString("FS950_Programming_PrimaryDevices_GetNameInputInvalid", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_AdvancedInstrumentModelType {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_AdvancedInstrumentModelType", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_BasicInstrumentModelType {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_BasicInstrumentModelType", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_Error_CouldNotClearProgrammingData {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_Error_CouldNotClearProgrammingData", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_Error_CouldNotIdentifySensorFmt {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_Error_CouldNotIdentifySensorFmt", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_Error_CouldNotLoadProgrammingData {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_Error_CouldNotLoadProgrammingData", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_Error_CouldNotReadProgrammingData {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_Error_CouldNotReadProgrammingData", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_Error_CouldNotReadProgramSettings {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_Error_CouldNotReadProgramSettings", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_Error_CouldNotSaveChannelInfo {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_Error_CouldNotSaveChannelInfo", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_Error_CouldNotSaveProgrammingData {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_Error_CouldNotSaveProgrammingData", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_Error_MaxLoggedChannels {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_Error_MaxLoggedChannels", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_ErrorLocationGeneralSettings {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_ErrorLocationGeneralSettings", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_ErrorModbusAddress {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_ErrorModbusAddress", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_ErrorServerVerificationCode {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_ErrorServerVerificationCode", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_ErrorSiteIDGeneralSettings {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_ErrorSiteIDGeneralSettings", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_FieldError_Location {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_FieldError_Location", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_FieldError_ModbusAddress {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_FieldError_ModbusAddress", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_FieldError_SiteId {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_FieldError_SiteId", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ProgrammingData_LoggedChannelsErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_ProgrammingData_LoggedChannelsErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_SensorPortManager_Error_CouldNotLoadPortSettingsFmt {
            get {
                return ResourceManager.GetString("FS950_Programming_SensorPortManager_Error_CouldNotLoadPortSettingsFmt", resourceCulture);
            }
        }
        
        public static string FS950_Programming_TotalizerSettings_MechanicalTotalizerDelayBtwPulsesErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_TotalizerSettings_MechanicalTotalizerDelayBtwPulsesErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_TotalizerSettings_MechanicalTotalizerFlowSourceErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_TotalizerSettings_MechanicalTotalizerFlowSourceErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_TotalizerSettings_MechanicalTotalizerPulseWidthErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_TotalizerSettings_MechanicalTotalizerPulseWidthErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_TotalizerSettings_MechanicalTotalizerVolumePerPulseErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Programming_TotalizerSettings_MechanicalTotalizerVolumePerPulseErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Programming_US9000Settings_InputRejectionFilterLowerSize_Msg1 {
            get {
                return ResourceManager.GetString("FS950_Programming_US9000Settings_InputRejectionFilterLowerSize_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_Programming_US9000Settings_InputRejectionFilterLowerSize_Msg2 {
            get {
                return ResourceManager.GetString("FS950_Programming_US9000Settings_InputRejectionFilterLowerSize_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_Programming_US9000Settings_InputRejectionFilterSize_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_US9000Settings_InputRejectionFilterSize_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_US9000Settings_InputRejectionFilterUpperSize_Msg1 {
            get {
                return ResourceManager.GetString("FS950_Programming_US9000Settings_InputRejectionFilterUpperSize_Msg1", resourceCulture);
            }
        }
        
        public static string FS950_Programming_US9000Settings_InputRejectionFilterUpperSize_Msg2 {
            get {
                return ResourceManager.GetString("FS950_Programming_US9000Settings_InputRejectionFilterUpperSize_Msg2", resourceCulture);
            }
        }
        
        public static string FS950_Programming_US9000Settings_MaximumDistance_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_US9000Settings_MaximumDistance_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_US9000Settings_MinimumDistance_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_US9000Settings_MinimumDistance_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_US9000Settings_NumberofHolds_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_US9000Settings_NumberofHolds_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_US9000Settings_SampleRate_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_US9000Settings_SampleRate_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_US9000Settings_TransmitPower_Msg {
            get {
                return ResourceManager.GetString("FS950_Programming_US9000Settings_TransmitPower_Msg", resourceCulture);
            }
        }
        
        public static string FS950_Programming_ValueInvalidMsg {
            get {
                return ResourceManager.GetString("FS950_Programming_ValueInvalidMsg", resourceCulture);
            }
        }
        
        public static string FS950_RebootLogger_RebootLoggerHandler_Error_CancelReboot {
            get {
                return ResourceManager.GetString("FS950_RebootLogger_RebootLoggerHandler_Error_CancelReboot", resourceCulture);
            }
        }
        
        public static string FS950_RebootLogger_RebootLoggerHandler_Error_Start {
            get {
                return ResourceManager.GetString("FS950_RebootLogger_RebootLoggerHandler_Error_Start", resourceCulture);
            }
        }
        
        public static string FS950_RebootLogger_RebootLoggerHandler_Error_StartProcessFail {
            get {
                return ResourceManager.GetString("FS950_RebootLogger_RebootLoggerHandler_Error_StartProcessFail", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_AV9000ViewModel_Hex {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_AV9000ViewModel_Hex", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_FS950SensorTypes_DetectInProgress {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_FS950SensorTypes_DetectInProgress", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_FS950SensorTypes_Logger {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_FS950SensorTypes_Logger", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_FS950SensorTypes_NotDetected {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_FS950SensorTypes_NotDetected", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_FS950SensorTypes_UnknownSensor {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_FS950SensorTypes_UnknownSensor", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_AV9000DopplerPSD {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_AV9000DopplerPSD", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_BestScale {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_BestScale", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Flow {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Flow", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Gain {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Gain", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Level {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Level", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_MeasurementFlag {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_MeasurementFlag", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Port {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Port", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_QualityParam {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_QualityParam", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_RawLevel {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_RawLevel", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_RawVelocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_RawVelocity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Temperature {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Temperature", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Time {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Time", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Velocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallView_Velocity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Amplitude {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Amplitude", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_AmplitudeDB {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_AmplitudeDB", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_DopplerShift {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_DopplerShift", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
