using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Views
{
    /// <summary>
    /// Interaction logic for ProgramAlarmsView.xaml
    /// </summary>
    public partial class ProgramAlarmsView : UserControl
    {
        public ProgramAlarmsView()
        {
            InitializeComponent();
        }
    }
}
