/*
 * Lists date-time formats by field order (month-day-year, year-month-day or day-month-year), each
 * with a 12 or 24 hour clock.
 */
using Garlavia.Melmedor.Infrastructure.Properties;
using Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.Infrastructure.Localization
{
    public enum TimeFormatEnum
    {
        Mmddyyyy12H,
        Mmddyyyy24H,
        Yyyymmdd12H,
        Yyyymmdd24H,
        Ddmmyyyy12H,
        Ddmmyyyy24H
    }

}
