/*
 * Wraps a ParityType so it can show a localized name and be sorted and compared by its enum value,
 * with null treated as smaller than any instance.
 */
using System;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
  public class ParityComparable : IComparable, IComparable<ParityComparable>
  {
    public ParityComparable(ParityType parity)
    {
      Parity = parity;
    }

    public ParityType Parity { get; private set; }

    /// <summary>
    /// Looks up the localized text for None, Odd and Even; any other value, such as an undefined
    /// cast, yields an empty string rather than a fallback name.
    /// </summary>
    public string DisplayName
    {
      get
      {
        switch (Parity)
        {
          case ParityType.None:
            return Resources.FS950_Comparables_ParityComparable_NoneParity;

          case ParityType.Odd:
            return Resources.FS950_Comparables_ParityComparable_OddParity;

          case ParityType.Even:
            return Resources.FS950_Comparables_ParityComparable_EvenParity;

          default:
            return string.Empty;
        }
      }
    }

    #region IComparable Implementation

    /// <summary>
    /// A null argument returns 1, and a non-ParityComparable throws ArgumentException; otherwise
    /// the typed overload decides.
    /// </summary>
    public int CompareTo (object obj)
    {
      if (obj == null)
      {
        return 1;
      }

      ParityComparable comparableObj = obj as ParityComparable;
      if (comparableObj == null)
      {
        throw new ArgumentException ("A ParityComparable object is required for comparison.", "obj");
      }
      else
      {
        return CompareTo (comparableObj);
      }
    }

    #endregion IComparable Implementation

    #region IComparable<ParityComparable> Implementation
    /// <summary>
    /// The result is -1, 0 or 1, taken from the numeric order of Parity alone.
    /// </summary>
    public int CompareTo (ParityComparable other)
    {
      if ((object)other == null)
      {
        return 1;
      }
      if (Parity > other.Parity)
      {
        return 1;
      }
      if (Parity < other.Parity)
      {
        return -1;
      }
      return 0;
    }

    #endregion IComparable<ParityComparable> Implementation

    #region Public Static Comparison Methods

    /// <summary>
    /// Handles null on either side: the same reference or both null gives 0, only the first null
    /// gives -1, and only the second null gives 1 through CompareTo.
    /// </summary>
    public static int Compare(ParityComparable first, ParityComparable second)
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
    /// Two instances are equal when their Parity values match, which keeps Equals consistent with
    /// GetHashCode.
    /// </summary>
    public override bool Equals (object obj)
    {
      ParityComparable comparableObj = obj as ParityComparable;
      if ((object)comparableObj == null)
      {
        return false;
      }
      return CompareTo (comparableObj) == 0;
    }

    public override int GetHashCode()
    {
      return Parity.GetHashCode();
    }
    #endregion Object Method Overrides

    #region Comparison Operator Overloads

    /// <summary>
    /// The object casts keep these null checks from re-entering this operator.
    /// </summary>
    public static bool operator == (ParityComparable first, ParityComparable second)
    {
      if ((object)first == null)
      {
        return (object)second == null;
      }
      return first.Equals(second);
    }

    public static bool operator != (ParityComparable first, ParityComparable second)
    {
      return (first == second) == false;
    }

    /// <summary>
    /// Both ordering operators go through Compare, so null sorts below every instance.
    /// </summary>
    public static bool operator < (ParityComparable first, ParityComparable second)
    {
      return Compare(first, second) < 0;
    }

    public static bool operator > (ParityComparable first, ParityComparable second)
    {
      return Compare(first, second) > 0;
    }
    #endregion Comparison Operator Overloads
  }
}
