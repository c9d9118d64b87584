using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Garlavia.Melmedor.FL900.Dialogs.RestoreFactoryDefaults
{
    /// <summary>
    /// Interaction logic for RestoreFactoryDefaultsDialogView.xaml
    /// </summary>
    public partial class RestoreFactoryDefaultsDialogView : Window
    {
        #region Construction

        public RestoreFactoryDefaultsDialogView()
        {
            this.InitializeComponent();

            // Allow dragging the window when we're showing in our custom style mode
            this.ViewTitleBar.MouseDown += new MouseButtonEventHandler(this.OnViewTitleBarMouseDown);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Title bar handler for the borderless style. ClickCount is tested first so that a
        /// double-click restores the window instead of starting a drag. DragMove is called only for
        /// the left button, because WPF requires that button to be down.
        /// </summary>
        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                // Double-click should just restore the window
                this.WindowState = WindowState.Normal;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                // Left button drags the window
                this.DragMove();
            }
        }

        #endregion
    }
}
