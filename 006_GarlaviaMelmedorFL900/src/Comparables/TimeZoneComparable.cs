/*
 * Wraps an NBLTimeZones.TimeZoneID for display and value-based ordering. Each read of DisplayName
 * converts the id to a TimeZoneType through TimeZoneConverters and takes that type's name from
 * GetName. Ordering, equality and the hash all use the raw TimeZoneId, not the derived type,
 * through the typed CompareTo that the object overload, Compare, Equals and the operators reach. A
 * null instance sorts before any real one.
 */
using System;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class TimeZoneComparable : IComparable, IComparable<TimeZoneComparable>
    {
        public TimeZoneComparable(NBLTimeZones.TimeZoneID timeZoneId)
        {
            TimeZoneId = timeZoneId;
        }

        /// <summary>
        /// Set only in the constructor, so the hash and the derived TimeZoneType stay fixed for an
        /// instance.
        /// </summary>
        public NBLTimeZones.TimeZoneID TimeZoneId { get; private set; }
        
        public TimeZoneType TimeZoneType
        {
            // Recomputed on every read rather than stored; nothing here caches the converted type.
            get { return TimeZoneConverters.GetTimeZoneType(TimeZoneId); }
        }

        public string DisplayName {
            get
            {
                return TimeZoneType.GetName();
            }
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // A null argument ranks below this instance, giving 1.
                return 1;
            }
            // A different type fails the as cast and leads to the ArgumentException below.
            TimeZoneComparable other = obj as TimeZoneComparable;
            if (other == (TimeZoneComparable) null)
            {
                throw new ArgumentException(
                    "A TimeZoneComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }
        #endregion

        #region Implementation of IComparable<in TimeZoneComparable>

        public int CompareTo(TimeZoneComparable other)
        {
            // The overloaded operator == checks references as object before anything else, so this
            // test does not recurse.
            if (other == (TimeZoneComparable) null) return 1;
            // Ids are ordered by their underlying numbers, so ids that share a TimeZoneType still
            // sort and compare as different.
            if (TimeZoneId > other.TimeZoneId) return 1;
            if (TimeZoneId < other.TimeZoneId) return -1;
            return 0;
        }

        #endregion

        #region Static Comparable methods and operators

        public static int Compare(TimeZoneComparable first, TimeZoneComparable second)
        {
            // Two nulls or equal ids return 0; a lone null first returns -1 next.
            if (first == second) return 0;
            if (first == (TimeZoneComparable) null) return -1;
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            TimeZoneComparable compare = obj as TimeZoneComparable;
            // Null or the wrong type makes Equals return false.
            if (compare == (TimeZoneComparable) null)
                return false;
            return (CompareTo(compare) == 0);
        }

        public override int GetHashCode()
        {
            // The id's integer value is the hash, which keeps it consistent with id-based Equals.
            return ((int) TimeZoneId);
        }

        public static bool operator ==(TimeZoneComparable first, TimeZoneComparable second)
        {
            // The object cast avoids calling Equals on a null left side.
            if ((object) first == null)
                return ((object) second == null);
            return first.Equals(second);
        }

        public static bool operator !=(TimeZoneComparable first, TimeZoneComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(TimeZoneComparable first, TimeZoneComparable second)
        {
            // Built on Compare, so either operand may be null.
            return (Compare(first, second) < 0);
        }

        public static bool operator >(TimeZoneComparable first, TimeZoneComparable second)
        {
            return (Compare(first, second) > 0);
        }
        #endregion
    }
}
