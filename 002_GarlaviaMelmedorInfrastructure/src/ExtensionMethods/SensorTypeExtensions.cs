/*
 * Maps each SensorType value to a display string read from the project's resource class, in a long
 * form through GetName and an abbreviated form through GetShortName. The two methods share no
 * state and do not call each other. Each is a plain switch in which every case returns one
 * resource property. A value with no case of its own falls through to default and comes back as an
 * empty string rather than an exception.
 */
using Garlavia.Melmedor.DataModel;
using Properties = Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Being a static class of extension methods, it lets callers write value.GetName() or
    /// value.GetShortName() directly on any SensorType.
    /// </summary>
    public static class SensorTypeExtensions
    {
        /// <summary>
        /// Gets the full name for this <see cref="SensorType"/> that is appropriate for displaying on the UI.
        /// </summary>
        /// <returns>The full name the the sensor type.</returns>
        public static string GetName(this SensorType e)
        {
            // Every case returns from inside its own braces, so there is no fall-through between
            // cases and no break is needed; the text itself lives in the resource entries, so
            // wording changes belong there rather than in this switch.
            switch(e)
            {
                // Unknown gets its own named resource, which keeps it distinguishable on screen
                // from an unmapped value, since an unmapped value yields an empty string.
                case SensorType.Unknown:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_UnknownName;
                }
                case SensorType.Logger:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_LoggerName;
                }
                case SensorType.FloDar:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_FloDarName;
                }
                case SensorType.Tote3:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_Tote3Name;
                }
                case SensorType.SVS:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_SVSName;
                }
                case SensorType.AV9000:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_AV9000Name;
                }
                case SensorType.IM9001:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_IM9001Name;
                }
                case SensorType.US9000:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_US9000Name;
                }
                case SensorType.PH:
                {
                    // The enum member is PH but the resource key is spelled with pH, so searches
                    // for the key must use that casing.
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_pHName;
                }
                case SensorType.Bl9000:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_BL900Name;
                }
                // Reached by any value without a case above, including an integer cast to
                // SensorType that matches no member; the caller receives an empty string.
                default:
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the short name for this <see cref="SensorType"/> that is appropriate for displaying on the UI.
        /// </summary>
        /// <returns>The short name of the sensor type.</returns>
        public static string GetShortName(this SensorType e)
        {
            // Same shape as GetName but reading the ShortName resource keys; a newly added
            // SensorType member needs a case in both switches, or the method lacking it returns an
            // empty string for that member.
            switch(e)
            {
                case SensorType.Unknown:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_UnknownShortName;
                }
                case SensorType.Logger:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_LoggerShortName;
                }
                case SensorType.FloDar:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_FloDarShortName;
                }
                case SensorType.Tote3:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_Tote3ShortName;
                }
                case SensorType.SVS:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_SVSShortName;
                }
                case SensorType.AV9000:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_AV9000ShortName;
                }
                case SensorType.IM9001:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_IM9001ShortName;
                }
                case SensorType.US9000:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_US9000ShortName;
                }
                case SensorType.PH:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_pHShortName;
                }
                case SensorType.Bl9000:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_BL9000ShortName;
                }
                case SensorType.Io9000:
                {
                    return Properties.Resources.Infrastructure_ExtensionMethods_SensorType_IO9000ShortName;
                }
                default:
                {
                    // An empty string rather than an exception, so an unmapped value shows as a
                    // blank short label.
                    return string.Empty;
                }
            }
        }
    }
}
