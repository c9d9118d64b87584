/*
 * Wraps a ProfileMethodType to give it a localized display name and value-based ordering, equality
 * and hashing. The comparison members repeat one pattern, in which null sorts below any instance
 * and only the enum value is compared.
 */
using System;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Comparables
{
  public class ProfileMethodComparable : IComparable, IComparable<ProfileMethodComparable>
  {
    public ProfileMethodComparable(ProfileMethodType profileMethod)
    {
      ProfileMethod = profileMethod;
    }

    public ProfileMethodType ProfileMethod { get; private set; }

    /// <summary>
    /// Five members have resource strings. Any other value, including one cast from an undefined
    /// number, leaves the switch and falls back to the enum's ToString, which gives the member name
    /// or the bare number.
    /// </summary>
    public string DisplayName
    {
      get
      {
        switch(ProfileMethod)
        {
          case ProfileMethodType.KnownVelocity:
            return Resources.FS950_Comparables_ProfileMethodComparable_KnownVelocity;

          case ProfileMethodType._9xVMax:
            return Resources.FS950_Comparables_ProfileMethodComparable_9xVMax;

          case ProfileMethodType._4:
            return Resources.FS950_Comparables_ProfileMethodComparable_4;

          case ProfileMethodType._2_4_8:
            return Resources.FS950_Comparables_ProfileMethodComparable_2_4_8;

          case ProfileMethodType.None:
            return Resources.FS950_Comparables_ProfileMethodComparable_None;
        }
        return ProfileMethod.ToString();
      }
    }

    #region IComparable Implementation

    /// <summary>
    /// A null argument returns 1; any object that is not a ProfileMethodComparable throws
    /// ArgumentException.
    /// </summary>
    public int CompareTo (object obj)
    {
      if (obj == null)
      {
        return 1;
      }

      ProfileMethodComparable comparableObj = obj as ProfileMethodComparable;
      if (comparableObj == null)
      {
        throw new ArgumentException ("A ProfileMethodComparable object is required for comparison.", "obj");
      }
      else
      {
        return CompareTo (comparableObj);
      }
    }

    #endregion IComparable Implementation

    #region IComparable<ProfileMethodComparable> Implementation
    /// <summary>
    /// Orders on the underlying value of ProfileMethod, so list order follows the enum's numbers,
    /// not the display names.
    /// </summary>
    public int CompareTo (ProfileMethodComparable other)
    {
      if ((object)other == null)
      {
        return 1;
      }
      if (ProfileMethod > other.ProfileMethod)
      {
        return 1;
      }
      if (ProfileMethod < other.ProfileMethod)
      {
        return -1;
      }
      return 0;
    }

    #endregion IComparable<ProfileMethodComparable> Implementation

    #region Public Static Comparison Methods

    /// <summary>
    /// Accepts null: the same reference or both null gives 0, a null first gives -1, and a null
    /// second gives 1 through CompareTo.
    /// </summary>
    public static int Compare(ProfileMethodComparable first, ProfileMethodComparable second)
    {
      if ((object)first == (object)second) // ReferenceEquals
      {
        return 0;
      }
      if ((object)first == null)
      {
        return -1;
      }
      return first.CompareTo(second);
    }

    #endregion Public Static Comparison Methods

    #region Object Method Overrides

    /// <summary>
    /// Equal exactly when CompareTo returns 0, that is, when both hold the same ProfileMethod;
    /// GetHashCode hashes that value, so equal instances share a hash.
    /// </summary>
    public override bool Equals (object obj)
    {
      ProfileMethodComparable comparableObj = obj as ProfileMethodComparable;
      if ((object)comparableObj == null)
      {
        return false;
      }
      return CompareTo (comparableObj) == 0;
    }

    public override int GetHashCode()
    {
      return ProfileMethod.GetHashCode();
    }
    #endregion Object Method Overrides

    #region Comparison Operator Overloads

    /// <summary>
    /// The casts to object compare references, avoiding recursion into this overload; two nulls are
    /// equal, and a single null is not equal to anything.
    /// </summary>
    public static bool operator == (ProfileMethodComparable first, ProfileMethodComparable second)
    {
      if ((object)first == null)
      {
        return (object)second == null;
      }
      return first.Equals(second);
    }

    /// <summary>
    /// Defined by negating ==, so both operators always agree, including on null.
    /// </summary>
    public static bool operator != (ProfileMethodComparable first, ProfileMethodComparable second)
    {
      return (first == second) == false;
    }

    /// <summary>
    /// Uses Compare, so a null left operand is accepted instead of throwing.
    /// </summary>
    public static bool operator < (ProfileMethodComparable first, ProfileMethodComparable second)
    {
      return Compare(first, second) < 0;
    }

    public static bool operator > (ProfileMethodComparable first, ProfileMethodComparable second)
    {
      return Compare(first, second) > 0;
    }
    #endregion Comparison Operator Overloads
  }
}
