using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    /// <summary>
    /// Settings of the manning ushape primary device; DataContext is the driver's view model of it.
    /// </summary>
    public partial class ManningUshapeView : UserControl
    {
        public ManningUshapeView()
        {
            InitializeComponent();
        }
    }
}
