namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {

        public static string Modbus_Garlavia_FS950_Units_Unit_MetersPerSecond_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_MetersPerSecond_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Milliamps_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Milliamps_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Milliamps_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Milliamps_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Milliliters_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Milliliters_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Milliliters_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Milliliters_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Millimeters_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Millimeters_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Millimeters_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Millimeters_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_MillionGallonsPerDay_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_MillionGallonsPerDay_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_MillionGallonsPerDay_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_MillionGallonsPerDay_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Psig_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Psig_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Psig_FullName_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Psig_FullName_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Radians_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Radians_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Radians_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Radians_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_SquareCentimeters_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_SquareCentimeters_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_SquareCentimeters_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_SquareCentimeters_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_SquareFeet_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_SquareFeet_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_SquareFeet_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_SquareFeet_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_SquareInches_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_SquareInches_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_SquareInches_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_SquareInches_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_SquareMeters_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_SquareMeters_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_SquareMeters_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_SquareMeters_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Unknown_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Unknown_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Unknown_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Unknown_FullName", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Volts_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Volts_Abbreviation", resourceCulture);
            }
        }
        
        public static string Modbus_Garlavia_FS950_Units_Unit_Volts_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_FS950_Units_Unit_Volts_FullName", resourceCulture);
            }
        }
        
        public static string SensorDiagnostics_SensorDiagnosticBl9000ViewModel_Downlooking {
            get {
                return ResourceManager.GetString("SensorDiagnostics_SensorDiagnosticBl9000ViewModel_Downlooking", resourceCulture);
            }
        }
        
        public static string SensorDiagnostics_SensorDiagnosticBl9000ViewModel_In_Pipe {
            get {
                return ResourceManager.GetString("SensorDiagnostics_SensorDiagnosticBl9000ViewModel_In_Pipe", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_AverageVelocityViewMode_averagevelocityiszeroornegative {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_AverageVelocityViewMode_averagevelocityiszeroornegative", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_AverageVelocityViewMode_AverageVelocitymustbegreaterthanzero {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_AverageVelocityViewMode_AverageVelocitymustbegreaterthanzero", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_AverageVelocityViewMode_distanceisgreaterthansensorheight {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_AverageVelocityViewMode_distanceisgreaterthansensorheight", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_AverageVelocityViewMode_ultrasonicsignalfailedqualityparameterchecks {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_AverageVelocityViewMode_ultrasonicsignalfailedqualityparameterchecks", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_AverageVelocityViewMode_velocitysignalfailedqualityparameterchecks {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_AverageVelocityViewMode_velocitysignalfailedqualityparameterchecks", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_ChannelParametersViewModel_Theprimarydevicesettingshaveerrorsthatmustbecorrected {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_ChannelParametersViewModel_Theprimarydevicesettingshaveerrorsthatmust" +
                        "becorrected", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityViewMode_MaxVelocity {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityViewMode_MaxVelocity", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityViewModel_MaxVelocity {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityViewModel_MaxVelocity", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_FloToteSetupWizardDialog_SedimentViewModel_0and12 {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_FloToteSetupWizardDialog_SedimentViewModel_0and12", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_FloToteSetupWizardDialog_SedimentViewModel_0and75ofdiametervalue {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_FloToteSetupWizardDialog_SedimentViewModel_0and75ofdiametervalue", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_MeasurementLevelViewModel_MeasuredLevelmustbegreaterthanzero {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_MeasurementLevelViewModel_MeasuredLevelmustbegreaterthanzero", resourceCulture);
            }
        }
        
        public static string SetupWizardDialogs_SensorHeightViewModel_SensorHeightmustbegreaterthanzero {
            get {
                return ResourceManager.GetString("SetupWizardDialogs_SensorHeightViewModel_SensorHeightmustbegreaterthanzero", resourceCulture);
            }
        }
        
        public static string ViewModels_ChannelAlarm_Maximumvalueis1440mins {
            get {
                return ResourceManager.GetString("ViewModels_ChannelAlarm_Maximumvalueis1440mins", resourceCulture);
            }
        }
        
        public static string ViewModels_FS950InstrumentViewModel_CouldnotdotheManualPurge {
            get {
                return ResourceManager.GetString("ViewModels_FS950InstrumentViewModel_CouldnotdotheManualPurge", resourceCulture);
            }
        }
        
        public static string ViewModels_FS950InstrumentViewModel_Purgeisinprogress_Pleasewait {
            get {
                return ResourceManager.GetString("ViewModels_FS950InstrumentViewModel_Purgeisinprogress_Pleasewait", resourceCulture);
            }
        }
        
        public static string ViewModels_ProgramTotalizerViewModel_SelectMechanicalTotalizerFlowSourceType {
            get {
                return ResourceManager.GetString("ViewModels_ProgramTotalizerViewModel_SelectMechanicalTotalizerFlowSourceType", resourceCulture);
            }
        }
    }
}
