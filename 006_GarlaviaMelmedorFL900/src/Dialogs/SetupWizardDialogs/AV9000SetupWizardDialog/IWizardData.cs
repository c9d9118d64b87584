/*
 * Values shared across the AV9000 setup wizard: the port number, separate source and wizard
 * programming data objects, the chosen calibration type, a sample count, and the user-measured and
 * calculated levels. CopyProgrammingData moves settings between two programming data objects.
 */
using Garlavia.Melmedor.FL900.Programming;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    public interface IWizardData
    {
        byte PortNumber { get; }
        IProgrammingData SourceProgrammingData { get; }
        IProgrammingData WizardProgrammingData { get; }

        SensorCalibrationType CalibrationType { get; set; }

        int NumberOfSamples { get; set; }

        float UserMeasuredLevel { get; set; }

        float CalculatedLevel { get; set; }

        void CopyProgrammingData(IProgrammingData source, IProgrammingData target);
    }
}
