/*
 * Loads the setup-complete page's XAML; the AV9000 wizard binds it to a SetupCompleteViewModel,
 * whose OnFinish copies settings back.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// Interaction logic for SetupCompleteView.xaml
    /// </summary>
    public partial class SetupCompleteView : UserControl
    {
        public SetupCompleteView()
        {
            InitializeComponent();
        }
    }
}
