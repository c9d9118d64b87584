using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for PrimaryDeviceView.xaml
    /// </summary>
    public partial class PrimaryDeviceView : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the matching XAML. No DataContext is
        /// set here.
        /// </summary>
        public PrimaryDeviceView()
        {
            InitializeComponent();
        }
    }
}
