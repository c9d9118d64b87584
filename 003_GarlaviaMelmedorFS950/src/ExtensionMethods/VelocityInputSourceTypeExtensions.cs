/*
 * Gives the localized name of a velocity input source by reusing texts defined for other lists.
 * None comes from a profile method resource, the ports share the data source port names, and the
 * analog inputs share the channel type names. Each source therefore reads the same as the matching
 * port or channel elsewhere, and unlisted values return an empty string.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class VelocityInputSourceTypeExtensions
    {

        public static string GetName(this GARLAVIA.VelocityInputSourceType e)
        {
            string name;

            switch (e)
            {
                // None borrows the ProfileMethodComparable resource, so editing that text changes
                // this label too.
                case GARLAVIA.VelocityInputSourceType.None:
                    name = Resources.FS950_Comparables_ProfileMethodComparable_None;
                    break;

                case GARLAVIA.VelocityInputSourceType.Port1:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port1Name;
                    break;

                case GARLAVIA.VelocityInputSourceType.Port2:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port2Name;
                    break;
                case GARLAVIA.VelocityInputSourceType.Port3:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port3Name;
                    break;

                case GARLAVIA.VelocityInputSourceType.Port4:
                    name = Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_Port4Name;
                    break;

                case GARLAVIA.VelocityInputSourceType.AnalogInputA:
                    name = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputAName;
                    break;

                case GARLAVIA.VelocityInputSourceType.AnalogInputB:
                    name = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputBName;
                    break;

                case GARLAVIA.VelocityInputSourceType.AnalogInputOnBoard:
                    name = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputOnBoardName;
                    break;

                // Values without a case, such as numbers cast to the enum, show as blank.
                default:
                    name = string.Empty;
                    break;
            }

            return name;
        }
    }
}
