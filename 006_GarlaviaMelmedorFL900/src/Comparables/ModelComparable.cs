/*
 * Wraps a device model enum value so a ComboBox collection can list it with a localized model name
 * and sort it. Four model values map to their own resource strings, and any other value maps to an
 * "unknown model" string. Sorting, equality and hashing use only the numeric model value, so the
 * display text has no effect on order. The untyped CompareTo checks the type and forwards to the
 * typed overload. The static Compare provides null ordering for the < and > operators, while ==
 * and != delegate to Equals.
 */
using System;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    /// <summary>
    ///     This class was created because Prism does not support Enums and Localization
    ///     within ComboBoxes.  Refer to ModemTypeConverter for an example of
    ///     a Value Converter that works on a simple Enum.  
    ///     This class can be used when the ComboBox gets its options from a collection.
    /// </summary>
    public class ModelComparable : IComparable, IComparable<ModelComparable>
    {
        /// <summary>
        /// The model is set once here; the private setter keeps it, and therefore the hash code,
        /// unchanged afterwards.
        /// </summary>
        public ModelComparable(eModelType modelType)
        {
            ModelType = modelType;
        }

        /// <summary>
        ///     Gets the model type.
        /// </summary>
        /// <value>The model type.</value>
        public eModelType ModelType { get; private set; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public String DisplayName
        {
            get
            {
                // The switch has no default branch, so any value it does not list leaves it and
                // reaches the fallback below.
                switch (ModelType)
                {
                    case eModelType.eMT_FL900:
                        return Infrastructure.Properties.Resources.FL900_ModelType_FL900;

                    case eModelType.eMT_FL901:
                        return Infrastructure.Properties.Resources.FL900_ModelType_FL901;

                    case eModelType.eMT_FL902:
                        return Infrastructure.Properties.Resources.FL900_ModelType_FL902;

                    case eModelType.eMT_FL904:
                        return Infrastructure.Properties.Resources.FL900_ModelType_FL904;
                }

                // Reached for every model value not matched above, including values outside the
                // declared members.
                return Infrastructure.Properties.Resources.FL900_ModelType_Unknown;
            }
        }

        #region IComparable Members

        public Int32 CompareTo(Object obj)
        {
            if (obj == null)
            {
                // A null argument sorts before this instance.
                return 1;
            }

            var other = obj as ModelComparable;

            if (other == null)
            {
                // An argument of another type cannot be ranked and raises ArgumentException.
                throw new ArgumentException("A ModelComparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<ModelComparable> Members

        /// <summary>
        ///     Compares to.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public Int32 CompareTo(ModelComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Models are ranked by their numeric enum values; for example, 2 against 1 returns 1.
            if ((Int16) ModelType > (Int16) other.ModelType)
            {
                return 1;
            }

            if ((Int16) ModelType < (Int16) other.ModelType)
            {
                return -1;
            }

            return 0;
        }

        public static Int32 Compare(ModelComparable first, ModelComparable second)
        {
            // The same reference, or two nulls, counts as equal without further checks.
            if (ReferenceEquals(first, second))
            {
                return 0;
            }

            // A null first argument sorts ahead of any model.
            if (first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        public override Boolean Equals(Object obj)
        {
            var other = obj as ModelComparable;

            if (other == null)
            {
                return false;
            }

            // Two wrappers are equal exactly when their model values match.
            return CompareTo(other) == 0;
        }

        public override Int32 GetHashCode()
        {
            // The hash is the model's integer value, consistent with Equals.
            return (Int32) ModelType;
        }

        public static Boolean operator ==(ModelComparable first, ModelComparable second)
        {
            // The Object cast makes this a plain reference null test, not a recursive operator
            // call.
            if ((Object) first == null)
            {
                return ((Object) second == null);
            }

            return first.Equals(second);
        }

        public static Boolean operator !=(ModelComparable first, ModelComparable second)
        {
            return !(first == second);
        }

        public static Boolean operator <(ModelComparable first, ModelComparable second)
        {
            // For example, null < model is true because Compare puts null first.
            return Compare(first, second) < 0;
        }

        public static Boolean operator >(ModelComparable first, ModelComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
