/*
 * Code-behind for a view whose data context is a DigitalViewModel built from the programming data,
 * an index and an internal flag. Disposing the view also disposes that view model when it
 * implements IDisposable.
 */
using System;
using System.Windows.Controls;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.AnalogInputs
{
    public partial class DigitalView : IDisposable
    {
        public DigitalView(IProgrammingData programmingData, int index, bool isInternal)
        {
            InitializeComponent();

            DataContext = new DigitalViewModel(programmingData, index, isInternal);
        }

        protected bool Disposed { get; set; }

        ~DigitalView()
        {
           Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Repeat calls return here, so the view model is disposed at most once.
            if (Disposed)
            {
                return; 
            }

            if (disposing)
            {
                var viewModel = DataContext as IDisposable;
                if (viewModel != null)
                {
                    viewModel.Dispose();
                }
            }

            Disposed = true;
        }
    }
}
