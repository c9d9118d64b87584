using Garlavia.Melmedor.FL900.Programming;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// The FloTote wizard data (a separate ProgrammingData the wizard edits, copied back on Finish)
    /// with the AV9000 calibration values; the AV9000 wizard shares the FloTote primary device page.
    /// </summary>
    public class WizardData : FloToteSetupWizardDialog.WizardData, IWizardData
    {
        public WizardData(IProgrammingData sourceProgrammingData, byte portNumber)
            : base(sourceProgrammingData, portNumber)
        {
        }

        public SensorCalibrationType CalibrationType { get; set; }

        public float CalculatedLevel { get; set; }
    }
}
