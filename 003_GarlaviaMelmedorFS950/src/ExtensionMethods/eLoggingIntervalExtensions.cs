/*
 * Gives the localized label for a logging interval. Each of the twelve interval members has its
 * own resource text. Any other value, including a number cast to the enum, gets an Unknown text
 * rather than an empty string.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;


namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class eLoggingIntervalExtensions
    {
        public static string GetName(this GARLAVIA.LoggingIntervalType e)
        {
            string name;

            switch (e)
            {
                // The cases are in text order of the member names, so Minute10 comes before
                // Minute2. Order has no effect on matching, and a new interval can go anywhere in
                // the list.
                case GARLAVIA.LoggingIntervalType.Minute1:
                    // Only Minute1 uses a singular key, 1Minute; all the other keys end in
                    // Minutes.
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_1Minute;
                    break;
                case GARLAVIA.LoggingIntervalType.Minute10:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_10Minutes;
                    break;
                case GARLAVIA.LoggingIntervalType.Minute12:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_12Minutes;
                    break;
                case GARLAVIA.LoggingIntervalType.Minute15:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_15Minutes;
                    break;
                case GARLAVIA.LoggingIntervalType.Minute2:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_2Minutes;
                    break;
                case GARLAVIA.LoggingIntervalType.Minute20:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_20Minutes;
                    break;
                case GARLAVIA.LoggingIntervalType.Minute3:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_3Minutes;
                    break;
                case GARLAVIA.LoggingIntervalType.Minute30:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_30Minutes;
                    break;
                case GARLAVIA.LoggingIntervalType.Minute4:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_4Minutes;
                    break;
                case GARLAVIA.LoggingIntervalType.Minute5:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_5Minutes;
                    break;
                case GARLAVIA.LoggingIntervalType.Minute6:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_6Minutes;
                    break;
                case GARLAVIA.LoggingIntervalType.Minute60:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_60Minutes;
                    break;
                    
                // The Unknown text keeps the label from being blank for values with no case,
                // including an interval added to the enum before a case is written here.
                default:
                    name = Resources.FS950_ExtensionMethods_eLoggingIntervalExtensions_Unknown;
                    break;
            }

            return name;
        }

    }
}
