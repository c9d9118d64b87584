using System;
using System.Collections.Generic;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;

namespace FSDataDesktop.Reports.DataReports
{
    /// <summary>
    /// TimeSeries
    ///  - Models a time series as a set of observation intervals
    ///  - Observation intervals are modeled as adjacent Lists in the class Segment keyed by the start
    ///    time of the interval with a value of the observed value for the interval
    /// </summary>
    public class TimeSeries
    {
        /// <summary>
        /// Largest gap allowed between neighbouring observations within a segment. A larger gap
        /// begins a new segment, and no weight or area is counted across the gap.
        /// </summary>
        private TimeSpan MissingInterval { get; set; }
// ReSharper disable once InconsistentNaming
        private IList<IList<KeyValuePair<DateTime, double>>> Segments = new List<IList<KeyValuePair<DateTime, double>>>();

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="rows">collection of rows (sorted by instrument time) to use to create the time series</param>
        /// <param name="timeColumnName">name of the column to use as the time index</param>
        /// <param name="yColumnName">name of the column to use as the observation</param>
        /// <param name="missingInterval">anything more, in time, than this between adjacent observations is a segment boudary</param>
        public TimeSeries(IEnumerable<MeasurementsRecord> rows, string timeColumnName, string yColumnName, TimeSpan missingInterval)
        {
            if(rows == null) throw new ArgumentNullException("rows");
            if (string.IsNullOrEmpty(timeColumnName)) throw new ArgumentNullException("timeColumnName");
            if (string.IsNullOrEmpty(yColumnName)) throw new ArgumentNullException("yColumnName");

            MissingInterval = missingInterval;
            BuildTimeSeriesSegments(rows, timeColumnName, yColumnName);
        }

        private void BuildTimeSeriesSegments(IEnumerable<MeasurementsRecord> rows, string timeColumnName, string yColumnName)
        {
            var lastTimeStamp = DateTime.MinValue;
            // There is always at least one segment, possibly empty, so Segments[Count - 1] is
            // valid even when there are no rows.
            Segments.Add(new List<KeyValuePair<DateTime, double>>());

            // An empty input leaves a single empty segment. Every statistic then gives its
            // starting value.
            if ((rows as IList<MeasurementsRecord> ?? rows.ToList()).Count == 0) return;

            foreach (var row in rows)
            {
                // The cast fails if the channel has a null value, and the indexer fails if the key
                // is missing.
                var currPair = new KeyValuePair<DateTime, double>(row.InstrumentTime, (double)row.Measurements[yColumnName]);

                if (Segments[Segments.Count - 1].Count == 0)
                {
                    Segments[Segments.Count - 1].Add(currPair);
                    lastTimeStamp = currPair.Key;
                }
                else
                {
                    var lastPair = Segments[Segments.Count - 1][Segments[Segments.Count - 1].Count - 1];
                    // Example: with a 15-minute limit, readings at 10:00, 10:10 and 10:40 make the
                    // segments [10:00, 10:10] and [10:40].
                    if ((currPair.Key - lastPair.Key) > MissingInterval) Segments.Add(new List<KeyValuePair<DateTime, double>>());

                    // The ordering check runs after the gap check, and equal timestamps are
                    // accepted. Rows going backward throw, but the segment added just before the
                    // throw remains.
                    if (lastTimeStamp > currPair.Key) throw new ArgumentException("rows not ordered");
                    Segments[Segments.Count - 1].Add(currPair);
                    lastTimeStamp = currPair.Key;
                }
            }
        }

        /// <summary>
        /// CalculateWeightedAverage 
        ///  - compute the weighted average for the time interval given
        ///  - weights are the width (in time) of the observation interval
        ///  - the interval is defined as intervalStart &lt; interval &lt;= intervalEnd
        /// </summary>
        /// <param name="intervalStart">start of the interval</param>
        /// <param name="intervalEnd">end of the interval</param>
        /// <returns>weighted average data value</returns>
        public double CalculateWeightedAverage(DateTime intervalStart, DateTime intervalEnd)
        {
            if (intervalStart > intervalEnd) throw new ArgumentException("intervalStart > intervalEnd");

            var index = double.NaN;
            var weights = 0.0;
            var observationWeighted = 0.0;

            foreach (var segment in Segments)
            {
                // A segment with one point has no interval to weight, so it contributes nothing.
                if (segment.Count <= 1) continue;
                for (var idx = 0; idx < segment.Count - 1; idx++)
                {
                    if (segment[idx].Key >= intervalEnd) break;
                    // Each observation holds until the next one in its segment (step function).
                    // Example: 5 at 10:00 and 7 at 10:10, asked about 10:05 to 10:20, gives 5
                    // minutes of weight for the value 5. The last point of a segment is not
                    // counted.
                    var subIntervalWidth = CalculateEffectiveSubIntervalWidth(intervalStart, intervalEnd, segment[idx].Key, segment[idx + 1].Key).TotalMinutes;

                    if (subIntervalWidth > 0)
                    {
                        weights += subIntervalWidth;
                        observationWeighted += subIntervalWidth * segment[idx].Value;
                    }
                }
            }
            // Gives NaN if no observation interval overlaps the requested range.
            if (weights > 0) index = observationWeighted / weights;
            return index;
        }

        /// <summary>
        /// CalculateMaximum
        ///  - find the maximum value and its timestamp for the interval given
        ///  - the interval is defined as intervalStart &lt;= interval &lt; intervalEnd
        /// </summary>
        /// <param name="intervalStart">start of the interval</param>
        /// <param name="intervalEnd">end of the interval</param>
        /// <param name="maximum">maximum value of observations in the interval</param>
        /// <param name="maximumDateTime">timestamp of maximum</param>
        public void CalculateMaximum(DateTime intervalStart, DateTime intervalEnd, out double maximum, out DateTime maximumDateTime)
        {
            if (intervalStart > intervalEnd) throw new ArgumentException("intervalStart > intervalEnd");

            // If no observation falls in the range, maximum stays at double.MinValue and its
            // timestamp stays at DateTime.MinValue.
            maximum = double.MinValue;
            maximumDateTime = DateTime.MinValue;
            foreach (var segment in Segments)
            {
                foreach (var observation in segment)
                {
                    // The equality check lets a point at intervalStart count even when start and
                    // end are equal.
                    if (observation.Key == intervalStart || 
                        (observation.Key >= intervalStart && observation.Key < intervalEnd))
                    {
                        if (observation.Value > maximum)
                        {
                            maximum = observation.Value;
                            maximumDateTime = observation.Key;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CalculateMinimum
        ///  - find the minimum and its timestamp in the time interval given
        ///  - the interval is defined as intervalStart &lt;= interval &lt; intervalEnd
        /// </summary>
        /// <param name="intervalStart">start of the interval</param>
        /// <param name="intervalEnd">end of the interval</param>
        /// <param name="minimum">minimum value of observations in the interval</param>
        /// <param name="minimumDateTime">timestamp of minimum</param>
        public void CalculateMinimum(DateTime intervalStart, DateTime intervalEnd, out double minimum, out DateTime minimumDateTime)
        {
            if (intervalStart > intervalEnd) throw new ArgumentException("intervalStart > intervalEnd");

            // If no observation falls in the range, minimum stays at double.MaxValue and its
            // timestamp stays at DateTime.MaxValue.
            minimum = double.MaxValue;
            minimumDateTime = DateTime.MaxValue;
            foreach (var segment in Segments)
            {
                foreach (KeyValuePair<DateTime, double> observation in segment)
                {
                    if (observation.Key == intervalStart ||
                        (observation.Key >= intervalStart && observation.Key < intervalEnd))
                    {
                        if (observation.Value < minimum)
                        {
                            minimum = observation.Value;
                            minimumDateTime = observation.Key;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns how much of the sub-interval lies inside the interval, or zero if they do not
        /// overlap. Branches are tried in order, so the first one that matches decides the result.
        /// </summary>
        private TimeSpan CalculateEffectiveSubIntervalWidth(DateTime intervalStart, DateTime intervalEnd, DateTime subIntervalStart, DateTime subIntervalEnd)
        {
            if(intervalStart > intervalEnd) throw new ArgumentException("intervalStart > intervalEnd");
            if(subIntervalStart > subIntervalEnd) throw new ArgumentException("subIntervalStart > subIntervalEnd");

            var width = new TimeSpan(0);

            if (subIntervalStart <= intervalStart && subIntervalEnd >= intervalStart && subIntervalEnd <= intervalEnd)
                width = subIntervalEnd - intervalStart;

            else if (subIntervalStart <= intervalStart && subIntervalEnd >= intervalEnd) width = intervalEnd - intervalStart;

            else if (subIntervalStart >= intervalStart && subIntervalStart <= intervalEnd && 
                subIntervalEnd >= intervalStart && subIntervalEnd <= intervalEnd)
                width = subIntervalEnd - subIntervalStart;

            else if (subIntervalStart >= intervalStart && subIntervalStart <= intervalEnd && subIntervalEnd >= intervalEnd) width = intervalEnd - subIntervalStart;

            return width;
        }

        /// <summary>
        /// Integrate - calculate the integral of the value vs. time
        /// </summary>
        /// <param name="intervalStart">start of the interval</param>
        /// <param name="intervalEnd">end of the interval</param>
        /// <returns>integral</returns>
        public double Integrate(DateTime intervalStart, DateTime intervalEnd)
        {
            // Adds up value times minutes over the same step-function intervals as the weighted
            // average. Example: 2 held for 30 minutes gives 60. The result is 0 when nothing
            // overlaps.
            if (intervalStart > intervalEnd) throw new ArgumentException("intervalStart > intervalEnd");
            var dataIntegral = 0.0;

            foreach (var segment in Segments)
            {
                if (segment.Count <= 1) continue;
                for (var idx = 0; idx < segment.Count - 1; idx++)
                {
                    if (segment[idx].Key >= intervalEnd) break;
                    var subIntervalWidth = CalculateEffectiveSubIntervalWidth(intervalStart, intervalEnd, segment[idx].Key, segment[idx + 1].Key).TotalMinutes;

                    if (subIntervalWidth > 0)
                    {
                        dataIntegral += subIntervalWidth * segment[idx].Value;
                    }
                }
            }
            return dataIntegral;
        }
    }
}
