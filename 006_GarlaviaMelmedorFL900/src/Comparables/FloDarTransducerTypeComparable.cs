/*
 * Wraps an eFloDarUSonicType value so it can be sorted, matched and hashed by the enum's
 * underlying number and shown through the GetName extension method. Ordering lives in the typed
 * CompareTo; the object overload, Compare, Equals and the relational operators all reach it, with
 * operator == resolving null cases before calling Equals. A null instance sorts before any real
 * one.
 */
using System;

using Garlavia.Melmedor.FL900.ExtensionMethods;

using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class FloDarTransducerTypeComparable : IComparable, IComparable<FloDarTransducerTypeComparable>
    {
        public FloDarTransducerTypeComparable(eFloDarUSonicType transducerType)
        {
            TransducerType = transducerType;
        }

        /// <summary>
        /// Assigned only by the constructor, so the hash code taken from it stays constant.
        /// </summary>
        public eFloDarUSonicType TransducerType { get; private set; }

        public string DisplayName {
            get
            {
                // The label comes entirely from the GetName extension on the enum, not from a
                // switch in this class.
                return TransducerType.GetName();
            }
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // Null ranks lowest, so this instance compares as greater.
                return 1;
            }
            // Objects of another type fail the as cast and raise the ArgumentException below.
            FloDarTransducerTypeComparable other = obj as FloDarTransducerTypeComparable;
            if (other == (FloDarTransducerTypeComparable)null)
            {
                throw new ArgumentException(
                    "An eFloDarUSonicType Comparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }
        #endregion

        #region Implementation of IComparable<in FloDarTransducerTypeComparable>

        public int CompareTo(FloDarTransducerTypeComparable other)
        {
            // This null check runs through the overloaded operator ==, which compares as object
            // and does not call back into CompareTo.
            if (other == (FloDarTransducerTypeComparable)null) return 1;
            // Enum comparison uses the underlying numeric values, so order follows the enum's
            // numbering rather than its names.
            if (TransducerType > other.TransducerType) return 1;
            if (TransducerType < other.TransducerType) return -1;
            return 0;
        }

        #endregion

        #region Static Comparable methods and operators

        public static int Compare(FloDarTransducerTypeComparable first, FloDarTransducerTypeComparable second)
        {
            // Returns 0 for two nulls or equal types, and -1 next when only the first is null.
            if (first == second) return 0;
            if (first == (FloDarTransducerTypeComparable)null) return -1;
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            FloDarTransducerTypeComparable compare = obj as FloDarTransducerTypeComparable;
            // Null or the wrong type gives false instead of an exception.
            if (compare == (FloDarTransducerTypeComparable)null)
                return false;
            return (CompareTo(compare) == 0);
        }

        public override int GetHashCode()
        {
            // The enum's integer value is the hash, so equal instances always share a hash code.
            return ((int)TransducerType);
        }

        public static bool operator ==(FloDarTransducerTypeComparable first, FloDarTransducerTypeComparable second)
        {
            // Testing as object avoids calling Equals on a null left side.
            if ((object)first == null)
                return ((object)second == null);
            return first.Equals(second);
        }

        public static bool operator !=(FloDarTransducerTypeComparable first, FloDarTransducerTypeComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(FloDarTransducerTypeComparable first, FloDarTransducerTypeComparable second)
        {
            // Built on Compare, so null < x is true for any non-null x.
            return (Compare(first, second) < 0);
        }

        public static bool operator >(FloDarTransducerTypeComparable first, FloDarTransducerTypeComparable second)
        {
            return (Compare(first, second) > 0);
        }
        #endregion
    }
}
