/*
 * Reuses the FloTote wizard's primary device page for the AV9000 wizard: the constructor passes
 * its arguments straight to the base class, and the only override replaces the settings error
 * message with the AV9000 resource string.
 */
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// The FloTote primary device page, with the AV9000 wizard's error text.
    /// </summary>
    public class PrimaryDeviceViewModel : FloToteSetupWizardDialog.PrimaryDeviceViewModel
    {
        public PrimaryDeviceViewModel(SetupWizardViewModelBase owner, WizardData setupWizardData)
            : base(owner, setupWizardData)
        {
        }

        protected override string SettingsErrorMessage
        {
            get { return Resources.FL900_Dialogs_SetupWizardDialogs_AV9000SetupWizardDialog_PrimaryDeviceViewModel_Error_Settings; }
        }
    }
}
