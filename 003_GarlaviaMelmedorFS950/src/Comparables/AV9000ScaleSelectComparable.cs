namespace Garlavia.Melmedor.FS950.Comparables
{
    #region Namespace Directives

    using System;
    using System.Globalization;

    using Garlavia.Melmedor.Infrastructure.Properties;

    using Modbus.Garlavia.FS950.Enumerations;

    #endregion

    /// <summary>
    /// Comparable and wrapper for the display name of the 9000 Scale Select available for data logging.
    /// </summary>
    public class AV9000ScaleSelectComparable : IComparable, IComparable<AV9000ScaleSelectComparable>
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AV9000ScaleSelectComparable"/> class.
        /// </summary>
        /// <param name="scaleSelect">
        /// The scale select Type.
        /// </param>
        public AV9000ScaleSelectComparable(Av9000ScaleSelectType scaleSelect)
        {
            // The selection is fixed for the object's lifetime because the setter is private. This
            // keeps the hash code stable while the object is stored in a hashed collection.
            ScaleSelect = scaleSelect;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the scale select type.
        /// </summary>
        public Av9000ScaleSelectType ScaleSelect { get; private set; }

        /// <summary>
        /// Gets the display name of the 9000 Scale Select available for data logging.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Known scales get a localized resource string for display. Ordering and equality
                // do not depend on it.
                switch (ScaleSelect)
                {
                    case Av9000ScaleSelectType.Best:
                        return Resources.FS950_Comparables_AV9000ScaleSelectComparable_Best_Scale;
                    case Av9000ScaleSelectType.Scale3:
                        return Resources.FS950_Comparables_AV9000ScaleSelectComparable_Scale_3;
                    case Av9000ScaleSelectType.Scale4:
                        return Resources.FS950_Comparables_AV9000ScaleSelectComparable_Scale_4;
                    case Av9000ScaleSelectType.Scale5:
                        return Resources.FS950_Comparables_AV9000ScaleSelectComparable_Scale_5;
                    default:
                        // Scales without a resource show the enum member name. The culture
                        // argument leaves that name unchanged, so this text is not localized.
                        return ScaleSelect.ToString(CultureInfo.CurrentUICulture);
                }
            }
        }

        #endregion

        #region Public Methods and Operators

        #region IComparable member

        /// <summary>
        /// IComparable implementation.
        /// </summary>
        /// <param name="obj">
        /// Object being compared.
        /// </param>
        /// <returns>
        /// -1 if the object is less than this one; 0 if it is equal: 1 if it is greater than.
        /// </returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts before this instance, following the IComparable convention.
            if (obj == null)
            {
                return 1;
            }

            var other = obj as AV9000ScaleSelectComparable;
            if (other == null)
            {
                // Any other type, including another comparable wrapper, throws rather than being
                // ordered.
                throw new ArgumentException("A Scale Select Comparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<AV9000ScaleSelectComparable> member

        /// <summary>
        /// IComparable&lt;AV9000ScaleSelectComparable&gt; implementation.
        /// </summary>
        /// <param name="other">
        /// The Scale Select Comparable item being compared to this one.
        /// </param>
        /// <returns>
        /// -1 if the object is less than this one; 0 if it is equal: 1 if it is greater than.
        /// </returns>
        public int CompareTo(AV9000ScaleSelectComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Order follows the enum's numeric value, not the display name, so sorting is the same
            // in every UI language.
            if (ScaleSelect > other.ScaleSelect)
            {
                return 1;
            }

            if (ScaleSelect < other.ScaleSelect)
            {
                return -1;
            }

            return 0;
        }

        #endregion

        /// <summary>
        /// Compares the two objects of this type.
        /// </summary>
        /// <param name="first">
        /// The first item to compare.
        /// </param>
        /// <param name="second">
        /// The second item to compare.
        /// </param>
        /// <returns>
        /// -1 if the first object is less than the second;
        /// 0 if the two objects are equal;
        /// 1 if the first object is greater than the second.
        /// </returns>
        public static int Compare(AV9000ScaleSelectComparable first, AV9000ScaleSelectComparable second)
        {
            // This check covers both arguments being null, and an instance compared with itself.
            if (ReferenceEquals(first, second))
            {
                return 0;
            }

            if (first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        /// <summary>
        /// Equals test override.
        /// </summary>
        /// <param name="obj">
        /// The object being checked for equality.
        /// </param>
        /// <returns>
        /// True if the objects are equal, false otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            var scaleSelect = obj as AV9000ScaleSelectComparable;
            if (scaleSelect == null)
            {
                return false;
            }

            // Equality means the same ScaleSelect, so separate instances wrapping one scale
            // compare equal.
            return CompareTo(scaleSelect) == 0;
        }

        /// <summary>
        /// The get hash code.
        /// </summary>
        /// <returns>
        /// The hash code of this object..
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is the enum's underlying number. It depends only on ScaleSelect, matching
            // Equals, and the two must change together.
            return (int)ScaleSelect;
        }

        /// <summary>
        /// Compare two scaleSelectsource Comparable objects for equality.
        /// </summary>
        /// <param name="first">
        /// The first object to compare.
        /// </param>
        /// <param name="second">
        /// The second object to compare.
        /// </param>
        /// <returns>
        /// True if the objects are equal, false otherwise.
        /// </returns>
        public static bool operator ==(AV9000ScaleSelectComparable first, AV9000ScaleSelectComparable second)
        {
            // The cast to object keeps the null test from calling this operator again.
            if ((object)first == null)
            {
                return (object)second == null;
            }

            return first.Equals(second);
        }

        /// <summary>
        /// Compare two scaleSelectsource Comparable objects for inequality.
        /// </summary>
        /// <param name="first">
        /// The first object to compare.
        /// </param>
        /// <param name="second">
        /// The second object to compare.
        /// </param>
        /// <returns>
        /// True if the objects are not equal, false otherwise.
        /// </returns>
        public static bool operator !=(AV9000ScaleSelectComparable first, AV9000ScaleSelectComparable second)
        {
            // Built on == so the two operators can never disagree.
            return !(first == second);
        }

        /// <summary>
        /// &lt; test override.
        /// </summary>
        /// <param name="first">
        /// Object being compared.
        /// </param>
        /// <param name="second">
        /// Object being compared.
        /// </param>
        /// <returns>
        /// True if first is less than second.
        /// </returns>
        public static bool operator <(AV9000ScaleSelectComparable first, AV9000ScaleSelectComparable second)
        {
            // Routed through Compare so a null operand does not throw.
            return Compare(first, second) < 0;
        }

        /// <summary>
        /// &gt; test override.
        /// </summary>
        /// <param name="first">
        /// Object being compared.
        /// </param>
        /// <param name="second">
        /// Object being compared.
        /// </param>
        /// <returns>
        /// True if first is greater than second.
        /// </returns>
        public static bool operator >(AV9000ScaleSelectComparable first, AV9000ScaleSelectComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
