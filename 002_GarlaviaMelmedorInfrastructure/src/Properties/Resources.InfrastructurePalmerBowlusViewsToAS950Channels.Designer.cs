namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {

        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_48inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_48inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_4inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_4inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_60inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_60inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_6inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_6inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_72inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_72inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_8inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumePalmerBowlus_8inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_1_5feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_1_5feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_10_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_10_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_12_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_12_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_15_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_15_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_1foot {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_1foot", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_1inch {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_1inch", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_2_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_2_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_2_5feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_2_5feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_20_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_20_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_25_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_25_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_2inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_2inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_3_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_3_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_30_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_30_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_3inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_3inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_4_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_4_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_40_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_40_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_5_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_5_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_50_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_50_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_6_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_6_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_6inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_6inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_7_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_7_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_8_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_8_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_9_0feet {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_9_0feet", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshall_9inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshall_9inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeParshallView_ThroatWidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeParshallView_ThroatWidthLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeRBCView_100mm {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeRBCView_100mm", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeRBCView_150mm {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeRBCView_150mm", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeRBCView_200mm {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeRBCView_200mm", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeRBCView_50mm {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeRBCView_50mm", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeRBCView_75mm {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeRBCView_75mm", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeRBCView_SizeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeRBCView_SizeLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_FlumeSanDimasView_WidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_FlumeSanDimasView_WidthLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_HeadFlowTable_ClearButton_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_HeadFlowTable_ClearButton_Tooltip", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_HeadFlowTableView_ClearButton_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_HeadFlowTableView_ClearButton_Label", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_HeadFlowTableView_CopyButton_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_HeadFlowTableView_CopyButton_Label", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_HeadFlowTableView_CopyButton_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_HeadFlowTableView_CopyButton_Tooltip", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_HeadFlowTableView_FlowColumn_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_HeadFlowTableView_FlowColumn_Label", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_HeadFlowTableView_InterpolateButton_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_HeadFlowTableView_InterpolateButton_Label", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_HeadFlowTableView_InterpolateButton_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_HeadFlowTableView_InterpolateButton_Tooltip", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_HeadFlowTableView_LevelColumn_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_HeadFlowTableView_LevelColumn_Label", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_HeadFlowTableView_MaxHeightLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_HeadFlowTableView_MaxHeightLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_HeadFlowTableView_PasteButton_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_HeadFlowTableView_PasteButton_Label", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_HeadFlowTableView_PasteButton_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_HeadFlowTableView_PasteButton_Tooltip", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningCircView_DiameterLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningCircView_DiameterLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningCircView_RoughnessLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningCircView_RoughnessLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningCircView_SlopeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningCircView_SlopeLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningRectView_HeightLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningRectView_HeightLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningRectView_RoughnessLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningRectView_RoughnessLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningRectView_SlopeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningRectView_SlopeLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningRectView_WidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningRectView_WidthLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningTrapView_BottomWidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningTrapView_BottomWidthLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningTrapView_HeightLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningTrapView_HeightLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningTrapView_RoughnessLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningTrapView_RoughnessLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningTrapView_SlopeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningTrapView_SlopeLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningTrapView_TopWidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningTrapView_TopWidthLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningUShapeView_HeightLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningUShapeView_HeightLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningUshapeView_RoughnessLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningUshapeView_RoughnessLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningUshapeView_SlopeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningUshapeView_SlopeLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_ManningUshapeView_WidthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_ManningUshapeView_WidthLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleCaliforniaView_DiameterLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleCaliforniaView_DiameterLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleKennisonView_10inch_FullSection {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleKennisonView_10inch_FullSection", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleKennisonView_12inch_FullSection {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleKennisonView_12inch_FullSection", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleKennisonView_16inch_FullSection {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleKennisonView_16inch_FullSection", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleKennisonView_20inch_FullSection {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleKennisonView_20inch_FullSection", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleKennisonView_24inch_FullSection {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleKennisonView_24inch_FullSection", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleKennisonView_30inch_FullSection {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleKennisonView_30inch_FullSection", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleKennisonView_36inch_FullSection {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleKennisonView_36inch_FullSection", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleKennisonView_6inch_FullSection {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleKennisonView_6inch_FullSection", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleKennisonView_6inch_HalfSection {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleKennisonView_6inch_HalfSection", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleKennisonView_8inch_FullSection {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleKennisonView_8inch_FullSection", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_NozzleKennisonView_SizeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_NozzleKennisonView_SizeLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirCipollettiView_CrestLengthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirCipollettiView_CrestLengthLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_AngleLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_AngleLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_ContractedLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_ContractedLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_CrestLengthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_CrestLengthLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_DegreesLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_DegreesLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_HeightLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_HeightLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_No {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_No", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_Yes {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirCompoundVNotchView_Yes", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirContractedRectView_CrestLengthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirContractedRectView_CrestLengthLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirNonContractedRectView_CrestLengthLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirNonContractedRectView_CrestLengthLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirThelMarView_10inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirThelMarView_10inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirThelMarView_12inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirThelMarView_12inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirThelMarView_15inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirThelMarView_15inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirThelMarView_6inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirThelMarView_6inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirThelMarView_8inches {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirThelMarView_8inches", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirThemMarView_SizeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirThemMarView_SizeLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirVNotchView_AngleLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirVNotchView_AngleLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_WeirVNotchView_DegreesLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_WeirVNotchView_DegreesLabel", resourceCulture);
            }
        }

        public static string Infrastructure_Views_PrimaryDevices_Width {
            get {
                return ResourceManager.GetString("Infrastructure_Views_PrimaryDevices_Width", resourceCulture);
            }
        }

        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_AnalogInputA_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_AnalogInputA_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_AnalogInputA_Abbreviation_old {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_AnalogInputA_Abbreviation_old", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_AnalogInputA_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_AnalogInputA_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_AnalogInputB_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_AnalogInputB_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_AnalogInputB_Abbreviation_old {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_AnalogInputB_Abbreviation_old", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_AnalogInputB_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_AnalogInputB_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_BestScale_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_BestScale_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_BestScale_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_BestScale_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Bins_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Bins_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Bins_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Bins_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_CabinetTemperature_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_CabinetTemperature_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_CabinetTemperature_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_CabinetTemperature_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Conductivity_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Conductivity_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Conductivity_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Conductivity_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Distance_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Distance_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Distance_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Distance_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_DistanceReadingsCount_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_DistanceReadingsCount_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_DistanceReadingsCount_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_DistanceReadingsCount_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Flow_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Flow_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Flow_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Flow_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Gain_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Gain_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Gain_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Gain_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Level_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Level_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_Level_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_Level_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_MaximumDistance_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_MaximumDistance_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_MaximumDistance_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_MaximumDistance_FullName", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_MeasurementFlag_Abbreviation {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_MeasurementFlag_Abbreviation", resourceCulture);
            }
        }

        public static string Modbus_Garlavia_AS950_DataChannelType_MeasurementFlag_FullName {
            get {
                return ResourceManager.GetString("Modbus_Garlavia_AS950_DataChannelType_MeasurementFlag_FullName", resourceCulture);
            }
        }
    }
}
