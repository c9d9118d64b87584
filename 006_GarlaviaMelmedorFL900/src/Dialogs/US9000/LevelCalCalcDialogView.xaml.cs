using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FL900.Dialogs.US9000
{
    /// <summary>
    /// Interaction logic for LevelCalCalcDialogView.xaml
    /// </summary>
    public partial class LevelCalCalcDialogView : Window
    {
        /// <summary>
        /// Double-clicking the title bar returns the window to normal size; a left-button press
        /// on it drags the window.
        /// </summary>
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
