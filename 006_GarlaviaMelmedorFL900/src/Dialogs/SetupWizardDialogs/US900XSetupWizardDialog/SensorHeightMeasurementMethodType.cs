/*
 * Same two choices as the FloDar enum, but a separate type used by the US900X wizard data.
 */
namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    public enum SensorHeightMeasurementMethodType    
    {
        DirectMeasurement,
        IndirectMeasurement,
    }
}
