/*
 * Gives the localized name of a modem type, covering Detecting and NotDetected as well as the
 * modem kinds. Unlike most name lookups in this namespace, an unlisted value gets an Unknown
 * resource text, not an empty string.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class ModemTypeExtensions
    {
        public static string GetName(this GARLAVIA.ModemType e)
        {
            string name;

            switch (e)
            {
                case GARLAVIA.ModemType.Detecting:
                    name = Resources.FS950_ExtensionMethods_eModemTypeExtensions_Detecting;
                    break;
                case GARLAVIA.ModemType.GPRS:
                    name = Resources.FS950_ExtensionMethods_eModemTypeExtensions_GPRS;
                    break;
                case GARLAVIA.ModemType.Verizon:
                    name = Resources.FS950_ExtensionMethods_eModemTypeExtensions_Verizon;
                    break;
                case GARLAVIA.ModemType.Sprint:
                    name = Resources.FS950_ExtensionMethods_eModemTypeExtensions_Sprint;
                    break;
                case GARLAVIA.ModemType.Dialup:
                    name = Resources.FS950_ExtensionMethods_eModemTypeExtensions_Dialup;
                    break;
                // EV3Verizon and H5GPRS have texts separate from Verizon and GPRS.
                case GARLAVIA.ModemType.EV3Verizon:
                    name = Resources.FS950_ExtensionMethods_eModemTypeExtensions_EV3Verizon;
                    break;
                case GARLAVIA.ModemType.H5GPRS:
                    name = Resources.FS950_ExtensionMethods_eModemTypeExtensions_H5GPRS;
                    break;
                case GARLAVIA.ModemType.NotDetected:
                    name = Resources.FS950_ExtensionMethods_eModemTypeExtensions_NotDetected;
                    break;

                // Any value without a case, such as a number cast to the enum, shows the Unknown
                // text, so the label is not blank unless that resource is.
                default:
                    name = Resources.FS950_ExtensionMethods_eModemTypeExtensions_Unknown;
                    break;
            }

            return name;
        }
    }
}
