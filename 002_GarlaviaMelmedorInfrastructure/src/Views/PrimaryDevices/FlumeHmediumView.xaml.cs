using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the flume hmedium primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class FlumeHmediumView : UserControl
    {
        public FlumeHmediumView()
        {
            InitializeComponent();
        }
    }
}
