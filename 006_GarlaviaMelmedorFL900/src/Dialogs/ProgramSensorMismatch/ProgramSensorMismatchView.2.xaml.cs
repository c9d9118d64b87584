/*
 * Code-behind for a window with its own title bar. Double-clicking the bar restores the window to
 * normal size, and pressing the left button on it drags the window around the screen.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FL900.Dialogs.ProgramSensorMismatch
{
    /// <summary>
    /// Interaction logic for ProgramSensorMismatchView.xaml
    /// </summary>
    public partial class ProgramSensorMismatchView : Window
    {
        #region Constructor
        public ProgramSensorMismatchView()
        {
            InitializeComponent();

            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }
        #endregion

        #region private methods

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click returns early, so the window is restored without a drag also
            // starting.
            if (e.ClickCount == 2)
            {
                WindowState = WindowState.Normal;
                return;
            }

            // DragMove needs the left button held down, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
        #endregion
    }
}
