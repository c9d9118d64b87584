/*
 * Gives the localized full name of a channel type from the Infrastructure resource strings, with
 * one case per supported member. Members without a case, and any number cast to the enum that
 * matches no member, return an empty string. A blank label therefore means the type is not listed
 * here, not that a resource is missing.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class ChannelTypeExtensions
    {
        public static string GetName(this GARLAVIA.ChannelType channelType)
        {
            string fullName;
            switch (channelType)
            {
                // Level, velocity, flow, temperature, pH and rain read keys ending in FullName,
                // while the analog inputs below read keys ending in Name.
                case GARLAVIA.ChannelType.Level1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level1FullName;
                    break;

                case GARLAVIA.ChannelType.Velocity1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity1FullName;
                    break;

                case GARLAVIA.ChannelType.Flow1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow1FullName;
                    break;

                case GARLAVIA.ChannelType.Temperature1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature1FullName;
                    break;

                case GARLAVIA.ChannelType.PH1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH1FullName;
                    break;

                case GARLAVIA.ChannelType.Rain1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain1FullName;
                    break;

                // The three analog input keys are reused by VelocityInputSourceTypeExtensions, so
                // an analog velocity source and its channel show the same text.
                case GARLAVIA.ChannelType.AnalogInputOnBoard:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputOnBoardName;
                    break;

                case GARLAVIA.ChannelType.AnalogInputA:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputAName;
                    break;

                case GARLAVIA.ChannelType.AnalogInputB:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputBName;
                    break;

                // The surcharge, raw level, distance, surface velocity and volume channels each
                // map to their own full-name resource.
                case GARLAVIA.ChannelType.SurchargeLevel1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel1FullName;
                    break;

                case GARLAVIA.ChannelType.RawLevel1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel1FullName;
                    break;

                case GARLAVIA.ChannelType.Distance1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance1FullName;
                    break;

                case GARLAVIA.ChannelType.SurfaceVelocity1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity1FullName;
                    break;

                case GARLAVIA.ChannelType.SurchargeVelocity1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity1FullName;
                    break;

                case GARLAVIA.ChannelType.Volume1:
                    fullName = Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Volume1FullName;
                    break;

                // DataChannelType looks names up with a key built from the member name instead, so
                // the two lookups can give different results for the same member.
                default:
                    fullName = string.Empty;
                    break;
            }
            return fullName;
        }
    }
}
