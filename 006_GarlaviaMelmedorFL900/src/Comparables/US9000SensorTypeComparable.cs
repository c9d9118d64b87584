/*
 * Lets a US9000SensorType value be sorted and compared as an object by the enum's underlying
 * value, with a display string from the GetName extension. Both CompareTo overloads, Equals and
 * the static Compare all funnel into the typed CompareTo, which the ==, !=, < and > operators
 * reach. Because SensorType is assigned only in the constructor, an instance's order and hash
 * never change after creation. Null references sort ahead of every instance.
 */
using System;
using Modbus.Garlavia.NBL;
using Garlavia.Melmedor.FL900.ExtensionMethods;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class US9000SensorTypeComparable : IComparable, IComparable<US9000SensorTypeComparable>
    {
        public US9000SensorTypeComparable(US9000SensorType sensorType)
        {
            SensorType = sensorType;
        }

        public US9000SensorType SensorType { get; private set; }
        public string DisplayName { get { return SensorType.GetName(); } }

        public int CompareTo(object obj)
        {
            // A null argument means this instance sorts after it.
            if (obj == null) { return 1; }

            var other = obj as US9000SensorTypeComparable;
            // Only this wrapper type is accepted; a raw US9000SensorType passed as an object still
            // fails the cast.
            if (other == null) { throw new ArgumentException("An US9000 SensorType Comparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        public int CompareTo(US9000SensorTypeComparable other)
        {
            if ((object)other == null) { return 1; }

            if (SensorType > other.SensorType) { return 1; }
            if (SensorType < other.SensorType) { return -1; }
            return 0;
        }

        public static int Compare(US9000SensorTypeComparable first, US9000SensorTypeComparable second)
        {
            if ((object)first == (object)second) { return 0; }

            // At this point the references differ, so a null first argument means second is an
            // instance, giving -1.
            if ((object)first == null) { return -1; }
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            var other = obj as US9000SensorTypeComparable;
            if ((object)other == null) { return false; }

            // Equality is by sensor type value, not by reference.
            return CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            // Instances that compare equal share this hash.
            return (int)SensorType;
        }

        public static bool operator ==(US9000SensorTypeComparable first, US9000SensorTypeComparable second)
        {
            // Both operands null are equal; if only first is null, the result is false without
            // calling Equals.
            if ((object)first == null) { return (object)second == null; }
            return first.Equals(second);
        }

        public static bool operator !=(US9000SensorTypeComparable first, US9000SensorTypeComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(US9000SensorTypeComparable first, US9000SensorTypeComparable second)
        {
            // For example, with first null and second an instance, Compare returns -1, so < is
            // true.
            return Compare(first, second) < 0;
        }

        public static bool operator >(US9000SensorTypeComparable first, US9000SensorTypeComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
