/*
 * Lets the dialog window be dragged by its title bar and restored to normal size by
 * double-clicking it.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FL900.Dialogs.FirmwareUpdate
{
    public partial class FirmwareUpdateDialogView
    {
        public FirmwareUpdateDialogView()
        {
            InitializeComponent();

            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click only restores the window and returns, so it never starts a drag.
            if (e.ClickCount == 2)
            {
                WindowState = WindowState.Normal;
                return;
            }

            // DragMove needs the left button held down.
            if (Equals(e.ChangedButton, MouseButton.Left))
            {
                DragMove();
            }
        }
    }
}
