/*
 * Turns a ModemType into a display name read from the Infrastructure resource strings, using a
 * single switch that keeps no state.
 */
using Garlavia.Melmedor.DataModel;
using Properties = Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
    public static class ModemTypeExtensions
    {
        public static string GetName(this ModemType e)
        {
            switch (e)
            {
                // Unknown has an explicit case and gets its own resource string. Any unlisted or
                // out-of-range value falls to the default instead and gets an empty string.
                case ModemType.Unknown:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ModemTypeExtensions_UnknownName;
                    
                case ModemType.MultiTechGprs:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ModemTypeExtensions_GPRSName;
                case ModemType.MultiTechVerizon:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ModemTypeExtensions_VerizonName;
                case ModemType.MultiTechSprint:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ModemTypeExtensions_SprintName;
                case ModemType.MultiTechDialup:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ModemTypeExtensions_DialupName;
                case ModemType.Lat3Att:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ModemTypeExtensions_ATTName;
                // Returns the same resource property as one of the earlier cases, so two different
                // modem types show the same name and the returned text cannot tell them apart.
                case ModemType.Lvw3Verizon:
                    return Properties.Resources.Infrastructure_ExtensionMethods_ModemTypeExtensions_VerizonName;
                    
                // Any integer cast to ModemType that matches no listed member gets String.Empty
                // here, never null.
                default:
                    return string.Empty;
            }
        }
    }
}
