/*
 * Code-behind for the calibration chart view: the constructor only loads the XAML layout through
 * InitializeComponent, and no further logic is defined here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using C1.WPF.C1Chart;
using Garlavia.Melmedor.FS950.Comparables;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for CalibrationChartView.xaml
    /// </summary>
    public partial class CalibrationChartView : UserControl
    {
        public CalibrationChartView()
        {
            InitializeComponent();
        }
    }
}
