using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for ChannelParametersView.xaml
    /// </summary>
    public partial class ChannelParametersView : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the matching XAML. No DataContext is
        /// set here.
        /// </summary>
        public ChannelParametersView()
        {
            InitializeComponent();
        }
    }
}
