using System;
using System.Windows.Controls;

using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
{
	/// <summary>
	/// Interaction logic for US9000ProgramSettingsDialogView.xaml
	/// </summary>
	public partial class US9000ProgramSettingsDialogView : UserControl, IDisposable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="US9000ProgramSettingsDialogView"/> class.
		/// </summary>
		/// <param name="programmingData">The programming data.</param>
		/// <param name="portNumber">The port number.</param>
		public US9000ProgramSettingsDialogView(IProgrammingData programmingData, byte portNumber)
		{
			InitializeComponent();

			// The view owns this view model. Dispose(true) releases it through DataContext.
			this.DataContext = new US9000ProgramSettingsDialogViewModel(programmingData, portNumber);
		}


		/// <summary>
		/// Gets or sets a value indicating whether this instance is disposed.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is disposed; otherwise, <c>false</c>.
		/// </value>
		protected bool Disposed {
			get; set;
		}


		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <see cref="US9000ProgramSettingsDialogView"/> is reclaimed by garbage collection.
		/// </summary>
		~US9000ProgramSettingsDialogView()
		{
			// False is passed so the view model, a managed object, is left alone during
			// finalization.
			Dispose(false);
		}


		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Once disposed explicitly, the object no longer needs finalization.
			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <see cref="System.Windows.Controls.UserControl"/> is reclaimed by garbage collection.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!Disposed) {
				if (disposing) {
					// get rid of view model
					IDisposable viewModel = this.DataContext as IDisposable;

					if (viewModel != null) {
						viewModel.Dispose();
					}
				}
			}

			// The flag is set even on the finalizer path. Later calls then skip disposing the view
			// model.
			Disposed = true;
		}
	}
}
