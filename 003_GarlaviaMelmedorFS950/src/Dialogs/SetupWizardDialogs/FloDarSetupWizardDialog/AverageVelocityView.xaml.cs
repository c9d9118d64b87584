using System.Windows.Controls;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    public partial class AverageVelocityView : UserControl
    {
        /// <summary>
        /// Markup-only page. Its content and bindings come from the DataContext.
        /// </summary>
        public AverageVelocityView()
        {
            this.InitializeComponent();
        }
    }
}
