/*
 * Stores one frequency point with its velocity, kept in feet per second and also converted once,
 * at construction, into the caller's chosen unit.
 */
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    public class FFTDataRecord
    {
        public FFTDataRecord(float frequency, float velocityFps, MeasurementUnitType userVelocityUnit)
        {
            Frequency = frequency;
            VelocityFps = velocityFps;
            UserVelocityUnit = userVelocityUnit;
            // Computed once here; all setters are private, so the two velocities cannot drift
            // apart later.
            UserVelocity = (float)DataConverter.Convert(velocityFps, MeasurementUnitType.FeetPerSecond, userVelocityUnit);
        }

        public float Frequency { get; private set; }

        public MeasurementUnitType UserVelocityUnit { get; private set; }

        public float VelocityFps { get; private set; }

        public float UserVelocity { get; private set; }
    }
}
