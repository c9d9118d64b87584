using System;
using System.Globalization;
using P = Garlavia.Melmedor.Infrastructure.Properties.Resources;

namespace Garlavia.Melmedor.FL900.Comparables {
/* ========================================================================== */
/**
 * This class provides a wrapper class for Diagnostic Mode data so that things like
 * choice controls are easier to bind to.
 * 
 * As part of this binding, this class also provides the means to provide the
 * localized name of the value to be displayed instead of having to do this
 * task on the bound control.
 */
public class AV9000DiagnosticModeComparable :
IComparable, IComparable<AV9000DiagnosticModeComparable>
{
  /// <summary>
  /// Any byte is accepted; only 0 through 5 have named display text.
  /// </summary>
  public AV9000DiagnosticModeComparable(byte diagnosticMode) {
    DiagnosticMode = diagnosticMode;
  }
  
  /* --------------------------------------------------------------------------
   * Properties
   */
  
  // The diagnostic mode value being managed
  public byte DiagnosticMode { get; private set; }
  
  // This provides the means to set or control the way that a comboBox or
  // radio button  list control handles the management of the Enumerators
  public string DisplayName {
    get {
      // Modes 0 through 5 map to localized resource strings. Any other value falls back to its
      // number, so 9 shows as "9" and still appears in a list.
      switch(DiagnosticMode) {
        case 0: return P.FL900_Comparables_AV9000DiagnosticModeComparable_Normal;
        case 1: return P.FL900_Comparables_AV9000DiagnosticModeComparable_Asymmetric_Spectra;
        case 2: return P.FL900_Comparables_AV9000DiagnosticModeComparable_Extended_Spectra;
        case 3: return P.FL900_Comparables_AV9000DiagnosticModeComparable_Extend_All;
        case 4: return P.FL900_Comparables_AV9000DiagnosticModeComparable_Time_Series;
        case 5: return P.FL900_Comparables_AV9000DiagnosticModeComparable_Combination;
      }
      return DiagnosticMode.ToString(CultureInfo.CurrentUICulture);
    }
  }
  
  /* --------------------------------------------------------------------------
   * Member Methods
   */
  public int CompareTo(Object obj) {
    // A null argument sorts before any instance, following the IComparable convention.
    if (obj == null) {
      return 1;
    }
    
    AV9000DiagnosticModeComparable other = obj as AV9000DiagnosticModeComparable;
    if (other == null) {
      throw new ArgumentException(
        @"A Diagnostic Mode Comparable object is required " +
        @"for comparison.", "obj");
    }
    
    return CompareTo(other);
  }
  
  public int CompareTo(AV9000DiagnosticModeComparable other) {
    if (other == null) {
      return 1;
    }
    
    // Ordering is purely numeric, so mode 0 sorts first and unnamed modes sort by value among the
    // named ones.
    if(this.DiagnosticMode > other.DiagnosticMode) {
      return 1;
    }
    
    if(this.DiagnosticMode < other.DiagnosticMode) {
      return -1;
    }
    
    return 0;
  }
  
  public static int Compare(
    AV9000DiagnosticModeComparable first, AV9000DiagnosticModeComparable second
  )
  {
    // This also covers both arguments being null; after it, a null first argument sorts before
    // anything.
    if(ReferenceEquals(first, second)) {
      return 0;
    }
    if (first == null) {
      return -1;
    }
    
    return first.CompareTo(second);
  }
  
  public override bool Equals(Object obj) {
    AV9000DiagnosticModeComparable other = obj as AV9000DiagnosticModeComparable;
    if (other == null) {
      return false;
    }
    
    // Equality follows the ordering, so it agrees with the hash below.
    return this.CompareTo(other) == 0;
  }
  
  public override int GetHashCode() {
    // The byte widens to an int, giving each of the 256 modes its own hash, so equal modes always
    // hash alike.
    return DiagnosticMode;
  }
  
  public static bool operator ==(
    AV9000DiagnosticModeComparable first, AV9000DiagnosticModeComparable second
  )
  {
    // ReferenceEquals avoids calling this operator again, which would recurse without end.
    if (ReferenceEquals(first, null)) {
      return ReferenceEquals(second, null);
    }
    
    return first.Equals(second);
  }
  
  public static bool operator !=(
    AV9000DiagnosticModeComparable first, AV9000DiagnosticModeComparable second
  )
  {
    return !(first == second);
  }
  
  public static bool operator <(
    AV9000DiagnosticModeComparable first, AV9000DiagnosticModeComparable second
  )
  {
    // Routed through Compare so null operands do not throw; a null on the left is less than any
    // instance.
    return Compare(first, second) < 0;
  }
  
  public static bool operator >(
    AV9000DiagnosticModeComparable first, AV9000DiagnosticModeComparable second
  )
  {
    return Compare(first, second) > 0;
  }

  /* ====================
   * End of Class
   * ====================*/
}
}  // End of namespace Garlavia.Melmedor.FL900.Comparables
