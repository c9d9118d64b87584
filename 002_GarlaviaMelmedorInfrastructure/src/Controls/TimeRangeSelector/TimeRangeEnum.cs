/*
 * Lists the time range choices for the range selector: None, ranges relative to the current date,
 * and the Custom variants.
 */
using Garlavia.Melmedor.Infrastructure.Localization;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.Controls.TimeRangeSelector
{
    public enum TimeRangeEnum
    {
        /// <summary>
        /// None has the value zero, so it is the default of any field of this type.
        /// </summary>
        None,
        CurrentDay,
        PreviousDay,
        Last2Days,
        CurrentWeek,
        PreviousWeek,
        Last7Days,
        Last14Days,
        CurrentMonth,
        PreviousMonth,
        OneMonthToDate,
        TwoMonthsToDate,
        SixMonthsToDate,
        CustomDay,
        CustomWeek,
        CustomMonth,
        Custom
    }

}
