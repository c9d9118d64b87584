using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the a v circ primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class AVCircView : UserControl
    {
        public AVCircView()
        {
            InitializeComponent();
        }
    }
}
