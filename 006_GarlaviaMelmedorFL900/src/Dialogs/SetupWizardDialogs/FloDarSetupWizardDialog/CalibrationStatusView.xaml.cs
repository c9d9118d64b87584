using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for CalibrationStatusView.xaml
    /// </summary>
    public partial class CalibrationStatusView : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the matching XAML. No DataContext is
        /// set here.
        /// </summary>
        public CalibrationStatusView()
        {
            InitializeComponent();
        }
    }
}
