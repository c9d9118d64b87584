using System;
using Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.FL900.Comparables {
/* ========================================================================== */
/**
 * This class provides a wrapper class for Baud Rate data so that things like
 * choice controls are easier to bind to.
 * 
 * As part of this binding, this class also provides the means to provide the
 * localized name of the value to be displayed instead of having to do this
 * task on the bound control.
 */
public class BaudRateComparable : IComparable, IComparable<BaudRateComparable> {
  
  /// <summary>
  /// The rate is stored as given; zero or negative values are not rejected.
  /// </summary>
  public BaudRateComparable(int baudRate) {
    BaudRate = baudRate;
  }
  
  /* --------------------------------------------------------------------------
   * Properties
   */
  
  // The baud rate being managed
  public int BaudRate { get; private set; }
  
  // A localized textual representation of the value stored for the Enumeration
  public string DisplayName {
    // Formatted in the Infralution UI culture so the text follows the selected language; integer
    // formatting adds no group separators, so 19200 shows as "19200".
    get {
      return BaudRate.ToString(CultureManager.UICulture);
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
    
    BaudRateComparable other = obj as BaudRateComparable;
    if (other == null) {
      throw new ArgumentException(
        @"A BaudRateComparable object is required " +
        @"for comparison.", "obj");
    }
    
    return CompareTo(other);
  }
  
  public int CompareTo(BaudRateComparable other) {
    if (other == null) {
      return 1;
    }
    
    // Explicit comparisons rather than subtraction, so extreme rates cannot overflow the result.
    if(this.BaudRate > other.BaudRate) {
      return 1;
    }
    
    if(this.BaudRate < other.BaudRate) {
      return -1;
    }
    
    return 0;
  }
  
  public static int Compare(
    BaudRateComparable first, BaudRateComparable second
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
    BaudRateComparable other = obj as BaudRateComparable;
    if (other == null) {
      return false;
    }
    
    // Equality follows the ordering, so two wrappers of the same rate are equal.
    return this.CompareTo(other) == 0;
  }
  
  /// <summary>
  /// The hash is the rate itself, so wrappers that are equal always hash alike.
  /// </summary>
  public override int GetHashCode() {
    return BaudRate;
  }
  
  public static bool operator ==(
    BaudRateComparable first, BaudRateComparable second
  )
  {
    // ReferenceEquals avoids calling this operator again, which would recurse without end.
    if (ReferenceEquals(first, null)) {
      return ReferenceEquals(second, null);
    }
    
    return first.Equals(second);
  }
  
  public static bool operator !=(
    BaudRateComparable first, BaudRateComparable second
  )
  {
    return !(first == second);
  }
  
  public static bool operator <(
    BaudRateComparable first, BaudRateComparable second
  )
  {
    return Compare(first, second) < 0;
  }
  
  public static bool operator >(
    BaudRateComparable first, BaudRateComparable second
  )
  {
    return Compare(first, second) > 0;
  }

  /* ====================
   * End of Class
   * ====================*/
}
}  // End of namespace Garlavia.Melmedor.FL900.Comparables
