using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the flume palmer bowlus primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class FlumePalmerBowlusView : UserControl
    {
        public FlumePalmerBowlusView()
        {
            InitializeComponent();
        }
    }
}
