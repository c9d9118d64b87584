using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FL900.Dialogs.AddChannelAlarmDialog
{
    /// <summary>
    /// Interaction logic for AddChannelAlarmDialogView.xaml
    /// </summary>
    public partial class AddChannelAlarmDialogView : Window
    {
        public AddChannelAlarmDialogView()
        {
            // A double click only returns the window to its normal state, so a maximised dialog
            // can be restored from its own title bar.
            this.InitializeComponent();

            this.ViewTitleBar.MouseDown += this.OnViewTitleBarMouseDown;
        }

        /// <summary>
        /// Handle mouse down event on the title bar to either restore the window or drag the window as required
        /// </summary>
        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                this.WindowState = WindowState.Normal;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                // DragMove is only valid while the left button is down, hence the button check
                // before calling it.
                this.DragMove();
            }
        }
    }
}
