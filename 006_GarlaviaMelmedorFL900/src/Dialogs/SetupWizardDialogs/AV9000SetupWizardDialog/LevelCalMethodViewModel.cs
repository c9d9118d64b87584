namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// Wizard page on which the user chooses how the level is calibrated: a zero calibration in
    /// air, or an adjustment of the level against a measured level in flow. The wizard picks the
    /// following pages from this choice.
    /// </summary>
    public class LevelCalMethodViewModel : WizardPageViewModelBase
    {
        public LevelCalMethodViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;
        }

        private IWizardData SetupWizardData { get; set; }

        public bool IsZeroCalibrationAir
        {
            get { return SetupWizardData.CalibrationType == SensorCalibrationType.ZeroCalibrationAir; }
            set
            {
                if (!value) return;
                SetupWizardData.CalibrationType = SensorCalibrationType.ZeroCalibrationAir;
                OnPropertyChanged(null);
            }
        }

        public bool IsLevelAdjustFlow
        {
            get { return SetupWizardData.CalibrationType == SensorCalibrationType.LevelAdjustFlow; }
            set
            {
                if (!value) return;
                SetupWizardData.CalibrationType = SensorCalibrationType.LevelAdjustFlow;
                OnPropertyChanged(null);
            }
        }

        public override bool IsValid()
        {
            return true;
        }
    }
}
