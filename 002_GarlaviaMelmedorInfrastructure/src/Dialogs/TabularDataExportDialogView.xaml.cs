/*
 * Code-behind for a user control whose content and behavior come entirely from its XAML, loaded in
 * the constructor.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Dialogs
{
    /// <summary>
    /// Interaction logic for TabularDataExportDialogView.xaml
    /// </summary>
    public partial class TabularDataExportDialogView : UserControl
    {
        public TabularDataExportDialogView()
        {
            InitializeComponent();
        }
    }
}
