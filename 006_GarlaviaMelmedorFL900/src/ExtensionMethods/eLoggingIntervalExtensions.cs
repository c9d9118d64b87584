/*
 * Turns a logging interval value into the localized text shown for it. A switch gives each of the
 * twelve listed intervals, from 1 to 60 minutes, its own resource string, and every other value
 * falls through to one fallback text.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.ExtensionMethods
{
    /// <summary>
    /// Holds only the GetName extension, which callers reach as interval.GetName() on any
    /// eLoggingInterval value.
    /// </summary>
    public static class eLoggingIntervalExtensions
    {
        /// <summary>
        /// Localized display text of a logging interval. Any other value, a disabled interval included, gets the "unknown" text.
        /// </summary>
        public static string GetName(this eLoggingInterval e)
        {
            // Nothing is computed from the enum's numeric value. Each case has its own resource
            // entry, so an interval added to the enum shows the unknown text until it gets a case
            // here.
            switch (e)
            {
                case eLoggingInterval.eLOGINT_1MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_1Minute;
                case eLoggingInterval.eLOGINT_2MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_2Minutes;
                case eLoggingInterval.eLOGINT_3MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_3Minutes;
                case eLoggingInterval.eLOGINT_4MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_4Minutes;
                case eLoggingInterval.eLOGINT_5MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_5Minutes;
                case eLoggingInterval.eLOGINT_6MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_6Minutes;
                case eLoggingInterval.eLOGINT_10MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_10Minutes;
                case eLoggingInterval.eLOGINT_12MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_12Minutes;
                case eLoggingInterval.eLOGINT_15MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_15Minutes;
                case eLoggingInterval.eLOGINT_20MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_20Minutes;
                case eLoggingInterval.eLOGINT_30MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_30Minutes;
                case eLoggingInterval.eLOGINT_60MIN:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_60Minutes;
                // This also catches integers cast to the enum that match no member. No exception
                // is thrown, so callers always get a displayable string.
                default:
                    return Resources.FL900_ExtensionMethods_eLoggingIntervalExtensions_Unknown;
            }
        }
    }
}
