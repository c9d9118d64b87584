using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.ExtensionMethods
{
    public static class eFloDarUSonicTypeExtensions
    {
        /// <summary>
        /// Display name of the Flo-Dar ultrasonic transducer type; other values return an empty string.
        /// </summary>
        public static string GetName(this eFloDarUSonicType e)
        {
            switch (e)
            {
                case eFloDarUSonicType.eIRSONIC:
                    return Resources.FL900_ExtensionMethods_eFloDarUSonicTypeExtensions_Standard;
                case eFloDarUSonicType.eSONAR:
                    return Resources.FL900_ExtensionMethods_eFloDarUSonicTypeExtensions_LongRange;
                default:
                    return string.Empty;
            }
        }
    }
}
