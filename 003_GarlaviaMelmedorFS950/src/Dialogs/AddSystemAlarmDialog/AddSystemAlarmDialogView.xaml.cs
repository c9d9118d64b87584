namespace Garlavia.Melmedor.FS950.Dialogs.AddSystemAlarmDialog
{
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for AddSystemAlarmDialogView.xaml.
    /// </summary>
    public partial class AddSystemAlarmDialogView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddSystemAlarmDialogView"/> class.
        /// </summary>
        public AddSystemAlarmDialogView()
        {
            InitializeComponent();
            // The window is moved through this title bar element, so the handler is attached right
            // after the XAML is loaded.
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        /// <summary>
        /// On view title bar mouse down.
        /// </summary>
        /// <param name="sender">The object.</param>
        /// <param name="e">The MouseButtonEventArgs.</param>
        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double click restores the window instead of starting a drag; DragMove must only be
            // called while the left button is down, so other buttons are ignored.
            if (e.ClickCount == 2)
            {
                WindowState = System.Windows.WindowState.Normal;
            }
            else
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    DragMove();
                }
            }
        }
    }
}
