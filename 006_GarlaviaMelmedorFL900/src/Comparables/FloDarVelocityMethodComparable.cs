/*
 * Wraps an eFloDarVelocityMethod value so it can be ordered, compared and tested for equality by
 * the enum's underlying value, and exposes a display string taken from the GetName extension. The
 * object overload of CompareTo checks the argument's type and then defers to the typed CompareTo.
 * Equals, the static Compare and all four operators end in that typed CompareTo, so ordering,
 * equality and hashing all rest on the one wrapped value, which is set only in the constructor. A
 * null reference orders before any instance.
 */
using System;
using Modbus.Garlavia.NBL;
using Garlavia.Melmedor.FL900.ExtensionMethods;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class FloDarVelocityMethodComparable : IComparable, IComparable<FloDarVelocityMethodComparable>
    {
        public FloDarVelocityMethodComparable(eFloDarVelocityMethod velocityMethod)
        {
            VelocityMethod = velocityMethod;
        }

        public eFloDarVelocityMethod VelocityMethod { get; private set; }
        public string DisplayName { get { return VelocityMethod.GetName(); } }

        public int CompareTo(object obj)
        {
            if (obj == null) { return 1; }

            var other = obj as FloDarVelocityMethodComparable;
            // Any non-null object of another type is rejected rather than ordered, including a
            // boxed eFloDarVelocityMethod value.
            if (other == null) { throw new ArgumentException("An eFloDarVelocityMethod Comparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        public int CompareTo(FloDarVelocityMethodComparable other)
        {
            // The cast to object tests the reference directly instead of going through the
            // overloaded == operator.
            if ((object)other == null) { return 1; }

            if (VelocityMethod > other.VelocityMethod) { return 1; }
            if (VelocityMethod < other.VelocityMethod) { return -1; }
            return 0;
        }

        public static int Compare(FloDarVelocityMethodComparable first, FloDarVelocityMethodComparable second)
        {
            // Identical references, including two nulls, compare as 0. A null first argument then
            // sorts first, so Compare(null, x) gives -1, while Compare(x, null) gives 1 through
            // CompareTo.
            if ((object)first == (object)second) { return 0; }

            if ((object)first == null) { return -1; }
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            var other = obj as FloDarVelocityMethodComparable;
            if ((object)other == null) { return false; }

            // Two distinct instances wrapping the same method are equal.
            return CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            // Equal wrapped values give equal hashes, which keeps hashing consistent with Equals.
            return (int)VelocityMethod;
        }

        public static bool operator ==(FloDarVelocityMethodComparable first, FloDarVelocityMethodComparable second)
        {
            if ((object)first == null) { return (object)second == null; }
            return first.Equals(second);
        }

        public static bool operator !=(FloDarVelocityMethodComparable first, FloDarVelocityMethodComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(FloDarVelocityMethodComparable first, FloDarVelocityMethodComparable second)
        {
            // Routing through Compare lets a null left operand work: null < x is true and x < null
            // is false.
            return Compare(first, second) < 0;
        }

        public static bool operator >(FloDarVelocityMethodComparable first, FloDarVelocityMethodComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
