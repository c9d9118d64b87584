/*
 * Loads the level-zero page's XAML; the AV9000 wizard gives it a LevelZeroViewModel as
 * DataContext.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// Interaction logic for LevelZeroView.xaml
    /// </summary>
    public partial class LevelZeroView : UserControl
    {
        public LevelZeroView()
        {
            InitializeComponent();
        }
    }
}
