/*
 * Code-behind for the number-of-samples page of the US900X setup wizard; it only loads its XAML
 * layout.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for NumberOfSamplesView.xaml
    /// </summary>
    public partial class NumberOfSamplesView : UserControl
    {
        public NumberOfSamplesView()
        {
            InitializeComponent();
        }
    }
}
