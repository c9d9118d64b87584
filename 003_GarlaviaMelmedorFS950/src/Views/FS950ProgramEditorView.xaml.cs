namespace Garlavia.Melmedor.FS950.Views
{
    #region Using Directives

    using System;
    using System.ComponentModel.Composition;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using C1.WPF.FlexGrid;
    using global::Garlavia.Melmedor.FS950;
    using Garlavia.Melmedor.FS950.ViewModels;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;

    #endregion

    /// <summary>
    /// Interaction logic for FS950ProgramEditorView.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(ViewName)]
    public partial class FS950ProgramEditorView : UserControl
    {
        /// <summary>
        /// This is the Export contract and the ProgramEditorViewName in the driver registration.
        /// Both must stay equal.
        /// </summary>
        public const string ViewName = "FS950_ProgramEditorView";

        /// <summary>
        /// Initializes a new instance of the FS950ProgramEditorView class.
        /// </summary>
        [ImportingConstructor]
        public FS950ProgramEditorView()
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
        ~FS950ProgramEditorView()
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
        public FS950ProgramEditorViewModel ViewModel
        {
            // Returns null until MEF assigns the import, or if DataContext holds another type.
            get { return this.DataContext as FS950ProgramEditorViewModel; }

            set { this.DataContext = value; }
        }
    }
}
