/*
 * User control whose code-behind only loads its XAML through InitializeComponent and adds no
 * behaviour.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FS950.Views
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
