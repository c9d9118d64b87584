/*
 * Code-behind for a dialog window whose own title bar element handles moving and restoring the
 * window.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FS950.Dialogs.BL9000
{
    public partial class LevelCalCalcDialogView
    {
        public LevelCalCalcDialogView()
        {
            InitializeComponent();
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        #region Event Handlers
        void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking the title bar restores normal window size, and pressing the left
            // button drags the window around the screen.
            if (e.ClickCount == 2)
            {
                WindowState = System.Windows.WindowState.Normal;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
        #endregion
    }
}
