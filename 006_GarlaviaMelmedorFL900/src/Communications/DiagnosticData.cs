/*
 * Adjusts FloDar sensor readings in place. One method rescales the distance values by a factor of
 * 3 when the logger's and the user's ultrasonic unit types differ. The other derives Velocity from
 * SurfaceVelocity, using a depth-dependent multiplier for automatic rectangular setups and a flat
 * 0.95 otherwise.
 */
using System;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Garlavia.Melmedor.FL900.Programming;

namespace Garlavia.Melmedor.FL900.Communications
{
    public static class DiagnosticData
    {
        public static void PerformDistanceAdjustments(IFloDarBody sensorReading, eFloDarUSonicType loggerUSonicType, eFloDarUSonicType userUSonicType)
        {
            // Only the two mismatched pairs change the reading; matching or any other type pairs
            // leave all three distances as they were.
            if (loggerUSonicType == eFloDarUSonicType.ftSonicType && userUSonicType == eFloDarUSonicType.mSonicType)
            {
                sensorReading.Distance /= 3.0f;
                sensorReading.MinDistance /= 3.0f;
                sensorReading.MaxDistance /= 3.0f;
            }

            else if (loggerUSonicType == eFloDarUSonicType.mSonicType && userUSonicType == eFloDarUSonicType.ftSonicType)
            {
                sensorReading.Distance *= 3.0f;
                sensorReading.MinDistance *= 3.0f;
                sensorReading.MaxDistance *= 3.0f;
            }
        }

        public static void CalculateAverageVelocity(IFloDarBody sensorReading, FloDarSettings floDarSettings,
            FlowSettings flowSettings)
        {
            var velocity = Math.Abs(sensorReading.SurfaceVelocity);

            if (floDarSettings.VelocityMethod == eFloDarVelocityMethod.vmAutomatic
                && flowSettings.PrimaryDeviceId == PrimaryDevice.PrimaryDeviceType.kRectangular)
            {
                // determine depth

                float usonicDepth = sensorReading.Level;

                // At or above PrimaryDeviceArgumentValue1 the level is scaled by 0.99, so a level
                // equal to that value gives a relative depth of 0.99, not 1.
                if (usonicDepth >= flowSettings.PrimaryDeviceArgumentValue1)
                {
                    usonicDepth *= 0.99f;
                }

                // calc relative depth

                float relativeDepth = (usonicDepth / flowSettings.PrimaryDeviceArgumentValue1);


                // The multiplier is a sixth-degree polynomial in relative depth plus a term that
                // shrinks as PrimaryDeviceArgumentValue1 grows; a zero argument value makes the
                // float division above give infinity or NaN instead of throwing.
                double velocityMultiplier = (Math.Pow(relativeDepth, 6) * -0.0031000000890344381) +
                                            (Math.Pow(relativeDepth, 5) * -0.031099999323487282) +
                                            Math.Pow(relativeDepth, 4) * -1.2368999719619751 +
                                            Math.Pow(relativeDepth, 3) * 3.4154000282287598 +
                                            Math.Pow(relativeDepth, 2) * -3.1382999420166016 +
                                            relativeDepth * 1.362f +
                                            (8.364 / (Math.Pow((flowSettings.PrimaryDeviceArgumentValue1 + 5.0), 1.5)) + 0.635);

                // The product is rounded to float precision before it replaces velocity.
                velocityMultiplier = Convert.ToSingle(velocity*velocityMultiplier);

                velocity = (float)velocityMultiplier;
            }
            else
            {
                velocity *= 0.95f;
            }

            // Velocity is stored as a non-negative magnitude, whatever the sign of SurfaceVelocity
            // or the multiplier.
            sensorReading.Velocity = Math.Abs(velocity);
        }

    }
}
