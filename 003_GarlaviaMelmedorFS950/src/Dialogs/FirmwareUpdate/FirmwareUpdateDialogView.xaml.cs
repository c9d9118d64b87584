using System.Windows;
using System.Windows.Input;
using Garlavia.Melmedor.FS950.Communications;

namespace Garlavia.Melmedor.FS950.Dialogs.FirmwareUpdate
{
    /// <summary>
    /// Interaction logic for FirmwareUpdateDialogView.xaml
    /// </summary>
    public partial class FirmwareUpdateDialogView
    {
        /// <summary>
        /// Instantiates a <see cref="FirmwareUpdateDialogView"/> object.
        /// </summary>
        public FirmwareUpdateDialogView()
        {
            InitializeComponent();
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // This check comes before the button check, so a double-click with any mouse button
            // restores the window instead of starting a drag.
            if (e.ClickCount == 2)
            {
                // A double-click on the title bar restores the dialog to its normal size.
                WindowState = WindowState.Normal;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                // DragMove is only valid while the left button is held down, which is why the drag
                // is limited to left presses.
                DragMove();
            }
        }
    }
}
