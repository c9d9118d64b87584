/*
 * Calibration choices for the AV9000 wizard; ZeroCalibrationAir is the default.
 */
namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    public enum SensorCalibrationType
    {
        ZeroCalibrationAir,
        LevelAdjustFlow,
        InstrumentAccuracyCheck,
    }
}
