namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_TransducerType {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_TransducerType", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_TransducerTypeView {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_TransducerTypeView", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityView_AverageVelocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityView_AverageVelocity", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityView_EnterProfile {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityView_EnterProfile", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityView_ProfileLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityView_ProfileLevel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityView_ProfileMethod {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityView_ProfileMethod", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityViewModel" +
                        "_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_MeasuredLevelView_ActualMeasured {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_MeasuredLevelView_ActualMe" +
                        "asured", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_MeasuredLevelView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_MeasuredLevelView_Caption", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_MeasuredLevelViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_MeasuredLevelViewModel_Er" +
                        "rorMsg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_NumberOfSamplesView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_NumberOfSamplesView_Captio" +
                        "n", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_NumberOfSamplesView_EstimatedTime {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_NumberOfSamplesView_Estimat" +
                        "edTime", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_NumberOfSamplesView_EstimatedTime_Units {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_NumberOfSamplesView_Estimat" +
                        "edTime_Units", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_NumberOfSamplesView_NumberofSensorReading {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_NumberOfSamplesView_Number" +
                        "ofSensorReading", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_PrimaryDeviceView_FlowSettings {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_PrimaryDeviceView_FlowSetti" +
                        "ngs", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_PrimaryDeviceView_PrimaryDevice {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_PrimaryDeviceView_Primary" +
                        "Device", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_PrimaryDeviceViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_PrimaryDeviceViewModel_Err" +
                        "orMsg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SedimentView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SedimentView_Caption", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SedimentView_Sediment {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SedimentView_Sediment", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SedimentViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SedimentViewModel_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Conductivity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Conductivity" +
                        "", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Conductivity1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Conductivity" +
                        "1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Conductivity2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Conductivity" +
                        "2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Conductivity3 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Conductivity" +
                        "3", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_FactoryCal {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_FactoryCal", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_FirmWareVer {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_FirmWareVer", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_HardwareVer {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_HardwareVer", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_PointVelocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_PointVeloci" +
                        "ty", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_PointVelocity1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_PointVeloci" +
                        "ty1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_PointVelocity2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_PointVeloci" +
                        "ty2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_PointVelocity3 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_PointVeloci" +
                        "ty3", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel3 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel3", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Retry {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Retry", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Retry_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Retry_Toolti" +
                        "p", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SensorInformation {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SensorInfor" +
                        "mation", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SensorPort {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SensorPort" +
                        "", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SerialNumber {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SerialNumber" +
                        "", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Summary {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Summary", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature" +
                        "", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature" +
                        "1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature" +
                        "2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature3 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature" +
                        "3", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataViewModel_ErrorM" +
                        "sg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetView_Caption", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetView_SensorOffset {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetView_SensorOffs" +
                        "et", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetViewModel_Erro" +
                        "rMsg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_Level {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_Level", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_LevelCalibration {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_LevelCali" +
                        "bration", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_SetupResults {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_SetupResu" +
                        "lts", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_SiteCoefficient {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_SiteCoef" +
                        "ficient", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_Velocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_Velocity" +
                        "", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_diagMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_dia" +
                        "gMsg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_Err" +
                        "orMsg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_SaveSetup {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_Sav" +
                        "eSetup", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_usrMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_usr" +
                        "Msg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupWizardDialogView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupWizardDialogView_Capti" +
                        "on", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_ErrorMessage_NotSubmerged {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_ErrorM" +
                        "essage_NotSubmerged", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_ErrorMessage_ReverseFlow {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_ErrorM" +
                        "essage_ReverseFlow", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_StatusMessage_Waiting {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_StatusMe" +
                        "ssage_Waiting", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_MeasuredLevelView_ActualMeasuredLvl {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_MeasuredLevelView_ActualMeasu" +
                        "redLvl", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_MeasuredLevelView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_MeasuredLevelView_Caption", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_NumberOfSamplesView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_NumberOfSamplesView_Captio" +
                        "n", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_NumberOfSamplesView_SensorReadings {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_NumberOfSamplesView_Sensor" +
                        "Readings", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_FlowSettings {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_FlowSetti" +
                        "ngs", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_Note {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_Note", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_PrimaryDevice {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_Primary" +
                        "Device", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_VelocityInput {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_Velocity" +
                        "Input", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceViewModel_Error" +
                        "Msg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Distance {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Distance", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_EchoLoss {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_EchoLoss", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_FirmwareVer {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_FirmwareVer", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measurement", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measurement1 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measurement1", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measurement2 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measurement2", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Retry {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Retry", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Retry_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Retry_Toolti" +
                        "p", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorInformation {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorInfor" +
                        "mation", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorPort {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorPort", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorType {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorType", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Summary {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Summary", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Temperature {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Temperature" +
                        "", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_ZeroLevelDist {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_ZeroLevelDis" +
                        "t", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_StatusMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_StatusMs" +
                        "g", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorTypeView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorTypeView_Caption", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorTypeView_SensorType {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorTypeView_SensorType", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteView_CalibrationComplete {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteView_Calibratio" +
                        "nComplete", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteView_SetupResults {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteView_SetupResu" +
                        "lts", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteViewModel_Error_NoSave {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteViewModel_Error" +
                        "_NoSave", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupWizardDialogView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupWizardDialogView_Capti" +
                        "on", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_SetupWizardDialogs_US900XWizardSetupDialog_SensorDataViewModel_StatusMessage_Waiting {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_US900XWizardSetupDialog_SensorDataViewModel_StatusMe" +
                        "ssage_Waiting", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_ActualLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_ActualLevel", resourceCulture);
            }
        }
        
        public static string FL900_Dialogs_US9000_LevelCalCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FL900_Dialogs_US9000_LevelCalCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
    }
}
