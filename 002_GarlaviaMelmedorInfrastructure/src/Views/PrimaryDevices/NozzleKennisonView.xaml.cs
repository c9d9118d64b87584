using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the nozzle kennison primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class NozzleKennisonView : UserControl
    {
        public NozzleKennisonView()
        {
            InitializeComponent();
        }
    }
}
