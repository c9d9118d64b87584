namespace Garlavia.Melmedor.Infrastructure.Properties {
    using System;
    
    
    public partial class Resources {

        public static string FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Cancel_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Cancel_" +
                        "Caption", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Flow {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Flow", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Level {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Level", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Ok_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Ok_Captio" +
                        "n", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Ok_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Ok_Tooltip" +
                        "", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Title", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Velocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SelectProgramUnitsDialog_SelectProgramUnitsDialogView_Velocity", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SensorDiagnosticDialog_SensorDiagnosticDialog_Close {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SensorDiagnosticDialog_SensorDiagnosticDialog_Close", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SensorDiagnosticDialog_SensorDiagnosticDialog_Title {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SensorDiagnosticDialog_SensorDiagnosticDialog_Title", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_EstimatedTimeToCollect {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_Estim" +
                        "atedTimeToCollect", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_MeasurementToAvg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_Measu" +
                        "rementToAvg", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_StartCalibration {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelAdjustView_Start" +
                        "Calibration", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_CalibrationType {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_Ca" +
                        "librationType", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_LevelAdjustFlow {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_Le" +
                        "velAdjustFlow", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_ZeroCalibration {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelCalMethodView_Ze" +
                        "roCalibration", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelZeroView_EstimatedTime {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelZeroView_Estimat" +
                        "edTime", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelZeroView_RemoveSensor {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_LevelZeroView_Remove" +
                        "Sensor", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelView_ActualMeasuredLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelView_Act" +
                        "ualMeasuredLevel", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelView_Cap" +
                        "tion", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_MeasuredLevelViewMod" +
                        "el_ErrorMsg", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_ChannelParameter {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_Cha" +
                        "nnelParameter", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_Note {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_Not" +
                        "e", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_PrimaryDevice {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceView_Pri" +
                        "maryDevice", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceViewModel_Error_Settings {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceViewMode" +
                        "l_Error_Settings", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_FWVer {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_FWVer", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Measurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Measur" +
                        "ement", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_RawLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_RawLev" +
                        "el", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Retry {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Retry", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Retry_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Retry_T" +
                        "ooltip", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_SensorInformation {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Sensor" +
                        "Information", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_SensorPort {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Sensor" +
                        "Port", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_SensorType {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Sensor" +
                        "Type", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_SerialNo {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Serial" +
                        "No", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Summary {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Summar" +
                        "y", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Velocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataView_Veloci" +
                        "ty", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataViewModel_E" +
                        "rrorMessage", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataViewModel_MeasurementSuccess {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SensorDataViewModel_M" +
                        "easurementSuccess", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupCompleteView_ActualLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupCompleteView_Act" +
                        "ualLevel", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupCompleteView_CalibrationComplete {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupCompleteView_Cal" +
                        "ibrationComplete", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupCompleteView_LevelCalibration {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupCompleteView_Lev" +
                        "elCalibration", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupCompleteView_MeasurementLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupCompleteView_Mea" +
                        "surementLevel", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupCompleteView_SetupResults {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupCompleteView_Set" +
                        "upResults", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupWizardDialogView_Av9000SetupWizard {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_SetupWizardDialogView" +
                        "_Av9000SetupWizard", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_AV9000WizardSetupDialog_SensorDataViewModel_StatusMessage_Waiting {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_AV9000WizardSetupDialog_SensorDataViewModel_St" +
                        "atusMessage_Waiting", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityView_AverageVelocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityView_A" +
                        "verageVelocity", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityView_ProfileData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityView_P" +
                        "rofileData", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityView_ProfileLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityView_P" +
                        "rofileLevel", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityView_ProfileMethod {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityView_P" +
                        "rofileMethod", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityViewModel_Error_AvgVelGt0 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityViewMod" +
                        "el_Error_AvgVelGt0", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_BootVer {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_B" +
                        "ootVer", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_FactoryCal {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_F" +
                        "actoryCal", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_FirmwareVer {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_F" +
                        "irmwareVer", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_Retry {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_R" +
                        "etry", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_Retry_Tooltip {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_R" +
                        "etry_Tooltip", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_SensorInformation {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_S" +
                        "ensorInformation", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_SensorPort {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_S" +
                        "ensorPort", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_SerialNumber {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_S" +
                        "erialNumber", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_Summary {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_S" +
                        "ummary", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_SurfaceVelocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartView_S" +
                        "urfaceVelocity", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_DistanceAvg_usrMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewMod" +
                        "el_DistanceAvg_usrMsg", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_DistanceReadingsAvg_usrMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewMod" +
                        "el_DistanceReadingsAvg_usrMsg", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewMod" +
                        "el_ErrorMsg", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_Msg_WaitingForSensorData {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewMod" +
                        "el_Msg_WaitingForSensorData", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_PMRAvg_usrMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewMod" +
                        "el_PMRAvg_usrMsg", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewModel_VelocityAvg_usrMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationChartViewMod" +
                        "el_VelocityAvg_usrMsg", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationProcessView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationProcessView" +
                        "_Caption", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationProcessView_EstimatedTime {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationProcessView" +
                        "_EstimatedTime", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationProcessView_NoofsensorReading {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationProcessView" +
                        "_NoofsensorReading", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_Level {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_" +
                        "Level", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_LevelCalibration {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_" +
                        "LevelCalibration", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_SensorHeight {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_" +
                        "SensorHeight", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_SetupResults {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_" +
                        "SetupResults", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_SurchargeLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_" +
                        "SurchargeLevel", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_SurchargeLevelCal {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_" +
                        "SurchargeLevelCal", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_Velocity {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_" +
                        "Velocity", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_VelocityMultiplier {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusView_" +
                        "VelocityMultiplier", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusViewM" +
                        "odel_ErrorMsg", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_ChannelParametersView_FlowSettings {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_ChannelParametersView" +
                        "_FlowSettings", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_ChannelParametersView_PrimaryDevice {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_ChannelParametersView" +
                        "_PrimaryDevice", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_ChannelParametersViewModel_Error_PrimaryDeviceSettings {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_ChannelParametersView" +
                        "Model_Error_PrimaryDeviceSettings", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_MeasurementLevelView_ActualMeasuredLevel {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_MeasurementLevelView_" +
                        "ActualMeasuredLevel", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_MeasurementLevelView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_MeasurementLevelView_" +
                        "Caption", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_MeasurementLevelViewModel_Error_MeasuredLevelLe0 {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_MeasurementLevelViewMo" +
                        "del_Error_MeasuredLevelLe0", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightView_Capt" +
                        "ion", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightView_DirectMeasurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightView_Dire" +
                        "ctMeasurement", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightView_IndirectMeasurement {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightView_Indir" +
                        "ectMeasurement", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightView_SensorHeight {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightView_Senso" +
                        "rHeight", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightViewModel_" +
                        "ErrorMsg", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightViewModel_usrMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightViewModel_" +
                        "usrMsg", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SetupWizardDialogView_Caption {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SetupWizardDialogView_" +
                        "Caption", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SVSView_SensorPort {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SVSView_SensorPort", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SVSView_SVSQuery {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SVSView_SVSQuery", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SVSView_UseSVS {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SVSView_UseSVS", resourceCulture);
            }
        }

        public static string FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SVSViewModel_ErrorMsg {
            get {
                return ResourceManager.GetString("FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SVSViewModel_ErrorMsg", resourceCulture);
            }
        }
    }
}
