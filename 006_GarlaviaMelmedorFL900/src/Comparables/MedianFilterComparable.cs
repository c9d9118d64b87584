/*
 * Wraps a median filter size byte for display and ordering in a ComboBox collection. A size of
 * zero shows a localized "none" text, and any other size shows as its number formatted for the
 * current UI culture. Ordering, equality and hashing all use the byte value directly, so sizes
 * sort numerically. The untyped CompareTo rejects other types and forwards to the typed overload.
 * The static Compare handles nulls for the < and > operators, and == and != delegate to Equals.
 */
using System;
using System.Globalization;

namespace Garlavia.Melmedor.FL900.Comparables
{
    /// <summary>
    ///     Handles No filter as 0 being a valid filter size.  Currently 0 is not even an available
    ///     filter size because it does not work well with the logging components.
    /// </summary>
    public class MedianFilterComparable : IComparable, IComparable<MedianFilterComparable>
    {
        /// <summary>
        /// The size is set only here, so the hash code stays constant.
        /// </summary>
        public MedianFilterComparable(Byte filterSize)
        {
            FilterSize = filterSize;
        }

        /// <summary>
        ///     Gets the filter size.
        /// </summary>
        /// <value>The filter size.</value>
        public Byte FilterSize { get; private set; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public String DisplayName
        {
            get
            {
                // Zero is shown as a word instead of a number; for example, 0 gives the "none"
                // resource and 5 gives "5".
                if (FilterSize == 0)
                {
                    return Infrastructure.Properties.Resources.FL900_Comparables_MedianFilterComparable_None;
                }

                return FilterSize.ToString(CultureInfo.CurrentUICulture);
            }
        }

        #region IComparable Members

        public Int32 CompareTo(Object obj)
        {
            if (obj == null)
            {
                // Null is ordered before any instance.
                return 1;
            }

            var other = obj as MedianFilterComparable;

            if (other == null)
            {
                // An object of another type cannot be ordered and raises ArgumentException.
                throw new ArgumentException("A MedianFilterComparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<MedianFilterComparable> Members

        public Int32 CompareTo(MedianFilterComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Bytes are compared directly; for example, 7 against 3 returns 1 and 3 against 7
            // returns -1.
            if (FilterSize > other.FilterSize)
            {
                return 1;
            }

            if (FilterSize < other.FilterSize)
            {
                return -1;
            }

            return 0;
        }

        public static Int32 Compare(MedianFilterComparable first, MedianFilterComparable second)
        {
            // Same reference, or both null, is equal.
            if (ReferenceEquals(first, second))
            {
                return 0;
            }

            // A null first sorts ahead of everything else.
            if (first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        public override Boolean Equals(Object obj)
        {
            var other = obj as MedianFilterComparable;

            if (other == null)
            {
                return false;
            }

            // Equal sizes mean equal objects, consistent with CompareTo.
            return CompareTo(other) == 0;
        }

        public override Int32 GetHashCode()
        {
            // The byte widens to an int, so each of the 256 sizes gets its own hash code.
            return FilterSize;
        }

        public static Boolean operator ==(MedianFilterComparable first, MedianFilterComparable second)
        {
            // The Object cast tests for a null reference without re-entering this operator.
            if ((Object) first == null)
            {
                return ((Object) second == null);
            }

            return first.Equals(second);
        }

        public static Boolean operator !=(MedianFilterComparable first, MedianFilterComparable second)
        {
            return !(first == second);
        }

        public static Boolean operator <(MedianFilterComparable first, MedianFilterComparable second)
        {
            // Since Compare orders null first, null < x is true for any non-null x.
            return Compare(first, second) < 0;
        }

        public static Boolean operator >(MedianFilterComparable first, MedianFilterComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
