/*
 * Turns each TimeRangeEnum value into a localized display label, into the name of that label's
 * resource entry, and into a concrete start and end DateTime taken from the local clock; it also
 * lists every value in a fixed order. Label and ResourceKey pair the same members with the same
 * resource names, one through the generated Resources accessors and one as plain strings, so a
 * renamed resource must change in both. Day, week and month ranges defer to the DayContaining,
 * WeekContaining and MonthContaining extensions. The rolling and to-date ranges are built here and
 * end on the last tick of today. Values not matched by a case fall back to the None label or to
 * today's range.
 */
using System;
using System.Collections.Generic;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.Controls.TimeRangeSelector
{
    public static class TimeRangeEnumExtensionMethods
    {
        /// <summary>
        /// Returns localized text from the generated Resources class; an undefined enum value, such
        /// as a cast integer, yields the None label.
        /// </summary>
        public static String Label(this TimeRangeEnum timeRange)
        {
            switch (timeRange)
            {
                case TimeRangeEnum.None:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_None_Label;
                case TimeRangeEnum.CurrentDay:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_CurrentDay_Label;
                case TimeRangeEnum.PreviousDay:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_PreviousDay_Label;
                case TimeRangeEnum.Last2Days:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_Last2Days_Label;
                case TimeRangeEnum.CurrentWeek:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_CurrentWeek_Label;
                case TimeRangeEnum.PreviousWeek:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_PreviousWeek_Label;
                case TimeRangeEnum.Last7Days:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_Last7Days_Label;
                case TimeRangeEnum.Last14Days:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_Last14Days_Label;
                case TimeRangeEnum.CurrentMonth:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_CurrentMonth_Label;
                case TimeRangeEnum.PreviousMonth:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_PreviousMonth_Label;
                case TimeRangeEnum.OneMonthToDate:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_OneMonthToDate_Label;
                case TimeRangeEnum.TwoMonthsToDate:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_TwoMonthsToDate_Label;
                case TimeRangeEnum.SixMonthsToDate:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_SixMonthsToDate_Label;
                case TimeRangeEnum.CustomDay:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_CustomDay_Label;
                case TimeRangeEnum.CustomWeek:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_CustomWeek_Label;
                case TimeRangeEnum.CustomMonth:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_CustomMonth_Label;
                case TimeRangeEnum.Custom:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_Custom_Label;
                default:
                    return Resources.Infrastructure_Controls_TimeRangeEnum_None_Label;
            }
        }

        /// <summary>
        /// Returns the key as a string for callers that look the label up by name; each string must
        /// match a property name in Resources and the case that Label uses for the same member.
        /// </summary>
        public static String ResourceKey(this TimeRangeEnum timeRange)
        {
            switch (timeRange)
            {
                case TimeRangeEnum.None:
                    return "Infrastructure_Controls_TimeRangeEnum_None_Label";
                case TimeRangeEnum.CurrentDay:
                    return "Infrastructure_Controls_TimeRangeEnum_CurrentDay_Label";
                case TimeRangeEnum.PreviousDay:
                    return "Infrastructure_Controls_TimeRangeEnum_PreviousDay_Label";
                case TimeRangeEnum.Last2Days:
                    return "Infrastructure_Controls_TimeRangeEnum_Last2Days_Label";
                case TimeRangeEnum.CurrentWeek:
                    return "Infrastructure_Controls_TimeRangeEnum_CurrentWeek_Label";
                case TimeRangeEnum.PreviousWeek:
                    return "Infrastructure_Controls_TimeRangeEnum_PreviousWeek_Label";
                case TimeRangeEnum.Last7Days:
                    return "Infrastructure_Controls_TimeRangeEnum_Last7Days_Label";
                case TimeRangeEnum.Last14Days:
                    return "Infrastructure_Controls_TimeRangeEnum_Last14Days_Label";
                case TimeRangeEnum.CurrentMonth:
                    return "Infrastructure_Controls_TimeRangeEnum_CurrentMonth_Label";
                case TimeRangeEnum.PreviousMonth:
                    return "Infrastructure_Controls_TimeRangeEnum_PreviousMonth_Label";
                case TimeRangeEnum.OneMonthToDate:
                    return "Infrastructure_Controls_TimeRangeEnum_OneMonthToDate_Label";
                case TimeRangeEnum.TwoMonthsToDate:
                    return "Infrastructure_Controls_TimeRangeEnum_TwoMonthsToDate_Label";
                case TimeRangeEnum.SixMonthsToDate:
                    return "Infrastructure_Controls_TimeRangeEnum_SixMonthsToDate_Label";
                case TimeRangeEnum.CustomDay:
                    return "Infrastructure_Controls_TimeRangeEnum_CustomDay_Label";
                case TimeRangeEnum.CustomWeek:
                    return "Infrastructure_Controls_TimeRangeEnum_CustomWeek_Label";
                case TimeRangeEnum.CustomMonth:
                    return "Infrastructure_Controls_TimeRangeEnum_CustomMonth_Label";
                case TimeRangeEnum.Custom:
                    return "Infrastructure_Controls_TimeRangeEnum_Custom_Label";
                default:
                    return "Infrastructure_Controls_TimeRangeEnum_None_Label";
            }
        }

        /// <summary>
        /// Item1 is the start and Item2 the end of the range; both are local times, and each call
        /// reads DateTime.Now afresh.
        /// </summary>
        public static Tuple<DateTime, DateTime> TimeRange(this TimeRangeEnum timeRange)
        {
            switch (timeRange)
            {
                // day ranges
                case TimeRangeEnum.CurrentDay:
                // The custom day, week and month entries fall through to the current-period cases,
                // so they start out on the period holding now.
                case TimeRangeEnum.CustomDay:
                    // for current day, we end right now
                    return DateTime.Now.DayContaining();
                // Stepping back one day before taking the containing day gives yesterday's range.
                case TimeRangeEnum.PreviousDay:
                    return DateTime.Now.AddDays(-1).DayContaining();
                // The now, start and end locals declared in this section are in scope for the
                // whole switch block, so later sections assign them without var; deleting this
                // section or moving it below them requires redeclaring the locals.
                case TimeRangeEnum.Last2Days:
                    // for last 2 day, we end right now
                    var now = DateTime.Now;
                    // The start keeps the current time of day: at 15:30 on day D, the range runs
                    // from 15:30 on D-2 to the end of D.
                    var start = now.AddDays(-2);
                    // Midnight of tomorrow minus one tick is 23:59:59.9999999 today, the inclusive
                    // end used by every rolling and to-date range below.
                    var end = now.Date.AddDays(1).AddTicks(-1);
                    return new Tuple<DateTime, DateTime>(start, end);

                // week ranges
                case TimeRangeEnum.CurrentWeek:
                case TimeRangeEnum.CustomWeek:
                    return DateTime.Now.WeekContaining();
                // Stepping back seven days lands in the previous week, whatever weekday now is.
                case TimeRangeEnum.PreviousWeek:
                    return DateTime.Now.AddDays(-7).WeekContaining();
                case TimeRangeEnum.Last7Days:
                    // for last 7 day, we end right now
                    now = DateTime.Now;
                    // As with Last2Days, the start keeps now's time of day, seven days earlier.
                    start = now.AddDays(-7);
                    end = now.Date.AddDays(1).AddTicks(-1);
                    return new Tuple<DateTime, DateTime>(start, end);
                case TimeRangeEnum.Last14Days:
                    // for last 14 day, we end right now
                    now = DateTime.Now;
                    start = now.AddDays(-14);
                    end = now.Date.AddDays(1).AddTicks(-1);
                    return new Tuple<DateTime, DateTime>(start, end);

                // month ranges
                case TimeRangeEnum.CurrentMonth:
                case TimeRangeEnum.CustomMonth:
                    return DateTime.Now.MonthContaining();
                // AddMonths keeps the day of month when it exists and otherwise moves to the last
                // day of the shorter month, so the date still falls inside the previous month.
                case TimeRangeEnum.PreviousMonth:
                    return DateTime.Now.AddMonths(-1).MonthContaining();

                // to date ranges
                case TimeRangeEnum.OneMonthToDate:
                    // for this period, the end is now
                    now = DateTime.Now;
                    // Unlike the day-based rolling ranges, .Date truncates the start to midnight;
                    // AddMonths moves the 31st to the 30th when the earlier month is shorter.
                    start = now.AddMonths(-1).Date;
                    end = now.Date.AddDays(1).AddTicks(-1);
                    return new Tuple<DateTime, DateTime>(start, end);
                case TimeRangeEnum.TwoMonthsToDate:
                    // for this period, the end is now
                    now = DateTime.Now;
                    start = now.AddMonths(-2).Date;
                    end = now.Date.AddDays(1).AddTicks(-1);
                    return new Tuple<DateTime, DateTime>(start, end);
                case TimeRangeEnum.SixMonthsToDate:
                    // for this period, the end is now
                    now = DateTime.Now;
                    start = now.AddMonths(-6).Date;
                    end = now.Date.AddDays(1).AddTicks(-1);
                    return new Tuple<DateTime, DateTime>(start, end);

                // "none" and "custom" should return today
                default:
                    // just return today
                    now = DateTime.Now;
                    // None, Custom and any unmatched value get today, from midnight to the last
                    // tick.
                    start = now.Date;
                    end = now.Date.AddDays(1).AddTicks(-1);
                    return new Tuple<DateTime, DateTime>(start, end);
            }
        }
        
        /// <summary>
        /// Builds a new mutable list on each call holding these seventeen values in this order, so
        /// callers can change it without affecting others; a value not added here is never
        /// returned.
        /// </summary>
        public static IList<TimeRangeEnum> GetAllTimeRanges()
        {
            var ranges = new List<TimeRangeEnum>();
            ranges.Add(TimeRangeEnum.None);
            ranges.Add(TimeRangeEnum.CurrentDay);
            ranges.Add(TimeRangeEnum.PreviousDay);
            ranges.Add(TimeRangeEnum.Last2Days);
            ranges.Add(TimeRangeEnum.CurrentWeek);
            ranges.Add(TimeRangeEnum.PreviousWeek);
            ranges.Add(TimeRangeEnum.Last7Days);
            ranges.Add(TimeRangeEnum.Last14Days);
            ranges.Add(TimeRangeEnum.CurrentMonth);
            ranges.Add(TimeRangeEnum.PreviousMonth);            
            ranges.Add(TimeRangeEnum.OneMonthToDate);
            ranges.Add(TimeRangeEnum.TwoMonthsToDate);
            ranges.Add(TimeRangeEnum.SixMonthsToDate);
            ranges.Add(TimeRangeEnum.CustomDay);
            ranges.Add(TimeRangeEnum.CustomWeek);
            ranges.Add(TimeRangeEnum.CustomMonth);
            ranges.Add(TimeRangeEnum.Custom);
            return ranges; 
        }        
    }
}
