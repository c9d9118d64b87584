using System.Collections.Generic;
using System.Windows.Controls;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// ViewModel that provides data and UI logic for the setup wizard.
    /// </summary>
    public class SetupWizardDialogViewModel : SetupWizardViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetupWizardDialogViewModel"/> class.
        /// </summary>
        /// <param name="programmingData">The programming data.</param>
        /// <param name="portNumber">The port number.</param>
        public SetupWizardDialogViewModel(IProgrammingData programmingData, byte portNumber) :
            base(programmingData, portNumber)
        {
            // A single WizardData is shared by every page. Values one page writes, such as the
            // measurement method and number of samples, are read by pages further down the list.
            var wizardData = new WizardData(programmingData, portNumber);

            // The list order is the page order. Pages that read MeasurementMethod come after
            // SensorType, which sets it.
            PageList = new List<UserControl>
                            {
                                new SensorTypeView { DataContext = new SensorTypeViewModel(this, wizardData) },
                                    new PrimaryDeviceView { DataContext = new PrimaryDeviceViewModel(this, wizardData) },
                                    new MeasuredLevelView { DataContext = new MeasuredLevelViewModel(this, wizardData) },
                                    new NumberOfSamplesView { DataContext = new NumberOfSamplesViewModel(this, wizardData) },
                                    new SensorDataView { DataContext = new SensorDataViewModel(this, wizardData) },
                                    new SetupCompleteView { DataContext = new SetupCompleteViewModel(this, wizardData) },
                            };
        }
    }
}
