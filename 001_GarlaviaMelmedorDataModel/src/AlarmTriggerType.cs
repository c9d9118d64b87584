namespace Garlavia.Melmedor.DataModel
{
    /// <summary>
    /// Invalid is -1 because 0 is LowLow, the first real trigger.
    /// </summary>
    public enum AlarmTriggerType
    {
        Invalid = -1,
        LowLow = 0,
        Low = 1,
        High = 2,
        HighHigh = 3,
        Rate = 4,
        UnknownTrigger = 5,
        None = 6,
        Calibration = 7,

        // Other name: Undefined (no trigger, not a channel alarm) is Invalid.
        Undefined = Invalid,
    }
}
