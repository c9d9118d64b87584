using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the weir compound v notch primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class WeirCompoundVNotchView : UserControl
    {
        public WeirCompoundVNotchView()
        {
            InitializeComponent();
        }
    }
}
