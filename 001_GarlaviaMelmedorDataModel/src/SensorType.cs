using System;

namespace Garlavia.Melmedor.DataModel
{
    public enum SensorType
    {
        /* IMPORTANT:  Mirrors the port Object Manager
         * API file MELMEDOR_OM_DataModel::CSensor.h.
         * Therefore, no changes other than adding
         * new sensors to the end of the list should
         * be made to this enum definition.
         */
        None = 0,
        /// <summary>
        /// Values are fixed by the mirrored header, so reordering would change the meaning of
        /// stored values.
        /// </summary>
        Unknown = 1,
        Logger = 2,
        FloDar = 3,
        Tote3 = 4,
        SVS = 5,

        // Re-added to allow monitoring of these
        // sensors. Though they are obsolete, they
        // may still be found in the field needing
        // service.
        AV9000 = 6,
        IM9001 = 7,
        US9000 = 8,

        PH = 9,
        
        /// <summary>
        /// New sensors go after this, taking 12 onward.
        /// </summary>
        Bl9000 = 10,
        Io9000 = 11,

        // New sensors and detection states.
        DetectInProgress = 12,
        FloDarPro = 13,
        NotDetected = 14,
        Sensor12inch = 15,
        Sensor12inch1MHz = 16,
        Sensor12inch2MHz = 17,
        Sensor24inch = 18,
        Sensor24inch05 = 19,
        Sensor2inch = 20,
        Sensor6inch1MHz = 21,
        Sensor6inch2MHz = 22,
        SensorOnlineTransducer = 23,
        SensorOptimizer350 = 24,
        SensorSimulator = 25,

        // The driver's spellings of the sensors above.
        Av9000 = AV9000,
        Bl900 = Bl9000,
        Ph = PH,
        Svs = SVS,
        Us9000 = US9000,
        FL = FloDar, FLT = Tote3, FloTote3 = Tote3, AV = AV9000, IM = IM9001, US = US9000,

        // The FL900 logger's sensor kinds.
        kNBL_SensorTypeRelative = 26, kNBL_SensorTypeSwitch = 27, kNBL_SensorTypeAnalog = 28,
        kNBL_SensorTypeContinuous = 29, kNBL_SensorTypeCounter = 30, kNBL_SensorTypeAnalogAlarm = 31,
        kNBL_SensorTypeTrendFile = 32, kNBL_SensorTypeAnalogOut = 33, kNBL_SensorTypeDigitalOut = 34,
    }
}
