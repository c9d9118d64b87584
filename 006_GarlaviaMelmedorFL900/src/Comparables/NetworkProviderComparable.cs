/*
 * Describes cellular network providers for a ComboBox: each enum member expands in Initialize into
 * a localized display name plus the access point name, user name, password, SMS service center and
 * SMS email gateway that go with it. The static GetNetworkProviderType works in the opposite
 * direction, identifying a provider from a stored access point name and service center. Both
 * directions use the same string constants, so every enum member, Unknown included, round-trips
 * through its own AccessPointName and SmsServiceCenter back to itself. Ordering, equality and
 * hashing use only the provider's numeric enum value, and the display and connection strings play
 * no part in them.
 */
using System;

namespace Garlavia.Melmedor.FL900.Comparables
{
    /// <summary>
    /// This class was created because Prism does not support Enums and Localization
    /// within ComboBoxes.  Refer to NetworkProviderConverter for an example of
    /// a Value Converter that works on a simple Enum.  
    /// This class can be used when the ComboBox gets its options from a collection.
    /// </summary>
    /// <remarks>
    /// This uses the APN to differentiate AT&T Wireless from AT&T.
    /// 
    /// Bug 56929 apparently requires this differentiation because of an ETAP bug that is no longer
    /// publicly documented.  I have omitted the AT&T Wireless choice, since the ETAP configuration
    /// tool cannot set it.  This should not be an issue for AT&T Wireless.  These are all mirror sites
    /// with identical network configurations.
    /// 
    /// </remarks>
    public class NetworkProviderComparable : IComparable, IComparable<NetworkProviderComparable>
    {
        #region NetworkProviderType enum

        /// <summary>
        ///     This must be kept in sync with the Explorer application, RPScript.h NetworkProviderType
        /// </summary>
        public enum NetworkProviderType
        {
            /// <summary>
            /// These numbers are what CompareTo orders by and what GetHashCode returns, so
            /// renumbering a member changes its sort position and hash.
            /// </summary>
            Unknown = 0,
            USTMobile = 1,
            USATTCingular = 2,
            EUMobistar1 = 3,
            EUMobistar2 = 4,
            CanadaRogers1 = 5,
            CanadaRogers2 = 6,
            USATTBroadband = 7,
            CanadaRogers = 8,
            CanadaBell = 9,
            CanadaTelus = 10,
            USATTMobile = 11
        } ;

        #endregion

        /// <summary>
        /// Each access point constant is both assigned by Initialize and matched by
        /// GetNetworkProviderType, so editing one changes both directions together.
        /// </summary>
        const String USTMobileAPN = "INTERNET2.VOICESTREAM.COM";
        const String USATTCingularAPN = "ISP.CINGULAR";
        /// <summary>
        /// Two providers share this access point name; only their service centers below tell them
        /// apart during lookup.
        /// </summary>
        const String EUMobistarSMSAPN = "web.pro.be";
        const String CanadaRogers1APN = "m2minternet.apn";
        const String CanadaRogers2APN = "mbbinternet.apn";
        const String ATTBroadBandAPN = "Broadband";
        const String ATTMobileAPN = "fast.t-Mobile.com";
        const String CanadaRogersAPN = "ltemobile.apn";
        const String CanadaTelusAPN = "sp.telus.com";
        const String CanadaBellAPN = "pda.bell.ca";
        /// <summary>
        /// The first two service centers are only assigned by Initialize; the last two are also
        /// used during lookup to separate the entries that share an access point name.
        /// </summary>
        const String USTMobileSMSServiceCenter = "+12063130004";
        const String USATTCingularSMSServiceCenter = "+12099042010";
        const String EUMobistar1SMSServiceCenter = "+3295955205";
        const String EUMobistar2SMSServiceCenter = "+32495002530";

        /// <summary>
        /// Initialize switches on NetworkProvider, so the property must be set before that call.
        /// </summary>
        public NetworkProviderComparable(NetworkProviderType networkProvider)
        {
            NetworkProvider = networkProvider;
            Initialize();
        }

        /// <summary>
        ///     Gets the network provider.
        /// </summary>
        /// <value>The network provider.</value>
        public NetworkProviderType NetworkProvider { get; private set; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public String DisplayName { get; private set; }

        /// <summary>
        /// Gets the access point name.
        /// </summary>
        /// <value>
        /// The access point name.
        /// </value>
        public String AccessPointName { get; private set; }

        /// <summary>
        /// Gets the name of the user.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        public String UserName { get; private set; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public String Password { get; private set; }

        /// <summary>
        /// Gets the SMS service center.
        /// </summary>
        /// <value>
        /// The SMS service center.
        /// </value>
        public String SmsServiceCenter { get; private set; }

        /// <summary>
        /// Gets the SMS email gateway.
        /// </summary>
        /// <value>
        /// The SMS email gateway.
        /// </value>
        public String SmsEmailGateway { get; private set; }

        /// <summary>
        /// Matching is the exact, case-sensitive string comparison of a C# string switch. A null or
        /// unmatched access point name falls out of the switch and yields Unknown. The service
        /// center is read only for the shared access point name; for every other provider it is
        /// ignored.
        /// </summary>
        public static NetworkProviderType GetNetworkProviderType(String apn, String smsServiceCenter)
        {
            switch (apn)
            {
                case USTMobileAPN:
                    return NetworkProviderType.USTMobile;
                case USATTCingularAPN:
                    return NetworkProviderType.USATTCingular;
                case CanadaRogers1APN:
                    return NetworkProviderType.CanadaRogers1;
                case CanadaRogers2APN:
                    return NetworkProviderType.CanadaRogers2;
                case ATTBroadBandAPN:
                    return NetworkProviderType.USATTBroadband;
                case ATTMobileAPN:
                    return NetworkProviderType.USATTMobile;
                case CanadaRogersAPN:
                    return NetworkProviderType.CanadaRogers;
                case CanadaTelusAPN:
                    return NetworkProviderType.CanadaTelus; 
                case CanadaBellAPN:
                    return NetworkProviderType.CanadaBell;
                // The unusual apn used must correspond to the unusual SMS service center
                case EUMobistarSMSAPN:
                    // Chooses between the two providers that share an access point name; both
                    // arguments must match a pair exactly.
                    switch (smsServiceCenter )
                    {
                        case EUMobistar1SMSServiceCenter:
                            return NetworkProviderType.EUMobistar1;
                        case EUMobistar2SMSServiceCenter:
                            return NetworkProviderType.EUMobistar2;

                    }
                    // A shared access point name with a service center matching neither entry is
                    // not guessed; the break leads to Unknown.
                    break;
            }

            return NetworkProviderType.Unknown;
        }

        /// <summary>
        /// Every branch assigns all six string properties, so none of them is left null whichever
        /// provider is chosen.
        /// </summary>
        private void Initialize()
        {
            switch (NetworkProvider)
            {
                case NetworkProviderType.USTMobile:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_USTMobile;
                    AccessPointName = USTMobileAPN;
                    UserName = String.Empty;
                    Password = String.Empty;
                    SmsServiceCenter = USTMobileSMSServiceCenter;
                    // The gateway value is stored exactly as written here; only the first two
                    // providers carry a non-empty gateway.
                    SmsEmailGateway = "500";
                    break;

                case NetworkProviderType.USATTCingular:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_USATTCingular;
                    AccessPointName = USATTCingularAPN;
                    UserName = String.Empty;
                    Password = String.Empty;
                    SmsServiceCenter = USATTCingularSMSServiceCenter;
                    SmsEmailGateway = "111";
                    break;

                case NetworkProviderType.EUMobistar1:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_EUMobistar1;
                    AccessPointName = EUMobistarSMSAPN;
                    // Only the two providers sharing an access point name set a user name and
                    // password; every other branch leaves both empty.
                    UserName = "Mobistar";
                    Password = "Mobistar";
                    SmsServiceCenter = EUMobistar1SMSServiceCenter;
                    SmsEmailGateway = String.Empty;
                    break;

                case NetworkProviderType.EUMobistar2:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_EUMobistar2;
                    AccessPointName = EUMobistarSMSAPN;
                    UserName = "Mobistar";
                    Password = "Mobistar";
                    SmsServiceCenter = EUMobistar2SMSServiceCenter;
                    SmsEmailGateway = String.Empty;
                    break;

                case NetworkProviderType.CanadaRogers1:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_CanadaRogers1;
                    AccessPointName = CanadaRogers1APN;
                    UserName = String.Empty;
                    Password = String.Empty;
                    SmsServiceCenter = String.Empty;
                    SmsEmailGateway = String.Empty;
                    break;

                case NetworkProviderType.CanadaRogers2:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_CanadaRogers2;
                    AccessPointName = CanadaRogers2APN;
                    UserName = String.Empty;
                    Password = String.Empty;
                    SmsServiceCenter = String.Empty;
                    SmsEmailGateway = String.Empty;
                    break;

                case NetworkProviderType.USATTBroadband:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_USATTBroadband;
                    AccessPointName = ATTBroadBandAPN;
                    UserName = String.Empty;
                    Password = String.Empty;
                    SmsServiceCenter = String.Empty;
                    SmsEmailGateway = String.Empty;
                    break;

                case NetworkProviderType.USATTMobile:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_USTMobile;
                    AccessPointName = ATTMobileAPN;
                    UserName = String.Empty;
                    Password = String.Empty;
                    SmsServiceCenter = String.Empty;
                    SmsEmailGateway = String.Empty;
                    break;

                case NetworkProviderType.CanadaRogers:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_CanadaRogers;
                    AccessPointName = CanadaRogersAPN;
                    UserName = String.Empty;
                    Password = String.Empty;
                    SmsServiceCenter = String.Empty;
                    SmsEmailGateway = String.Empty;
                    break;

                case NetworkProviderType.CanadaBell:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_CanadaBell;
                    AccessPointName = CanadaBellAPN;
                    UserName = String.Empty;
                    Password = String.Empty;
                    SmsServiceCenter = String.Empty;
                    SmsEmailGateway = String.Empty;
                    break;

                case NetworkProviderType.CanadaTelus:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_CanadaTelus;
                    AccessPointName = CanadaTelusAPN;
                    UserName = String.Empty;
                    Password = String.Empty;
                    SmsServiceCenter = String.Empty;
                    SmsEmailGateway = String.Empty;
                    break;

                // Covers Unknown and any value cast to the enum that is not one of its members;
                // the access point name is empty, which GetNetworkProviderType maps back to
                // Unknown.
                default:
                    DisplayName = Infrastructure.Properties.Resources.FL900_Comparables_NetworkProviderComparable_Unknown;
                    AccessPointName = String.Empty;
                    UserName = String.Empty;
                    Password = String.Empty;
                    SmsServiceCenter = String.Empty;
                    SmsEmailGateway = String.Empty;
                    break;
            }
        }

        #region IComparable Members

        public Int32 CompareTo(Object obj)
        {
            if (obj == null)
            {
                // Null is treated as less than any provider.
                return 1;
            }

            var other = obj as NetworkProviderComparable;

            if (other == null)
            {
                // A different type in the comparison raises ArgumentException.
                throw new ArgumentException("A NetworkProviderComparable object is required for comparison.", "obj");
            }

            return CompareTo(other);
        }

        #endregion

        #region IComparable<NetworkProviderComparable> Members

        /// <summary>
        ///     Compares to.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public Int32 CompareTo(NetworkProviderComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Providers are ordered by their enum numbers, not by display name; for example, 9
            // against 5 returns 1.
            if ((Int16) NetworkProvider > (Int16) other.NetworkProvider)
            {
                return 1;
            }

            if ((Int16) NetworkProvider < (Int16) other.NetworkProvider)
            {
                return -1;
            }

            return 0;
        }

        public static Int32 Compare(NetworkProviderComparable first, NetworkProviderComparable second)
        {
            // The same reference, or both null, is equal before any other check.
            if (ReferenceEquals(first, second))
            {
                return 0;
            }

            // A null first argument sorts ahead of every provider.
            if (first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        public override Boolean Equals(Object obj)
        {
            var other = obj as NetworkProviderComparable;

            if (other == null)
            {
                return false;
            }

            // Only the provider value decides equality; the derived strings always follow from it.
            return CompareTo(other) == 0;
        }

        public override Int32 GetHashCode()
        {
            // The enum's integer value is the hash, consistent with Equals.
            return (Int32) NetworkProvider;
        }

        public static Boolean operator ==(NetworkProviderComparable first, NetworkProviderComparable second)
        {
            // The Object cast gives a reference null check without calling this operator again.
            if ((Object) first == null)
            {
                return ((Object) second == null);
            }

            return first.Equals(second);
        }

        public static Boolean operator !=(NetworkProviderComparable first, NetworkProviderComparable second)
        {
            return !(first == second);
        }

        public static Boolean operator <(NetworkProviderComparable first, NetworkProviderComparable second)
        {
            // Because Compare puts null first, null < provider is true and provider < null is
            // false.
            return Compare(first, second) < 0;
        }

        public static Boolean operator >(NetworkProviderComparable first, NetworkProviderComparable second)
        {
            return Compare(first, second) > 0;
        }

        #endregion
    }
}
