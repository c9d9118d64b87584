using System;

namespace Garlavia.Melmedor.Infrastructure.Comparables
{
    /// <summary>
    /// Wraps a serial port name for sorting by port number. Order, equality and hash all use
    /// PortNumber alone.
    /// </summary>
    public class CommunicationsPortComparable : IComparable, IComparable<CommunicationsPortComparable>
    {
        public CommunicationsPortComparable(String portName, Boolean isUsbSerial, String deviceDescription)
        {
            PortName = portName;
            IsUsbSerial = isUsbSerial;
            DeviceDescription = deviceDescription;
            // USB ports show the localized USB text, then ": " and the port name; other ports show
            // the port name alone. This is computed once, so a later culture change does not
            // update it.
            DisplayName = IsUsbSerial
                              ? String.Format(System.Globalization.CultureInfo.CurrentUICulture,Properties.Resources.Infrastructure_Comparables_CommunicationsPortComparable_Usb +": {0}", PortName)
                              : PortName;
        }

        public String DisplayName { get; private set; }

        /// <summary>
        /// Must be non-null, because PortNumber reads it on every comparison.
        /// </summary>
        public String PortName { get; private set; }

        // more detailed description of the port (including its function)
        public String DeviceDescription { get; private set; }

        public Boolean IsUsbSerial { get; private set; }


        #region IComparable and IComparable<T> Members

        /// <summary>
        /// Perform a comparison and indicate whether this instance occurs before, 
        /// after or in the same position as another object in the sort order.
        /// </summary>
        /// <param name="obj">The object with which to compare.</param>
        /// <returns>A 32-bit signed integer indicating the relative order of this 
        /// instance and the passed object.</returns>
        /// <exception cref="ArgumentException">The parameter was not a <see cref="CommunicationsPortComparable"/>.</exception>
        public Int32 CompareTo(Object obj)
        {
            // A non-null object of another type is rejected, not ordered.
            if (obj == null)
            {
                // non-null always greater than null
                return 1;
            }
            var other = obj as CommunicationsPortComparable;
            if ((object)other == null)
            {
                throw new ArgumentException("A CommunicationsPortComparable object is required for comparison.", "obj");
            }
            // returning type-specific implementation
            return CompareTo(other);
        }

        /// <summary>
        /// Whether this instance comes after, before or in the same position
        /// as another object in the sort order.
        /// </summary>
        /// <param name="other">The CommunicationsPortComparable to compare with this instance.</param>
        /// <returns>An indication of the relative order in which this object occurs: a value greater
        /// than zero indicates that this instance comes after the <paramref name="other"/> object, zero
        /// indicates that they occur in the same position, and a value less than zero indicates that
        /// this instance comes before the <paramref name="other"/> object.</returns>
        public Int32 CompareTo(CommunicationsPortComparable other)
        {
            if ((object)other == null)
            {
                // by defintion any object compares greater than a null object
                return 1;
            }
            // Ports compare by number, so COM10 sorts after COM9 rather than between COM1 and COM2
            // as text would.
            if (PortNumber > other.PortNumber)
            {
                return 1;
            }
            if (PortNumber < other.PortNumber)
            {
                return -1;
            }
            // Zero whenever the numbers match, even if names, USB flag or description differ.
            return 0;
        }

        /// <summary>
        /// Compares two CommunicationsPortComparables and returns an indication of their relative sort order.
        /// </summary>
        /// <param name="first">First CommunicationsPortComparable</param>
        /// <param name="second">Second CommunicationsPortComparable</param>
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
        public static Int32 Compare(CommunicationsPortComparable first, CommunicationsPortComparable second)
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
            var other = obj as CommunicationsPortComparable;
            if ((object)other == null)
            {
                return false;
            }
            // Ports with equal numbers are equal. Names without "COM" all give 0, so they are
            // equal to each other.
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
            // Matches Equals: equal ports share a number and therefore a hash.
            return PortNumber;
        }

        /// <summary>
        ///   Implements the operator ==.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>
        ///   The result of the operator.
        /// </returns>
        public static Boolean operator ==(CommunicationsPortComparable first, CommunicationsPortComparable second)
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
        public static Boolean operator !=(CommunicationsPortComparable first, CommunicationsPortComparable second)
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
        public static Boolean operator <(CommunicationsPortComparable first, CommunicationsPortComparable second)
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
        public static Boolean operator >(CommunicationsPortComparable first, CommunicationsPortComparable second)
        {
            return Compare(first, second) > 0;
        }
        #endregion
        #region Property PortNumber

        /// <summary>
        /// Computed on every read, so each comparison parses PortName again.
        /// </summary>
        public Int32 PortNumber
        {
            get
            {
                var portName = PortName;
                // trim off the leading "COM" and then convert to a number
                var matchLocation = portName.IndexOf("COM", StringComparison.OrdinalIgnoreCase);
                // Names without "COM" anywhere give 0.
                if (matchLocation < 0)
                {
                    return 0;
                }
                // Everything after the first "COM", matched in any case, must be digits, or
                // Convert throws FormatException. For example, "COM12" gives 12 and "com5" gives
                // 5.
                return Convert.ToInt32(portName.Substring(3 + matchLocation), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        #endregion
    }
}
