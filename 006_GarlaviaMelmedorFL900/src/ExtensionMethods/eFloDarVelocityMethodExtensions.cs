/*
 * Maps Flo-Dar velocity method values to localized display names.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.ExtensionMethods
{
    public static class eFloDarVelocityMethodExtensions
    {
        /// <summary>
        /// Display name of the Flo-Dar velocity method; other values return an empty string.
        /// </summary>
        public static string GetName(this eFloDarVelocityMethod e)
        {
            switch (e)
            {
                // eSVS shows the direct-mean text and eCROSSC the velocity-multiplier text.
                case eFloDarVelocityMethod.eSVS:
                    return Resources.FL900_ExtensionMethods_eFloDarVelocityMethodExtensions_DirectMean;
                case eFloDarVelocityMethod.eCROSSC:
                    return Resources.FL900_ExtensionMethods_eFloDarVelocityMethodExtensions_VelocityMultiplier;
                default:
                    return string.Empty;
            }
        }
    }
}
