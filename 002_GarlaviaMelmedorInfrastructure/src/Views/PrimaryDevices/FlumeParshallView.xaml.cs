using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the flume parshall primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class FlumeParshallView : UserControl
    {
        public FlumeParshallView()
        {
            InitializeComponent();
        }
    }
}
