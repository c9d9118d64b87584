using System.Collections.Generic;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// View model that provides data, State Management, and UI logic for the setup wizard "Number of Samples" page.
    /// </summary>
    class NumberOfSamplesViewModel : WizardPageViewModelBase
    {
        #region Private Members
        /// <summary>
        /// One, two or three readings can be chosen, and one is preselected.
        /// </summary>
        private readonly IList<int> _numberOfSamplesList = new List<int>() { 1, 2, 3 };
        private int _selectedNumberOfSamples = 1;
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="NumberOfSamplesViewModel"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="setupWizardData">Setup wizard data.</param>
        public NumberOfSamplesViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData) : base(owner)
        {
            SetupWizardData = setupWizardData;
        }

        /// <summary>
        /// Gets the setup wizard data.
        /// </summary>
        private IWizardData SetupWizardData { get; set; }

        /// <summary>
        /// Gets the list of possible number of samples values.
        /// </summary>
        public IList<int> NumberOfSamplesList
        {
            get
            {
                return _numberOfSamplesList;
            }
        }

        /// <summary>
        /// Gets the sensor port settings.
        /// </summary>
        private SensorPortManager PortInfo { get; set; }

        /// <summary>
        /// Gets or sets the selected NumberOfSamples.
        /// </summary>
        public int SelectedNumberOfSamples
        {
            get
            {
                return _selectedNumberOfSamples;
            }
            set
            {
                if (_selectedNumberOfSamples == value) return;
                _selectedNumberOfSamples = value;
                OnPropertyChanged("SelectedNumberOfSamples");
            }
        }

        /// <summary>
        /// Gets the image source display based on the measurement method type.
        /// </summary>
        public string SensorImageSource
        {
            get
            {
                // The enum's default value shows the down-looking picture and any other value
                // shows the in-pipe one, the same rule the complete page uses.
                return SetupWizardData.MeasurementMethod != default(SensorHeightMeasurementMethodType) ?  
                                                    @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/US9000Inpipemeasurement.bmp" :
                                                    @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/US9000downmeasurement.bmp"; 
            }
        }

        /// <summary>
        /// Validate the page.
        /// </summary>
        /// <returns>True value indicates the current page is valid and false value indicates the page is invalid.</returns>
        public override bool IsValid()
        {
            // The choice reaches the shared wizard data only here. Until IsValid is called, later
            // pages see the earlier NumberOfSamples, which starts at 0.
            SetupWizardData.NumberOfSamples = SelectedNumberOfSamples;
            return true;
        }
    }
}
