/*
 * Maps US9000 gain profile values to localized display names taken from the shared resources.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.ExtensionMethods
{
    public static class US9000GainProfileTypeExtensions
    {
        /// <summary>
        /// Display name of the US9000 gain profile; other values return an empty string.
        /// </summary>
        public static string GetName(this US9000GainProfileType e)
        {
            switch (e)
            {
                // The three sewer values map to the stilling-tube low, mid and high texts, so the
                // displayed name differs from the member name.
                case US9000GainProfileType.SewerLow:
                    return Resources.FL900_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeLow;
                case US9000GainProfileType.SewerMed:
                    return Resources.FL900_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeMid;
                case US9000GainProfileType.SewerHigh:
                    return Resources.FL900_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeHigh;
                // RiverAuto, OpenChannel and Pump map in order to the free-air low, mid and high
                // texts.
                case US9000GainProfileType.RiverAuto:
                    return Resources.FL900_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirLow;
                case US9000GainProfileType.OpenChannel:
                    return Resources.FL900_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirMid;
                case US9000GainProfileType.Pump:
                    return Resources.FL900_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirHigh;
                default:
                    return string.Empty;
            }
        }
    }
}
