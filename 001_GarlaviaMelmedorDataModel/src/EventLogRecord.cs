/*
 * Holds one event log entry: an event type id and text, a language id, two data strings and a Crc,
 * with a random Id taken from a new Guid's first eight bytes.
 */
using System;

namespace Garlavia.Melmedor.DataModel
{
    public class EventLogRecord
    {
        public EventLogRecord()
        {
            Id = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
        }
        public long Id { get; set; }
        public DateTime RecordTime { get; set; }
        public short EventTypeId { get; set; }
        public string EventTypeText { get; set; }
        public short LanguageId { get; set; }
        public string EventData1 { get; set; }
        public string EventData2 { get; set; }
        public Int32 Crc { get; set; }
    }
}
