/*
 * Turns an InstrumentType value into display text read from the Infrastructure resource strings,
 * with one switch for a full name and one for a short name. The two methods share no state, so
 * they can be called in any order.
 */
using Garlavia.Melmedor.DataModel;
using Properties = Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
    public static class InstrumentTypeExtensions
    {
        public static string GetFullName(this InstrumentType e)
        {
            switch (e)
            {
                case InstrumentType.FL900:
                    return Properties.Resources.Infrastructure_ExtensionMethods_InstrumentTypeExtensions_FL900FullName;
                case InstrumentType.AS950:
                    return Properties.Resources.Infrastructure_ExtensionMethods_InstrumentTypeExtensions_AS950FullName;
                // One member has a short-name case but no case here, so it lands in this branch
                // along with any other unlisted or out-of-range value, and it gets an empty string
                // rather than null.
                default:
                    return string.Empty;
            }
        }

        public static string GetShortName(this InstrumentType e)
        {
            switch (e)
            {
                case InstrumentType.FL900:
                    return Properties.Resources.Infrastructure_ExtensionMethods_InstrumentTypeExtensions_FL900ShortName;
                case InstrumentType.AS950:
                    return Properties.Resources.Infrastructure_ExtensionMethods_InstrumentTypeExtensions_AS950ShortName;
                case InstrumentType.FS950:
                    return Properties.Resources.Infrastructure_ExtensionMethods_InstrumentTypeExtensions_FS950ShortName;
                // Values with no case here, including integers cast to InstrumentType that match
                // no member, get String.Empty.
                default:
                    return string.Empty;
            }
        }
    }
}
