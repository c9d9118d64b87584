/*
 * Wraps a serial communication parity enum value so a ComboBox collection can list it with a
 * localized name and order it. Three parity values have resource strings, and any other value
 * displays as an empty string. Ordering, equality and hashing all reduce to the enum's numeric
 * value. The untyped CompareTo type-checks its argument and forwards to the typed overload. The
 * static Compare supplies null ordering for the < and > operators, while == and != delegate to
 * Equals.
 */
using System;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    /// <summary>
    ///     This class was created because Prism does not support Enums and Localization
    ///     within ComboBoxes.  Refer to UnitsConverter for an example of
    ///     a Value Converter that works on a simple Enum.  
    ///     This class can be used when the ComboBox gets its options from a collection.
    /// </summary>
    public class ParityComparable : IComparable, IComparable<ParityComparable>
    {
        /// <summary>
        /// The parity is fixed here; the private setter keeps the hash code stable.
        /// </summary>
        public ParityComparable(eCommParity parity)
        {
            Parity = parity;
        }

        /// <summary>
        ///     Gets the parity.
        /// </summary>
        /// <value>The parity.</value>
        public eCommParity Parity { get; private set; }

        /// <summary>
        ///     Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public String DisplayName
        {
            get
            {
                // There is no default arm, so unlisted values leave the switch and reach the
                // empty-string return below.
                switch (Parity)
                {
                    case eCommParity.None:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ParityComparable_NoneParity;

                    case eCommParity.Odd:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ParityComparable_OddParity;

                    case eCommParity.Even:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ParityComparable_EvenParity;
                }

                // Any parity other than the three above, including an undefined cast value, shows
                // as blank text rather than throwing.
                return String.Empty;
            }
        }

        #region IComparable Members

        public Int32 CompareTo(Object obj)
        {
            if (obj == null)
            {
                // Null sorts before any instance.
                return 1;
            }

            var other = obj as ParityComparable;

            if (other == null)
            {
                // A non-null argument of another type raises ArgumentException.
                throw new ArgumentException("A ParityComparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<ParityComparable> Members

        public Int32 CompareTo(ParityComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Parities are ranked by numeric value; for example, 2 against 0 returns 1.
            if ((Int16) Parity > (Int16) other.Parity)
            {
                return 1;
            }

            if ((Int16) Parity < (Int16) other.Parity)
            {
                return -1;
            }

            return 0;
        }

        public static Int32 Compare(ParityComparable first, ParityComparable second)
        {
            // Identical references, including two nulls, are equal straight away.
            if (ReferenceEquals(first, second))
            {
                return 0;
            }

            // A null first argument sorts ahead of any parity.
            if (first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        public override Boolean Equals(Object obj)
        {
            var other = obj as ParityComparable;

            if (other == null)
            {
                return false;
            }

            // Equal parity values make equal objects, matching CompareTo.
            return CompareTo(other) == 0;
        }

        public override Int32 GetHashCode()
        {
            // Hashing the integer value keeps the hash consistent with Equals.
            return (Int32) Parity;
        }

        public static Boolean operator ==(ParityComparable first, ParityComparable second)
        {
            // The cast to Object tests for null by reference, avoiding recursion into this
            // operator.
            if ((Object) first == null)
            {
                return ((Object) second == null);
            }

            return first.Equals(second);
        }

        public static Boolean operator !=(ParityComparable first, ParityComparable second)
        {
            return !(first == second);
        }

        public static Boolean operator <(ParityComparable first, ParityComparable second)
        {
            // For example, null < parity is true and parity < null is false.
            return Compare(first, second) < 0;
        }

        public static Boolean operator >(ParityComparable first, ParityComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
