/*
 * WPF window code-behind whose constructor only loads the layout declared in the paired XAML.
 */
using System.Windows;

namespace Garlavia.Melmedor.FL900.Dialogs.ModbusMap
{
    /// <summary>
    /// ModbusMapView.xaml 的交互逻辑
    /// </summary>
    public partial class ModbusMapView : Window
    {
        public ModbusMapView()
        {
            // Builds the XAML-declared controls; without this call the window shows no content.
            InitializeComponent();
        }
    }
}
