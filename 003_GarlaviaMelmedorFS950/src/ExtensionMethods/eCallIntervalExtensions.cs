/*
 * Maps each CallInterval value to a localized display string taken from the shared resource table,
 * so callers can show an interval without knowing its resource key. The one extension method keeps
 * no state and is a plain lookup. Any value without a case, including an integer cast to
 * CallInterval that matches no member, gets the unknown-interval string instead of throwing.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class eCallIntervalExtensions
    {

        public static string GetName(this CallInterval e)
        {
            // The case order has no effect on which case matches. A new CallInterval member needs
            // its own case and resource entry, or it will display as unknown.
            switch (e)
            {
                case CallInterval.Minutes10:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_10Minutes;
                case CallInterval.Minutes12:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_12Minutes;
                case CallInterval.Minutes120:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_120Minutes;
                case CallInterval.Minutes1440:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_1440Minutes;
                case CallInterval.Minutes15:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_15Minutes;
                case CallInterval.Minutes180:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_180Minutes;
                case CallInterval.Minutes240:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_240Minutes;
                case CallInterval.Minutes30:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_30Minutes;
                case CallInterval.Minutes360:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_360Minutes;
                case CallInterval.Minutes5:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_5Minutes;
                case CallInterval.Minutes6:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_6Minutes;
                case CallInterval.Minutes60:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_60Minutes;
                case CallInterval.Minutes720:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_720Minutes;
                // Reached by any value not listed above, for example (CallInterval)999, so this
                // method never returns a missing string from its own logic.
                default:
                    return Resources.FS950_ExtensionMethods_eCallIntervalExtensions_Unknown;
            }
        }
    }
}
