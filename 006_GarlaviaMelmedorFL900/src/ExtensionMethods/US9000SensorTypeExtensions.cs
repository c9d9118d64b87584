using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.ExtensionMethods
{
    public static class US9000SensorTypeExtensions
    {
        /// <summary>
        /// Display name of the US9000 sensor type, Downlooking or InPipe. Other values return an empty string.
        /// </summary>
        public static string GetName(this US9000SensorType e)
        {
            switch (e)
            {
                case US9000SensorType.DownLooking:
                    return Resources.FL900_ExtensionMethods_US9000SensorTypeExtensions_Downlooking;
                case US9000SensorType.InPipe:
                    return Resources.FL900_ExtensionMethods_US9000SensorTypeExtensions_InPipe;
                default:
                    return string.Empty;
            }
        }
    }
}
