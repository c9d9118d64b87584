/*
 * Wraps a pHAcFrequencyType so it carries a localized name and is sorted and compared only by that
 * enum value, with null sorting below any instance.
 */
using System;
using System.Globalization;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
  public class pHAcFrequencyTypeComparable : IComparable, IComparable<pHAcFrequencyTypeComparable>
  {
    public pHAcFrequencyTypeComparable (pHAcFrequencyType phAcFrequencyType)
    {
      pHAcFrequencyType = phAcFrequencyType;
    }

    public pHAcFrequencyType pHAcFrequencyType { get; private set; }

    /// <summary>
    /// Hz60 and Hz50 have resource strings. Any other value falls back to Enum.ToString, which
    /// gives the member name, or the number for an undefined value.
    /// </summary>
    public string DisplayName
    {
      get
      {
        switch (pHAcFrequencyType)
        {
          case pHAcFrequencyType.Hz60:
            return Resources.FS950_Comparables_pHAcFrequencyTypeComparable_pHAcFrequencyType_Hz60;
          case pHAcFrequencyType.Hz50:
            return Resources.FS950_Comparables_pHAcFrequencyTypeComparable_pHAcFrequencyType_Hz50;
          default:
            return pHAcFrequencyType.ToString(CultureInfo.CurrentUICulture); // Attempt to provided an un-internationalized version of the underlying id
        }
      }
    }

    #region IComparable Implementation

    /// <summary>
    /// A null argument returns 1; an object that is not a pHAcFrequencyTypeComparable throws
    /// ArgumentException.
    /// </summary>
    public int CompareTo (object obj)
    {
      if (obj == null)
      {
        return 1;
      }

      pHAcFrequencyTypeComparable comparableObj = obj as pHAcFrequencyTypeComparable;
      if (comparableObj == null)
      {
        throw new ArgumentException ("A AcFrequency Type Comparable object is required for comparison.", "obj");
      }
      else
      {
        return CompareTo (comparableObj);
      }
    }

    #endregion IComparable Implementation

    #region IComparable<pHAcFrequencyTypeComparable> Implementation

    /// <summary>
    /// Returns -1, 0 or 1 from the numeric order of the wrapped frequency type.
    /// </summary>
    public int CompareTo (pHAcFrequencyTypeComparable other)
    {
      if ((object)other == null)
      {
        return 1;
      }
      if (pHAcFrequencyType > other.pHAcFrequencyType)
      {
        return 1;
      }
      if (pHAcFrequencyType < other.pHAcFrequencyType)
      {
        return -1;
      }
      return 0;
    }

    #endregion IComparable<pHAcFrequencyTypeComparable> Implementation

    #region Public Static Comparison Methods

    /// <summary>
    /// Accepts null: the same reference or both null gives 0, a null first gives -1, and a null
    /// second gives 1 through CompareTo.
    /// </summary>
    public static int Compare(pHAcFrequencyTypeComparable first, pHAcFrequencyTypeComparable second)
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
    /// Equal when both wrap the same frequency type, which keeps Equals in step with GetHashCode.
    /// </summary>
    public override bool Equals (object obj)
    {
      pHAcFrequencyTypeComparable comparableObj = obj as pHAcFrequencyTypeComparable;
      if ((object)comparableObj == null)
      {
        return false;
      }
      return CompareTo (comparableObj) == 0;
    }

    public override int GetHashCode()
    {
      return pHAcFrequencyType.GetHashCode();
    }
    #endregion Object Method Overrides

    #region Comparison Operator Overloads

    /// <summary>
    /// The object casts compare references, so these null checks do not re-enter this operator.
    /// </summary>
    public static bool operator == (pHAcFrequencyTypeComparable first, pHAcFrequencyTypeComparable second)
    {
      if ((object)first == null)
      {
        return (object)second == null;
      }
      return first.Equals(second);
    }

    /// <summary>
    /// Negates ==, so the two operators agree on every input, nulls included.
    /// </summary>
    public static bool operator != (pHAcFrequencyTypeComparable first, pHAcFrequencyTypeComparable second)
    {
      return (first == second) == false;
    }

    /// <summary>
    /// Routed through Compare, so a null operand sorts lowest instead of throwing.
    /// </summary>
    public static bool operator < (pHAcFrequencyTypeComparable first, pHAcFrequencyTypeComparable second)
    {
      return Compare(first, second) < 0;
    }

    public static bool operator > (pHAcFrequencyTypeComparable first, pHAcFrequencyTypeComparable second)
    {
      return Compare(first, second) > 0;
    }
    #endregion Comparison Operator Overloads
  }
}
