/*
 * Translates between three ways of naming a measurement channel: the eChannelID values of
 * TNBLChannelTypes, the eDataParamID values of TNBLDataParamTypes paired with a port number, and
 * the ChannelType enum of the data model. The first GetChannelType maps each listed channel ID
 * straight to one ChannelType. The second resolves a data parameter and a port to a per-port
 * ChannelType, and the third runs that mapping backwards, returning the parameter and writing the
 * port to an out argument. The class has no fields, so calls can come in any order. A value
 * outside the listed cases throws ArgumentOutOfRangeException, but an unexpected port number in
 * the second overload falls back to a default member instead.
 */
using System;
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.FL900.Converters
{
    /// <summary>
    /// Every member is a static lookup built from switch statements, with no fields or caches, so
    /// each result depends only on the arguments. Adding a new channel usually means touching all
    /// three overloads so the data-parameter and reverse mappings stay in step.
    /// </summary>
    public static class ChannelTypeConverters
    {
        /// <summary>
        /// Maps a channel ID to its ChannelType through one flat switch and takes no port argument,
        /// because the port is carried by the ID itself: each per-port family has four separate IDs
        /// that feed its Port1..Port4 members. cidNONE returns ChannelType.Unknown rather than
        /// throwing, and any ID with no case throws ArgumentOutOfRangeException.
        /// </summary>
        public static ChannelType GetChannelType(Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID value)
        {
            // The order of the cases has no effect on the result, since each label is a distinct
            // constant. The compiler rejects a second case for an ID that is already listed, so a
            // changed mapping must edit the existing case and not add another.
            switch (value)
            {
                // The four IDL calibration IDs, PORT_1 to PORT_4, map in order to
                // Ph_Port1IdlCalibration through Ph_Port4IdlCalibration. The second overload
                // reaches the same members from dpNewGuy0_g_NewGuyData25 with ports 1 to 4.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_PH_C1_PORT_1_IdlCalibration:
                    return ChannelType.Ph_Port1IdlCalibration;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_PH_C1_PORT_2_IdlCalibration:
                    return ChannelType.Ph_Port2IdlCalibration;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_PH_C1_PORT_3_IdlCalibration:
                    return ChannelType.Ph_Port3IdlCalibration;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_PH_C1_PORT_4_IdlCalibration:
                    return ChannelType.Ph_Port4IdlCalibration;
                // ALARM_1 to ALARM_4 map to the Ph_PortNAlarmDataId members with the same number.
                // For example, ALARM_3 gives Ph_Port3AlarmDataId, which is also what the second
                // overload returns for dpNewGuy0_g_NewGuyData11 with port 3, so both routes agree.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_1:
                    return ChannelType.Ph_Port1AlarmDataId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_2:
                    return ChannelType.Ph_Port2AlarmDataId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_3:
                    return ChannelType.Ph_Port3AlarmDataId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_ALARM_4:
                    return ChannelType.Ph_Port4AlarmDataId;
                // WARNING_1 to WARNING_4 map to Ph_Port1WarningDataId through
                // Ph_Port4WarningDataId. These are the same members that dpNewGuy0_g_NewGuyData4
                // selects by port in the second overload.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_1:
                    return ChannelType.Ph_Port1WarningDataId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_2:
                    return ChannelType.Ph_Port2WarningDataId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_3:
                    return ChannelType.Ph_Port3WarningDataId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_WARNING_4:
                    return ChannelType.Ph_Port4WarningDataId;
                // In these IDs the port is carried by C1 to C4 rather than PORT_n, but the mapping
                // is the same. C2_OFFSET_CAL_RESULT gives Ph_Port2OffsetCalResult, matching
                // dpNewGuy0_g_NewGuyData7 with port 2.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C1_OFFSET_CAL_RESULT:
                    return ChannelType.Ph_Port1OffsetCalResult;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C2_OFFSET_CAL_RESULT:
                    return ChannelType.Ph_Port2OffsetCalResult;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C3_OFFSET_CAL_RESULT:
                    return ChannelType.Ph_Port3OffsetCalResult;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_AS950_PH_C4_OFFSET_CAL_RESULT:
                    return ChannelType.Ph_Port4OffsetCalResult;
                // The clock-adjust family uses uneven ID names. The port-1 ID has its own
                // SC4500_ISO prefix, while ports 2 to 4 share the APA6000_SC4500_ISE name with no
                // suffix, then 0, then 1. So CLOCK_ADJUST0 is port 3 and CLOCK_ADJUST1 is port 4;
                // the trailing digit is not the port number.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC4500_ISO_CLOCK_ADJUST:
                    return ChannelType.Conductivity_Port1IsolatedClockAdjust;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CLOCK_ADJUST:
                    return ChannelType.Conductivity_Port2IsolatedClockAdjust;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CLOCK_ADJUST0:
                    return ChannelType.Conductivity_Port3IsolatedClockAdjust;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CLOCK_ADJUST1:
                    return ChannelType.Conductivity_Port4IsolatedClockAdjust;
                // Port 1 uses the plain CERTIFICATE_0326 ID, and ports 2 to 4 carry an explicit
                // _PORT2 to _PORT4 suffix. All four land on the
                // ConductivityPortNClockAdjustmentCalibration members with the matching port
                // number.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC4500_ISO_CERTIFICATE_0326:
                    return ChannelType.Conductivity_Port1ClockAdjustmentCalibration;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISO_CERTIFICATE_0326_PORT2:
                    return ChannelType.Conductivity_Port2ClockAdjustmentCalibration;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISO_CERTIFICATE_0326_PORT3:
                    return ChannelType.Conductivity_Port3ClockAdjustmentCalibration;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISO_CERTIFICATE_0326_PORT4:
                    return ChannelType.Conductivity_Port4ClockAdjustmentCalibration;
                // The contact-closure IDs follow the clock-adjust naming. The ISO ID is port 1,
                // and the ISE ID with no suffix, suffix 0 and suffix 1 are ports 2, 3 and 4. For
                // example, CONTACT_CLOSURE_4_20MA0 returns Conductivity_Port3ContactClosure.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC4500_ISO_CONTACT_CLOSURE_4_20MA:
                    return ChannelType.Conductivity_Port1ContactClosure;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CONTACT_CLOSURE_4_20MA:
                    return ChannelType.Conductivity_Port2ContactClosure;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CONTACT_CLOSURE_4_20MA0:
                    return ChannelType.Conductivity_Port3ContactClosure;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_CONTACT_CLOSURE_4_20MA1:
                    return ChannelType.Conductivity_Port4ContactClosure;
                // DIGITALTRMCONN uses the same scheme: the ISO ID is port 1, and the ISE IDs with
                // no suffix, 0 and 1 are ports 2, 3 and 4. They map to the
                // ReferenceDigitalResistance members for those ports.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC4500_ISO_DIGITALTRMCONN:
                    return ChannelType.Conductivity_Port1ReferenceDigitalResistance;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_DIGITALTRMCONN:
                    return ChannelType.Conductivity_Port2ReferenceDigitalResistance;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_DIGITALTRMCONN0:
                    return ChannelType.Conductivity_Port3ReferenceDigitalResistance;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_DIGITALTRMCONN1:
                    return ChannelType.Conductivity_Port4ReferenceDigitalResistance;
                // The port-1 target is spelled Conductivity_Port1PHIsolatedCounts4, while ports 2
                // to 4 use the PHISECounts5 spelling. Edits must keep both spellings, because the
                // second overload's dpNewGuy0_g_NewGuyData20 default also returns the Counts4
                // member for port 1.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC4500_ISO_PH_ISO_COUNTS4:
                    return ChannelType.Conductivity_Port1PHIsolatedCounts4;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_PH_ISO_COUNTS5:
                    return ChannelType.Conductivity_Port2PHISECounts5;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_PH_ISO_COUNTS5_0:
                    return ChannelType.Conductivity_Port3PHISECounts5;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_ISE_PH_ISO_COUNTS5_1:
                    return ChannelType.Conductivity_Port4PHISECounts5;
                // The AS950_C offset-calibration IDs for ports 1 to 4 map to the
                // ConductivityPortNCalResult members, which do not carry "Offset" in their names.
                // The second overload reaches the same four members through
                // dpNewGuy0_g_NewGuyData21.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_C_C1_PORT_1_OffsetCalResult:
                    return ChannelType.Conductivity_Port1CalResult;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_C_C1_PORT_2_OffsetCalResult:
                    return ChannelType.Conductivity_Port2CalResult;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_C_C1_PORT_3_OffsetCalResult:
                    return ChannelType.Conductivity_Port3CalResult;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_C_C1_PORT_4_OffsetCalResult:
                    return ChannelType.Conductivity_Port4CalResult;
                // The conductivity alarm IDs map to the Conductivity_PortNAlarmDataId members.
                // These are kept separate from the Ph_PortNAlarmDataId members above, which come
                // from the ALARM_n IDs.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_C_C1_PORT_1_AlarmDataId:
                    return ChannelType.Conductivity_Port1AlarmDataId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_C_C1_PORT_2_AlarmDataId:
                    return ChannelType.Conductivity_Port2AlarmDataId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_C_C1_PORT_3_AlarmDataId:
                    return ChannelType.Conductivity_Port3AlarmDataId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidAS950_C_C1_PORT_4_AlarmDataId:
                    return ChannelType.Conductivity_Port4AlarmDataId;
                // In the TSC clock-adjust IDs and their ChannelType members, the suffixes are
                // none, 0, 1 and 2 rather than port numbers. The third overload assigns them ports
                // 1, 2, 3 and 4 in that order. So Conductivity_TscClockAdjust0 becomes
                // dpNewGuy0_g_NewGuyData23 with port 2.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST:
                    return ChannelType.Conductivity_TscClockAdjust;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST0:
                    return ChannelType.Conductivity_TscClockAdjust0;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST1:
                    return ChannelType.Conductivity_TscClockAdjust1;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_CLOCK_ADJUST2:
                    return ChannelType.Conductivity_TscClockAdjust2;
                // TSC step-calibration data uses the same none/0/1/2 suffix pattern and becomes
                // dpNewGuy0_g_NewGuyData24 with ports 1 to 4. These members are a different family
                // from the Conductivity_PortNTscStepCalData members that the SC4500_TSC_PORT_n IDs
                // map to further down.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA:
                    return ChannelType.Conductivity_TscStepCalData;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA0:
                    return ChannelType.Conductivity_TscStepCalData0;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA1:
                    return ChannelType.Conductivity_TscStepCalData1;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SC4500_TSC_STEP_CAL_DATA2:
                    return ChannelType.Conductivity_TscStepCalData2;
                // The dark serial number IDs for ports 1 to 4 map to the
                // Accuread_PortNDarkSerialNumber members. In parameter form the same members are
                // carried by dpNewGuy0_g_NewGuyData0 and a port number.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_1_DARKSERIAL_NUMBER:
                    return ChannelType.Accuread_Port1DarkSerialNumber;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_2_DARKSERIAL_NUMBER:
                    return ChannelType.Accuread_Port2DarkSerialNumber;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_3_DARKSERIAL_NUMBER:
                    return ChannelType.Accuread_Port3DarkSerialNumber;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_4_DARKSERIAL_NUMBER:
                    return ChannelType.Accuread_Port4DarkSerialNumber;
                // For the software-version IDs, the suffix-less ID maps to the suffix-less member,
                // and suffixes 1 to 3 map to members with the same suffix. The other two overloads
                // treat those members as ports 1 to 4. So SOFTWARE_VERSION2 gives
                // Sc200DesignedHorMountDualNpi_SoftwareVersion2, which the third overload reports
                // as port 3.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION:
                    return ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION1:
                    return ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion1;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION2:
                    return ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion2;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_SOFTWARE_VERSION3:
                    return ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion3;
                // The sensor numbers 1 to 4 in these IDs map directly to the
                // Digesdahl_PortNTempOverFlowCrc members. The second overload reaches the same
                // members through dpNewGuy0_g_NewGuyData14.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_DIG_SENSOR_1_COM_TEMP_OVERFLOW_AND_CRC:
                    return ChannelType.Digesdahl_Port1TempOverFlowCrc;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_DIG_SENSOR_2_COM_TEMP_OVERFLOW_AND_CRC:
                    return ChannelType.Digesdahl_Port2TempOverFlowCrc;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_DIG_SENSOR_3_COM_TEMP_OVERFLOW_AND_CRC:
                    return ChannelType.Digesdahl_Port3TempOverFlowCrc;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_DIG_SENSOR_4_COM_TEMP_OVERFLOW_AND_CRC:
                    return ChannelType.Digesdahl_Port4TempOverFlowCrc;
                // The model-number IDs follow the software-version pattern: no suffix is port 1,
                // and suffixes 1, 2 and 3 are ports 2, 3 and 4 once converted to parameter form by
                // the third overload.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_MODEL:
                    return ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_MODEL1:
                    return ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber1;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_MODEL2:
                    return ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber2;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_MODEL3:
                    return ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber3;
                // The command word and data-pending flag are single channels, not per-port. The
                // third overload reports port 0 for both, and the second overload ignores the port
                // when mapping them back.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidNBL_COMMAND_WORD:
                    return ChannelType.CommandWord;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidNBL_DATA_PENDING_FLAG:
                    return ChannelType.DataPendingFlag;
                // The calibration-date IDs use the same suffix pattern as the model numbers.
                // CALDAT3, for instance, gives Sc200DesignedHorMountDualNpi_CalDate3, which
                // travels as dpNewGuy0_g_NewGuyData10 with port 4.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT:
                    return ChannelType.Sc200DesignedHorMountDualNpi_CalDate;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT1:
                    return ChannelType.Sc200DesignedHorMountDualNpi_CalDate1;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT2:
                    return ChannelType.Sc200DesignedHorMountDualNpi_CalDate2;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC200_DHF_SENSORPROT_CALDAT3:
                    return ChannelType.Sc200DesignedHorMountDualNpi_CalDate3;
                // The IDs here are suffixed none, 1, 2 and 3, but the targets are named by port.
                // So OUTPUTFILTER1 gives Accuread_Port2AnalogOutputFilter and OUTPUTFILTER3 gives
                // Accuread_Port4AnalogOutputFilter.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER:
                    return ChannelType.Accuread_Port1AnalogOutputFilter;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER1:
                    return ChannelType.Accuread_Port2AnalogOutputFilter;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER2:
                    return ChannelType.Accuread_Port3AnalogOutputFilter;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_FLUOSENSOR_PORT_ANALOG_OUTPUTFILTER3:
                    return ChannelType.Accuread_Port4AnalogOutputFilter;
                // All four targets of the option-flag IDs carry Port1 in their names; only the
                // suffix (none, 1, 2, 3) tells them apart. The other overloads treat that suffix
                // as ports 1 to 4, so OPT_FLAGS_A2 ends up as port 3.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A:
                    return ChannelType.Accuread_Port1FluorometricOption;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A1:
                    return ChannelType.Accuread_Port1FluorometricOption1;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A2:
                    return ChannelType.Accuread_Port1FluorometricOption2;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_COM_OPT_FLAGS_A3:
                    return ChannelType.Accuread_Port1FluorometricOption3;
                // DataMagicNumber shares the eDataParamID c_DataMagicNumber with the four
                // Conductivity_PortNTscStepCalData members mapped just below. In parameter form,
                // only the port number tells them apart: 0 for this member and 1 to 4 for the
                // step-calibration data.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidNBL_DATA_MAGIC_NUMBER:
                    return ChannelType.DataMagicNumber;
                // SC4500_TSC_PORT_1 to PORT_4 step-calibration IDs map to
                // Conductivity_Port1TscStepCalData through Port4. These are the members the second
                // overload returns for c_DataMagicNumber with ports 1 to 4.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC4500_TSC_PORT_1_STEP_CAL_DATA:
                    return ChannelType.Conductivity_Port1TscStepCalData;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC4500_TSC_PORT_2_STEP_CAL_DATA:
                    return ChannelType.Conductivity_Port2TscStepCalData;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC4500_TSC_PORT_3_STEP_CAL_DATA:
                    return ChannelType.Conductivity_Port3TscStepCalData;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_SC4500_TSC_PORT_4_STEP_CAL_DATA:
                    return ChannelType.Conductivity_Port4TscStepCalData;
                // The fluorometric alarm IDs for ports 1 to 4 map to the Accuread_PortNAlarmId
                // members. In parameter form they are dpNewGuy0_g_NewGuyData26.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_1_ALARM_ID:
                    return ChannelType.Accuread_Port1AlarmId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_2_ALARM_ID:
                    return ChannelType.Accuread_Port2AlarmId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_3_ALARM_ID:
                    return ChannelType.Accuread_Port3AlarmId;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_4_ALARM_ID:
                    return ChannelType.Accuread_Port4AlarmId;
                // COM_REV_A gives only Accuread_Port1SensorCommOptA. No channel ID here maps to
                // the A1, FoSensorCommOptA2 or A3 members; those are produced only by the second
                // overload, from dpNewGuy0_g_NewGuyData15 with ports 2 to 4.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_COM_REV_A:
                    return ChannelType.Accuread_Port1SensorCommOptA;
                // The serial-address IDs are suffixed none, 1, 2 and 3 and map to the port-named
                // members Port1 to Port4. So SERIAL_ADDRESS2 gives Accuread_Port3SerialAddress.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS:
                    return ChannelType.Accuread_Port1SerialAddress;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS1:
                    return ChannelType.Accuread_Port2SerialAddress;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS2:
                    return ChannelType.Accuread_Port3SerialAddress;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_DET_COM_SENSOR_SERIAL_ADDRESS3:
                    return ChannelType.Accuread_Port4SerialAddress;
                // The APA6000 SAC calibration-file IDs for ports 1 to 4 map to
                // Accuread_Port1CalFile through Port4CalFile. The second overload reaches them
                // through dpNewGuy0_g_NewGuyData8.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_1_CALFILE:
                    return ChannelType.Accuread_Port1CalFile;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_2_CALFILE:
                    return ChannelType.Accuread_Port2CalFile;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_3_CALFILE:
                    return ChannelType.Accuread_Port3CalFile;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_4_CALFILE:
                    return ChannelType.Accuread_Port4CalFile;
                // The CALHOUR IDs map to members named CalDate, so the ID and ChannelType names
                // differ. These are the Accuread calibration dates reached through
                // dpNewGuy0_g_NewGuyData12, not the Sc200 CalDate members mapped above.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_1_CALHOUR:
                    return ChannelType.Accuread_Port1CalDate;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_2_CALHOUR:
                    return ChannelType.Accuread_Port2CalDate;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_3_CALHOUR:
                    return ChannelType.Accuread_Port3CalDate;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_4_CALHOUR:
                    return ChannelType.Accuread_Port4CalDate;
                // The LSW IDs for ports 1 to 4 map to the Accuread_PortNLsw members of the same
                // port. In parameter form they are dpNewGuy0_g_NewGuyData3.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_1_LSW:
                    return ChannelType.Accuread_Port1Lsw;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_2_LSW:
                    return ChannelType.Accuread_Port2Lsw;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_3_LSW:
                    return ChannelType.Accuread_Port3Lsw;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_4_LSW:
                    return ChannelType.Accuread_Port4Lsw;
                // The DGG IDs for ports 1 to 4 map to the Accuread_PortNDgg members. In parameter
                // form they are dpNewGuy0_g_NewGuyData2.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_1_DGG:
                    return ChannelType.Accuread_Port1Dgg;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_2_DGG:
                    return ChannelType.Accuread_Port2Dgg;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_3_DGG:
                    return ChannelType.Accuread_Port3Dgg;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidGARLAVIA_APA6000_SAC_PORT_4_DGG:
                    return ChannelType.Accuread_Port4Dgg;
                // The flow channels of ports 1..4 and the rain input.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_1_LEVEL:
                    return ChannelType.Level1;
                // The two other overloads compute the Level, Velocity and Flow members for ports 2
                // to 4 by offset from Level1, Velocity1 and Flow1. So each group of four must keep
                // consecutive underlying values in ChannelType, or the computed member will differ
                // from the one this switch names.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_1_VELOCITY:
                    return ChannelType.Velocity1;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_1_FLOW:
                    return ChannelType.Flow1;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_2_LEVEL:
                    return ChannelType.Level2;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_2_VELOCITY:
                    return ChannelType.Velocity2;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_2_FLOW:
                    return ChannelType.Flow2;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_3_LEVEL:
                    return ChannelType.Level3;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_3_VELOCITY:
                    return ChannelType.Velocity3;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_3_FLOW:
                    return ChannelType.Flow3;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_4_LEVEL:
                    return ChannelType.Level4;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_4_VELOCITY:
                    return ChannelType.Velocity4;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidPORT_4_FLOW:
                    return ChannelType.Flow4;
                // There is a single rain channel, and it always maps to Rain1. The data-parameter
                // form dptRainAccumBucket ignores the port as well.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidRAIN:
                    return ChannelType.Rain1;
                // cidNONE gives ChannelType.Unknown instead of an exception. The third overload
                // has no case for Unknown, so this result cannot be converted into a data
                // parameter and would throw there.
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidNONE:
                    return ChannelType.Unknown;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_1_BLANKFACTORY_VALUES:
                    return ChannelType.Accuread_Port1BlankFactoryValues;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_2_BLANKFACTORY_VALUES:
                    return ChannelType.Accuread_Port2BlankFactoryValues;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_3_BLANKFACTORY_VALUES:
                    return ChannelType.Accuread_Port3BlankFactoryValues;
                case Modbus.Garlavia.NBL.TNBLChannelTypes.eChannelID.cidFLUOROMETRIC_SAC_PORT_4_BLANKFACTORY_VALUES:
                    return ChannelType.Accuread_Port4BlankFactoryValues;
                // Any eChannelID without a case ends here, including an integer cast to the enum
                // that names no member. "value" is passed as the parameter name, so the exception
                // points at the argument rather than carrying a message.
                default:
                    throw new ArgumentOutOfRangeException("value");
            }
        }

        /// <summary>
        /// Maps a data parameter and a port to one ChannelType. For the per-port families, ports 2,
        /// 3 and 4 pick their own member, and every other port (1, 0, negative, 5 and above) falls
        /// to the default branch and returns the port-1 member. The port number itself is never
        /// validated, and only an unlisted parameter throws.
        /// </summary>
        public static ChannelType GetChannelType(
            Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID value,
            int portNumber)
        {
            // Each per-port case below nests a switch on portNumber, which lists only 2 to 4 and
            // uses default for port 1. For example, (dpNewGuy0_g_NewGuyData2, 7) returns
            // Accuread_Port1Dgg, so converting that result back with the third overload gives port
            // 1, not 7.
            switch (value)
            {
                // c_DataMagicNumber carries two families. Ports 1 to 4 select the per-port TSC
                // step-calibration data, and any other port, including the 0 that the third
                // overload writes for DataMagicNumber, gives the DataMagicNumber channel itself.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.c_DataMagicNumber:
                    switch (portNumber)
                    {
                        // Unlike the other per-port cases, port 1 is listed explicitly here. The
                        // default branch is needed for the magic-number channel, so it cannot
                        // serve as port 1.
                        case 1:
                            return ChannelType.Conductivity_Port1TscStepCalData;
                        case 2:
                            return ChannelType.Conductivity_Port2TscStepCalData;
                        case 3:
                            return ChannelType.Conductivity_Port3TscStepCalData;
                        case 4:
                            return ChannelType.Conductivity_Port4TscStepCalData;
                        // Port 0 arrives here when DataMagicNumber is converted back from
                        // parameter form. Ports 5 and -1 also land here, which makes them map to
                        // DataMagicNumber rather than to any step-calibration port.
                        default:
                            return ChannelType.DataMagicNumber;
                    }
                // The data-pending flag and command word are single channels. portNumber is not
                // read for them, and the third overload reports port 0.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpCommandWord_DataPendingFlag:
                    return ChannelType.DataPendingFlag;
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpCommandWord_CommandWord0:
                    return ChannelType.CommandWord;
                // Port 2 gives Conductivity_Port2IsolatedClockAdjust, and so on up to port 4. Port
                // 1 or any out-of-range port returns Conductivity_Port1IsolatedClockAdjust through
                // the default branch.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Conductivity_Port2IsolatedClockAdjust;
                        case 3:
                            return ChannelType.Conductivity_Port3IsolatedClockAdjust;
                        case 4:
                            return ChannelType.Conductivity_Port4IsolatedClockAdjust;
                        default:
                            return ChannelType.Conductivity_Port1IsolatedClockAdjust;
                    }
                // dpNewGuy0_g_NewGuyData0 selects the Accuread dark serial numbers by port. Port 3
                // gives Accuread_Port3DarkSerialNumber, and port 0 gives the port-1 member.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData0:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Accuread_Port2DarkSerialNumber;
                        case 3:
                            return ChannelType.Accuread_Port3DarkSerialNumber;
                        case 4:
                            return ChannelType.Accuread_Port4DarkSerialNumber;
                        default:
                            return ChannelType.Accuread_Port1DarkSerialNumber;
                    }
                // dpNewGuy0_g_NewGuyData1 selects the blank factory values for the given port. As
                // in the other per-port cases, anything outside 2 to 4 gives the port-1 member.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData1:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Accuread_Port2BlankFactoryValues;
                        case 3:
                            return ChannelType.Accuread_Port3BlankFactoryValues;
                        case 4:
                            return ChannelType.Accuread_Port4BlankFactoryValues;
                        default:
                            return ChannelType.Accuread_Port1BlankFactoryValues;
                    }
                // dpNewGuy0_g_NewGuyData2 selects the Dgg member of the port. These are the same
                // members the DGG channel IDs reach in the first overload.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData2:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Accuread_Port2Dgg;
                        case 3:
                            return ChannelType.Accuread_Port3Dgg;
                        case 4:
                            return ChannelType.Accuread_Port4Dgg;
                        default:
                            return ChannelType.Accuread_Port1Dgg;
                    }
                // dpNewGuy0_g_NewGuyData3 selects the Lsw member of the port. Port 4 gives
                // Accuread_Port4Lsw.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData3:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Accuread_Port2Lsw;
                        case 3:
                            return ChannelType.Accuread_Port3Lsw;
                        case 4:
                            return ChannelType.Accuread_Port4Lsw;
                        default:
                            return ChannelType.Accuread_Port1Lsw;
                    }
                // dpNewGuy0_g_NewGuyData4 selects the pH warning data ID of the port. These are
                // the same members that WARNING_1 to WARNING_4 reach by channel ID.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData4:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Ph_Port2WarningDataId;
                        case 3:
                            return ChannelType.Ph_Port3WarningDataId;
                        case 4:
                            return ChannelType.Ph_Port4WarningDataId;
                        default:
                            return ChannelType.Ph_Port1WarningDataId;
                    }
                // The suffix on the result is the port minus one, and port 1 gets the suffix-less
                // member. So port 2 gives ModelNumber1 and port 4 gives ModelNumber3.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData5:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber1;
                        case 3:
                            return ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber2;
                        case 4:
                            return ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber3;
                        default:
                            return ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber;
                    }
                // The software versions follow the model-number pattern: port 3 gives
                // Sc200DesignedHorMountDualNpi_SoftwareVersion2, and ports outside 2 to 4 give the
                // suffix-less member.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData6:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion1;
                        case 3:
                            return ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion2;
                        case 4:
                            return ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion3;
                        default:
                            return ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion;
                    }
                // dpNewGuy0_g_NewGuyData7 selects the pH offset-calibration result of the port,
                // matching the C1 to C4 channel IDs in the first overload.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData7:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Ph_Port2OffsetCalResult;
                        case 3:
                            return ChannelType.Ph_Port3OffsetCalResult;
                        case 4:
                            return ChannelType.Ph_Port4OffsetCalResult;
                        default:
                            return ChannelType.Ph_Port1OffsetCalResult;
                    }
                // dpNewGuy0_g_NewGuyData8 selects the Accuread calibration file of the port. Port
                // 2 gives Accuread_Port2CalFile.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData8:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Accuread_Port2CalFile;
                        case 3:
                            return ChannelType.Accuread_Port3CalFile;
                        case 4:
                            return ChannelType.Accuread_Port4CalFile;
                        default:
                            return ChannelType.Accuread_Port1CalFile;
                    }
                // All four results carry Port1 in their names; the port picks only the suffix.
                // Port 2 gives Accuread_Port1FluorometricOption1, and port 4 gives
                // Accuread_Port1FluorometricOption3.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData9:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Accuread_Port1FluorometricOption1;
                        case 3:
                            return ChannelType.Accuread_Port1FluorometricOption2;
                        case 4:
                            return ChannelType.Accuread_Port1FluorometricOption3;
                        default:
                            return ChannelType.Accuread_Port1FluorometricOption;
                    }
                // dpNewGuy0_g_NewGuyData10 selects the Sc200 calibration date using the
                // suffix-equals-port-minus-one rule, so port 3 returns
                // Sc200DesignedHorMountDualNpi_CalDate2.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData10:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Sc200DesignedHorMountDualNpi_CalDate1;
                        case 3:
                            return ChannelType.Sc200DesignedHorMountDualNpi_CalDate2;
                        case 4:
                            return ChannelType.Sc200DesignedHorMountDualNpi_CalDate3;
                        default:
                            return ChannelType.Sc200DesignedHorMountDualNpi_CalDate;
                    }
                // dpNewGuy0_g_NewGuyData11 selects the pH alarm data ID of the port. Port 3 gives
                // Ph_Port3AlarmDataId, the same member that the ALARM_3 channel ID yields.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData11:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Ph_Port2AlarmDataId;
                        case 3:
                            return ChannelType.Ph_Port3AlarmDataId;
                        case 4:
                            return ChannelType.Ph_Port4AlarmDataId;
                        default:
                            return ChannelType.Ph_Port1AlarmDataId;
                    }
                // dpNewGuy0_g_NewGuyData12 selects the Accuread calibration date of the port.
                // These are the members the CALHOUR channel IDs reach, not the Sc200 calibration
                // dates.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData12:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Accuread_Port2CalDate;
                        case 3:
                            return ChannelType.Accuread_Port3CalDate;
                        case 4:
                            return ChannelType.Accuread_Port4CalDate;
                        default:
                            return ChannelType.Accuread_Port1CalDate;
                    }
                // dpNewGuy0_g_NewGuyData13 selects the conductivity clock-adjustment calibration
                // of the port. These are the members the ISO certificate IDs reach in the first
                // overload.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData13:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Conductivity_Port2ClockAdjustmentCalibration;
                        case 3:
                            return ChannelType.Conductivity_Port3ClockAdjustmentCalibration;
                        case 4:
                            return ChannelType.Conductivity_Port4ClockAdjustmentCalibration;
                        default:
                            return ChannelType.Conductivity_Port1ClockAdjustmentCalibration;
                    }
                // dpNewGuy0_g_NewGuyData14 selects the Digesdahl temperature-overflow CRC member
                // of the port.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData14:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Digesdahl_Port2TempOverFlowCrc;
                        case 3:
                            return ChannelType.Digesdahl_Port3TempOverFlowCrc;
                        case 4:
                            return ChannelType.Digesdahl_Port4TempOverFlowCrc;
                        default:
                            return ChannelType.Digesdahl_Port1TempOverFlowCrc;
                    }
                // Port 3 returns Accuread_Port1FoSensorCommOptA2, with "Fo" in the name, while
                // ports 2 and 4 use the plain SensorCommOptA spelling. The third overload maps
                // that Fo member back to port 3, so the pairing survives a round trip.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData15:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Accuread_Port1SensorCommOptA1;
                        case 3:
                            return ChannelType.Accuread_Port1FoSensorCommOptA2;
                        case 4:
                            return ChannelType.Accuread_Port1SensorCommOptA3;
                        default:
                            return ChannelType.Accuread_Port1SensorCommOptA;
                    }
                // dpNewGuy0_g_NewGuyData16 selects the Accuread serial address of the port. Port 2
                // gives Accuread_Port2SerialAddress.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData16:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Accuread_Port2SerialAddress;
                        case 3:
                            return ChannelType.Accuread_Port3SerialAddress;
                        case 4:
                            return ChannelType.Accuread_Port4SerialAddress;
                        default:
                            return ChannelType.Accuread_Port1SerialAddress;
                    }
                // dpNewGuy0_g_NewGuyData17 selects the Accuread analog output filter of the port.
                // Port 4 gives Accuread_Port4AnalogOutputFilter.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData17:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Accuread_Port2AnalogOutputFilter;
                        case 3:
                            return ChannelType.Accuread_Port3AnalogOutputFilter;
                        case 4:
                            return ChannelType.Accuread_Port4AnalogOutputFilter;
                        default:
                            return ChannelType.Accuread_Port1AnalogOutputFilter;
                    }
                // dpNewGuy0_g_NewGuyData18 selects the conductivity contact-closure member of the
                // port.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData18:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Conductivity_Port2ContactClosure;
                        case 3:
                            return ChannelType.Conductivity_Port3ContactClosure;
                        case 4:
                            return ChannelType.Conductivity_Port4ContactClosure;
                        default:
                            return ChannelType.Conductivity_Port1ContactClosure;
                    }
                // dpNewGuy0_g_NewGuyData19 selects the reference digital resistance member of the
                // port.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData19:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Conductivity_Port2ReferenceDigitalResistance;
                        case 3:
                            return ChannelType.Conductivity_Port3ReferenceDigitalResistance;
                        case 4:
                            return ChannelType.Conductivity_Port4ReferenceDigitalResistance;
                        default:
                            return ChannelType.Conductivity_Port1ReferenceDigitalResistance;
                    }
                // Ports 2 to 4 return the PHISECounts5 members, while the default returns the
                // differently named Conductivity_Port1PHIsolatedCounts4. Both names must be kept
                // so that the third overload maps each member back to its port.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData20:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Conductivity_Port2PHISECounts5;
                        case 3:
                            return ChannelType.Conductivity_Port3PHISECounts5;
                        case 4:
                            return ChannelType.Conductivity_Port4PHISECounts5;
                        default:
                            return ChannelType.Conductivity_Port1PHIsolatedCounts4;
                    }
                // dpNewGuy0_g_NewGuyData21 selects the conductivity calibration result of the
                // port, the same members the AS950_C offset-calibration IDs reach.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData21:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Conductivity_Port2CalResult;
                        case 3:
                            return ChannelType.Conductivity_Port3CalResult;
                        case 4:
                            return ChannelType.Conductivity_Port4CalResult;
                        default:
                            return ChannelType.Conductivity_Port1CalResult;
                    }
                // dpNewGuy0_g_NewGuyData22 selects the conductivity alarm data ID of the port.
                // These are kept separate from the pH alarm members reached through
                // dpNewGuy0_g_NewGuyData11.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData22:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Conductivity_Port2AlarmDataId;
                        case 3:
                            return ChannelType.Conductivity_Port3AlarmDataId;
                        case 4:
                            return ChannelType.Conductivity_Port4AlarmDataId;
                        default:
                            return ChannelType.Conductivity_Port1AlarmDataId;
                    }
                // Here the suffix is the port minus two, and port 1 gets the suffix-less member.
                // So port 2 gives Conductivity_TscClockAdjust0 and port 4 gives
                // Conductivity_TscClockAdjust2.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData23:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Conductivity_TscClockAdjust0;
                        case 3:
                            return ChannelType.Conductivity_TscClockAdjust1;
                        case 4:
                            return ChannelType.Conductivity_TscClockAdjust2;
                        default:
                            return ChannelType.Conductivity_TscClockAdjust;
                    }
                // This uses the same minus-two suffix rule as the TSC clock adjust. These results
                // are the Conductivity_TscStepCalData family, not the
                // Conductivity_PortNTscStepCalData members that c_DataMagicNumber selects.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData24:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Conductivity_TscStepCalData0;
                        case 3:
                            return ChannelType.Conductivity_TscStepCalData1;
                        case 4:
                            return ChannelType.Conductivity_TscStepCalData2;
                        default:
                            return ChannelType.Conductivity_TscStepCalData;
                    }
                // dpNewGuy0_g_NewGuyData25 selects the pH IDL calibration of the port. Port 3
                // gives Ph_Port3IdlCalibration.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData25:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Ph_Port2IdlCalibration;
                        case 3:
                            return ChannelType.Ph_Port3IdlCalibration;
                        case 4:
                            return ChannelType.Ph_Port4IdlCalibration;
                        default:
                            return ChannelType.Ph_Port1IdlCalibration;
                    }
                // dpNewGuy0_g_NewGuyData26 selects the Accuread alarm ID of the port. Port 1 or
                // any port outside 2 to 4 gives Accuread_Port1AlarmId.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData26:
                    switch (portNumber)
                    {
                        case 2:
                            return ChannelType.Accuread_Port2AlarmId;
                        case 3:
                            return ChannelType.Accuread_Port3AlarmId;
                        case 4:
                            return ChannelType.Accuread_Port4AlarmId;
                        default:
                            return ChannelType.Accuread_Port1AlarmId;
                    }
                // Level, velocity and flow: the port's member, counted from the port-1 member.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.Level:
                    // For example, (Level, 3) returns Level1 plus 2, which is Level3, and (Level,
                    // 9) returns Level1. This matches the fall-back rule of the nested switches
                    // above.
                    return PortChannel(ChannelType.Level1, portNumber);
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.Velocity:
                    // Velocity is resolved the same way from Velocity1. Port 2 gives Velocity1
                    // plus 1, which is Velocity2.
                    return PortChannel(ChannelType.Velocity1, portNumber);
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dptFlow:
                    // dptFlow is resolved from Flow1. Port 4 gives Flow1 plus 3, which is Flow4.
                    return PortChannel(ChannelType.Flow1, portNumber);
                // There is one rain channel, so the port is ignored. The third overload reports
                // port 0 for Rain1.
                case Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dptRainAccumBucket:
                    return ChannelType.Rain1;
                // Any eDataParamID without a case throws. A bad port never reaches this line,
                // because each per-port case has its own default branch.
                default:
                    throw new ArgumentOutOfRangeException("value");
            }
        }

        /// <summary>
        /// The member of a port's channel counted from its port-1 member; ports other than 2..4 give the port-1 member.
        /// </summary>
        private static ChannelType PortChannel(ChannelType first, int portNumber)
        {
            // Adding an int to an enum gives the enum member with that offset in underlying value,
            // with no check that such a member is defined. Flow1 with port 4 becomes Flow1 plus 3.
            // Port 1 fails the range test and returns first unchanged, which matches first plus 0.
            return portNumber >= 2 && portNumber <= 4 ? first + (portNumber - 1) : first;
        }

        /// <summary>
        /// Reverses the second overload: it returns the data parameter and writes the port to
        /// portNumber. For each ChannelType listed here, passing the returned pair back into the
        /// second overload gives the same member. The reverse does not hold for out-of-range ports,
        /// because (Level, 9) becomes Level1, which converts back to (Level, 1).
        /// </summary>
        public static Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID GetChannelType(ChannelType value,
            out int portNumber)
        {
            // The cases for DataMagicNumber, DataPendingFlag, CommandWord and Rain1 never assign
            // portNumber. This line gives them 0, which C# requires before any normal return
            // through an out parameter. Port 0 is also what sends c_DataMagicNumber back to
            // DataMagicNumber in the second overload.
            portNumber = 0;

            // Each per-port family takes four cases, all returning one eDataParamID and setting
            // ports 1 to 4. Only Level, Velocity and Flow compute the port by arithmetic instead
            // of listing it.
            switch (value)
            {
                // DataMagicNumber leaves portNumber at 0. The second overload's magic-number
                // switch then returns DataMagicNumber, rather than one of the step-calibration
                // members that share this parameter.
                case ChannelType.DataMagicNumber:
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.c_DataMagicNumber;
                case ChannelType.DataPendingFlag:
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpCommandWord_DataPendingFlag;
                case ChannelType.CommandWord:
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpCommandWord_CommandWord0;
                // The four Conductivity_PortNTscStepCalData members share c_DataMagicNumber with
                // DataMagicNumber. The port 1 to 4 written here is the only thing that separates
                // them when the pair is mapped back.
                case ChannelType.Conductivity_Port1TscStepCalData:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.c_DataMagicNumber;
                case ChannelType.Conductivity_Port2TscStepCalData:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.c_DataMagicNumber;
                case ChannelType.Conductivity_Port3TscStepCalData:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.c_DataMagicNumber;
                case ChannelType.Conductivity_Port4TscStepCalData:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.c_DataMagicNumber;
                // The dark serial numbers share dpNewGuy0_g_NewGuyData0, and the port written here
                // picks the member again in the second overload.
                case ChannelType.Accuread_Port1DarkSerialNumber:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData0;
                case ChannelType.Accuread_Port2DarkSerialNumber:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData0;
                case ChannelType.Accuread_Port3DarkSerialNumber:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData0;
                case ChannelType.Accuread_Port4DarkSerialNumber:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData0;
                // The blank factory values share dpNewGuy0_g_NewGuyData1, with ports 1 to 4 taken
                // from the member's port number.
                case ChannelType.Accuread_Port1BlankFactoryValues:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData1;
                case ChannelType.Accuread_Port2BlankFactoryValues:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData1;
                case ChannelType.Accuread_Port3BlankFactoryValues:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData1;
                case ChannelType.Accuread_Port4BlankFactoryValues:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData1;
                // The isolated clock-adjust members travel as dpNewGuy0_g_NewGuyData, which has no
                // numeric suffix, with ports 1 to 4.
                case ChannelType.Conductivity_Port1IsolatedClockAdjust:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData;
                case ChannelType.Conductivity_Port2IsolatedClockAdjust:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData;
                case ChannelType.Conductivity_Port3IsolatedClockAdjust:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData;
                case ChannelType.Conductivity_Port4IsolatedClockAdjust:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData;
                // The Dgg members become dpNewGuy0_g_NewGuyData2 with their own port number.
                case ChannelType.Accuread_Port1Dgg:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData2;
                case ChannelType.Accuread_Port2Dgg:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData2;
                case ChannelType.Accuread_Port3Dgg:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData2;
                case ChannelType.Accuread_Port4Dgg:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData2;
                // The calibration files become dpNewGuy0_g_NewGuyData8. The parameter suffixes do
                // not follow the order of the cases here, so each case has to name its parameter
                // explicitly.
                case ChannelType.Accuread_Port1CalFile:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData8;
                case ChannelType.Accuread_Port2CalFile:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData8;
                case ChannelType.Accuread_Port3CalFile:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData8;
                case ChannelType.Accuread_Port4CalFile:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData8;
                // The Accuread calibration dates become dpNewGuy0_g_NewGuyData12, not
                // dpNewGuy0_g_NewGuyData10, which carries the Sc200 calibration dates.
                case ChannelType.Accuread_Port1CalDate:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData12;
                case ChannelType.Accuread_Port2CalDate:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData12;
                case ChannelType.Accuread_Port3CalDate:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData12;
                case ChannelType.Accuread_Port4CalDate:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData12;
                case ChannelType.Accuread_Port1Lsw:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData3;
                case ChannelType.Accuread_Port2Lsw:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData3;
                case ChannelType.Accuread_Port3Lsw:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData3;
                case ChannelType.Accuread_Port4Lsw:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData3;
                // The pH alarm data IDs become dpNewGuy0_g_NewGuyData11, and the pH warning IDs
                // below become dpNewGuy0_g_NewGuyData4.
                case ChannelType.Ph_Port1AlarmDataId:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData11;
                case ChannelType.Ph_Port2AlarmDataId:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData11;
                case ChannelType.Ph_Port3AlarmDataId:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData11;
                case ChannelType.Ph_Port4AlarmDataId:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData11;
                case ChannelType.Ph_Port1WarningDataId:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData4;
                case ChannelType.Ph_Port2WarningDataId:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData4;
                case ChannelType.Ph_Port3WarningDataId:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData4;
                case ChannelType.Ph_Port4WarningDataId:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData4;
                // The suffix-less model number is port 1, and suffixes 1 to 3 are ports 2 to 4. So
                // Sc200DesignedHorMountDualNpi_ModelNumber2 is written as port 3.
                case ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData5;
                case ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber1:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData5;
                case ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber2:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData5;
                case ChannelType.Sc200DesignedHorMountDualNpi_ModelNumber3:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData5;
                // The software versions use the same suffix-to-port rule as the model numbers,
                // under dpNewGuy0_g_NewGuyData6.
                case ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData6;
                case ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion1:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData6;
                case ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion2:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData6;
                case ChannelType.Sc200DesignedHorMountDualNpi_SoftwareVersion3:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData6;
                case ChannelType.Ph_Port1OffsetCalResult:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData7;
                case ChannelType.Ph_Port2OffsetCalResult:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData7;
                case ChannelType.Ph_Port3OffsetCalResult:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData7;
                case ChannelType.Ph_Port4OffsetCalResult:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData7;
                // The Sc200 calibration dates use the suffix-plus-one rule under
                // dpNewGuy0_g_NewGuyData10. CalDate3 becomes port 4.
                case ChannelType.Sc200DesignedHorMountDualNpi_CalDate:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData10;
                case ChannelType.Sc200DesignedHorMountDualNpi_CalDate1:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData10;
                case ChannelType.Sc200DesignedHorMountDualNpi_CalDate2:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData10;
                case ChannelType.Sc200DesignedHorMountDualNpi_CalDate3:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData10;
                // Although every option member is named Port1, the suffix decides the port written
                // here: none is 1, 1 is 2, 2 is 3 and 3 is 4.
                case ChannelType.Accuread_Port1FluorometricOption:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData9;
                case ChannelType.Accuread_Port1FluorometricOption1:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData9;
                case ChannelType.Accuread_Port1FluorometricOption2:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData9;
                case ChannelType.Accuread_Port1FluorometricOption3:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData9;
                // The sensor-comm-option members use the same suffix-plus-one rule. The port-3
                // member is the one spelled Accuread_Port1FoSensorCommOptA2, and the second
                // overload returns exactly that spelling for port 3.
                case ChannelType.Accuread_Port1SensorCommOptA:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData15;
                case ChannelType.Accuread_Port1SensorCommOptA1:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData15;
                case ChannelType.Accuread_Port1FoSensorCommOptA2:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData15;
                case ChannelType.Accuread_Port1SensorCommOptA3:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData15;
                case ChannelType.Conductivity_Port1ClockAdjustmentCalibration:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData13;
                case ChannelType.Conductivity_Port2ClockAdjustmentCalibration:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData13;
                case ChannelType.Conductivity_Port3ClockAdjustmentCalibration:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData13;
                case ChannelType.Conductivity_Port4ClockAdjustmentCalibration:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData13;
                case ChannelType.Digesdahl_Port1TempOverFlowCrc:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData14;
                case ChannelType.Digesdahl_Port2TempOverFlowCrc:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData14;
                case ChannelType.Digesdahl_Port3TempOverFlowCrc:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData14;
                case ChannelType.Digesdahl_Port4TempOverFlowCrc:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData14;
                case ChannelType.Accuread_Port1SerialAddress:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData16;
                case ChannelType.Accuread_Port2SerialAddress:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData16;
                case ChannelType.Accuread_Port3SerialAddress:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData16;
                case ChannelType.Accuread_Port4SerialAddress:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData16;
                case ChannelType.Accuread_Port1AnalogOutputFilter:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData17;
                case ChannelType.Accuread_Port2AnalogOutputFilter:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData17;
                case ChannelType.Accuread_Port3AnalogOutputFilter:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData17;
                case ChannelType.Accuread_Port4AnalogOutputFilter:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData17;
                case ChannelType.Conductivity_Port1ContactClosure:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData18;
                case ChannelType.Conductivity_Port2ContactClosure:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData18;
                case ChannelType.Conductivity_Port3ContactClosure:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData18;
                case ChannelType.Conductivity_Port4ContactClosure:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData18;
                case ChannelType.Conductivity_Port1ReferenceDigitalResistance:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData19;
                case ChannelType.Conductivity_Port2ReferenceDigitalResistance:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData19;
                case ChannelType.Conductivity_Port3ReferenceDigitalResistance:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData19;
                case ChannelType.Conductivity_Port4ReferenceDigitalResistance:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData19;
                // The port-1 member uses the PHIsolatedCounts4 spelling and the others use
                // PHISECounts5. All four share dpNewGuy0_g_NewGuyData20.
                case ChannelType.Conductivity_Port1PHIsolatedCounts4:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData20;
                case ChannelType.Conductivity_Port2PHISECounts5:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData20;
                case ChannelType.Conductivity_Port3PHISECounts5:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData20;
                case ChannelType.Conductivity_Port4PHISECounts5:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData20;
                case ChannelType.Conductivity_Port1CalResult:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData21;
                case ChannelType.Conductivity_Port2CalResult:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData21;
                case ChannelType.Conductivity_Port3CalResult:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData21;
                case ChannelType.Conductivity_Port4CalResult:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData21;
                case ChannelType.Conductivity_Port1AlarmDataId:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData22;
                case ChannelType.Conductivity_Port2AlarmDataId:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData22;
                case ChannelType.Conductivity_Port3AlarmDataId:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData22;
                case ChannelType.Conductivity_Port4AlarmDataId:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData22;
                // The TSC clock-adjust suffixes none, 0, 1 and 2 become ports 1, 2, 3 and 4. So
                // Conductivity_TscClockAdjust1 is written as port 3.
                case ChannelType.Conductivity_TscClockAdjust:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData23;
                case ChannelType.Conductivity_TscClockAdjust0:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData23;
                case ChannelType.Conductivity_TscClockAdjust1:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData23;
                case ChannelType.Conductivity_TscClockAdjust2:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData23;
                // The TSC step-calibration members with suffixes none to 2 go to
                // dpNewGuy0_g_NewGuyData24. The port-named Conductivity_PortNTscStepCalData
                // members go to c_DataMagicNumber instead.
                case ChannelType.Conductivity_TscStepCalData:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData24;
                case ChannelType.Conductivity_TscStepCalData0:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData24;
                case ChannelType.Conductivity_TscStepCalData1:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData24;
                case ChannelType.Conductivity_TscStepCalData2:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData24;
                case ChannelType.Ph_Port1IdlCalibration:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData25;
                case ChannelType.Ph_Port2IdlCalibration:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData25;
                case ChannelType.Ph_Port3IdlCalibration:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData25;
                case ChannelType.Ph_Port4IdlCalibration:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData25;
                case ChannelType.Accuread_Port1AlarmId:
                    portNumber = 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData26;
                case ChannelType.Accuread_Port2AlarmId:
                    portNumber = 2;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData26;
                case ChannelType.Accuread_Port3AlarmId:
                    portNumber = 3;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData26;
                case ChannelType.Accuread_Port4AlarmId:
                    portNumber = 4;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dpNewGuy0_g_NewGuyData26;
                // The four Level members share one branch, and the port is derived from the member
                // rather than listed per case.
                case ChannelType.Level1:
                case ChannelType.Level2:
                case ChannelType.Level3:
                case ChannelType.Level4:
                    // The port is the difference of underlying values from Level1, plus one.
                    // Level3 gives 2 plus 1, which is 3, as long as Level1 to Level4 stay
                    // consecutive in ChannelType.
                    portNumber = value - ChannelType.Level1 + 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.Level;
                case ChannelType.Velocity1:
                case ChannelType.Velocity2:
                case ChannelType.Velocity3:
                case ChannelType.Velocity4:
                    // Velocity2 sits one value after Velocity1, so the port is 1 plus 1, which is
                    // 2.
                    portNumber = value - ChannelType.Velocity1 + 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.Velocity;
                case ChannelType.Flow1:
                case ChannelType.Flow2:
                case ChannelType.Flow3:
                case ChannelType.Flow4:
                    // Flow4 sits three values after Flow1, so it is written as port 4 of dptFlow.
                    portNumber = value - ChannelType.Flow1 + 1;
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dptFlow;
                // Rain1 leaves portNumber at 0, and the second overload ignores the port for
                // dptRainAccumBucket.
                case ChannelType.Rain1:
                    return Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.dptRainAccumBucket;
                // ChannelType.Unknown, which the first overload returns for cidNONE, has no case
                // and ends here. So does any other member without a mapping.
                default:
                    throw new ArgumentOutOfRangeException("value");
            }
        }
    }
}
