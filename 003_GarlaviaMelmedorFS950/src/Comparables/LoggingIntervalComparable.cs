using System;
using Garlavia.Melmedor.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    /// <summary>
    /// A Logging Interval Comparable object.
    /// </summary>
    public class LoggingIntervalComparable : IComparable, IComparable<LoggingIntervalComparable>
    {
        /// <summary>
        /// Initializes a new instance of the LoggingIntervalComparable class.
        /// </summary>
        /// <param name="loggingInterval">The requested logging interval.</param>
        public LoggingIntervalComparable(LoggingIntervalType loggingInterval)
        {
            // Set once here and written nowhere else in the class, which keeps Equals, GetHashCode
            // and sort position stable for the life of the instance.
            LoggingInterval = loggingInterval;
        }

        /// <summary>
        /// Gets the logging interval.
        /// </summary>
        public LoggingIntervalType LoggingInterval { get; private set; }

        /// <summary>
        /// Gets the logging interval display name.
        /// </summary>
        public string DisplayName
        {
            // Display text comes from the GetName extension and is rebuilt on each read.
            get { return LoggingInterval.GetName(); }
        }
        /// <summary>
        /// Compares the associated logging intervals.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(object obj)
        {
            // A null argument ranks below this instance.
            if (obj == null) { return 1; }

            LoggingIntervalComparable other = obj as LoggingIntervalComparable;
            // Only LoggingIntervalComparable is accepted. Any other type throws ArgumentException
            // rather than being ordered.
            if (other == null) { throw new ArgumentException("A LoggingIntervalComparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        /// <summary>
        /// Compares the associated logging intervals.
        /// </summary>
        /// <param name="other">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(LoggingIntervalComparable other)
        {
            if (other == null) { return 1; }

            // Intervals order by the enum's numeric values, so list order depends on how those
            // members are numbered, not on their names or display text.
            if (LoggingInterval > other.LoggingInterval)
            {
                return 1;
            }
            else if (LoggingInterval < other.LoggingInterval)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Compares two LoggingIntervalComparable objects.
        /// </summary>
        /// <param name="first">First object to compare.</param>
        /// <param name="second">Second object to compare.</param>
        /// <returns>Less than zero if the logging interval precedes the second in the sort order.
        /// Zero if the logging interval occurs in the same position in the sort order as the second operand.
        /// Greater than zero if the first logging interval follows the second in the sort order.</returns>
        public static int Compare(LoggingIntervalComparable first, LoggingIntervalComparable second)
        {
            // Short-circuits identical references, including the case where both arguments are
            // null.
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
            LoggingIntervalComparable other = obj as LoggingIntervalComparable;

            if (other == null) { return false; }

            // Two instances are equal when they wrap the same interval, whatever their references.
            return (CompareTo(other) == 0);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The has code for this instance.</returns>
        public override int GetHashCode()
        {
            // Equal intervals give equal hashes, keeping hashed lookups consistent with Equals.
            return (int)LoggingInterval;
        }

        /// <summary>
        /// Determines whether two specified objects have the same value.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have the same value.</returns>
        public static bool operator ==(LoggingIntervalComparable first, LoggingIntervalComparable second)
        {
            // Casting to object keeps the null check from re-entering this overload.
            if ((object)first == null) { return ((object)second == null); }
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether two specified objects have different values.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have different values.</returns>
        public static bool operator !=(LoggingIntervalComparable first, LoggingIntervalComparable second)
        {
            // Negates == so inequality tracks equality exactly.
            return !(first == second);
        }

        /// <summary>
        /// Determines whether one specified object is less than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is less than another specified object.</returns>
        public static bool operator <(LoggingIntervalComparable first, LoggingIntervalComparable second)
        {
            // Null handling for the relational operators lives in Compare.
            return Compare(first, second) < 0;
        }

        /// <summary>
        /// Determines whether one specified object is greater than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is greater than another specified object.</returns>
        public static bool operator >(LoggingIntervalComparable first, LoggingIntervalComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
