/*
 * Clear-data task names; None is zero, the default value.
 */
namespace Garlavia.Melmedor.FL900.ClearData
{
    public enum ClearDataTaskType
    {
        None,

        DataLog,
        EventLog,
        AlarmLog,
        SampleLog,
    }
}
