/*
 * Window whose code-behind only loads its XAML-defined content.
 */
using System.Windows;

namespace FSDataDesktop.Reports.Dialogs
{
    public partial class ReportViewerDialogView : Window
    {
        public ReportViewerDialogView()
        {
            InitializeComponent();
        }
    }
}
