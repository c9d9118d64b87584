/*
 * Scales distances by the ratio of two linear temperature terms, 0.586 * T + 331.9, current over
 * base. CompensateDistance multiplies by it and UncompensateDistance divides, so each undoes the
 * other. Base 20 and current 30 give 349.48 / 343.62, about 1.0171.
 */
namespace Garlavia.Melmedor.Infrastructure.Sensor
{
    public static class TemperatureCompensation
    {
        private const double AirTempCompX = 0.586;
        private const double AirTempCompB = 331.9;

        public static double CompensateDistance(double distance, double baseTemperature, double currentTemperature)
        {
            double offset = ((currentTemperature * AirTempCompX + AirTempCompB) / (baseTemperature * AirTempCompX + AirTempCompB));
            double newDist = distance * offset;
            return newDist;
        }

        public static double UncompensateDistance(double distance, double baseTemperature, double currentTemperature)
        {
            double offset = ((currentTemperature * AirTempCompX + AirTempCompB) / (baseTemperature * AirTempCompX + AirTempCompB));
            double originalDist = distance / offset;
            return originalDist;
        }
    }
}
