namespace Garlavia.Melmedor.FS950.Dialogs.AddChannelAlarmDialog
{
    using System.Windows.Input;

    /// <summary>
    /// AddChannelAlarmDialog.
    /// </summary>
    public partial class AddChannelAlarmDialogView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddChannelAlarmDialogView"/> class.
        /// </summary>
        public AddChannelAlarmDialogView()
        {
            this.InitializeComponent();
            this.ViewTitleBar.MouseDown += this.OnViewTitleBarMouseDown;
        }

        /// <summary>
        /// Executed when the mouse is clicked on the view title bar.
        /// Performs window dragging.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click restores the window to normal size and does not start a drag.
            if (e.ClickCount == 2)
            {
                WindowState = System.Windows.WindowState.Normal;
                return;
            }

            if (e.ChangedButton == MouseButton.Left)
            {
                // DragMove is only called for a left button press, since it requires the left
                // mouse button to be down.
                DragMove();
            }
        }
    }
}
