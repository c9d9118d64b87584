/*
 * Wraps an eCommProtocol value for display and value-based ordering. DisplayName has a single
 * named case, ASCII, and shows the RTU resource string for every other value. Ordering is by the
 * enum's underlying number in the typed CompareTo, which the object overload, Compare, Equals and
 * the relational operators all reach; operator == handles nulls before it calls Equals. A null
 * instance sorts first.
 */
using System;

using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class ProtocolComparable : IComparable, IComparable<ProtocolComparable>
    {
        public ProtocolComparable(eCommProtocol modbusProtocol)
        {
            ModbusProtocol = modbusProtocol;
        }

        /// <summary>
        /// Assigned only in the constructor, so the value behind Equals and GetHashCode does not
        /// change.
        /// </summary>
        public eCommProtocol ModbusProtocol { get; private set; }

        public string DisplayName
        {
            get
            {
                // Every value other than ASCII, including ones the enum does not name, shows the
                // RTU text, so two unequal instances can share a display name.
                switch (ModbusProtocol)
                {
                    case eCommProtocol.ASCII:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ProtocolComparable_ASCIIProtocol;
                    default:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ProtocolComparable_RTUProtocol;
                }
            }
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // A null argument ranks below this instance.
                return 1;
            }
            // Any other type makes the as cast return null and triggers the ArgumentException
            // below.
            ProtocolComparable other = obj as ProtocolComparable;
            if (other == (ProtocolComparable)null)
            {
                throw new ArgumentException(
                    "A ProtocolComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }
        #endregion

        #region Implementation of IComparable<in ProtocolComparable>

        public int CompareTo(ProtocolComparable other)
        {
            // The overloaded operator == used here compares as object before anything else, so no
            // recursion occurs.
            if (other == (ProtocolComparable)null) return 1;
            // Order follows the enum's numeric values, not the text shown.
            if (ModbusProtocol > other.ModbusProtocol) return 1;
            if (ModbusProtocol < other.ModbusProtocol) return -1;
            return 0;
        }

        #endregion

        #region Static Comparable methods and operators

        public static int Compare(ProtocolComparable first, ProtocolComparable second)
        {
            // Yields 0 for two nulls or equal protocols, then -1 when only the first is null.
            if (first == second) return 0;
            if (first == (ProtocolComparable)null) return -1;
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            ProtocolComparable compare = obj as ProtocolComparable;
            // Null or a different type makes Equals return false.
            if (compare == (ProtocolComparable)null)
                return false;
            return (CompareTo(compare) == 0);
        }

        public override int GetHashCode()
        {
            // Hashing by the enum's integer value keeps equal instances in one bucket.
            return ((int)ModbusProtocol);
        }

        public static bool operator ==(ProtocolComparable first, ProtocolComparable second)
        {
            // Reference comparison through object keeps Equals from being called on null.
            if ((object)first == null)
                return ((object)second == null);
            return first.Equals(second);
        }

        public static bool operator !=(ProtocolComparable first, ProtocolComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(ProtocolComparable first, ProtocolComparable second)
        {
            // Compare tolerates nulls, so null < x is true and null < null is false.
            return (Compare(first, second) < 0);
        }

        public static bool operator >(ProtocolComparable first, ProtocolComparable second)
        {
            return (Compare(first, second) > 0);
        }
        #endregion
    }
}
