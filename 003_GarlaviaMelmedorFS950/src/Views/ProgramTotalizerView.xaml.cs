/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML content.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.FS950.Views
{
    /// <summary>
    /// Interaction logic for ProgramTotalizerView.xaml
    /// </summary>
    public partial class ProgramTotalizerView : UserControl
    {
        public ProgramTotalizerView()
        {
            InitializeComponent();
        }
    }
}
