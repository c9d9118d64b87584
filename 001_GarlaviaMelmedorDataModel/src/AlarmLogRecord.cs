/*
 * Holds one alarm log entry as plain properties, with optional trigger, association, measurement
 * value and unit ids.
 */
using System;

namespace Garlavia.Melmedor.DataModel
{
    public class AlarmLogRecord
    {
        public AlarmLogRecord()
        {
            // Id is the first eight bytes of a new Guid read as a long, so it is random and may be
            // negative.
            Id = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
        }
        public long Id { get; set; }
        public DateTime RecordTime { get; set; }
        public short AlarmState { get; set; }
        public short AlarmSource { get; set; }
        public short? AlarmTrigger { get; set; }
        public short? AlarmAssociation { get; set; }
        public float? MeasurementValue { get; set; }
        public short? BaseUnitId { get; set; }
        public short? UserUnitId { get; set; }
        public Int32 Crc { get; set; }
    }
}
