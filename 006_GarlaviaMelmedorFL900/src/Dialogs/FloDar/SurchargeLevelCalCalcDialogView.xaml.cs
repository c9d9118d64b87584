#region Using Directives

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Converters;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using System.Windows;
using System.Windows.Input;

#endregion //Using Directives


namespace Garlavia.Melmedor.FL900.Dialogs.FloDar
{
  /// <summary>
  /// Interaction logic for SurchargeLevelCalCalcDialogView.xaml
  /// </summary>
  public partial class SurchargeLevelCalCalcDialogView
  {
    public SurchargeLevelCalCalcDialogView()
    {
      InitializeComponent();

      ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
    }

    /// <summary>
    /// Catch Double Click and Left Button Down events to emulate standard windows
    /// title bar behavior.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (e.ClickCount == 2)            // Restore normal size.
      {
        this.WindowState = WindowState.Normal;
      }
      else if (e.ChangedButton == MouseButton.Left)  // Drag window around.
      {
        this.DragMove();
      }
    }
  }
}
