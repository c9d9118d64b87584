/*
 * Pairs a byte target-set choice with a localized label and gives it value-based ordering and
 * equality. Values 0 to 3 map to resource strings; anything higher is shown as its decimal digits.
 * All comparisons funnel into the typed CompareTo: the object overload checks type first, Compare
 * deals with nulls, Equals turns a zero result into true, and the operators are thin wrappers over
 * Compare and Equals. Null instances sort ahead of real ones.
 */
using System;
using System.Globalization;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class AV9000TargetSetComparable : IComparable, IComparable<AV9000TargetSetComparable>
    {
        public AV9000TargetSetComparable(byte targetSet)
        {
            TargetSet = targetSet;
        }

        /// <summary>
        /// Assigned once in the constructor, so equality and the hash code never drift for an
        /// instance.
        /// </summary>
        public byte TargetSet { get; private set; }

        public string DisplayName
        {
            get
            {
                // A byte of 4 or more takes the default branch and displays as its number, for
                // example 12.
                switch (TargetSet)
                {
                    case 0:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000TargetSetComparable_Avgerage_All;
                    case 1:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000TargetSetComparable_Robust_Filter;
                    case 2:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000TargetSetComparable_Reject_Drops;
                    case 3:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000TargetSetComparable_Reject_Spikes;
                    default:
                        return TargetSet.ToString(CultureInfo.CurrentUICulture);
                }
            }
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // A null argument ranks below this instance, so the result is positive.
                return 1;
            }
            // The as cast returns null for any other type, which the next check turns into an
            // ArgumentException.
            AV9000TargetSetComparable other = obj as AV9000TargetSetComparable;
            if (other == (AV9000TargetSetComparable)null)
            {
                throw new ArgumentException(
                    "A TargetSetComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }
        #endregion

        #region Implementation of IComparable<in AV9000TargetSetComparable>

        public int CompareTo(AV9000TargetSetComparable other)
        {
            // Comparing to null uses the overloaded operator ==, which checks references as object
            // and so does not re-enter CompareTo.
            if (other == (AV9000TargetSetComparable)null) return 1;
            // Byte order decides: target set 3 compared with 1 returns 1.
            if (TargetSet > other.TargetSet) return 1;
            if (TargetSet < other.TargetSet) return -1;
            return 0;
        }

        #endregion

        #region Static Comparable methods and operators

        public static int Compare(AV9000TargetSetComparable first, AV9000TargetSetComparable second)
        {
            // This catches both-null and equal-value pairs with 0 before the null check on first
            // yields -1.
            if (first == second) return 0;
            if (first == (AV9000TargetSetComparable)null) return -1;
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            AV9000TargetSetComparable compare = obj as AV9000TargetSetComparable;
            // Returns false for null or a different type, keeping Equals free of exceptions.
            if (compare == (AV9000TargetSetComparable)null)
                return false;
            return (CompareTo(compare) == 0);
        }

        public override int GetHashCode()
        {
            // Equal bytes produce equal hash codes, matching the value-based Equals.
            return ((byte)TargetSet);
        }

        public static bool operator ==(AV9000TargetSetComparable first, AV9000TargetSetComparable second)
        {
            // The cast to object gives a plain reference test, so no call is made on a null left
            // side.
            if ((object)first == null)
                return ((object)second == null);
            return first.Equals(second);
        }

        public static bool operator !=(AV9000TargetSetComparable first, AV9000TargetSetComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(AV9000TargetSetComparable first, AV9000TargetSetComparable second)
        {
            // Because Compare handles nulls, null < x is true while x < null is false.
            return (Compare(first, second) < 0);
        }

        public static bool operator >(AV9000TargetSetComparable first, AV9000TargetSetComparable second)
        {
            return (Compare(first, second) > 0);
        }
        #endregion
    }
}
