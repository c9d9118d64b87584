/*
 * Wraps a FloDarUltrasonicSensorType so a sensor type can be listed by name and sorted, compared
 * or hashed as an object. The typed CompareTo orders by the enum value; the untyped CompareTo,
 * Equals, the static Compare and the operators all reach it directly or through Equals, so they
 * agree. The text comes from the GetName extension on each read.
 */
using System;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.FS950.ExtensionMethods;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class FloDarTransducerTypeComparable : IComparable, IComparable<FloDarTransducerTypeComparable>
    {
        public FloDarTransducerTypeComparable(FloDarUltrasonicSensorType transducerType)
        {
            TransducerType = transducerType;
        }

        /// <summary>
        /// Set only in the constructor, so the sort key and hash stay fixed while the object is in
        /// a collection.
        /// </summary>
        public FloDarUltrasonicSensorType TransducerType { get; private set; }

        public string DisplayName
        {
            get
            {
                // Name comes from the GetName extension imported from ExtensionMethods, called on
                // every read.
                return TransducerType.GetName();
            }
        }

        /// <summary>
        /// Null sorts before this instance; an object of any other type throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            var other = obj as FloDarTransducerTypeComparable;
            if (other == null)
            {
                throw new ArgumentException("An eFloDarUSonicType Comparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }

        public int CompareTo(FloDarTransducerTypeComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Orders by the enum's numeric value, not by the name text.
            if (TransducerType > other.TransducerType)
            {
                return 1;
            }
            if (TransducerType < other.TransducerType)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The same reference or two nulls give 0, a null first argument gives -1, and a null
        /// second argument gives 1 through CompareTo.
        /// </summary>
        public static int Compare(FloDarTransducerTypeComparable first, FloDarTransducerTypeComparable second)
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
            var other = obj as FloDarTransducerTypeComparable;
            if (other == null)
            {
                return false;
            }
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// Equal instances hold the same enum value, so the cast gives them matching hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)TransducerType;
        }

        public static bool operator ==(FloDarTransducerTypeComparable first, FloDarTransducerTypeComparable second)
        {
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }
            return first.Equals(second);
        }

        public static bool operator !=(FloDarTransducerTypeComparable first, FloDarTransducerTypeComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(FloDarTransducerTypeComparable first, FloDarTransducerTypeComparable second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator >(FloDarTransducerTypeComparable first, FloDarTransducerTypeComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
