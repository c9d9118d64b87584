using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the av trap primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class AvTrapView : UserControl
    {
        public AvTrapView()
        {
            InitializeComponent();
        }
    }
}
