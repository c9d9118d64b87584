using System.Windows.Controls;

namespace Garlavia.Melmedor.FS950.Views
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
