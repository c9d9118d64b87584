/*
 * Code-behind for the sensor-type page of the US900X setup wizard; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for SensorTypeView.xaml
    /// </summary>
    public partial class SensorTypeView : UserControl
    {
        public SensorTypeView()
        {
            InitializeComponent();
        }
    }
}
