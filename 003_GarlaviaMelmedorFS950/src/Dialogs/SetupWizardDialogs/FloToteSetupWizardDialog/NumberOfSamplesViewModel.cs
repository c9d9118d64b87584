/*
 * Backs the wizard page where the user picks how many samples to collect, from 1 to 3, and shows
 * an estimated collection time that follows the choice. The selection stays local until IsValid
 * copies it into the shared wizard data.
 */
using System.Collections.Generic;
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public class NumberOfSamplesViewModel : WizardPageViewModelBase
    {
        public NumberOfSamplesViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;
        }

        private IWizardData SetupWizardData { get; set; }

        private readonly List<int> _numberOfSamplesList = new List<int>{ 1, 2, 3 }; 
        public IList<int> NumberOfSamplesList { get { return _numberOfSamplesList; } }
        
        private int _selectedNumberOfSamples = 1;
        public int SelectedNumberOfSamples
        {
            get { return _selectedNumberOfSamples; }
            set
            {
                if (_selectedNumberOfSamples == value)
                    return;

                _selectedNumberOfSamples = value;
                OnPropertyChanged("SelectedNumberOfSamples");
                OnPropertyChanged("EstimatedCollectTime");
            }
        }

        public int EstimatedCollectTime
        {
            // Grows by 8 per sample from a base of 20: 1 sample gives 28, 3 samples give 44.
            get { return (20 + (SelectedNumberOfSamples * 8)); }
        }

        public override bool IsValid()
        {
            // Validation never fails; this is the only place the selection reaches the wizard
            // data.
            SetupWizardData.NumberOfSamples = SelectedNumberOfSamples;
            return true;
        }
    }
}
