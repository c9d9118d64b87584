/*
 * Wraps a TNBLDataSource.eDataSourceID velocity input port so ports can be ordered and compared as
 * objects by the enum's underlying value. DisplayName comes from the GetName extension. Every
 * comparison path ends in the typed CompareTo: the object overload after a type check, Equals
 * directly, and the operators through Equals or the static Compare. Null references order before
 * any instance, and the port is fixed once constructed.
 */
using System;
using Modbus.Garlavia.NBL;
using Garlavia.Melmedor.FL900.ExtensionMethods;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class VelocitySourceComparable : IComparable, IComparable<VelocitySourceComparable>
    {
        public VelocitySourceComparable(TNBLDataSource.eDataSourceID velocityInputPort)
        {
            VelocityInputPort = velocityInputPort;
        }

        public TNBLDataSource.eDataSourceID VelocityInputPort { get; private set; }
        public string DisplayName { get { return VelocityInputPort.GetName(); } }

        public int CompareTo(object obj)
        {
            // Returning 1 places a null argument before this instance in sort order.
            if (obj == null) { return 1; }

            var other = obj as VelocitySourceComparable;
            // Objects of other types, including a boxed eDataSourceID, throw instead of returning
            // an order.
            if (other == null) { throw new ArgumentException("A Velocity Input Port Comparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        public int CompareTo(VelocitySourceComparable other)
        {
            if ((object)other == null) { return 1; }

            // Enum relational operators compare underlying values, so port order follows the
            // enum's numeric definitions rather than DisplayName.
            if (VelocityInputPort > other.VelocityInputPort) { return 1; }
            if (VelocityInputPort < other.VelocityInputPort) { return -1; }
            return 0;
        }

        public static int Compare(VelocitySourceComparable first, VelocitySourceComparable second)
        {
            // The reference check returns 0 for the same instance or two nulls before any member
            // is accessed.
            if ((object)first == (object)second) { return 0; }

            if ((object)first == null) { return -1; }
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            var other = obj as VelocitySourceComparable;
            if ((object)other == null) { return false; }

            // Distinct wrappers of the same port are equal.
            return CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            // The hash is derived from the same value that Equals compares.
            return (int)VelocityInputPort;
        }

        public static bool operator ==(VelocitySourceComparable first, VelocitySourceComparable second)
        {
            // The object casts make null handling explicit and avoid re-entering this operator.
            if ((object)first == null) { return (object)second == null; }
            return first.Equals(second);
        }

        public static bool operator !=(VelocitySourceComparable first, VelocitySourceComparable second)
        {
            // Negating == keeps != consistent with it for null operands too.
            return !(first == second);
        }

        public static bool operator <(VelocitySourceComparable first, VelocitySourceComparable second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator >(VelocitySourceComparable first, VelocitySourceComparable second)
        {
            // Compare(x, null) reaches CompareTo and returns 1, so x > null is true.
            return Compare(first, second) > 0;
        }
    }
}
