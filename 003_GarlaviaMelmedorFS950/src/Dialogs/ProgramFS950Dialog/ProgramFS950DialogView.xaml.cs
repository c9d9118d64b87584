/*
 * Code-behind for a window whose title bar element drags the window on a left-button press and
 * sets it back to normal size on a double-click.
 */
namespace Garlavia.Melmedor.FS950.Dialogs.ProgramFS950Dialog
{
    using System.Windows;
    using System.Windows.Input;

    public partial class ProgramFS950DialogView : Window
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramFS950DialogView"/> class.
        /// </summary>
        public ProgramFS950DialogView()
        {
            InitializeComponent();

            // ViewTitleBar exists only after InitializeComponent loads the XAML, so the handler is
            // attached here.
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }
        #endregion

        #region Private methods
        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click with any button restores the window and never starts a drag.
            if (e.ClickCount == 2)
            {
                WindowState = WindowState.Normal;
            }
            else
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    // DragMove works only while the left button is down, which the check above
                    // ensures.
                    DragMove();
                }
            }
        }
        #endregion
    }
}
