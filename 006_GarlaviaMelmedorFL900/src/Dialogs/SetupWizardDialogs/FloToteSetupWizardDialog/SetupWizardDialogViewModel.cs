/*
 * Builds the FloTote setup wizard for one port. It creates a single WizardData from the
 * programming data and port number, then gives that same instance and this owner to the view model
 * of every page. Because they share it, values entered on one page are visible to the others; for
 * example, the average velocity page writes its result into it. Pages are added to PageList in the
 * listed order.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public class SetupWizardDialogViewModel : SetupWizardViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetupWizardDialogViewModel"/> class.
        /// </summary>
        /// <param name="programmingData">The programming data.</param>
        /// <param name="portNumber">The port number.</param>
        public SetupWizardDialogViewModel(Programming.IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            // One shared instance is used for all pages. Creating a separate instance per page
            // would keep their edits apart.
            var setupWizardData = new WizardData(programmingData, portNumber);

            // Set up the collection of screens
            PageList = new List<UserControl>
            {
                new NumberOfSamplesView { DataContext = new NumberOfSamplesViewModel(this, setupWizardData) },
                new PrimaryDeviceView { DataContext = new PrimaryDeviceViewModel(this, setupWizardData) },
                new SensorOffsetView { DataContext = new SensorOffsetViewModel(this, setupWizardData) },
                new SedimentView { DataContext = new SedimentViewModel(this, setupWizardData) },
                new MeasuredLevelView { DataContext = new MeasuredLevelViewModel(this, setupWizardData) },
                new SensorDataView { DataContext = new SensorDataViewModel(this, setupWizardData) },
                new AverageVelocityView { DataContext = new AverageVelocityViewModel(this, setupWizardData) },
                new SetupCompleteView { DataContext = new SetupCompleteViewModel(this, setupWizardData) }
            };
        }
    }
}
