/*
 * Wraps one device measurement-unit enum value so a ComboBox collection can list it with a short
 * or full localized label. Both labels are produced on demand by mapping the unit ID to a unit
 * type through MeasurementUnitConverter.GetUnitType and asking that type for its name. Sorting,
 * equality and hashing use only the numeric unit ID, so the labels never influence order. The
 * untyped CompareTo validates its argument and forwards to the typed overload. The static Compare
 * supplies null ordering for the < and > operators, and == and != route through Equals.
 */
using System;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    /// <summary>
    ///     This class was created because Prism does not support Enums and Localization
    ///     within ComboBoxes.  Refer to MeasurementUnitConverter for an example of
    ///     a Value Converter that works on a simple Enum.  
    ///     This class can be used when the ComboBox gets its options from a collection.
    /// </summary>
    public class MeasurementUnitComparable : IComparable, IComparable<MeasurementUnitComparable>
    {
        /// <summary>
        /// The unit is fixed here; the private setter keeps the hash code stable for the object's
        /// lifetime.
        /// </summary>
        public MeasurementUnitComparable(TNBLUnits.eNBLUnitID measurementUnit)
        {
            MeasurementUnit = measurementUnit;
        }

        /// <summary>
        ///     Gets the measurement unit.
        /// </summary>
        /// <value>The measurement unit.</value>
        public TNBLUnits.eNBLUnitID MeasurementUnit { get; private set; }

        /// <summary>
        ///     Gets the display name short.
        /// </summary>
        /// <value>The display name short.</value>
        public String DisplayNameShort
        {
            get
            {
                // Each read repeats the lookup through MeasurementUnitConverter, so any change in
                // that mapping appears without rebuilding the object.
                var unitType = MeasurementUnitConverter.GetUnitType(MeasurementUnit);
                return unitType.GetShortName();
            }
        }

        /// <summary>
        ///     Gets the display name full.
        /// </summary>
        /// <value>The display name full.</value>
        public String DisplayNameFull
        {
            get
            {
                // Same lookup as the short name; only the final naming call differs.
                var unitType = MeasurementUnitConverter.GetUnitType(MeasurementUnit);
                return unitType.GetFullName();
            }
        }

        #region IComparable Members

        public Int32 CompareTo(Object obj)
        {
            if (obj == null)
            {
                // A null argument is treated as smaller than this instance.
                return 1;
            }

            var other = obj as MeasurementUnitComparable;

            if (other == null)
            {
                // Mixing this type with another type in one sorted list fails here with
                // ArgumentException.
                throw new ArgumentException("A MeasurementUnitComparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<MeasurementUnitComparable> Members

        public Int32 CompareTo(MeasurementUnitComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Order follows the unit IDs' numeric values, not their display text; for example, ID
            // 7 against ID 2 returns 1.
            if ((Int16) MeasurementUnit > (Int16) other.MeasurementUnit)
            {
                return 1;
            }

            if ((Int16) MeasurementUnit < (Int16) other.MeasurementUnit)
            {
                return -1;
            }

            return 0;
        }

        public static Int32 Compare(MeasurementUnitComparable first, MeasurementUnitComparable second)
        {
            // Identical references, or two nulls, compare as equal straight away.
            if (ReferenceEquals(first, second))
            {
                return 0;
            }

            // A null first argument sorts ahead of any real instance.
            if (first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        public override Boolean Equals(Object obj)
        {
            var other = obj as MeasurementUnitComparable;

            if (other == null)
            {
                return false;
            }

            // Two instances are equal exactly when their unit IDs are equal.
            return CompareTo(other) == 0;
        }

        public override Int32 GetHashCode()
        {
            // The hash is the unit ID's integer value, which keeps it consistent with Equals.
            return (Int32) MeasurementUnit;
        }

        public static Boolean operator ==(MeasurementUnitComparable first, MeasurementUnitComparable second)
        {
            // The Object cast avoids calling this operator recursively when testing for null.
            if ((Object) first == null)
            {
                return ((Object) second == null);
            }

            return first.Equals(second);
        }

        public static Boolean operator !=(MeasurementUnitComparable first, MeasurementUnitComparable second)
        {
            return !(first == second);
        }

        public static Boolean operator <(MeasurementUnitComparable first, MeasurementUnitComparable second)
        {
            // For example, null < unit is true, while unit < null is false.
            return Compare(first, second) < 0;
        }

        public static Boolean operator >(MeasurementUnitComparable first, MeasurementUnitComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
