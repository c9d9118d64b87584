using Modbus.Garlavia.FS950.Enumerations;
using System;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Comparables
{
    /// <summary>
    /// A MemoryMode Comparable object.
    /// </summary>
    public class MemoryModeComparable : IComparable, IComparable<MemoryModeComparable>
    {
        /// <summary>
        /// Initializes a new instance of the MemoryModeComparable class.
        /// </summary>
        /// <param name="memoryMode">The requested memory mode.</param>
        public MemoryModeComparable(MemoryMode memoryMode)
        {
            // Assigned once, here, so an instance's hash and order stay fixed while it is held in
            // a collection.
            MemoryMode = memoryMode;
        }

        /// <summary>
        /// Gets the memory mode.
        /// </summary>
        public MemoryMode MemoryMode { get; private set; }

        /// <summary>
        /// Gets the memory mode display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Only Wrap gets its own text. Every other value, including any member added
                // later, shows the Slate text.
                if (MemoryMode == MemoryMode.Wrap)
                {
                    return Resources.FS950_Comparables_MemoryModeComparable_MemoryModeType_Wrap;
                }
                else
                {
                    return Resources.FS950_Comparables_MemoryModeComparable_MemoryModeType_Slate;
                }
            }
        }

        /// <summary>
        /// Compares the associated memory modes.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(object obj)
        {
            // Any instance sorts after null.
            if (obj == null) { return 1; }

            MemoryModeComparable other = obj as MemoryModeComparable;
            // Only MemoryModeComparable is accepted. Other types throw ArgumentException.
            if (other == null) { throw new ArgumentException("A MemoryModeComparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        /// <summary>
        /// Compares the associated memory modes.
        /// </summary>
        /// <param name="other">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(MemoryModeComparable other)
        {
            if (other == null) { return 1; }

            // Modes sort by their numeric enum values, not by the localized text, so list order
            // does not change with culture.
            if (MemoryMode > other.MemoryMode)
            {
                return 1;
            }
            else if (MemoryMode < other.MemoryMode)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Compares two MemoryModeComparable objects.
        /// </summary>
        /// <param name="first">First object to compare.</param>
        /// <param name="second">Second object to compare.</param>
        /// <returns>Less than zero if the memory mode precedes the second in the sort order.
        /// Zero if the memory mode occurs in the same position in the sort order as the second operand.
        /// Greater than zero if the first memory mode follows the second in the sort order.</returns>
        public static int Compare(MemoryModeComparable first, MemoryModeComparable second)
        {
            // The same reference, or two nulls, gives zero without further work.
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
            MemoryModeComparable other = obj as MemoryModeComparable;

            if (other == null) { return false; }

            // Equality is decided by the wrapped mode alone.
            return (CompareTo(other) == 0);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The has code for this instance.</returns>
        public override int GetHashCode()
        {
            // Hashing on the mode's numeric value keeps equal instances in the same bucket.
            return (int)MemoryMode;
        }

        /// <summary>
        /// Determines whether two specified objects have the same value.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have the same value.</returns>
        public static bool operator ==(MemoryModeComparable first, MemoryModeComparable second)
        {
            // Comparing through object avoids calling this operator again while testing for null.
            if ((object)first == null) { return ((object)second == null); }
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether two specified objects have different values.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have different values.</returns>
        public static bool operator !=(MemoryModeComparable first, MemoryModeComparable second)
        {
            // Defined as the negation of == so both operators agree.
            return !(first == second);
        }

        /// <summary>
        /// Determines whether one specified object is less than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is less than another specified object.</returns>
        public static bool operator <(MemoryModeComparable first, MemoryModeComparable second)
        {
            // Null operands take Compare's rules rather than throwing.
            return Compare(first, second) < 0;
        }

        /// <summary>
        /// Determines whether one specified object is greater than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is greater than another specified object.</returns>
        public static bool operator >(MemoryModeComparable first, MemoryModeComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
