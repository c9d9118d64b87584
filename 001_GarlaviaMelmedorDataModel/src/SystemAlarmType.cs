/*
 * Numbers the system alarms, with Invalid at -1 and the real alarms from 0 upward.
 */
namespace Garlavia.Melmedor.DataModel
{
    public enum SystemAlarmType
    {
        Invalid = -1,
        LowMainPower = 0,
        LowRtcPower = 1,
        LowSlateMemory = 2,
        SlateMemoryFull = 3,
        SensorTimeout = 4,
        SensorIdError = 5,
        SampleProgramStart = 6,
        SampleProgramEnd = 7,
        BottleChange = 8,
        PumpForward = 9,
        PumpReverse = 10,
        SampleComplete = 11,
        EntireSample = 12,
        MissedSample = 13,
        PurgeError = 14,
        DistributorError = 15,
        PumpFault = 16,
        FullBottle = 17,
        InternalDigitalInput1 = 18,
        InternalDigitalInput2 = 19,

        Io9000DigitalInput1 = 20,
        Io9000DigitalInput2 = 21,
        Io9000DigitalInput3 = 22,
        /// <summary>
        /// Value 23 is skipped, so this input is 24, not 23.
        /// </summary>
        Io9000DigitalInput4 = 24,
        /// <summary>
        /// From here on the names are second names for the digital input values: 18, 19, 20, 21, 22
        /// and 24 each carry two names. Converting such a value to text may therefore give either
        /// of its names, and code that compares names instead of values can miss a match.
        /// </summary>
        StartSample = InternalDigitalInput1,
        ChangeBottle = InternalDigitalInput2,
        NextSample = Io9000DigitalInput1,
        ChangeNextBottle = Io9000DigitalInput2,
        StartNewProgram = Io9000DigitalInput3,
        FlowPulse = Io9000DigitalInput4,
    }
}
