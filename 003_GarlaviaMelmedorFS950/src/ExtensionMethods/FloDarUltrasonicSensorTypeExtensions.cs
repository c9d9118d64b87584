/*
 * Gives the localized name of a FloDar ultrasonic sensor type, Standard or LongRange; any other
 * value returns an empty string.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class FloDarUltrasonicSensorTypeExtensions
    {
        public static string GetName(this GARLAVIA.FloDarUltrasonicSensorType e)
        {
            string name;
            switch (e)
            {
                case GARLAVIA.FloDarUltrasonicSensorType.Standard:
                    name = Resources.FS950_ExtensionMethods_eFloDarUSonicTypeExtensions_Standard;
                    break;

                case GARLAVIA.FloDarUltrasonicSensorType.LongRange:
                    name = Resources.FS950_ExtensionMethods_eFloDarUSonicTypeExtensions_LongRange;
                    break;

                // A value without a case, such as a number cast to the enum, gets a blank label
                // rather than an exception.
                default:
                    name = string.Empty;
                    break;
            }

            return name;
        }
    }
}
