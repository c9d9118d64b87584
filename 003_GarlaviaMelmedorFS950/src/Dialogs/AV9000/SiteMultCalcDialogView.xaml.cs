using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FS950.Dialogs.AV9000
{
    /// <summary>
    ///   Interaction logic for SiteMultCalcDialogView.xaml
    /// </summary>
    public partial class SiteMultCalcDialogView
    {
        #region Constructors

        /// <summary>
        ///   Instantiates an instance of SiteMultCalcDialog.
        /// </summary>
        public SiteMultCalcDialogView()
        {
            // InitializeComponent must run first so that ViewTitleBar exists before the handler is
            // attached to it.
            InitializeComponent();

            // Ensure we can move the window: Handle MouseDown for the title bar.
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        ///   Event handler for mouse down events on the title bar control.
        /// </summary>
        /// <param name="sender">
        ///   The control raising the event whose properties we will use. This will be the title bar control.
        /// </param>
        /// <param name="e">MouseButtonEventArgs that contains the event data.</param>
        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The double-click test comes before the button test, so a double-click with any
            // button restores the window and never starts a drag. DragMove is only valid while the
            // left button is down, which is why a single click needs the left-button check.
            if (e.ClickCount == 2)
            {
                // On double-click, restore the window state to normal.
                WindowState = WindowState.Normal;
            }
            else if ((int)(e.ChangedButton) == (int)MouseButton.Left)
            {
                // On single-click, drag the window around.
                DragMove();
            }
        }

        #endregion
    }
}
