/*
 * Maps a fixed set of cellular network providers to their connection settings and back, and orders
 * them for lists and comparisons. The constructor stores one NetworkProviderType, and Initialize
 * fills every settings property from it, so callers cannot change an instance once it is built.
 * GetNetworkProviderType works the other way, turning an access point name and an SMS service
 * center into a provider type. All comparison, equality, hashing and operators depend only on the
 * stored enum value, never on the strings.
 */
using System;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Comparables
{
  public class NetworkProviderComparable : IComparable, IComparable<NetworkProviderComparable>
  {
    /// <summary>
    /// The underlying values fix the sort order used by CompareTo: Unknown (0) sorts before every
    /// named provider and CanadaRogers2 (6) sorts after all the others.
    /// </summary>
    public enum NetworkProviderType
    {
      Unknown = 0,
      USTMobile = 1,
      USATTCingular = 2,
      EUMobistar1 = 3,
      EUMobistar2 = 4,
      CanadaRogers1 = 5,
      CanadaRogers2 = 6
    }

    /// <summary>
    /// These constants serve both directions: Initialize copies them into the properties and
    /// GetNetworkProviderType matches against them, so editing one changes both how settings are
    /// built and how they are recognised.
    /// </summary>
    private const string USTMobileAPN = "INTERNET2.VOICESTREAM.COM";
    private const string USATTCingularAPN = "ISP.CINGULAR";
    private const string EUMobistarSMSAPN = "web.pro.be";
    private const string CanadaRogers1APN = "m2minternet.apn";
    private const string CanadaRogers2APN = "mbbinternet.apn";

    /// <summary>
    /// The two EU service centers are the only thing that tells EUMobistar1 from EUMobistar2,
    /// because both share one APN.
    /// </summary>
    private const string USTMobileSMSServiceCenter = "+12063130004";
    private const string USATTCingularSMSServiceCenter = "+12099042010";
    private const string EUMobistar1SMSServiceCenter = "+3295955205";
    private const string EUMobistar2SMSServiceCenter = "+32495002530";

    public NetworkProviderComparable(NetworkProviderType networkProvider)
    {
      NetworkProvider = networkProvider;
      // Initialize must run after NetworkProvider is set, because it switches on that property to
      // choose every other value.
      Initialize();
    }

    public NetworkProviderType NetworkProvider { get; private set; }
    public string DisplayName { get; private set; }
    public string AccessPointName { get; private set; }
    public string UserName { get; private set; }
    public string Password { get; private set; }
    public string SmsServiceCenter { get; private set; }
    public string SmsEmailGateway { get; private set; }

    /// <summary>
    /// Matches apn exactly and case-sensitively; a null or unrecognised apn falls through to
    /// Unknown. smsServiceCenter is read only for the shared EU APN. Settings taken from any
    /// instance map back to that instance's own type. For example, EUMobistar2 gives the shared EU
    /// APN plus its own service center, which fails the first check, passes the second and returns
    /// EUMobistar2.
    /// </summary>
    public static NetworkProviderType GetNetworkProviderType(string apn, string smsServiceCenter)
    {
      switch (apn)
      {
        case USTMobileAPN:
          return NetworkProviderType.USTMobile;
        case USATTCingularAPN:
          return NetworkProviderType.USATTCingular;
        case EUMobistarSMSAPN:
          if (smsServiceCenter == EUMobistar1SMSServiceCenter)
            return NetworkProviderType.EUMobistar1;
          if (smsServiceCenter == EUMobistar2SMSServiceCenter)
            return NetworkProviderType.EUMobistar2;
          // The shared EU APN with a service center that matches neither entry leaves the switch
          // and is reported as Unknown rather than guessed.
          break;
        case CanadaRogers1APN:
          return NetworkProviderType.CanadaRogers1;
        case CanadaRogers2APN:
          return NetworkProviderType.CanadaRogers2;
      }
      return NetworkProviderType.Unknown;
    }

    /// <summary>
    /// Every branch assigns all six string properties, so none is left null; a provider with no
    /// value for a field gets string.Empty.
    /// </summary>
    private void Initialize()
    {
      switch (NetworkProvider)
      {
        case NetworkProviderType.USTMobile:
          DisplayName = Resources.FS950_Comparables_NetworkProviderComparable_USTMobile;
          AccessPointName = USTMobileAPN;
          UserName = string.Empty;
          Password = string.Empty;
          SmsServiceCenter = USTMobileSMSServiceCenter;
          SmsEmailGateway = "500";
          break;
        case NetworkProviderType.USATTCingular:
          DisplayName = Resources.FS950_Comparables_NetworkProviderComparable_USATTCingular;
          AccessPointName = USATTCingularAPN;
          UserName = string.Empty;
          Password = string.Empty;
          SmsServiceCenter = USATTCingularSMSServiceCenter;
          SmsEmailGateway = "111";
          break;
        case NetworkProviderType.EUMobistar1:
          DisplayName = Resources.FS950_Comparables_NetworkProviderComparable_EUMobistar1;
          AccessPointName = EUMobistarSMSAPN;
          UserName = "Mobistar";
          Password = "Mobistar";
          SmsServiceCenter = EUMobistar1SMSServiceCenter;
          SmsEmailGateway = string.Empty;
          break;
        case NetworkProviderType.EUMobistar2:
          DisplayName = Resources.FS950_Comparables_NetworkProviderComparable_EUMobistar2;
          AccessPointName = EUMobistarSMSAPN;
          UserName = "Mobistar";
          Password = "Mobistar";
          SmsServiceCenter = EUMobistar2SMSServiceCenter;
          SmsEmailGateway = string.Empty;
          break;
        case NetworkProviderType.CanadaRogers1:
          DisplayName = Resources.FS950_Comparables_NetworkProviderComparable_CanadaRogers1;
          AccessPointName = CanadaRogers1APN;
          UserName = string.Empty;
          Password = string.Empty;
          SmsServiceCenter = string.Empty;
          SmsEmailGateway = string.Empty;
          break;
        case NetworkProviderType.CanadaRogers2:
          DisplayName = Resources.FS950_Comparables_NetworkProviderComparable_CanadaRogers2;
          AccessPointName = CanadaRogers2APN;
          UserName = string.Empty;
          Password = string.Empty;
          SmsServiceCenter = string.Empty;
          SmsEmailGateway = string.Empty;
          break;
        // Covers Unknown and any integer cast to NetworkProviderType that lies outside the
        // declared members.
        default:
          DisplayName = Resources.FS950_Comparables_NetworkProviderComparable_Unknown;
          AccessPointName = string.Empty;
          UserName = string.Empty;
          Password = string.Empty;
          SmsServiceCenter = string.Empty;
          SmsEmailGateway = string.Empty;
          break;
      }
    }

    #region IComparable Implementation

    /// <summary>
    /// A null argument counts as smaller, so a non-null instance returns 1; an object of any other
    /// type throws ArgumentException instead of returning a value.
    /// </summary>
    public int CompareTo (object obj)
    {
      if (obj == null)
      {
        return 1;
      }

      NetworkProviderComparable comparableObj = obj as NetworkProviderComparable;
      if (comparableObj == null)
      {
        throw new ArgumentException ("A NetworkProviderComparable object is required for comparison.", "obj");
      }
      else
      {
        return CompareTo (comparableObj);
      }
    }

    #endregion IComparable Implementation

    #region IComparable<NetworkProviderComparable> Implementation
    /// <summary>
    /// Orders by the enum's underlying number only; for example, USTMobile (1) compared with
    /// CanadaRogers1 (5) returns -1.
    /// </summary>
    public int CompareTo (NetworkProviderComparable other)
    {
      if ((object)other == null)
      {
        return 1;
      }
      if (NetworkProvider > other.NetworkProvider)
      {
        return 1;
      }
      if (NetworkProvider < other.NetworkProvider)
      {
        return -1;
      }
      return 0;
    }

    #endregion IComparable<NetworkProviderComparable> Implementation

    #region Public Static Comparison Methods

    /// <summary>
    /// Unlike CompareTo, this accepts a null first argument. Both null or the same reference gives
    /// 0, a null first gives -1, and a null second reaches CompareTo, which returns 1.
    /// </summary>
    public static int Compare(NetworkProviderComparable first, NetworkProviderComparable second)
    {
      if ((object)first == (object)second) // ReferenceEquals
      {
        return 0;
      }
      if ((object)first == null)
      {
        return -1;
      }
      return first.CompareTo(second);
    }

    #endregion Public Static Comparison Methods

    #region Object Method Overrides

    /// <summary>
    /// True whenever both hold the same NetworkProvider, even for distinct instances; this matches
    /// GetHashCode, which hashes that same value.
    /// </summary>
    public override bool Equals (object obj)
    {
      NetworkProviderComparable comparableObj = obj as NetworkProviderComparable;
      if ((object)comparableObj == null)
      {
        return false;
      }
      return CompareTo (comparableObj) == 0;
    }

    public override int GetHashCode()
    {
      return NetworkProvider.GetHashCode();
    }
    #endregion Object Method Overrides

    #region Comparison Operator Overloads

    /// <summary>
    /// Casting to object makes these null tests reference checks instead of recursive calls into
    /// this operator.
    /// </summary>
    public static bool operator == (NetworkProviderComparable first, NetworkProviderComparable second)
    {
      if ((object)first == null)
      {
        return (object)second == null;
      }
      return first.Equals(second);
    }

    public static bool operator != (NetworkProviderComparable first, NetworkProviderComparable second)
    {
      return (first == second) == false;
    }

    /// <summary>
    /// Going through Compare lets &lt; and &gt; take null operands: null &lt; any instance is true.
    /// </summary>
    public static bool operator < (NetworkProviderComparable first, NetworkProviderComparable second)
    {
      return Compare(first, second) < 0;
    }

    public static bool operator > (NetworkProviderComparable first, NetworkProviderComparable second)
    {
      return Compare(first, second) > 0;
    }
    #endregion Comparison Operator Overloads
  }
}
