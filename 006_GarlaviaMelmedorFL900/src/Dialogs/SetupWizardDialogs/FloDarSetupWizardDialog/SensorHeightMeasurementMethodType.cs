/*
 * Two ways of measuring sensor height for the FloDar wizard; DirectMeasurement is default.
 */
namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    public enum SensorHeightMeasurementMethodType    
    {
        DirectMeasurement,
        IndirectMeasurement,
    }
}
