using System;
using Garlavia.Melmedor.FL900.ExtensionMethods;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Comparables
{
    /// <summary>
    ///     This class was created because Prism does not support Enums and Localization
    ///     within ComboBoxes.  Refer to ModemTypeConverter for an example of
    ///     a Value Converter that works on a simple Enum.  
    ///     This class can be used when the ComboBox gets its options from a collection.
    /// </summary>
    public class ModemTypeComparable : IComparable, IComparable<ModemTypeComparable>
    {
        /// <summary>
        /// UseNoneForNotDetected starts false, so Unknown shows its usual name until a caller sets
        /// the flag.
        /// </summary>
        public ModemTypeComparable(eModemType modemType)
        {
            ModemType = modemType;
        }

        /// <summary>
        ///     Gets the modem type.
        /// </summary>
        /// <value>The modem type.</value>
        public eModemType ModemType { get; private set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to use <see cref="Infrastructure.Properties.Resources.FL900_Comparables_ModemTypeComparable_ModemType_None"/>
        ///     for <see cref="eModemType.Unknown"/>.
        /// </summary>
        /// <value>
        ///   <c>true</c> to use <see cref="Infrastructure.Properties.Resources.FL900_Comparables_ModemTypeComparable_ModemType_None"/>; otherwise, <c>false</c>.
        /// </value>
        public bool UseNoneForNotDetected { get; set; }

        /// <summary>
        ///     Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public String DisplayName
        {
            get
            {
                // Both conditions are needed. Unknown on its own still shows its usual name unless
                // the flag is set.
                if (ModemType == eModemType.Unknown && UseNoneForNotDetected)
                {
                    return Infrastructure.Properties.Resources.FL900_Comparables_ModemTypeComparable_ModemType_None;
                }

                return ModemType.GetName();
            }
        }

        #region IComparable Members

        public Int32 CompareTo(Object obj)
        {
            if (obj == null)
            {
                // Any instance sorts after null, as the IComparable contract requires.
                return 1;
            }

            var other = obj as ModemTypeComparable;

            if (other == null)
            {
                // Other types are rejected with an exception rather than given an order.
                throw new ArgumentException("A ModemTypeComparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<ModemTypeComparable> Members

        /// <summary>
        ///     Compares to.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public Int32 CompareTo(ModemTypeComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Order follows the numeric modem type, not the displayed name.
            if ((Int16) ModemType > (Int16) other.ModemType)
            {
                return 1;
            }

            if ((Int16) ModemType < (Int16) other.ModemType)
            {
                return -1;
            }

            return 0;
        }

        public static Int32 Compare(ModemTypeComparable first, ModemTypeComparable second)
        {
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

        public override Boolean Equals(Object obj)
        {
            var other = obj as ModemTypeComparable;

            if (other == null)
            {
                return false;
            }

            // The UseNoneForNotDetected flag is not part of equality. Two instances of the same
            // type are equal even when they show different text.
            return CompareTo(other) == 0;
        }

        public override Int32 GetHashCode()
        {
            // The hash uses only the modem type, which matches Equals.
            return (Int32) ModemType;
        }

        public static Boolean operator ==(ModemTypeComparable first, ModemTypeComparable second)
        {
            // The casts to Object keep this operator from calling itself.
            if ((Object) first == null)
            {
                return ((Object) second == null);
            }

            return first.Equals(second);
        }

        public static Boolean operator !=(ModemTypeComparable first, ModemTypeComparable second)
        {
            return !(first == second);
        }

        public static Boolean operator <(ModemTypeComparable first, ModemTypeComparable second)
        {
            return Compare(first, second) < 0;
        }

        public static Boolean operator >(ModemTypeComparable first, ModemTypeComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
