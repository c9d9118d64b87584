/*
 * Code-behind for the download dialog window. It wires the title bar so that a left-button press
 * drags the window and a double click restores it to normal size.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
namespace Garlavia.Melmedor.FL900.Dialogs.DownloadData
{
	/// <summary>
	/// Interaction logic for DownloadDataDialogView.xaml
	/// </summary>
	public partial class DownloadDataDialogView
	{
		public DownloadDataDialogView()
		{
			this.InitializeComponent();
			this.ViewTitleBar.MouseDown += this.OnViewTitleBarMouseDown;
		}

		private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
		{
			// The double-click check comes first, so a double click with any button restores the
			// window; only a single left press starts DragMove.
			if (e.ClickCount == 2) this.WindowState = WindowState.Normal;
			else if (e.ChangedButton == MouseButton.Left) this.DragMove();
		}
	}
}
