/*
 * Gives the localized name of a system alarm source. Invalid returns an empty string, while any
 * value without a case throws ArgumentOutOfRangeException. Unlike the other name lookups here,
 * this one fails on an unlisted member instead of returning a fallback text.
 */
using System;
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;


namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public static class SystemAlarmSourceTypeExtensions
    {
        public static string GetName(this GARLAVIA.SystemAlarmSourceType sysAlarmType)
        {
            string name;
            switch (sysAlarmType)
            {
                case GARLAVIA.SystemAlarmSourceType.LowMainPowerAlarm:
                    name = Resources.FS950_ExtensionMethods_SystemAlarmTypeExtensions_LowMainPowerAlarm;
                    break;

                case GARLAVIA.SystemAlarmSourceType.SensorTimeoutAlarm:
                    name = Resources.FS950_ExtensionMethods_SystemAlarmTypeExtensions_SensorTimeoutAlarm;
                    break;

                case GARLAVIA.SystemAlarmSourceType.SensorIDError:
                    name = Resources.FS950_ExtensionMethods_SystemAlarmTypeExtensions_SensorIDError;
                    break;
                
                // The internal digital inputs number 1 and 2 and the IO9000 inputs number 1 to 4,
                // each with its own text.
                case GARLAVIA.SystemAlarmSourceType.InternalDigitalInputAlarm1:
                    name = Resources.FS950_ExtensionMethods_SystemAlarmTypeExtensions_InternalDigitalInputAlarm1;
                    break;

                case GARLAVIA.SystemAlarmSourceType.InternalDigitalInputAlarm2:
                    name = Resources.FS950_ExtensionMethods_SystemAlarmTypeExtensions_InternalDigitalInputAlarm2;
                    break;

                case GARLAVIA.SystemAlarmSourceType.IO9000DigitalInputAlarm1:
                    name = Resources.FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm1;
                    break;

                case GARLAVIA.SystemAlarmSourceType.IO9000DigitalInputAlarm2:
                    name = Resources.FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm2;
                    break;

                case GARLAVIA.SystemAlarmSourceType.IO9000DigitalInputAlarm3:
                    name = Resources.FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm3;
                    break;

                case GARLAVIA.SystemAlarmSourceType.IO9000DigitalInputAlarm4:
                    name = Resources.FS950_ExtensionMethods_SystemAlarmTypeExtensions_IO9000DigitalInputAlarm4;
                    break;

                // Invalid is accepted and returns an empty literal, so callers can pass it without
                // catching anything.
                case GARLAVIA.SystemAlarmSourceType.Invalid:
                    name = "";
                    break;

                // A member added to the enum without a case here, or a number cast to the enum
                // that matches no member, throws with the parameter name sysAlarmType. Callers
                // passing such values must catch the exception or check the value first.
                default:
                    throw new ArgumentOutOfRangeException("sysAlarmType");
            }

            return name;
        }
    }
}
