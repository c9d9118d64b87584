/*
 * Maps server call interval values to localized display texts taken from the shared resources.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.ExtensionMethods
{
    public static class eCallIntervalExtensions
    {
        /// <summary>
        /// Localized display text of a server call interval. Any other value, the no-call value included, gets the "unknown" text.
        /// </summary>
        public static string GetName(this eCallInterval e)
        {
            // Thirteen intervals have their own text, from 5 minutes up to 1440 minutes (one day).
            // Each member is paired with the resource of the same minute count.
            switch (e)
            {
                case eCallInterval.eCall5Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_5Minutes;
                case eCallInterval.eCall6Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_6Minutes;
                case eCallInterval.eCall10Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_10Minutes;
                case eCallInterval.eCall12Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_12Minutes;
                case eCallInterval.eCall15Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_15Minutes;
                case eCallInterval.eCall30Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_30Minutes;
                case eCallInterval.eCall60Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_60Minutes;
                case eCallInterval.eCall120Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_120Minutes;
                case eCallInterval.eCall180Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_180Minutes;
                case eCallInterval.eCall240Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_240Minutes;
                case eCallInterval.eCall360Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_360Minutes;
                case eCallInterval.eCall720Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_720Minutes;
                case eCallInterval.eCall1440Min:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_1440Minutes;
                // Any member not listed above, including a newly added interval, shows the unknown
                // text until a case is added here.
                default:
                    return Resources.FL900_ExtensionMethods_eCallIntervalExtensions_Unknown;
            }
        }
    }
}
