using System;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Class contains DateTime Extension Methods
    /// </summary>
    public static class DateTimeExtensionMethods
    {
        #region Methods

        /// <summary>
        /// Returns a tuple containing the start and end date/time for
        /// the day the supplied date occurs in.
        /// </summary>
        /// <param name="dateTime">date/time whose date portion will be used to find the containing day</param>
        /// <returns>a tuple containing the start and end date/times for date's day</returns>
        public static Tuple<DateTime, DateTime> DayContaining(this DateTime dateTime)
        {
            var start = dateTime.Date;
            // End is the last tick of the day, so an inclusive range comparison never overlaps the
            // next day's start.
            var end = start.AddDays(1).AddTicks(-1);
            return new Tuple<DateTime, DateTime>(start, end);
        }

        /// <summary>
        /// Returns a tuple containing the start and end date/time for
        /// the month the supplied date occurs in.
        /// </summary>
        /// <param name="dateTime">date/time whose year and month will be used to find the containing month</param>
        /// <returns>a tuple containing the start and end date/time for date's month</returns>
        public static Tuple<DateTime, DateTime> MonthContaining(this DateTime dateTime)
        {
            // Time of day is dropped; 2012-02-17 14:30 gives a start of 2012-02-01 00:00.
            var start = new DateTime(dateTime.Year, dateTime.Month, 1);
            // AddMonths handles differing month lengths: the February example ends at 2012-02-29
            // 23:59:59.9999999.
            var end = start.AddMonths(1).AddTicks(-1);

            return new Tuple<DateTime, DateTime>(start, end);
        }

        /// <summary>
        /// Returns a tuple containing the start and end date/time for
        /// the week the supplied date occurs in. The start of the week
        /// is considered to be Sunday.
        /// </summary>
        /// <param name="dateTime">date/time whose date portion will be used to find the contaning week</param>
        /// <returns>a tuple containing the start and end date/time for date's week</returns>
        public static Tuple<DateTime, DateTime> WeekContaining(this DateTime dateTime)
        {
            // DayOfWeek counts Sunday as 0, so subtracting it lands on the preceding Sunday; a
            // Wednesday (3) steps back three days.
            var start = dateTime.AddDays(-(int)dateTime.DayOfWeek).Date;
            // Seven days minus one tick ends on Saturday at the last tick.
            var end = start.AddDays(7).AddTicks(-1);

            return new Tuple<DateTime, DateTime>(start, end);
        }

        #endregion
    }
}
