using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the nozzle california primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class NozzleCaliforniaView : UserControl
    {
        public NozzleCaliforniaView()
        {
            InitializeComponent();
        }
    }
}
