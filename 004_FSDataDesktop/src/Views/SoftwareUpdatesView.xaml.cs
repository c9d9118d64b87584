/*
 * MEF-exported user control that only loads its XAML and sets no DataContext of its own.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace FSDataDesktop.Views
{
    [Export]
    public partial class SoftwareUpdatesView : UserControl
    {
        public SoftwareUpdatesView()
        {
            InitializeComponent();
        }
    }
}
