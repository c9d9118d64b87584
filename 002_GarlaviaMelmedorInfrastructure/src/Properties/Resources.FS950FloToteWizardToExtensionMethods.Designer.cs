namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_PointVelocity3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_PointVe" +
                        "locity3", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel" +
                        "1", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel" +
                        "2", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_RawLevel" +
                        "3", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Retry {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Retry", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Retry_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Retry_T" +
                        "ooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SensorInformation {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SensorIn" +
                        "formation", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SensorPort {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SensorPo" +
                        "rt", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SerialNumber {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_SerialNu" +
                        "mber", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Summary {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Summary" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Tempera" +
                        "ture", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Tempera" +
                        "ture1", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Tempera" +
                        "ture2", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Temperature3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataView_Tempera" +
                        "ture3", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorDataViewModel_Er" +
                        "rorMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetView_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetView_Capti" +
                        "on", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetView_SensorOffset {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetView_Senso" +
                        "rOffset", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetViewModel_" +
                        "ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_Level {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_Leve" +
                        "l", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_LevelOffset {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_Leve" +
                        "lOffset", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_SetupResults {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_Setu" +
                        "pResults", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_SiteCoefficient {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_Site" +
                        "Coefficient", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_Velocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteView_Velo" +
                        "city", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_diagMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_" +
                        "diagMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_" +
                        "ErrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_SaveSetup {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_" +
                        "SaveSetup", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_usrMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_" +
                        "usrMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupWizardDialogView_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupWizardDialogView_C" +
                        "aption", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_ErrorMessage_NotSubmerged {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_Er" +
                        "rorMessage_NotSubmerged", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_ErrorMessage_ReverseFlow {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_Er" +
                        "rorMessage_ReverseFlow", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_StatusMessage_Waiting {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_FloToteWizardSetupDialog_SensorDataViewModel_St" +
                        "atusMessage_Waiting", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_MeasuredLevelView_ActualMeasuredLvl {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_MeasuredLevelView_Actual" +
                        "MeasuredLvl", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_MeasuredLevelView_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_MeasuredLevelView_Captio" +
                        "n", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_NumberOfSamplesView_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_NumberOfSamplesView_Capt" +
                        "ion", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_NumberOfSamplesView_SensorReadings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_NumberOfSamplesView_Sens" +
                        "orReadings", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_FlowSettings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_FlowSe" +
                        "ttings", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_Note {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_Note" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_PrimaryDevice {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_Primar" +
                        "yDevice", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_VelocityInput {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceView_Veloci" +
                        "tyInput", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceViewModel_E" +
                        "rrorMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Distance {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Distance" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_EchoLoss {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_EchoLoss" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_FirmwareVer {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Firmware" +
                        "Ver", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measureme" +
                        "nt", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measurement1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measureme" +
                        "nt1", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measurement2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Measureme" +
                        "nt2", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Retry {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Retry", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Retry_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Retry_Too" +
                        "ltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorInformation {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorInf" +
                        "ormation", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorPort {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorPor" +
                        "t", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorType {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_SensorTyp" +
                        "e", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Summary {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Summary", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Temperature {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_Temperatu" +
                        "re", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_ZeroLevelDist {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataView_ZeroLevel" +
                        "Dist", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_Erro" +
                        "rMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_StatusMsg {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorDataViewModel_Stat" +
                        "usMsg", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorTypeView_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorTypeView_Caption" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorTypeView_SensorType {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SensorTypeView_SensorTyp" +
                        "e", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteView_CalibrationComplete {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteView_Calibr" +
                        "ationComplete", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteView_SetupResults {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteView_SetupRe" +
                        "sults", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteViewModel_Error_NoSave {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteViewModel_E" +
                        "rror_NoSave", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupWizardDialogView_Caption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupWizardDialogView_Ca" +
                        "ption", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_SetupWizardDialogs_US900XWizardSetupDialog_SensorDataViewModel_StatusMessage_Waiting {
            get {
                return ResourceManager.GetString("FS950_Dialogs_SetupWizardDialogs_US900XWizardSetupDialog_SensorDataViewModel_Stat" +
                        "usMessage_Waiting", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_ActualLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_ActualLevel", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_Instruction1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_Instruction1", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_Instruction2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_Instruction2", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_Instruction3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_Instruction3", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_SensorDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_SensorDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_SensorDistance {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_SensorDistance", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_SensorType {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_SensorType", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_Title", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogView_ZeroLevelDistance {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogView_ZeroLevelDistance", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FS950_Dialogs_US9000_LevelCalCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FS950_Dialogs_US9000_LevelCalCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        public static string FS950_DownLoadData_DownloadDataHandler_Error_CancelError {
            get {
                return ResourceManager.GetString("FS950_DownLoadData_DownloadDataHandler_Error_CancelError", resourceCulture);
            }
        }
        
        public static string FS950_DownloadData_DownloadDataHandler_Error_DownloadAlreadyRunning {
            get {
                return ResourceManager.GetString("FS950_DownloadData_DownloadDataHandler_Error_DownloadAlreadyRunning", resourceCulture);
            }
        }
        
        public static string FS950_Exceptions_FS950Exception_Error_DefaultMessage {
            get {
                return ResourceManager.GetString("FS950_Exceptions_FS950Exception_Error_DefaultMessage", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_BubblerRateType_Fast {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_BubblerRateType_Fast", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_BubblerRateType_Fastest {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_BubblerRateType_Fastest", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_BubblerRateType_Slow {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_BubblerRateType_Slow", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_BubblerRateType_Slowest {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_BubblerRateType_Slowest", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_BubblerRateType_Standard {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_BubblerRateType_Standard", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_10Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_10Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_120Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_120Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_12Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_12Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_1440Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_1440Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_15Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_15Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_180Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_180Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_240Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_240Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_30Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_30Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_360Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_360Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_5Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_5Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_60Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_60Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_6Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_6Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_720Minutes {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_720Minutes", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eCallIntervalExtensions_Unknown {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eCallIntervalExtensions_Unknown", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eDataSourceIDExtensions_InvalidName {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eDataSourceIDExtensions_InvalidName", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eDataSourceIDExtensions_IOPort {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eDataSourceIDExtensions_IOPort", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eDataSourceIDExtensions_LoggerName {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eDataSourceIDExtensions_LoggerName", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eDataSourceIDExtensions_Port1Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eDataSourceIDExtensions_Port1Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eDataSourceIDExtensions_Port2Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eDataSourceIDExtensions_Port2Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eDataSourceIDExtensions_Port3Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eDataSourceIDExtensions_Port3Name", resourceCulture);
            }
        }
        
        public static string FS950_ExtensionMethods_eDataSourceIDExtensions_Port4Name {
            get {
                return ResourceManager.GetString("FS950_ExtensionMethods_eDataSourceIDExtensions_Port4Name", resourceCulture);
            }
        }
    }
}
