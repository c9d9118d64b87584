/*
 * Code-behind for the primary-device page of the US900X setup wizard; it only loads its XAML
 * layout.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for PrimaryDeviceView.xaml
    /// </summary>
    public partial class PrimaryDeviceView : UserControl
    {
        public PrimaryDeviceView()
        {
            InitializeComponent();
        }
    }
}
