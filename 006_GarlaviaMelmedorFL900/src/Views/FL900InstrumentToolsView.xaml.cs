namespace Garlavia.Melmedor.FL900.Views
{
    #region Using Directives

    using System;
    using System.ComponentModel.Composition;
    using System.Windows.Controls;
    using global::Garlavia.Melmedor.Infrastructure.Drivers;
    using Garlavia.Melmedor.FL900.ViewModels;

    #endregion

    /// <summary>
    /// The FL900 Instrument Tools View.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("FL900_InstrumentToolsView", typeof(IInstrumentToolsView))]
    public partial class FL900InstrumentToolsView : UserControl, IInstrumentToolsView, IDisposable
    {
        /// <summary>
        /// The name of the View. This name is set in the Export attribute and name of the view should be as given below.
        /// </summary>
        public const string ViewName = "FL900_InstrumentToolsView";

        /// <summary>
        /// Initializes a new instance of the FL900InstrumentToolsView class.
        /// </summary>
        [ImportingConstructor]
        public FL900InstrumentToolsView()
        {
            // NonShared means MEF builds a new view for every import. The ViewModel import is
            // assigned only after this constructor returns.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the ViewModel.
        /// </summary>
        [Import]
        public FL900InstrumentToolsViewModel ViewModel
        {
            get { return this.DataContext as FL900InstrumentToolsViewModel; }

            set { this.DataContext = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Disposed.
        /// </summary>
        protected bool Disposed { get; set; }

        /// <summary>
        /// Destructor for the Control.
        /// </summary>
        ~FL900InstrumentToolsView()
        {
            // The finalizer passes false, so cleanup here must not touch other managed objects.
            this.Dispose(false);
        }

        /// <summary>
        /// Disposes the control.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // This keeps the finalizer from running Dispose(false) after an explicit Dispose.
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
            }

            // The flag is set outside the check, so repeated Dispose calls have no further effect.
            this.Disposed = true;
        }
    }
}
