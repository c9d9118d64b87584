/*
 * Code-behind for the purge-rate dialog window: a left-button press on the custom title bar drags
 * the window, and a double-click on it restores the window to normal size instead of dragging.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FS950.Dialogs.BL9000
{
    
    public partial class PurgeRateCalcDialogView
    {
        public PurgeRateCalcDialogView()
        {
            InitializeComponent();

            this.ViewTitleBar.MouseDown += this.OnViewTitleBarMouseDown;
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
