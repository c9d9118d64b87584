using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FS950.Dialogs.FloTote
{
  /// <summary>
  /// Interaction logic for SiteCoefCalcDialogView.xaml
  /// </summary>
  public partial class SiteCoefCalcDialogView : Window
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SiteCoefCalcDialogView"/> class.
    /// </summary>
    public SiteCoefCalcDialogView()
    {
      InitializeComponent();

      // Add event handlers...
      ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
    }

    #region Events

    /// <summary>
    /// Handles the MouseDown event of the ViewTitleBar control.  Allows moving the window by dragging the title bar.
    /// Also, restores the window to its normal size if the title bar is double-clicked.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
    private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
    {
      // Test the double-click first, because both clicks of a double-click raise MouseDown.
      // Otherwise the second click would start a drag.
      if (e.ClickCount == 2)
      {
        WindowState = WindowState.Normal;
      }
      else if (MouseButton.Left == e.ChangedButton)
      {
        // DragMove must only be called while the left button is pressed, hence the check on
        // ChangedButton.
        DragMove();
      }
    }
    #endregion
  }
}
