using System;
using System.Windows.Controls;
using System.Windows.Input;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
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

        private void BtnQualityParameters_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            QualityParameters.IsExpanded = !QualityParameters.IsExpanded;
            // Keyboard.Focus only succeeds on a focusable element, so Focusable is set first.
            QualityParameters.Focusable = true;
            Keyboard.Focus(QualityParameters);
        }

        #region IDispose Implementation - for allowing Dispose to be called on the View Model
        protected bool Disposed { get; set; }

        ~FloDarProgramSettingsDialogView()
        {
            // The finalizer skips the view model, since managed objects may already be finalized.
            Dispose(false);
        }

        /// <summary>
        /// Clean up resources allocated on the Disposable ViewModel.
        /// </summary>
        public void Dispose()
        {
            //  Dispose of managed and unmanaged resources.
            Dispose(true);

            //  Tell the GC that the Finalize process no longer needs
            //  to be run for this object.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Whatever DataContext holds at dispose time is disposed, if it is
                    // IDisposable.
                    var disposable = DataContext as IDisposable;
                    if (disposable != null) disposable.Dispose();
                }
            }
            // Set on both paths so later calls do nothing.
            Disposed = true;
        }

        #endregion	// IDispose Implementation
    }
}
