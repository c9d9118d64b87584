using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the power equation primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class PowerEquationView : UserControl
    {
        public PowerEquationView()
        {
            InitializeComponent();
        }
    }
}
