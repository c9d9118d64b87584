/*
 * Loads the level-adjust page's XAML; the AV9000 wizard gives it a LevelAdjustViewModel as
 * DataContext.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// Interaction logic for LevelAdjustView.xaml
    /// </summary>
    public partial class LevelAdjustView : UserControl
    {
        public LevelAdjustView()
        {
            InitializeComponent();
        }
    }
}
