/*
 * Code-behind for the measured-level page of the US900X setup wizard; it only loads its XAML
 * layout.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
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
