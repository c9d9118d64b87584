/*
 * Code-behind for a window with its own title bar. Double-clicking the bar restores the window to
 * normal size, and pressing the left button on it drags the window.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FL900.Dialogs.ProgramFL900Dialog
{ 
    public partial class ProgramFL900DialogView
    {
        #region Constructor
        public ProgramFL900DialogView()
        {
            InitializeComponent();
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }
        #endregion

        #region private methods

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click returns early, so it restores the window without also starting a
            // drag.
            if (e.ClickCount == 2)
            {
                WindowState = WindowState.Normal;
                return;
            }

            // DragMove needs the left button held down, so presses of other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
        #endregion
    }
}
