using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the weir v notch primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class WeirVNotchView : UserControl
    {
        public WeirVNotchView()
        {
            InitializeComponent();
        }
    }
}
