/*
 * Wraps one byte-sized quality setting so it can be listed by a localized name and still be
 * sorted, compared and hashed by its raw number. DisplayName turns 0 to 3 into resource strings
 * and writes any other byte out as digits. Every ordering and equality path ends in the CompareTo
 * that takes this type: the object overload, the static Compare, Equals and the relational
 * operators all route to it, and operator == hands non-null left operands to Equals. A null
 * instance sorts before any non-null one.
 */
using System;
using System.Globalization;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class AV9000QualityParamComparable : IComparable, IComparable<AV9000QualityParamComparable>
    {
        public AV9000QualityParamComparable(byte qualityParam)
        {
            QualityParam = qualityParam;
        }

        /// <summary>
        /// Only the constructor assigns this value, so the hash built from it stays fixed while the
        /// object sits in a set or dictionary.
        /// </summary>
        public byte QualityParam { get; private set; }

        public string DisplayName
        {
            get
            {
                // Bytes above 3 reach the default branch; for example 7 is shown as the text 7,
                // formatted for the current UI culture.
                switch (QualityParam)
                {
                    case 0:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000QualityParamComparable_Bins;
                    case 1:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000QualityParamComparable_Score;
                    case 2:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000QualityParamComparable_SCR_db;
                    case 3:
                        return Infrastructure.Properties.Resources.FL900_Comparables_AV9000QualityParamComparable_SNR_db;
                    default:
                        return QualityParam.ToString(CultureInfo.CurrentUICulture);
                }
            }
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            // A null argument counts as smaller, so this instance sorts after it, as IComparable
            // expects.
            if (obj == null)
            {
                return 1;
            }
            // An object of any other type gives null from the as cast and is rejected below
            // instead of being ordered.
            AV9000QualityParamComparable other = obj as AV9000QualityParamComparable;
            if (other == (AV9000QualityParamComparable)null)
            {
                throw new ArgumentException(
                    "A QualityParamComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }
        #endregion

        #region Implementation of IComparable<in AV9000QualityParamComparable>

        public int CompareTo(AV9000QualityParamComparable other)
        {
            // This null test goes through the overloaded operator ==, which tests references as
            // object first, so it does not loop back into CompareTo.
            if (other == (AV9000QualityParamComparable)null) return 1;
            // Plain numeric order on the byte: a value of 1 compared with 3 returns -1.
            if (QualityParam > other.QualityParam) return 1;
            if (QualityParam < other.QualityParam) return -1;
            return 0;
        }

        #endregion

        #region Static Comparable methods and operators

        public static int Compare(AV9000QualityParamComparable first, AV9000QualityParamComparable second)
        {
            // Two nulls, or two instances holding the same byte, stop here with 0; a null first
            // beside a non-null second then gets -1.
            if (first == second) return 0;
            if (first == (AV9000QualityParamComparable)null) return -1;
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            AV9000QualityParamComparable compare = obj as AV9000QualityParamComparable;
            // Null or a different type gives false here rather than an exception.
            if (compare == (AV9000QualityParamComparable)null)
                return false;
            return (CompareTo(compare) == 0);
        }

        public override int GetHashCode()
        {
            // The byte itself is the hash, so equal values give equal hashes and distinct values,
            // at most 256 of them, never collide.
            return ((byte)QualityParam);
        }

        public static bool operator ==(AV9000QualityParamComparable first, AV9000QualityParamComparable second)
        {
            // The object cast compares references, so a null left side is handled without calling
            // Equals on it.
            if ((object)first == null)
                return ((object)second == null);
            return first.Equals(second);
        }

        public static bool operator !=(AV9000QualityParamComparable first, AV9000QualityParamComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(AV9000QualityParamComparable first, AV9000QualityParamComparable second)
        {
            // Going through Compare lets either side be null: null < x is true, and null < null is
            // false.
            return (Compare(first, second) < 0);
        }

        public static bool operator >(AV9000QualityParamComparable first, AV9000QualityParamComparable second)
        {
            return (Compare(first, second) > 0);
        }
        #endregion
    }
}
