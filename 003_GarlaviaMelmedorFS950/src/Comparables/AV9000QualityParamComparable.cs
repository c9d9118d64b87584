namespace Garlavia.Melmedor.FS950.Comparables
{
    #region Namespace Directives

    using System;
    using System.Globalization;

    using Garlavia.Melmedor.Infrastructure.Properties;

    using Modbus.Garlavia.FS950.Enumerations;

    #endregion

    /// <summary>
    /// Comparable and wrapper for the display name of the 9000 Quality Parameter available for data logging.
    /// </summary>
    public class AV9000QualityParamComparable : IComparable, IComparable<AV9000QualityParamComparable>
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AV9000QualityParamComparable"/> class.
        /// </summary>
        /// <param name="qualityParam">
        /// The quality param Type.
        /// </param>
        public AV9000QualityParamComparable(Av9000QualityParameterType qualityParam)
        {
            // The parameter is fixed for the object's lifetime because the setter is private. This
            // keeps the hash code stable inside hashed collections.
            QualityParam = qualityParam;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the quality param type.
        /// </summary>
        public Av9000QualityParameterType QualityParam { get; private set; }

        /// <summary>
        /// Gets the display name of the 9000 Quality Parameter.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Known parameters get a localized resource string for display. Ordering and
                // equality ignore this text.
                switch (QualityParam)
                {
                    case Av9000QualityParameterType.None:
                        return Resources.FS950_Comparables_AV9000QualityParamComparable_Bins;
                    case Av9000QualityParameterType.Score:
                        return Resources.FS950_Comparables_AV9000QualityParamComparable_Score;
                    case Av9000QualityParameterType.ScrDb:
                        return Resources.FS950_Comparables_AV9000QualityParamComparable_SCR_db;
                    case Av9000QualityParameterType.SnrDb:
                        return Resources.FS950_Comparables_AV9000QualityParamComparable_SNR_db;
                    default:
                        // Parameters without a resource show the enum member name. The culture
                        // argument does not change that name, so the text is not localized.
                        return QualityParam.ToString(CultureInfo.CurrentUICulture);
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

            var other = obj as AV9000QualityParamComparable;
            if (other == null)
            {
                // Any other type, including another comparable wrapper, is refused with an
                // exception rather than ordered.
                throw new ArgumentException("A QualityParamComparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<AV9000QualityParamComparable> member

        /// <summary>
        /// IComparable&lt;AV9000QualityParamComparable&gt; implementation.
        /// </summary>
        /// <param name="other">
        /// The Quality Parameter Comparable item being compared to this one.
        /// </param>
        /// <returns>
        /// -1 if the object is less than this one; 0 if it is equal: 1 if it is greater than.
        /// </returns>
        public int CompareTo(AV9000QualityParamComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Order follows the enum's numeric value, not the localized name, so sorting is
            // identical in every UI language.
            if (QualityParam > other.QualityParam)
            {
                return 1;
            }

            if (QualityParam < other.QualityParam)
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
        public static int Compare(AV9000QualityParamComparable first, AV9000QualityParamComparable second)
        {
            // This check handles both arguments being null, and an instance compared with itself.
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
            var qp = obj as AV9000QualityParamComparable;
            if (qp == null)
            {
                return false;
            }

            // Two instances wrapping the same QualityParam are equal even though they are distinct
            // objects.
            return CompareTo(qp) == 0;
        }

        /// <summary>
        /// The get hash code.
        /// </summary>
        /// <returns>
        /// The hash code of this object..
        /// </returns>
        public override int GetHashCode()
        {
            // The underlying enum number serves as the hash. It depends only on QualityParam, as
            // Equals does, and both must stay in step.
            return (int)QualityParam;
        }

        /// <summary>
        /// Compare two qualityParammetersource Comparable objects for equality.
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
        public static bool operator ==(AV9000QualityParamComparable first, AV9000QualityParamComparable second)
        {
            // The cast to object avoids re-entering this operator during the null test.
            if ((object)first == null)
            {
                return (object)second == null;
            }

            return first.Equals(second);
        }

        /// <summary>
        /// Compare two qualityParammetersource Comparable objects for inequality.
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
        public static bool operator !=(AV9000QualityParamComparable first, AV9000QualityParamComparable second)
        {
            // Expressed through == so equality and inequality always agree.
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
        public static bool operator <(AV9000QualityParamComparable first, AV9000QualityParamComparable second)
        {
            // Routed through Compare so a null operand on either side does not throw.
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
        public static bool operator >(AV9000QualityParamComparable first, AV9000QualityParamComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
