using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the weir contracted rect primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class WeirContractedRectView : UserControl
    {
        public WeirContractedRectView()
        {
            InitializeComponent();
        }
    }
}
