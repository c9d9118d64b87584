/*
 * Translates the FS950 Modbus sensor enumeration into two other forms: a localized display name
 * read from the resource strings, and the matching value of the application's shared data-model
 * sensor enumeration. Both methods are stateless switches, so they can be called in any order. The
 * AV9000 view model casts the data-model value to short and compares it with the sensor code
 * stored on a diagnostic record.
 */
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;
using SensorType = Modbus.Garlavia.FS950.Enumerations.SensorType;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    public static class FS950SensorTypes
    {
        /// <summary>
        /// Returns the localized name for each sensor value listed in the switch. Any other value
        /// falls through to an empty string, so callers get a blank label rather than an exception.
        /// </summary>
        public static string GetName(SensorType sensor)
        {
            switch (sensor)
            {
                case SensorType.DetectInProgress:
                    return Resources.FS950_SensorDiagnostics_FS950SensorTypes_DetectInProgress;
                case SensorType.NotDetected:
                    return Resources.FS950_SensorDiagnostics_FS950SensorTypes_NotDetected;
                case SensorType.UnknownSensor:
                    return Resources.FS950_SensorDiagnostics_FS950SensorTypes_UnknownSensor;
                case SensorType.Logger:
                    return Resources.FS950_SensorDiagnostics_FS950SensorTypes_Logger;
                case SensorType.FloDar:
                    // Several of these names come from resource keys named for extension methods
                    // or for the infrastructure project. To change the displayed text, edit those
                    // resource entries.
                    return Resources.FS950_ExtensionMethods_SensorTypeExtensions_FloDar_Name;
                case SensorType.Tote3:
                    return Resources.Infrastructure_ExtensionMethods_SensorType_Tote3Name;
                case SensorType.Svs:
                    return Resources.FS950_ExtensionMethods_SensorTypeExtensions_Svs_Name;
                case SensorType.Av9000:
                    return Resources.FS950_ExtensionMethods_SensorTypeExtensions_Av9000_Name;
                case SensorType.Us9000:
                    return Resources.FS950_ExtensionMethods_SensorTypeExtensions_Us9000_Name;
                case SensorType.Ph:
                    return Resources.FS950_ExtensionMethods_SensorTypeExtensions_pH_Name;
                case SensorType.Bl900:
                    return Resources.Infrastructure_ExtensionMethods_SensorType_BL900Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps each FS950 sensor value to the data-model value of the same name, with the one
        /// exception below.
        /// </summary>
        public static Garlavia.Melmedor.DataModel.SensorType GetCommonSensorType(
            Modbus.Garlavia.FS950.Enumerations.SensorType sensor)
        {
            switch (sensor)
            {
                case Modbus.Garlavia.FS950.Enumerations.SensorType.DetectInProgress:
                    return Garlavia.Melmedor.DataModel.SensorType.DetectInProgress;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.NotDetected:
                    return Garlavia.Melmedor.DataModel.SensorType.NotDetected;
                // UnknownSensor has no value of its own here and is reported as NotDetected, so
                // the two cannot be told apart after mapping.
                case Modbus.Garlavia.FS950.Enumerations.SensorType.UnknownSensor:
                    return Garlavia.Melmedor.DataModel.SensorType.NotDetected;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.Logger:
                    return Garlavia.Melmedor.DataModel.SensorType.Logger;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.FloDar:
                    return Garlavia.Melmedor.DataModel.SensorType.FloDar;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.Tote3:
                    return Garlavia.Melmedor.DataModel.SensorType.Tote3;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.Svs:
                    return Garlavia.Melmedor.DataModel.SensorType.Svs;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.Av9000:
                    return Garlavia.Melmedor.DataModel.SensorType.Av9000;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.Us9000:
                    return Garlavia.Melmedor.DataModel.SensorType.Us9000;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.Ph:
                    return Garlavia.Melmedor.DataModel.SensorType.Ph;
                case Modbus.Garlavia.FS950.Enumerations.SensorType.Bl900:
                    return Garlavia.Melmedor.DataModel.SensorType.Bl900;
            }
            // Any FS950 value not covered above maps to DetectInProgress, whereas GetName returns
            // an empty string for the same input.
            return DataModel.SensorType.DetectInProgress;
        }
    }
}
