using System;
using System.Windows.Controls;

using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
{
	/// <summary>
	/// Interaction logic for pHProgramSettingsDialogView.xaml
	/// </summary>
	public partial class pHProgramSettingsDialogView : UserControl, IDisposable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="pHProgramSettingsDialogView"/> class.
		/// </summary>
		/// <param name="programmingData">The programming data.</param>
		/// <param name="portNumber">The port number.</param>
		public pHProgramSettingsDialogView(IProgrammingData programmingData, byte portNumber)
		{
			InitializeComponent();

			// The view creates this view model and owns it. Dispose(true) disposes it again
			// through DataContext.
			this.DataContext = new pHProgramSettingsDialogViewModel(programmingData, portNumber);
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
		/// <see cref="pHProgramSettingsDialogView"/> is reclaimed by garbage collection.
		/// </summary>
		~pHProgramSettingsDialogView()
		{
			// The finalizer passes false, so the view model, itself a managed object, is not
			// touched during finalization.
			Dispose(false);
		}


		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// After an explicit dispose the finalizer has nothing left to do, so it is skipped.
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

			// The flag is set on every call, so a second Dispose does not dispose the view model
			// twice.
			Disposed = true;
		}
	}
}
