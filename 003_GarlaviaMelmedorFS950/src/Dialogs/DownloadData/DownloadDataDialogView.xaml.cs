/*
 * Window code-behind that lets the user drag the dialog by its title bar. A double-click on the
 * title bar restores the window to normal size instead of starting a drag.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FS950.Dialogs.DownloadData
{
    public partial class DownloadDataDialogView
    {
        public DownloadDataDialogView()
        {
            InitializeComponent();
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                WindowState = WindowState.Normal;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
    }
}
