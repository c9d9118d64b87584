/*
 * Wraps a US9000 sensor type enum value so it can be sorted, compared and shown by name. The
 * order, the equality test and the hash follow the enum's numeric value, so two instances holding
 * the same sensor type are equal and sort together. The static Compare and the < and > operators
 * accept nulls and put null first, and the instance CompareTo methods rank any instance above
 * null.
 */
using System;

using Garlavia.Melmedor.FS950.ExtensionMethods;

using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class US9000SensorTypeComparable : IComparable, IComparable<US9000SensorTypeComparable>
    {
        public US9000SensorTypeComparable(Us9000SensorType sensorType)
        {
            SensorType = sensorType;
        }

        public Us9000SensorType SensorType { get; private set; }

        public string DisplayName
        {
            get
            {
                return SensorType.GetName();
            }
        }

        #region IComparable Members
        /// <summary>
        /// A null argument ranks this instance higher, any other type throws ArgumentException, and
        /// a matching object goes to the typed overload.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            US9000SensorTypeComparable fltReadTimeObj = obj as US9000SensorTypeComparable;

            if (fltReadTimeObj == null)
            {
                throw new ArgumentException("An US9000 SensorType Comparable object is required for comparison.", "obj");
            }

            return CompareTo(fltReadTimeObj);
        }
        #endregion
        #region IComparable<T> Members
        /// <summary>
        /// A sensor type with a lower enum value sorts first, and identical types return 0.
        /// </summary>
        public int CompareTo(US9000SensorTypeComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            if (this.SensorType > other.SensorType)
            {
                return 1;
            }

            if (this.SensorType < other.SensorType)
            {
                return -1;
            }

            return 0;
        }
        #endregion

        public static int Compare(US9000SensorTypeComparable first, US9000SensorTypeComparable second)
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
        /// Null or any other type gives false. The == null test uses the overloaded operator, which
        /// stops at ReferenceEquals after one Equals(null) call.
        /// </summary>
        public override bool Equals(object obj)
        {
            var stFirst = obj as US9000SensorTypeComparable;
            if (stFirst == null)
            {
                return false;
            }

            return (CompareTo(stFirst) == 0);
        }

        /// <summary>
        /// Equal instances share a sensor type, so its integer value is a hash that agrees with
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)SensorType;
        }

        public static bool operator ==(US9000SensorTypeComparable first, US9000SensorTypeComparable second)
        {
            // ReferenceEquals rather than == so the null check does not call this operator again.
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }

            return first.Equals(second);
        }

        public static bool operator !=(US9000SensorTypeComparable first, US9000SensorTypeComparable second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Example: Compare(null, x) returns -1, so null &lt; x is true. Compare(null, null) is 0,
        /// so neither &lt; nor &gt; holds.
        /// </summary>
        public static bool operator <(US9000SensorTypeComparable first, US9000SensorTypeComparable second)
        {
            return (Compare(first, second) < 0);
        }

        public static bool operator >(US9000SensorTypeComparable first, US9000SensorTypeComparable second)
        {
            return (Compare(first, second) > 0);
        }
    }
}
