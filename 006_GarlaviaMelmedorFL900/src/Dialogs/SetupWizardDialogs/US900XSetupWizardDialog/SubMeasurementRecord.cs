using Garlavia.Melmedor.DataModel;
namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// An immutable record of one numbered distance reading and the unit chosen for display. The
    /// base unit is always inches.
    /// </summary>
    public class SubMeasurementRecord
    {

        public SubMeasurementRecord(int measurementNumber, float distanceInches, MeasurementUnitType userDistanceUnit)
        {
            MeasurementNumber = measurementNumber;
            DistanceInches = distanceInches;
            UserDistanceUnit = userDistanceUnit;
        }

        public int MeasurementNumber { get; private set; }

        public MeasurementUnitType BaseDistanceUnit
        {
            get { return MeasurementUnitType.Inches; }
        }

        public MeasurementUnitType UserDistanceUnit { get; private set; }
        public float DistanceInches { get; private set; }

    

    }
}
