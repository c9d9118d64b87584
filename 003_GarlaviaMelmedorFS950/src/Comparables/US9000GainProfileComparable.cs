/*
 * Wraps a US9000 gain profile enum value so it can be sorted, compared and shown by name. Every
 * comparison, the equality test and the hash use the enum's numeric value, so instances holding
 * the same profile are equal and sort together. The static Compare and the < and > operators
 * accept nulls and rank null below any instance. The instance CompareTo methods rank any instance
 * above a null argument.
 */
using System;
using Garlavia.Melmedor.FS950.ExtensionMethods;

using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class US9000GainProfileComparable : IComparable, IComparable<US9000GainProfileComparable>
    {
        public US9000GainProfileComparable(Us9000GainProfileType gainProfileType)
        {
            GainProfileType = gainProfileType;
        }

        public Us9000GainProfileType GainProfileType { get; private set; }

        public string DisplayName
        {
            get
            {
                return GainProfileType.GetName();
            }
        }

        #region IComparable Members
        /// <summary>
        /// A null argument ranks this instance higher, and a non-matching type throws
        /// ArgumentException. Otherwise the work is passed to the typed overload.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            var glpFirst = obj as US9000GainProfileComparable;

            if (glpFirst == null)
            {
                throw new ArgumentException("An US9000 GainProfile Comparable object is required for comparison.", "obj");
            }

            return CompareTo(glpFirst);
        }
        #endregion
        #region IComparable<T> Members
        /// <summary>
        /// A profile with a lower enum value sorts first, and equal profiles return 0.
        /// </summary>
        public int CompareTo(US9000GainProfileComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            if (this.GainProfileType > other.GainProfileType)
            {
                return 1;
            }

            if (this.GainProfileType < other.GainProfileType)
            {
                return -1;
            }

            return 0;
        }
        #endregion


        public static int Compare(US9000GainProfileComparable first, US9000GainProfileComparable second)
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
        /// Returns false for null or any other type. The == null check goes through the overloaded
        /// operator, which ends at ReferenceEquals after one Equals(null) call.
        /// </summary>
        public override bool Equals(object obj)
        {
            var glpFirst = obj as US9000GainProfileComparable;
            if (glpFirst == null)
            {
                return false;
            }

            return (CompareTo(glpFirst) == 0);
        }

        /// <summary>
        /// Equal instances hold the same profile, so this hash stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)GainProfileType;
        }

        public static bool operator ==(US9000GainProfileComparable first, US9000GainProfileComparable second)
        {
            // ReferenceEquals keeps the null test from calling this operator again.
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }

            return first.Equals(second);
        }

        public static bool operator !=(US9000GainProfileComparable first, US9000GainProfileComparable second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Through Compare, a null left side is less than any instance, while two nulls are neither
        /// less nor greater.
        /// </summary>
        public static bool operator <(US9000GainProfileComparable first, US9000GainProfileComparable second)
        {
            return (Compare(first, second) < 0);
        }

        public static bool operator >(US9000GainProfileComparable first, US9000GainProfileComparable second)
        {
            return (Compare(first, second) > 0);
        }
    }
}
