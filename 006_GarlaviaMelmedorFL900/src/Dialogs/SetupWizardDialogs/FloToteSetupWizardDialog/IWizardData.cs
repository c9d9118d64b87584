/*
 * Values shared across the FloTote setup wizard: the port number, separate source and wizard
 * programming data objects, a sample count, user-measured level and average velocity, and the
 * sensor's raw level and point velocity. CopyProgrammingData moves settings between two
 * programming data objects.
 */
using Garlavia.Melmedor.FL900.Programming;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public interface IWizardData
    {
        byte PortNumber { get; }
        IProgrammingData SourceProgrammingData { get; }
        IProgrammingData WizardProgrammingData { get; }

        int NumberOfSamples { get; set; }

        float UserMeasuredLevel { get; set; }

        float UserAverageVelocity { get; set; }

        float SensorRawLevel { get; set; }

        float SensorPointVelocity { get; set; }

        void CopyProgrammingData(IProgrammingData source, IProgrammingData target);
    }
}
