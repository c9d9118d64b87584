/*
 * Maps each alarm action enumeration value to its localized display name from the shared Resources
 * class through one stateless switch. Sixteen action values have their own resource strings. Any
 * other value, including an integer cast to the enum that matches no member, gets a generic
 * invalid-name string instead of an exception.
 */
namespace Garlavia.Melmedor.FS950.Converters
{
    using Garlavia.Melmedor.Infrastructure.Properties;
    using global::Modbus.Garlavia.FS950.Enumerations;

    /// <summary>
    /// Provides conversion functions between disparate enumeration types.
    /// </summary>
    public static class AlarmActionTypeConverters
    {
        /// <summary>
        /// Get the <see cref="AlarmActionType"/> name.
        /// </summary>
        /// <param name="value">
        /// The <see cref="AlarmActionType"/>.
        /// </param>
        /// <returns>
        /// Returns the name.
        /// </returns>
        public static string GetAlarmActionType(AlarmActionType value)
        {
            // There is no exception path here. A new AlarmActionType member needs its own case, or
            // it will be shown with the invalid-name text from the default branch.
            switch (value)
            {
                case AlarmActionType.Sampler:
                    return Resources.FS950_Views_ProgramAlarmsView_TriggerSampler;

                case AlarmActionType.SecondaryLoggingRate:
                    return Resources.FS950_Views_ProgramAlarmsView_SecLogIntv;

                case AlarmActionType.SecondaryCallInterval:
                    return Resources.FS950_Views_ProgramAlarmsView_SecCallIntv;

                case AlarmActionType.AlarmLog:
                    return Resources.FS950_Views_ProgramAlarmsView_LoginAlarmLog;

                // Each numbered output or relay has its own resource entry. For example,
                // InternalDigitalOutput2 returns the ActivateInternalDigitalOutput2 string, not a
                // shared string with a number appended.
                case AlarmActionType.InternalDigitalOutput1:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateInternalDigitalOutput1;

                case AlarmActionType.InternalDigitalOutput2:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateInternalDigitalOutput2;

                case AlarmActionType.InternalRelay1:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateInternalRelay1;

                case AlarmActionType.InternalRelay2:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateInternalRelay2;

                // The IO9000 outputs and relays come in sets of four, numbered 1 to 4, kept apart
                // from the internal sets, which are numbered 1 to 2.
                case AlarmActionType.IO9000DigitalOutput1:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput1;

                case AlarmActionType.IO9000DigitalOutput2:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput2;

                case AlarmActionType.IO9000DigitalOutput3:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput3;

                case AlarmActionType.IO9000DigitalOutput4:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput4;

                case AlarmActionType.IO9000Relay1:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000Relay1;

                case AlarmActionType.IO9000Relay2:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000Relay2;

                case AlarmActionType.IO9000Relay3:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000Relay3;

                case AlarmActionType.IO9000Relay4:
                    return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000Relay4;

                default:
                    // The fallback reuses the invalid-name string from the eDataSourceIDExtensions
                    // resource group, so unknown actions show the same text as unknown data
                    // sources.
                    return Resources.FS950_ExtensionMethods_eDataSourceIDExtensions_InvalidName;
            }
        }
    }
}
