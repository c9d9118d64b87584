namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RefrigeratorTemperatureFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RefrigeratorTemperatureFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_RefrigeratorTemperatureShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_RefrigeratorTemperatureShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_ServerTimeFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_ServerTimeFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_ServerTimeShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_ServerTimeShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureAFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureAFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureAShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureAShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureBFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureBFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureBShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureBShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityAFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityAFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityAShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityAShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityBFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityBFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityBShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityBShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Volume1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Volume1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_InstrumentTypeExtensions_AS950FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_InstrumentTypeExtensions_AS950FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_InstrumentTypeExtensions_AS950ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_InstrumentTypeExtensions_AS950ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_InstrumentTypeExtensions_FL900FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_InstrumentTypeExtensions_FL900FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_InstrumentTypeExtensions_FL900ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_InstrumentTypeExtensions_FL900ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_InstrumentTypeExtensions_FS950FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_InstrumentTypeExtensions_FS950FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_InstrumentTypeExtensions_FS950ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_InstrumentTypeExtensions_FS950ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerDayFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerDayFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerDayShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerDayShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerHourFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerHourFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerHourShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetPerHourShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_AcreFeetShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CelsiusFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CelsiusFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CelsiusShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CelsiusShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CentimetersFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CentimetersFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CentimetersShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CentimetersShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CountsFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CountsFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CountsShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CountsShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerHourFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerHourFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerHourShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerHourShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerMinuteFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerMinuteFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerMinuteShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerMinuteShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerSecondFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerSecondFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerSecondShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetPerSecondShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicFeetShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerDayFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_MeasurementUnitTypeExtensions_CubicMetersPerDayFullName", resourceCulture);
            }
        }
    }
}
