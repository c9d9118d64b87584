/*
 * Classifies where an alarm comes from; zero is reserved for Invalid.
 */
namespace Garlavia.Melmedor.DataModel
{
    public enum AlarmSourceType
    {
        Invalid = 0,
        ChannelAlarm = 1,
        SystemAlarm = 2,
        Other = 3,
    }
}
