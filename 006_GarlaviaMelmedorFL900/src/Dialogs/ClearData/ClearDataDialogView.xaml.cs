using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FL900.Dialogs.ClearData
{
    /// <summary>
    ///  Interaction logic for ClearDataDialogView.xaml
    /// </summary>
    public partial class ClearDataDialogView : Window
    {
        // Construction and Destruction //
        #region Construction and Destruction

        public ClearDataDialogView()
        {
            InitializeComponent();

            // Add event handler for responding to title bar double click 
            // and drag and move window operations.
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        #endregion

        // Event Handlers //
        #region Event Handler Overrides

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double click with any button always restores to Normal and never toggles to
            // maximized.
            if (e.ClickCount == 2)
            {
                // Double click event - when user double clicks on the title 
                // bar we want the window to resize.
                WindowState = WindowState.Normal;
            }
            else
            {
                // DragMove throws unless the left button is down, so other buttons are ignored.
                if (e.ChangedButton == MouseButton.Left)
                {
                    // Single mouse down event - when user clicks and 
                    // drags the title bar we want the view to be 
                    // repositioned.
                    DragMove();
                }
            }
        }

        #endregion
    }
}
