/*
 * Code-behind for a dialog window with its own title bar: a double-click on the bar restores the
 * window to normal size, and a left press drags the window.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FS950.Dialogs.FloTote
{
    /// <summary>
    /// Interaction logic for LevelCalCalcDialogView.xaml
    /// </summary>
    public partial class LevelCalCalcDialogView
    {
        public LevelCalCalcDialogView()
        {
            InitializeComponent();

            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The second press of a double-click has ClickCount 2 and restores the window. The
            // first press still starts DragMove.
            if (e.ClickCount == 2)
            {
                //  Restore the dialog size
                WindowState = WindowState.Normal;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                //  Drag the window
                DragMove();
            }
        }
    }
}
