namespace Garlavia.Melmedor.Infrastructure.Properties
{
    public partial class Resources
    {
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerDayShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerDayS" +
                        "hortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerHourFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerHour" +
                        "FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerHourShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerHour" +
                        "ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerMinuteFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerMinut" +
                        "eFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerMinuteShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerMinut" +
                        "eShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerSecondFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerSecon" +
                        "dFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerSecondShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerSecon" +
                        "dShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersShortNam" +
                        "e", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CurbicFeetPerDayFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CurbicFeetPerDayFul" +
                        "lName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CurbicFeetPerDayShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CurbicFeetPerDayShor" +
                        "tName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FahrenheitFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FahrenheitFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FahrenheitShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FahrenheitShortName" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetPerSecondFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetPerSecondFullNam" +
                        "e", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetPerSecondShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetPerSecondShortNa" +
                        "me", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_FeetShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerDayFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerDayFullNam" +
                        "e", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerDayShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerDayShortNa" +
                        "me", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerHourFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerHourFullNam" +
                        "e", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerHourShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerHourShortNa" +
                        "me", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerMinuteFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerMinuteFull" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerMinuteShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerMinuteShort" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerSecondFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerSecondFull" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerSecondShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsPerSecondShort" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_GallonsShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_InchesFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_InchesFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_InchesShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_InchesShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_KelvinFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_KelvinFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_KelvinShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_KelvinShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerDayFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerDayFullName" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerDayShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerDayShortName" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerHourFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerHourFullNam" +
                        "e", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerHourShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerHourShortNa" +
                        "me", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerMinuteFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerMinuteFull" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerMinuteShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerMinuteShort" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerSecondFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerSecondFullN" +
                        "ame", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerSecondShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersPerSecondShort" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_LitersShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MeterFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MeterFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MeterShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MeterShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MetersPerSecondFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MetersPerSecondFullN" +
                        "ame", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MetersPerSecondShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MetersPerSecondShort" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MilligramsPerLiterFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MilligramsPerLiterFu" +
                        "llName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MilligramsPerLiterShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MilligramsPerLiterSh" +
                        "ortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillilitersFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillilitersFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillilitersShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillilitersShortName" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillimeterFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillimeterFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillimeterShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillimeterShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillionGallonsPerDayFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillionGallonsPerDay" +
                        "FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillionGallonsPerDayShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillionGallonsPerDay" +
                        "ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillivoltsFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillivoltsFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillivoltsShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_MillivoltsShortName" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerBillionFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerBillionFullN" +
                        "ame", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerBillionShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerBillionShort" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerMillionFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerMillionFullN" +
                        "ame", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerMillionShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerMillionShort" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerThousandFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerThousandFull" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerThousandShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PartsPerThousandShort" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PercentFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PercentFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PercentShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_PercentShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_pHFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_pHFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_pHShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_pHShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareCentimetersFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareCentimetersFul" +
                        "lName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareCentimetersShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareCentimetersSho" +
                        "rtName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareFeetFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareFeetFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareFeetShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareFeetShortName" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareInchesFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareInchesFullNam" +
                        "e", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareInchesShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareInchesShortNa" +
                        "me", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareMetersFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareMetersFullName" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareMetersShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_SquareMetersShortNam" +
                        "e", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_VoltsFullName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_VoltsFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_VoltsShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_VoltsShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ModemTypeExtensions_ATTName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ModemTypeExtensions_ATTName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ModemTypeExtensions_DialupName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ModemTypeExtensions_DialupName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ModemTypeExtensions_GPRSName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ModemTypeExtensions_GPRSName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ModemTypeExtensions_SprintName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ModemTypeExtensions_SprintName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ModemTypeExtensions_UnknownName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ModemTypeExtensions_UnknownName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ModemTypeExtensions_VerizonName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ModemTypeExtensions_VerizonName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_AV9000Name
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_AV9000Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_AV9000ShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_AV9000ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_BL9000ShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_BL9000ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_BL900Name
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_BL900Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_FloDarName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_FloDarName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_FloDarShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_FloDarShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_IM9001Name
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_IM9001Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_IM9001ShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_IM9001ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_InProcessOfDetecting
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_InProcessOfDetecting", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_InProcessOfDetectingShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_InProcessOfDetectingShortName" +
                    "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_IO9000Name
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_IO9000Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_IO9000ShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_IO9000ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_LoggerName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_LoggerName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_LoggerShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_LoggerShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_NotAssigned
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_NotAssigned", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_NotDetected
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_NotDetected", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_NotDetectedShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_NotDetectedShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_pHName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_pHName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_pHShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_pHShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_SVSName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_SVSName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_SVSShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_SVSShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_Tote3Name
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_Tote3Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_Tote3ShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_Tote3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_UnknownName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_UnknownName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_UnknownShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_UnknownShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_US9000Name
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_US9000Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_SensorType_US9000ShortName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_SensorType_US9000ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AbudhabiMuscatName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AbudhabiMuscatName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AdelaideName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AdelaideName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AlaskaName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AlaskaName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AlmatyNovosibirskName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AlmatyNovosibirskName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AmmanName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AmmanName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AmsterdamBerlinBernRomeStockholmViennaName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AmsterdamBerlinBernRomeStockh" +
                        "olmViennaName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ArizonaName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_ArizonaName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AstanaDhakaName
        {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_TimeZoneTypeExtensions_AstanaDhakaName", resourceCulture);
            }
        }
    }
}
