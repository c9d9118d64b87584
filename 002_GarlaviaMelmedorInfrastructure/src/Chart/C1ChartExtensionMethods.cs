using C1.WPF.C1Chart;
using System;

namespace Garlavia.Melmedor.Infrastructure.Chart
{
    public static class C1ChartExtensionMethods
    {
        /// <summary>
        /// OLE Automation date origin, so the conversions match DateTime.ToOADate.
        /// </summary>
        static readonly DateTime BeginningTime = new DateTime(1899, 12, 30);

        /// <summary>
        /// Converts an OLE date double to a DateTime; NaN maps to null.
        /// </summary>
        public static DateTime? ToDateTime(this double time)
        {
            if (double.IsNaN(time))
            {
                return null;
            }
            int days = (int)time;
            // The fraction is truncated to whole seconds. Example: 1.5 gives 1 day and 43200
            // seconds, 31 Dec 1899 12:00. Negative values are not handled the OLE way.
            int seconds = (int)((time - days) * 86400); // 86400 seconds per day

            return BeginningTime + new TimeSpan(days, 0, 0, seconds);
        }

        public static double ToDouble(this DateTime? time)
        {
            if (!time.HasValue)
            {
                return double.NaN;
            }
            return time.Value.ToOADate();
        }

        /// <summary>
        /// Get the value corresponding to the lower end of the plotted area of an axis.
        /// The distance from the lower bound of the axis to the lower end of the plotted area depends on the Min, Max, Scale and Value properties.
        /// </summary>
        /// <param name="axis">The C1Chart axis whose plotted area lower end is returned</param>
        /// <returns>The plotted area lower end</returns>
        public static double GetDisplayMinimum(this Axis axis)
        {
            // Value is the scroll position 0 to 1 and Scale the visible fraction. Example:
            // ActualMin 0, ActualMax 100, Scale 0.25, Value 0.5 gives 0 + 0.5 × 100 × 0.75 = 37.5.
            return (axis.ActualMin + (axis.Value * (axis.ActualMax - axis.ActualMin) * (1 - axis.Scale)));
        }

        /// <summary>
        /// Get the value corresponding to the upper end of the plotted area of an axis.
        /// The distance from the lower bound of the axis to the upper end of the plotted area depends on the Min, Max, Scale and Value properties.
        /// </summary>
        /// <param name="axis">The C1Chart axis whose plotted area upper end is returned</param>
        /// <returns>The plotted area upper end</returns>
        public static double GetDisplayMaximum(this Axis axis)
        {
            // Same example gives 100 − 0.5 × 100 × 0.75 = 62.5, so the visible span is 25, Scale
            // times the full range.
            return (axis.ActualMax - ((1 - axis.Value) * (axis.ActualMax - axis.ActualMin) * (1 - axis.Scale)));
        }

        /// <summary>
        /// Inverse of GetDisplayMinimum/Maximum: derives Scale and Value from the model ranges.
        /// Does nothing if any bound is null.
        /// </summary>
        public static void SetView(this Axis c1Axis, Axis<DateTime?> timeAxis)
        {
            if (timeAxis.MinimumDisplayValue == null || timeAxis.MaximumDisplayValue == null || timeAxis.MinimumAllowableDisplayValue == null || timeAxis.MaximumAllowableDisplayValue == null)
                return;

            TimeSpan totalTime = (timeAxis.MaximumAllowableDisplayValue.Value - timeAxis.MinimumAllowableDisplayValue.Value);
            TimeSpan timeToDisplay = (timeAxis.MaximumDisplayValue.Value - timeAxis.MinimumDisplayValue.Value);

            c1Axis.Scale = timeToDisplay.TotalDays / totalTime.TotalDays;
            // When the displayed range equals the allowable one, Scale is 1 and the scroll
            // position is set to 0.
            c1Axis.Value = c1Axis.Scale == 1 ? 0 : ((timeAxis.MinimumDisplayValue.Value - timeAxis.MinimumAllowableDisplayValue.Value).TotalDays) / (totalTime.TotalDays * (1 - c1Axis.Scale));
        }

        /// <summary>
        /// Same as the time version, in axis units; no null guard is needed for double, but NaN
        /// bounds propagate into Scale and Value.
        /// </summary>
        public static void SetView(this Axis c1Axis, AxisDouble axis)
        {
            double totalTime = (axis.MaximumAllowableDisplayValue - axis.MinimumAllowableDisplayValue);
            double timeToDisplay = (axis.MaximumDisplayValue - axis.MinimumDisplayValue);

            // Example: allowable 0 to 100, displayed 40 to 60 gives Scale 0.2 and Value 40 / 80 =
            // 0.5.
            c1Axis.Scale = timeToDisplay / totalTime;
            c1Axis.Value = c1Axis.Scale == 1 ? 0 : (axis.MinimumDisplayValue - axis.MinimumAllowableDisplayValue) / (totalTime * (1 - c1Axis.Scale));
        }
    }
}
