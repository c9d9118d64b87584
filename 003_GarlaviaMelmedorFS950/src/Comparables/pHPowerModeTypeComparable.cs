/*
 * Gives a pHPowerModeType a localized display name and makes instances comparable, equatable and
 * hashable by that enum value. The comparison members form one chain: the ordering operators call
 * Compare, Compare calls CompareTo, and Equals relies on CompareTo returning 0.
 */
using System;
using System.Globalization;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
  public class pHPowerModeTypeComparable : IComparable, IComparable<pHPowerModeTypeComparable>
  {
    public pHPowerModeTypeComparable (pHPowerModeType phPowerModeType)
    {
      pHPowerModeType = phPowerModeType;
    }

    public pHPowerModeType pHPowerModeType { get; private set; }

    /// <summary>
    /// PowerCycled and AlwaysOn use resource strings; any other value falls back to the enum's
    /// ToString, which gives the member name, or the bare number for an undefined cast.
    /// </summary>
    public string DisplayName
    {
      get
      {
        switch (pHPowerModeType)
        {
          case pHPowerModeType.PowerCycled:
            return Resources.FS950_Comparables_pHPowerModeTypeComparable_pHPowerModeType_PowerCycled;
          case pHPowerModeType.AlwaysOn:
            return Resources.FS950_Comparables_pHPowerModeTypeComparable_pHPowerModeType_AlwaysOn;
          default:
            return pHPowerModeType.ToString(CultureInfo.CurrentUICulture); // Attempt to provided an un-internationalized version of the underlying id
        }
      }
    }

    #region IComparable Implementation

    /// <summary>
    /// A null argument returns 1; an argument of a different type throws ArgumentException.
    /// </summary>
    public int CompareTo (object obj)
    {
      if (obj == null)
      {
        return 1;
      }

      pHPowerModeTypeComparable comparableObj = obj as pHPowerModeTypeComparable;
      if (comparableObj == null)
      {
        throw new ArgumentException ("A PowerMode Type Comparable object is required for comparison.", "obj");
      }
      else
      {
        return CompareTo (comparableObj);
      }
    }

    #endregion IComparable Implementation

    #region IComparable<pHPowerModeTypeComparable> Implementation

    /// <summary>
    /// Orders by the underlying number of pHPowerModeType only.
    /// </summary>
    public int CompareTo (pHPowerModeTypeComparable other)
    {
      if ((object)other == null)
      {
        return 1;
      }
      if (pHPowerModeType > other.pHPowerModeType)
      {
        return 1;
      }
      if (pHPowerModeType < other.pHPowerModeType)
      {
        return -1;
      }
      return 0;
    }

    #endregion IComparable<pHPowerModeTypeComparable> Implementation

    #region Public Static Comparison Methods

    /// <summary>
    /// The same reference or both null gives 0, a null first gives -1, and a null second reaches
    /// CompareTo, which returns 1.
    /// </summary>
    public static int Compare(pHPowerModeTypeComparable first, pHPowerModeTypeComparable second)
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
    /// Null, or any object that is not this type, is unequal; otherwise two instances are equal
    /// when their power modes match.
    /// </summary>
    public override bool Equals (object obj)
    {
      pHPowerModeTypeComparable comparableObj = obj as pHPowerModeTypeComparable;
      if ((object)comparableObj == null)
      {
        return false;
      }
      return CompareTo (comparableObj) == 0;
    }

    /// <summary>
    /// Hashes the same value that Equals compares, so equal instances hash alike.
    /// </summary>
    public override int GetHashCode()
    {
      return pHPowerModeType.GetHashCode();
    }
    #endregion Object Method Overrides

    #region Comparison Operator Overloads

    /// <summary>
    /// The object casts keep these null checks as reference tests instead of calls to this
    /// overload.
    /// </summary>
    public static bool operator == (pHPowerModeTypeComparable first, pHPowerModeTypeComparable second)
    {
      if ((object)first == null)
      {
        return (object)second == null;
      }
      return first.Equals(second);
    }

    public static bool operator != (pHPowerModeTypeComparable first, pHPowerModeTypeComparable second)
    {
      return (first == second) == false;
    }

    public static bool operator < (pHPowerModeTypeComparable first, pHPowerModeTypeComparable second)
    {
      return Compare(first, second) < 0;
    }

    /// <summary>
    /// Through Compare, null &gt; anything is false, and any instance &gt; null is true.
    /// </summary>
    public static bool operator > (pHPowerModeTypeComparable first, pHPowerModeTypeComparable second)
    {
      return Compare(first, second) > 0;
    }
    #endregion Comparison Operator Overloads
  }
}
