/*
 * Holds one sample log entry: sample type id and text, language, sample and bottle numbers,
 * program name, an optional VolumeMl and a Crc, under a random Guid-derived Id.
 */
using System;

namespace Garlavia.Melmedor.DataModel
{
    public class SampleLogRecord
    {
        public SampleLogRecord()
        {
            Id = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
        }
        public long Id { get; set; }
        public DateTime RecordTime { get; set; }
        public short SampleTypeId { get; set; }
        public string SampleTypeText { get; set; }
        public short LanguageId { get; set; }
        public int SampleNumber { get; set; }
        public short BottleNumber { get; set; }
        public string CustomProgramName { get; set; }
        public UInt32? VolumeMl { get; set; }
        public Int32 Crc { get; set; }
    }
}
