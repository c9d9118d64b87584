namespace Garlavia.Melmedor.Infrastructure.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_fps {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_fps", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_GraphTypeBar {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_GraphTypeBar", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_GraphTypeLine {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_GraphTypeLine", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Hz {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Hz", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Linear {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Linear", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Log {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Log", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale3 {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale3", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale4 {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale4", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale5 {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000SmallViewModel_Scale5", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_AV9000DopplerPSD {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_AV9000DopplerPSD", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_BestScale {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_BestScale", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_CopyToClipboardButton_ToolTip {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_CopyToClipboardButton_ToolTip" +
                        "", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_FFTScale {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_FFTScale", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Flow {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Flow", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_FWVersion {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_FWVersion", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Gain {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Gain", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_GraphType {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_GraphType", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Level {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Level", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_MeasurementFlag {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_MeasurementFlag", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Measurements {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Measurements", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Port {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Port", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_QualityParam {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_QualityParam", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_RawLevel {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_RawLevel", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_RawVelocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_RawVelocity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_SensorData {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_SensorData", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_SensorInformation {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_SensorInformation", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_SerialNumber {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_SerialNumber", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_SubMeasurements {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_SubMeasurements", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Temperature {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Temperature", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Time {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Time", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Velocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Velocity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Xaxis {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Xaxis", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Yaxis {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000View_Yaxis", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Amplitude {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Amplitude", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_AmplitudeDB {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_AmplitudeDB", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_DopplerShift {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_DopplerShift", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_fps {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_fps", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeBar {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeBar", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeLine {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_GraphTypeLine", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Hz {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Hz", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Linear {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Linear", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Log {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Log", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale3 {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale3", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale4 {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale4", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale5 {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Scale5", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Velocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticAV9000ViewModel_Velocity", resourceCulture);
            }
        }

        public static string FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_ADCCount {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_ADCCount", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_Bubbler_Level_Offset {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_Bubbler_Level_Offset", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_BubblerLevelGain {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_BubblerLevelGain", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_BubblerLevelOffset {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_BubblerLevelOffset", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_LevelADCCount {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_LevelADCCount", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_TankPressureADCCount {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_TankPressureADCCount", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_UncalibratedLevel {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticBl9000SmallView_UncalibratedLevel", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticBl9000View_LastCalibrationTime {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticBl9000View_LastCalibrationTime", resourceCulture);
            }
        }

        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Distance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Distance", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_DistanceReadings {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_DistanceReadings", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Flow {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Flow", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Level {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Level", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_MaxDistance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_MaxDistance", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_MinDistance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_MinDistance", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_NOS {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_NOS", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_PMR {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_PMR", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Port {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Port", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_SurchargeLevel {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_SurchargeLevel", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_SurfaceVelocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_SurfaceVelocity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Temperature {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Temperature", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Time {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Time", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Velocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarSmallView_Velocity", resourceCulture);
            }
        }

        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_BootVer {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_BootVer", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_CalibrationDate {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_CalibrationDate", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Distance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Distance", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_DistanceReadings {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_DistanceReadings", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_FirmwareVer {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_FirmwareVer", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Flow {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Flow", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Level {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Level", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_MaxDistance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_MaxDistance", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_MinDistance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_MinDistance", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_NOS {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_NOS", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_PMR {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_PMR", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Port {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Port", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SensorData {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SensorData", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SensorInformation {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SensorInformation", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SerialNumber {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SerialNumber", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SurchargeLevel {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SurchargeLevel", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SurfaceVelocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SurfaceVelocity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SurfaceVelocity1 {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_SurfaceVelocity1", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Temperature {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Temperature", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Time {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Time", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Velocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloDarView_Velocity", resourceCulture);
            }
        }

        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Conductivity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Conductivity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Flow {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Flow", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Level {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Level", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_PointVelocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_PointVelocity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Port {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Port", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_RawLevel {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_RawLevel", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Temperature {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Temperature", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Time {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Time", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Velocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteSmallView_Velocity", resourceCulture);
            }
        }

        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_ClibrationDate {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_ClibrationDate", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Conductivity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Conductivity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_FirnWareVer {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_FirnWareVer", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Flow {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Flow", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_HardwareVer {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_HardwareVer", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Level {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Level", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_PointVelocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_PointVelocity", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Port {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Port", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_RawLevel {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_RawLevel", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_SensorData {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_SensorData", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_SensorInformation {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_SensorInformation", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_SerialNumber {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_SerialNumber", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Temperature {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Temperature", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Time {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Time", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Velocity {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticFloToteView_Velocity", resourceCulture);
            }
        }

        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_AcFrequency {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_AcFrequency", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_ActualElectrodeResistance {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_ActualElectrodeResistance", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_AveragedPH {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_AveragedPH", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_BufferType {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_BufferType", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_ElectrodeState {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_ElectrodeState", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_FirmwareVersion {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_FirmwareVersion", resourceCulture);
            }
        }
        
        public static string FS950_SensorDiagnostics_SensorDiagnosticPHView_Hz {
            get {
                return ResourceManager.GetString("FS950_SensorDiagnostics_SensorDiagnosticPHView_Hz", resourceCulture);
            }
        }
    }
}
