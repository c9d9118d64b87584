/*
 * Wraps a velocity input source enum value so it can be sorted, compared and shown by name.
 * Ordering, equality and the hash all use the enum's numeric value, so two instances holding the
 * same source are equal and sort together. The static Compare and the < and > operators accept
 * nulls and place null below any instance. The instance CompareTo methods rank any instance above
 * a null argument.
 */
using System;
using Garlavia.Melmedor.FS950.ExtensionMethods;

using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class VelocitySourceComparable : IComparable, IComparable<VelocitySourceComparable>
    {
        public VelocitySourceComparable(VelocityInputSourceType velocityInputSourceType)
        {
            VelocityInputPort = velocityInputSourceType;
        }

        public VelocityInputSourceType VelocityInputPort { get; private set; }

        public string DisplayName
        {
            get
            {
                return VelocityInputPort.GetName();
            }
        }

        #region IComparable Members
        /// <summary>
        /// A null argument ranks this instance higher, and an object of another type throws
        /// ArgumentException. A matching object is handed to the typed overload.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            VelocitySourceComparable vipc = obj as VelocitySourceComparable;

            if (vipc == null)
            {
                throw new ArgumentException("A Velocity Input Port Comparable object is required for comparison.", "obj");
            }

            return CompareTo(vipc);
        }
        #endregion
        #region IComparable<T> Members
        /// <summary>
        /// A source with a lower enum value sorts first, and equal sources return 0.
        /// </summary>
        public int CompareTo(VelocitySourceComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            if (this.VelocityInputPort > other.VelocityInputPort)
            {
                return 1;
            }

            if (this.VelocityInputPort < other.VelocityInputPort)
            {
                return -1;
            }

            return 0;
        }
        #endregion

        public static int Compare(VelocitySourceComparable first, VelocitySourceComparable second)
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
        /// Null or a different type is unequal. The == null test goes through the overloaded
        /// operator, which reaches ReferenceEquals after one Equals(null) call.
        /// </summary>
        public override bool Equals(object obj)
        {
            var vipc = obj as VelocitySourceComparable;
            if (vipc == null)
            {
                return false;
            }

            return (CompareTo(vipc) == 0);
        }

        /// <summary>
        /// Instances that are equal hold the same source, so this hash is consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)VelocityInputPort;
        }

        public static bool operator ==(VelocitySourceComparable first, VelocitySourceComparable second)
        {
            // ReferenceEquals is used so the null test does not call this operator again.
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }

            return first.Equals(second);
        }

        public static bool operator !=(VelocitySourceComparable first, VelocitySourceComparable second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Through Compare, a null left side is less than any instance, and two nulls are neither
        /// less nor greater.
        /// </summary>
        public static bool operator <(VelocitySourceComparable first, VelocitySourceComparable second)
        {
            return (Compare(first, second) < 0);
        }

        public static bool operator >(VelocitySourceComparable first, VelocitySourceComparable second)
        {
            return (Compare(first, second) > 0);
        }
    }
}
