using System.Windows.Controls;

namespace Garlavia.Melmedor.FS950.Views
{
    /// <summary>
    /// Interaction logic for ProgramSensorsView.xaml
    /// </summary>
    public partial class ProgramSensorsView : UserControl
    {
        public ProgramSensorsView()
        {
            InitializeComponent();
        }
    }
}
