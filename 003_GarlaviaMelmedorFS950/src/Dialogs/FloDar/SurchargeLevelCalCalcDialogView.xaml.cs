/*
 * Code-behind for a dialog window that the user can drag by its custom title bar and restore to
 * normal size by double-clicking it.
 */
namespace Garlavia.Melmedor.FS950.Dialogs.FloDar
{
    using System.Windows;
    using System.Windows.Input;

    public partial class SurchargeLevelCalCalcDialogView
    {
        public SurchargeLevelCalCalcDialogView()
        {
            InitializeComponent();

            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks are checked first, so a double-click restores the window instead of
            // starting a drag.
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
