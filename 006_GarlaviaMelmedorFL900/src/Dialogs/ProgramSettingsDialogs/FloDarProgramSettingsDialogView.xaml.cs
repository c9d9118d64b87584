/*
 * Code-behind for a settings dialog view that builds its own FloDar view model from the given
 * programming data and port number, sets it as the DataContext, and disposes it through Dispose.
 */
using System;
using System.Windows.Controls;
using Garlavia.Melmedor.FL900.Programming;

namespace Garlavia.Melmedor.FL900.Dialogs.ProgramSettingsDialogs
{
    /// <summary>
    /// Interaction logic for FloDarProgramSettingsDialogView.xaml
    /// </summary>
    public partial class FloDarProgramSettingsDialogView : UserControl, IDisposable
    {
        /// <summary>
        /// The view creates and owns its view model, and Dispose disposes it.
        /// </summary>
        public FloDarProgramSettingsDialogView(IProgrammingData programmingData, byte portNumber)
        {
            InitializeComponent();
            DataContext = new FloDarProgramSettingsDialogViewModel(programmingData, portNumber);
        }

        protected bool Disposed { get; set; }

        public void Dispose()
        {
            if (!Disposed)
            {
                // The cast yields null if the DataContext was replaced by another type, and then
                // nothing is disposed; there is no finalizer.
                var viewModel = DataContext as FloDarProgramSettingsDialogViewModel;
                if (viewModel != null)
                {
                    viewModel.Dispose();
                }
            }

            Disposed = true;
        }
    }
}
