/*
 * Holds a sampler pacing flow source as a byte restricted to 0 to 4, gives it a localized label
 * and orders or matches instances by that byte. The constructor turns every out-of-range input
 * into 0, and DisplayName shows 0 as the disabled string, so any unknown source becomes disabled.
 * The typed CompareTo holds the ordering rule and is reached from the object overload, the static
 * Compare, Equals and the operators, with operator == resolving nulls first. Null instances sort
 * before real ones.
 */
using System;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class SamplerPacingFlowSourceComparable : IComparable, IComparable<SamplerPacingFlowSourceComparable>
    {
        public SamplerPacingFlowSourceComparable(byte flowSource)
        {
            // Inputs of 5 or more are stored as 0; for example 7 becomes 0, so new(7) and new(0)
            // compare equal and both show as disabled.
            FlowSource = (flowSource < 5) ? flowSource : (byte)0;
        }

        /// <summary>
        /// Because of the clamp in the constructor, this always holds a value from 0 to 4.
        /// </summary>
        public byte FlowSource { get; private set; }

        public string DisplayName
        {
            get
            {
                // After the clamp only 0 can reach the default branch, which shows the disabled
                // label.
                switch (FlowSource)
                {
                    case 1:
                        return Infrastructure.Properties.Resources.FL900_Comparables_SamplerPacingFlowSource_SensorPort1;
                    case 2:
                        return Infrastructure.Properties.Resources.FL900_Comparables_SamplerPacingFlowSource_SensorPort2;
                    case 3:
                        return Infrastructure.Properties.Resources.FL900_Comparables_SamplerPacingFlowSource_SensorPort3;
                    case 4:
                        return Infrastructure.Properties.Resources.FL900_Comparables_SamplerPacingFlowSource_SensorPort4;
                    default:
                        return Infrastructure.Properties.Resources.FL900_Comparables_SamplerPacingFlowSource_Disabled;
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
            // Other types come back as null from the as cast and are rejected with an
            // ArgumentException.
            SamplerPacingFlowSourceComparable other = obj as SamplerPacingFlowSourceComparable;
            if (other == (SamplerPacingFlowSourceComparable)null)
            {
                throw new ArgumentException(
                    "A SamplerPacingFlowSourceComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }
        #endregion

        #region Implementation of IComparable<in SamplerPacingFlowSourceComparable>

        public int CompareTo(SamplerPacingFlowSourceComparable other)
        {
            // This goes through the overloaded operator ==, which tests references as object and
            // does not re-enter CompareTo.
            if (other == (SamplerPacingFlowSourceComparable)null) return 1;
            // Numeric byte order, so disabled (0) sorts before sensor port 1 through 4.
            if (FlowSource > other.FlowSource) return 1;
            if (FlowSource < other.FlowSource) return -1;
            return 0;
        }

        #endregion

        #region Static Comparable methods and operators

        public static int Compare(SamplerPacingFlowSourceComparable first, SamplerPacingFlowSourceComparable second)
        {
            // Equal stored bytes, including clamped ones, or two nulls give 0; a lone null first
            // gives -1 next.
            if (first == second) return 0;
            if (first == (SamplerPacingFlowSourceComparable)null) return -1;
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            SamplerPacingFlowSourceComparable compare = obj as SamplerPacingFlowSourceComparable;
            // Null or another type gives false instead of an exception.
            if (compare == (SamplerPacingFlowSourceComparable)null)
                return false;
            return (CompareTo(compare) == 0);
        }

        public override int GetHashCode()
        {
            // Hashing by the stored, already clamped byte keeps the hash consistent with Equals,
            // so at most five hash values occur.
            return ((byte)FlowSource);
        }

        public static bool operator ==(SamplerPacingFlowSourceComparable first, SamplerPacingFlowSourceComparable second)
        {
            // Testing as object avoids calling Equals on a null left side.
            if ((object)first == null)
                return ((object)second == null);
            return first.Equals(second);
        }

        public static bool operator !=(SamplerPacingFlowSourceComparable first, SamplerPacingFlowSourceComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(SamplerPacingFlowSourceComparable first, SamplerPacingFlowSourceComparable second)
        {
            // Compare accepts nulls, so null < x is true and x < null is false.
            return (Compare(first, second) < 0);
        }

        public static bool operator >(SamplerPacingFlowSourceComparable first, SamplerPacingFlowSourceComparable second)
        {
            return (Compare(first, second) > 0);
        }
        #endregion
    }
}
