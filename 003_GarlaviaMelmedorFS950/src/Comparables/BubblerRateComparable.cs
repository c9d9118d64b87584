/*
 * Wraps a BubblerRateType so it can be shown as short text and sorted, compared or hashed as an
 * object. Order, equality and hash all come from the enum value; the text has no part in them. The
 * typed CompareTo holds the ordering, the untyped CompareTo, Equals and the static Compare call
 * into it, and the operators use Compare or Equals.
 */
using System;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class BubblerRateComparable : IComparable, IComparable<BubblerRateComparable>
    {
        public BubblerRateComparable(BubblerRateType bubblerRate)
        {
            BubblerRate = bubblerRate;
        }

        /// <summary>
        /// Set only by the constructor, so the comparison key and hash do not change while the
        /// object sits in a collection.
        /// </summary>
        public BubblerRateType BubblerRate { get; private set; }

        public string DisplayName
        {
            get
            {
                // Each of the five rates maps to a fixed digit string written in the code rather
                // than read from resources, so this text does not change with the UI language; any
                // other value shows "0".
                switch (BubblerRate)
                {
                    case BubblerRateType.BubbleEvery30Seconds:
                        return "1";
                    case BubblerRateType.BubbleEvery60Seconds:
                        return "2";
                    case BubblerRateType.BubbleEvery300Seconds:
                        return "3";
                    case BubblerRateType.BubbleEvery30Minutes:
                        return "4";
                    case BubblerRateType.BubbleEvery60Minutes:
                        return "5";
                    default:
                        return "0";
                }
            }
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            var other = obj as BubblerRateComparable;
            if (other == null)
            {
                throw new ArgumentException("A BubblerRateComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }

        public int CompareTo(BubblerRateComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Orders by the enum's numeric value, not by the digit string that DisplayName
            // returns.
            if (BubblerRate > other.BubblerRate)
            {
                return 1;
            }
            if (BubblerRate < other.BubblerRate)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Null-safe: the same reference or two nulls give 0, a null first argument gives -1, and a
        /// null second argument gives 1 through CompareTo.
        /// </summary>
        public static int Compare(BubblerRateComparable first, BubblerRateComparable second)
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
            var other = obj as BubblerRateComparable;
            if (other == null)
            {
                return false;
            }
            return CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            // Casting the enum gives equal instances equal hashes, which Equals relies on.
            return (int)BubblerRate;
        }

        public static bool operator ==(BubblerRateComparable first, BubblerRateComparable second)
        {
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }
            return first.Equals(second);
        }

        public static bool operator !=(BubblerRateComparable first, BubblerRateComparable second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Both ordering operators use the static Compare, so a null operand is ordered instead of
        /// throwing.
        /// </summary>
        public static bool operator <(BubblerRateComparable first, BubblerRateComparable second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator >(BubblerRateComparable first, BubblerRateComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
