/*
 * Code-behind for a WPF user control whose constructor only builds its XAML-declared content
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Views
{
    /// <summary>
    /// Interaction logic for ProgramCommunicationsView.xaml
    /// </summary>
    public partial class ProgramCommunicationsView : UserControl
    {
        public ProgramCommunicationsView()
        {
            InitializeComponent();
        }
    }
}
