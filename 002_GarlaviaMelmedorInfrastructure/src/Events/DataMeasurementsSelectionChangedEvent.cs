/*
 * A Prism event whose payload carries an optional time range and a code telling which view changed
 * the measurement selection.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace Garlavia.Melmedor.Infrastructure.Events
{
    public class DataMeasurementsSelectionChangedEvent : CompositePresentationEvent<DataMeasurementsSelectionInfo>
    {
    }

    public class DataMeasurementsSelectionInfo
    {
        /// <summary>
        /// Codes for ChangeSource; SourceType.DataSpreadSheet is an alias for the tabular value 1.
        /// </summary>
        public const Int32 SourceGraphView = 0;
        public const Int32 SourceTabularView = 1;

        /// <summary>
        /// The sources under the names the data views use.
        /// </summary>
        public static class SourceType
        {
            public const Int32 DataSpreadSheet = SourceTabularView;
        }

        /// <summary>
        /// Either bound may be null; the fields are readonly, so a payload cannot change after it
        /// is published.
        /// </summary>
        public readonly DateTime? StartTime;
        public readonly DateTime? EndTime;
        public readonly Int32 ChangeSource;

        public DataMeasurementsSelectionInfo(DateTime? startTime, DateTime? endTime, Int32 changeSource)
        {
            StartTime = startTime;
            EndTime = endTime;
            ChangeSource = changeSource;
        }
    }
}
