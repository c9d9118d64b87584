using Modbus.Garlavia.FS950.Enumerations;
using System;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Comparables
{
    /// <summary>
    /// A Median Filter Comparable object.
    /// </summary>
    public class MedianFilterComparable : IComparable, IComparable<MedianFilterComparable>
    {
        /// <summary>
        /// Initializes a new instance of the MedianFilterComparable class.
        /// </summary>
        /// <param name="filterSize">The requested filter size.</param>
        public MedianFilterComparable(MedianFilterSizeType filterSize)
        {
            // Only set here, so the filter size behind the hash and sort position cannot change
            // afterwards.
            FilterSize = filterSize;
        }

        /// <summary>
        /// Gets the filter size.
        /// </summary>
        public MedianFilterSizeType FilterSize { get; private set; }

        /// <summary>
        /// Gets the filter size display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Only None gets a localized word. Every other size shows the enum member name,
                // which does not change with the UI culture.
                if (FilterSize == MedianFilterSizeType.None)
                {
                    return Resources.FS950_Comparables_MedianFilterComparable_None;
                }

                return FilterSize.ToString(System.Globalization.CultureInfo.CurrentUICulture);
            }
        }

        /// <summary>
        /// Compares the associated filter sizes.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(object obj)
        {
            // Null sorts below any instance.
            if (obj == null) { return 1; }

            MedianFilterComparable other = obj as MedianFilterComparable;
            // A non-MedianFilterComparable argument throws instead of being ordered.
            if (other == null) { throw new ArgumentException("A MedianFilterComparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        /// <summary>
        /// Compares the associated filter sizes.
        /// </summary>
        /// <param name="other">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(MedianFilterComparable other)
        {
            if (other == null) { return 1; }

            // Sizes sort by numeric enum value. Whether None appears first in a sorted list
            // depends on the number it was given.
            if (FilterSize > other.FilterSize)
            {
                return 1;
            }
            else if (FilterSize < other.FilterSize)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Compares two MedianFilterComparable objects.
        /// </summary>
        /// <param name="first">First object to compare.</param>
        /// <param name="second">Second object to compare.</param>
        /// <returns>Less than zero if the median filter size precedes the second in the sort order.
        /// Zero if the median filter size occurs in the same position in the sort order as the second operand.
        /// Greater than zero if the first median filter size follows the second in the sort order.</returns>
        public static int Compare(MedianFilterComparable first, MedianFilterComparable second)
        {
            // Identical references, including both null, are equal immediately.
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
            MedianFilterComparable other = obj as MedianFilterComparable;

            if (other == null) { return false; }

            // Equality compares the wrapped size only, so separate instances for the same size are
            // equal.
            return (CompareTo(other) == 0);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The has code for this instance.</returns>
        public override int GetHashCode()
        {
            // The hash is the size's numeric value, consistent with the value-based Equals.
            return (int)FilterSize;
        }

        /// <summary>
        /// Determines whether two specified objects have the same value.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have the same value.</returns>
        public static bool operator ==(MedianFilterComparable first, MedianFilterComparable second)
        {
            // The casts to object keep this null check from recursing into the same operator.
            if ((object)first == null) { return ((object)second == null); }
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether two specified objects have different values.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have different values.</returns>
        public static bool operator !=(MedianFilterComparable first, MedianFilterComparable second)
        {
            // Negating == keeps the two operators consistent.
            return !(first == second);
        }

        /// <summary>
        /// Determines whether one specified object is less than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is less than another specified object.</returns>
        public static bool operator <(MedianFilterComparable first, MedianFilterComparable second)
        {
            // Compare supplies the null handling for the relational operators.
            return Compare(first, second) < 0;
        }

        /// <summary>
        /// Determines whether one specified object is greater than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is greater than another specified object.</returns>
        public static bool operator >(MedianFilterComparable first, MedianFilterComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
