/*
 * Wraps a CallInterval value so it can be listed by name and sorted, compared or hashed as an
 * object. The typed CompareTo orders by the enum value, and the untyped CompareTo, Equals, the
 * static Compare and the operators all route into it or into Equals, so they agree. The text comes
 * from the GetName extension, called on every read.
 */
using System;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.FS950.ExtensionMethods;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class CallIntervalComparable : IComparable, IComparable<CallIntervalComparable>
    {
        public CallIntervalComparable(CallInterval callInterval)
        {
            CallInterval = callInterval;
        }

        /// <summary>
        /// Only the constructor sets this, which keeps the sort key and hash fixed.
        /// </summary>
        public CallInterval CallInterval { get; private set; }

        public string DisplayName
        {
            get
            {
                // Text comes from the GetName extension in the imported ExtensionMethods
                // namespace, called afresh on every read.
                return CallInterval.GetName();
            }
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            var other = obj as CallIntervalComparable;
            if (other == null)
            {
                throw new ArgumentException("A CallIntervalComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }

        public int CompareTo(CallIntervalComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Orders by the enum's numeric value, not by the name that GetName returns.
            if (CallInterval > other.CallInterval)
            {
                return 1;
            }
            if (CallInterval < other.CallInterval)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The same reference or two nulls give 0, and a null first argument gives -1; a null
        /// second argument gives 1 through CompareTo.
        /// </summary>
        public static int Compare(CallIntervalComparable first, CallIntervalComparable second)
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
            var other = obj as CallIntervalComparable;
            if (other == null)
            {
                return false;
            }
            return CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            // Equal instances share the enum value, so its cast gives them the same hash.
            return (int)CallInterval;
        }

        public static bool operator ==(CallIntervalComparable first, CallIntervalComparable second)
        {
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }
            return first.Equals(second);
        }

        public static bool operator !=(CallIntervalComparable first, CallIntervalComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(CallIntervalComparable first, CallIntervalComparable second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator >(CallIntervalComparable first, CallIntervalComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
