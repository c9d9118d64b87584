/*
 * Gives the localized display name of a sensor type from the resource strings, covering the
 * DetectInProgress and NotDetected states as well as the sensor models. A value without a case
 * falls back to an unknown-sensor text rather than an empty string.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class SensorTypeExtensions
    {
        public static string GetName(this GARLAVIA.SensorType sensorType)
        {
            string name;

            switch (sensorType)
            {
                // FloTote3 reads the resource keyed Av9000_Name, so that resource sets the
                // FloTote3 label.
                case GARLAVIA.SensorType.FloTote3:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_Av9000_Name;
                    break;

                case GARLAVIA.SensorType.DetectInProgress:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_DetectInProgress_Name;
                    break;

                case GARLAVIA.SensorType.FloDar:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_FloDar_Name;
                    break;

                case GARLAVIA.SensorType.FloTote:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_FloTote_Name;
                    break;

                case GARLAVIA.SensorType.IO9000:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_IO9000_Name;
                    break;

                // Logger here uses a sensor-type resource, separate from the Logger channel source
                // text.
                case GARLAVIA.SensorType.Logger:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_Logger_Name;
                    break;

                case GARLAVIA.SensorType.NotDetected:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_NotDetected_Name;
                    break;

                case GARLAVIA.SensorType.Svs:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_Svs_Name;
                    break;

                case GARLAVIA.SensorType.Us9000:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_Us9000_Name;
                    break;

                // The PH member uses a key spelled pH_Name.
                case GARLAVIA.SensorType.PH:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_pH_Name;
                    break;

                case GARLAVIA.SensorType.BL9000:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_BL9000_Name;
                    break;

                // Numbers cast to the enum that match no member also get the unknown-sensor text,
                // so callers need no separate check for a blank name.
                default:
                    name = Resources.FS950_ExtensionMethods_SensorTypeExtensions_UnknownSensor_Name;
                    break;
            }

            return name;
        }
    }
}
