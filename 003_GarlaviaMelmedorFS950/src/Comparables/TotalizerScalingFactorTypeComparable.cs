using Modbus.Garlavia.FS950.Enumerations;
using System;

namespace Garlavia.Melmedor.FS950.Comparables
{
    /// <summary>
    /// An TotalizerScalingFactorType comparable object.
    /// </summary>
    public class TotalizerScalingFactorTypeComparable : IComparable, IComparable<TotalizerScalingFactorTypeComparable>
    {
        /// <summary>
        /// Initializes a new instance of the TotalizerScalingFactorTypeComparable class.
        /// </summary>
        /// <param name="totalizerScalingFactorTypeUnit">The TotalizerScalingFactorType.</param>
        public TotalizerScalingFactorTypeComparable(TotalizerScalingFactorType totalizerScalingFactorTypeUnit)
        {
            // Only the constructor sets the factor, so an instance keeps its hash and sort
            // position for its whole life.
            TotalizerScalingFactorTypeUnit = totalizerScalingFactorTypeUnit;
        }

        /// <summary>
        /// Gets or sets TotalizerScalingFactorType.
        /// </summary>
        public TotalizerScalingFactorType TotalizerScalingFactorTypeUnit { get; private set; }

        /// <summary>
        /// Gets the display value.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Factor labels are fixed text, not resource strings, so they read the same in
                // every UI culture.
                switch (TotalizerScalingFactorTypeUnit) 
                {
                    case TotalizerScalingFactorType.X1:       return "x1";
                    case TotalizerScalingFactorType.X10:      return "x10";
                    case TotalizerScalingFactorType.X100:     return "x100";
                    case TotalizerScalingFactorType.X1000:    return "x1000";
                    case TotalizerScalingFactorType.X10000:   return "x10000";
                    case TotalizerScalingFactorType.X100000:  return "x100000";
                    case TotalizerScalingFactorType.X1000000: return "x1000000";
                    // The only fractional factor shown, labelled with a decimal point regardless
                    // of culture.
                    case TotalizerScalingFactorType.X_0_1:    return "x0.1";
                    // A factor with no case here, including any member added to the enum later,
                    // shows its enum member name. A numeric value with no defined member shows as
                    // its number.
                    default:                                    return TotalizerScalingFactorTypeUnit.ToString(System.Globalization.CultureInfo.CurrentUICulture);
                }
            }
        }

        /// <summary>
        /// Compares the associated scaling factors.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(object obj)
        {
            // Null ranks below any instance.
            if (obj == null) { return 1; }

            TotalizerScalingFactorTypeComparable other = obj as TotalizerScalingFactorTypeComparable;
            // Only TotalizerScalingFactorTypeComparable can be compared. Any other type throws
            // ArgumentException.
            if (other == null) { throw new ArgumentException("A TotalizerScalingFactorTypeComparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        /// <summary>
        /// Compares the associated scaling factors.
        /// </summary>
        /// <param name="other">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(TotalizerScalingFactorTypeComparable other)
        {
            if (other == null) { return 1; }

            // Sorting follows the enum's numeric values, which need not match the size of the
            // factor. Where x0.1 lands depends on how the enum numbers it, not on its magnitude.
            if (TotalizerScalingFactorTypeUnit > other.TotalizerScalingFactorTypeUnit)
            {
                return 1;
            }
            else if (TotalizerScalingFactorTypeUnit < other.TotalizerScalingFactorTypeUnit)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Compares two TotalizerScalingFactorTypeComparable objects.
        /// </summary>
        /// <param name="first">First object to compare.</param>
        /// <param name="second">Second object to compare.</param>
        /// <returns>Less than zero if the TotalizerScalingFactorType precedes the second in the sort order.
        /// Zero if the TotalizerScalingFactorType occurs in the same position in the sort order as the second operand.
        /// Greater than zero if the first TotalizerScalingFactorType follows the second in the sort order.</returns>
        public static int Compare(TotalizerScalingFactorTypeComparable first, TotalizerScalingFactorTypeComparable second)
        {
            // Identical references, including two nulls, are equal straight away.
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
            TotalizerScalingFactorTypeComparable other = obj as TotalizerScalingFactorTypeComparable;

            if (other == null) { return false; }

            // Two instances are equal when they wrap the same factor. Their display text is not
            // consulted.
            return (CompareTo(other) == 0);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The has code for this instance.</returns>
        public override int GetHashCode()
        {
            // Hashing on the numeric value keeps equal factors in the same bucket, consistent with
            // Equals.
            return (int)TotalizerScalingFactorTypeUnit;
        }

        /// <summary>
        /// Determines whether two specified objects have the same value.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have the same value.</returns>
        public static bool operator ==(TotalizerScalingFactorTypeComparable first, TotalizerScalingFactorTypeComparable second)
        {
            // The object casts make these reference checks; without them the null test would call
            // this operator again.
            if ((object)first == null) { return ((object)second == null); }
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether two specified objects have different values.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have different values.</returns>
        public static bool operator !=(TotalizerScalingFactorTypeComparable first, TotalizerScalingFactorTypeComparable second)
        {
            // Inequality is the exact negation of ==.
            return !(first == second);
        }

        /// <summary>
        /// Determines whether one specified object is less than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is less than another specified object.</returns>
        public static bool operator <(TotalizerScalingFactorTypeComparable first, TotalizerScalingFactorTypeComparable second)
        {
            // Null operands are handled in Compare, so these operators do not throw on null.
            return Compare(first, second) < 0;
        }

        /// <summary>
        /// Determines whether one specified object is greater than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is greater than another specified object.</returns>
        public static bool operator >(TotalizerScalingFactorTypeComparable first, TotalizerScalingFactorTypeComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
