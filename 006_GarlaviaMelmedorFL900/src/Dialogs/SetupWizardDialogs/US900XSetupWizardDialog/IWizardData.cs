/*
 * Values shared across the US900X setup wizard: the port number, separate source and wizard
 * programming data objects, a sample count, the height measurement method, user-entered level and
 * average velocity, and sensor level, velocity and surcharge level readings. CopyProgrammingData
 * moves settings between two data objects.
 */
using Garlavia.Melmedor.FL900.Programming;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    public interface IWizardData
    {
        byte PortNumber { get; }
        IProgrammingData SourceProgrammingData { get; }
        IProgrammingData WizardProgrammingData { get; }

        int NumberOfSamples { get; set; }

        /// <summary>
        /// Resolves to the US900X namespace's own SensorHeightMeasurementMethodType, not the FloDar
        /// one.
        /// </summary>
        SensorHeightMeasurementMethodType MeasurementMethod { get; set; }

        float UserMeasuredLevel { get; set; }

        float UserAverageVelocity { get; set; }

        float SensorLevel { get; set; }

        float SensorVelocity { get; set; }

        float SensorSurchargeLevel { get; set; }

        void CopyProgrammingData(IProgrammingData source, IProgrammingData target);
    }
}
