/*
 * Code-behind for the wizard window. Double-clicking the title bar restores the window to normal
 * size, and dragging it with the left button moves the window. A mouse down on Content1 moves
 * keyboard focus there so that no text box keeps it.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for SetupWizardDialogView.xaml
    /// </summary>
    public partial class SetupWizardDialogView : Window
    {
        public SetupWizardDialogView()
        {
            InitializeComponent();
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The double-click check runs first, so a double click with the left button restores
            // the window instead of starting a drag.
            if (e.ClickCount == 2)
            {
                WindowState = WindowState.Normal;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }

        private void Content1_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // force focus off of any textbox
            Content1.Focus();
        }
    }
}
