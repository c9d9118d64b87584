/*
 * Wraps a Modbus time-zone enum value so it can be sorted, compared and shown by name. Ordering,
 * equality and the hash use the numeric value of the wrapped TimeZoneId. DisplayName instead goes
 * through the DataModel time-zone type produced by TimeZoneConverter. The static Compare and the <
 * and > operators accept nulls and place null before any instance.
 */
using System;

using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class TimeZoneComparable : IComparable, IComparable<TimeZoneComparable>
    {
        public TimeZoneComparable(TimeZoneType timeZoneId)
        {
            TimeZoneId = timeZoneId;
        }

        public TimeZoneType TimeZoneId { get; private set; }

        /// <summary>
        /// Not stored: the converter runs again on every read, and DisplayName reads it once per
        /// call.
        /// </summary>
        public Garlavia.Melmedor.DataModel.TimeZoneType TimeZoneType
        {
            get
            {
                return TimeZoneConverter.GetTimeZoneType(TimeZoneId);
            }
        }

        public string DisplayName
        {
            get
            {
                return TimeZoneType.GetName();
            }
        }

        #region IComparable Members
        /// <summary>
        /// A null argument ranks this instance higher, an object of another type throws
        /// ArgumentException, and a matching object is passed to the typed overload.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            TimeZoneComparable fltReadTimeObj = obj as TimeZoneComparable;

            if (fltReadTimeObj == null)
            {
                throw new ArgumentException("A TimeZoneComparable object is required for comparison.", "obj");
            }

            return CompareTo(fltReadTimeObj);
        }
        #endregion
        #region IComparable<T> Members
        /// <summary>
        /// Sorting follows the Modbus TimeZoneId value, not the converted DataModel type, so list
        /// order can differ from the order of the display names.
        /// </summary>
        public int CompareTo(TimeZoneComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            if (this.TimeZoneId > other.TimeZoneId)
            {
                return 1;
            }

            if (this.TimeZoneId < other.TimeZoneId)
            {
                return -1;
            }

            return 0;
        }
        #endregion

        public static int Compare(TimeZoneComparable first, TimeZoneComparable second)
        {
            // Uses the overloaded ==, so two nulls give 0. A null first argument returns -1.
            if (first == second)
            {
                return 0;
            }

            if (first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        /// <summary>
        /// Any other type, or null, is unequal. The == null test uses the overloaded operator,
        /// which reaches ReferenceEquals after one extra Equals(null) call, so it does not loop.
        /// </summary>
        public override bool Equals(object obj)
        {
            var tirFirst = obj as TimeZoneComparable;
            if (tirFirst == null)
            {
                return false;
            }

            return (CompareTo(tirFirst) == 0);
        }

        /// <summary>
        /// Equal instances share a TimeZoneId, so its integer value serves as a hash that agrees
        /// with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)TimeZoneId;
        }

        public static bool operator ==(TimeZoneComparable first, TimeZoneComparable second)
        {
            // ReferenceEquals avoids calling this operator again while testing for null.
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }

            return first.Equals(second);
        }

        public static bool operator !=(TimeZoneComparable first, TimeZoneComparable second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Example: Compare(null, x) is -1, so null &lt; x is true and null &gt; x is false. Two
        /// nulls compare as 0, so neither operator holds.
        /// </summary>
        public static bool operator <(TimeZoneComparable first, TimeZoneComparable second)
        {
            return (Compare(first, second) < 0);
        }

        public static bool operator >(TimeZoneComparable first, TimeZoneComparable second)
        {
            return (Compare(first, second) > 0);
        }
    }
}
