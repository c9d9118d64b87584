/*
 * Wraps a LoopScaleType so a current-loop range can be listed with readable text and sorted,
 * compared or hashed as an object. Order, equality and hash depend only on the enum value. The
 * typed CompareTo holds the ordering, the untyped CompareTo, Equals and the static Compare call
 * into it, and the operators use Compare or Equals. The text is built from two resources on each
 * read.
 */
using System;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class LoopScaleTypeComparable : IComparable, IComparable<LoopScaleTypeComparable>
    {
        public LoopScaleTypeComparable(LoopScaleType loopScaleType)
        {
            LoopScaleType = loopScaleType;
        }

        /// <summary>
        /// Only the constructor sets this, so the key and hash never change after creation.
        /// </summary>
        public LoopScaleType LoopScaleType { get; private set; }

        public string DisplayName
        {
            get
            {
                // Each text is the range resource, one space, then the milliamp unit abbreviation,
                // so both parts follow the resources in effect at the time of the read.
                switch (LoopScaleType)
                {
                    case LoopScaleType.mA0to20:
                        return Resources.FS950_Comparables_LoopScaleTypeComparable_mA0to20 + " " + Resources.Modbus_Garlavia_AS950_Units_Unit_Milliamps_Abbreviation;

                    case LoopScaleType.mA4to20:
                        return Resources.FS950_Comparables_LoopScaleTypeComparable_mA4to20 + " " + Resources.Modbus_Garlavia_AS950_Units_Unit_Milliamps_Abbreviation;

                    // Any other value shows exactly the mA0to20 text, yet it still compares
                    // unequal to an mA0to20 instance, because equality uses the enum value and not
                    // the text.
                    default:
                        return Resources.FS950_Comparables_LoopScaleTypeComparable_mA0to20 + " " + Resources.Modbus_Garlavia_AS950_Units_Unit_Milliamps_Abbreviation;
                }
            }
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // A non-null object of another type makes the cast give null, which throws
            // ArgumentException instead of returning an order.
            var other = obj as LoopScaleTypeComparable;
            if (other == null)
            {
                throw new ArgumentException("A LoopScaleTypeComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }

        public int CompareTo(LoopScaleTypeComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Orders by the enum's numeric value, so two items with the same text can still sort
            // apart.
            if (LoopScaleType > other.LoopScaleType)
            {
                return 1;
            }
            if (LoopScaleType < other.LoopScaleType)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The same reference or two nulls give 0, a null first argument gives -1, and a null
        /// second argument gives 1 through CompareTo.
        /// </summary>
        public static int Compare(LoopScaleTypeComparable first, LoopScaleTypeComparable second)
        {
            if (ReferenceEquals(first, second))
            {
                return 0;
            }
            if (ReferenceEquals(first, null))
            {
                return -1;
            }
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            var other = obj as LoopScaleTypeComparable;
            if (other == null)
            {
                return false;
            }
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// Casting the enum gives equal instances the same hash, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)LoopScaleType;
        }

        public static bool operator ==(LoopScaleTypeComparable first, LoopScaleTypeComparable second)
        {
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }
            return first.Equals(second);
        }

        public static bool operator !=(LoopScaleTypeComparable first, LoopScaleTypeComparable second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Goes through Compare, so a null operand is ordered without throwing.
        /// </summary>
        public static bool operator <(LoopScaleTypeComparable first, LoopScaleTypeComparable second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator >(LoopScaleTypeComparable first, LoopScaleTypeComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
