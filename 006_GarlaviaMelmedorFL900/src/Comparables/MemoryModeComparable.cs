/*
 * Wraps one memory-mode enum value so a ComboBox collection can show it with a localized name and
 * order it. The Wrap value gets its own resource text, and every other value gets the Slate
 * resource text. Ordering, equality and hashing depend only on the enum's numeric value. The
 * untyped CompareTo type-checks its argument and forwards to the typed overload. The static
 * Compare supplies null ordering for the < and > operators, and == and != route through Equals.
 */
using System;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    /// <summary>
    ///     This class was created because Prism does not support Enums and Localization
    ///     within ComboBoxes.  Refer to MemoryModeConverter for an example of
    ///     a Value Converter that works on a simple Enum.  
    ///     This class can be used when the ComboBox gets its options from a collection.
    /// </summary>
    public class MemoryModeComparable : IComparable, IComparable<MemoryModeComparable>
    {
        /// <summary>
        /// The mode is fixed at construction, which keeps the hash code stable.
        /// </summary>
        public MemoryModeComparable(eMemoryMode memoryMode)
        {
            MemoryMode = memoryMode;
        }

        /// <summary>
        ///     Gets the memory mode.
        /// </summary>
        /// <value>The memory mode.</value>
        public eMemoryMode MemoryMode { get; private set; }

        /// <summary>
        ///     Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public String DisplayName
        {
            get
            {
                // Only Wrap is tested explicitly, so any other value, including one outside the
                // declared members, falls through to the Slate text.
                if (MemoryMode == eMemoryMode.Wrap)
                {
                    return Infrastructure.Properties.Resources.FL900_Comparables_MemoryModeComparable_MemoryModeType_Wrap;
                }

                return Infrastructure.Properties.Resources.FL900_Comparables_MemoryModeComparable_MemoryModeType_Slate;
            }
        }

        #region IComparable Members

        public Int32 CompareTo(Object obj)
        {
            if (obj == null)
            {
                // Null is treated as less than this instance.
                return 1;
            }

            var other = obj as MemoryModeComparable;

            if (other == null)
            {
                // Another type in the comparison raises ArgumentException instead of producing an
                // arbitrary order.
                throw new ArgumentException("A MemoryModeComparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<MemoryModeComparable> Members

        public Int32 CompareTo(MemoryModeComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Modes are ordered by their numeric values, not by their display names.
            if ((Int16) MemoryMode > (Int16) other.MemoryMode)
            {
                return 1;
            }

            if ((Int16) MemoryMode < (Int16) other.MemoryMode)
            {
                return -1;
            }

            return 0;
        }

        public static Int32 Compare(MemoryModeComparable first, MemoryModeComparable second)
        {
            // Identical references, including two nulls, compare as equal first.
            if (ReferenceEquals(first, second))
            {
                return 0;
            }

            // A null first argument sorts before any instance.
            if (first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        public override Boolean Equals(Object obj)
        {
            var other = obj as MemoryModeComparable;

            if (other == null)
            {
                return false;
            }

            // Equals is defined through the same comparison, so equal modes make equal objects.
            return CompareTo(other) == 0;
        }

        public override Int32 GetHashCode()
        {
            // Returning the enum's integer value keeps the hash consistent with Equals.
            return (Int32) MemoryMode;
        }

        public static Boolean operator ==(MemoryModeComparable first, MemoryModeComparable second)
        {
            // The cast to Object avoids recursing into this operator while checking for null.
            if ((Object) first == null)
            {
                return ((Object) second == null);
            }

            return first.Equals(second);
        }

        public static Boolean operator !=(MemoryModeComparable first, MemoryModeComparable second)
        {
            return !(first == second);
        }

        public static Boolean operator <(MemoryModeComparable first, MemoryModeComparable second)
        {
            // With Compare's null rules, null < mode is true and mode < null is false.
            return Compare(first, second) < 0;
        }

        public static Boolean operator >(MemoryModeComparable first, MemoryModeComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
