namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    using DataModel;
    using DataModel.Converters;
    
    /// <summary>
    /// Simple data-container.
    /// </summary>
    public class FFTDataRecord
    {
        public FFTDataRecord(float frequency, float velocityFps, MeasurementUnitType userVelocityUnit)
        {
            this.Frequency = frequency;
            this.VelocityFps = velocityFps;
            this.UserVelocityUnit = userVelocityUnit;

            // convert to user unit.
            this.UserVelocity = (float)DataConverter.Convert(velocityFps,
                MeasurementUnitType.FootPerSecond, userVelocityUnit);
        }

        public float Frequency { get; private set; }

        public MeasurementUnitType UserVelocityUnit { get; private set; }

        public float VelocityFps { get; private set; }

        public float UserVelocity { get; private set; }
    }
}
