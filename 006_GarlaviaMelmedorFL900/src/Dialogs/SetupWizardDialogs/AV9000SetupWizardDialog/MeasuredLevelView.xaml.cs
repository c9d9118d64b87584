/*
 * Loads the measured-level page's XAML; the AV9000 wizard binds it to a MeasuredLevelViewModel on
 * shared wizard data.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// Interaction logic for MeasuredLevelView.xaml
    /// </summary>
    public partial class MeasuredLevelView : UserControl
    {
        public MeasuredLevelView()
        {
            InitializeComponent();
        }
    }
}
