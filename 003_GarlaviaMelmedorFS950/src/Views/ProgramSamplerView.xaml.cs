using System.Windows.Controls;

namespace Garlavia.Melmedor.FS950.Views
{
    /// <summary>
    /// Interaction logic for ProgramSamplerView.xaml
    /// </summary>
    public partial class ProgramSamplerView : UserControl
    {
        public ProgramSamplerView()
        {
            InitializeComponent();
        }
    }
}
