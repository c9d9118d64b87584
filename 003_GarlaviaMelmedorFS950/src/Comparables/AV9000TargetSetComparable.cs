/*
 * Wraps one Av9000TargetSetsType value so it can be shown by name and also sorted, compared and
 * hashed as an object. Order and equality both come from the enum value: the typed CompareTo does
 * the work, and the object overload, Equals and the static Compare all call into it, while the
 * operators go through Compare or Equals. DisplayName is worked out on every read, so it follows
 * the resources in effect at that moment.
 */
using System;
using System.Globalization;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class AV9000TargetSetComparable : IComparable, IComparable<AV9000TargetSetComparable>
    {
        public AV9000TargetSetComparable(Av9000TargetSetsType targetSet)
        {
            TargetSet = targetSet;
        }

        /// <summary>
        /// Only the constructor sets this, so an instance's sort key and hash never change once it
        /// exists, which keeps it stable inside sorted or hashed collections.
        /// </summary>
        public Av9000TargetSetsType TargetSet { get; private set; }

        public string DisplayName
        {
            get
            {
                // Four target sets map to resource strings; any other value falls back to the enum
                // member's name, or to its number if it is not a defined member.
                switch (TargetSet)
                {
                    case Av9000TargetSetsType.RejectNone:
                        return Infrastructure.Properties.Resources.FS950_Comparables_AV9000TargetSetComparable_Avgerage_All;
                    case Av9000TargetSetsType.RejectSpikeAndDrop:
                        return Infrastructure.Properties.Resources.FS950_Comparables_AV9000TargetSetComparable_Robust_Filter;
                    case Av9000TargetSetsType.RejectDrops:
                        return Infrastructure.Properties.Resources.FS950_Comparables_AV9000TargetSetComparable_Reject_Drops;
                    case Av9000TargetSetsType.RejectSpikes:
                        return Infrastructure.Properties.Resources.FS950_Comparables_AV9000TargetSetComparable_Reject_Spikes;
                    default:
                        return TargetSet.ToString(CultureInfo.CurrentUICulture);
                }
            }
        }

        /// <summary>
        /// Untyped entry point for non-generic sorters: null sorts before this instance, and an
        /// object of any other type throws ArgumentException instead of returning an order.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            var other = obj as AV9000TargetSetComparable;
            if (other == null)
            {
                throw new ArgumentException("A TargetSetComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }

        public int CompareTo(AV9000TargetSetComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Orders by the enum's numeric value, so sorted order follows the enum values and not
            // the DisplayName text.
            if (TargetSet > other.TargetSet)
            {
                return 1;
            }
            if (TargetSet < other.TargetSet)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Tolerates nulls: the same reference or two nulls give 0, a null first argument sorts
        /// first, and a null second argument reaches CompareTo, which returns 1.
        /// </summary>
        public static int Compare(AV9000TargetSetComparable first, AV9000TargetSetComparable second)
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

        public override bool Equals(object obj)
        {
            var other = obj as AV9000TargetSetComparable;
            if (other == null)
            {
                return false;
            }
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// Instances that are Equal hold the same enum value, so casting that value gives them the
        /// same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)TargetSet;
        }

        public static bool operator ==(AV9000TargetSetComparable first, AV9000TargetSetComparable second)
        {
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }
            return first.Equals(second);
        }

        public static bool operator !=(AV9000TargetSetComparable first, AV9000TargetSetComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(AV9000TargetSetComparable first, AV9000TargetSetComparable second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator >(AV9000TargetSetComparable first, AV9000TargetSetComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
