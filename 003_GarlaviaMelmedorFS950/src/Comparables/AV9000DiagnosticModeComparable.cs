namespace Garlavia.Melmedor.FS950.Comparables
{
    #region Namespace Directives

    using System;
    using System.Globalization;

    using Garlavia.Melmedor.Infrastructure.Properties;

    using Modbus.Garlavia.FS950.Enumerations;

    #endregion

    /// <summary>
    /// Comparable and wrapper for the display name of the 9000 Diagnostic Mode available for data logging.
    /// </summary>
    public class AV9000DiagnosticModeComparable : IComparable, IComparable<AV9000DiagnosticModeComparable>
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AV9000DiagnosticModeComparable"/> class.
        /// </summary>
        /// <param name="diagnosticMode">
        /// The diagnosticMode Type.
        /// </param>
        public AV9000DiagnosticModeComparable(Av9000DiagnosticsModeType diagnosticMode)
        {
            // The mode is fixed for the object's lifetime because the setter is private. This
            // keeps the hash code stable while the object sits in a hashed collection.
            DiagnosticMode = diagnosticMode;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the diagnosticMode type.
        /// </summary>
        public Av9000DiagnosticsModeType DiagnosticMode { get; private set; }

        /// <summary>
        /// Gets the display name of the 9000 Diagnostic Mode.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Known modes get a localized resource string for display. Sorting and equality
                // never use this text.
                switch (DiagnosticMode)
                {
                    case Av9000DiagnosticsModeType.Normal:
                        return Resources.FS950_Comparables_AV9000DiagnosticModeComparable_Normal;
                    case Av9000DiagnosticsModeType.AsymmetricSpectra:
                        return Resources.FS950_Comparables_AV9000DiagnosticModeComparable_Asymmetric_Spectra;
                    case Av9000DiagnosticsModeType.ExtendedSpectra:
                        return Resources.FS950_Comparables_AV9000DiagnosticModeComparable_Extended_Spectra;
                    case Av9000DiagnosticsModeType.ExtendedAll:
                        return Resources.FS950_Comparables_AV9000DiagnosticModeComparable_Extend_All;
                    case Av9000DiagnosticsModeType.TimeSeries:
                        return Resources.FS950_Comparables_AV9000DiagnosticModeComparable_Time_Series;
                    case Av9000DiagnosticsModeType.CompleteCombination:
                        return Resources.FS950_Comparables_AV9000DiagnosticModeComparable_Combination;
                    default:
                        // Modes without a resource fall back to the enum member name. The culture
                        // argument does not change an enum's name, so this text is not localized.
                        return DiagnosticMode.ToString(CultureInfo.CurrentUICulture);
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

            var other = obj as AV9000DiagnosticModeComparable;
            if (other == null)
            {
                // Comparing with any other type, including one of the other comparable wrappers,
                // throws instead of returning an order.
                throw new ArgumentException("A Diagnostic Mode Comparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<AV9000DiagnosticModeComparable> member

        /// <summary>
        /// IComparable&lt;AV9000DiagnosticModeComparable&gt; implementation.
        /// </summary>
        /// <param name="other">
        /// The Diagnostic Mode Comparable item being compared to this one.
        /// </param>
        /// <returns>
        /// -1 if the object is less than this one; 0 if it is equal: 1 if it is greater than.
        /// </returns>
        public int CompareTo(AV9000DiagnosticModeComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Order follows the numeric value of the enum, not the display name, so a list sorts
            // the same way in every UI language.
            if (DiagnosticMode > other.DiagnosticMode)
            {
                return 1;
            }

            if (DiagnosticMode < other.DiagnosticMode)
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
        public static int Compare(AV9000DiagnosticModeComparable first, AV9000DiagnosticModeComparable second)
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
            var dia = obj as AV9000DiagnosticModeComparable;
            if (dia == null)
            {
                return false;
            }

            // Equality means the same DiagnosticMode, so two separate instances wrapping one mode
            // are equal.
            return CompareTo(dia) == 0;
        }

        /// <summary>
        /// The get hash code.
        /// </summary>
        /// <returns>
        /// The hash code of this object..
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses only DiagnosticMode, matching Equals. If one of the two changes, the
            // other must change with it.
            return DiagnosticMode.GetHashCode();
        }

        /// <summary>
        /// Compare two diagnosticMode Comparable objects for equality.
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
        public static bool operator ==(AV9000DiagnosticModeComparable first, AV9000DiagnosticModeComparable second)
        {
            // The cast to object keeps the null test from recursing into this operator.
            if ((object)first == null)
            {
                return (object)second == null;
            }

            return first.Equals(second);
        }

        /// <summary>
        /// Compare two diagnosticMode Comparable objects for inequality.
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
        public static bool operator !=(AV9000DiagnosticModeComparable first, AV9000DiagnosticModeComparable second)
        {
            // Defining this through == means the two operators cannot disagree.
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
        public static bool operator <(AV9000DiagnosticModeComparable first, AV9000DiagnosticModeComparable second)
        {
            // Going through Compare means a null operand returns a result instead of throwing.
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
        public static bool operator >(AV9000DiagnosticModeComparable first, AV9000DiagnosticModeComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
