/*
 * Adjusts one FloDar sensor reading in place and returns nothing, so callers see the new values on
 * the same IFloDarRecordBody they passed in. PerformDistanceAdjustments rescales the distance
 * fields when the logger's ultrasonic type and the user's type are SONARRANGER and MAXSONAR in
 * either order. CalculateAverageVelocity derives Velocity from the recorded surface velocity.
 */
using System;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.PrimaryDevice;

using Modbus.Garlavia.FS950.ProgramSettings;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.FileLog;

namespace Garlavia.Melmedor.FS950.Communications
{
    public static class DiagnosticData
    {
        /// <summary>
        /// Only the two mismatched pairs rescale. Equal types, or any other pairing, leave all
        /// three distances unchanged. For example, with logger SONARRANGER and user MAXSONAR, a
        /// Distance of 30 becomes 10, and the reverse pairing turns 10 back into 30.
        /// </summary>
        public static void PerformDistanceAdjustments(IFloDarRecordBody sensorReading,
            FloDarUltrasonicSensorType loggerUSonicType, FloDarUltrasonicSensorType userUSonicType)
        {
            if ((loggerUSonicType == FloDarUltrasonicSensorType.SONARRANGER) && (userUSonicType == FloDarUltrasonicSensorType.MAXSONAR))
            {
                sensorReading.Distance /= 3.0f;
                sensorReading.MinimumDistance /= 3.0f;
                sensorReading.MaximumDistance /= 3.0f;
            }
            else if ((loggerUSonicType == FloDarUltrasonicSensorType.MAXSONAR) && (userUSonicType == FloDarUltrasonicSensorType.SONARRANGER))
                
            {
                sensorReading.Distance *= 3.0f;
                sensorReading.MinimumDistance *= 3.0f;
                sensorReading.MaximumDistance *= 3.0f;
            }
        }

        /// <summary>
        /// Velocity is the surface speed times a factor. For the Efficiency method on a flume, the
        /// factor is a polynomial in the head ratio plus a term in PrimaryDeviceArgumentValue1. In
        /// every other case it is a flat 0.95, so a surface velocity of -2.0 gives 1.9.
        /// </summary>
        public static void CalculateAverageVelocity(IFloDarRecordBody sensorReading, FloDarSettings floDarSettings, FlowSettings flowSettings)
        {
            // fRecord.SurfaceVelocity is recorded as the opposite sign of the velocity, so we need
            // to correct it.
            float fAvgVelocity = Math.Abs(sensorReading.SurfaceVelocity);
            if (floDarSettings.VelocityMethod == FloDarVelocityMethodType.Efficiency && flowSettings.PrimaryDeviceId == PrimaryDeviceType.FLUMES)
            {
                // Reduce the head to 0.99 of its value, if the Head is not less than the Throat Width.
                var fHead = sensorReading.Level;
                if (fHead >= flowSettings.PrimaryDeviceArgumentValue1)
                {
                    fHead *= 0.99f;
                }

                // Example: a Level of 10 with an argument of 8 is first cut to 9.9, which gives a
                // ratio of 1.2375.
                var ratio = fHead / flowSettings.PrimaryDeviceArgumentValue1;

                var dFlumeFactor = (Math.Pow(ratio, 6.0)  * -.0031f +
                                   Math.Pow(ratio, 5.0)  * -.0311f +
                                   Math.Pow(ratio, 4.0)  * -1.2369f +
                                   Math.Pow(ratio, 3.0)  * 3.4154f +
                                   Math.Pow(ratio, 2.0)  * -3.1383f +
                                   ratio * 1.362f +
                                   (8.364 / Math.Pow((flowSettings.PrimaryDeviceArgumentValue1 + 5.0), 1.5) + 0.635));

                fAvgVelocity = Convert.ToSingle(fAvgVelocity * dFlumeFactor);
            }
            else
            {
                fAvgVelocity = fAvgVelocity * 0.95f;
            }
            // The second Math.Abs keeps the stored Velocity non-negative even if the flume factor
            // comes out negative.
            sensorReading.Velocity = Math.Abs(fAvgVelocity);
        }
     }
}
