/*
 * Turns a modem type into the localized name shown for it. A switch gives each listed type its own
 * resource string and sends every other value to one fallback text.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.ExtensionMethods
{
    /// <summary>
    /// Holds only the GetName extension, called as modemType.GetName().
    /// </summary>
    public static class eModemTypeExtensions
    {
        /// <summary>
        /// Localized display name of a modem type, as the modem information dialog names it. Other types get the "unknown" text.
        /// </summary>
        public static string GetName(this eModemType e)
        {
            // Each case returns a fixed resource entry, so a modem type added to the enum needs a
            // case here to get its own name.
            switch (e)
            {
                case eModemType.NO_MODEM_DETECTED:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_NotDetected;
                case eModemType.NO_MODEM:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Detecting;
                case eModemType.GPRS:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_GPRS;
                case eModemType.VERIZON:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Verizon;
                case eModemType.SPRINT_MULTITECH:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_MultiTech_Sprint;
                case eModemType.LANDLINE:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Landline;
                case eModemType.EV3_VERIZON:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_EV3Verizon;
                case eModemType.H5_GPRS:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_H5GPRS;
                case eModemType.LAT3_ATT:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Lat3ATT;
                case eModemType.LVW3_VERIZON:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Lvw3Verizon;
                // This also covers integers cast to the enum that match no member, so the method
                // never throws for an unexpected type.
                default:
                    return Resources.FL900_ExtensionMethods_eModemTypeExtensions_Unknown;
            }
        }
    }
}
