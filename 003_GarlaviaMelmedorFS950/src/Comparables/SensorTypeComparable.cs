/*
 * Wraps a SensorType so it can be listed under a localized name and sorted, compared and hashed by
 * the enum value alone. Construction only stores the value; the display text is looked up on each
 * read.
 */
using System;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
  public class SensorTypeComparable : IComparable, IComparable<SensorTypeComparable>
  {
    public SensorTypeComparable(SensorType sensorType)
    {
      SensorType = sensorType;
    }

    public SensorType SensorType { get; private set; }

    /// <summary>
    /// Eleven members have their own resource strings; any other value, including one cast from an
    /// undefined number, gets the unknown-sensor text.
    /// </summary>
    public string DisplayName
    {
      get
      {
        switch (SensorType)
        {
          case SensorType.AV9000:
            return Resources.Infrastructure_ExtensionMethods_SensorType_AV9000Name;
          case SensorType.FloDar:
            return Resources.Infrastructure_ExtensionMethods_SensorType_FloDarName;
          case SensorType.InProcessOfDetecting:
            return Resources.Infrastructure_ExtensionMethods_SensorType_InProcessOfDetecting;
          case SensorType.Logger:
            return Resources.Infrastructure_ExtensionMethods_SensorType_LoggerName;
          case SensorType.NotDetected:
            return Resources.Infrastructure_ExtensionMethods_SensorType_NotDetected;
          case SensorType.SVS:
            return Resources.Infrastructure_ExtensionMethods_SensorType_SVSName;
          case SensorType.Tote3:
            return Resources.Infrastructure_ExtensionMethods_SensorType_Tote3Name;
          case SensorType.US9000:
            return Resources.Infrastructure_ExtensionMethods_SensorType_US9000Name;
          case SensorType.pH:
            return Resources.Infrastructure_ExtensionMethods_SensorType_pHName;
          case SensorType.IO9000:
            return Resources.Infrastructure_ExtensionMethods_SensorType_IO9000Name;
          case SensorType.BL900:
            return Resources.Infrastructure_ExtensionMethods_SensorType_BL900Name;
          default:
            return Resources.Infrastructure_ExtensionMethods_SensorType_UnknownName;
        }
      }
    }

    #region IComparable Implementation

    /// <summary>
    /// A null argument returns 1, so a non-null instance sorts after null; a
    /// non-SensorTypeComparable argument throws ArgumentException.
    /// </summary>
    public int CompareTo (object obj)
    {
      if (obj == null)
      {
        return 1;
      }

      SensorTypeComparable comparableObj = obj as SensorTypeComparable;
      if (comparableObj == null)
      {
        throw new ArgumentException ("A SensorTypeComparable object is required for comparison.", "obj");
      }
      else
      {
        return CompareTo (comparableObj);
      }
    }

    #endregion IComparable Implementation

    #region IComparable<SensorTypeComparable> Implementation
    /// <summary>
    /// Ordering follows the underlying numbers of SensorType, not the display names, so a list
    /// sorted this way is not alphabetical.
    /// </summary>
    public int CompareTo (SensorTypeComparable other)
    {
      if ((object)other == null)
      {
        return 1;
      }
      if (SensorType > other.SensorType)
      {
        return 1;
      }
      if (SensorType < other.SensorType)
      {
        return -1;
      }
      return 0;
    }

    #endregion IComparable<SensorTypeComparable> Implementation

    #region Public Static Comparison Methods

    /// <summary>
    /// Both null or the same reference gives 0, and only the first null gives -1; only the second
    /// null falls through to CompareTo and gives 1.
    /// </summary>
    public static int Compare(SensorTypeComparable first, SensorTypeComparable second)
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
    /// Distinct instances with the same SensorType are equal. GetHashCode hashes that same value,
    /// so they also share a hash and work as dictionary keys.
    /// </summary>
    public override bool Equals (object obj)
    {
      SensorTypeComparable comparableObj = obj as SensorTypeComparable;
      if ((object)comparableObj == null)
      {
        return false;
      }
      return CompareTo (comparableObj) == 0;
    }

    public override int GetHashCode()
    {
      return SensorType.GetHashCode();
    }
    #endregion Object Method Overrides

    #region Comparison Operator Overloads

    /// <summary>
    /// The object casts turn the null tests into reference checks, so this overload does not
    /// recurse.
    /// </summary>
    public static bool operator == (SensorTypeComparable first, SensorTypeComparable second)
    {
      if ((object)first == null)
      {
        return (object)second == null;
      }
      return first.Equals(second);
    }

    /// <summary>
    /// Defined as the negation of ==, which keeps both operators consistent.
    /// </summary>
    public static bool operator != (SensorTypeComparable first, SensorTypeComparable second)
    {
      return (first == second) == false;
    }

    /// <summary>
    /// Compare lets either operand be null; null &lt; instance is true.
    /// </summary>
    public static bool operator < (SensorTypeComparable first, SensorTypeComparable second)
    {
      return Compare(first, second) < 0;
    }

    public static bool operator > (SensorTypeComparable first, SensorTypeComparable second)
    {
      return Compare(first, second) > 0;
    }
    #endregion Comparison Operator Overloads
  }
}
