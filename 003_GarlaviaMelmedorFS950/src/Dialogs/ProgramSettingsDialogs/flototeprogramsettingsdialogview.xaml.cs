namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using Garlavia.Melmedor.FS950.Programming;

    using Microsoft.Practices.ServiceLocation;

    /// <summary>
    /// Interaction logic for FloToteProgramSettingsDialogView.xaml
    /// </summary>
    public partial class FloToteProgramSettingsDialogView : IDisposable
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FloToteProgramSettingsDialogView"/> class.
        /// </summary>
        /// <param name="programmingData">
        /// The programming data.
        /// </param>
        /// <param name="portNumber">
        /// The port number.
        /// </param>
        public FloToteProgramSettingsDialogView(IProgrammingData programmingData, byte portNumber)
        {
            // The view owns its view model: it creates it here and disposes it in Dispose(true).
            this.InitializeComponent();

            this.DataContext = new FloToteProgramSettingsDialogViewModel(programmingData, portNumber);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the object has been disposed
        /// </summary>
        protected bool Disposed { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Finalizes an instance of the <see cref="FloToteProgramSettingsDialogView"/> class. 
        /// </summary>
        ~FloToteProgramSettingsDialogView()
        {
            // The finalizer passes false, so the view model is never disposed from the finalizer
            // thread.
            this.Dispose(false);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                if (disposing)
                {
                    var dataContext = this.DataContext as IDisposable;
                    if (dataContext != null)
                    {
                        dataContext.Dispose();
                    }
                }
            }
            // The flag is set after the check, so calling Dispose again does not dispose the view
            // model a second time.
            this.Disposed = true;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
