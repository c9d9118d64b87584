using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Views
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
