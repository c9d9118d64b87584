namespace Garlavia.Melmedor.FL900.Views
{
    #region Using Directives

    using System;
    using System.ComponentModel.Composition;
    using System.Windows.Controls;
    using Garlavia.Melmedor.FL900.ViewModels;

    #endregion

    /// <summary>
    /// Interaction logic for FL900ProgramEditorView.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(ViewName)]
    public partial class FL900ProgramEditorView : UserControl
    {
        /// <summary>
        /// This is the Export contract and the ProgramEditorViewName in the driver registration.
        /// Both must stay equal.
        /// </summary>
        public const string ViewName = "FL900_ProgramEditorView";

        /// <summary>
        /// Initializes a new instance of the FL900ProgramEditorView class.
        /// </summary>
        [ImportingConstructor]
        public FL900ProgramEditorView()
        {
            // Shared means MEF gives every importer the same instance, so this constructor runs
            // once per container.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value indicating whether Disposed.
        /// </summary>
        protected bool Disposed { get; set; }

        /// <summary>
        /// Destructor for the Control.
        /// </summary>
        ~FL900ProgramEditorView()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Disposes the control.
        /// </summary>
        public void Dispose()
        {
            // The class does not list IDisposable, so only code holding this exact type can call
            // Dispose.
            this.Dispose(true);
            // This keeps the finalizer from calling Dispose(false) after an explicit Dispose.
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

            // The flag is set unconditionally, so a second call has no further effect.
            this.Disposed = true;
        }

        /// <summary>
        /// Gets or sets the ViewModel.
        /// </summary>
        [Import]
        public FL900ProgramEditorViewModel ViewModel
        {
            // Returns null until MEF assigns the import, or if DataContext holds another type.
            get { return this.DataContext as FL900ProgramEditorViewModel; }

            set { this.DataContext = value; }
        }
    }
}
