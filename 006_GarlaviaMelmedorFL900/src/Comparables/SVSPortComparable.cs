/*
 * Wraps a TNBLDataSource.eDataSourceID so it can serve as a selectable port entry with a readable
 * name and value-based ordering. Only four port values show their own name through the GetName
 * extension; every other value shows the name of Uninitialized. Ordering and equality still use
 * the raw enum number in the typed CompareTo, reached from the object overload, Compare, Equals
 * and the operators, so instances that display alike may still differ. Null instances sort first.
 */
using System;

using Garlavia.Melmedor.FL900.ExtensionMethods;

using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class SVSPortComparable : IComparable, IComparable<SVSPortComparable>
    {
        public SVSPortComparable(TNBLDataSource.eDataSourceID svsPort)
        {
            SVSPort = svsPort;
        }

        /// <summary>
        /// Set once by the constructor; any enum value is accepted, not only the four port values.
        /// </summary>
        public TNBLDataSource.eDataSourceID SVSPort { get; private set; }

        public string DisplayName
        {
            get
            {
                // Values outside the four ports display as Uninitialized yet keep their own number
                // for comparison, so two such instances can look the same and still be unequal.
                switch (SVSPort)
                {
                    case TNBLDataSource.eDataSourceID.SVS900ePort0:
                    case TNBLDataSource.eDataSourceID.SVS900ePort1:
                    case TNBLDataSource.eDataSourceID.SVS900ePort2:
                    case TNBLDataSource.eDataSourceID.SVS900ePort3:
                        return SVSPort.GetName();
                    default:
                        return TNBLDataSource.eDataSourceID.Uninitialized.GetName();
                }
            }
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // Null counts as the smaller side, giving 1.
                return 1;
            }
            // A non-matching type turns into null here and is rejected with an ArgumentException.
            SVSPortComparable other = obj as SVSPortComparable;
            if (other == (SVSPortComparable)null)
            {
                throw new ArgumentException(
                    "A SVS Port Comparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }
        #endregion

        #region Implementation of IComparable<in SVSPortComparable>

        public int CompareTo(SVSPortComparable other)
        {
            // The null test relies on the overloaded operator ==, which checks references as
            // object and so does not call back here.
            if (other == (SVSPortComparable)null) return 1;
            // Numeric order on the underlying enum values, regardless of how each shows in
            // DisplayName.
            if (SVSPort > other.SVSPort) return 1;
            if (SVSPort < other.SVSPort) return -1;
            return 0;
        }

        #endregion

        #region Static Comparable methods and operators

        public static int Compare(SVSPortComparable first, SVSPortComparable second)
        {
            // Two nulls or equal ports give 0; a lone null first gives -1 on the next line.
            if (first == second) return 0;
            if (first == (SVSPortComparable)null) return -1;
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            SVSPortComparable compare = obj as SVSPortComparable;
            // Null or an unrelated type gives false rather than an exception.
            if (compare == (SVSPortComparable)null)
                return false;
            return (CompareTo(compare) == 0);
        }

        public override int GetHashCode()
        {
            // The enum's integer value is used as the hash, matching Equals, which also works on
            // the raw value.
            return ((int)SVSPort);
        }

        public static bool operator ==(SVSPortComparable first, SVSPortComparable second)
        {
            // The object cast keeps a null left side from reaching Equals.
            if ((object)first == null)
                return ((object)second == null);
            return first.Equals(second);
        }

        public static bool operator !=(SVSPortComparable first, SVSPortComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(SVSPortComparable first, SVSPortComparable second)
        {
            // Built on Compare, so null < x is true for any real instance.
            return (Compare(first, second) < 0);
        }

        public static bool operator >(SVSPortComparable first, SVSPortComparable second)
        {
            return (Compare(first, second) > 0);
        }
        #endregion
    }
}
