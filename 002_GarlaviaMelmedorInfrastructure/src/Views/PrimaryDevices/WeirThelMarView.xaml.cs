using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the weir thel mar primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class WeirThelMarView : UserControl
    {
        public WeirThelMarView()
        {
            InitializeComponent();
        }
    }
}
