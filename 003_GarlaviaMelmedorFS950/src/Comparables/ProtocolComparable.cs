/*
 * Pairs a CommProtocol value with a localized name and lets such values be sorted, compared and
 * used as keys by that value alone.
 */
using System;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
  public class ProtocolComparable : IComparable, IComparable<ProtocolComparable>
  {
    public ProtocolComparable(CommProtocol modbusProtocol)
    {
      ModbusProtocol = modbusProtocol;
    }

    public CommProtocol ModbusProtocol { get; private set; }

    /// <summary>
    /// Only Ascii gets the ASCII text; every other value, including undefined casts, is shown as
    /// RTU.
    /// </summary>
    public string DisplayName
    {
      get
      {
        switch (ModbusProtocol)
        {
          case CommProtocol.Ascii:
            return Resources.FS950_Comparables_ProtocolComparable_ASCIIProtocol;
          default:
            return Resources.FS950_Comparables_ProtocolComparable_RTUProtocol;
        }
      }
    }

    #region IComparable Implementation

    /// <summary>
    /// A null argument returns 1; a non-ProtocolComparable throws ArgumentException.
    /// </summary>
    public int CompareTo (object obj)
    {
      if (obj == null)
      {
        return 1;
      }

      ProtocolComparable comparableObj = obj as ProtocolComparable;
      if (comparableObj == null)
      {
        throw new ArgumentException ("A ProtocolComparable object is required for comparison.", "obj");
      }
      else
      {
        return CompareTo (comparableObj);
      }
    }

    #endregion IComparable Implementation

    #region IComparable<ProtocolComparable> Implementation
    /// <summary>
    /// Compares ModbusProtocol numerically, returning exactly -1, 0 or 1.
    /// </summary>
    public int CompareTo (ProtocolComparable other)
    {
      if ((object)other == null)
      {
        return 1;
      }
      if (ModbusProtocol > other.ModbusProtocol)
      {
        return 1;
      }
      if (ModbusProtocol < other.ModbusProtocol)
      {
        return -1;
      }
      return 0;
    }

    #endregion IComparable<ProtocolComparable> Implementation

    #region Public Static Comparison Methods

    /// <summary>
    /// The same reference or both null gives 0, and a null first argument gives -1; a null second
    /// is left to CompareTo, which returns 1.
    /// </summary>
    public static int Compare(ProtocolComparable first, ProtocolComparable second)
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
    /// Instances holding the same ModbusProtocol are equal, in step with GetHashCode below.
    /// </summary>
    public override bool Equals (object obj)
    {
      ProtocolComparable comparableObj = obj as ProtocolComparable;
      if ((object)comparableObj == null)
      {
        return false;
      }
      return CompareTo (comparableObj) == 0;
    }

    public override int GetHashCode()
    {
      return ModbusProtocol.GetHashCode();
    }
    #endregion Object Method Overrides

    #region Comparison Operator Overloads

    /// <summary>
    /// The object casts make these null tests reference comparisons, so this overload does not call
    /// itself.
    /// </summary>
    public static bool operator == (ProtocolComparable first, ProtocolComparable second)
    {
      if ((object)first == null)
      {
        return (object)second == null;
      }
      return first.Equals(second);
    }

    /// <summary>
    /// This is the negation of ==, so the two operators never disagree.
    /// </summary>
    public static bool operator != (ProtocolComparable first, ProtocolComparable second)
    {
      return (first == second) == false;
    }

    /// <summary>
    /// Routed through Compare so null operands work; null &gt; x is always false.
    /// </summary>
    public static bool operator < (ProtocolComparable first, ProtocolComparable second)
    {
      return Compare(first, second) < 0;
    }

    public static bool operator > (ProtocolComparable first, ProtocolComparable second)
    {
      return Compare(first, second) > 0;
    }
    #endregion Comparison Operator Overloads
  }
}
