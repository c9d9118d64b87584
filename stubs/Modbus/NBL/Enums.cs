// Replaces the enumerations and lookup tables of the FL900 (NBL) side of the maker's instrument library
// MELMEDORModbus (namespace Modbus.Garlavia.NBL), which is not available. Written from the callers in
// module 006 (and 003's modem dialog): every spelling the callers use stands as an alias of one value,
// except where two spellings are separate cases of one switch.
namespace Modbus.Garlavia.NBL
{
    using System;
    using System.Reflection;

    /// <summary>Sensor types: the detection states first, then the sensors (callers rely on this order, see AmbientTemp).</summary>
    public static class TNBLSensorTypes
    {
        public enum eSensorTypeID : byte
        {
            None = 0, eSensorTypeNone = 0, NBLSensorTypeNS = 0, eSTID_NotUsed = 0,
            InProcessOfDetection = 1, stNone = 1,
            NotDetected = 2, stNotDetected = 2, eSTID_NotDetected = 2,
            Unknown = 3, stUnknown = 3, eSTID_Unknown = 3,
            eSensorTypeRainGauge = 4,
            Wind = 5,
            AmbientTemp = 6,
            FloDar = 7, FLODAR = 7, FLO_DAR = 7, eSensorTypeFloDar = 7, eSENSOR_FLOWDAR_USONIC = 7, stFlodarLSV = 7, PROTOTYPE_DAR_ANALOG = 7, SignatureFlow = 7,
            FloTote3 = 8, FloTote = 8, FLOTOTE = 8, FLO_TOTE_3 = 8, eSensorTypeFloTote3 = 8, eSENSOR_FLOTOTE_3 = 8, stTote = 8, Tote3 = 8, FIOFloTote3Level = 8, Garlavia_FlototeFlowMeasurementSensor = 8, eLFS_FLOWBYLEVEL = 8,
            AV9000 = 9, eSensorTypeAV9000 = 9, SENSTYPE_AV9000 = 9, stM9000 = 9,
            US9000 = 10, US900X = 10, eSensorTypeUS9000 = 10, eSONAR_US9000 = 10, stUS9000P = 10, UltrasonicFlow = 10, SubmersibleMeter = 10,
            IM9001 = 11, stIM9001P = 11, eSensorTypeRS232PressureMantaroy = 11,
            SVS900 = 12, stSigmaSVSSensor = 12,
            Logger = 13, ESensorTypeIDFL900Logger = 13,
            ESensorTypeIDNLH_COM = 14,
            ESensorTypeIDRelay_IO = 15,
            eSTID_AmtaxNBL = 16,
            eSTID_APINBL = 17,
            eSTID_CartridgeFilter = 18,
            eSTID_CMLNBL = 19,
            eSTID_CMLTxLDC1 = 20,
            eSTID_EKF = 21,
            kNBL_SensorTypeAnalog = 22,
            kNBL_SensorTypeAnalogAlarm = 23,
            kNBL_SensorTypeAnalogOut = 24,
            kNBL_SensorTypeContinuous = 25,
            kNBL_SensorTypeCounter = 26,
            kNBL_SensorTypeDigitalOut = 27,
            kNBL_SensorTypeRelative = 28,
            kNBL_SensorTypeSwitch = 29,
            kNBL_SensorTypeTrendFile = 30,
        }

        public enum ePowerSupplyStatus
        {
            Ok = 0,
            Low = 1,
        }

        /// <summary>The display name of a sensor type: the first of its spellings.</summary>
        public static string GetName(eSensorTypeID sensorType)
        {
            foreach (var field in typeof(eSensorTypeID).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if ((eSensorTypeID)field.GetValue(null) == sensorType)
                {
                    return field.Name;
                }
            }

            return ((byte)sensorType).ToString();
        }
    }

    /// <summary>Measurement units.</summary>
    public static class TNBLUnits
    {
        public enum eNBLUnitID
        {
            kNBL_UnitIDnone = 0, eUN_None = 0, eUnitNone = 0, USER_IDNone = 0,
            kNBL_UnitIDerror = 1,
            kNBL_UnitIDAPHA = 2,
            kNBL_UnitIDCumgL = 3,
            kNBL_UnitIDdAU = 4,
            kNBL_UnitIDdEU = 5,
            kNBL_UnitIDdHol = 6,
            kNBL_UnitIDEarn = 7,
            kNBL_UnitIDEBCU = 8,
            kNBL_UnitIDeq = 9,
            kNBL_UnitIDFAM = 10,
            kNBL_UnitIDfAU = 11,
            kNBL_UnitIDfEU = 12,
            kNBL_UnitIDFH = 13,
            kNBL_UnitIDFtin = 14,
            kNBL_UnitIDgal = 15,
            kNBL_UnitIDgalUS = 16,
            kNBL_UnitIDHexane = 17,
            kNBL_UnitIDIOU_ml = 18,
            kNBL_UnitIDKfTU = 19,
            kNBL_UnitIDKFTU_H = 20,
            kNBL_UnitIDl = 21,
            kNBL_UnitIDLOXpWv = 22,
            kNBL_UnitIDm3 = 23,
            kNBL_UnitIDmga = 24,
            kNBL_UnitIDmgb = 25,
            kNBL_UnitIDmgc = 26,
            kNBL_UnitIDmgC_L = 27,
            kNBL_UnitIDmgd = 28,
            kNBL_UnitIDmgN_L = 29,
            kNBL_UnitIDmiU_ml = 30,
            kNBL_UnitIDml = 31,
            kNBL_UnitIDNTU = 32,
            kNBL_UnitIDNTUEPA = 33,
            kNBL_UnitIDNTUFNU = 34,
            kNBL_UnitIDNTUIS = 35,
            kNBL_UnitIDNTUSM = 36,
            kNBL_UnitIDoxIU_ml = 37,
            kNBL_UnitIDOzfl = 38,
            kNBL_UnitIDpCi_mL = 39,
            kNBL_UnitIDppb = 40,
            kNBL_UnitIDppm = 41,
            kNBL_UnitIDRc = 42,
            kNBL_UnitIDRU = 43,
            kNBL_UnitIDRU_H = 44,
            kNBL_UnitIDSDI = 45,
            kNBL_UnitIDST = 46,
            kNBL_UnitIDT_Hg_mm = 47,
            kNBL_UnitIDuC_mL = 48,
            kNBL_UnitIDug_L = 49,
            kNBL_UnitIDugl = 50,
            USER_IDTimeDatePercent = 51,
        }
    }

    /// <summary>Logged data parameters, and the units each one can be shown in.</summary>
    public static partial class TNBLDataParamTypes
    {
        public enum eDataParamID
        {
            eParamCount = 0,
            Level = 1, eLevel = 1, MainLevel = 1, dptLevel = 1, eRawData_LevelValue = 1,
            Velocity = 2, dptVelocity = 2, eRawData_VelocityValue = 2,
            dptFlow = 3, eRawData_FlowValue = 3,
            dptRainAccumBucket = 4,
            c_DataMagicNumber = 5,
            dpCommandWord_CommandWord0 = 6,
            dpCommandWord_DataPendingFlag = 7,
            dpNewGuy0_g_NewGuyData = 8,
            dpNewGuy0_g_NewGuyData0 = 9,
            dpNewGuy0_g_NewGuyData1 = 10,
            dpNewGuy0_g_NewGuyData10 = 11,
            dpNewGuy0_g_NewGuyData11 = 12,
            dpNewGuy0_g_NewGuyData12 = 13,
            dpNewGuy0_g_NewGuyData13 = 14,
            dpNewGuy0_g_NewGuyData14 = 15,
            dpNewGuy0_g_NewGuyData15 = 16,
            dpNewGuy0_g_NewGuyData16 = 17,
            dpNewGuy0_g_NewGuyData17 = 18,
            dpNewGuy0_g_NewGuyData18 = 19,
            dpNewGuy0_g_NewGuyData19 = 20,
            dpNewGuy0_g_NewGuyData2 = 21,
            dpNewGuy0_g_NewGuyData20 = 22,
            dpNewGuy0_g_NewGuyData21 = 23,
            dpNewGuy0_g_NewGuyData22 = 24,
            dpNewGuy0_g_NewGuyData23 = 25,
            dpNewGuy0_g_NewGuyData24 = 26,
            dpNewGuy0_g_NewGuyData25 = 27,
            dpNewGuy0_g_NewGuyData26 = 28,
            dpNewGuy0_g_NewGuyData3 = 29,
            dpNewGuy0_g_NewGuyData4 = 30,
            dpNewGuy0_g_NewGuyData5 = 31,
            dpNewGuy0_g_NewGuyData6 = 32,
            dpNewGuy0_g_NewGuyData7 = 33,
            dpNewGuy0_g_NewGuyData8 = 34,
            dpNewGuy0_g_NewGuyData9 = 35,
            PortChannelAFSBU_NBL_PARM_USER_UNITS_IN = 36,
        }
    }

    /// <summary>Data sources: the logger itself (0) and sensor ports 1 to 4 by their number.</summary>
    public static class TNBLDataSource
    {
        public enum eDataSourceID : byte
        {
            eDSID_Int = 0,
            eDSID_ExtDSID1 = 1, srcPort1 = 1, Port1 = 1, Port1Sensor1 = 1, DataSource1 = 1, SENSOR1 = 1, SENSOR_1 = 1, eDS_SENSOR_PORT1 = 1, eSerial1 = 1, eUSB = 1, SVS900ePort0 = 1,
            eDSID_ExtDSID2 = 2, srcPort2 = 2, Port2 = 2, DataSource2 = 2, SENSOR2 = 2, SENSOR_2 = 2, eSerial2 = 2, eRS485 = 2, SVS900ePort1 = 2,
            eDSID_ExtDSID3 = 3, srcPort3 = 3, Port3 = 3, DataSource3 = 3, SENSOR3 = 3, SENSOR_3 = 3, eSerial3 = 3, ePort3 = 3, SVS900ePort2 = 3,
            eDSID_ExtDSID4 = 4, srcPort4 = 4, Port4 = 4, Port4Sensor1 = 4, DataSource4 = 4, SENSOR4 = 4, SENSOR_4 = 4, eDS_SENSOR_PORT4 = 4, eSerial4 = 4, ePort4 = 4, SVS900ePort3 = 4,
            ProgrammableConstant = 5,
            srcTest = 6,
            None = 255, srcNone = 255, eDS_UNASSIGNED = 255, eDataSourceUndefined = 255, Uninitialized = 255, Unknown = 255,
        }
    }

    /// <summary>Channel ids: a data source and a parameter as one number (source in the high byte).</summary>
    public static partial class TNBLChannelTypes
    {
        public enum eChannelID
        {
            cidAS950_C_C1_PORT_1_AlarmDataId = 65536,
            cidAS950_C_C1_PORT_1_OffsetCalResult = 65537,
            cidAS950_C_C1_PORT_2_AlarmDataId = 65538,
            cidAS950_C_C1_PORT_2_OffsetCalResult = 65539,
            cidAS950_C_C1_PORT_3_AlarmDataId = 65540,
            cidAS950_C_C1_PORT_3_OffsetCalResult = 65541,
            cidAS950_C_C1_PORT_4_AlarmDataId = 65542,
            cidAS950_C_C1_PORT_4_OffsetCalResult = 65543,
            cidAS950_PH_C1_PORT_1_IdlCalibration = 65544,
            cidAS950_PH_C1_PORT_2_IdlCalibration = 65545,
            cidAS950_PH_C1_PORT_3_IdlCalibration = 65546,
            cidAS950_PH_C1_PORT_4_IdlCalibration = 65547,
            cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A = 65548,
            cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A1 = 65549,
            cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A2 = 65550,
            cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A3 = 65551,
            cidFLUOROMETRIC_DET_COM_SENSOR_COM_REV_A = 65552,
            cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS = 65553,
            cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS1 = 65554,
            cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS2 = 65555,
            cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS3 = 65556,
            cidFLUOROMETRIC_SAC_PORT_1_ALARM_ID = 65557,
            cidFLUOROMETRIC_SAC_PORT_1_BLANKFACTORY_VALUES = 65558,
            cidFLUOROMETRIC_SAC_PORT_1_DARKSERIAL_NUMBER = 65559,
            cidFLUOROMETRIC_SAC_PORT_2_ALARM_ID = 65560,
            cidFLUOROMETRIC_SAC_PORT_2_BLANKFACTORY_VALUES = 65561,
            cidFLUOROMETRIC_SAC_PORT_2_DARKSERIAL_NUMBER = 65562,
            cidFLUOROMETRIC_SAC_PORT_3_ALARM_ID = 65563,
            cidFLUOROMETRIC_SAC_PORT_3_BLANKFACTORY_VALUES = 65564,
            cidFLUOROMETRIC_SAC_PORT_3_DARKSERIAL_NUMBER = 65565,
            cidFLUOROMETRIC_SAC_PORT_4_ALARM_ID = 65566,
            cidFLUOROMETRIC_SAC_PORT_4_BLANKFACTORY_VALUES = 65567,
            cidFLUOROMETRIC_SAC_PORT_4_DARKSERIAL_NUMBER = 65568,
            cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_1 = 65569,
            cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_2 = 65570,
            cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_3 = 65571,
            cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_4 = 65572,
            cidGARLAVIA_APA6000_AS950_PH_C1_OFFSET_CAL_RESULT = 65573,
            cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_1 = 65574,
            cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_2 = 65575,
            cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_3 = 65576,
            cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_4 = 65577,
            cidGARLAVIA_APA6000_AS950_PH_C2_OFFSET_CAL_RESULT = 65578,
            cidGARLAVIA_APA6000_AS950_PH_C3_OFFSET_CAL_RESULT = 65579,
            cidGARLAVIA_APA6000_AS950_PH_C4_OFFSET_CAL_RESULT = 65580,
            cidGARLAVIA_APA6000_SAC_PORT_1_CALFILE = 65581,
            cidGARLAVIA_APA6000_SAC_PORT_1_CALHOUR = 65582,
            cidGARLAVIA_APA6000_SAC_PORT_1_DGG = 65583,
            cidGARLAVIA_APA6000_SAC_PORT_1_LSW = 65584,
            cidGARLAVIA_APA6000_SAC_PORT_2_CALFILE = 65585,
            cidGARLAVIA_APA6000_SAC_PORT_2_CALHOUR = 65586,
            cidGARLAVIA_APA6000_SAC_PORT_2_DGG = 65587,
            cidGARLAVIA_APA6000_SAC_PORT_2_LSW = 65588,
            cidGARLAVIA_APA6000_SAC_PORT_3_CALFILE = 65589,
            cidGARLAVIA_APA6000_SAC_PORT_3_CALHOUR = 65590,
            cidGARLAVIA_APA6000_SAC_PORT_3_DGG = 65591,
            cidGARLAVIA_APA6000_SAC_PORT_3_LSW = 65592,
            cidGARLAVIA_APA6000_SAC_PORT_4_CALFILE = 65593,
            cidGARLAVIA_APA6000_SAC_PORT_4_CALHOUR = 65594,
            cidGARLAVIA_APA6000_SAC_PORT_4_DGG = 65595,
            cidGARLAVIA_APA6000_SAC_PORT_4_LSW = 65596,
            cidGARLAVIA_APA6000_SC4500_ISE_CLOCK_ADJUST = 65597,
            cidGARLAVIA_APA6000_SC4500_ISE_CLOCK_ADJUST0 = 65598,
            cidGARLAVIA_APA6000_SC4500_ISE_CLOCK_ADJUST1 = 65599,
            cidGARLAVIA_APA6000_SC4500_ISE_CONTACT_CLOSURE_4_20MA = 65600,
            cidGARLAVIA_APA6000_SC4500_ISE_CONTACT_CLOSURE_4_20MA0 = 65601,
            cidGARLAVIA_APA6000_SC4500_ISE_CONTACT_CLOSURE_4_20MA1 = 65602,
            cidGARLAVIA_APA6000_SC4500_ISE_DIGITALTRMCONN = 65603,
            cidGARLAVIA_APA6000_SC4500_ISE_DIGITALTRMCONN0 = 65604,
            cidGARLAVIA_APA6000_SC4500_ISE_DIGITALTRMCONN1 = 65605,
            cidGARLAVIA_APA6000_SC4500_ISE_PH_ISO_COUNTS5 = 65606,
            cidGARLAVIA_APA6000_SC4500_ISE_PH_ISO_COUNTS5_0 = 65607,
            cidGARLAVIA_APA6000_SC4500_ISE_PH_ISO_COUNTS5_1 = 65608,
            cidGARLAVIA_APA6000_SC4500_ISO_CERTIFICATE_0326_PORT2 = 65609,
            cidGARLAVIA_APA6000_SC4500_ISO_CERTIFICATE_0326_PORT3 = 65610,
            cidGARLAVIA_APA6000_SC4500_ISO_CERTIFICATE_0326_PORT4 = 65611,
            cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST = 65612,
            cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST0 = 65613,
            cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST1 = 65614,
            cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST2 = 65615,
            cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA = 65616,
            cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA0 = 65617,
            cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA1 = 65618,
            cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA2 = 65619,
            cidGARLAVIA_DIG_SENSOR_1_COM_TEMP_OVERFLOW_AND_CRC = 65620,
            cidGARLAVIA_DIG_SENSOR_2_COM_TEMP_OVERFLOW_AND_CRC = 65621,
            cidGARLAVIA_DIG_SENSOR_3_COM_TEMP_OVERFLOW_AND_CRC = 65622,
            cidGARLAVIA_DIG_SENSOR_4_COM_TEMP_OVERFLOW_AND_CRC = 65623,
            cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER = 65624,
            cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER1 = 65625,
            cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER2 = 65626,
            cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER3 = 65627,
            cidGARLAVIA_SC200_DHF_MODEL = 65628,
            cidGARLAVIA_SC200_DHF_MODEL1 = 65629,
            cidGARLAVIA_SC200_DHF_MODEL2 = 65630,
            cidGARLAVIA_SC200_DHF_MODEL3 = 65631,
            cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT = 65632,
            cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT1 = 65633,
            cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT2 = 65634,
            cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT3 = 65635,
            cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION = 65636,
            cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION1 = 65637,
            cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION2 = 65638,
            cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION3 = 65639,
            cidGARLAVIA_SC4500_ISO_CERTIFICATE_0326 = 65640,
            cidGARLAVIA_SC4500_ISO_CLOCK_ADJUST = 65641,
            cidGARLAVIA_SC4500_ISO_CONTACT_CLOSURE_4_20MA = 65642,
            cidGARLAVIA_SC4500_ISO_DIGITALTRMCONN = 65643,
            cidGARLAVIA_SC4500_ISO_PH_ISO_COUNTS4 = 65644,
            cidGARLAVIA_SC4500_TSC_PORT_1_STEP_CAL_DATA = 65645,
            cidGARLAVIA_SC4500_TSC_PORT_2_STEP_CAL_DATA = 65646,
            cidGARLAVIA_SC4500_TSC_PORT_3_STEP_CAL_DATA = 65647,
            cidGARLAVIA_SC4500_TSC_PORT_4_STEP_CAL_DATA = 65648,
            cidNBL_COMMAND_WORD = 65649,
            cidNBL_DATA_MAGIC_NUMBER = 65650,
            cidNBL_DATA_PENDING_FLAG = 65651,
            cidNONE = 65652,
            // The flow channels: level, velocity and flow of ports 1..4, and the rain input.
            cidPORT_1_LEVEL = 65653, cidPORT_1_VELOCITY = 65654, cidPORT_1_FLOW = 65655,
            cidPORT_2_LEVEL = 65656, cidPORT_2_VELOCITY = 65657, cidPORT_2_FLOW = 65658,
            cidPORT_3_LEVEL = 65659, cidPORT_3_VELOCITY = 65660, cidPORT_3_FLOW = 65661,
            cidPORT_4_LEVEL = 65662, cidPORT_4_VELOCITY = 65663, cidPORT_4_FLOW = 65664,
            cidRAIN = 65665,
        }
    }

    public static class TNBLDefinitions
    {
        /// <summary>The instrument id of a diagnostic record: the FL900's (38), under which its diagnostics view is exported.</summary>
        public enum eInstrumentTypeID
        {
            FLSeriesInstrument = 38,
        }

        /// <summary>The sensor codes of a diagnostic record, as the FL900 diagnostics view takes them (the data model's SensorType).</summary>
        public enum eSensorTypeID
        {
            PROTOTYPE_DAR_ANALOG = 3,
            FLO_TOTE_3 = 4,
        }
    }

    public static class TNBLInstrumentDescriptor
    {
        /// <summary>The instrument id of a FloTote diagnostic record: the FL900's (38).</summary>
        public enum eInstrumentType
        {
            FloTote3 = 38,
        }
    }

    public static class NBLTimeZones
    {
        /// <summary>The logger's time zones, numbered as the program's time zone list (0 to 83).</summary>
        public enum TimeZoneID : short
        {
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
            FijiKamchatkaMarshallIsland = 83,
        }
    }

    /// <summary>Server call intervals; the value is the interval in minutes.</summary>
    public enum eCallInterval
    {
        eNoCall = 0,
        eCall5Min = 1,
        eCall6Min = 2,
        eCall10Min = 3,
        eCall12Min = 4,
        eCall15Min = 5,
        eCall30Min = 6,
        eCall60Min = 7,
        eCall120Min = 8,
        eCall180Min = 9,
        eCall240Min = 10,
        eCall360Min = 11,
        eCall720Min = 12,
        eCall1440Min = 13,
    }

    public enum eLoggingInterval
    {
        eLogDisabled = 0, eLOGINT_NONE = 0,
        eLOGINT_1MIN = 1, eLOGINT_2MIN = 2, eLOGINT_3MIN = 3, eLOGINT_4MIN = 4, eLOGINT_5MIN = 5, eLOGINT_6MIN = 6,
        eLOGINT_10MIN = 10, eLOGINT_12MIN = 12, eLOGINT_15MIN = 15, eLOGINT_20MIN = 20, eLOGINT_30MIN = 30, eLOGINT_60MIN = 60,
    }

    /// <summary>Serial baud rates; the value is the rate.</summary>
    public enum eCommBaudRate
    {
        eCommBaudRate_9600 = 9600,
        eCommBaudRate_19200 = 19200,
        eCommBaudRate_38400 = 38400,
        eCommBaudRate_57600 = 57600,
        eCommBaudRate_115200 = 115200,
    }

    public enum eCommParity
    {
        None = 0, kNBL_ComParityNone = 0, eCommParity_None = 0,
        Odd = 1, kNBL_ComParityOdd = 1,
        Even = 2, kNBL_ComParityEven = 2,
    }

    public enum eCommProtocol
    {
        Modbus_RTU = 0, kNBL_CommModeGarlavia_MODBUS_RTU = 0,
        Modbus_ASCII = 1, kNBL_CommModeGarlavia_MODBUS_ASCII = 1, ASCII = 1,
    }

    public enum eFloDarUSonicType
    {
        eIRSONIC = 0,
        eSONAR = 1,
        Extended = 2,
        ftSonicType = 3,
        mSonicType = 4,
    }

    public enum eFloDarVelocityMethod
    {
        eCROSSC = 0,
        eSVS = 1,
        vmAutomatic = 2,
    }

    public enum eMemoryMode
    {
        Wrap = 0,
    }

    /// <summary>The logger model; its number is the model name's last digit (FL90n).</summary>
    public enum eModelType
    {
        mtFL900 = 0, eMT_FL900 = 0,
        mtFL901 = 1, eMT_FL901 = 1,
        mtFL902 = 2, eMT_FL902 = 2,
        mtFL904 = 4, eMT_FL904 = 4,
        mtUnknown = 255,
    }

    /// <summary>Modem types. eMT_Unknown: detection not finished; Unknown: no modem found.</summary>
    public enum eModemType
    {
        eMT_Unknown = 0, NO_MODEM = 0, NotInitialized = 0,
        Unknown = 1, NOT_DETECTED = 1, NO_MODEM_DETECTED = 1, NotACellModem = 1, mdNone = 1,
        GPRS = 2, Gprs = 2, ModemGPRS = 2,
        H5_GPRS = 3, GsmH5Gprs = 3,
        EV3_VERIZON = 4, CdmaMultiTechGsmEv3Verizon = 4,
        SPRINT_MULTITECH = 5, CdmaMultiTechSprint = 5,
        VERIZON = 6, CdmaMultiTechVerizon = 6,
        LANDLINE = 7, Landline = 7,
        LAT3_ATT = 8, LAT_3 = 8, GsmNimbelink3Att = 8,
        Analog = 9,
        BaseStation = 10,
        CdmaGenericMt128Verizon = 11,
        CFUN_NOT_ACCEPTED = 12,
        Digi = 13,
        Hughes9502 = 14,
        iRidium = 15,
        LVW3_VERIZON = 16,
        NC = 17,
        NTELOS_LM_900 = 18,
        PreMarconi = 19,
        Premier = 20,
        SIERRA_MC7455 = 21,
        Telit = 22,
        USRobotics = 23,
    }

    public enum US9000GainProfileType
    {
        OpenChannel = 0,
        Pump = 1,
        RiverAuto = 2,
        SewerHigh = 3,
        SewerLow = 4,
        SewerMed = 5,
    }

    public enum US9000MedianFilterSize : byte
    {
    }

    public enum US9000SensorType
    {
        DownLooking = 0,
        InPipe = 1,
        Intelligent = 2,
        NonIntelligent = 3,
    }

    public enum OperatingState
    {
        PollingLostInstrument = 0,
    }

    public enum SensorIndex
    {
        FL900 = 38,
        FloDar = 3,
        FloTote3 = 4,
        IM9001P = 6,
        US9000 = 8,
    }

    public enum FloDarMeasurementMethod
    {
        DepthOfFlow = 0,
    }

}
