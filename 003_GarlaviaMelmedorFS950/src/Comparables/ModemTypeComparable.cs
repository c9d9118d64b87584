using Garlavia.Melmedor.FS950.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;
using System;

namespace Garlavia.Melmedor.FS950.Comparables
{
    /// <summary>
    /// A ModemType Comparable object.
    /// </summary>
    public class ModemTypeComparable : IComparable, IComparable<ModemTypeComparable>
    {
        /// <summary>
        /// Initializes a new instance of the ModemTypeComparable class.
        /// </summary>
        /// <param name="modemType">The requested modem type.</param>
        public ModemTypeComparable(ModemType modemType)
        {
            // Only the constructor sets the modem type, so its hash and sort position stay fixed.
            ModemType = modemType;
        }

        /// <summary>
        /// Gets the modem type.
        /// </summary>
        public ModemType ModemType { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use the none display name instead of the not detected modem type display name.
        /// </summary>
        public bool UseNoneForNotDetected { get; set; }

        /// <summary>
        /// Gets the modem type display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // The flag changes only the text. Equals, CompareTo and GetHashCode ignore it, so
                // two instances differing only in this flag are equal. The class raises no change
                // notification, so setting the flag later does not by itself refresh bound text.
                if (ModemType == ModemType.NotDetected && UseNoneForNotDetected)
                {
                    return Resources.FS950_Comparables_ModemTypeComparable_ModemType_None;
                }

                // Every other type, and NotDetected while the flag is false, takes its text from
                // the GetName extension.
                return ModemType.GetName();
            }
        }

        /// <summary>
        /// Compares the associated modem types.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(object obj)
        {
            // Null ranks below any instance.
            if (obj == null) { return 1; }

            ModemTypeComparable other = obj as ModemTypeComparable;
            // Only ModemTypeComparable is accepted. Any other type throws ArgumentException.
            if (other == null) { throw new ArgumentException("A ModemTypeComparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        /// <summary>
        /// Compares the associated modem types.
        /// </summary>
        /// <param name="other">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(ModemTypeComparable other)
        {
            if (other == null) { return 1; }

            // Modem types sort by numeric enum value, not by display text, so the None label does
            // not move NotDetected in a sorted list.
            if (ModemType > other.ModemType)
            {
                return 1;
            }
            else if (ModemType < other.ModemType)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Compares two ModemTypeComparable objects.
        /// </summary>
        /// <param name="first">First object to compare.</param>
        /// <param name="second">Second object to compare.</param>
        /// <returns>Less than zero if the modem type precedes the second in the sort order.
        /// Zero if the modem type occurs in the same position in the sort order as the second operand.
        /// Greater than zero if the first modem type follows the second in the sort order.</returns>
        public static int Compare(ModemTypeComparable first, ModemTypeComparable second)
        {
            // The same reference, or two nulls, compares equal at once.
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
            ModemTypeComparable other = obj as ModemTypeComparable;

            if (other == null) { return false; }

            // Equality compares the modem type only and ignores UseNoneForNotDetected.
            return (CompareTo(other) == 0);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The has code for this instance.</returns>
        public override int GetHashCode()
        {
            // The hash is the numeric modem type, matching Equals and likewise ignoring the flag.
            return (int)ModemType;
        }

        /// <summary>
        /// Determines whether two specified objects have the same value.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have the same value.</returns>
        public static bool operator ==(ModemTypeComparable first, ModemTypeComparable second)
        {
            // The object casts keep this null test from calling the operator recursively.
            if ((object)first == null) { return ((object)second == null); }
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether two specified objects have different values.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have different values.</returns>
        public static bool operator !=(ModemTypeComparable first, ModemTypeComparable second)
        {
            // Negating == keeps the two operators in agreement.
            return !(first == second);
        }

        /// <summary>
        /// Determines whether one specified object is less than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is less than another specified object.</returns>
        public static bool operator <(ModemTypeComparable first, ModemTypeComparable second)
        {
            // Relational operators rely on Compare to handle null operands.
            return Compare(first, second) < 0;
        }

        /// <summary>
        /// Determines whether one specified object is greater than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is greater than another specified object.</returns>
        public static bool operator >(ModemTypeComparable first, ModemTypeComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
