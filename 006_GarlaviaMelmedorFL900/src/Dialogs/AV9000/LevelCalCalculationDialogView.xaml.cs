/*
 * Code-behind for the level calibration window's custom title bar: a double-click restores the
 * window to normal size, and dragging with the left button moves the window.
 */
namespace Garlavia.Melmedor.FL900.Dialogs.AV9000
{
    using System.Windows;
    using System.Windows.Input;

    public partial class LevelCalCalcDialogView
    {
        public LevelCalCalcDialogView()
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
