/*
 * Turns a channel source value into its localized display name from the resource strings. Logger,
 * the four ports, the IO port and Invalid each have a text, and any other value yields an empty
 * string instead of an error.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class ChannelSourceTypeExtensions
    {
        public static string GetName(this GARLAVIA.ChannelSourceType channelSourceType)
        {
            string name;

            switch (channelSourceType)
            {
                case GARLAVIA.ChannelSourceType.Logger:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_LoggerName;
                    break;

                // The port keys are also used by the FloDar SVS and velocity input source names,
                // so editing one of these resources changes all of those labels.
                case GARLAVIA.ChannelSourceType.Port1:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port1Name;
                    break;

                case GARLAVIA.ChannelSourceType.Port2:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port2Name;
                    break;

                case GARLAVIA.ChannelSourceType.Port3:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port3Name;
                    break;

                case GARLAVIA.ChannelSourceType.Port4:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port4Name;
                    break;

                case GARLAVIA.ChannelSourceType.IOPort:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_IOPort;
                    break;

                // Invalid gets its own text, unlike values with no case.
                case GARLAVIA.ChannelSourceType.Invalid:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_InvalidName;
                    break;

                // A number cast to the enum that matches no member lands here and gives an empty
                // label.
                default:
                    name = string.Empty;
                    break;
            }

            return name;
        }
    }
}
