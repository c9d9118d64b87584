using System.Windows.Input;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// Interaction logic for the sensor setup wizard dialog.
    /// </summary>
    public partial class SetupWizardDialogView
    {
        #region Constructor
        public SetupWizardDialogView()
        {
            InitializeComponent();

            // Because this window will not have the minimize, maximize, and close buttons
            // we need the move window available by dragging of the title bar to work.
            ViewTitleBar.MouseDown += new MouseButtonEventHandler(OnViewTitleBarMouseDown);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Called when [view title bar mouse down].
        /// </summary>
        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Determine if the user double clicked the title bar. A double click restores
            // the window to its normal state.
            if (e.ClickCount == 2)
            {
                WindowState = System.Windows.WindowState.Normal;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                // WPF's DragMove throws unless the left button is down, which is why the button is
                // checked.
                DragMove();
            }
        }
        #endregion

        private void Content1_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking an empty area moves keyboard focus to the panel and takes it away from the
            // control being edited.
            Content1.Focus();
        }


    }
}
