/*
 * Finds the earliest and latest timestamps a Site holds for the data set picked by a
 * CurrentSelectionsContextsEnum value. GetEarliest and GetLatest mirror each other. For
 * Measurement they take the minimum or maximum InstrumentTime of MeasurementData. For Log they
 * reduce each of four log collections to its own minimum or maximum RecordTime, then reduce those
 * four partial results to one. Null or empty collections contribute null, and any other context
 * returns null, so callers must be ready for a missing bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Properties = Garlavia.Melmedor.Infrastructure.Properties;
using System.Windows.Forms;
using System.Windows;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Holds extension methods called directly on a Site, for example site.GetEarliest(context).
    /// </summary>
    public static class SiteExtensions
    {

        /// <summary>
        /// Gets the earliest (minimum) date (time) within a particular context 
        /// for this <see cref="DataModel.Site"/>.
        /// </summary>
        /// <returns>The earliest (minimum) date (time) within the data for 
        /// this <see cref="DataModel.Site"/> for a particular context.</returns>
        public static DateTime? GetEarliest(this Site s, CurrentSelectionsContextsEnum context)
        {

            // Only Measurement and Log produce a value; every other member of the enum goes to
            // default and yields null.
            switch (context)
            {

                case CurrentSelectionsContextsEnum.Measurement:
                    {

                        DateTime? dateTime = null;

                        // MeasurementData is read without a null check, so this branch needs the
                        // collection to exist; the Count guard keeps Min off an empty sequence,
                        // which throws for a non-nullable selector, and leaves the result null
                        // instead.
                        if (s.MeasurementData.Count > 0)
                        {
                            dateTime = s.MeasurementData.Min(
                                item => item.InstrumentTime
                                );
                        }

                        return dateTime;
                    }

                case CurrentSelectionsContextsEnum.Log:
                    {

                        // One slot per log collection; a slot stays null when its collection is
                        // null or empty, so that log simply drops out of the final reduction.
                        DateTime? eventLogDateTime = null;

                        DateTime? sensorDiagLogDateTime = null;

                        DateTime? alarmLogDateTime = null;

                        DateTime? deviceLogrDateTime = null;

                        if (s.EventLogData != null
                            && s.EventLogData.Count > 0)
                        {
                            eventLogDateTime = s.EventLogData.Min(
                                item => item.RecordTime
                                );
                        }

                        if (s.SensorDiagnosticData != null
                            && s.SensorDiagnosticData != null
                            && s.SensorDiagnosticData.Count > 0)
                        {
                            sensorDiagLogDateTime = s.SensorDiagnosticData.Min(
                                item => item.RecordTime
                                );
                        }

                        if (s.AlarmLogData != null
                            && s.AlarmLogData.Count > 0)
                        {
                            alarmLogDateTime = s.AlarmLogData.Min(
                                item => item.RecordTime
                                );
                        }

                        // The minimum RecordTime of SampleLogData goes into deviceLogrDateTime,
                        // the fourth slot.
                        if (s.SampleLogData != null
                            && s.SampleLogData.Count > 0)
                        {
                            deviceLogrDateTime = s.SampleLogData.Min(
                                item => item.RecordTime
                                );
                        }

                        // Enumerable.Min over DateTime? skips null entries and returns null only
                        // when all four are null. For example, event log earliest 10:00, alarm log
                        // earliest 09:30 and the other two empty give {10:00, null, 09:30, null},
                        // whose minimum is 09:30.
                        return new List<DateTime?>
                            {
                                eventLogDateTime,
                                sensorDiagLogDateTime,
                                alarmLogDateTime,
                                deviceLogrDateTime
                            }.Min();

                    }

                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Gets the latest (maximum) date (time) within a particular context 
        /// for this <see cref="DataModel.Site"/>.
        /// </summary>
        /// <returns>The latest (maximum) date (time) within the data for 
        /// this <see cref="DataModel.Site"/> for a particular context.</returns>
        public static DateTime? GetLatest(this Site s, CurrentSelectionsContextsEnum context)
        {

            switch (context)
            {

                case CurrentSelectionsContextsEnum.Measurement:
                    {

                        DateTime? dateTime = null;

                        // Same precondition as in GetEarliest: MeasurementData must be non-null,
                        // and an empty collection leaves the result null rather than calling Max.
                        if (s.MeasurementData.Count > 0)
                        {
                            dateTime = s.MeasurementData.Max(
                                item => item.InstrumentTime
                                );
                        }

                        return dateTime;
                    }

                case CurrentSelectionsContextsEnum.Log:
                    {

                        // Four slots filled the same way as in GetEarliest, each holding its
                        // collection's latest RecordTime or null.
                        DateTime? eventLogDateTime = null;

                        DateTime? sensorDiagLogDateTime = null;

                        DateTime? alarmLogDateTime = null;

                        DateTime? deviceLogrDateTime = null;

                        if (s.EventLogData != null
                            && s.EventLogData.Count > 0)
                        {
                            eventLogDateTime = s.EventLogData.Max(
                                item => item.RecordTime
                                );
                        }

                        if (s.SensorDiagnosticData != null
                            && s.SensorDiagnosticData.Count > 0)
                        {
                            sensorDiagLogDateTime = s.SensorDiagnosticData.Max(
                                item => item.RecordTime
                                );
                        }

                        if (s.AlarmLogData != null
                            && s.AlarmLogData.Count > 0)
                        {
                            alarmLogDateTime = s.AlarmLogData.Max(
                                item => item.RecordTime
                                );
                        }

                        if (s.SampleLogData != null
                            && s.SampleLogData.Count > 0)
                        {
                            deviceLogrDateTime = s.SampleLogData.Max(
                                item => item.RecordTime
                                );
                        }

                        // Max also ignores nulls: {18:00, 17:45, null, null} gives 18:00, while a
                        // Site whose four logs are all null or empty gives null.
                        return new List<DateTime?>
                            {
                                eventLogDateTime,
                                sensorDiagLogDateTime,
                                alarmLogDateTime,
                                deviceLogrDateTime
                            }.Max();

                    }

                // Any context other than Measurement or Log has no latest time and returns null.
                default:
                    {
                        return null;
                    }

            }
        }
    }

}
