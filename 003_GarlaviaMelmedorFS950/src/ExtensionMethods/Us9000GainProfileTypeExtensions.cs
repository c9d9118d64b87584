/*
 * Gives the localized name of a US9000 gain profile, with one text for each free-air and
 * stilling-tube setting of high, mid and low. Any other value returns an empty string.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;


namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class Us9000GainProfileTypeExtensions
    {
        public static string GetName(this GARLAVIA.Us9000GainProfileType e)
        {
            string name;


            switch (e)
            {
                // The cases are grouped with free air first and stilling tube second; their order
                // does not affect matching.
                case GARLAVIA.Us9000GainProfileType.FreeAirHigh:
                    name = Resources.FS950_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirHigh;
                    break;
                case GARLAVIA.Us9000GainProfileType.FreeAirLow:
                    name = Resources.FS950_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirLow;
                    break;

                case GARLAVIA.Us9000GainProfileType.FreeAirMid:
                    name = Resources.FS950_ExtensionMethods_US9000GainProfileTypeExtensions_FreeAirMid;
                    break;

                case GARLAVIA.Us9000GainProfileType.StillingTubeHigh:
                    name = Resources.FS950_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeHigh;
                    break;

                case GARLAVIA.Us9000GainProfileType.StillingTubeLow:
                    name = Resources.FS950_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeLow;
                    break;

                case GARLAVIA.Us9000GainProfileType.StillingTubeMid:
                    name = Resources.FS950_ExtensionMethods_US9000GainProfileTypeExtensions_StillingTubeMid;
                    break;

                // Unlisted values, including numbers cast to the enum, show a blank label instead
                // of throwing.
                default:
                    name = string.Empty;
                    break;
            }

            return name;
        }
    }
}
