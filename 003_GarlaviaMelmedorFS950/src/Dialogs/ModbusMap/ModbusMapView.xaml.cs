using System.Windows;

namespace Garlavia.Melmedor.FS950.Dialogs.ModbusMap
{
    /// <summary>
    /// Interaction logic for ModbusMapView.xaml
    /// </summary>
    public partial class ModbusMapView : Window
    {
        public ModbusMapView()
        {
            // Builds the XAML tree, creating the MapViewer PDF control.
            InitializeComponent();
        }
    }
}
