/*
 * Lets the user drag the sensor height calculation window by its ViewTitleBar element and return
 * it to normal size by double-clicking that element.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FS950.Dialogs.FloDar
{
    /// <summary>
    /// Interaction logic for SensorHeightCalcDialogView.xaml.
    /// </summary>
    public partial class SensorHeightCalcDialogView : Window
    {
        /// <summary>
        /// Initializes a new instance of the SensorHeightCalcDialogView class.
        /// </summary>
        public SensorHeightCalcDialogView()
        {
            InitializeComponent();

            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click with any button restores the window; single presses drag only with
            // the left button.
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
