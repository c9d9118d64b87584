/*
 * Code-behind for a settings dialog view that builds its own FloTote view model from the given
 * programming data and port number, sets it as the DataContext, and disposes it through Dispose.
 */
using System;
using System.Windows.Controls;
using Garlavia.Melmedor.FL900.Programming;

namespace Garlavia.Melmedor.FL900.Dialogs.ProgramSettingsDialogs
{
    /// <summary>
    /// Interaction logic for FloToteProgramSettingsDialogView.xaml
    /// </summary>
    public partial class FloToteProgramSettingsDialogView : UserControl, IDisposable
    {
        /// <summary>
        /// The view creates and owns its view model, and Dispose disposes it.
        /// </summary>
        public FloToteProgramSettingsDialogView(IProgrammingData programmingData, byte portNumber)
        {
            InitializeComponent();
            DataContext = new FloToteProgramSettingsDialogViewModel(programmingData, portNumber);
        }

        protected bool Disposed { get; set; }

        public void Dispose()
        {
            if (!Disposed)
            {
                // The cast yields null if the DataContext was replaced by another type, and then
                // nothing is disposed; there is no finalizer.
                var viewModel = DataContext as FloToteProgramSettingsDialogViewModel;
                if (viewModel != null)
                {
                    viewModel.Dispose();
                }
            }

            Disposed = true;
        }
    }
}
