namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AthensBucharestIstanbulName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AthensBucharestIstanbulN" +
                        "ame", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AtlanticTimeName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AtlanticTimeName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AucklandWellingtonName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AucklandWellingtonName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AzoresName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AzoresName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BaghdadName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BaghdadName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BakuName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BakuName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BangkokHanoiJakartaName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BangkokHanoiJakartaName" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BeijingChongqingHongKongUrumqiName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BeijingChongqingHongKongU" +
                        "rumqiName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BeirutName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BeirutName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BelgradeBratislavaBudapestLjubljanaPragueName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BelgradeBratislavaBudapes" +
                        "tLjubljanaPragueName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BogataLimaQuitoRioBrancoName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BogataLimaQuitoRioBranco" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BrasiliaName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BrasiliaName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BrisbaneName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BrisbaneName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BrusselsCopenhagenMadridParisName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_BrusselsCopenhagenMadridP" +
                        "arisName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CairoName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CairoName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CanberraMelbourneSydneyName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CanberraMelbourneSydneyN" +
                        "ame", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CapeVerdeIslandsName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CapeVerdeIslandsName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CaracasName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CaracasName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CasablancaMonroviaReykjavikName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CasablancaMonroviaReykjav" +
                        "ikName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CaucasusStandardTimeName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CaucasusStandardTimeName" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CayenneFortalezaName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CayenneFortalezaName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CentralAmericaName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CentralAmericaName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CentralTimeName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_CentralTimeName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ChennaiKolkataMumbaiNewDelhiName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ChennaiKolkataMumbaiNewD" +
                        "elhiName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ChihuahuaLapazMazatlanName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ChihuahuaLapazMazatlanNa" +
                        "me", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_DarwinName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_DarwinName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_DublinEdinburghLisbonLondonName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_DublinEdinburghLisbonLond" +
                        "onName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_EasternTimeName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_EasternTimeName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_EkaterinburgName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_EkaterinburgName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_FijiKamchatkaMarshallIslandName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_FijiKamchatkaMarshallIsla" +
                        "ndName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_GreenlandName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_GreenlandName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_GuadalajaraMexicoCityMonterreyName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_GuadalajaraMexicoCityMon" +
                        "terreyName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_GuamPortMoresbyName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_GuamPortMoresbyName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HararePretoriaName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HararePretoriaName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HawaiiName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HawaiiName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HelsinskiKyivRigaSofiaTallinnVilniusName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HelsinskiKyivRigaSofiaTal" +
                        "linnVilniusName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HobartName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_HobartName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IndianaEastName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IndianaEastName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IntlDateLineWestName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IntlDateLineWestName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IrkutskUlaanBataarName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IrkutskUlaanBataarName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IslamabadKarachiTashkentName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_IslamabadKarachiTashkentN" +
                        "ame", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_JeruslemName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_JeruslemName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KabulName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KabulName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KathmanduName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KathmanduName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KrasnoyarskName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KrasnoyarskName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KualaLumpurSingaporeName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KualaLumpurSingaporeName" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KuwaitRiyadhName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_KuwaitRiyadhName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_LaPazName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_LaPazName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MagadanSolomanIsNewCaledoniaName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MagadanSolomanIsNewCaledo" +
                        "niaName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ManausName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ManausName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MidAtlanticName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MidAtlanticName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MidwayIslandSamoaName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MidwayIslandSamoaName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MinskName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MinskName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MontevideoName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MontevideoName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MoscowStPetersburghVologradName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MoscowStPetersburghVologr" +
                        "adName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MountainTimeName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_MountainTimeName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_NairobiName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_NairobiName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_NewFoundlandName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_NewFoundlandName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_OsakaSapporoTokyoName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_OsakaSapporoTokyoName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_PacificTimeName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_PacificTimeName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_PerthName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_PerthName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SantiagoName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SantiagoName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SarajevoSkopjeWarsawZagrebName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SarajevoSkopjeWarsawZagr" +
                        "ebName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SaskatchewanName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SaskatchewanName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SeoulName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SeoulName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SriJayawardenepuraName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_SriJayawardenepuraName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TaipeiName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TaipeiName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TbilisiName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TbilisiName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TehranName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TehranName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TijuanaBahaCAName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_TijuanaBahaCAName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_VladivostokName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_VladivostokName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_WestCentralAfricaName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_WestCentralAfricaName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_WindhoekName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_WindhoekName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_YakutskName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_YakutskName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_YangonName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_YangonName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_YerevanName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_YerevanName", resourceCulture);
            }
        }
        
        public static string Infrastructure_Localization_TimeFormat_DDMMYY12H_Description {
            get {
                return ResourceManager.GetString("Infrastructure_Localization_TimeFormat_DDMMYY12H_Description", resourceCulture);
            }
        }
        
        public static string Infrastructure_Localization_TimeFormat_DDMMYY24H_Description {
            get {
                return ResourceManager.GetString("Infrastructure_Localization_TimeFormat_DDMMYY24H_Description", resourceCulture);
            }
        }
        
        public static string Infrastructure_Localization_TimeFormat_MMDDYY12H_Description {
            get {
                return ResourceManager.GetString("Infrastructure_Localization_TimeFormat_MMDDYY12H_Description", resourceCulture);
            }
        }
        
        public static string Infrastructure_Localization_TimeFormat_MMDDYY24H_Description {
            get {
                return ResourceManager.GetString("Infrastructure_Localization_TimeFormat_MMDDYY24H_Description", resourceCulture);
            }
        }
        
        public static string Infrastructure_Localization_TimeFormat_YYMMDD12H_Description {
            get {
                return ResourceManager.GetString("Infrastructure_Localization_TimeFormat_YYMMDD12H_Description", resourceCulture);
            }
        }
        
        public static string Infrastructure_Localization_TimeFormat_YYMMDD24H_Description {
            get {
                return ResourceManager.GetString("Infrastructure_Localization_TimeFormat_YYMMDD24H_Description", resourceCulture);
            }
        }
        
        public static string Infrastructure_Primary_Device_AreaLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Primary_Device_AreaLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_PrimaryDevices_HeadFlowTableRecord_ErrorRowIndicator_Error {
            get {
                return ResourceManager.GetString("Infrastructure_PrimaryDevices_HeadFlowTableRecord_ErrorRowIndicator_Error", resourceCulture);
            }
        }
        
        public static string Infrastructure_PrimaryDevices_LevelAreaTableRecord_Multiplier_Msg {
            get {
                return ResourceManager.GetString("Infrastructure_PrimaryDevices_LevelAreaTableRecord_Multiplier_Msg", resourceCulture);
            }
        }
        
        public static string Infrastructure_Services_InstrumentConnection_Error_ConnectFail {
            get {
                return ResourceManager.GetString("Infrastructure_Services_InstrumentConnection_Error_ConnectFail", resourceCulture);
            }
        }
        
        public static string Infrastructure_Services_InstrumentConnection_InstrumentConnectionManager_Error_InstrumentNull {
            get {
                return ResourceManager.GetString("Infrastructure_Services_InstrumentConnection_InstrumentConnectionManager_Error_I" +
                        "nstrumentNull", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValidationRules_EmailAddressValidation_InvalidEmail {
            get {
                return ResourceManager.GetString("Infrastructure_ValidationRules_EmailAddressValidation_InvalidEmail", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValidationRules_EmailAddressValidation_InvalidIPAddress {
            get {
                return ResourceManager.GetString("Infrastructure_ValidationRules_EmailAddressValidation_InvalidIPAddress", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_AlarmAssociationToStringConverter_Invalid {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_AlarmAssociationToStringConverter_Invalid", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_AlarmStateTypeToStringConverter_AlarmClear {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_AlarmStateTypeToStringConverter_AlarmClear", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_AlarmStateTypeToStringConverter_AlarmSet {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_AlarmStateTypeToStringConverter_AlarmSet", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_AlarmStateTypeToStringConverter_Invalid {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_AlarmStateTypeToStringConverter_Invalid", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_High {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_High", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_HighHigh {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_HighHigh", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_Invalid {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_Invalid", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_Low {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_Low", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_LowLow {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_LowLow", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_Rate {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_Rate", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_System {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_AlarmTriggerTypeToStringConverter_System", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SecondsToStringConverter_Minute_Label {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SecondsToStringConverter_Minute_Label", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SecondsToStringConverter_Minutes_Label {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SecondsToStringConverter_Minutes_Label", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SecondsToStringConverter_Second_Label {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SecondsToStringConverter_Second_Label", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SecondsToStringConverter_Seconds_Label {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SecondsToStringConverter_Seconds_Label", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_BottleChange {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_BottleChange", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_DistributorError {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_DistributorError" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_EntireSample {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_EntireSample", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_FullBottle {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_FullBottle", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_Invalid {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_Invalid", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_LowMainPower {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_LowMainPower", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_LowRtcPower {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_LowRtcPower", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_LowSlateMemory {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_LowSlateMemory", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_MissedSample {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_MissedSample", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PumpFault {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PumpFault", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PumpForward {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PumpForward", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PumpReverse {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PumpReverse", resourceCulture);
            }
        }
    }
}
