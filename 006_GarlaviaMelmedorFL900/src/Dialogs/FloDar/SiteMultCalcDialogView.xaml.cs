using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FL900.Dialogs.FloDar
{
	/// <summary>
	/// Interaction logic for SiteMultCalcDialogView.xaml
	/// </summary>
    public partial class SiteMultCalcDialogView : Window
    {
		#region Construction

		public SiteMultCalcDialogView()
		{
			// Initialize the visual layout
			InitializeComponent();
            
			// Soak up a double click on just the title bar to prevent full-screen mode
			ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// A double click only restores the Normal state, so the window never maximises from the
		/// title bar; a single left press drags the window.
		/// </summary>
		private void OnViewTitleBarMouseDown( object sender, MouseButtonEventArgs e )
		{
			if ( 2 == e.ClickCount )
			{
				WindowState = WindowState.Normal;
			}
			else if ( MouseButton.Left == e.ChangedButton )
			{
				DragMove();
			}
		}

		#endregion
    }
}
