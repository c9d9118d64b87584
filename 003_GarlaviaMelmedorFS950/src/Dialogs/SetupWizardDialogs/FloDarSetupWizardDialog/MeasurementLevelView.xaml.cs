/*
 * Code-behind for a WPF user control whose constructor only calls InitializeComponent to build the
 * layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for MeasurementLevelView.xaml
    /// </summary>
    public partial class MeasurementLevelView : UserControl
    {
        public MeasurementLevelView()
        {
            InitializeComponent();
        }
    }
}
