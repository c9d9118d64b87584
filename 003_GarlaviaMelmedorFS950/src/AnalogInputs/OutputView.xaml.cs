/*
 * Hosts the output settings view: the constructor loads the XAML and sets as DataContext an
 * OutputViewModel built from the same programming data, index and isInternal flag. Disposal passes
 * through to that view model when it implements IDisposable.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Garlavia.Melmedor.FS950.Programming;
using Microsoft.Practices.Prism.MefExtensions.Modularity;

namespace Garlavia.Melmedor.FS950.AnalogInputs
{
    /// <summary>
    /// Interaction logic for OutputView
    /// </summary>
    public partial class OutputView : UserControl, IDisposable
    {
        public OutputView(IProgrammingData programmingData, int index, bool isInternal)
        {
            InitializeComponent();
            DataContext = new OutputViewModel(programmingData, index, isInternal);
        }

        protected bool Disposed { get; set; }
        ~OutputView()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Disposed guards against repeated calls. The view model is disposed only through an
        /// explicit Dispose call, not from the finalizer.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {

                if (disposing)
                {
                    IDisposable viewModel = DataContext as IDisposable;
                    if (viewModel != null)
                    {
                        viewModel.Dispose();
                    }
                }
            }
            this.Disposed = true;
        }

    }
}
