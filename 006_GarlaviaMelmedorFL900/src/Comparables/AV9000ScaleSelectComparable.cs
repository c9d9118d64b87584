/*
 * Holds a byte scale selection, gives it a localized display name and orders or matches instances
 * by that byte alone. Values 0 to 3 have named resource strings; any other value is written as
 * plain digits. The object overload of CompareTo, the static Compare, Equals and the < and >
 * operators all end in the typed CompareTo, while operator == settles nulls itself and leaves the
 * rest to Equals. Null instances sort first.
 */
using System;
using System.Globalization;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class AV9000ScaleSelectComparable : IComparable, IComparable<AV9000ScaleSelectComparable>
    {
        public AV9000ScaleSelectComparable(byte scaleSelect)
        {
            ScaleSelect = scaleSelect;
        }

        /// <summary>
        /// Set only in the constructor, which keeps GetHashCode stable for the life of the object.
        /// </summary>
        public byte ScaleSelect { get; private set; }

        public string DisplayName
        {
            get
            {
                // Nothing limits the byte, so a value such as 9 falls through to the default and
                // shows as 9 in the current UI culture.
                switch (ScaleSelect)
                {
                    case 0:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000ScaleSelectComparable_Best_Scale;
                    case 1:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000ScaleSelectComparable_Scale_3;
                    case 2:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000ScaleSelectComparable_Scale_4;
                    case 3:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000ScaleSelectComparable_Scale_5;
                    default:
                        return ScaleSelect.ToString(CultureInfo.CurrentUICulture);
                }
            }
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Null sorts before every instance, so comparing against it returns 1.
            if (obj == null)
            {
                return 1;
            }
            // The as cast yields null for a foreign type, which then raises the ArgumentException
            // below.
            AV9000ScaleSelectComparable other = obj as AV9000ScaleSelectComparable;
            if (other == (AV9000ScaleSelectComparable)null)
            {
                throw new ArgumentException(
                    "A Scale Select Comparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }
        #endregion

        #region Implementation of IComparable<in AV9000ScaleSelectComparable>

        public int CompareTo(AV9000ScaleSelectComparable other)
        {
            // The null check uses the overloaded operator ==; its object casts stop the call from
            // coming back here.
            if (other == (AV9000ScaleSelectComparable)null) return 1;
            // Ordering is numeric: scale select 2 against 0 gives 1.
            if (ScaleSelect > other.ScaleSelect) return 1;
            if (ScaleSelect < other.ScaleSelect) return -1;
            return 0;
        }

        #endregion

        #region Static Comparable methods and operators

        public static int Compare(AV9000ScaleSelectComparable first, AV9000ScaleSelectComparable second)
        {
            // Equal bytes or a pair of nulls give 0 here; if only the first is null, the next line
            // returns -1.
            if (first == second) return 0;
            if (first == (AV9000ScaleSelectComparable)null) return -1;
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            AV9000ScaleSelectComparable compare = obj as AV9000ScaleSelectComparable;
            // A null or wrong-typed argument makes Equals false, not an exception.
            if (compare == (AV9000ScaleSelectComparable)null)
                return false;
            return (CompareTo(compare) == 0);
        }

        public override int GetHashCode()
        {
            // Hashing by the byte keeps equal instances in the same bucket, as Equals requires.
            return ((byte)ScaleSelect);
        }

        public static bool operator ==(AV9000ScaleSelectComparable first, AV9000ScaleSelectComparable second)
        {
            // The null test is done on object references so that Equals is never called on a null
            // left side.
            if ((object)first == null)
                return ((object)second == null);
            return first.Equals(second);
        }

        public static bool operator !=(AV9000ScaleSelectComparable first, AV9000ScaleSelectComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(AV9000ScaleSelectComparable first, AV9000ScaleSelectComparable second)
        {
            // Compare accepts nulls, so null > x is false and x > null is true.
            return (Compare(first, second) < 0);
        }

        public static bool operator >(AV9000ScaleSelectComparable first, AV9000ScaleSelectComparable second)
        {
            return (Compare(first, second) > 0);
        }
        #endregion
    }
}
