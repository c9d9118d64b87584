#pragma warning disable 1591

namespace Garlavia.Melmedor.Infrastructure.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Please close all FS950 communications and GSM detail diagnostics dialogs before updating the firmware.
        ///This is to limit the chance of a collision between existing FS950 communications and the firmware update communications..
        /// </summary>
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFirmware_Message {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFirmware_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to Update Firmware.
        /// </summary>
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFirmware_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateFirmware_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware Update Complete.
        /// </summary>
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Info_Message {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Info_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware Update.
        /// </summary>
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Info_Titlebar_Text {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Info_Titlebar_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully downloaded primary firmware version {0}.
        /// </summary>
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Message {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware Update Success.
        /// </summary>
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_UpdateSuccess_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validating Firmware Update.
        /// </summary>
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_ValidateFirmwareUpdate {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_ValidateFirmwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WARNING - This FS950 contains existing sampler data.  Proceeding with the firmware update will erase this data.
        ///
        ///To preserve the sampler data, please cancel this operation and use the &quot;Save FS950 Data&quot; feature to save the data.
        ///    
        ///Click OK to proceed with the firmware update..
        /// </summary>
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Warning_AllSamplerDataErased {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Warning_AllSamplerDataErased" +
                        "", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must perform Calibrate Hydrodynamics sensors: Sensor Height, Site Multiplier, and Level Calibration for all Primary devices after updating the firmware to a version other than 13.02..
        /// </summary>
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Warning_AllSensorsUpdated {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_Warning_AllSensorsUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writing Firmware Image.
        /// </summary>
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_WriteFirmwareImage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_WriteFirmwareImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writing Program Settings.
        /// </summary>
        public static string FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_WriteProgramSettings {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FirmwareUpdate_FirmwareUpdateDialogViewModel_WriteProgramSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actual Level (from benchmark).
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_ActualLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_ActualLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the actual water level at the point of measurement (benchmark). Ensure that the point of measurement is the same as the distance from the sensor when Take Measurement is pressed..
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset the Level Calibration factor if necessary and press Take Measurement (or press Show Diagnostics for detail level information).
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The acceptable range of the Level Calibration factor is 0.2 - 5.
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Calibration.
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_LevelCalibration {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_LevelCalibration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Offset (set)..
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_LevelOffset {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_LevelOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor Level Measurement.
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_SensorLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_SensorLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enables access to sensor diagnostic information..
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_ShowDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_ShowDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take Measurement.
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initiates a level measurement and compares that value to the value in the Actual Level field..
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Calibration.
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogView_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FLOW SENSOR ERROR.
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Sensor Status.
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string FS950_Dialogs_FloDar_LevelCalHeightCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_LevelCalHeightCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measure the vertical distance from the sensor to the site bottom; enter this value and press Take Measurement (or press Show Diagnostics for detail distance information).
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialog_Instructions2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialog_Instructions2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measured Distance (from benchmark).
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogView_ActualLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogView_ActualLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measure the vertical distance from the FLO-DAR sensor to the bottom of the site, and enter the result in the Measured Distance (from benchmark) field..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note: the FLO-DAR sensor will read distance from the sensor to the water surface..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enables access to sensor diagnostics..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogView_SensorDiagnostics {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogView_SensorDiagnostics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor Distance Measurement.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogView_SensorDistance {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogView_SensorDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (not to exceed the lower limit of the FLO-DAR sensor).
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogView_SensorHeight {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogView_SensorHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take Measurement.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initiates an actual sensor measurement and compares the value to the value in Measured Distance (from benchmark) field..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor Height.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogView_TitlebarCaption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogView_TitlebarCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FLOW SENSOR ERROR.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Sensor Status.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SensorHeightCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SensorHeightCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actual Velocity (from benchmark).
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogView_ActualVelocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogView_ActualVelocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Obtain a benchmark velocity measurement and level measurement at the point of measurement; enter both values..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ensure that the point of measurement is the same as the location of the FLO-DAR sensor and press Take Measurement (or press Show Diagnostics for detail velocity and level information)..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To adjust velocity measurements, press Take Measurement and compare the result to the benchmark value, changing the SiteMultiplier value as required..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enables access to sensor diagnostic information..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogView_SensorDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogView_SensorDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor Velocity Measurement.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogView_SensorVelocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogView_SensorVelocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Multiplier.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogView_SiteMultiplier {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogView_SiteMultiplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take Measurement.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initates a velocity measurement and compares the value to the value in the Actual Velocity field..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Multiplier.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogView_TitlebarCaption {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogView_TitlebarCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please retake measurement when velocity sensor is fully submerged.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadLevelData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadLevelData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retake measurement when velocity is greater than 1 ft/sec.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadVelocityData {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_BadVelocityData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FLOW SENSOR ERROR.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check site for surcharge conditions and remeasure..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_SiteSurcharged {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_SiteSurcharged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Sensor Status.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SiteMultHeightCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SiteMultHeightCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actual Level (from benchmark).
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_ActualLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_ActualLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Place the primary in a surcharged state..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Obtain a level measurement at the point of measurement (with unsubmerged FLO-DAR sensor); enter the value in the Actual Level.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ensure that the point of measurement is the same as the distance from the FLO-DAR sensor when Take Measurement is pressed (or press Show Diagnostics for detail level measurement information); Offset the Surcharge Level factor if necessary..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enables access to sensor diagnostic information..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SensorDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SensorDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor Surcharge Level.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SensorSurchargeLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SensorSurchargeLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surcharge Level Calibration.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SurLevCalibration {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_SurLevCalibration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take Measurement.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initiates a level measurement and compares that value to the value in the Actual Level field..
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surcharge Level Calibration.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogView_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FLOW SENSOR ERROR.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Sensor Status.
        /// </summary>
        public static string FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloDar_SurchargeLevelCalCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actual Level (from benchmark).
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_ActualLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_ActualLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Place sensor at the point of measurement; enter the benchmark level in the Actual Level field. Ensure that the point of measurement is the same as the distance from the sensor when Take Measurement is pressed..
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset the Level Calibration factor if necessary..
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press Take Measurement (or press Show Diagnostics for detail level measurement information). Adjust the Level Calibration set point until the Sensor Level Measurement and Actual Level values match.
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Calibration.
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_LevelCalibration {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_LevelCalibration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Offset (set).
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_LevelOffset {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_LevelOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor Level Measurement.
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_SensorLevel {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_SensorLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enables access to sensor diagnostic information..
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_ShowDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_ShowDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take Measurement.
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initiate a measurement and compare the value to the value in the Actual Level field..
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Calibration.
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogView_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FLOW SENSOR ERROR.
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Sensor Status.
        /// </summary>
        public static string FS950_Dialogs_FloTote_LevelCalCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_LevelCalCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actual Velocity (from benchmark).
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogView_ActualVelocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogView_ActualVelocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Obtain a benchmark velocity measurement at the point of measurement; enter the value in the Actual Velocity field..
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogView_Instructions1 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogView_Instructions1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ensure that the point of measurement is the same as the location of the FLO-TOTE sensor and press Take Measurement (or press Show Diagnostics for detail velocity information)..
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogView_Instructions2 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogView_Instructions2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press Take Measurement and compare the result to the benchmark value, changing the Site Coefficient value as required.
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogView_Instructions3 {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogView_Instructions3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor Velocity Measurement.
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogView_SensorVelocity {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogView_SensorVelocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enables access to sensor diagnostic information..
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogView_ShowDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogView_ShowDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Coefficient.
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogView_SiteCoefficient {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogView_SiteCoefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take Measurement.
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogView_TakeMeasurement {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogView_TakeMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initiate a velocity measurement and compare the value to the value in the Actual Velocity field..
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogView_TakeMeasurement_Tooltip {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogView_TakeMeasurement_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Coefficient.
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogView_Title {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogView_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FLOW SENSOR ERROR.
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogViewModel_ErrorMessage {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogViewModel_ErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Sensor Status.
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoefCalcDialogViewModel_StatusText {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoefCalcDialogViewModel_StatusText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoeffCalcDialogView_CancelButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoeffCalcDialogView_CancelButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string FS950_Dialogs_FloTote_SiteCoeffCalcDialogView_OkButton_Label {
            get {
                return ResourceManager.GetString("FS950_Dialogs_FloTote_SiteCoeffCalcDialogView_OkButton_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modbus Map.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapView_Titlebar {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapView_Titlebar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_ColumnHeader {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_ColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 4 Byte Floating Point.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_Float4Byte {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_Float4Byte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2 Byte Unsigned Int.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_UInt2Byte {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_UInt2Byte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_Name_ColumnHeader {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_Name_ColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read/Write.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_ReadWrite_ColumnHeader {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_ReadWrite_ColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_ReadWriteType_Read {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_ReadWriteType_Read", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_RegisterNumber_ColumnHeader {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_RegisterNumber_ColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_ColumnHeader {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_ColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_NotUsed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_NotUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Alarms.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_SystemAlarm {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_SystemAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Units.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_ColumnHeader {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_ColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_NotApplicable {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_NotApplicable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        public static string FS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_NotUsed {
            get {
                return ResourceManager.GetString("FS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_NotUsed", resourceCulture);
            }
        }
    }
}
