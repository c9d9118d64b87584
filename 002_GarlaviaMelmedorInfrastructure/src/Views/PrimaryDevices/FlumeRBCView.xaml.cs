using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the flume r b c primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class FlumeRBCView : UserControl
    {
        public FlumeRBCView()
        {
            InitializeComponent();
        }
    }
}
