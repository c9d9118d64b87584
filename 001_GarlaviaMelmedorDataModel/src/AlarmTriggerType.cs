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
    }
}
