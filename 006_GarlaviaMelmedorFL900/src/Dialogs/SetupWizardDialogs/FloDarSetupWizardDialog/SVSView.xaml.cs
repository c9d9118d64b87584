/*
 * Code-behind for the SVSView control: the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for SVSView.xaml
    /// </summary>
    public partial class SVSView : UserControl
    {
        public SVSView()
        {
            InitializeComponent();
        }
    }
}
