namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PurgeError {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_PurgeError", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SampleComplete {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SampleComplete", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SampleProgramEnd {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SampleProgramEnd", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SampleProgramStart {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SampleProgramStart", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SensorIdError {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SensorIdError", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SensorTimeout {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SensorTimeout", resourceCulture);
            }
        }
        
        public static string Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SlateMemoryFull {
            get {
                return ResourceManager.GetString("Infrastructure_ValueConverters_SystemAlarmTypeToStringConverter_SlateMemoryFull", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevice_Angle_120 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevice_Angle_120", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevice_Angle_22_5 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevice_Angle_22_5", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevice_Angle_30 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevice_Angle_30", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevice_Angle_45 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevice_Angle_45", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevice_Angle_60 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevice_Angle_60", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevice_Angle_90 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevice_Angle_90", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevice_MaxHeightLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevice_MaxHeightLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevice_NumberLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevice_NumberLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AVCircView_DiameterLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AVCircView_DiameterLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_ClearButton_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_ClearButton_Label", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_ClearButton_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_ClearButton_Tooltip", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_CopyButton_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_CopyButton_Label", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_CopyButton_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_CopyButton_Tooltip", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_InterpolateButton_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_InterpolateButton_Label", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_InterpolateButton_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_InterpolateButton_Tooltip", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_LevelColumn_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_LevelColumn_Label", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_LoadButton_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_LoadButton_Label", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_LoadButton_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_LoadButton_Tooltip", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_MaxHeightLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_MaxHeightLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_MultiplierColumn_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_MultiplierColumn_Label", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_PasteButton_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_PasteButton_Label", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvLevelAreaView_PasteButton_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvLevelAreaView_PasteButton_Tooltip", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvRectView_HeightLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvRectView_HeightLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvRectView_WidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvRectView_WidthLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvTrapView_BottomWidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvTrapView_BottomWidthLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvTrapView_HeightLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvTrapView_HeightLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvTrapView_TopWidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvTrapView_TopWidthLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvUshapedView_HeightLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvUshapedView_HeightLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_AvUshapedView_WidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_AvUshapedView_WidthLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeBritRectView_ChannelWidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeBritRectView_ChannelWidthLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeBritRectView_ThroatLengthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeBritRectView_ThroatLengthLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeBritRectView_ThroatWidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeBritRectView_ThroatWidthLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_18x1 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_18x1", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_18x2 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_18x2", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_18x4 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_18x4", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_18x8 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_18x8", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_36x16 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_36x16", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_36x2 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_36x2", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_36x4 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_36x4", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_36x8 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_36x8", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_54x12 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_54x12", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_54x3 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_54x3", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_54x6 {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_54x6", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_SizeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeCutthroatView_SizeLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHlarge_3feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHlarge_3feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHlarge_4feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHlarge_4feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHlargeView_SizeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHlargeView_SizeLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHmedium_1_5feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHmedium_1_5feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHmedium_1foot {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHmedium_1foot", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHmedium_2_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHmedium_2_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHmedium_2_5feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHmedium_2_5feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHmedium_3_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHmedium_3_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHmedium_4_5feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHmedium_4_5feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHmedium_6inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHmedium_6inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHmedium_9inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHmedium_9inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHmediumView_SizeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHmediumView_SizeLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHsmall_1_foot {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHsmall_1_foot", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHsmall_4_tenths_feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHsmall_4_tenths_feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHsmall_6_tenths_feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHsmall_6_tenths_feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHsmall_8_tenths_feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHsmall_8_tenths_feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeHsmallView_SizeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeHsmallView_SizeLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_10inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_10inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_12inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_12inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_15inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_15inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_18inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_18inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_20inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_20inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_21inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_21inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_24inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_24inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_27inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_27inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_30inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_30inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_36inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_36inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_42inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_42inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_48inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_48inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_4inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_4inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_54inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_54inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_60inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_60inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_66inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_66inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_6inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_6inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_72inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_72inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_8inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagco_8inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagcoView_SizeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeLeopoldLagcoView_SizeLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_1_5feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_1_5feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_10_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_10_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_12_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_12_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_15_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_15_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_1foot {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_1foot", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_1inch {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_1inch", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_2_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_2_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_2_5feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_2_5feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_20_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_20_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_25_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_25_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_2inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_2inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_3_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_3_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_30_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_30_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_3inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_3inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_4_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_4_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_40_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_40_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_5_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_5_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_50_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_50_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_6_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_6_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_6inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_6inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_7_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_7_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_8_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_8_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_9_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_9_0feet", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontana_9inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontana_9inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumeMontanaView_ThroatWidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeMontanaView_ThroatWidthLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBolusView_SizeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBolusView_SizeLabel", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_10inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_10inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_12inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_12inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_15inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_15inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_18inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_18inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_21inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_21inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_24inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_24inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_27inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_27inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_30inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_30inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_36inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_36inches", resourceCulture);
            }
        }
        
        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_42inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_42inches", resourceCulture);
            }
        }
    }
}
