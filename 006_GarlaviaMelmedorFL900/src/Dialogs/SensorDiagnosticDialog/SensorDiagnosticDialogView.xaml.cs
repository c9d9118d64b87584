/*
 * Window code-behind of the sensor diagnostic dialog: it loads the XAML and hooks the title bar so
 * the user can drag the window by it.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FL900.Dialogs.SensorDiagnosticDialog
{
    /// <summary>
    /// The SensorDiagnosticDialogView
    /// </summary>
    public partial class SensorDiagnosticDialogView : Window
    {
        public SensorDiagnosticDialogView()
        {
            InitializeComponent();
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double click only restores normal size and starts no drag; a single left press
            // moves the window.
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
