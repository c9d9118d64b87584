namespace Garlavia.Melmedor.FL900.Views
{
    #region Using Directives

    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using Garlavia.Melmedor.FL900.ViewModels;
    using Garlavia.Melmedor.Infrastructure.Drivers;

    #endregion

    [Export("FL900InstrumentView", typeof(IInstrumentView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FL900InstrumentView : UserControl, IInstrumentView, IDisposable
    {
        /// <summary>
        /// The name of the View. This name is set in the Export attribute and name of the view should be as given below.
        /// </summary>
        public const string ViewName = "FL900InstrumentView";
        /// <summary>
        /// Initializes a new instance of the FL900InstrumentView class.
        /// </summary>
        [ImportingConstructor]
        public FL900InstrumentView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the ViewModel.
        /// </summary>
        [Import]
        public FL900InstrumentViewModel ViewModel
        {
            get { return this.DataContext as FL900InstrumentViewModel; }

            set { this.DataContext = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether object is disposed or not.
        /// </summary>
        protected bool Disposed { get; set; }

        /// <summary>
        /// Destructor for the Control.
        /// </summary>
        ~FL900InstrumentView()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Disposes the control.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This disposes of a Control.
        /// </summary>
        /// <param name="disposing">Indicates if the Garbage Collector is calling this destructor..</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                if (disposing)
                {
                    // Only the disposing path touches the viewmodel. During finalization it may
                    // already have been finalized.
                    if (this.ViewModel != null)
                    {
                        this.ViewModel.Dispose();
                        // Setting null also clears DataContext through the ViewModel setter.
                        this.ViewModel = null;
                    }
                }
            }

            this.Disposed = true;
        }

        /// <summary>
        /// This will occur anytime the control's IsVisible property changes.
        /// The control may become hidden or visible.
        /// </summary>
        /// <param name="sender">The object that send the message.</param>
        /// <param name="e">The event arguments.</param>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // ViewModel must be set before visibility changes, because it is not null-checked here.
            this.ViewModel.IsViewVisible = this.IsVisible;
            // Cleared on every visibility change, whether the view is being shown or hidden.
            this.ViewModel.CurrentStatusRunning = false;
        }
    }
}
