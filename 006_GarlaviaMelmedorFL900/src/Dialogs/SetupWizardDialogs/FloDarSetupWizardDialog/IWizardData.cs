/*
 * Values shared across the FloDar setup wizard: the port number, separate source and wizard
 * programming data objects, a sample count, the height measurement method, user-entered level and
 * average velocity, sensor distance, level, velocity and surcharge level readings, and a velocity
 * profile method. CopyProgrammingData moves settings between two programming data objects.
 */
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Programming;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    public interface IWizardData
    {
        byte PortNumber { get; }
        IProgrammingData SourceProgrammingData { get; }
        IProgrammingData WizardProgrammingData { get; }

        int NumberOfSamples { get; set; }

        /// <summary>
        /// This type is the FloDar namespace's own enum, distinct from the US900X one.
        /// </summary>
        SensorHeightMeasurementMethodType MeasurementMethod { get; set; }

        float UserMeasuredLevel { get; set; }

        float UserAverageVelocity { get; set; }

        float SensorDistance { get; set; }

        float SensorLevel { get; set; }

        float SensorVelocity { get; set; }

        float SensorSurchargeLevel { get; set; }

        ProfileMethodType UserVelocityProfileMethod { get; set; }

        void CopyProgrammingData(IProgrammingData source, IProgrammingData target);
    }
}
