using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for AverageVelocityView.xaml
    /// </summary>
    public partial class AverageVelocityView : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the matching XAML. No DataContext is
        /// set here.
        /// </summary>
        public AverageVelocityView()
        {
            InitializeComponent();
        }
    }
}
