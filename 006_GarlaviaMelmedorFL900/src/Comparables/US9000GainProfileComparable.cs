/*
 * Wraps a US9000GainProfileType so it can be shown through the GetName extension method and
 * sorted, matched and hashed by the enum's underlying number. The typed CompareTo holds the
 * ordering rule; the object overload adds type checking, Compare and the relational operators add
 * null handling, and Equals reports a zero comparison as true. Operator == resolves nulls itself
 * before it calls Equals. Null instances sort first.
 */
using System;

using Garlavia.Melmedor.FL900.ExtensionMethods;

using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class US9000GainProfileComparable : IComparable, IComparable<US9000GainProfileComparable>
    {
        public US9000GainProfileComparable(US9000GainProfileType gainProfileType)
        {
            GainProfileType = gainProfileType;
        }

        /// <summary>
        /// Assigned only by the constructor, so equality and the hash code stay fixed for the
        /// object.
        /// </summary>
        public US9000GainProfileType GainProfileType { get; private set; }

        public string DisplayName {
            get
            {
                // The display text comes wholly from the GetName extension; this class adds no
                // mapping of its own.
                return GainProfileType.GetName();
            }
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // Null counts as smaller, so this instance compares as greater.
                return 1;
            }
            // Objects of any other type become null here and are rejected with an
            // ArgumentException.
            US9000GainProfileComparable other = obj as US9000GainProfileComparable;
            if (other == (US9000GainProfileComparable)null)
            {
                throw new ArgumentException(
                    "An US9000 GainProfile Comparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }
        #endregion

        #region Implementation of IComparable<in US9000GainProfileComparable>

        public int CompareTo(US9000GainProfileComparable other)
        {
            // The overloaded operator == compares references as object first, so this null check
            // does not loop back into CompareTo.
            if (other == (US9000GainProfileComparable)null) return 1;
            // Order follows the enum's numeric values, not the display names.
            if (GainProfileType > other.GainProfileType) return 1;
            if (GainProfileType < other.GainProfileType) return -1;
            return 0;
        }

        #endregion

        #region Static Comparable methods and operators

        public static int Compare(US9000GainProfileComparable first, US9000GainProfileComparable second)
        {
            // Two nulls or equal profiles give 0; only a null first gives -1 next.
            if (first == second) return 0;
            if (first == (US9000GainProfileComparable)null) return -1;
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            US9000GainProfileComparable compare = obj as US9000GainProfileComparable;
            // Null or a different type gives false rather than an exception.
            if (compare == (US9000GainProfileComparable)null)
                return false;
            return (CompareTo(compare) == 0);
        }

        public override int GetHashCode()
        {
            // Hashing by the enum's integer value keeps equal instances together in hashed
            // collections.
            return ((int)GainProfileType);
        }

        public static bool operator ==(US9000GainProfileComparable first, US9000GainProfileComparable second)
        {
            // Testing as object keeps Equals from being called on a null reference.
            if ((object)first == null)
                return ((object)second == null);
            return first.Equals(second);
        }

        public static bool operator !=(US9000GainProfileComparable first, US9000GainProfileComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(US9000GainProfileComparable first, US9000GainProfileComparable second)
        {
            // Compare handles nulls, so null < x is true for any real instance.
            return (Compare(first, second) < 0);
        }

        public static bool operator >(US9000GainProfileComparable first, US9000GainProfileComparable second)
        {
            return (Compare(first, second) > 0);
        }
        #endregion
    }
}
