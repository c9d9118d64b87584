using System.Windows.Controls;

namespace Garlavia.Melmedor.FS950.Views
{
    /// <summary>
    /// Interaction logic for ProgramInputsView.xaml
    /// </summary>
    public partial class ProgramInputsView : UserControl
    {
        public ProgramInputsView()
        {
            InitializeComponent();
        }
    }
}
