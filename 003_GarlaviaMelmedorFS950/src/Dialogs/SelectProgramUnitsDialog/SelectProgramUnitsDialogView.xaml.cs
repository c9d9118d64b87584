using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FS950.Dialogs.SelectProgramUnitsDialog
{
	public partial class SelectProgramUnitsDialogView : Window
	{
		public SelectProgramUnitsDialogView()
		{
			this.InitializeComponent();

			// ViewTitleBar is only assigned inside InitializeComponent, so the handler can be
			// attached only after that call.
			ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
		}

		#region Private methods

		/// <summary>
		/// Lets the user drag the dialog by its title bar; a double click restores the normal window state.
		/// </summary>
		void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
		{
			if (e.ClickCount == 2)
			{
				this.WindowState = WindowState.Normal;
			}
			else
			{
				// DragMove needs the left button held down, so other buttons are ignored.
				if (e.ChangedButton == MouseButton.Left)
				{
					this.DragMove();
				}
			}
		}

		#endregion
	}
}
