/*
 * Holds one level measurement: its sequence number and its raw level in inches. Both are set only
 * by the constructor and are read-only from outside the class.
 */
namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    public class MeasurementRecord
    {
        public MeasurementRecord(int measurementNumber, float rawLevelInches)
        {
            MeasurementNumber = measurementNumber;
            RawLevelInches = rawLevelInches;
        }

        public int MeasurementNumber { get; private set; }
        public float RawLevelInches { get; private set; }
    }
}
