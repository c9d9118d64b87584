using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for CalibrationChartView.xaml
    /// </summary>
    public partial class CalibrationChartView : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the matching XAML. No DataContext is
        /// set here.
        /// </summary>
        public CalibrationChartView()
        {
            InitializeComponent();
        }
    }
}
