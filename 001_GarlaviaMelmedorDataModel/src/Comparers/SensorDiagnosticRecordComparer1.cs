/*
 * Treats two sensor diagnostic records as one when RecordTime and Sensor match. Diagnostics taken
 * at the same time from different sensors stay apart, while a repeated entry collapses in hashed
 * sets or Distinct.
 */
using System.Collections.Generic;

namespace Garlavia.Melmedor.DataModel.Comparers {
    public class SensorDiagnosticRecordComparer1 : EqualityComparer<SensorDiagnosticRecord> {
        public override bool Equals(SensorDiagnosticRecord x, SensorDiagnosticRecord y) {
            // The same reference, including two nulls, counts as equal before any field is read.
            if (x as object == y as object) { return true; }
            if (x as object == null || y as object == null) { return false; }

            return (x.RecordTime == y.RecordTime && x.Sensor == y.Sensor);
        }

        public override int GetHashCode(SensorDiagnosticRecord obj) {
            // A null record hashes to 0.
            if (obj == null) { return 0; }

            int hashRecordTime = obj.RecordTime.GetHashCode();
            int hashSensor = obj.Sensor.GetHashCode();

            //XOR the two hashes to create the result.
            return (hashRecordTime ^ hashSensor);
        }
    }
}
