using System;
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.Enums;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.Infrastructure.Comparables
{
    /// <summary>
    /// Wraps an ApplicationSectionType for sorting and display. Order, equality and hash all follow
    /// the enum's numeric value.
    /// </summary>
    public class ApplicationSectionTypeComparable : IComparable, IComparable<ApplicationSectionTypeComparable>, INotifyPropertyChanged
    {
        public ApplicationSectionTypeComparable(ApplicationSectionType applicationSectionType)
        {
            SectionType = applicationSectionType;

            // Re-raises DisplayName whenever the application UI culture changes, so bound text
            // reads the name again.
            CultureManager.UICultureChanged += (sender, args) =>
                {
                    OnPropertyChanged("DisplayName");
                };
        }

        /// <summary>
        /// Setting SectionType raises no change notification, and the hash code follows it.
        /// </summary>
        public ApplicationSectionType SectionType { get; set; }
        /// <summary>
        /// Recomputed from SectionType on every read.
        /// </summary>
        public String DisplayName { get { return SectionType.GetName(); } }

        #region IComparable and IComparable<T> Members

        /// <summary>
        /// Perform a comparison and indicate whether this instance occurs before, 
        /// after or in the same position as another object in the sort order.
        /// </summary>
        /// <param name="obj">The object with which to compare.</param>
        /// <returns>A 32-bit signed integer indicating the relative order of this 
        /// instance and the passed object.</returns>
        /// <exception cref="ArgumentException">The parameter was not a <see cref="ApplicationSectionTypeComparable"/>.</exception>
        public Int32 CompareTo(Object obj)
        {
            // A non-null object of another type is rejected, not ordered.
            if (obj == null)
            {
                // non-null always greater than null
                return 1;
            }
            var other = obj as ApplicationSectionTypeComparable;
            if ((object)other == null)
            {
                throw new ArgumentException("An Application Section Type Comparable object is required for comparison.", "obj");
            }
            // returning type-specific implementation
            return CompareTo(other);
        }

        /// <summary>
        /// Whether this instance comes after, before or in the same position
        /// as another object in the sort order.
        /// </summary>
        /// <param name="other">The ApplicationSectionTypeComparable to compare with this instance.</param>
        /// <returns>An indication of the relative order in which this object occurs: a value greater
        /// than zero indicates that this instance comes after the <paramref name="other"/> object, zero
        /// indicates that they occur in the same position, and a value less than zero indicates that
        /// this instance comes before the <paramref name="other"/> object.</returns>
        public Int32 CompareTo(ApplicationSectionTypeComparable other)
        {
            if ((object)other == null)
            {
                // by defintion any object compares greater than a null object
                return 1;
            }
            // Enum values compare numerically, so sort order is numeric, not by DisplayName.
            if (SectionType > other.SectionType)
            {
                return 1;
            }
            if (SectionType < other.SectionType)
            {
                return -1;
            }
            // Zero exactly when the SectionType values are equal, which Equals relies on.
            return 0;
        }

        /// <summary>
        /// Compares two ApplicationSectionTypeComparables and returns an indication of their relative sort order.
        /// </summary>
        /// <param name="first">First ApplicationSectionTypeComparable</param>
        /// <param name="second">Second ApplicationSectionTypeComparable</param>
        /// <returns>
        /// A signed number indicating the relative values of <paramref name="first"/> and <paramref name="second"/>.
        /// <list type="table">
        ///     <listheader>
        ///         <term>Value</term>
        ///         <description>Meaning</description>
        ///     </listheader>
        ///     <item>
        ///         <term>Less than zero</term>
        ///         <description><paramref name="first"/> comes before <paramref name="second"/>.</description>
        ///     </item>
        ///     <item>
        ///         <term>Zero</term>
        ///         <description><paramref name="first"/> and <paramref name="second"/> occur in the same position.</description>
        ///     </item>
        ///     <item>
        ///         <term>Greater than zero</term>
        ///         <description><paramref name="first"/> comes after <paramref name="second"/>.</description>
        ///     </item>
        /// </list>
        /// </returns>
        public static Int32 Compare(ApplicationSectionTypeComparable first, ApplicationSectionTypeComparable second)
        {
            // The same reference, including both null, counts as equal without calling CompareTo.
            if ((object)first == (object)second)
            {
                return 0;
            }
            if ((object)first == null)
            {
                // any non-null is greater than null object
                return -1;
            }
            // A null second falls through to CompareTo, which returns 1.
            return first.CompareTo(second);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/>, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///     <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override Boolean Equals(object obj)
        {
            // Null and objects of any other type are never equal.
            var other = obj as ApplicationSectionTypeComparable;
            if ((object)other == null)
            {
                return false;
            }
            // Equality means the same SectionType.
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override Int32 GetHashCode()
        {
            // Equal instances share a SectionType, so they get the same hash, as Equals requires.
            return (Int32)SectionType;
        }

        /// <summary>
        ///   Implements the operator ==.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        ///   The result of the operator.
        /// </returns>
        public static Boolean operator ==(ApplicationSectionTypeComparable first, ApplicationSectionTypeComparable second)
        {
            // code like this avoids calling overloaded "Equals" and stack overflow with a NULL object
            if ((object)first == null)
            {
                // Two nulls are equal; a null and a non-null are not.
                return (object)second == null;
            }
            // first is non-null here, and Equals handles a null second.
            return first.Equals(second);
        }

        /// <summary>
        ///   Implements the operator !=.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        ///   The result of the operator.
        /// </returns>
        public static Boolean operator !=(ApplicationSectionTypeComparable first, ApplicationSectionTypeComparable second)
        {
            // Defined through == so the two operators always agree.
            return !(first == second);
        }

        /// <summary>
        ///   Implements the operator &lt;.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        ///   The result of the operator.
        /// </returns>
        public static Boolean operator <(ApplicationSectionTypeComparable first, ApplicationSectionTypeComparable second)
        {
            // Null operands go through Compare, which handles them without throwing.
            return Compare(first, second) < 0;
        }

        /// <summary>
        ///   Implements the operator &gt;.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        ///   The result of the operator.
        /// </returns>
        public static Boolean operator >(ApplicationSectionTypeComparable first, ApplicationSectionTypeComparable second)
        {
            // As with <, either operand may be null.
            return Compare(first, second) > 0;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only from the culture change handler.
        /// </summary>
        private void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
