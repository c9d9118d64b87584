/*
 * Gives the localized name of a US9000 sensor type, Downlooking or InPipe, and an empty string for
 * any other value.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;


namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class Us9000SensorTypeExtensions
    {
        public static string GetName(this GARLAVIA.Us9000SensorType e)
        {
            string name;

            switch (e)
            {
                case GARLAVIA.Us9000SensorType.Downlooking:
                    name = Resources.FS950_ExtensionMethods_US9000SensorTypeExtensions_Downlooking;
                    break;
                case GARLAVIA.Us9000SensorType.InPipe:
                    name = Resources.FS950_ExtensionMethods_US9000SensorTypeExtensions_InPipe;
                    break;

                // Numbers cast to the enum that match neither member end here without an
                // exception.
                default:
                    name = string.Empty;
                    break;
            }

            return name;
        }
    }
}
