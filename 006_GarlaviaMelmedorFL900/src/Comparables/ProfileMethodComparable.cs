/*
 * Gives a ProfileMethodType value a localized display name and orders or matches instances by the
 * enum's underlying number. Five named members map to resource strings; any other value falls back
 * to the enum's own ToString. The typed CompareTo holds the ordering rule, and the object
 * overload, the static Compare, Equals and the operators reach it, with operator == resolving
 * nulls itself before it calls Equals. Nulls sort before real instances.
 */
using System;

namespace Garlavia.Melmedor.FL900.Comparables
{
    public class ProfileMethodComparable : IComparable, IComparable<ProfileMethodComparable>
    {
        public ProfileMethodComparable(ProfileMethodType profileMethod)
        {
            ProfileMethod = profileMethod;
        }

        /// <summary>
        /// Only the constructor sets this, so equality and hashing stay fixed for the object's
        /// lifetime.
        /// </summary>
        public ProfileMethodType ProfileMethod { get; private set; }

        public string DisplayName
        {
            get
            {
                // The order of these cases has no effect on sorting, which uses the enum's numeric
                // values in CompareTo.
                switch (ProfileMethod)
                {
                    case ProfileMethodType.KnownVelocity:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ProfileMethodComparable_KnownVelocity;
                    case ProfileMethodType._9xVMax:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ProfileMethodComparable_9xVMax;
                    case ProfileMethodType._4:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ProfileMethodComparable_4;
                    case ProfileMethodType._2_4_8:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ProfileMethodComparable_2_4_8;
                    case ProfileMethodType.None:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ProfileMethodComparable_None;
                    default:
                        // For an enum value with no defined name, ToString produces its number, so
                        // a cast value such as 42 displays as 42.
                        return ProfileMethod.ToString();
                }
            }
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // Null counts as smaller, so a positive result is returned.
                return 1;
            }
            // The as cast gives null for other types, and those are rejected with an
            // ArgumentException below.
            ProfileMethodComparable other = obj as ProfileMethodComparable;
            if (other == (ProfileMethodComparable)null)
            {
                throw new ArgumentException(
                    "A ProfileMethodComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }
        #endregion

        #region Implementation of IComparable<in ProfileMethodComparable>

        public int CompareTo(ProfileMethodComparable other)
        {
            // Going through the overloaded operator == here does not recurse, because that
            // operator tests references as object first.
            if (other == (ProfileMethodComparable)null) return 1;
            // Comparison is on the underlying enum numbers, so two methods sort by their numeric
            // codes, not their labels.
            if (ProfileMethod > other.ProfileMethod) return 1;
            if (ProfileMethod < other.ProfileMethod) return -1;
            return 0;
        }

        #endregion

        #region Static Comparable methods and operators

        public static int Compare(ProfileMethodComparable first, ProfileMethodComparable second)
        {
            // Both null or the same method returns 0; a lone null first returns -1 next.
            if (first == second) return 0;
            if (first == (ProfileMethodComparable)null) return -1;
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            ProfileMethodComparable compare = obj as ProfileMethodComparable;
            // Returns false for null or a foreign type rather than throwing.
            if (compare == (ProfileMethodComparable)null)
                return false;
            return (CompareTo(compare) == 0);
        }

        public override int GetHashCode()
        {
            // The enum's integer value serves as the hash, consistent with value-based Equals.
            return ((int)ProfileMethod);
        }

        public static bool operator ==(ProfileMethodComparable first, ProfileMethodComparable second)
        {
            // The object cast avoids invoking Equals on a null reference.
            if ((object)first == null)
                return ((object)second == null);
            return first.Equals(second);
        }

        public static bool operator !=(ProfileMethodComparable first, ProfileMethodComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(ProfileMethodComparable first, ProfileMethodComparable second)
        {
            // Using Compare lets null appear on either side without an exception.
            return (Compare(first, second) < 0);
        }

        public static bool operator >(ProfileMethodComparable first, ProfileMethodComparable second)
        {
            return (Compare(first, second) > 0);
        }
        #endregion
    }
}
