using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for TransducerTypeView.xaml
    /// </summary>
    public partial class TransducerTypeView : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the matching XAML. No DataContext is
        /// set here.
        /// </summary>
        public TransducerTypeView()
        {
            InitializeComponent();
        }
    }
}
