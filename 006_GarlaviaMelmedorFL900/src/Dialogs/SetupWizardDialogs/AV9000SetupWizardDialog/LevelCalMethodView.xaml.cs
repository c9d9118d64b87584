/*
 * Loads the calibration-method page's XAML; the AV9000 wizard binds it to a
 * LevelCalMethodViewModel, whose choice sets later pages.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// Interaction logic for LevelCalMethodView.xaml
    /// </summary>
    public partial class LevelCalMethodView : UserControl
    {
        public LevelCalMethodView()
        {
            InitializeComponent();
        }
    }
}
