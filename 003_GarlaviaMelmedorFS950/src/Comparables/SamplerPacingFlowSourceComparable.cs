/*
 * Represents a sampler pacing flow source as a byte from 0 to 7, with a localized name and
 * ordering and equality by the byte value. The constructor folds every out-of-range byte to 0, so
 * all later members only ever see 0 to 7, and 0 is shown as disabled.
 */
using System;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Comparables
{
  public class SamplerPacingFlowSourceComparable : IComparable, IComparable<SamplerPacingFlowSourceComparable>
  {
    /// <summary>
    /// Values from 8 to 255 become 0; for example, 9 is stored as 0, so it displays as disabled and
    /// compares equal to an instance built from 0.
    /// </summary>
    public SamplerPacingFlowSourceComparable(byte flowSource)
    {
      FlowSource = flowSource < 8 ? flowSource : (byte)0;
    }

    public byte FlowSource { get; private set; }

    /// <summary>
    /// Values 1 to 4 map to the numbered flow names, 5 to the internal flow, and 6 and 7 to the
    /// lettered flows; 0 reaches the default and returns the disabled text.
    /// </summary>
    public string DisplayName
    {
      get
      {
        switch(FlowSource)
        {
          case 1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow1FullName;

          case 2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow2FullName;

          case 3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow3FullName;

          case 4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow4FullName;

          case 5:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalFlowFullName;

          case 6:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowAFullName;

          case 7:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowBFullName;

          default:
            return Resources.FS950_Comparables_SamplerPacingFlowSource_Disabled;
        }
      }
    }

    #region IComparable Implementation

    /// <summary>
    /// A null argument returns 1; an object of another type throws ArgumentException before the
    /// typed overload is reached.
    /// </summary>
    public int CompareTo (object obj)
    {
      if (obj == null)
      {
        return 1;
      }

      SamplerPacingFlowSourceComparable comparableObj = obj as SamplerPacingFlowSourceComparable;
      if (comparableObj == null)
      {
        throw new ArgumentException ("A SamplerPacingFlowSourceComparable object is required for comparison.", "obj");
      }

      return CompareTo (comparableObj);
    }

    #endregion IComparable Implementation

    #region IComparable<SamplerPacingFlowSourceComparable> Implementation
    /// <summary>
    /// Orders by FlowSource as a number, so disabled (0) sorts before every flow source and 7 sorts
    /// last.
    /// </summary>
    public int CompareTo (SamplerPacingFlowSourceComparable other)
    {
      if ((object)other == null)
      {
        return 1;
      }

      if (FlowSource > other.FlowSource)
      {
        return 1;
      }

      if (FlowSource < other.FlowSource)
      {
        return -1;
      }

      return 0;
    }

    #endregion IComparable<SamplerPacingFlowSourceComparable> Implementation

    #region Public Static Comparison Methods

    /// <summary>
    /// Accepts null on either side: the same reference or both null gives 0, a null first gives -1,
    /// and a null second gives 1 through CompareTo.
    /// </summary>
    public static int Compare(SamplerPacingFlowSourceComparable first, SamplerPacingFlowSourceComparable second)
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
    /// Equality compares the stored byte after clamping, which matches GetHashCode hashing that
    /// same byte.
    /// </summary>
    public override bool Equals (object obj)
    {
      SamplerPacingFlowSourceComparable comparableObj = obj as SamplerPacingFlowSourceComparable;
      if ((object)comparableObj == null)
      {
        return false;
      }
      return CompareTo (comparableObj) == 0;
    }

    public override int GetHashCode()
    {
      return FlowSource.GetHashCode();
    }
    #endregion Object Method Overrides

    #region Comparison Operator Overloads

    /// <summary>
    /// The object casts keep these null checks from calling this operator again.
    /// </summary>
    public static bool operator == (SamplerPacingFlowSourceComparable first, SamplerPacingFlowSourceComparable second)
    {
      if ((object)first == null)
      {
        return (object)second == null;
      }
      return first.Equals(second);
    }

    public static bool operator != (SamplerPacingFlowSourceComparable first, SamplerPacingFlowSourceComparable second)
    {
      return (first == second) == false;
    }

    /// <summary>
    /// Through Compare, a null left operand is smaller than any instance rather than throwing.
    /// </summary>
    public static bool operator < (SamplerPacingFlowSourceComparable first, SamplerPacingFlowSourceComparable second)
    {
      return Compare(first, second) < 0;
    }

    public static bool operator > (SamplerPacingFlowSourceComparable first, SamplerPacingFlowSourceComparable second)
    {
      return Compare(first, second) > 0;
    }
    #endregion Comparison Operator Overloads
  }
}
