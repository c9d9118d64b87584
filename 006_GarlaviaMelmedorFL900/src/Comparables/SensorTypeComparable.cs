/*
 * Wraps a TNBLSensorTypes.eSensorTypeID so sensor types can be listed by localized names while
 * being sorted, matched and hashed by the enum's underlying number. DisplayName maps each named
 * sensor type and the two detection states to resource strings, and shows an unknown-sensor string
 * for anything else. The typed CompareTo holds the ordering rule; the object overload, the static
 * Compare, Equals and the relational operators all lead to it, and operator == settles null cases
 * before it calls Equals. A null instance sorts before any real one.
 */
using System;

using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class SensorTypeComparable : IComparable, IComparable<SensorTypeComparable>
    {
        public SensorTypeComparable(TNBLSensorTypes.eSensorTypeID sensorType)
        {
            SensorType = sensorType;
        }

        /// <summary>
        /// Assigned only by the constructor, so the value driving Equals and GetHashCode is fixed
        /// per instance.
        /// </summary>
        public TNBLSensorTypes.eSensorTypeID SensorType { get; private set; }

        public string DisplayName
        {
            get
            {
                // The order of these cases has no effect on sorting; CompareTo ranks types by
                // their numeric enum values, so a sorted list is not alphabetical by display name.
                switch (SensorType)
                {
                    case TNBLSensorTypes.eSensorTypeID.AV9000:
                        return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_AV9000Name;
                    case TNBLSensorTypes.eSensorTypeID.FloDar:
                        return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_FloDarName;
                    case TNBLSensorTypes.eSensorTypeID.IM9001:
                        return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_IM9001Name;
                    case TNBLSensorTypes.eSensorTypeID.InProcessOfDetection:
                        return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_InProcessOfDetecting;
                    case TNBLSensorTypes.eSensorTypeID.Logger:
                        return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_LoggerName;
                    case TNBLSensorTypes.eSensorTypeID.NotDetected:
                        return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_NotDetected;
                    case TNBLSensorTypes.eSensorTypeID.SVS900:
                        return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_SVSName;
                    case TNBLSensorTypes.eSensorTypeID.Tote3:
                        return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_Tote3Name;
                    case TNBLSensorTypes.eSensorTypeID.US9000:
                        return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_US9000Name;
                    default:
                        // Any value without a case here, including a number the enum does not
                        // define, shows the unknown-sensor text, so several distinct values can
                        // share this label while remaining unequal.
                        return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_SensorType_UnknownName;
                }
            }
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // Null ranks lowest, so comparing against it returns 1.
                return 1;
            }
            // The as cast yields null for any other type, which is then rejected with an
            // ArgumentException.
            SensorTypeComparable other = obj as SensorTypeComparable;
            if (other == (SensorTypeComparable)null)
            {
                throw new ArgumentException(
                    "A SensorTypeComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }
        #endregion

        #region Implementation of IComparable<in SensorTypeComparable>

        public int CompareTo(SensorTypeComparable other)
        {
            // This null check uses the overloaded operator ==, which compares as object first and
            // therefore does not call back into CompareTo.
            if (other == (SensorTypeComparable)null) return 1;
            // Order follows the underlying enum numbers, the same rule used by Equals and the
            // operators.
            if (SensorType > other.SensorType) return 1;
            if (SensorType < other.SensorType) return -1;
            return 0;
        }

        #endregion

        #region Static Comparable methods and operators

        public static int Compare(SensorTypeComparable first, SensorTypeComparable second)
        {
            // Two nulls or equal sensor types give 0; when only the first is null, the next line
            // returns -1.
            if (first == second) return 0;
            if (first == (SensorTypeComparable)null) return -1;
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            SensorTypeComparable compare = obj as SensorTypeComparable;
            // Null or a foreign type makes Equals return false rather than throw.
            if (compare == (SensorTypeComparable)null)
                return false;
            return (CompareTo(compare) == 0);
        }

        public override int GetHashCode()
        {
            // The enum's integer value is the hash, so instances that are Equal always hash alike.
            return ((int)SensorType);
        }

        public static bool operator ==(SensorTypeComparable first, SensorTypeComparable second)
        {
            // Casting to object gives a reference test, so no method is called on a null left
            // side.
            if ((object)first == null)
                return ((object)second == null);
            return first.Equals(second);
        }

        public static bool operator !=(SensorTypeComparable first, SensorTypeComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(SensorTypeComparable first, SensorTypeComparable second)
        {
            // Compare handles null on either side: null < x is true, null < null is false.
            return (Compare(first, second) < 0);
        }

        public static bool operator >(SensorTypeComparable first, SensorTypeComparable second)
        {
            return (Compare(first, second) > 0);
        }
        #endregion
    }
}
