/*
 * Treats two alarm log records as the same entry when their RecordTime and Crc match, whatever
 * their other fields hold, so repeats collapse in hashed sets or Distinct.
 */
using System.Collections.Generic;

namespace Garlavia.Melmedor.DataModel.Comparers {
    public class AlarmLogRecordComparer1 : EqualityComparer<AlarmLogRecord> {
        public override bool Equals(AlarmLogRecord x, AlarmLogRecord y) {
            // The same reference, including two nulls, counts as equal before any field is read.
            if (x as object == y as object) { return true; }
            if (x as object == null || y as object == null) { return false; }

            return (x.RecordTime == y.RecordTime && x.Crc == y.Crc);
        }

        public override int GetHashCode(AlarmLogRecord obj) {
            // A null record hashes to 0.
            if (obj == null) { return 0; }

            int hashRecordTime  = obj.RecordTime.GetHashCode();
            int hashCRC         = obj.Crc.GetHashCode();

            //XOR the two hashes to create the result.
            return (hashRecordTime ^ hashCRC);
        }
    }
}
