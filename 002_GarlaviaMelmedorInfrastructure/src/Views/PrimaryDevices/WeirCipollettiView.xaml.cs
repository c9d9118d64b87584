using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the weir cipolletti primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class WeirCipollettiView : UserControl
    {
        public WeirCipollettiView()
        {
            InitializeComponent();
        }
    }
}
