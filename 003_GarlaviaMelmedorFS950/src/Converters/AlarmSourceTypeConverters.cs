/*
 * Turns a system alarm source value into a localized display name for the program alarms view.
 * Despite its name, the single method takes a SystemAlarmSourceType and returns text from
 * Resources. Nine source values are mapped. Anything else returns a "not assigned" string rather
 * than throwing.
 */
namespace Garlavia.Melmedor.FS950.Converters
{
    using Garlavia.Melmedor.Infrastructure.Properties;
    using global::Modbus.Garlavia.FS950.Enumerations;

    /// <summary>
    /// Provides conversion functions between disparate enumeration types.
    /// </summary>
    public static class AlarmSourceTypeConverters
    {
        /// <summary>
        /// Get the <see cref="SystemAlarmSourceType"/> name.
        /// </summary>
        /// <param name="value">
        /// The <see cref="SystemAlarmSourceType"/>.
        /// </param>
        /// <returns>
        /// Returns the name.
        /// </returns>
        public static string GetAlarmActionType(SystemAlarmSourceType value)
        {
            // This switch differs from GetAlarmState in AlarmTypeConverters, which throws on an
            // unknown status. Here an unrecognized source quietly becomes display text.
            switch (value)
            {
                case SystemAlarmSourceType.LowMainPower:
                    return Resources.FS950_Views_ProgramAlarmsView_LowMainPower;

                case SystemAlarmSourceType.SensorLowPower:
                    return Resources.FS950_Views_ProgramAlarmsView_SensorTimeout;

                case SystemAlarmSourceType.SensorSerialCoomError:
                    return Resources.FS950_Views_ProgramAlarmsView_SensorIDError;

                // Digital inputs map one-to-one onto numbered resource entries: two internal and
                // four IO9000.
                case SystemAlarmSourceType.InternalDigitalInput1:
                    return Resources.FS950_Views_ProgramAlarmsView_InternalDigitalInput1;

                case SystemAlarmSourceType.InternalDigitalInput2:
                    return Resources.FS950_Views_ProgramAlarmsView_InternalDigitalInput2;

                case SystemAlarmSourceType.IO9000DigitalInput1:
                    return Resources.FS950_Views_ProgramAlarmsView_IO9000DigitalInput1;

                case SystemAlarmSourceType.IO9000DigitalInput2:
                    return Resources.FS950_Views_ProgramAlarmsView_IO9000DigitalInput2;

                case SystemAlarmSourceType.IO9000DigitalInput3:
                    return Resources.FS950_Views_ProgramAlarmsView_IO9000DigitalInput3;

                case SystemAlarmSourceType.IO9000DigitalInput4:
                    return Resources.FS950_Views_ProgramAlarmsView_IO9000DigitalInput4;

                default:
                    // The default branch covers any source with no display name, so a UI binding
                    // gets text even for values added to the enum later.
                    return Resources.Converters_AlarmTypeConverters_NotAssigned;
            }
        }
    }
}
