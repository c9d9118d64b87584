using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the manning trap primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class ManningTrapView : UserControl
    {
        public ManningTrapView()
        {
            InitializeComponent();
        }
    }
}
