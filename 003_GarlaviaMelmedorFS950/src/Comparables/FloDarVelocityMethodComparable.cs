using System;
using Garlavia.Melmedor.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    /// <summary>
    /// A FloDar Velocity Method Comparable object.
    /// </summary>
    public class FloDarVelocityMethodComparable : IComparable, IComparable<FloDarVelocityMethodComparable>
    {
        /// <summary>
        /// Initializes a new instance of the FloDarVelocityMethodComparable class.
        /// </summary>
        /// <param name="velocityMethod">The requested FloDar velocity method.</param>
        public FloDarVelocityMethodComparable(FloDarVelocityMethodType velocityMethod)
        {
            // Only the constructor assigns the velocity method, so an instance keeps the same hash
            // code and sort position while it sits in a sorted or hashed collection.
            VelocityMethod = velocityMethod;
        }

        /// <summary>
        /// Gets the FloDar velocity method.
        /// </summary>
        public FloDarVelocityMethodType VelocityMethod { get; private set; }

        /// <summary>
        /// Gets the FloDar velocity method display name.
        /// </summary>
        public string DisplayName
        {
            // The text comes from the GetName extension and is fetched again on every read, so
            // nothing is cached here.
            get { return VelocityMethod.GetName(); }
        }

        /// <summary>
        /// Compares the associated FloDar velocity methods.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(object obj)
        {
            // As IComparable expects, any instance sorts after null.
            if (obj == null) { return 1; }

            FloDarVelocityMethodComparable other = obj as FloDarVelocityMethodComparable;
            // Any other type, including another comparable wrapper, throws instead of being
            // ordered, so sorting a mixed list fails.
            if (other == null) { throw new ArgumentException("An eFloDarVelocityMethod Comparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        /// <summary>
        /// Compares the associated FloDar velocity methods.
        /// </summary>
        /// <param name="other">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(FloDarVelocityMethodComparable other)
        {
            if (other == null) { return 1; }

            // Ordering follows the enum's underlying numeric values, not the display names, so a
            // sorted list need not read alphabetically.
            if (VelocityMethod > other.VelocityMethod)
            {
                return 1;
            }
            else if (VelocityMethod < other.VelocityMethod)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Compares two FloDarVelocityMethodComparable objects.
        /// </summary>
        /// <param name="first">First object to compare.</param>
        /// <param name="second">Second object to compare.</param>
        /// <returns>Less than zero if the first VelocityMethod precedes the second in the sort order.
        /// Zero if the first VelocityMethod occurs in the same position in the sort order as the second operand.
        /// Greater than zero if the first VelocityMethod follows the second in the sort order.</returns>
        public static int Compare(FloDarVelocityMethodComparable first, FloDarVelocityMethodComparable second)
        {
            // Returns early for the same reference, which also covers two null arguments.
            if (ReferenceEquals(first, second)) { return 0; }
            if (first == null) { return -1; }
            return first.CompareTo(second);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a given object.
        /// </summary>
        /// <param name="obj">Object to compare with the current instance.</param>
        /// <returns>Whether this instance is equal to a given object.</returns>
        public override bool Equals(object obj)
        {
            FloDarVelocityMethodComparable other = obj as FloDarVelocityMethodComparable;

            if (other == null) { return false; }

            // Equality is by wrapped value, so two separate instances holding the same velocity
            // method are equal.
            return (CompareTo(other) == 0);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The has code for this instance.</returns>
        public override int GetHashCode()
        {
            // The enum's numeric value is the hash, so instances that Equals treats as equal also
            // hash alike, as dictionaries and hash sets require.
            return (int)VelocityMethod;
        }

        /// <summary>
        /// Determines whether two specified objects have the same value.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have the same value.</returns>
        public static bool operator ==(FloDarVelocityMethodComparable first, FloDarVelocityMethodComparable second)
        {
            // The casts to object force a reference check. Writing first == null would call this
            // operator again and recurse without end.
            if ((object)first == null) { return ((object)second == null); }
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether two specified objects have different values.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have different values.</returns>
        public static bool operator !=(FloDarVelocityMethodComparable first, FloDarVelocityMethodComparable second)
        {
            // Defined through == so the two operators always agree.
            return !(first == second);
        }

        /// <summary>
        /// Determines whether one specified object is less than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is less than another specified object.</returns>
        public static bool operator <(FloDarVelocityMethodComparable first, FloDarVelocityMethodComparable second)
        {
            // Goes through Compare, so a null operand follows the null rules there instead of
            // throwing.
            return Compare(first, second) < 0;
        }

        /// <summary>
        /// Determines whether one specified object is greater than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is greater than another specified object.</returns>
        public static bool operator >(FloDarVelocityMethodComparable first, FloDarVelocityMethodComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
