/*
 * Treats two measurement records as the same reading when InstrumentTime and ChannelTypeId both
 * match. Readings taken at the same instant on different channels therefore stay distinct, while a
 * repeated reading collapses in hashed sets or Distinct.
 */
using System.Collections.Generic;

namespace Garlavia.Melmedor.DataModel.Comparers {
    public class MeasurementDataRecordComparer1 : EqualityComparer<MeasurementDataRecord> {
        public override bool Equals(MeasurementDataRecord x, MeasurementDataRecord y) {
            // The same reference, including two nulls, counts as equal before any field is read.
            if (x as object == y as object) { return true; }
            if (x as object == null || y as object == null) { return false; }

            return (x.InstrumentTime == y.InstrumentTime && x.ChannelTypeId == y.ChannelTypeId);
        }

        public override int GetHashCode(MeasurementDataRecord obj) {
            // A null record hashes to 0.
            if (obj == null) { return 0; }

            int hashMeasurementTaken = obj.InstrumentTime.GetHashCode();
            int hashChannelId = obj.ChannelTypeId.GetHashCode();

            //XOR the two hashes to create the result.
            return (hashMeasurementTaken ^ hashChannelId);
        }
    }
}
