// Part of the replacement of the maker's instrument library MELMEDORModbus (FL900/NBL side), which is not
// available: the unit lists of the data parameters and the channel id of a (data source, parameter) pair.
// The channel table is the one module 006's ChannelTypeConverters reads back (ids and parameters of one channel).
namespace Modbus.Garlavia.NBL
{
    using System.Collections.Generic;

    public static partial class TNBLDataParamTypes
    {
        // Level, velocity and flow rate stay in their channels' base units: of the units module 006 maps,
        // only none leaves them so in the data model; the others it maps are volumes, pressures and lab units.
        private static readonly TNBLUnits.eNBLUnitID[] LevelUnits = { TNBLUnits.eNBLUnitID.kNBL_UnitIDnone };
        private static readonly TNBLUnits.eNBLUnitID[] VelocityUnits = { TNBLUnits.eNBLUnitID.kNBL_UnitIDnone };
        private static readonly TNBLUnits.eNBLUnitID[] FlowUnits = { TNBLUnits.eNBLUnitID.kNBL_UnitIDnone };
        private static readonly TNBLUnits.eNBLUnitID[] NoUnits = { TNBLUnits.eNBLUnitID.kNBL_UnitIDnone };

        /// <summary>Units a totalized flow volume can be shown in.</summary>
        public static TNBLUnits.eNBLUnitID[] FlowVolumeUnitList
        {
            get
            {
                return new[] { TNBLUnits.eNBLUnitID.kNBL_UnitIDgal, TNBLUnits.eNBLUnitID.kNBL_UnitIDgalUS, TNBLUnits.eNBLUnitID.kNBL_UnitIDl, TNBLUnits.eNBLUnitID.kNBL_UnitIDml, TNBLUnits.eNBLUnitID.kNBL_UnitIDm3 };
            }
        }

        /// <summary>The units a parameter can be shown in, its base unit first.</summary>
        public static TNBLUnits.eNBLUnitID[] GetUnitList(eDataParamID parameter)
        {
            switch (parameter)
            {
                case eDataParamID.Level:
                case eDataParamID.dptRainAccumBucket:
                    return (TNBLUnits.eNBLUnitID[])LevelUnits.Clone();
                case eDataParamID.Velocity:
                    return (TNBLUnits.eNBLUnitID[])VelocityUnits.Clone();
                case eDataParamID.dptFlow:
                    return (TNBLUnits.eNBLUnitID[])FlowUnits.Clone();
                default:
                    return (TNBLUnits.eNBLUnitID[])NoUnits.Clone();
            }
        }

        /// <summary>The unit the logger measures a parameter in.</summary>
        public static TNBLUnits.eNBLUnitID GetBaseUnit(eDataParamID parameter)
        {
            return GetUnitList(parameter)[0];
        }

        /// <summary>The definition of a parameter: its name as the logger abbreviates it.</summary>
        public static TParamDefinition GetParamDefinition(eDataParamID parameter)
        {
            return new TParamDefinition { ParameterID = parameter, NameAbbreviation = parameter.ToString() };
        }

        public class TParamDefinition
        {
            public eDataParamID ParameterID { get; set; }
            public string NameAbbreviation { get; set; }
        }
    }

    public static partial class TNBLChannelTypes
    {
        private static readonly Dictionary<int, eChannelID> Channels = new Dictionary<int, eChannelID>
        {
            { Key(0, TNBLDataParamTypes.eDataParamID.dptRainAccumBucket), eChannelID.cidRAIN },
            { Key(1, TNBLDataParamTypes.eDataParamID.Level), eChannelID.cidPORT_1_LEVEL },
            { Key(1, TNBLDataParamTypes.eDataParamID.Velocity), eChannelID.cidPORT_1_VELOCITY },
            { Key(1, TNBLDataParamTypes.eDataParamID.dptFlow), eChannelID.cidPORT_1_FLOW },
            { Key(2, TNBLDataParamTypes.eDataParamID.Level), eChannelID.cidPORT_2_LEVEL },
            { Key(2, TNBLDataParamTypes.eDataParamID.Velocity), eChannelID.cidPORT_2_VELOCITY },
            { Key(2, TNBLDataParamTypes.eDataParamID.dptFlow), eChannelID.cidPORT_2_FLOW },
            { Key(3, TNBLDataParamTypes.eDataParamID.Level), eChannelID.cidPORT_3_LEVEL },
            { Key(3, TNBLDataParamTypes.eDataParamID.Velocity), eChannelID.cidPORT_3_VELOCITY },
            { Key(3, TNBLDataParamTypes.eDataParamID.dptFlow), eChannelID.cidPORT_3_FLOW },
            { Key(4, TNBLDataParamTypes.eDataParamID.Level), eChannelID.cidPORT_4_LEVEL },
            { Key(4, TNBLDataParamTypes.eDataParamID.Velocity), eChannelID.cidPORT_4_VELOCITY },
            { Key(4, TNBLDataParamTypes.eDataParamID.dptFlow), eChannelID.cidPORT_4_FLOW },
            { Key(0, TNBLDataParamTypes.eDataParamID.c_DataMagicNumber), eChannelID.cidNBL_DATA_MAGIC_NUMBER },
            { Key(0, TNBLDataParamTypes.eDataParamID.dpCommandWord_CommandWord0), eChannelID.cidNBL_COMMAND_WORD },
            { Key(0, TNBLDataParamTypes.eDataParamID.dpCommandWord_DataPendingFlag), eChannelID.cidNBL_DATA_PENDING_FLAG },
            { Key(1, TNBLDataParamTypes.eDataParamID.c_DataMagicNumber), eChannelID.cidGARLAVIA_SC4500_TSC_PORT_1_STEP_CAL_DATA },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData), eChannelID.cidGARLAVIA_SC4500_ISO_CLOCK_ADJUST },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData0), eChannelID.cidFLUOROMETRIC_SAC_PORT_1_DARKSERIAL_NUMBER },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData1), eChannelID.cidFLUOROMETRIC_SAC_PORT_1_BLANKFACTORY_VALUES },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData10), eChannelID.cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData11), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_1 },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData12), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_1_CALHOUR },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData13), eChannelID.cidGARLAVIA_SC4500_ISO_CERTIFICATE_0326 },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData14), eChannelID.cidGARLAVIA_DIG_SENSOR_1_COM_TEMP_OVERFLOW_AND_CRC },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData15), eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_COM_REV_A },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData16), eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData17), eChannelID.cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData18), eChannelID.cidGARLAVIA_SC4500_ISO_CONTACT_CLOSURE_4_20MA },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData19), eChannelID.cidGARLAVIA_SC4500_ISO_DIGITALTRMCONN },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData2), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_1_DGG },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData20), eChannelID.cidGARLAVIA_SC4500_ISO_PH_ISO_COUNTS4 },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData21), eChannelID.cidAS950_C_C1_PORT_1_OffsetCalResult },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData22), eChannelID.cidAS950_C_C1_PORT_1_AlarmDataId },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData23), eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData24), eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData25), eChannelID.cidAS950_PH_C1_PORT_1_IdlCalibration },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData26), eChannelID.cidFLUOROMETRIC_SAC_PORT_1_ALARM_ID },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData3), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_1_LSW },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData4), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_1 },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData5), eChannelID.cidGARLAVIA_SC200_DHF_MODEL },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData6), eChannelID.cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData7), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_OFFSET_CAL_RESULT },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData8), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_1_CALFILE },
            { Key(1, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData9), eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A },
            { Key(2, TNBLDataParamTypes.eDataParamID.c_DataMagicNumber), eChannelID.cidGARLAVIA_SC4500_TSC_PORT_2_STEP_CAL_DATA },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CLOCK_ADJUST },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData0), eChannelID.cidFLUOROMETRIC_SAC_PORT_2_DARKSERIAL_NUMBER },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData1), eChannelID.cidFLUOROMETRIC_SAC_PORT_2_BLANKFACTORY_VALUES },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData10), eChannelID.cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT1 },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData11), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_2 },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData12), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_2_CALHOUR },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData13), eChannelID.cidGARLAVIA_APA6000_SC4500_ISO_CERTIFICATE_0326_PORT2 },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData14), eChannelID.cidGARLAVIA_DIG_SENSOR_2_COM_TEMP_OVERFLOW_AND_CRC },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData16), eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS1 },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData17), eChannelID.cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER1 },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData18), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CONTACT_CLOSURE_4_20MA },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData19), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_DIGITALTRMCONN },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData2), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_2_DGG },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData20), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_PH_ISO_COUNTS5 },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData21), eChannelID.cidAS950_C_C1_PORT_2_OffsetCalResult },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData22), eChannelID.cidAS950_C_C1_PORT_2_AlarmDataId },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData23), eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST0 },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData24), eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA0 },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData25), eChannelID.cidAS950_PH_C1_PORT_2_IdlCalibration },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData26), eChannelID.cidFLUOROMETRIC_SAC_PORT_2_ALARM_ID },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData3), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_2_LSW },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData4), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_2 },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData5), eChannelID.cidGARLAVIA_SC200_DHF_MODEL1 },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData6), eChannelID.cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION1 },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData7), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C2_OFFSET_CAL_RESULT },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData8), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_2_CALFILE },
            { Key(2, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData9), eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A1 },
            { Key(3, TNBLDataParamTypes.eDataParamID.c_DataMagicNumber), eChannelID.cidGARLAVIA_SC4500_TSC_PORT_3_STEP_CAL_DATA },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CLOCK_ADJUST0 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData0), eChannelID.cidFLUOROMETRIC_SAC_PORT_3_DARKSERIAL_NUMBER },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData1), eChannelID.cidFLUOROMETRIC_SAC_PORT_3_BLANKFACTORY_VALUES },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData10), eChannelID.cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT2 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData11), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_3 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData12), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_3_CALHOUR },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData13), eChannelID.cidGARLAVIA_APA6000_SC4500_ISO_CERTIFICATE_0326_PORT3 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData14), eChannelID.cidGARLAVIA_DIG_SENSOR_3_COM_TEMP_OVERFLOW_AND_CRC },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData16), eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS2 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData17), eChannelID.cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER2 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData18), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CONTACT_CLOSURE_4_20MA0 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData19), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_DIGITALTRMCONN0 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData2), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_3_DGG },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData20), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_PH_ISO_COUNTS5_0 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData21), eChannelID.cidAS950_C_C1_PORT_3_OffsetCalResult },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData22), eChannelID.cidAS950_C_C1_PORT_3_AlarmDataId },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData23), eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST1 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData24), eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA1 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData25), eChannelID.cidAS950_PH_C1_PORT_3_IdlCalibration },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData26), eChannelID.cidFLUOROMETRIC_SAC_PORT_3_ALARM_ID },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData3), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_3_LSW },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData4), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_3 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData5), eChannelID.cidGARLAVIA_SC200_DHF_MODEL2 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData6), eChannelID.cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION2 },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData7), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C3_OFFSET_CAL_RESULT },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData8), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_3_CALFILE },
            { Key(3, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData9), eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A2 },
            { Key(4, TNBLDataParamTypes.eDataParamID.c_DataMagicNumber), eChannelID.cidGARLAVIA_SC4500_TSC_PORT_4_STEP_CAL_DATA },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CLOCK_ADJUST1 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData0), eChannelID.cidFLUOROMETRIC_SAC_PORT_4_DARKSERIAL_NUMBER },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData1), eChannelID.cidFLUOROMETRIC_SAC_PORT_4_BLANKFACTORY_VALUES },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData10), eChannelID.cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT3 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData11), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_4 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData12), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_4_CALHOUR },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData13), eChannelID.cidGARLAVIA_APA6000_SC4500_ISO_CERTIFICATE_0326_PORT4 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData14), eChannelID.cidGARLAVIA_DIG_SENSOR_4_COM_TEMP_OVERFLOW_AND_CRC },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData16), eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS3 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData17), eChannelID.cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER3 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData18), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CONTACT_CLOSURE_4_20MA1 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData19), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_DIGITALTRMCONN1 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData2), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_4_DGG },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData20), eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_PH_ISO_COUNTS5_1 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData21), eChannelID.cidAS950_C_C1_PORT_4_OffsetCalResult },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData22), eChannelID.cidAS950_C_C1_PORT_4_AlarmDataId },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData23), eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST2 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData24), eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA2 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData25), eChannelID.cidAS950_PH_C1_PORT_4_IdlCalibration },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData26), eChannelID.cidFLUOROMETRIC_SAC_PORT_4_ALARM_ID },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData3), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_4_LSW },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData4), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_4 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData5), eChannelID.cidGARLAVIA_SC200_DHF_MODEL3 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData6), eChannelID.cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION3 },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData7), eChannelID.cidGARLAVIA_APA6000_AS950_PH_C4_OFFSET_CAL_RESULT },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData8), eChannelID.cidGARLAVIA_APA6000_SAC_PORT_4_CALFILE },
            { Key(4, TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData9), eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A3 },
        };

        /// <summary>The channel of a parameter on a data source; cidNONE when the logger has no such channel.</summary>
        public static eChannelID GetChannelID(TNBLDataSource.eDataSourceID source, TNBLDataParamTypes.eDataParamID parameter)
        {
            eChannelID channel;
            if (Channels.TryGetValue(Key((int)source, parameter), out channel) || Channels.TryGetValue(Key(0, parameter), out channel))
            {
                return channel;
            }

            return eChannelID.cidNONE;
        }

        private static int Key(int port, TNBLDataParamTypes.eDataParamID parameter)
        {
            return (port << 16) | (int)parameter;
        }
    }
}
