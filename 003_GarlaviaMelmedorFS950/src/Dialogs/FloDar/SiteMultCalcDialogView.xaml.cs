/*
 * Window code-behind that lets the custom title bar stand in for the system one: a double-click
 * restores the window to normal size, and a left-button press drags it.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FS950.Dialogs.FloDar
{
    public partial class SiteMultCalcDialogView
    {
        public SiteMultCalcDialogView()
        {
            InitializeComponent();
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                WindowState = WindowState.Normal;
                return;
            }

            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove(); // Drag window
            }
        }
    }
}
