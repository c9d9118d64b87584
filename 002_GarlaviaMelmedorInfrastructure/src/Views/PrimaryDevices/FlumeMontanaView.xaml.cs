using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the flume montana primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class FlumeMontanaView : UserControl
    {
        public FlumeMontanaView()
        {
            InitializeComponent();
        }
    }
}
