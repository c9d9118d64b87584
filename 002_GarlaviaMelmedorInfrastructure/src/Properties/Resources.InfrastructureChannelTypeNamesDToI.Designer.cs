namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {

        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenShortNam" +
                        "e", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenTemperatureFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenTemperatu" +
                        "reFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenTemperatureShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenTemperatu" +
                        "reShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount1Full" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount1Shor" +
                        "tName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount2Full" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount2Shor" +
                        "tName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount3Full" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount3Shor" +
                        "tName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount4Full" +
                        "Name", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount4Shor" +
                        "tName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowAFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowAFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowAShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowAShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowBFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowBFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowBShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowBShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input5FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input5FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input5ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input5ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input6FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input6FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input6ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input6ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input7FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input7FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input7ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input7ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG1FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG1FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG1ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG1ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG2FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG2FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG2ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG2ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG3FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG3FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG3ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG3ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG4FullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG4FullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG4ShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG4ShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InstrumentTimeFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InstrumentTimeFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InstrumentTimeShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InstrumentTimeShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalFlowFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalFlowFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalFlowShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalFlowShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalLevelFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalLevelFullName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalLevelShortName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalLevelShortName", resourceCulture);
            }
        }
        
        public static string Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalpHFullName {
            get {
                return ResourceManager.GetString("Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalpHFullName", resourceCulture);
            }
        }
    }
}
