// Replaces the enumeration AlarmActionType of the maker's instrument library MELMEDORModbus (FL1500 side).
namespace Modbus.Garlavia.FS950.Enumerations
{
    using System;

    /// <summary>Alarm actions, combined as flags. Names on one line are spellings of the same action.</summary>
    [Flags]
    public enum AlarmActionType
    {
        None = 0, NotSet = 0, NotConfigured = 0,
        LogAlarm = 1 << 0, AlarmLog = 1 << 0, LogInAlarmLog = 1 << 0, RecordAlarmInAlarmLog = 1 << 0,
        TriggerSampler = 1 << 1, Sampler = 1 << 1,
        SecondaryLogInterval = 1 << 2, SecondaryLoggingRate = 1 << 2, SwitchToSecondaryLogInterval = 1 << 2, SwitchToSecondaryLoggingIntervalDuringAlarm = 1 << 2,
        SecondaryCallInterval = 1 << 3, SwitchToSecondaryCallInterval = 1 << 3,
        SMSFromLogger = 1 << 4,
        EmailFromLogger = 1 << 5,
        ActivateInternalRelay1 = 1 << 6, InternalRelay1 = 1 << 6, TriggerInternalRelay1 = 1 << 6, InternalAC1RelayActivation = 1 << 6, ACRELAY1 = 1 << 6, InternalRelayStandard1 = 1 << 6,
        ActivateInternalRelay2 = 1 << 7, InternalRelay2 = 1 << 7, TriggerInternalRelay2 = 1 << 7, InternalAC2RelayActivation = 1 << 7, ACRELAY2 = 1 << 7, InternalRelayStandard2 = 1 << 7,
        ActivateInternalDigitalOutput1 = 1 << 8, ActivateInternalDO1 = 1 << 8, InternalDigitalOutput1 = 1 << 8, InternalDigitalOutput1Activation = 1 << 8, TriggerInternalDigitalOutput1 = 1 << 8, DIGITALOUTPUT1 = 1 << 8, InternalDigital1 = 1 << 8,
        ActivateInternalDigitalOutput2 = 1 << 9, ActivateInternalDO2 = 1 << 9, InternalDigitalOutput2 = 1 << 9, InternalDigitalOutput2Activation = 1 << 9, TriggerInternalDigitalOutput2 = 1 << 9, DIGITALOUTPUT2 = 1 << 9, InternalDigital2 = 1 << 9,
        ActivateIO9000Relay1 = 1 << 10, IO9000Relay1 = 1 << 10, TriggerIO9000Relay1 = 1 << 10, IO9000AC1RelayActivation = 1 << 10, Io9000RelayStandard1 = 1 << 10, CH1ACRELAY1 = 1 << 10,
        ActivateIO9000DigitalOutput1 = 1 << 14, ActivateIO9000DO1 = 1 << 14, IO9000DigitalOutput1 = 1 << 14, IO9000DigitalOutput1Activation = 1 << 14, TriggerIO9000DigitalOutput1 = 1 << 14, Io9000Digital1 = 1 << 14, CH1DIGITALOUTPUT1 = 1 << 14,
        ActivateIO9000Relay2 = 1 << 11, IO9000Relay2 = 1 << 11, TriggerIO9000Relay2 = 1 << 11, IO9000AC2RelayActivation = 1 << 11, Io9000RelayStandard2 = 1 << 11, CH1ACRELAY2 = 1 << 11,
        ActivateIO9000DigitalOutput2 = 1 << 15, ActivateIO9000DO2 = 1 << 15, IO9000DigitalOutput2 = 1 << 15, IO9000DigitalOutput2Activation = 1 << 15, TriggerIO9000DigitalOutput2 = 1 << 15, Io9000Digital2 = 1 << 15, CH1DIGITALOUTPUT2 = 1 << 15,
        ActivateIO9000Relay3 = 1 << 12, IO9000Relay3 = 1 << 12, TriggerIO9000Relay3 = 1 << 12, IO9000AC3RelayActivation = 1 << 12, Io9000RelayStandard3 = 1 << 12, CH2ACRELAY1 = 1 << 12,
        ActivateIO9000DigitalOutput3 = 1 << 16, ActivateIO9000DO3 = 1 << 16, IO9000DigitalOutput3 = 1 << 16, IO9000DigitalOutput3Activation = 1 << 16, TriggerIO9000DigitalOutput3 = 1 << 16, Io9000Digital3 = 1 << 16, CH2DIGITALOUTPUT1 = 1 << 16,
        ActivateIO9000Relay4 = 1 << 13, IO9000Relay4 = 1 << 13, TriggerIO9000Relay4 = 1 << 13, IO9000AC4RelayActivation = 1 << 13, Io9000RelayStandard4 = 1 << 13, CH2ACRELAY2 = 1 << 13,
        ActivateIO9000DigitalOutput4 = 1 << 17, ActivateIO9000DO4 = 1 << 17, IO9000DigitalOutput4 = 1 << 17, IO9000DigitalOutput4Activation = 1 << 17, TriggerIO9000DigitalOutput4 = 1 << 17, Io9000Digital4 = 1 << 17, CH2DIGITALOUTPUT2 = 1 << 17,
        DONOTHING = 1 << 18,
        DISABLE = 1 << 19,
        INITIATEHOLDCYCLE = 1 << 20,
        Off = 1 << 21,
        Normal = 1 << 22,
        Reversed = 1 << 23,
    }
}
