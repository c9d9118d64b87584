/*
 * Wraps one logging-interval enum value so that a ComboBox bound to a collection can show, sort
 * and compare it. The display text comes from the enum's GetName extension. Ordering, equality and
 * hashing all reduce to the enum's numeric value, so two wrappers of the same interval are equal
 * and hash alike. The untyped CompareTo checks the type and forwards to the typed one. The static
 * Compare adds null handling and backs the < and > operators, while == and != go through Equals.
 */
using System;
using Garlavia.Melmedor.FL900.ExtensionMethods;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    /// <summary>
    ///     This class was created because Prism does not support Enums and Localization
    ///     within ComboBoxes.  Refer to LoggingIntervalConverter for an example of
    ///     a Value Converter that works on a simple Enum.  
    ///     This class can be used when the ComboBox gets its options from a collection.
    /// </summary>
    public class LoggingIntervalComparable : IComparable, IComparable<LoggingIntervalComparable>
    {
        /// <summary>
        /// The value is set only here and the setter is private, so the hash code cannot change
        /// while the instance sits in a hashed collection.
        /// </summary>
        public LoggingIntervalComparable(eLoggingInterval loggingInterval)
        {
            LoggingInterval = loggingInterval;
        }

        /// <summary>
        ///     Gets the logging interval.
        /// </summary>
        /// <value>The logging interval.</value>
        public eLoggingInterval LoggingInterval { get; private set; }

        /// <summary>
        ///     Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public String DisplayName
        {
            // Computed on each read rather than cached, so the text always reflects what GetName
            // returns at that moment.
            get { return LoggingInterval.GetName(); }
        }

        #region IComparable Members

        public Int32 CompareTo(Object obj)
        {
            // Null counts as smaller, so any instance sorts after null.
            if (obj == null)
            {
                return 1;
            }

            var other = obj as LoggingIntervalComparable;

            // A non-null object of any other type is rejected rather than ordered.
            if (other == null)
            {
                throw new ArgumentException("A LoggingIntervalComparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<LoggingIntervalComparable> Members

        public Int32 CompareTo(LoggingIntervalComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Ordering follows the numeric enum values; for example, a value of 3 against 1
            // returns 1, and 1 against 3 returns -1.
            if ((Int16) LoggingInterval > (Int16) other.LoggingInterval)
            {
                return 1;
            }

            if ((Int16) LoggingInterval < (Int16) other.LoggingInterval)
            {
                return -1;
            }

            return 0;
        }

        public static Int32 Compare(LoggingIntervalComparable first, LoggingIntervalComparable second)
        {
            // The same reference, including both arguments being null, is equal before any null
            // check runs.
            if (ReferenceEquals(first, second))
            {
                return 0;
            }

            // A null first sorts before everything; when only second is null, CompareTo returns 1.
            if (first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        public override Boolean Equals(Object obj)
        {
            var other = obj as LoggingIntervalComparable;

            if (other == null)
            {
                return false;
            }

            // Equality reuses the numeric comparison, so Equals and CompareTo always agree.
            return CompareTo(other) == 0;
        }

        public override Int32 GetHashCode()
        {
            return (Int32) LoggingInterval;
        }

        public static Boolean operator ==(LoggingIntervalComparable first, LoggingIntervalComparable second)
        {
            // The cast to Object makes this a reference null test instead of a recursive call into
            // this operator.
            if ((Object) first == null)
            {
                return ((Object) second == null);
            }

            return first.Equals(second);
        }

        public static Boolean operator !=(LoggingIntervalComparable first, LoggingIntervalComparable second)
        {
            return !(first == second);
        }

        public static Boolean operator <(LoggingIntervalComparable first, LoggingIntervalComparable second)
        {
            // Because Compare handles nulls, null < x is true and x < null is false for any
            // non-null x.
            return Compare(first, second) < 0;
        }

        public static Boolean operator >(LoggingIntervalComparable first, LoggingIntervalComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
