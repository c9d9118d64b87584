/*
 * Code-behind for a WPF user control whose constructor does nothing beyond loading its
 * XAML-declared content through InitializeComponent.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Views
{
    /// <summary>
    /// Interaction logic for ProgramGeneralSettingsView.xaml
    /// </summary>
    public partial class ProgramGeneralSettingsView : UserControl
    {
        public ProgramGeneralSettingsView()
        {
            InitializeComponent();
        }
    }
}
