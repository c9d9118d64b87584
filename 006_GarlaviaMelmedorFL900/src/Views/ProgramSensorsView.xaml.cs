using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Views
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
