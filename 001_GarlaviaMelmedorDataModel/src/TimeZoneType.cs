/*
 * Numbers the time zones a user can choose for showing dates and times. The values run from 0 to
 * 83 with no gaps and none shared, roughly in order of UTC offset from the date line westward
 * round to Fiji, so each number maps back to exactly one name. Member names, spellings included,
 * are what Enum.ToString returns and Enum.Parse accepts, so renaming a member changes the text
 * form of its value.
 */
using System.Linq;

namespace Garlavia.Melmedor.DataModel
{
    // Data sent to and from the sensor must be in UTC.
    // This enum provides the "User Option" that will determine
    // how to display date/time information to the user.
    public enum TimeZoneType
    {
        /// <summary>
        /// Zero is a real zone here rather than an unset marker, so a field of this type left at
        /// its default reads as IntlDateLineWest.
        /// </summary>
        IntlDateLineWest = 0,

        MidwayIslandSamoa = 1,

        Hawaii = 2,

        Alaska = 3,

        PacificTime = 4,

        TijuanaBahaCa = 5,

        Arizona = 6,

        ChihuahuaLapazMazatlan = 7,

        MountainTime = 8,

        CentralAmerica = 9,

        CentralTime = 10,

        GuadalajaraMexicoCityMonterrey = 11,

        Saskatchewan = 12,

        BogataLimaQuitoRioBranco = 13,

        EasternTime = 14,

        IndianaEast = 15,

        Caracas = 16,

        AtlanticTime = 17,

        LaPaz = 18,

        Manaus = 19,

        Santiago = 20,

        NewFoundland = 21,

        Brasilia = 22,

        CayenneFortaleza = 23,

        Greenland = 24,

        Montevideo = 25,

        MidAtlantic = 26,

        Azores = 27,

        CapeVerdeIslands = 28,

        CasablancaMonroviaReykjavik = 29,

        DublinEdinburghLisbonLondon = 30,

        AmsterdamBerlinBernRomeStockholmVienna = 31,

        BelgradeBratislavaBudapestLjubljanaPrague = 32,

        BrusselsCopenhagenMadridParis = 33,

        SarajevoSkopjeWarsawZagreb = 34,

        WestCentralAfrica = 35,

        Amman = 36,

        AthensBucharestIstanbul = 37,

        Beirut = 38,

        Cairo = 39,

        HararePretoria = 40,

        HelsinskiKyivRigaSofiaTallinnVilnius = 41,

        Jeruslem = 42,

        Minsk = 43,

        Windhoek = 44,

        Baghdad = 45,

        KuwaitRiyadh = 46,

        MoscowStPetersburghVolograd = 47,

        Nairobi = 48,

        Tbilisi = 49,

        Tehran = 50,

        AbudhabiMuscat = 51,

        Baku = 52,

        CaucasusStandardTime = 53,

        Yerevan = 54,

        Kabul = 55,

        Ekaterinburg = 56,

        IslamabadKarachiTashkent = 57,

        ChennaiKolkataMumbaiNewDelhi = 58,

        SriJayawardenepura = 59,

        Kathmandu = 60,

        AlmatyNovosibirsk = 61,

        AstanaDhaka = 62,

        Yangon = 63,

        BangkokHanoiJakarta = 64,

        Krasnoyarsk = 65,

        BeijingChongqingHongKongUrumqi = 66,

        IrkutskUlaanBataar = 67,

        KualaLumpurSingapore = 68,

        Perth = 69,

        Taipei = 70,

        OsakaSapporoTokyo = 71,

        Seoul = 72,

        Yakutsk = 73,

        Adelaide = 74,

        Darwin = 75,

        Brisbane = 76,

        CanberraMelbourneSydney = 77,

        GuamPortMoresby = 78,

        Hobart = 79,

        Vladivostok = 80,

        MagadanSolomanIsNewCaledonia = 81,

        AucklandWellington = 82,

        /// <summary>
        /// This is the last member, at 83; a number below 0 or above 83 cast to this type names no
        /// member, and Enum.IsDefined returns false for it.
        /// </summary>
        FijiKamchatkaMarshallIsland = 83
    }
}
