using System;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    /// <summary>
    /// A ModelType Comparable object.
    /// </summary>
    public class ModelComparable : IComparable, IComparable<ModelComparable>
    {
        /// <summary>
        /// Initializes a new instance of the ModelComparable class using a given instrument.
        /// </summary>
        /// <param name="modelType">The requested modelType.</param>
        public ModelComparable(ModelType modelType)
        {
            // Only the constructor assigns the model, so its hash and sort position stay fixed.
            ModelType = modelType;
        }

        /// <summary>
        /// Gets the model type.
        /// </summary>
        public ModelType ModelType { get; private set; }

        /// <summary>
        /// Gets the model instrument display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                switch (ModelType)
                {
                    // FS950 and FL1500 share one display name, yet they stay unequal because
                    // equality compares enum values. A list holding both shows the same text
                    // twice.
                    case ModelType.FS950:
                    case ModelType.FL1500:
                        return Resources.FS950_ModelType_FS950;
                    // Unknown and any value not listed above fall back to the Unknown text.
                    case ModelType.Unknown:
                    default:
                        return Resources.FS950_ModelType_Unknown;
                }
            }
        }

        /// <summary>
        /// Compares the associated model types.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(object obj)
        {
            // Null ranks below any instance.
            if (obj == null) { return 1; }

            ModelComparable other = obj as ModelComparable;
            // Comparing against another type throws ArgumentException rather than returning an
            // order.
            if (other == null) { throw new ArgumentException("A ModelComparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        /// <summary>
        /// Compares the associated model types.
        /// </summary>
        /// <param name="other">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(ModelComparable other)
        {
            if (other == null) { return 1; }

            // Models sort by numeric enum value, so two models with the same display name still
            // sort apart.
            if (ModelType > other.ModelType)
            {
                return 1;
            }
            else if (ModelType < other.ModelType)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Compares two ModelComparable objects.
        /// </summary>
        /// <param name="first">First object to compare.</param>
        /// <param name="second">Second object to compare.</param>
        /// <returns>Less than zero if the model type precedes the second in the sort order.
        /// Zero if the model type occurs in the same position in the sort order as the second operand.
        /// Greater than zero if the first model follows the second in the sort order.</returns>
        public static int Compare(ModelComparable first, ModelComparable second)
        {
            // Identical references, including two nulls, compare equal at once.
            if (ReferenceEquals(first, second)) { return 0; }
            if (first == null) { return -1; }
            return first.CompareTo(second);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a given object.
        /// </summary>
        /// <param name="obj">Object to compare with the current instance.</param>
        /// <returns>Whether this instance is equal to a given object.</returns>
        public override bool Equals(object obj)
        {
            ModelComparable other = obj as ModelComparable;

            if (other == null) { return false; }

            // Equal only when both wrap the same model type. The shared display name does not make
            // FS950 and FL1500 equal.
            return (CompareTo(other) == 0);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The has code for this instance.</returns>
        public override int GetHashCode()
        {
            // The hash is the model's numeric value, consistent with Equals.
            return (int)ModelType;
        }

        /// <summary>
        /// Determines whether two specified objects have the same value.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have the same value.</returns>
        public static bool operator ==(ModelComparable first, ModelComparable second)
        {
            // The object casts make this a reference check and avoid recursing into this operator.
            if ((object)first == null) { return ((object)second == null); }
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether two specified objects have different values.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have different values.</returns>
        public static bool operator !=(ModelComparable first, ModelComparable second)
        {
            // The negation of == keeps inequality in step with equality.
            return !(first == second);
        }

        /// <summary>
        /// Determines whether one specified object is less than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is less than another specified object.</returns>
        public static bool operator <(ModelComparable first, ModelComparable second)
        {
            // Relational operators defer to Compare for null handling.
            return Compare(first, second) < 0;
        }

        /// <summary>
        /// Determines whether one specified object is greater than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is greater than another specific object.</returns>
        public static bool operator >(ModelComparable first, ModelComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
