/*
 * Builds the FloTote setup wizard for one port. One WizardData object is created from the
 * programming data and the port number, and it is handed to every page's view model together with
 * this view model as the owner. Each page is a view whose DataContext is its own view model, and
 * the page list holds eight of them.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public class SetupWizardDialogViewModel : SetupWizardViewModelBase
    {
        public SetupWizardDialogViewModel(IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            // A single shared instance, so every page reads and writes the same working copy of
            // the programming data and the same user-entered and sensor values.
            var wizardData = new FloToteSetupWizardDialog.WizardData(programmingData, portNumber);

            // SetupCompleteView comes last in the list; its calculations use the values held in
            // the WizardData that the pages before it share.
            this.PageList = new List<UserControl>
            {
                new NumberOfSamplesView
                {
                    DataContext = new NumberOfSamplesViewModel(this, wizardData)
                },
                new PrimaryDeviceView
                {
                    DataContext = new PrimaryDeviceViewModel(this, wizardData)
                },
                new SensorOffsetView
                {
                    DataContext = new SensorOffsetViewModel(this, wizardData)
                },
                new SedimentView
                {
                    DataContext = new SedimentViewModel(this, wizardData)
                },
                new MeasuredLevelView
                {
                    DataContext = new MeasuredLevelViewModel(this, wizardData)
                },
                new SensorDataView
                {
                    DataContext = new SensorDataViewModel(this, wizardData)
                },
                new AverageVelocityView
                {
                    DataContext = new AverageVelocityViewModel(this, wizardData)
                },
                new SetupCompleteView
                {
                    DataContext = new SetupCompleteViewModel(this, wizardData)
                }
            };
        }
    }
}
