/*
 * Code-behind for the wizard window. It handles mouse presses on its custom title bar itself: a
 * double-click puts the window back to its normal state, and a left-button press drags the window.
 * Content1_OnMouseDown gives keyboard focus to Content1.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public partial class SetupWizardDialogView : Window
    {
        public SetupWizardDialogView()
        {
            InitializeComponent();
            this.ViewTitleBar.MouseDown += new MouseButtonEventHandler(this.OnViewTitleBarMouseDown);
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The double-click check comes first, so a double left-click restores the window
            // instead of starting a drag.
            if (e.ClickCount == 2)
            {
                this.WindowState = WindowState.Normal;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        private void Content1_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Content1.Focus();
        }
    }
}
