/*
 * Window code-behind of the AV9000 setup wizard: it loads the XAML, lets the user drag the window
 * by its title bar, and gives the content area keyboard focus when it is clicked.
 */
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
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
            if (e.ClickCount == 2)
            {
                // A double click restores normal size rather than starting a drag.
                WindowState = WindowState.Normal;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }

        private void Content1_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            Content1.Focus();
        }
    }
}
