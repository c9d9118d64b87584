/*
 * Wraps one modem frequency band ID so a ComboBox collection can show it with a localized band
 * label and order it. Six IDs have explicit labels; every other ID, whether the remaining
 * dual-band choice or an unexpected value, receives the default dual-band label. Ordering,
 * equality and hashing use only the ID's numeric value. The untyped CompareTo validates its
 * argument and forwards to the typed overload. The static Compare adds null handling for the < and
 * > operators, while == and != go through Equals.
 */
using System;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Comparables
{
    /// <summary>
    ///     This class was created because Prism does not support Enums and Localization
    ///     within ComboBoxes.  Refer to ModemFrequencyConverter for an example of
    ///     a Value Converter that works on a simple Enum.  
    ///     This class can be used when the ComboBox gets its options from a collection.
    /// </summary>
    public class ModemFrequencyComparable : IComparable, IComparable<ModemFrequencyComparable>
    {
        /// <summary>
        /// The frequency is fixed here, so the hash code never changes once the object is in a
        /// collection.
        /// </summary>
        public ModemFrequencyComparable(TNetworkSettings.eFrequencyID modemFrequency)
        {
            ModemFrequency = modemFrequency;
        }

        /// <summary>
        ///     Gets the modem frequency.
        /// </summary>
        /// <value>The modem frequency.</value>
        public TNetworkSettings.eFrequencyID ModemFrequency { get; private set; }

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
                // The single-band cases are listed first, then two of the dual-band cases; the
                // default arm covers everything else.
                switch (ModemFrequency)
                {
                    case TNetworkSettings.eFrequencyID.eFID_850:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ModemFrequencyComparable_MonoBand850MHz;

                    case TNetworkSettings.eFrequencyID.eFID_900:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ModemFrequencyComparable_MonoBand900MHz;

                    case TNetworkSettings.eFrequencyID.eFID_1800:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ModemFrequencyComparable_MonoBand1800MHz;

                    case TNetworkSettings.eFrequencyID.eFID_1900:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ModemFrequencyComparable_MonoBand1900MHz;

                    case TNetworkSettings.eFrequencyID.eFID_900_1800:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ModemFrequencyComparable_DualBand900_1800MHz;

                    case TNetworkSettings.eFrequencyID.eFID_900_1900:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ModemFrequencyComparable_DualBand900_1900MHz;
                    // Any ID not listed above lands here, so an unrecognised value still shows the
                    // last dual-band label instead of an empty string.
                    default:
                        return Infrastructure.Properties.Resources.FL900_Comparables_ModemFrequencyComparable_DualBand850_1900MHz;
                }
            }
        }

        #region IComparable Members

        public Int32 CompareTo(Object obj)
        {
            if (obj == null)
            {
                // Null is ordered before any instance.
                return 1;
            }

            var other = obj as ModemFrequencyComparable;

            if (other == null)
            {
                // A different type in the comparison raises ArgumentException.
                throw new ArgumentException("A ModemFrequencyComparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<ModemFrequencyComparable> Members

        /// <summary>
        ///     Compares to.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public Int32 CompareTo(ModemFrequencyComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Bands are ranked by their numeric IDs, not by frequency or label text; a larger ID
            // always sorts later.
            if ((Int16) ModemFrequency > (Int16) other.ModemFrequency)
            {
                return 1;
            }

            if ((Int16) ModemFrequency < (Int16) other.ModemFrequency)
            {
                return -1;
            }

            return 0;
        }

        public static Int32 Compare(ModemFrequencyComparable first, ModemFrequencyComparable second)
        {
            // The same reference, including both null, compares as equal immediately.
            if (ReferenceEquals(first, second))
            {
                return 0;
            }

            // A null first argument sorts ahead of any band.
            if (first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        public override Boolean Equals(Object obj)
        {
            var other = obj as ModemFrequencyComparable;

            if (other == null)
            {
                return false;
            }

            // Equal IDs make equal objects, in line with CompareTo.
            return CompareTo(other) == 0;
        }

        public override Int32 GetHashCode()
        {
            // Hashing the ID's integer value keeps equal objects in the same bucket.
            return (Int32) ModemFrequency;
        }

        public static Boolean operator ==(ModemFrequencyComparable first, ModemFrequencyComparable second)
        {
            // The Object cast tests for null by reference, avoiding recursion into this operator.
            if ((Object) first == null)
            {
                return ((Object) second == null);
            }

            return first.Equals(second);
        }

        public static Boolean operator !=(ModemFrequencyComparable first, ModemFrequencyComparable second)
        {
            return !(first == second);
        }

        public static Boolean operator <(ModemFrequencyComparable first, ModemFrequencyComparable second)
        {
            // With Compare's null handling, null < band is true and band < null is false.
            return Compare(first, second) < 0;
        }

        public static Boolean operator >(ModemFrequencyComparable first, ModemFrequencyComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
