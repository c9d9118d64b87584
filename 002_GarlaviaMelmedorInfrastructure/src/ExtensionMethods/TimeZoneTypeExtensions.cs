/*
 * Turns a TimeZoneType value into a display name read from the assembly's string resources, so the
 * shown text comes from resource entries and not from the enum identifier. One extension method
 * does all the work through a single switch of 84 cases, each tied to one member and returning its
 * own resource property. Values with no case fall through to an empty string instead of throwing,
 * so a member without an entry shows as a blank name.
 */
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Static and stateless so that GetName works as an extension method: callers write
    /// zone.GetName() on any TimeZoneType value.
    /// </summary>
    public static class TimeZoneTypeExtensions
    {
        /// <summary>
        /// The text is not built from the member name. Renaming an enum member therefore changes
        /// nothing on screen unless its case label is renamed too. Changing a displayed name means
        /// editing the matching resource entry, not this method.
        /// </summary>
        public static string GetName(this TimeZoneType e)
        {
            // Case order has no effect on the result, because each member appears in exactly one
            // case. A new member can go anywhere, though placing it beside related entries keeps
            // the list easy to search.
            switch (e)
            {
                // Worked example: GetName(TimeZoneType.IntlDateLineWest) matches this first case
                // and returns the text of the IntlDateLineWestName resource. No later case is
                // examined.
                case TimeZoneType.IntlDateLineWest:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IntlDateLineWestName;
                // Keys follow one pattern: the
                // Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ prefix, then the member
                // name, then Name. A new case should add a resource key in that form.
                case TimeZoneType.MidwayIslandSamoa:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MidwayIslandSamoaName;
                case TimeZoneType.Hawaii:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HawaiiName;
                case TimeZoneType.Alaska:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AlaskaName;
                case TimeZoneType.PacificTime:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_PacificTimeName;
                // Here the key ends in TijuanaBahaCAName while the member is TijuanaBahaCa. Key
                // casing cannot always be derived from the member name, so check the resource file
                // before relying on the pattern.
                case TimeZoneType.TijuanaBahaCa:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TijuanaBahaCAName;
                case TimeZoneType.Arizona:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ArizonaName;
                case TimeZoneType.ChihuahuaLapazMazatlan:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ChihuahuaLapazMazatlanName;
                case TimeZoneType.MountainTime:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MountainTimeName;
                // Every section ends in return, which C# requires of a non-empty case section (or
                // another jump such as break). A new case without it will not compile.
                case TimeZoneType.CentralAmerica:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CentralAmericaName;
                case TimeZoneType.CentralTime:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CentralTimeName;
                case TimeZoneType.GuadalajaraMexicoCityMonterrey:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_GuadalajaraMexicoCityMonterreyName;
                case TimeZoneType.Saskatchewan:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SaskatchewanName;
                case TimeZoneType.BogataLimaQuitoRioBranco:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BogataLimaQuitoRioBrancoName;
                // Each resource is referenced as a property, so a case whose resource key does not
                // exist fails at compile time rather than returning blank text at run time.
                case TimeZoneType.EasternTime:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_EasternTimeName;
                case TimeZoneType.IndianaEast:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IndianaEastName;
                case TimeZoneType.Caracas:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CaracasName;
                case TimeZoneType.AtlanticTime:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AtlanticTimeName;
                case TimeZoneType.LaPaz:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_LaPazName;
                case TimeZoneType.Manaus:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ManausName;
                case TimeZoneType.Santiago:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SantiagoName;
                // This key keeps the member's internal capital F (NewFoundlandName), matching the
                // member name exactly.
                case TimeZoneType.NewFoundland:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_NewFoundlandName;
                case TimeZoneType.Brasilia:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BrasiliaName;
                case TimeZoneType.CayenneFortaleza:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CayenneFortalezaName;
                case TimeZoneType.Greenland:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_GreenlandName;
                case TimeZoneType.Montevideo:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MontevideoName;
                case TimeZoneType.MidAtlantic:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MidAtlanticName;
                case TimeZoneType.Azores:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AzoresName;
                case TimeZoneType.CapeVerdeIslands:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CapeVerdeIslandsName;
                case TimeZoneType.CasablancaMonroviaReykjavik:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CasablancaMonroviaReykjavikName;
                case TimeZoneType.DublinEdinburghLisbonLondon:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_DublinEdinburghLisbonLondonName;
                // Members named after several cities are still a single value, and each returns
                // one string for the whole group. How the places are joined and worded is up to
                // the resource text.
                case TimeZoneType.AmsterdamBerlinBernRomeStockholmVienna:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AmsterdamBerlinBernRomeStockholmViennaName;
                case TimeZoneType.BelgradeBratislavaBudapestLjubljanaPrague:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BelgradeBratislavaBudapestLjubljanaPragueName;
                case TimeZoneType.BrusselsCopenhagenMadridParis:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BrusselsCopenhagenMadridParisName;
                case TimeZoneType.SarajevoSkopjeWarsawZagreb:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SarajevoSkopjeWarsawZagrebName;
                case TimeZoneType.WestCentralAfrica:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_WestCentralAfricaName;
                case TimeZoneType.Amman:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AmmanName;
                case TimeZoneType.AthensBucharestIstanbul:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AthensBucharestIstanbulName;
                case TimeZoneType.Beirut:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BeirutName;
                // If two TimeZoneType members shared an underlying number, two case labels would
                // hold the same constant and the switch would not compile. Every member handled
                // here must therefore have a distinct value.
                case TimeZoneType.Cairo:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CairoName;
                case TimeZoneType.HararePretoria:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HararePretoriaName;
                case TimeZoneType.HelsinskiKyivRigaSofiaTallinnVilnius:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HelsinskiKyivRigaSofiaTallinnVilniusName;
                case TimeZoneType.Jeruslem:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_JeruslemName;
                case TimeZoneType.Minsk:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MinskName;
                case TimeZoneType.Windhoek:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_WindhoekName;
                case TimeZoneType.Baghdad:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BaghdadName;
                case TimeZoneType.KuwaitRiyadh:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KuwaitRiyadhName;
                // Adding a translation for any of these names needs only a new resource entry.
                // This method does not change, since it only names the key.
                case TimeZoneType.MoscowStPetersburghVolograd:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MoscowStPetersburghVologradName;
                case TimeZoneType.Nairobi:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_NairobiName;
                case TimeZoneType.Tbilisi:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TbilisiName;
                case TimeZoneType.Tehran:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TehranName;
                case TimeZoneType.AbudhabiMuscat:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AbudhabiMuscatName;
                case TimeZoneType.Baku:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BakuName;
                case TimeZoneType.CaucasusStandardTime:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CaucasusStandardTimeName;
                case TimeZoneType.Yerevan:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_YerevanName;
                case TimeZoneType.Kabul:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KabulName;
                case TimeZoneType.Ekaterinburg:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_EkaterinburgName;
                case TimeZoneType.IslamabadKarachiTashkent:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IslamabadKarachiTashkentName;
                case TimeZoneType.ChennaiKolkataMumbaiNewDelhi:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ChennaiKolkataMumbaiNewDelhiName;
                case TimeZoneType.SriJayawardenepura:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SriJayawardenepuraName;
                case TimeZoneType.Kathmandu:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KathmanduName;
                case TimeZoneType.AlmatyNovosibirsk:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AlmatyNovosibirskName;
                case TimeZoneType.AstanaDhaka:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AstanaDhakaName;
                case TimeZoneType.Yangon:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_YangonName;
                case TimeZoneType.BangkokHanoiJakarta:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BangkokHanoiJakartaName;
                case TimeZoneType.Krasnoyarsk:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KrasnoyarskName;
                case TimeZoneType.BeijingChongqingHongKongUrumqi:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BeijingChongqingHongKongUrumqiName;
                case TimeZoneType.IrkutskUlaanBataar:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IrkutskUlaanBataarName;
                case TimeZoneType.KualaLumpurSingapore:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KualaLumpurSingaporeName;
                case TimeZoneType.Perth:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_PerthName;
                case TimeZoneType.Taipei:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TaipeiName;
                case TimeZoneType.OsakaSapporoTokyo:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_OsakaSapporoTokyoName;
                case TimeZoneType.Seoul:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SeoulName;
                case TimeZoneType.Yakutsk:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_YakutskName;
                case TimeZoneType.Adelaide:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AdelaideName;
                case TimeZoneType.Darwin:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_DarwinName;
                case TimeZoneType.Brisbane:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BrisbaneName;
                case TimeZoneType.CanberraMelbourneSydney:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CanberraMelbourneSydneyName;
                case TimeZoneType.GuamPortMoresby:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_GuamPortMoresbyName;
                case TimeZoneType.Hobart:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HobartName;
                case TimeZoneType.Vladivostok:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_VladivostokName;
                case TimeZoneType.MagadanSolomanIsNewCaledonia:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MagadanSolomanIsNewCaledoniaName;
                case TimeZoneType.AucklandWellington:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AucklandWellingtonName;
                case TimeZoneType.FijiKamchatkaMarshallIsland:
                    return Properties.Resources.Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_FijiKamchatkaMarshallIslandName;
                // Reached for a member with no case, or for an integer cast to TimeZoneType
                // outside the listed members. For example, (TimeZoneType)999 returns an empty
                // string. Adding an enum member without a case here gives a blank name rather than
                // an error.
                default:
                    return string.Empty;
            }
        }
    }
}
