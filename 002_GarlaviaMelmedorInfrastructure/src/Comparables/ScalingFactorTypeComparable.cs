/*
 * Wraps a ScalingFactorType so factors can be sorted, compared and shown by name. DisplayName is
 * worked out on every read with a switch over the known factors; any other value falls back to the
 * enum's own string form. Comparison, Equals, GetHashCode and the ==, !=, < and > operators all
 * use the enum's underlying number, so two wrappers holding the same factor are equal and
 * interchangeable as keys. Null references sort before any instance, and the operators accept null
 * on either side without throwing.
 */
using System;
using System.Globalization;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

namespace Garlavia.Melmedor.Infrastructure.Comparables {
    public class ScalingFactorTypeComparable : IComparable, IComparable<ScalingFactorTypeComparable> {
        public ScalingFactorTypeComparable(ScalingFactorType scalingFactorTypeUnit) {
            ScalingFactorTypeUnit = scalingFactorTypeUnit;
        }

        public ScalingFactorType ScalingFactorTypeUnit { get; private set; }

        public string DisplayName {
            get {
                // Each listed factor maps to a fixed "x" label, e.g. x1000 shows "x1000" and
                // xPoint1 shows "x0.1"; the text does not change with the user's culture.
                switch (ScalingFactorTypeUnit) {
                    case ScalingFactorType.x1:
                        return "x1";
                    case ScalingFactorType.x10:
                        return "x10";
                    case ScalingFactorType.x100:
                        return "x100";
                    case ScalingFactorType.x1000:
                        return "x1000";
                    case ScalingFactorType.x10000:
                        return "x10000";
                    case ScalingFactorType.x100000:
                        return "x100000";
                    case ScalingFactorType.x1000000:
                        return "x1000000";
                    case ScalingFactorType.xPoint1:
                        return "x0.1";
                    default:
                        // Reached only for values not listed above, such as values added to the
                        // enum later or numbers cast to it.
                        return ScalingFactorTypeUnit.ToString(CultureInfo.CurrentUICulture);
                }
            }
        }

        #region Comparable<> implementation

        /// <summary>
        /// Non-generic entry point: null sorts first (the result is positive), and an object of any
        /// other type throws ArgumentException instead of returning an order.
        /// </summary>
        public int CompareTo(object obj) {
            if (obj == null) {
                return 1;
            }

            ScalingFactorTypeComparable otherTotalizerScalingFactorTypeComparable = obj as ScalingFactorTypeComparable;
            if (otherTotalizerScalingFactorTypeComparable == null) {
                throw new ArgumentException("A TotalizerScalingFactorTypeComparable object is required for comparison.", "obj");
            }
            return CompareTo(otherTotalizerScalingFactorTypeComparable);
        }

        public int CompareTo(ScalingFactorTypeComparable other) {
            if (other == null) {
                return 1;
            } else {
                // Order follows the enum's underlying numbers, not the factor each name suggests,
                // so where xPoint1 sorts relative to x1 depends on its declared value.
                if (ScalingFactorTypeUnit > other.ScalingFactorTypeUnit) {
                    return 1;
                } else if (ScalingFactorTypeUnit < other.ScalingFactorTypeUnit) {
                    return -1;
                } else {
                    return 0;
                }
            }
        }

        public static int Compare(ScalingFactorTypeComparable first, ScalingFactorTypeComparable second) {
            // The reference check returns 0 for the same instance or two nulls. After that, a null
            // first operand is less than anything, and a null second operand makes CompareTo
            // return 1.
            if ((object)first == (object)second) {
                return 0;
            }
            if ((object)first == null) {
                return -1;
            }
            return first.CompareTo(second);
        }

        #endregion

        #region overridden object methods

        /// <summary>
        /// Any object that is not a wrapper, and null, gives false; otherwise equality means the
        /// same enum value.
        /// </summary>
        public override bool Equals(object obj) {
            ScalingFactorTypeComparable totalizerScalingFactorTypeComparable = obj as ScalingFactorTypeComparable;

            if ((object)totalizerScalingFactorTypeComparable == null) {
                return false;
            }

            return CompareTo(totalizerScalingFactorTypeComparable) == 0;
        }

        /// <summary>
        /// The hash is the factor's numeric value, which agrees with Equals, so equal wrappers
        /// share a hash bucket.
        /// </summary>
        public override int GetHashCode() {
            return (int)ScalingFactorTypeUnit;
        }

        #endregion

        #region Operator implementation

        public static bool operator ==(ScalingFactorTypeComparable first, ScalingFactorTypeComparable second) {
            // Casting to object avoids calling this operator recursively. Two nulls are equal, and
            // null against an instance is not.
            if ((object)first == null) {
                return (object)second == null;
            }
            return first.Equals(second);
        }

        public static bool operator !=(ScalingFactorTypeComparable first, ScalingFactorTypeComparable second) {
            return !(first == second);
        }

        /// <summary>
        /// Going through Compare keeps null operands from throwing, e.g. null &lt; instance is
        /// true, instance &gt; null is true, and null &lt; null is false.
        /// </summary>
        public static bool operator <(ScalingFactorTypeComparable first, ScalingFactorTypeComparable second) {
            return Compare(first, second) < 0;
        }

        public static bool operator >(ScalingFactorTypeComparable first, ScalingFactorTypeComparable second) {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
