using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for SensorDataView.xaml
    /// </summary>
    public partial class SensorDataView : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the matching XAML. No DataContext is
        /// set here.
        /// </summary>
        public SensorDataView()
        {
            InitializeComponent();
        }
    }
}
