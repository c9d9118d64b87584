/*
 * Wraps a ChannelType so a channel can be listed with a localized name and sorted, compared or
 * hashed as an object. Order, equality and hash depend only on the enum value, never on the text.
 * The typed CompareTo does the ordering; the untyped CompareTo, Equals and the static Compare call
 * into it, and the operators use Compare or Equals, so they all agree. The name is read from the
 * resources each time, so it follows the resources in effect when it is read.
 */
using System;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class ChannelTypeComparable : IComparable, IComparable<ChannelTypeComparable>
    {
        public ChannelTypeComparable(ChannelType channelType)
        {
            ChannelType = channelType;
        }

        /// <summary>
        /// Has a private setter and is assigned only in the constructor, so an instance's key and
        /// hash stay fixed after creation.
        /// </summary>
        public ChannelType ChannelType { get; private set; }

        public string DisplayName
        {
            get
            {
                // Twenty-five channel types each map to their own resource string; Bins and the
                // three analog inputs use resources ending in Name, and the rest use resources
                // ending in FullName.
                switch (ChannelType)
                {
                    case ChannelType.PowerSupply:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PowerSupplyFullName;

                    case ChannelType.Rain1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain1FullName;

                    case ChannelType.Flow1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow1FullName;

                    case ChannelType.Level1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level1FullName;

                    case ChannelType.Velocity1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity1FullName;

                    case ChannelType.Temperature1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature1FullName;

                    case ChannelType.SurfaceVelocity1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity1FullName;

                    case ChannelType.Distance1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance1FullName;

                    case ChannelType.MinimumDistance1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance1FullName;

                    case ChannelType.MaximumDistance1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance1FullName;

                    case ChannelType.DistanceReadingCount1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount1FullName;

                    case ChannelType.SurchargeLevel1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel1FullName;

                    case ChannelType.Pmr1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR1FullName;

                    case ChannelType.Nos1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS1FullName;

                    case ChannelType.Conductivity1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity1FullName;

                    case ChannelType.SurchargeVelocity1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity1FullName;

                    case ChannelType.Gain1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain1FullName;

                    case ChannelType.RawLevel1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel1FullName;

                    case ChannelType.PH1:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH1FullName;

                    case ChannelType.Bins:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_BinsName;

                    case ChannelType.AnalogInputA:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputAName;

                    case ChannelType.AnalogInputB:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputBName;

                    case ChannelType.AnalogInputOnBoard:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_AnalogInputOnBoardName;

                    case ChannelType.ModemSignalStrength:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalStrengthFullName;

                    case ChannelType.ModemSignalQuality:
                        return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalQualityFullName;

                    // Any channel type without a case, including values outside the defined
                    // members, shows the shared unknown text.
                    default:
                        return Resources.Infrastructure_ExtensionMethods_SensorType_UnknownName;
                }
            }
        }

        /// <summary>
        /// Non-generic path: null counts as smaller than this instance, and an object of another
        /// type throws ArgumentException instead of being ordered.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            var other = obj as ChannelTypeComparable;
            if (other == null)
            {
                throw new ArgumentException("A ChannelTypeComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }

        public int CompareTo(ChannelTypeComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Orders by the enum's underlying number, so channels sort by enum value, not
            // alphabetically by display name.
            if (ChannelType > other.ChannelType)
            {
                return 1;
            }
            if (ChannelType < other.ChannelType)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Null-tolerant: the same reference or two nulls give 0, a null first argument gives -1,
        /// and a null second argument gives 1 through CompareTo.
        /// </summary>
        public static int Compare(ChannelTypeComparable first, ChannelTypeComparable second)
        {
            if (ReferenceEquals(first, second))
            {
                return 0;
            }
            if (ReferenceEquals(first, null))
            {
                return -1;
            }
            return first.CompareTo(second);
        }

        /// <summary>
        /// A null or an object of another type returns false here instead of throwing; otherwise
        /// equality means CompareTo returns 0, that is, the same ChannelType.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ChannelTypeComparable;
            if (other == null)
            {
                return false;
            }
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// Casting the enum gives every pair of equal instances the same hash, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)ChannelType;
        }

        /// <summary>
        /// Testing the left side for null first makes null == null true and keeps Equals from being
        /// called on a null reference.
        /// </summary>
        public static bool operator ==(ChannelTypeComparable first, ChannelTypeComparable second)
        {
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }
            return first.Equals(second);
        }

        public static bool operator !=(ChannelTypeComparable first, ChannelTypeComparable second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Going through Compare lets either operand be null without an exception.
        /// </summary>
        public static bool operator <(ChannelTypeComparable first, ChannelTypeComparable second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator >(ChannelTypeComparable first, ChannelTypeComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
