using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the manning circ primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class ManningCircView : UserControl
    {
        public ManningCircView()
        {
            InitializeComponent();
        }
    }
}
