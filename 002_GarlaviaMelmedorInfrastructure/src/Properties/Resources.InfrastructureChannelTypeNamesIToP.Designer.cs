namespace Garlavia.Melmedor.Infrastructure.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalpHShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalpHShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalTemperatureFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalTemperatureFullName" +
                        "", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalTemperatureShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalTemperatureShortName" +
                        "", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVelocityFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVelocityFullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVelocityShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVelocityShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVolumeFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVolumeFullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVolumeShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVolumeShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Invalid {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Invalid", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level1FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level2FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level3FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level4FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelAFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelAFullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelAShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelAShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelBFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelBFullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelBShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelBShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance1FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance2FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance3FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance4FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity1FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity2FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity3FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity4FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag1FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag2FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag3FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag4FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MemoryBatteryFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MemoryBatteryFullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MemoryBatteryShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MemoryBatteryShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance1FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance2FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance3FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance4FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalQualityFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalQualityFullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalQualityShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalQualityShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalStrengthFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalStrengthFullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalStrengthShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalStrengthShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS1FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS2FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS3FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS4FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_OxidationReductionPotentialFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_OxidationReductionPotential" +
                        "FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_OxidationReductionPotentialShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_OxidationReductionPotential" +
                        "ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH1FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH2FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH3FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH4FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp1FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp2FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp3FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp4FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrp4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpAFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpAFullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpAShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpAShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpBFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpBFullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpBShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpBShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR1FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR2FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR3FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR4FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity1FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity2FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity3FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity4FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx1FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx2FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx3FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx4FullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PowerSupplyFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PowerSupplyFullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_PowerSupplyShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_PowerSupplyShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_ProcessTemperatureFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_ProcessTemperatureFullName", resourceCulture);
            }
        }

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_ProcessTemperatureShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_ProcessTemperatureShortName", resourceCulture);
            }
        }
    }
}
