/*
 * Wraps a MeasurementUnitType with short and full display names, which are computed once at
 * construction and stored. Ordering, Equals, GetHashCode and the ==, !=, < and > operators all
 * reduce to the enum's underlying numeric value, so two wrappers for the same unit are equal
 * whether or not they are the same instance. A null reference sorts before any instance.
 */
using System;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

namespace Garlavia.Melmedor.Infrastructure.Comparables {
    public class MeasurementUnitTypeComparable : IComparable, IComparable<MeasurementUnitTypeComparable> {
        public MeasurementUnitTypeComparable(MeasurementUnitType measurementUnit) {
            MeasurementUnit = measurementUnit;
            DisplayNameShort = MeasurementUnit.GetShortName();
            DisplayNameFull = MeasurementUnit.GetFullName();
        }

        public MeasurementUnitType MeasurementUnit { get; private set; }
        public string DisplayNameShort { get; private set; }
        public string DisplayNameFull { get; private set; }

        #region Comparable<> implementation

        /// <summary>
        /// Non-generic entry point: null sorts first (the result is positive), and any object that
        /// is not a wrapper throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj) {
            if (obj == null) {
                return 1;
            }

            MeasurementUnitTypeComparable otherMeasurementUnitTypeComparable = obj as MeasurementUnitTypeComparable;
            if (otherMeasurementUnitTypeComparable == null) {
                throw new ArgumentException("A MeasurementUnitTypeComparable object is required for comparison.", "obj");
            }
            return CompareTo(otherMeasurementUnitTypeComparable);
        }

        public int CompareTo(MeasurementUnitTypeComparable other) {
            if (other == null) {
                return 1;
            } else {
                // Compares the enum values numerically, e.g. units declared as 5 and 2 give 1 for
                // the first against the second.
                if (MeasurementUnit > other.MeasurementUnit) {
                    return 1;
                } else if (MeasurementUnit < other.MeasurementUnit) {
                    return -1;
                } else {
                    return 0;
                }
            }
        }

        public static int Compare(MeasurementUnitTypeComparable first, MeasurementUnitTypeComparable second) {
            // The reference check covers both-null and same-instance cases before anything else. A
            // null first operand is less than any non-null one, and a null second operand gets 1
            // from CompareTo.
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

        public override bool Equals(object obj) {
            MeasurementUnitTypeComparable measurementUnitTypeComparable = obj as MeasurementUnitTypeComparable;

            if ((object)measurementUnitTypeComparable == null) {
                return false;
            }

            return CompareTo(measurementUnitTypeComparable) == 0;
        }

        /// <summary>
        /// The hash is the unit's numeric value, which matches Equals comparing that same value.
        /// </summary>
        public override int GetHashCode() {
            return (int)MeasurementUnit;
        }

        #endregion

        #region Operator implementation

        public static bool operator ==(MeasurementUnitTypeComparable first, MeasurementUnitTypeComparable second) {
            // Casting to object avoids calling this operator recursively in the null check.
            if ((object)first == null) {
                return (object)second == null;
            }
            return first.Equals(second);
        }

        public static bool operator !=(MeasurementUnitTypeComparable first, MeasurementUnitTypeComparable second) {
            return !(first == second);
        }

        public static bool operator <(MeasurementUnitTypeComparable first, MeasurementUnitTypeComparable second) {
            return Compare(first, second) < 0;
        }

        public static bool operator >(MeasurementUnitTypeComparable first, MeasurementUnitTypeComparable second) {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
