/*
 * Maps each ClearDataType value to a localized display name taken from the shared resources, so
 * callers can show which kind of stored data is being cleared.
 */
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.ClearData
{
    public static class ClearDataTypeExtensions
    {
        public static string GetName(this ClearDataType clearDataType)
        {
            switch (clearDataType)
            {
                case ClearDataType.MeasurementData:
                    return Resources.FS950_ClearData_ClearDataType_MeasurementData_Name;

                case ClearDataType.AlarmData:
                    return Resources.FS950_ClearData_ClearDataType_AlarmData_Name;

                case ClearDataType.EventData:
                    return Resources.FS950_ClearData_ClearDataType_EventData_Name;

                case ClearDataType.SampleData:
                    return Resources.FS950_ClearData_ClearDataType_SampleData_Name;

                case ClearDataType.SensorDiagnosticData:
                    return Resources.FS950_ClearData_ClearDataType_SensorDiagnosticData_Name;

                // Any value not matched above, including an integer cast to the enum that names no
                // member, gets the generic unknown name instead of throwing.
                default:
                    return Resources.FS950_ClearData_ClearDataType_Unknown_Name;
            }
        }
    }
}
