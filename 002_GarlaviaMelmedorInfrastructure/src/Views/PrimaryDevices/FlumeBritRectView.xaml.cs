using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the flume brit rect primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class FlumeBritRectView : UserControl
    {
        public FlumeBritRectView()
        {
            InitializeComponent();
        }
    }
}
