using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// The FloTote primary device page, with the AV9000 wizard's data and error text.
    /// </summary>
    public class PrimaryDeviceViewModel : FloToteSetupWizardDialog.PrimaryDeviceViewModel
    {
        public PrimaryDeviceViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner, setupWizardData.WizardProgrammingData, setupWizardData.PortNumber)
        {
        }

        protected override string SettingsErrorMessage
        {
            get { return Resources.FS950_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceViewModel_Error_Settings; }
        }
    }
}
