using System;
using System.Windows.Controls;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
{
	public partial class AV9000ProgramSettingsDialogView : UserControl, IDisposable
	{
		/// <summary>
		/// The view builds and owns its view model, which Dispose releases together with the view.
		/// </summary>
		public AV9000ProgramSettingsDialogView(IProgrammingData programmingData, byte portNumber)
		{
			InitializeComponent();

			this.DataContext = new AV9000ProgramSettingsDialogViewModel(programmingData, portNumber);
		}

		#region Disposable stuff

		/// <summary>
		/// Used for determining if our object has been disposed.
		/// </summary>
		protected bool Disposed { get; set; }

		/// <summary>
		/// Destructor
		/// </summary>
		~AV9000ProgramSettingsDialogView()
		{
			// Passes false, so the view model is not touched from the finalizer.
			Dispose(false);
		}

		/// <summary>
		/// Implementation of IDisposable pattern.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);// Dispose of resources held by this instance.

			// Suppress finalization of this disposed instance.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Cleanup. At some point, passing Dispose(bool disposing) a false value indicates that Dispose(bool disposing) was
		/// called by a finalizer and references to other objects should not be tampered with.
		/// </summary>
		/// <param name="disposing">true = Dispose(bool disposing) was called from Dispose(), false = it was called from a finalizer.</param>
		private void Dispose(bool disposing)
		{
			// Already been disposed, don't do it again.
			if (!Disposed)
			{
				// Called by Dispose() or some other user code, dispose of owned resources.
				if (disposing)
				{
					// Unsubscribe from events.
					// Free any other managed objects here.
					IDisposable viewModel = this.DataContext as IDisposable;
					// Only a DataContext that implements IDisposable is disposed. A replaced or
					// non-disposable context is left alone.
					if (viewModel != null)
						viewModel.Dispose();
				}
			}

			// Indicate that the instance has been disposed.
			Disposed = true;
		}

		#endregion
	}
}
