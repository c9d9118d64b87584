namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// Wizard page of the zero calibration in air: the sensor is taken out of the water and the user
    /// chooses how many measurements the sensor data page averages.
    /// </summary>
    public class LevelZeroViewModel : WizardPageViewModelBase
    {
        public LevelZeroViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;
            if (SetupWizardData.NumberOfSamples < 1)
            {
                SetupWizardData.NumberOfSamples = 1;
            }
        }

        private IWizardData SetupWizardData { get; set; }

        public int NumberOfSamples
        {
            get { return SetupWizardData.NumberOfSamples; }
            set
            {
                SetupWizardData.NumberOfSamples = value;
                OnPropertyChanged("NumberOfSamples");
                IsNextEnabled = IsValid();
            }
        }

        /// <summary>
        /// At least one measurement is needed.
        /// </summary>
        public override bool IsValid()
        {
            return SetupWizardData.NumberOfSamples > 0;
        }
    }
}
