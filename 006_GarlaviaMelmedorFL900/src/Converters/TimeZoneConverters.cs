/*
 * Converts time zones by casting the underlying number, so both enums must number zones
 * identically; there is no range check.
 */
using Garlavia.Melmedor.DataModel;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Converters
{
    public static class TimeZoneConverters
    {
        public static TimeZoneType GetTimeZoneType(NBLTimeZones.TimeZoneID timeZone)
        {
            return (TimeZoneType)timeZone;
        }

        public static NBLTimeZones.TimeZoneID GetTimeZoneType(TimeZoneType timeZone)
        {
            return (NBLTimeZones.TimeZoneID)timeZone;
        }

    }
}
