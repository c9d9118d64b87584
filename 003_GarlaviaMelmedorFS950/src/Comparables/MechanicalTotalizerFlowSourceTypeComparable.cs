using Modbus.Garlavia.FS950.Enumerations;
using System;

namespace Garlavia.Melmedor.FS950.Comparables
{
    /// <summary>
    /// An MechanicalTotalizerFlowSourceType comparable object.
    /// </summary>
    public class MechanicalTotalizerFlowSourceTypeComparable : IComparable, IComparable<MechanicalTotalizerFlowSourceTypeComparable>
    {
        /// <summary>
        /// Initializes a new instance of the MechanicalTotalizerFlowSourceTypeComparable class.
        /// </summary>
        /// <param name="mechanicalTotalizerFlowSourceType">The MechanicalTotalizerFlowSourceType.</param>
        public MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType mechanicalTotalizerFlowSourceType)
        {
            // Assigned only in the constructor, which keeps Equals, the hash and the sort position
            // fixed once the instance is in a collection.
            MechanicalTotalizerFlowSourceType = mechanicalTotalizerFlowSourceType;
        }

        /// <summary>
        /// Gets or sets the MechanicalTotalizerFlowSourceType.
        /// </summary>
        public MechanicalTotalizerFlowSourceType MechanicalTotalizerFlowSourceType { get; private set; }

        /// <summary>
        /// Gets the display value.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Each flow channel maps to its own localized full-name resource, so the text
                // follows the current UI culture.
                switch (MechanicalTotalizerFlowSourceType)
                {
                    case MechanicalTotalizerFlowSourceType.FlowChannel1: return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow1FullName;
                    case MechanicalTotalizerFlowSourceType.FlowChannel2: return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow2FullName;
                    case MechanicalTotalizerFlowSourceType.FlowChannel3: return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow3FullName;
                    case MechanicalTotalizerFlowSourceType.FlowChannel4: return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow4FullName;
                    case MechanicalTotalizerFlowSourceType.FlowChannelInternal: return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalFlowFullName;
                    case MechanicalTotalizerFlowSourceType.FlowChannelA: return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowAFullName;
                    case MechanicalTotalizerFlowSourceType.FlowChannelB: return Infrastructure.Properties.Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowBFullName;
                    // Every value without a case above, including any member added to the enum
                    // later, displays the Disabled text. New channels must be added here to get
                    // their own name.
                    default: return Infrastructure.Properties.Resources.FS950_Comparables_SamplerPacingFlowSource_Disabled;
                }
            }
        }

        /// <summary>
        /// Compares the associated flow sources.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(object obj)
        {
            // Any instance sorts after null.
            if (obj == null) { return 1; }

            MechanicalTotalizerFlowSourceTypeComparable other = obj as MechanicalTotalizerFlowSourceTypeComparable;
            // Only this wrapper type can be compared. Anything else throws ArgumentException, so
            // mixed collections cannot be sorted.
            if (other == null) { throw new ArgumentException("A MechanicalTotalizerFlowSourceTypeComparable object is required for comparison.", "obj"); }

            return CompareTo(other);
        }

        /// <summary>
        /// Compares the associated flow sources.
        /// </summary>
        /// <param name="other">Object to compare.</param>
        /// <returns>0 if equal; 1 if greater than; -1 if less than.</returns>
        public int CompareTo(MechanicalTotalizerFlowSourceTypeComparable other)
        {
            if (other == null) { return 1; }

            // Order follows the enum numbering, so channels 1 to 4, Internal, A and B appear in
            // whatever order their values give, not in the case order above.
            if (MechanicalTotalizerFlowSourceType > other.MechanicalTotalizerFlowSourceType)
            {
                return 1;
            }
            else if (MechanicalTotalizerFlowSourceType < other.MechanicalTotalizerFlowSourceType)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Compares two MechanicalTotalizerFlowSourceTypeComparable objects.
        /// </summary>
        /// <param name="first">First object to compare.</param>
        /// <param name="second">Second object to compare.</param>
        /// <returns>Less than zero if the MechanicalTotalizerFlowSourceType precedes the second in the sort order.
        /// Zero if the MechanicalTotalizerFlowSourceType occurs in the same position in the sort order as the second operand.
        /// Greater than zero if the first MechanicalTotalizerFlowSourceType follows the second in the sort order.</returns>
        public static int Compare(MechanicalTotalizerFlowSourceTypeComparable first, MechanicalTotalizerFlowSourceTypeComparable second)
        {
            // Same reference, or two nulls, compares equal before any member is read.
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
            MechanicalTotalizerFlowSourceTypeComparable other = obj as MechanicalTotalizerFlowSourceTypeComparable;

            if (other == null) { return false; }

            // Equality is by wrapped flow source only, so separate instances for the same channel
            // are equal.
            return (CompareTo(other) == 0);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The has code for this instance.</returns>
        public override int GetHashCode()
        {
            // The numeric enum value is the hash, matching value-based equality for dictionaries
            // and hash sets.
            return (int)MechanicalTotalizerFlowSourceType;
        }

        /// <summary>
        /// Determines whether two specified objects have the same value.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have the same value.</returns>
        public static bool operator ==(MechanicalTotalizerFlowSourceTypeComparable first, MechanicalTotalizerFlowSourceTypeComparable second)
        {
            // Casting to object prevents first == null from invoking this operator recursively.
            if ((object)first == null) { return ((object)second == null); }
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether two specified objects have different values.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether two specified objects have different values.</returns>
        public static bool operator !=(MechanicalTotalizerFlowSourceTypeComparable first, MechanicalTotalizerFlowSourceTypeComparable second)
        {
            // Written as the negation of == so the two never disagree.
            return !(first == second);
        }

        /// <summary>
        /// Determines whether one specified object is less than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is less than another specified object.</returns>
        public static bool operator <(MechanicalTotalizerFlowSourceTypeComparable first, MechanicalTotalizerFlowSourceTypeComparable second)
        {
            // Relational operators rely on Compare for null operands.
            return Compare(first, second) < 0;
        }

        /// <summary>
        /// Determines whether one specified object is greater than another specified object.
        /// </summary>
        /// <param name="first">First object.</param>
        /// <param name="second">Second object.</param>
        /// <returns>Whether one specified object is greater than another specified object.</returns>
        public static bool operator >(MechanicalTotalizerFlowSourceTypeComparable first, MechanicalTotalizerFlowSourceTypeComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
