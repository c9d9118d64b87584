using System;
using Garlavia.Melmedor.FL900.ExtensionMethods;
using NBL = Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables {
/* ========================================================================== */
/**
 * This class provides a wrapper class for Call Interval data so that things like
 * choice controls are easier to bind to.
 * 
 * As part of this binding, this class also provides the means to provide the
 * localized name of the value to be displayed instead of having to do this
 * task on the bound control.
 */
public class CallIntervalComparable : IComparable, IComparable<CallIntervalComparable> {
  
  /// <summary>
  /// Wraps one call interval so lists of them can be sorted and matched by value instead of by
  /// reference.
  /// </summary>
  public CallIntervalComparable(NBL.eCallInterval callInterval) {
    CallInterval = callInterval;
  }
  
  /* --------------------------------------------------------------------------
   * Properties
   */
  
  // The Call Interval being managed
  public NBL.eCallInterval CallInterval { get; private set; }
  
  // This provides the means to set or control the way that a comboBox or
  // radio button  list control handles the management of the Enumerators
  public string DisplayName {
    get {
      return CallInterval.GetName();
    }
  }
  
  /* --------------------------------------------------------------------------
   * Member Methods
   */
  public int CompareTo(Object obj) {
    // A null argument sorts first, but an object of another type is an argument error rather than
    // an ordering.
    if (obj == null) {
      return 1;
    }
    
    CallIntervalComparable other = obj as CallIntervalComparable;
    if (other == null) {
      throw new ArgumentException(
        @"A CallIntervalComparable object is required "+
		@"for comparison.", "obj"
	  );
    }
    
    return CompareTo(other);
  }
  
  public int CompareTo(CallIntervalComparable other) {
    if (other == null) {
      return 1;
    }
    
    // Enum operators compare the underlying numeric values, so the sort order follows those
    // values, not member names or display text.
    if(this.CallInterval > other.CallInterval) {
      return 1;
    }
    
    if(this.CallInterval < other.CallInterval) {
      return -1;
    }
    
    return 0;
  }
  
  public static int Compare(
    CallIntervalComparable first, CallIntervalComparable second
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
    CallIntervalComparable other = obj as CallIntervalComparable;
    if (other == null) {
      return false;
    }
    
    // Equality follows the ordering, so it agrees with the hash below.
    return this.CompareTo(other) == 0;
  }
  
  public override int GetHashCode() {
    // The enum's underlying value serves as the hash, so equal intervals always hash alike.
    return (int)CallInterval;
  }
  
  public static bool operator ==(
    CallIntervalComparable first, CallIntervalComparable second
  )
  {
    // ReferenceEquals avoids calling this operator again, which would recurse without end.
    if (ReferenceEquals(first, null)) {
      return ReferenceEquals(second, null);
    }
    
    return first.Equals(second);
  }
  
  public static bool operator !=(
    CallIntervalComparable first, CallIntervalComparable second
  )
  {
    return !(first == second);
  }
  
  public static bool operator <(
    CallIntervalComparable first, CallIntervalComparable second
  )
  {
    // Routed through Compare so null operands do not throw; a null on the left is less than any
    // instance.
    return Compare(first, second) < 0;
  }
  
  public static bool operator >(
    CallIntervalComparable first, CallIntervalComparable second
  )
  {
    return Compare(first, second) > 0;
  }

  /* ====================
   * End of Class
   * ====================*/
}
}  // End of namespace Garlavia.Melmedor.FL900.Comparables
