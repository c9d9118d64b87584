using static Modbus.Garlavia.FS950.GeneralSettings.NetworkSettings;
using System;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Comparables
{
    /// <summary>
    /// A ModemFrequency Comparable object.
    /// </summary>
    public class ModemFrequencyComparable : IComparable, IComparable<ModemFrequencyComparable>
    {
        /// <summary>
        /// Initializes a new instance of the ModemFrequencyComparable class.
        /// </summary>
        /// <param name="modemFrequency">The requested modem frequency.</param>
        public ModemFrequencyComparable(eFrequencyID modemFrequency)
        {
            // Set only here, so the frequency an instance wraps never changes after construction.
            ModemFrequency = modemFrequency;
        }

        /// <summary>
        /// Gets the modem frequency.
        /// </summary>
        public eFrequencyID ModemFrequency { get; private set; }

        /// <summary>
        /// Gets the modem frequency display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Each listed band maps to its own localized resource, so labels follow the
                // current UI culture.
                switch (ModemFrequency)
                {
                    case eFrequencyID.Mono850MHz:
                        return Resources.FS950_Comparables_ModemFrequencyComparable_MonoBand850MHz;
                    case eFrequencyID.Mono900MHz:
                        return Resources.FS950_Comparables_ModemFrequencyComparable_MonoBand900MHz;
                    case eFrequencyID.Mono1800MHz:
                        return Resources.FS950_Comparables_ModemFrequencyComparable_MonoBand1800MHz;
                    case eFrequencyID.Mono1900MHz:
                        return Resources.FS950_Comparables_ModemFrequencyComparable_MonoBand1900MHz;
                    case eFrequencyID.Dual900_1800MHz:
                        return Resources.FS950_Comparables_ModemFrequencyComparable_DualBand900_1800MHz;
                    case eFrequencyID.Dual900_1900MHz:
                        return Resources.FS950_Comparables_ModemFrequencyComparable_DualBand900_1900MHz;
                    // The last label doubles as the fallback. Any value not listed above, whatever
                    // it is, displays as the dual 850/1900 band, so a new enum member needs its
                    // own case to show correctly.
                    default:
                        return Resources.FS950_Comparables_ModemFrequencyComparable_DualBand850_1900MHz;
                }
            }
        }

        /// <summary>
        /// Compares the associated modem frequencies.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(object obj)
        {
            // Any instance sorts after null.
            if (obj == null) { return 1; }

            ModemFrequencyComparable other = obj as ModemFrequencyComparable;
            // Only ModemFrequencyComparable can be compared. Other types throw ArgumentException.
            if (other == null) { throw new ArgumentException("A ModemFrequencyComparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        /// <summary>
        /// Compares the associated modem frequencies.
        /// </summary>
        /// <param name="other">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(ModemFrequencyComparable other)
        {
            if (other == null) { return 1; }

            // Bands sort by numeric enum value, which need not match frequency order or the
            // alphabetical order of the labels.
            if (ModemFrequency > other.ModemFrequency)
            {
                return 1;
            }
            else if (ModemFrequency < other.ModemFrequency)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Compares two ModemFrequencyComparable objects.
        /// </summary>
        /// <param name="first">First object to compare.</param>
        /// <param name="second">Second object to compare.</param>
        /// <returns>Less than zero if the modem frequency precedes the second in the sort order.
        /// Zero if the modem frequency occurs in the same position in the sort order as the second operand.
        /// Greater than zero if the first modem frequency follows the second in the sort order.</returns>
        public static int Compare(ModemFrequencyComparable first, ModemFrequencyComparable second)
        {
            // Short-circuits the same reference, including when both are null.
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
            ModemFrequencyComparable other = obj as ModemFrequencyComparable;

            if (other == null) { return false; }

            // Two instances are equal when they wrap the same frequency. Two values that share the
            // fallback label are still unequal.
            return (CompareTo(other) == 0);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The has code for this instance.</returns>
        public override int GetHashCode()
        {
            // The numeric enum value is the hash, which matches value-based equality.
            return (int)ModemFrequency;
        }

        /// <summary>
        /// Determines whether two specified objects have the same value.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have the same value.</returns>
        public static bool operator ==(ModemFrequencyComparable first, ModemFrequencyComparable second)
        {
            // Casting to object keeps the null check from calling this overload again.
            if ((object)first == null) { return ((object)second == null); }
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether two specified objects have different values.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have different values.</returns>
        public static bool operator !=(ModemFrequencyComparable first, ModemFrequencyComparable second)
        {
            // Kept as the negation of == so the two stay consistent.
            return !(first == second);
        }

        /// <summary>
        /// Determines whether one specified object is less than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is less than another specified object.</returns>
        public static bool operator <(ModemFrequencyComparable first, ModemFrequencyComparable second)
        {
            // Null operands are handled in Compare.
            return Compare(first, second) < 0;
        }

        /// <summary>
        /// Determines whether one specified object is greater than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is greater than another specified object.</returns>
        public static bool operator >(ModemFrequencyComparable first, ModemFrequencyComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
