/*
 * Holds a measurement number and its pH reading, both set in the constructor and read-only to
 * other code.
 */
namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    public class PHSubMeasurementRecord
    {
        public PHSubMeasurementRecord(int measurementNumber, float pHValue)
        {
            MeasurementNumber = measurementNumber;
            this.pHValue = pHValue;
        }

        public int MeasurementNumber { get; private set; }

        public float pHValue { get; private set; }
    }
}
