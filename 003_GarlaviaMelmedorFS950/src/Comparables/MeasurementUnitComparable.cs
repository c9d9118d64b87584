using System;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    /// <summary>
    /// A Measurement Unit Comparable object.
    /// </summary>
    public class MeasurementUnitComparable : IComparable, IComparable<MeasurementUnitComparable>
    {
        /// <summary>
        /// Initializes a new instance of the MeasurmenetUnitComparable class.
        /// </summary>
        /// <param name="measurementUnit">The requested measuremenent unit.</param>
        public MeasurementUnitComparable(UnitType measurementUnit)
        {
            // Only assigned here, so the wrapped unit cannot change once the instance is in a list
            // or used as a key.
            MeasurementUnit = measurementUnit;
        }

        /// <summary>
        /// Gets the measuremenet unit.
        /// </summary>
        public UnitType MeasurementUnit { get; private set; }

        /// <summary>
        /// Gets the measurement unit short name.
        /// </summary>
        public string DisplayNameShort
        {
            // The unit goes through MeasurementUnitConverter.GetUnitType before its short name is
            // read. The name is rebuilt on every access.
            get { return MeasurementUnitConverter.GetUnitType(MeasurementUnit).GetShortName(); }
        }

        /// <summary>
        /// Gets the measurement unit full name.
        /// </summary>
        public string DisplayNameFull
        {
            // Uses the same conversion as the short name, so both properties always describe the
            // same unit.
            get { return MeasurementUnitConverter.GetUnitType(MeasurementUnit).GetFullName(); }
        }
        /// <summary>
        /// Compares the associated measurement units.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(object obj)
        {
            // Any instance comes after null.
            if (obj == null) { return 1; }

            MeasurementUnitComparable other = obj as MeasurementUnitComparable;
            // Comparing with anything other than a MeasurementUnitComparable throws, so a
            // collection must hold only this type to be sorted.
            if (other == null) { throw new ArgumentException("A MeasurementUnitComparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        /// <summary>
        /// Compares the associated measurement units.
        /// </summary>
        /// <param name="other">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(MeasurementUnitComparable other)
        {
            if (other == null) { return 1; }

            // Units sort by the numeric value of UnitType, not by either display name.
            if (MeasurementUnit > other.MeasurementUnit)
            {
                return 1;
            }
            else if (MeasurementUnit < other.MeasurementUnit)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Compares two MeasurementUnitComparable objects.
        /// </summary>
        /// <param name="first">First object to compare.</param>
        /// <param name="second">Second object to compare.</param>
        /// <returns>Less than zero if the measurement unit precedes the second in the sort order.
        /// Zero if the measurement unit occurs in the same position in the sort order as the second operand.
        /// Greater than zero if the first measurement unit follows the second in the sort order.</returns>
        public static int Compare(MeasurementUnitComparable first, MeasurementUnitComparable second)
        {
            // Identical references, including two nulls, compare equal without further checks.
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
            MeasurementUnitComparable other = obj as MeasurementUnitComparable;

            if (other == null) { return false; }

            // Equality rests on the unit alone. Neither display name plays any part.
            return (CompareTo(other) == 0);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The has code for this instance.</returns>
        public override int GetHashCode()
        {
            // The hash is the unit's numeric value, which matches the value-based Equals.
            return (int)MeasurementUnit;
        }

        /// <summary>
        /// Determines whether two specified objects have the same value.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have the same value.</returns>
        public static bool operator ==(MeasurementUnitComparable first, MeasurementUnitComparable second)
        {
            // Comparing through object stops the null check from calling this operator
            // recursively.
            if ((object)first == null) { return ((object)second == null); }
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether two specified objects have different values.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have different values.</returns>
        public static bool operator !=(MeasurementUnitComparable first, MeasurementUnitComparable second)
        {
            // Kept as the negation of == so the two stay in step.
            return !(first == second);
        }

        /// <summary>
        /// Determines whether one specified object is less than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is less than another specified object.</returns>
        public static bool operator <(MeasurementUnitComparable first, MeasurementUnitComparable second)
        {
            // Relational operators share Compare's handling of null operands.
            return Compare(first, second) < 0;
        }

        /// <summary>
        /// Determines whether one specified object is greater than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is greater than another specified object.</returns>
        public static bool operator >(MeasurementUnitComparable first, MeasurementUnitComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
