/*
 * Code-behind that only loads the XAML for the wizard's final page.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// The SetupCompleteView
    /// </summary>
    public partial class SetupCompleteView : UserControl
    {
        public SetupCompleteView()
        {
            InitializeComponent();
        }
    }
}
