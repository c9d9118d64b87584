namespace Garlavia.Melmedor.DataModel
{
    /// <summary>
    /// Value 1 is not defined; a stored 1 maps to no named state.
    /// </summary>
    public enum AlarmStateType
    {
        Invalid = 0,
        AlarmSet = 2,
        AlarmClear = 3,
        UnknownAlarmState = 4,

        // Other names: Clear is AlarmClear, Alarm is AlarmSet.
        Clear = AlarmClear,
        Alarm = AlarmSet,
    }
}
