/*
 * Kinds of logged data that can be cleared, numbered from 1, so no member has the value 0.
 */
namespace Garlavia.Melmedor.FS950.ClearData
{
    /// <summary>
    /// Clear data type
    /// </summary>
    public enum ClearDataType
    {
        MeasurementData = 1,

        AlarmData = 2,

        EventData = 3,

        SampleData = 4,

        SensorDiagnosticData = 5
    }
}
