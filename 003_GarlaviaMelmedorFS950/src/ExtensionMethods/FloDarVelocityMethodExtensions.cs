/*
 * Gives the localized name of a FloDar velocity method, direct mean value or velocity multiplier,
 * and an empty string for anything else.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class FloDarVelocityMethodExtensions
    {
        
        public static string GetName(this GARLAVIA.FloDarVelocityMethodType e)
        {
            string name;

            switch (e)
            {
                case GARLAVIA.FloDarVelocityMethodType.DirectMeanValue:
                    name = Resources.FS950_ExtensionMethods_eFloDarVelocityMethodExtensions_DirectMean;
                    break;

                case GARLAVIA.FloDarVelocityMethodType.VelocityMultiplier:
                    name = Resources.FS950_ExtensionMethods_eFloDarVelocityMethodExtensions_VelocityMultiplier;
                    break;

                // Unlisted values, including numbers cast to the enum, fall here and show as a
                // blank label.
                default:
                    name = string.Empty;
                    break;
            }

            return name;
        }
    }
}
