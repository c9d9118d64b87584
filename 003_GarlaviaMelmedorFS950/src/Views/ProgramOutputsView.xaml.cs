using System.Windows.Controls;

namespace Garlavia.Melmedor.FS950.Views
{
    /// <summary>
    /// Interaction logic for ProgramOutputsView.xaml
    /// </summary>
    public partial class ProgramOutputsView : UserControl
    {
        public ProgramOutputsView()
        {
            InitializeComponent();
        }
    }
}
