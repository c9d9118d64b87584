/*
 * Gives the localized name of a FloDar SVS source. It uses the same resources as the channel
 * source names, so Logger, the four ports and Invalid read alike in both lists. There is no IO
 * port case here.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class FloDarSvsSourceTypeExtensions
    {

        public static string GetName(this GARLAVIA.FloDarSvsSourceType e)
        {
            string name;

            switch (e)
            {
                case GARLAVIA.FloDarSvsSourceType.Logger:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_LoggerName;
                    break;

                case GARLAVIA.FloDarSvsSourceType.Port1:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port1Name;
                    break;

                case GARLAVIA.FloDarSvsSourceType.Port2:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port2Name;
                    break;
                case GARLAVIA.FloDarSvsSourceType.Port3:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port3Name;
                    break;

                case GARLAVIA.FloDarSvsSourceType.Port4:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port4Name;
                    break;

                // Invalid has its own text rather than the blank default.
                case GARLAVIA.FloDarSvsSourceType.Invalid:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_InvalidName;
                    break;

                // Any other value, including a number that matches no member, returns an empty
                // string instead of throwing.
                default:
                    name = string.Empty;
                    break;
            }
            
            return name;
        }
    }
}
